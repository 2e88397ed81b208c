/*
 * Models groups of EQ bands and their combined frequency response. BelreLioSystem holds a FreqResp
 * that is created only on demand. EQGroup keeps one EQ per frequency point, a current-band index,
 * and a bypass flag that can be mirrored into a bound BoolParam. It keeps the group response
 * current by subtracting and re-adding a single band's response. DEQGroup reuses the same
 * machinery with DEQ bands, shares one array between deqList and eqList, and never reports bypass.
 */
using GARDENIA.Core.DSP;

using System.IO;
using System.Xml.Serialization;

namespace GARDENIA.Core
{
    public abstract class BelreLioSystem
    {
        /// <summary>
        /// 系统的频响, 非必须, 当且仅当用户显示频谱界面时才会使用
        /// </summary>
        public FreqResp freqResp { get; private set; }

        /// <summary>
        /// 需要时需手动调用一次, 后续由EQ类自动更新
        /// </summary>
        public void CheckFreqResp()
        {
            // Creating only when null means repeated calls keep the existing response and its
            // data.
            if (freqResp == null)
            {
                freqResp = new FreqResp();
            }
        }

        /// <summary>
        /// This helper and CopyFreqResp do nothing until freqResp has been created.
        /// </summary>
        protected void ResetFreqResp()
        {
            if (freqResp != null)
                freqResp.Reset();
        }

        protected void CopyFreqResp(BelreLioSystem other)
        {
            if (freqResp != null && other.freqResp != null)
                freqResp.CopyFrom(other.freqResp);
        }
    }

    public class EQGroup : BelreLioSystem
    {
        /// <summary>
        /// GEQ、PEQ频带对应的频率点
        /// </summary>
        public readonly double[] freqList;
        /// <summary>
        /// Last valid band index, freqs.Length - 1.
        /// </summary>
        protected readonly short maxEQIndex;

        protected short _currEQIndex; 

        private BoolParam bypassParam { get; set; }

        /// <summary>
        /// Setting through this property also pushes the value to the bound BoolParam's v. Setting
        /// isBypass directly does not.
        /// </summary>
        public bool isBypassParam
        {
            get { return isBypass; }
            set
            {
                isBypass = value;
                UpdateBypassParam();
            }
        }

        public virtual bool isBypass { get; set; }

        public EQ[] eqList { get; protected set; }

        public EQGroup(double[] freqs, bool initEQList = true)
        {
            freqList = freqs;
            maxEQIndex = (short)(freqs.Length - 1);
            isBypass = false;
            // Passing false leaves eqList unset so a subclass can supply its own array, as
            // DEQGroup does.
            if (initEQList)
                eqList = InitEQList(freqs);
        }

        #region 初始化、复位
        /// <summary>
        /// 绑定bypass状态, 之后bypass状态会自动更新底层通讯参数。会在界面打开时被调用
        /// </summary>
        /// <param name="bypassParam_"></param>
        public void BindingBypassParam(BoolParam bypassParam_)
        {
            bypassParam = bypassParam_;
            InitBypassParam();
        }

        /// <summary>
        /// Writes initV, whereas the isBypassParam setter writes v. Nothing happens until a param
        /// is bound.
        /// </summary>
        public void InitBypassParam()
        {
            if (bypassParam != null)
                bypassParam.initV = DataConverter.Bool2Short(isBypass);
        }

        private void UpdateBypassParam()
        {
            if (bypassParam != null)
                bypassParam.v = DataConverter.Bool2Short(isBypass);
        }

        public void CopyFrom(EQGroup other, bool isCopyFreqResp = false)
        {
            _currEQIndex = other._currEQIndex;
            this.isBypass = other.isBypass;
            // Expects other.eqList to have at least as many bands as this group.
            for (int i = 0; i < eqList.Length; i++)
            {
                eqList[i].CopyFrom(other.eqList[i], isCopyFreqResp);
            }
            InitBypassParam();

            // This path calls freqResp directly, so both groups need a response created first,
            // through CheckFreqResp.
            if (isCopyFreqResp)
                freqResp.CopyFrom(other.freqResp);
        }        

        public virtual void Reset()
        {
            EQListReset(eqList, freqList);
            ResetFreqResp();
        }

        /// <summary>
        /// Unlike Reset, this also clears bypass and the current index, then rewrites the bound
        /// param's initV.
        /// </summary>
        public virtual void ResetData()
        {
            Reset();
            isBypass = false;
            _currEQIndex = 0;
            InitBypassParam();
        }
        #endregion

        #region EQ参数更新
        public void InitFreqResp()
        {
            // Creates the response if needed and zeroes it, then adds every band whose response is
            // nonzero.
            CheckFreqResp();
            ResetFreqResp();
            for (int i = 0; i < eqList.Length; i++)
            {
                DSP.DSPHelper.UpdateEQFreqResp(eqList[i]); // 只要数据被清零, Re和Im都等于0
                if (!eqList[i].freqRespIsZero)
                    AddSingleFreqResp(eqList[i]);
            }
        }

        /// <summary>
        /// The old response must be removed before DSPHelper overwrites eq.freqResp; in the other
        /// order the band's previous contribution would stay in the sum. freqResp must already
        /// exist, for example through InitFreqResp.
        /// </summary>
        public void UpdateEQFreqResp(EQ eq)
        {
            // 采用插入、合并的方式计算频响曲线
            SubtractSingleFreqResp(eq);
            DSP.DSPHelper.UpdateEQFreqResp(eq);
            if (!eq.freqRespIsZero)
                AddSingleFreqResp(eq);
        }

