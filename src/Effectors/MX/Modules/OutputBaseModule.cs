/*
 * Defines the shared behaviour of an output channel module: four output levels, a high-pass and a
 * low-pass filter, and a compressor, each built against this module's index and reporting edits
 * through OnParamChanged. Each level holds a sing and a disco variant, and the *LevelParam
 * properties pick one by reading the shared music module's work selection on every access. For
 * frequency response, InitFreqResp prepares the base, the EQ group and both filters, then
 * UpdateFreqResp merges the EQ group and both filters into freqResp. Static helpers turn a delay
 * index into a label like "2.5 ms" and parse such text back into an index.
 */
using System;
using GARDENIA.Common;
using GARDENIA.Core;

namespace GARDENIA.Effectors.MX.Modules
{
    /// <summary>
    /// 输出通道基类模块。
    /// </summary>
    public abstract class OutputBaseModule : ModuleBase
    {
        /// <summary>
        /// 音量电平最大值。
        /// </summary>
        public const short MaxLevel = 100;

        /// <summary>
        /// 延时最大值。
        /// </summary>
        public const short MaxDelay = 500;

        /// <summary>
        /// 延时步进值，单位：ms。
        /// </summary>
        public const float DelayStep = 100.0f / 1000;

        /// <summary>
        /// 延时单位。
        /// </summary>
        public const string DelayUnit = "ms";

        /// <summary>
        /// 压限阈值参数：最大值。
        /// </summary>
        public const short maxCompressorThreshold = 36;

        /// <summary>
        /// 压限阈值参数：基础值。
        /// </summary>
        public const short compressorThresholdBase = -22;


        /// <summary>
        /// 音乐声电平。
        /// </summary>
        public readonly OutputLevel musicLevel;

        /// <summary>
        /// 麦克风声电平。
        /// </summary>
        public readonly OutputLevel micLevel;

        /// <summary>
        /// 回音电平。
        /// </summary>
        public readonly OutputLevel echoLevel;

        /// <summary>
        /// 混响电平。
        /// </summary>
        public readonly OutputLevel reverbLevel;


        /// <summary>
        /// 高通滤波器。
        /// </summary>
        public readonly HighPassFilter highPassFilter;

        /// <summary>
        /// 低通滤波器。
        /// </summary>
        public readonly LowPassFilter lowPassFilter;


        /// <summary>
        /// 高通滤波器-类型参数。
        /// </summary>
        private readonly ShortParam hpfTypeParam;

        /// <summary>
        /// 高通滤波器-频率参数。
        /// </summary>
        private readonly ShortParam hpfFreqParam;

        /// <summary>
        /// 高通滤波器-Q值参数。
        /// </summary>
        private readonly ShortParam hpfQParam;

        /// <summary>
        /// 低通滤波器-类型参数。
        /// </summary>
        private readonly ShortParam lpfTypeParam;

        /// <summary>
        /// 低通滤波器-频率参数。
        /// </summary>
        private readonly ShortParam lpfFreqParam;

        /// <summary>
        /// 低通滤波器-Q值参数。
        /// </summary>
        private readonly ShortParam lpfQParam;


        /// <summary>
        /// 压限器。
        /// </summary>
        public readonly MXCompressor compressor;

        /// <summary>
        /// EQ背旁路触发性参数。
        /// </summary>
        protected BoolParam eqBypassParam;

        /// <summary>
        /// 音乐模块。
        /// </summary>
        public readonly MusicModule music;

        /// <summary>
        /// Output channel this module drives, assigned once in the constructor and never changed
        /// afterwards.
        /// </summary>
        public readonly OutputChannelType channel;

