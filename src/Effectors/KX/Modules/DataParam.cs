//**  essential parameters for datacmd

namespace GARDENIA.Effectors.KX.Modules
{
    using GARDENIA.Core;
    using System;

	/// <summary>
	/// 	Music Module Parameter Address (g data 30 00 XX YY)
	/// </summary>
	public class MusicParam : ShortParam
	{
		/// <summary>
		/// Each subclass fixes its module byte (here 0), so callers pass only the address and the
		/// maximum.
		/// </summary>
		public MusicParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler=null):
            base(0, address, max, dataChangedHandler)
		{
		}
	}
	/// <summary>
	/// 	Microphone Module Parameter Address (g data 30 01 XX YY)
	/// </summary>
	public class MicParam : ShortParam
	{
		public MicParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler=null)
            : base(1, address, max, dataChangedHandler)
		{
		}
	}
	/// <summary>
	/// 	Echo Module Parameter Address (g data 30 03 XX YY)
	/// </summary>
	public class EchoParam : ShortParam
	{
		public EchoParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler=null)
            : base(3, address, max, dataChangedHandler)
		{
		}
	}
	/// <summary>
	/// 	Reverb Module Parameter Address (g data 30 04 XX YY)
	/// </summary>
	public class ReverbParam : ShortParam
	{
		public ReverbParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler=null)
            : base(4, address, max, dataChangedHandler)
		{
		}
	}
	/// <summary>
	/// 	Main-Output Module Parameter Address (g data 30 05 XX YY)
	/// </summary>
	internal class MainOutputParam : ShortParam
	{
		public MainOutputParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler=null)
            : base(5, address, max, dataChangedHandler)
		{
		}
	}
	/// <summary>
	/// Auxiliary Output-1 Module Parameter Address (g data 30 06 XX YY)
	/// </summary>
	internal class Aux1Param : ShortParam
	{
		public Aux1Param(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler=null)
            : base(6, address, max, dataChangedHandler)
		{
		}
	}
	/// <summary>
	/// Auxiliary Output-2 Module Parameter Address (g data 30 07 XX YY)
	/// </summary>
	internal class Aux2Param : ShortParam
	{
		public Aux2Param(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler=null)
            : base(7, address, max, dataChangedHandler)
		{
		}
	}
	/// <summary>
	/// 	Surround Output Module Parameter Address (g data 30 08 XX YY)
	/// </summary>
	internal class SurOutputParam : ShortParam
	{
		public SurOutputParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler=null)
            : base(8, address, max, dataChangedHandler)
		{
		}
	}
	/// <summary>
	/// 	Mixing Parameter (g data 30 00 XX YY) is used in monitor mode, not in PC mode
	/// </summary>
	internal class SystemParam : ShortParam
	{
		/// <summary>
		/// Uses module byte 0, the same one MusicParam uses.
		/// </summary>
		public SystemParam(byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler=null)
            : base(0, address, max, dataChangedHandler)
		{
		}
	}
}