        private void SubtractSingleFreqResp(EQ eq)
        {
            freqResp.Subtract(eq.freqResp);
        }

        private void AddSingleFreqResp(EQ eq)
        {
            freqResp.Add(eq.freqResp);
        }
        #endregion

        #region currEQ ...
        /// <summary>
        /// 当前EQ的ID
        /// </summary>
        public EQ currEQ
        {
            get
            {
                return eqList[_currEQIndex];
            }
        }

        /// <summary>
        /// 更改当前EQ索引值
        /// </summary>
        public short currEQIndex
        {
            get { return _currEQIndex; }
            // The new index goes through Utils.ConstrainMax with eqList.Length - 1 as the limit.
            set { _currEQIndex = Utils.ConstrainMax(value, (short)(eqList.Length - 1)); }
        }

        public short eqPassIndex
        {
            // Bypass as a 0/1 short. Writing any nonzero value turns bypass on.
            get { return DataConverter.Bool2Short(isBypass); }
            set { isBypass = DataConverter.Short2Bool(value); }
        }

        public int eqBandCount
        {
            get { return eqList.Length; }
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 初始化EQ和相应频点的频响数据
        /// </summary>
        /// <param name="freqList"></param>
        /// <returns></returns>
        private static EQ[] InitEQList(double[] freqList)
        {
            EQ[] ret = new EQ[freqList.Length];
            for (short i = 0; i < freqList.Length; i++)
            {
                // Band i gets EQ id i and the device frequency index of freqList[i], so bands and
                // frequencies pair up by position.
                ret[i] = EQ.Create(i);
                ret[i].freqIndex = DataUtils.Freq2EQIndex(freqList[i]);
            }
            return ret;
        }

        /// <summary>
        /// 初始化一个EQ数组数据
        /// </summary>
        /// <param name="eqList"></param>
        /// <param name="freqList"></param>
        private static void EQListReset(EQ[] eqList, double[] freqList)
        {
            for (int i = 0; i < eqList.Length; i++)
            {
                eqList[i].ResetEQAndFreqResp(DataUtils.Freq2EQIndex(freqList[i]));
            }
        }
        #endregion
    }

    public class DEQGroup : EQGroup
    {
        /// <summary>
        /// 同频点的DEQ列表，索引值对应freqList的频率点
        /// </summary>
        public readonly DEQ[] deqList;

        /// <summary>
        /// Always false, and writes are ignored, so isBypassParam and InitBypassParam always write
        /// 0 to a bound param.
        /// </summary>
        public override bool isBypass
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public DEQGroup(double[] freqs)
            : base(freqs, false)
        {
            deqList = InitDEQList(freqs);
            // eqList and deqList are the same array, so base members such as currEQ, eqBandCount
            // and InitFreqResp work on the DEQ bands.
            eqList = deqList;
        }

        /// <summary>
        /// This overload copies only the current index and the bands. Bypass, the bound param and
        /// the response are left as they were.
        /// </summary>
        public void CopyFrom(DEQGroup other)
        {
            _currEQIndex = other._currEQIndex;
            for (int i = 0; i < deqList.Length; i++)
            {
                deqList[i].CopyFrom(other.deqList[i]);
            }
        }

        public override void Reset()
        {
            DEQListReset(deqList, freqList);
            if (freqResp != null)
                freqResp.Reset();
        }

        /// <summary>
        /// 当前DEQ的ID
        /// </summary>
        public DEQ currDEQ
        {
            get
            {
                return deqList[_currEQIndex];
            }
        }

        #region 内部方法
        /// <summary>
        /// 初始化DEQ和相应频点的频响数据
        /// </summary>
        /// <param name="freqList"></param>
        /// <returns></returns>
        private static DEQ[] InitDEQList(double[] freqList)
        {
            DEQ[] ret = new DEQ[freqList.Length];
            for (short i = 0; i < freqList.Length; i++)
            {
                ret[i] = new DEQ(i);
                ret[i].freqIndex = DataUtils.Freq2EQIndex(freqList[i]);
            }
            return ret;
        }

        /// <summary>
        /// 初始化一个DEQ数组数据
        /// </summary>
        /// <param name="deqList"></param>
        /// <param name="freqList"></param>
        private static void DEQListReset(DEQ[] deqList, double[] freqList)
        {
            for (int i = 0; i < deqList.Length; i++)
            {
                deqList[i].ResetDEQ(DataUtils.Freq2EQIndex(freqList[i]));
            }
        }
        #endregion

        /// <summary>
        /// Does not call the base ResetData. Besides Reset and clearing the index, it clears each
        /// band's pass flag and zeroes the initV of its six parameters.
        /// </summary>
        public override void ResetData()
        {
            Reset();
            _currEQIndex = 0;
            foreach (DEQ d in deqList)
            {
                d.isPass = false;
                d.deqCM.initV = 0;
                d.threshold.initV = 0;
                d.attack.initV = 0;
                d.release.initV = 0;
                d.ratio.initV = 0;
                d.deqDM.initV = 0;
            }
        }
    }    
}
