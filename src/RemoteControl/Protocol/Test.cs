/*
 * Round-trips a data-less "handshake" message through FrameEncoder and FrameDecoder as a 14-byte
 * frame, then prints the decoded name to the console.
 */
using System;

namespace GARDENIA.RemoteControl.Protocol
{
	class Test
	{
		public static void TestFrameEncoderAndFrameDecoder()
		{
			string name = "handshake";
			byte[] data = null;
			CommMessage messageSource = new CommMessage(name, data);
			CommMessage messageDestination = FrameDecoder.Decode(FrameEncoder.Encode(messageSource));

			Console.WriteLine(messageDestination.name);
		}
	}
}