        /// <summary>
        /// 输出是否静音。
        /// </summary>
        public abstract bool outputIsMute { get; set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="outputChannel">输出通道类型。</param>
        /// <param name="index">模块索引。</param>
        /// <param name="effectorEvent_">模块事件总线。</param>
        /// <param name="music_">音乐模块。</param>
        public OutputBaseModule(
            OutputChannelType outputChannel,
            byte index,
            EventBus effectorEvent_,
            MusicModule music_
        )
            : base(index, effectorEvent_)
        {
            channel = outputChannel;

            // The numbers 0, 4, 8 and 12 are passed next to moduleIndex for the four levels, and
            // the filter and compressor parameters continue from 16 upward, so a changed value
            // must not collide with the others.
            musicLevel = new OutputLevel(
                moduleIndex,
                0,
                OnParamChanged,
                MaxLevel
            );
            micLevel = new OutputLevel(
                moduleIndex,
                4,
                OnParamChanged,
                MaxLevel
            );
            echoLevel = new OutputLevel(
                moduleIndex,
                8,
                OnParamChanged,
                MaxLevel
            );
            reverbLevel = new OutputLevel(
                moduleIndex,
                12,
                OnParamChanged,
                MaxLevel
            );

            // Both filters are created before their parameters because each ShortParam below reads
            // its bound from the filter's typeMaxIndex, freqMaxIndex or qMaxIndex, which would
            // throw on a null filter.
            highPassFilter = XPFilterFactory.CreateClassicalXoverHighPassFilter();
            lowPassFilter = XPFilterFactory.CreateClassicalXoverLowPassFilter();
            // The six filter parameters take consecutive positions: high-pass type, frequency and
            // Q at 16 to 18, then low-pass type, frequency and Q at 19 to 21.
            hpfTypeParam = new ShortParam(
                moduleIndex,
                16,
                highPassFilter.typeMaxIndex,
                OnParamChanged
            );
            hpfFreqParam = new ShortParam(
                moduleIndex,
                17,
                highPassFilter.freqMaxIndex,
                OnParamChanged
            );
            hpfQParam = new ShortParam(
                moduleIndex,
                18,
                highPassFilter.qMaxIndex,
                OnParamChanged
            );
            lpfTypeParam = new ShortParam(
                moduleIndex,
                19,
                lowPassFilter.typeMaxIndex,
                OnParamChanged
            );
            lpfFreqParam = new ShortParam(
                moduleIndex,
                20,
                lowPassFilter.freqMaxIndex,
                OnParamChanged
            );
            lpfQParam = new ShortParam(
                moduleIndex,
                21,
                lowPassFilter.qMaxIndex,
                OnParamChanged
            );

            // The compressor is given position 22 and the same change callback as every other
            // parameter.
            compressor = new MXCompressor(
                moduleIndex,
                22,
                OnParamChanged
            );

            music = music_;

            // Binding runs only after all six parameters exist; the argument order is frequency,
            // type, Q, which differs from their position order of type, frequency, Q.
            highPassFilter.BindingParams(hpfFreqParam, hpfTypeParam, hpfQParam);
            lowPassFilter.BindingParams(lpfFreqParam, lpfTypeParam, lpfQParam);
        }

        /// <summary>
        /// 从其他对象中复制数据。
        /// </summary>
        /// <param name="other">对象。</param>
        public void CopyFrom(OutputBaseModule other)
        {
            // Copies the four levels, both filters and the compressor; channel, music and
            // eqBypassParam are left as they are, and a null other throws here before anything is
            // copied.
            musicLevel.CopyFrom(other.musicLevel);
            micLevel.CopyFrom(other.micLevel);
            echoLevel.CopyFrom(other.echoLevel);
            reverbLevel.CopyFrom(other.reverbLevel);
            highPassFilter.CopyFrom(other.highPassFilter);
            lowPassFilter.CopyFrom(other.lowPassFilter);
            compressor.CopyFrom(other.compressor);
        }

        /// <summary>
        /// 初始化子级输出通道的EQ组的频响信息。
        /// </summary>
        protected virtual void InitOutputEQGroupFreqResp()
        {
            // Virtual so a derived channel can set up its own EQ group in another way;
            // InitFreqResp calls it before the filters are prepared.
            eqGroup.InitFreqResp();
        }

        /// <summary>
        /// 初始化频响信息。
        /// </summary>
        public override void InitFreqResp()
        {
            // Order matters: the base, the EQ group and both filter responses are initialised
            // first, so the UpdateFreqResp call at the end combines current data.
            base.InitFreqResp();

            // 初始化子级输出通道的EQ组的频响信息。
            InitOutputEQGroupFreqResp();

            // 初始化高通与低通滤波器频响信息。
            highPassFilter.UpdateFreqResp();
            // Both filter curves must be computed before UpdateFreqResp adds them into the
            // module's response.
            lowPassFilter.UpdateFreqResp();

            // 更新模块频响信息。
            UpdateFreqResp();
        }

        /// <summary>
        /// 更新模块频响信息。
        /// </summary>
        public override void UpdateFreqResp()
        {
            // The base update runs first; the EQ group, low-pass and high-pass responses are then
            // combined into this module's freqResp.
            base.UpdateFreqResp();

            // 将EQ组、高通滤波器、低通滤波器的频响信息都叠加到当前模块中。
            EQGroupAddHLPFilterFreqResp(
                freqResp,
                eqGroup,
                lowPassFilter,
                highPassFilter
            );
        }

        /// <summary>
        /// 获取延时标签内容（例如：0.0 ms）。
        /// </summary>
        /// <param name="index">延时索引值。</param>
        /// <returns>延时标签内容。</returns>
        public static string GetDelayLabel(short index)
        {
            // The index is multiplied by the 0.1 ms step, so 25 gives "2.5 ms" and MaxDelay 500
            // gives "50.0 ms"; with no format provider, the decimal separator follows the current
            // culture.
            return string.Format("{0:0.0} {1}", index * DelayStep, DelayUnit);
        }

        /// <summary>
        /// 通过文本计算延时索引值。
        /// </summary>
        /// <param name="text">文本。</param>
        /// <returns>延时索引值。小于0表示未找到。</returns>
        public static short CalcDelayIndexFromText(string text)
        {
            // The "ms" unit is removed first so that text produced by GetDelayLabel can be parsed
            // again.
            string temp = Utils.RemoveStringSuffix(text, DelayUnit);
            // By default double.TryParse accepts leading and trailing whitespace and uses the
            // current culture.
            if (double.TryParse(temp, out double d))
            {
                // DelayStep is a float, so dividing by it gives values just off whole numbers:
                // "2.5" yields about 24.9999996, and rounding to zero decimals turns it into index
                // 25.
                var index = Math.Round(
                    d / DelayStep,
                    0,
                    MidpointRounding.AwayFromZero
                );
                // Results above MaxDelay are capped, so "80" becomes 800 and is returned as 500.
                return (short)Math.Min(index, MaxDelay);
            }
            else
            {
                // -1 reports text that could not be parsed as a number.
                return -1;
            }
        }

        /// <summary>
        /// 高通滤波器。
        /// </summary>
        public override HighPassFilter hpf => highPassFilter;

        /// <summary>
        /// 低通滤波器。
        /// </summary>
        public override LowPassFilter lpf => lowPassFilter;

        /// <summary>
        /// 音乐模块的工作选择是否为K歌模式。
        /// </summary>
        private bool isSingMode => music.workSelect == WorkSelect.Sing;

        /// <summary>
        /// 音乐模块的工作模式是否为手动模式。
        /// </summary>
        private bool isManualMode => music.workMode == WorkMode.Manual;

        /// <summary>
        /// 音乐声电平根据音乐模块的工作选择的不同，指向不同组的电平。
        /// </summary>
        public Level musicLevelParam => isSingMode ? musicLevel.singLevel : musicLevel.discoLevel;

        /// <summary>
        /// 麦克风声电平根据音乐模块的工作选择的不同，指向不同组的电平。
        /// </summary>
        public Level micLevelParam => isSingMode ? micLevel.singLevel : micLevel.discoLevel;

        /// <summary>
        /// 回音电平根据音乐模块的工作选择的不同，指向不同组的电平。
        /// </summary>
        public Level echoLevelParam => isSingMode ? echoLevel.singLevel : echoLevel.discoLevel;

        /// <summary>
        /// 混响电平根据音乐模块的选择的不同，指向不同组的电平。
        /// </summary>
        public Level reverbLevelParam => isSingMode ? reverbLevel.singLevel : reverbLevel.discoLevel;

        /// <summary>
        /// 重置模块数据。
        /// </summary>
        public override void ResetData()
        {
            // Restores the levels, both filters and the compressor to their defaults;
            // eqBypassParam and the music link are not reset here.
            musicLevel.Reset();
            micLevel.Reset();
            echoLevel.Reset();
            reverbLevel.Reset();
            highPassFilter.Reset();
            lowPassFilter.Reset();
            compressor.Reset();
        }

        /// <summary>
        /// EQ组的初始化空间分布列表（单位：Hz）。
        /// </summary>
        public static new readonly double[] initFreqList = { 80.3, 191, 463, 1100, 2620, 6350, 15100 };
    }
}
