/*
 * Converts analyzer frames into on-screen points and octave bars, keeps them for painting, and
 * draws live curves, saved reference traces and cursor readouts. RTADataHandler copies the
 * sender's context and spectrum or transfer data under dataLock, then calls ExecuteOnce. Run, the
 * ThreadBase override, refreshes buffer sizes and coordinate delegates, rebuilds the key-frequency
 * index list when needed, and generates point or rectangle arrays for live data and reference
 * groups before raising DisplayHandler. The Draw methods read those cached arrays under the same
 * lock. The coordinate delegates must be set by Run before any method that maps frequencies or
 * levels to pixels is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GARDENIA.RTA.Core;
using GARDENIA.RTA.Utils;
using GARDENIA.Core;

namespace GARDENIA.RTA
{
    /// <summary>
    /// Generation steps inside Run replace the public point and rectangle arrays with new arrays
    /// rather than editing them in place; the Draw methods only read them.
    /// </summary>
    public class Display:ThreadBase
    {
        /// <summary>
        /// Lowest frequency kept on screen: GenKeyFreqsIndex starts at bin ceil(MinFreq / fr), and
        /// FPPOFreqRespToPoints drops every frequency at or below it.
        /// </summary>
        private static readonly float MinFreq = 10f;
        /// <summary>
        /// Highest frequency for key points; with fr = 48000 / 4096 = 11.71875 Hz, ceil(21500 /
        /// 11.71875) = 1835 is the last candidate bin, below the 2048 bins of half the FFT.
        /// </summary>
        private static readonly float MaxFreq = 21500f;
        /// <summary>
        /// Threshold in bins: CalcBandLevel switches to its interpolated path when the first octave
        /// band spans fewer than this many FFT bins.
        /// </summary>
        private static readonly float MinPointCalcOctave = 32;

        /// <summary>
        /// Transfer-function buffer of fftSize / 2 bins, replaced by InitFreqResp when the FFT size
        /// changes and filled by InputTransferData.
        /// </summary>
        public FrequencyResponse freqResp { get; private set; }

        /// <summary>
        /// Linear per-channel amplitudes copied from the analyzer; signalMag holds their dB values
        /// and signalOctaveLevel their band levels.
        /// </summary>
        public StereoBuffer signalAmp;
        public StereoBuffer signalMag;
        public StereoOctaveLevel signalOctaveLevel;

        /// <summary>
        /// Set whenever the FFT size, sample rate, a buffer length or the panel client size
        /// changes; InitKeyFreqPoint consumes it and rebuilds _keyFreqIndex.
        /// </summary>
        private bool _needToUpdateKeyFreqIndex = false;
        private bool _rta_is_on = false;
        private static object paramLock = new object();
        /// <summary>
        /// Ascending FFT bin indices; each one starts a group that CalcKeyPoints reduces to one or
        /// two points, and reference groups reuse it when their sample rate and FFT size match.
        /// </summary>
        private List<int> _keyFreqIndex;
        /// <summary>
        /// Cached polylines in panel pixels, produced by CalcKeyPoints or FPPOFreqRespToPoints and
        /// drawn under dataLock.
        /// </summary>
        public Point[] _spectrumLeftChPoint;
        public Point[] _spectrumRightChPoint;
        public Point[] _transfer_mag_Point;
        public Point[] _transfer_phase_Point;
        /// <summary>
        /// Last seen panel client size; a change moves the pixel spacing of bins, so the key index
        /// list must be rebuilt.
        /// </summary>
        private Size targetSize = Size.Empty;
        /// <summary>
        /// Reads and writes go through rta_lock. When false, Run skips live data generation and
        /// DrawRTAData draws nothing, while reference traces still render.
        /// </summary>
        public bool rta_is_on
        {
            set
            {
                lock (rta_lock)
                {
                    _rta_is_on = value;
                }
            }
            get
            {
                lock (rta_lock)
                {
                    return _rta_is_on;
                }
            }
        }

        /// <summary>
        /// One filled rectangle per octave band for each channel, built by GenBandsRect.
        /// </summary>
        public Rectangle[] leftOctaveBands;
        public Rectangle[] rightOctaveBands;

        public static Color backColor = Color.Black;
        /// <summary>
        /// Alpha 128 of 255 makes channel curves and bars half transparent, so left and right stay
        /// visible where they overlap.
        /// </summary>
        public static Color leftChColor = Color.FromArgb(128, 0, 192, 0);
        public static Color rightChColor = Color.FromArgb(128, 0, 192, 192);
        /// <summary>
        /// Transfer colours use alpha 168, so magnitude and phase curves stay slightly see-through
        /// over reference traces.
        /// </summary>
        public static Color transferMagColor = Color.FromArgb(168, 192, 192, 0);
        public static Color transferPhaseColor = Color.FromArgb(168, 192, 0, 192);
        public static Pen grayPen = new Pen(Color.Gray);
        public static Brush labelbrush = new SolidBrush(Color.White);
        public static Font labelFont = new Font("微软雅黑", 13, FontStyle.Regular);
        public static Pen LChSignalLinePen = new Pen(leftChColor);
        public static Pen RChSignalLinePen = new Pen(rightChColor);
        public static Pen TransferMagPen = new Pen(transferMagColor);
        public static Pen TransferPhasePen = new Pen(transferPhaseColor);

        public static Brush backgroundBrush = new SolidBrush(backColor);
        public static Brush leftChBrush = new SolidBrush(leftChColor);
        public static Brush rightChBrush = new SolidBrush(rightChColor);
        public static Brush transferMagBrush = new SolidBrush(transferMagColor);
        public static Brush transferPhaseBrush = new SolidBrush(transferPhaseColor);

        public static Font showInfoFont = new Font("微软雅黑", 16, FontStyle.Regular);
        public static Pen crossPen = new Pen(Color.White);

        /// <summary>
        /// Frequency spacing of FFT bins in Hz, sampleRate / fftSize; for example 48000 / 4096 =
        /// 11.71875 Hz. Bin i lies at i * curr_FR.
        /// </summary>
        private float curr_FR = 1.0f;
        /// <summary>
        /// Level in dB that GenBandsRect uses as the bottom edge of every octave bar; stays at -999
        /// until octave_bottom is assigned.
        /// </summary>
        private int _octave_bottom = -999;
        /// <summary>
        /// Guards the input buffers and cached point arrays between RTADataHandler, Run and the
        /// Draw methods. A Mutex lets its owning thread acquire it again, which the nested WaitOne
        /// calls made while Run holds it rely on.
        /// </summary>
        private Mutex dataLock = new Mutex();
        /// <summary>
        /// Pixel gap between the two readout strings drawn side by side.
        /// </summary>
        private const int gap = 10;
        /// <summary>
        /// Minimum horizontal distance in pixels between successive key points; GenKeyFreqsIndex
        /// widens its bin step until neighbours are at least this far apart.
        /// </summary>
        private const float MinKeyFreqGap = 0.5f;
        public showCross currCross = new showCross();

        /// <summary>
        /// Copy of the analyzer's context taken in RTADataHandler; mode, FFT size and sample rate
        /// are read from it everywhere else.
        /// </summary>
        public readonly RTAContext rtaContext = new RTAContext();
        /// <summary>
        /// Subscribers are invoked after each Run pass and by DisplayOutput.
        /// </summary>
        private EventHandler DisplayHandler;
        /// <summary>
        /// Centred both ways, so readout text sits in the middle of its rectangle.
        /// </summary>
        private StringFormat sf = new StringFormat();
        private object rta_lock = new object();
        /// <summary>
        /// Holds the current spectrum scale and band layout; Run updates the scale on each spectrum
        /// pass before choosing between key points and octave bars.
        /// </summary>
        Octave octave = new Octave();
        /// <summary>
        /// Mapping delegates assigned by UpdateCalcCoorHandler on each Run; they stay null until
        /// the first pass, so every point-generating or cursor method depends on Run having run
        /// once.
        /// </summary>
        public CalcCoorHandler CalcYdB2Panle;
        public CalcCoorHandler CalcXFreq2Panel;
        public CalcCoorHandler CalcPanelX2Freq;
        public CalcCoorHandler CalcYAngle2Panle;

        /// <summary>
        /// Sets up text centring and loads the saved reference traces, so refTrace is never null
        /// after construction.
        /// </summary>
        public Display()
        {
            signalOctaveLevel = new StereoOctaveLevel();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            LoadRefTrace();
        }

        /// <summary>
        /// Delegate combination, so the same handler added twice is invoked twice until removed
        /// twice.
        /// </summary>
        public void RegisterDisplayHandler(EventHandler handler)
        {
            DisplayHandler += handler;
        }
        public void RemoveDisplayHandler(EventHandler handler)
        {
            DisplayHandler -= handler;
        }

        /// <summary>
        /// True only in transfer mode with the FPPO size, where data arrives as a frequency list
        /// instead of evenly spaced bins.
        /// </summary>
        public bool isFPPO { get { return rtaContext.rtaMode == RTAMode.Transfer && rtaContext.rtaFftSize == FFTSize.FPPO; } }
        private SpectrumMap _spectrumMap;
        private FreqRespMap _freqRespMap;

        public SpectrumMap spectrumMap
        {
            get
            {
                return _spectrumMap;
            }
            set
            {
                _spectrumMap = value;
            }
        }

        public FreqRespMap freqRespMap
        {
            get
            {
                return _freqRespMap;
            }
            set
            {
                _freqRespMap = value;
            }
        }
  
        /// <summary>
        /// Write-only; the value is read only by GenBandsRect as the bottom level of the bars.
        /// </summary>
        public int octave_bottom
        {
            set { _octave_bottom = value; }
        }

        /// <summary>
        /// 只刷新一次
        /// </summary>
        public void RunOnce()
        {
            ExecuteOnce();
        }
        /// <summary>
        /// Picks the dB-to-Y mapping for the current mode (spectrum amplitude or transfer
        /// magnitude) under one delegate name, so the point code never branches on mode. The
        /// frequency and phase mappings are shared by both modes.
        /// </summary>
        private void UpdateCalcCoorHandler()
        {
            var instance = EQGraphicHelper.GetCurrInstance();
            if (rtaContext.rtaMode == RTAMode.Spectrum)
            {
                CalcYdB2Panle = instance.SpAmp2PanelY;
            }
            else
            {
                CalcYdB2Panle = instance.TfAmpResp2PanelY;
            }
            CalcXFreq2Panel = instance.Freq2PanelX;
            CalcPanelX2Freq = instance.PanelX2Freq;
            CalcYAngle2Panle = instance.TfPhaseResp2PanelY;

            // A new client size changes pixel spacing, so the key index list is flagged for
            // rebuilding on this same pass.
            if (targetSize != instance.clientSize)
            {
                targetSize = instance.clientSize;
                _needToUpdateKeyFreqIndex = true;
            }
        }
       
        /// <summary>
        /// 计算FFT数据。建议调用次数与FFT大小匹配。如果FFT很大。调用次数可以加速调用的频度。
        /// 主要有：
        /// 计算功率谱的dB。
        /// 计算频率点。
        /// 计算绘图时每个FC对应的坐标点。
        /// </summary>
        protected override void Run()
        {
            // Try without waiting: if RTADataHandler or a Draw method holds the lock, this pass is
            // skipped entirely and DisplayHandler is not raised.
            if (!dataLock.WaitOne(0))
            {
                return;
            }
            try
            {
                // Buffers and curr_FR come first because they may set the rebuild flag that the
                // generation steps below consume, and the delegates must be in place before any
                // frequency is mapped to pixels.
                UpdateParams();
                UpdateCalcCoorHandler();
                if (rtaContext.rtaMode == RTAMode.Spectrum)
                {
                    // The scale must be current before generation, since octave._scale chooses
                    // between key points and octave bars.
                    octave.UpdateScale(AudioAnalysis.rtaParam.spScale);
                    GenRTASpectrumMapData();
                    GenRefTraceSpectrumMapData();
                }
                else
                {
                    GenRTATransferFunctionData();
                    GenRefTraceTransferFunctionData();
                }
            }
            finally
            {
                dataLock.ReleaseMutex();
            }

            // Raised after the lock is released, so handlers that draw, and therefore take
            // dataLock, can acquire it.
            if (DisplayHandler != null)
            {
                DisplayHandler.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Log scale yields polylines from key bins; any other scale yields octave bars. Nothing
        /// changes until RTADataHandler has delivered spectrum data at least once.
        /// </summary>
        private void GenRTASpectrumMapData()
        {
            if (rta_is_on && _sp_input_data_is_valid)
            {
                if (octave._scale == SpectrumScale.Log)
                {
                    InitKeyFreqPoint();
                    GenKeySpectrumPoints();
                }
                else
                {
                    CalcOctaveBandsLevel();
                    GenOctaveBandsRect();
                }
            }
        }

        private void GenRefTraceSpectrumMapData()
        {
            if (refTrace._isShowSpectrum)
            {
                if (octave._scale == SpectrumScale.Log)
                {
                    // Key indices must exist on each group before GenRefTraceKeySpectrumPoints,
                    // which reads group._keyFreqIndex.
                    InitRefTraceKeyFreqPoint(refTrace.spGroups);
                    GenRefTraceKeySpectrumPoints();
                }
                else
                {
                    // Band levels are computed first; GenRefTraceOctaveBandsRect needs them and is
                    // also the step that clears each group's update flag.
                    CalcRefTraceOctaveBandsLevel();
                    GenRefTraceOctaveBandsRect();
                }
            }
        }

        private void GenRTATransferFunctionData()
        {
            // FPPO data carries its own frequency list, so it bypasses the key index list used for
            // evenly spaced bins.
            if (rta_is_on && _tf_input_data_is_valid)
            {
                if (rtaContext.rtaFftSize != FFTSize.FPPO)
                {
                    InitKeyFreqPoint();
                    GenKeyTransferPoints();
                }
                else
                {
                    GenFPPOTransferFunctionData();
                }
            }
        }

        private void GenFPPOTransferFunctionData()
        {
            if (rta_is_on && _tf_input_data_is_valid)
            {
                // Run already owns dataLock at this point, so this nested acquisition returns at
                // once and the release below only undoes it.
                dataLock.WaitOne();
                try
                {
                    FPPOFreqRespToPoints(fppoFreqResp, out _transfer_mag_Point, out _transfer_phase_Point);
                }
                finally
                {
                    dataLock.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Maps every point above MinFreq straight to pixels with no decimation. The index of the
        /// first kept point is written back into the passed response as startIndex, which
        /// GetFPPOFreqFromCursorX uses as its search floor. Example: freqs [5, 10, 12.5, 20] keep
        /// indices 2 and 3 and set startIndex = 2. If no frequency exceeds MinFreq, both arrays are
        /// empty and startIndex is left as it was.
        /// </summary>
        public void FPPOFreqRespToPoints(FPPO.FreqResp fppo_freqResp, out Point[] mag_points, out Point[] phase_points)
        {
            List<Point> mag = new List<Point>();
            List<Point> phase = new List<Point>();
            bool startRecord = false;
            for (int i = 0; i < fppo_freqResp.freqs.Length; i++)
            {
                if (fppo_freqResp.freqs[i] > MinFreq)
                {
                    int x = (int)CalcXFreq2Panel(fppo_freqResp.freqs[i]);
                    int y_mag = (int)CalcYdB2Panle((float)fppo_freqResp.magnitudes[i]);
                    int y_degree = (int)CalcYAngle2Panle((float)fppo_freqResp.phases[i]);
                    mag.Add(new Point(x, y_mag));
                    phase.Add(new Point(x, y_degree));
                    if (!startRecord)
                    {
                        fppo_freqResp.startIndex = i;
                        startRecord = true;
                    }
                }
            }
            mag_points = mag.ToArray();
            phase_points = phase.ToArray();
        }

        private void GenRefTraceTransferFunctionData()
        {
            if (refTrace._isShowTransfer)
            {
                GenRefTracePoints();
            }
        }

        /// <summary>
        /// Only groups flagged for update are recomputed. FPPO traces are mapped directly;
        /// bin-based traces get a key index list, taken from the live list when sample rate and FFT
        /// size match, otherwise built from the trace's own fr and FFT size.
        /// </summary>
        private void GenRefTracePoints()
        {
            for (int i = 0; i < refTrace.tfGroups.Length; i++)
            {
                if (!refTrace.tfGroups[i].isNeedtoUpdate) continue;
                TransferInfo info = (TransferInfo)refTrace.tfGroups[i].GetCurrTrace();
                if (info != null && info.isValid)
                {
                    if (info.isFPPO)
                    {
                        FPPOFreqRespToPoints(info.fppoFreqResp, out refTrace.tfGroups[i].magPointList, out refTrace.tfGroups[i].phasePointList);
                    }
                    else
                    {
                        // The live list is valid only for the same bin spacing and count; both
                        // must match for the trace's bins to line up with it.
                        if (_keyFreqIndex != null && info.sample_freq == sampleRate && info.fft_size == fftSize)
                        {
                            refTrace.tfGroups[i]._keyFreqIndex = Utils.Utility.CopyList(_keyFreqIndex);
                        }
                        else
                        {
                            refTrace.tfGroups[i]._keyFreqIndex = GenKeyFreqsIndex(info.fr, info.fft_size);
                        }
                        // The same lock is taken by EraseTransferTrace when it clears these lists,
                        // so both lists change together.
                        lock (refTrace.tfGroups[i].data_lock)
                        {
                            refTrace.tfGroups[i].magPointList = CalcKeyPoints(refTrace.tfGroups[i]._keyFreqIndex, info.transfer.amp, info.fr);
                            refTrace.tfGroups[i].phasePointList = CalcKeyPoints(refTrace.tfGroups[i]._keyFreqIndex, info.transfer.phase, info.fr, true);
                        }
                    }
                }
                // Cleared even for null or invalid traces, so a broken group is not retried on
                // every pass.
                refTrace.tfGroups[i].isNeedtoUpdate = false;
            }
        }

        /// <summary>
        /// Raises the display event without recomputing anything, for repainting with the cached
        /// arrays.
        /// </summary>
        public void DisplayOutput()
        {
            if (DisplayHandler != null)
            {
                DisplayHandler.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A real FFT of N points yields N / 2 usable bins; for example 4096 gives 2048. The buffer
        /// is replaced only when the length differs, and replacement invalidates the key indices.
        /// </summary>
        private void InitSignalAmp()
        {
            int fftSize = rtaContext.fftSize;
            if (signalAmp == null || signalAmp.length != fftSize / 2)
            {
                signalAmp = new StereoBuffer(fftSize / 2);
                _needToUpdateKeyFreqIndex = true;
            }
        }
        /// <summary>
        /// New dB buffers start at ZeroMagIndB, so cursor readouts, which return at or below that
        /// floor, show nothing until real data is converted.
        /// </summary>
        private void InitSignalMag()
        {
            int fftSize = rtaContext.fftSize;
            if (signalMag == null || signalMag.length != fftSize / 2)
            {
                signalMag = new StereoBuffer(fftSize / 2);
                _needToUpdateKeyFreqIndex = true;
                for (int i = 0; i < signalMag.length; i++)
                {
                    signalMag.left[i] = AudioRTA.ZeroMagIndB;
                    signalMag.right[i] = AudioRTA.ZeroMagIndB;
                }
            }
        }
        private void InitFreqResp()
        {
            int fftSize = rtaContext.fftSize;
            if (freqResp == null || freqResp.length != fftSize / 2)
            {
                freqResp = new FrequencyResponse(fftSize / 2);
                _needToUpdateKeyFreqIndex = true;
            }
        }
        private int fftSize;
        private int sampleRate;
        /// <summary>
        /// Compared before overwriting so a change is detected. The stored fftSize and sampleRate
        /// are also what reference groups test to decide whether they can reuse the live key index
        /// list.
        /// </summary>
        private void UpdateCurrFr()
        {
            if (fftSize != rtaContext.fftSize || sampleRate != rtaContext.sampleRate)
            {
                _needToUpdateKeyFreqIndex = true;
            }
            fftSize = rtaContext.fftSize;
            sampleRate = rtaContext.sampleRate;
            curr_FR = (float)sampleRate / fftSize;
        }
        /// <summary>
        /// Order matters only in that every step may set the rebuild flag before InitKeyFreqPoint
        /// runs later in the pass.
        /// </summary>
        private void UpdateParams()
        {
            InitSignalAmp();
            InitSignalMag();
            InitFreqResp();
            UpdateCurrFr();
        }

        /// <summary>
        /// Marks the visible groups of the current mode so the next Run recomputes their pixels;
        /// hidden groups keep their old points until they are shown and flagged again.
        /// </summary>
        public void UpdateDisplaySize()
        {
            if (rtaContext.rtaMode == RTAMode.Spectrum)
            {
                if (refTrace._isShowSpectrum)
                {
                    for (int i = 0; i < refTrace.spGroups.Length; i++)
                    {
                        if (refTrace.spGroups[i].isShow)
                        {
                            refTrace.spGroups[i].isNeedtoUpdate = true;
                        }
                    }
                }
            }
            else
            {
                if (refTrace._isShowTransfer)
                {
                    for (int i = 0; i < refTrace.tfGroups.Length; i++)
                    {
                        if (refTrace.tfGroups[i].isShow)
                        {
                            refTrace.tfGroups[i].isNeedtoUpdate = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flags visible groups so their pixels are built on the first Run. If the loaded group
        /// arrays do not have TraceLength entries, the whole trace is replaced by an empty one,
        /// discarding the loaded data and those flags; a null load also yields an empty trace.
        /// </summary>
        public void LoadRefTrace()
        {
            refTrace = ReferenceTrace.LoadTraceFromFile();
            if (refTrace != null)
            {
                foreach (var gn in RefTraceBase.all_group)
                {
                    if (refTrace.GetSpectrumGroup(gn).isShow)
                    {
                        refTrace.GetSpectrumGroup(gn).isNeedtoUpdate = true;
                    }
                    if (refTrace.GetTransferGroup(gn).isShow)
                    {
                        refTrace.GetTransferGroup(gn).isNeedtoUpdate = true;
                    }
                }
                if (refTrace.spGroups.Length != RefTraceBase.TraceLength || refTrace.tfGroups.Length != RefTraceBase.TraceLength)
                {
                    refTrace = new ReferenceTrace();
                }
            }
            else
            {
                refTrace = new ReferenceTrace();
            }
        }

        public void SaveRefTrace()
        {
            ReferenceTrace.SaveTraceToFile(refTrace);
        }

        public ReferenceTrace refTrace;

        /// <summary>
        /// Under the group's lock the current trace is reset and its cached pixels are dropped, so
        /// the group has nothing left to draw.
        /// </summary>
        public void EraseSpectrumTrace(RefTraceGroupNum gn)
        {
            SpectrumGroupTrace group = refTrace.GetSpectrumGroup(gn);
            lock (group.data_lock)
            {
                group.GetCurrTrace().Reset();
                group.pointList = null;
                group.octaveBands = null;
            }
        }

        public void EraseTransferTrace(RefTraceGroupNum gn)
        {
            TransferGroupTrace group = refTrace.GetTransferGroup(gn);
            lock (group.data_lock)
            {
                group.GetCurrTrace().Reset();
                group.magPointList = null;
                group.phasePointList = null;
            }
        }

        /// <summary>
        /// Uses bandLevels computed earlier in the same pass by CalcRefTraceOctaveBandsLevel. The
        /// null test is repeated inside the lock, and the update flag is cleared here rather than
        /// in the level step.
        /// </summary>
        private void GenRefTraceOctaveBandsRect()
        {
            OctaveEntity entity = octave._entity;
            if (entity == null)
            {
                return;
            }
            for (int i = 0; i < refTrace.spGroups.Length; i++)
            {
                if (!refTrace.spGroups[i].isNeedtoUpdate)
                    continue;

                SpectrumGroupTrace group = refTrace.spGroups[i];
                SpectrumInfo info = (SpectrumInfo)refTrace.spGroups[i].GetCurrTrace();
                if (info.isValid && group.bandLevels != null)
                {
                    lock (refTrace.spGroups[i].data_lock)
                    {
                        if (group.bandLevels != null)
                        {
                            group.octaveBands = GenBandsRect(entity, group.bandLevels);
                        }
                        else
                        {
                            group.octaveBands = null;
                        }
                    }
                }
                refTrace.spGroups[i].isNeedtoUpdate = false;
            }
        }

        /// <summary>
        /// One rectangle per band: left edge at the band's lower frequency, width up to its upper
        /// frequency less one pixel so neighbouring bars stay apart, top at the band level and
        /// bottom at _octave_bottom. Example: edges mapping to x = 100 and 130 give X = 100 and
        /// Width = 29.
        /// </summary>
        private Rectangle[] GenBandsRect(OctaveEntity entity, double[] octaveLevel)
        {
            Rectangle[] rectList = new Rectangle[entity.bandCount];
            for (int i = 0; i < entity.bandCount; i++)
            {
                int x1 = (int)CalcXFreq2Panel(entity.bands[i].lower);
                int x2 = (int)CalcXFreq2Panel(entity.bands[i].upper);
                int y_bottom = (int)CalcYdB2Panle(_octave_bottom);
                int y = (int)CalcYdB2Panle((float)octaveLevel[i]);
                rectList[i].X = x1;
                rectList[i].Width = x2 - x1 - 1;
                rectList[i].Y = y;
                rectList[i].Height = y_bottom - y;
            }
            return rectList;
        }

        private void GenOctaveBandsRect()
        {
            OctaveEntity entity = octave._entity;
            // Bars are built only once both channels have band levels.
            if (entity == null || signalOctaveLevel.left == null || signalOctaveLevel.right == null)
            {
                return;
            }

            leftOctaveBands = GenBandsRect(entity, signalOctaveLevel.left);
            rightOctaveBands = GenBandsRect(entity, signalOctaveLevel.right);
        }


        /// <summary>
        /// Computes band levels for flagged valid groups using each trace's own fr; invalid groups
        /// keep their previous bandLevels.
        /// </summary>
        private void CalcRefTraceOctaveBandsLevel()
        {
            OctaveEntity entity = octave._entity;
            if (entity == null)
            {
                return;
            }
            for (int i = 0; i < refTrace.spGroups.Length; i++)
            {
                if (!refTrace.spGroups[i].isNeedtoUpdate)
                    continue;

                SpectrumGroupTrace group = refTrace.spGroups[i];
                SpectrumInfo info = (SpectrumInfo)refTrace.spGroups[i].GetCurrTrace();
                if (info.isValid)
                {
                   group.bandLevels = CalcBandLevel(entity, info.amp, info.fr);
                }
            }
        }

        /// <summary>
        /// 计算倍频程的数据。
        /// </summary>
        /// <param name="entity">倍频程实体</param>
        /// <param name="amp">FFT</param>
        /// <param name="fr">FR</param>
        /// <returns></returns>
        private static double[] CalcBandLevel(OctaveEntity entity, double[] amp, double fr)
        {
            // One dB power level per band, filled by one of the two paths below.
            double[] bandLeves = new double[entity.bandCount];
            OctaveBand band = entity.bands[0];
            // Width in Hz of the lowest band, which sets the sub-bin spacing of the interpolated
            // path.
            float fc = band.upper - band.lower;
            // Bins strictly above the lower edge up to the upper edge. Example: fr = 11.72 with
            // edges 22.4 and 28.2 gives bins 2 to 2, so n_avg = 1.
            int left_bin_min = (int)(band.lower / fr) + 1;
            int right_bin_min = (int)(band.upper / fr);
            int n_avg = right_bin_min - left_bin_min + 1;

            if (n_avg < MinPointCalcOctave)
            {
                // Target spacing S is the band width split into MinPointCalcOctave parts, and N
                // sub-steps per bin reach at least that density. Example: fc = 5.8 gives S =
                // 0.181; fr = 11.72 gives N = 65 and S_FFT = 0.180 Hz.
                double S = fc / MinPointCalcOctave;
                int N = (int)(fr / S)+1;
                double S_FFT = fr / N;
                int n = 0;
                // n becomes the first band wider than MinPointCalcOctave bins. Bands below n use
                // the interpolated spectrum and bands from n up use raw bins; if no band
                // qualifies, n stays 0 and every band uses raw bins.
                for (int i = 1; i < entity.bandCount; i++)
                {
                    float sBw = entity.bands[i].bandWidth;
                    if (sBw / fr > MinPointCalcOctave)
                    {
                        n = i;
                        break;
                    }
                }

                int bandLow = (int)(entity.bands[0].lower / fr);
                int bandHigh = (int)(entity.bands[n].lower / fr)+1;
                // Sized to hold N sub-samples for each bin up to bandHigh.
                double[] amp_interpolation = new double[bandHigh * N];

                // Linear interpolation between neighbouring bins: sub-sample j of bin i weighs
                // amp[i] by (N - j) / N and amp[i + 1] by j / N. For N = 4 the weights on amp[i]
                // are 1, 0.75, 0.5 and 0.25.
                for (int i = bandLow; i <= bandHigh - 1; i++)
                {
                    double temp1 = amp[i];
                    double temp2 = amp[i + 1];
                    for (int j = 0; j < N; j++)
                    {
                        amp_interpolation[N * i + j] = temp1 * (N - j) / N + temp2 * (j) / N;
                    }
                }

                double mag = 0;
                for (int i = 0; i <= n-1; i++)
                {
                    mag = 0;
                    // Band edges converted into sub-sample indices with the same "strictly above
                    // lower, up to upper" rule as the bin path.
                    int strat_index = (int)(entity.bands[i].lower / S_FFT) + 1;
                    int end_index = (int)(entity.bands[i].upper / S_FFT);
                    for (int j = strat_index; j <= end_index; j++)
                    {
                        mag += amp_interpolation[j] * amp_interpolation[j];
                    }
                    // Each original bin is spread over N sub-samples, so the summed power is
                    // divided by N to stay comparable with the raw-bin bands. A band with zero
                    // power reports ZeroMagIndB.
                    bandLeves[i] = mag > 0 ? 10 * Math.Log10(mag / N) : AudioRTA.ZeroMagIndB;
                }

                for (int i = n; i < entity.bandCount; i++)
                {
                    mag = 0;
                    // Sums the squared amplitudes of bins within the band and converts to dB with
                    // 10·log10 because the sum is already a power.
                    int strat_index = (int)(entity.bands[i].lower / fr) + 1;
                    int end_index = (int)(entity.bands[i].upper / fr);
                    for (int j = strat_index; j <= end_index; j++)
                    {
                        mag += amp[j] * amp[j];
                    }
                    bandLeves[i] = mag > 0 ? 10 * Math.Log10(mag) : AudioRTA.ZeroMagIndB;
                }
            }
            else
            {
                for (int i = 0; i < entity.bandCount; i++)
                {
                    double mag = 0;
                    int strat_index = (int)(entity.bands[i].lower / fr) + 1;
                    int end_index = (int)(entity.bands[i].upper / fr);
                    for (int j = strat_index; j <= end_index; j++)
                    {
                        mag += amp[j] * amp[j];
                    }
                    bandLeves[i] = mag > 0 ? 10 * Math.Log10(mag) : AudioRTA.ZeroMagIndB;
                }
            }
            return bandLeves;
        }

        /// <summary>
        /// Live band levels use curr_FR, so they follow the current sample rate and FFT size.
        /// </summary>
        private void CalcOctaveBandsLevel()
        {
            OctaveEntity entity = octave._entity;
            if (entity == null)
            {
                return;
            }
            signalOctaveLevel.left = CalcBandLevel(entity, signalAmp.left, curr_FR);
            signalOctaveLevel.right = CalcBandLevel(entity, signalAmp.right, curr_FR);
        }

        /// <summary>
        /// Get KeyPoint Value info everytime it changed.
        /// </summary>
        public void InitKeyFreqPoint()
        {
            // Rebuilds only when flagged, using curr_FR and fftSize from UpdateCurrFr;
            // CalcXFreq2Panel must already be assigned because the spacing is measured in pixels.
            if (_needToUpdateKeyFreqIndex)
            {
                _keyFreqIndex = GenKeyFreqsIndex(curr_FR, fftSize);
                _needToUpdateKeyFreqIndex = false;
            }
        }

        public void InitSpectrumTraceKeyFreqPoint()
        {
            for (int i = 0; i < refTrace.spGroups.Length; i++)
            {
                if (!refTrace.spGroups[i].isNeedtoUpdate) continue;
                RefTraceInfoBase info = refTrace.spGroups[i].GetCurrTrace();
                if (info.isValid)
                {
                    if (_keyFreqIndex != null && info.sample_freq == sampleRate && info.fft_size == fftSize)
                    {
                        refTrace.spGroups[i]._keyFreqIndex = Utils.Utility.CopyList(_keyFreqIndex);
                    }
                    else
                    {
                        refTrace.spGroups[i]._keyFreqIndex = GenKeyFreqsIndex(info.fr, info.fft_size);
                    }
                }
            }
        }

        /// <summary>
        /// Same reuse rule as the transfer groups. The update flag is left set, because the point
        /// step that follows clears it.
        /// </summary>
        public void InitRefTraceKeyFreqPoint(TraceGroupBase[] groups)
        {
            for (int i = 0; i < groups.Length; i++)
            {
                if (!groups[i].isNeedtoUpdate) continue;
                RefTraceInfoBase info = groups[i].GetCurrTrace();
                if (info.isValid)
                {
                    if (_keyFreqIndex != null && info.sample_freq == sampleRate && info.fft_size == fftSize)
                    {
                        groups[i]._keyFreqIndex = Utils.Utility.CopyList(_keyFreqIndex);
                    }
                    else
                    {
                        groups[i]._keyFreqIndex = GenKeyFreqsIndex(info.fr, info.fft_size);
                    }
                }
            }
        }
        /// <summary>
        /// Converts each flagged valid trace to dB in a scratch array of fft_size / 2 values, then
        /// reduces it with the group's key indices under the group's lock. The flag is cleared for
        /// every flagged group, valid or not.
        /// </summary>
        private void GenRefTraceKeySpectrumPoints()
        {
            for (int i = 0; i < refTrace.spGroups.Length; i++)
            {
                if (!refTrace.spGroups[i].isNeedtoUpdate) continue;
                SpectrumInfo info = (SpectrumInfo)refTrace.spGroups[i].GetCurrTrace();
                if (info.isValid)
                {
                    double[] mag = new double[info.fft_size / 2];
                    CalcSignaldBFromAmp(info.amp, mag);
                    lock (refTrace.spGroups[i].data_lock)
                    {
                        refTrace.spGroups[i].pointList = CalcKeyPoints(refTrace.spGroups[i]._keyFreqIndex, mag, info.fr);
                    }
                }
                refTrace.spGroups[i].isNeedtoUpdate = false;
            }
        }

        private void GenKeyTransferTracePoints()
        {
            for (int i = 0; i < refTrace.tfGroups.Length; i++)
            {
                if (!refTrace.tfGroups[i].isNeedtoUpdate) continue;
                var info = (TransferInfo)refTrace.tfGroups[i].GetCurrTrace();
                if (info.isValid)
                {
                    lock (refTrace.tfGroups[i].data_lock)
                    {
                        refTrace.tfGroups[i].magPointList = CalcKeyPoints(refTrace.tfGroups[i]._keyFreqIndex, info.transfer.amp, info.fr);
                        refTrace.tfGroups[i].phasePointList = CalcKeyPoints(refTrace.tfGroups[i]._keyFreqIndex, info.transfer.phase, info.fr, true);
                    }
                }
                refTrace.tfGroups[i].isNeedtoUpdate = false;
            }
        }
        /// <summary>
        /// 画出KeyPoints关键点。
        /// </summary>
        private void GenKeySpectrumPoints()
        {
            // Nothing happens until a key index list exists; the dB buffers are refreshed first,
            // since the cursor readout reads signalMag directly.
            if (_keyFreqIndex != null)
            {
                CalcSignaldBFromAmp(signalAmp.left, signalMag.left);
                CalcSignaldBFromAmp(signalAmp.right, signalMag.right);
                _spectrumLeftChPoint = CalcKeyPoints(_keyFreqIndex, signalMag.left, curr_FR);
                _spectrumRightChPoint = CalcKeyPoints(_keyFreqIndex, signalMag.right, curr_FR);
            }
        }

        /// <summary>
        /// Amplitude to dB with 20·log10, for example 0.1 gives -20 dB. Zero or negative
        /// amplitudes, whose logarithm is undefined, become ZeroMagIndB. mag must hold at least
        /// amp.Length values.
        /// </summary>
        private void CalcSignaldBFromAmp(double[] amp, double[] mag)
        {
            for (int i = 0; i < amp.Length; i++)
            {
                if (amp[i] > 0)
                {
                    mag[i] = 20.0 * Math.Log10(amp[i]);
                }
                else
                {
                    mag[i] = AudioRTA.ZeroMagIndB;
                }
            }
        }
        /// <summary>
        /// 画出KeyPoints关键点。
        /// </summary>
        private void GenKeyTransferPoints()
        {
            if (_keyFreqIndex != null)
            {
                // Run already owns dataLock here; the nested acquisition returns at once and the
                // release below only undoes it.
                dataLock.WaitOne();
                _transfer_mag_Point = CalcKeyPoints(_keyFreqIndex, freqResp.amp, curr_FR);
                _transfer_phase_Point = CalcKeyPoints(_keyFreqIndex, freqResp.phase, curr_FR, true);
                dataLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// Every key index starts a group that runs up to the next key index (the last group to the
        /// end of data). For a group of more than one bin, both the maximum and the minimum are
        /// emitted, so narrow peaks and dips survive the decimation. A group of one bin emits a
        /// single point. isPhase selects the angle axis instead of the dB axis.
        /// </summary>
        private Point[] CalcKeyPoints(List<int> keyFreqIndex, double[] data, float fr, bool isPhase = false)
        {
            List<Point> list = new List<Point>();
            Point p = new Point();
            for (int i = 0; i < keyFreqIndex.Count; i++)
            {
                int start_amp_index = keyFreqIndex[i];
                int end_amp_index = 0;

                if (i < keyFreqIndex.Count - 1)
                {
                    end_amp_index = keyFreqIndex[i + 1];
                }
                else
                {
                    end_amp_index = data.Length;
                }

                // X is the bin's frequency, so bin 0 maps to 0 Hz; max and min both start at the
                // group's first bin.
                float maxX = start_amp_index * fr;
                float minX = maxX;
                float max = (float)data[start_amp_index];
                float min = max;
                // A group of one bin, or where the next key index does not lie above the start,
                // yields a single point.
                if (end_amp_index - start_amp_index <= 1)
                {
                    p.X = (int)CalcXFreq2Panel(maxX);
                    if (!isPhase)
                    {
                        p.Y = (int)CalcYdB2Panle(max);
                    }
                    else
                    {
                        p.Y = (int)CalcYAngle2Panle(max);
                    }

                    list.Add(p);
                    continue;
                }

                // Strict comparisons keep the earliest bin on ties, so a flat group leaves both
                // extremes at its first bin.
                for (int j = start_amp_index + 1; j < end_amp_index; j++)
                {
                    float d = (float)data[j];
                    if (d > max)
                    {
                        max = d;
                        maxX = j * fr;
                    }
                    if (d < min)
                    {
                        min = d;
                        minX = j * fr;
                    }
                }

                // Emitting the earlier of the two extremes first keeps the polyline moving left to
                // right. Example: bins 10 to 13 holding -40, -30, -50, -35 with fr = 10 put the
                // max at 110 Hz and the min at 120 Hz, so the max is added first. Equal X, as in a
                // flat group, takes the else branch and adds min then max at the same X.
                if (maxX < minX)
                {
                    p.X = (int)CalcXFreq2Panel(maxX);
                    if (!isPhase)
                    {
                        p.Y = (int)CalcYdB2Panle(max);
                    }
                    else
                    {
                        p.Y = (int)CalcYAngle2Panle(max);
                    }
                    list.Add(p);
                    p.X = (int)CalcXFreq2Panel(minX);
                    if (!isPhase)
                    {
                        p.Y = (int)CalcYdB2Panle(min);
                    }
                    else
                    {
                        p.Y = (int)CalcYAngle2Panle(min);
                    }
                    list.Add(p);
                }
                else
                {
                    p.X = (int)CalcXFreq2Panel(minX);
                    if (!isPhase)
                    {
                        p.Y = (int)CalcYdB2Panle(min);
                    }
                    else
                    {
                        p.Y = (int)CalcYAngle2Panle(min);
                    }
                    list.Add(p);
                    p.X = (int)CalcXFreq2Panel(maxX);
                    if (!isPhase)
                    {
                        p.Y = (int)CalcYdB2Panle(max);
                    }
                    else
                    {
                        p.Y = (int)CalcYAngle2Panle(max);
                    }
                    list.Add(p);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// RTA消息响应。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private bool _sp_input_data_is_valid = false;
        /// <summary>
        /// Set true on the first accepted frame of each mode; nothing in this class resets either
        /// flag to false.
        /// </summary>
        private bool _tf_input_data_is_valid = false;
        /// <summary>
        /// Ignores senders that are not AudioRTA. If dataLock is busy, the frame is dropped rather
        /// than waited for, but ExecuteOnce is reached either way.
        /// </summary>
        public void RTADataHandler(object sender, EventArgs e)
        {
            AudioRTA rtaTest = sender as AudioRTA;
            if (rtaTest==null)
            {
                return;
            }

            if (dataLock.WaitOne(0))
            {
                // The context is copied first because the Input methods size their buffers from
                // rtaContext.fftSize.
                rtaContext.CopyFrom(rtaTest.rtaContext);
                if (rtaContext.rtaMode == RTAMode.Spectrum)
                {
                    InputDoubleChAmpData(rtaTest.stereoAmp);
                    _sp_input_data_is_valid = true;
                }
                else
                {
                    if (rtaContext.rtaFftSize != FFTSize.FPPO)
                    {
                        InputTransferData(rtaTest.freqResp);
                    }
                    else
                    {
                        InputFPPOTransferData(rtaTest.fppoFreqResp);
                    }

                    _tf_input_data_is_valid = true;
                }
                dataLock.ReleaseMutex();
            }
            ExecuteOnce();
        }

        /// <summary>
        /// 与硬件双声道音频的FFT结果关联。
        /// </summary>
        /// <param name="stereoAmp"></param>
        private void InputDoubleChAmpData(StereoBuffer stereoAmp)
        {
            // Resize before copying so the buffer matches the new FFT size.
            InitSignalAmp();
            signalAmp.CopyFrom(stereoAmp);
        }
        /// <summary>
        /// 与硬件双声道音频的传递函数结果关联。
        /// </summary>
        /// <param name="freq_resp"></param>
        public void InputTransferData(FrequencyResponse freq_resp)
        {
            InitFreqResp();
            freqResp.CopyFrom(freq_resp);
        }

        public FPPO.FreqResp fppoFreqResp { get; private set; }

        /// <summary>
        /// A new buffer is allocated from the incoming frequencies only when the length changes;
        /// otherwise only magnitudes and phases are copied and the frequency list from allocation
        /// is kept.
        /// </summary>
        private void InputFPPOTransferData(FPPO.FreqResp freqResp)
        {
            if (fppoFreqResp == null || fppoFreqResp.length != freqResp.length)
            {
                fppoFreqResp = new FPPO.FreqResp(freqResp.freqs);
            }
            Array.Copy(freqResp.magnitudes, fppoFreqResp.magnitudes, freqResp.length);
            Array.Copy(freqResp.phases, fppoFreqResp.phases, freqResp.length);
        }


        /// <summary>
        /// 把数据画到指定的区域。
        /// </summary>
        /// <param name="g"></param>
        public void DrawData(Graphics g)
        {
            // Reference traces are drawn first so the live curves paint over them.
            DrawRefTraceData(g);
            DrawRTAData(g);
        }

        private void DrawRTAData(Graphics g)
        {
            if (rta_is_on)
            {
                if (rtaContext.rtaMode == RTAMode.Spectrum)
                {
                    DrawRTASpectrum(g);
                }
                else
                {
                    DrawRTATransfer(g);
                }
            }
        }

        private void DrawRefTraceData(Graphics g)
        {
            if (rtaContext.rtaMode == RTAMode.Spectrum)
            {
                DrawRefTraceSpectrum(g);
            }
            else
            {
                DrawRefTraceTransfer(g);
            }
        }

        private void DrawRTASpectrum(Graphics g)
        {
            if (octave == null)
            {
                return;
            }
            if (octave._scale == SpectrumScale.Log)
            {
                DrawSpectrumMap(g);
            }
            else
            {
                DrawSpectrumOctave(g);
            }
        }

        private void DrawRTATransfer(Graphics g)
        {
            // Held while drawing so Run cannot replace the point arrays between the null checks
            // and DrawLines.
            dataLock.WaitOne();
            switch (_freqRespMap)
            {
                case FreqRespMap.AmpRespAndPhaseResp:
                    if (_transfer_mag_Point != null && _transfer_mag_Point.Length > 0)
                    {
                        g.DrawLines(TransferMagPen, _transfer_mag_Point);
                    }
                    if (_transfer_phase_Point != null && _transfer_phase_Point.Length > 0)
                    {
                        g.DrawLines(TransferPhasePen, _transfer_phase_Point);
                    }
                    break;
                case FreqRespMap.AmpResp:
                    if (_transfer_mag_Point != null && _transfer_mag_Point.Length > 0)
                    {
                        g.DrawLines(TransferMagPen, _transfer_mag_Point);
                    }
                    break;
                case FreqRespMap.PhaseResp:
                    if (_transfer_phase_Point != null && _transfer_phase_Point.Length > 0)
                    {
                        g.DrawLines(TransferPhasePen, _transfer_phase_Point);
                    }
                    break;
            }
            dataLock.ReleaseMutex();
        }

        private void DrawRefTraceSpectrum(Graphics g)
        {
            if (octave == null)
            {
                return;
            }
            if (octave._scale == SpectrumScale.Log)
            {
                DrawSpectrumTraceMap(g);
            }
            else
            {
                DrawRefTraceSpectrumOctave(g);
            }
        }

        private void DrawRefTraceTransfer(Graphics g)
        {
            if (refTrace._isShowTransfer)
            {
                switch (_freqRespMap)
                {
                    case FreqRespMap.AmpRespAndPhaseResp:
                        DrawTransferTraceAmpAndPhase(g);
                        break;
                    case FreqRespMap.AmpResp:
                        DrawTransferTraceAmp(g);
                        break;
                    case FreqRespMap.PhaseResp:
                        DrawTransferTracePhase(g);
                        break;
                }
            }
        }

        /// <summary>
        /// Each group's index selects its brush from RefTraceBase.trace_brush, so group colours
        /// stay fixed by position.
        /// </summary>
        public void DrawRefTraceSpectrumOctave(Graphics g)
        {
            if (refTrace._isShowSpectrum)
            {
                for (int i = 0; i < refTrace.spGroups.Length; i++)
                {
                    refTrace.spGroups[i].DrawOctaves(g, RefTraceBase.trace_brush[i]);
                }
            }
        }

        public void DrawSpectrumOctave(Graphics g)
        {
            // Taken for the whole switch so both channel arrays come from the same Run pass.
            dataLock.WaitOne();
            switch (_spectrumMap)
            {
                case SpectrumMap.DoubleCh:
                    DrawLeftAndRightOctave(g);
                    break;
                case SpectrumMap.LeftCh:
                    DrawLeftOctave(g);
                    break;
                case SpectrumMap.RightCh:
                    DrawRightOctave(g);
                    break;
            }
            dataLock.ReleaseMutex();
        }

        private void DrawLeftOctave(Graphics g)
        {
            if (leftOctaveBands != null)
            {
                g.FillRectangles(leftChBrush, leftOctaveBands);
            }
        }

        private void DrawRightOctave(Graphics g)
        {
            if (rightOctaveBands != null)
            {
                g.FillRectangles(rightChBrush, rightOctaveBands);
            }
        }

        private void DrawLeftAndRightOctave(Graphics g)
        {
            DrawLeftOctave(g);
            DrawRightOctave(g);
        }

        public void DrawSpectrumTraceMap(Graphics g)
        {
            if (refTrace._isShowSpectrum)
            {
                for (int i = 0; i < refTrace.spGroups.Length; i++)
                {
                    refTrace.spGroups[i].DrawSpectrum(g, RefTraceBase.trace_pen[i]);
                }
            }
        }



        public void DrawSpectrumMap(Graphics g)
        {
            dataLock.WaitOne();
            switch (_spectrumMap)
            {
                case SpectrumMap.DoubleCh:
                    DrawLeftAndRightSpectrum(g);
                    break;
                case SpectrumMap.LeftCh:
                    DrawLeftSpectrum(g);
                    break;
                case SpectrumMap.RightCh:
                    DrawRightSpectrum(g);
                    break;
            }
            dataLock.ReleaseMutex();
        }

        private void DrawLeftSpectrum(Graphics g)
        {
            if (_spectrumLeftChPoint != null && _spectrumLeftChPoint.Length > 0)
            {
                g.DrawLines(LChSignalLinePen, _spectrumLeftChPoint);
            }
        }

        private void DrawRightSpectrum(Graphics g)
        {
            if (_spectrumRightChPoint != null && _spectrumRightChPoint.Length > 0)
            {
                g.DrawLines(RChSignalLinePen, _spectrumRightChPoint);
            }
        }

        private void DrawLeftAndRightSpectrum(Graphics g)
        {
            // Right is drawn before left, so the left channel ends up on top where they overlap.
            DrawRightSpectrum(g);
            DrawLeftSpectrum(g);
        }

        private void DrawTransferTraceAmp(Graphics g)
        {
            if (refTrace._isShowTransfer)
            {
                for (int i = 0; i < refTrace.tfGroups.Length; i++)
                {
                    refTrace.tfGroups[i].DrawAmp(g, RefTraceBase.trace_pen[i]);
                }
            }
        }

        private void DrawTransferTracePhase(Graphics g)
        {
            if (refTrace._isShowTransfer)
            {
                for (int i = 0; i < refTrace.tfGroups.Length; i++)
                {
                    refTrace.tfGroups[i].DrawPhase(g, RefTraceBase.trace_pen[i]);
                }
            }
        }

        private void DrawTransferTraceAmpAndPhase(Graphics g)
        {
            DrawTransferTraceAmp(g);
            DrawTransferTracePhase(g);
        }

        public void DrawSpectrumCursorData(Graphics g, Rectangle top)
        {
            if (octave == null)
            {
                return;
            }
            if (octave._scale == SpectrumScale.Log)
            {
                DrawSpectrumMapCursorData(g, top);
            }
            else
            {
                DrawSpectrumOctaveCursorData(g, top);
            }
        }

        /// <summary>
        /// freqIndex is a bin index into signalMag. A readout at or below ZeroMagIndB is treated as
        /// silent and nothing is drawn; in two-channel mode either channel at the floor suppresses
        /// both.
        /// </summary>
        public void DrawSpectrumMapCursorData(Graphics g, Rectangle top)
        {
            if (_keyFreqIndex == null)
            {
                return;
            }
            int freqIndex = 0;
            float freq = GetFreqFromCursorX(out freqIndex);
            switch (spectrumMap)
            {
                case SpectrumMap.LeftCh:
                    {
                        float db = (float)signalMag.left[freqIndex];
                        if (db <= AudioRTA.ZeroMagIndB)
                        {
                            return;
                        }
                        DrawDBInfo(g, top, freq, db, leftChBrush);
                        DrawCross(g, freq, db);
                    }
                    break;
                case SpectrumMap.RightCh:
                    {
                        float db = (float)signalMag.right[freqIndex];
                        if (db <= AudioRTA.ZeroMagIndB)
                        {
                            return;
                        }
                        DrawDBInfo(g, top, freq, db, rightChBrush);
                        DrawCross(g, freq, db);
                    }
                    break;
                case SpectrumMap.DoubleCh:
                    {
                        float left_db = (float)signalMag.left[freqIndex];
                        float right_db = (float)signalMag.right[freqIndex];
                        if (left_db <= AudioRTA.ZeroMagIndB || right_db <= AudioRTA.ZeroMagIndB)
                        {
                            return;
                        }
                        DrawDoubleDBInfo(g, top, freq, left_db, right_db);
                        DrawCross(g, freq, left_db);
                        DrawCross(g, freq, right_db);
                    }
                    break;
            }
        }

        /// <summary>
        /// The cursor picks a band; its nominal frequency is used both for the label and for the
        /// cross's X position, and the levels come from the last live band calculation.
        /// </summary>
        private void DrawSpectrumOctaveCursorData(Graphics g, Rectangle top)
        {
            int index = CalcOctaveIndexFromCursorX();
            if (index < 0 || index >= octave._entity.bandCount || signalOctaveLevel.left == null || signalOctaveLevel.right == null)
            {
                return;
            }

            float freq = octave._entity.bands[index].nominal;
            float left_db = (float)signalOctaveLevel.left[index];
            float right_db = (float)signalOctaveLevel.right[index];
            switch (spectrumMap)
            {
                case SpectrumMap.LeftCh:
                    {
                        if (left_db <= AudioRTA.ZeroMagIndB)
                        {
                            return;
                        }
                        DrawDBInfo(g, top, freq, left_db, leftChBrush);
                        DrawCross(g, freq, left_db);
                    }
                    break;
                case SpectrumMap.RightCh:
                    {
                        if (right_db <= AudioRTA.ZeroMagIndB)
                        {
                            return;
                        }
                        DrawDBInfo(g, top, freq, right_db, rightChBrush);
                        DrawCross(g, freq, right_db);
                    }
                    break;
                case SpectrumMap.DoubleCh:
                    {
                        if (left_db <= AudioRTA.ZeroMagIndB || right_db <= AudioRTA.ZeroMagIndB)
                        {
                            return;
                        }
                        DrawDoubleDBInfo(g, top, freq, left_db, right_db);
                        DrawCross(g, freq, left_db);
                        DrawCross(g, freq, right_db);
                    }
                    break;
            }
        }

        private void DrawDBInfo(Graphics g, Rectangle top, float freq, float db, Brush brush)
        {
            // Example: 440 Hz at -12.34 dB renders as "440.0Hz, -12.3dB".
            string info = string.Format("{0}Hz, {1:0.0}dB", Freq2String(freq), db);
            g.DrawString(info,
                showInfoFont,
                brush,
                top,
                sf);
        }

        private void DrawAngleInfo(Graphics g, Rectangle top, float freq, float angle, Brush brush)
        {
            string info = string.Format("{0}Hz, {1:0.0}°", Freq2String(freq), angle);
            g.DrawString(info,
                showInfoFont,
                brush,
                top,
                sf);
            DrawAngleCross(g, freq, angle);
        }

        private void DrawDoubleDBInfo(Graphics g, Rectangle top, float freq, float left_db, float right_db)
        {
            string info1 = string.Format("{0}Hz, {1:0.0}dB", Freq2String(freq), left_db);
            string info2 = string.Format("{0}Hz, {1:0.0}dB", Freq2String(freq), right_db);
            Size left_s = Size.Ceiling(g.MeasureString(info1, showInfoFont));
            Size right_s = Size.Ceiling(g.MeasureString(info2, showInfoFont));
            // Centres the pair with gap pixels between them, measured from x = 0 of the graphics
            // rather than top.X. Example: width 800 and text widths 150 and 160 give r_l = 240 and
            // r_r = 400.
            int r_l = (top.Width - left_s.Width - right_s.Width - gap) / 2;
            int r_r = r_l + left_s.Width + gap;
            Rectangle rect_left = new Rectangle(r_l, top.Y, left_s.Width, top.Height);
            Rectangle rect_right = new Rectangle(r_r, top.Y, right_s.Width, top.Height);

            g.DrawString(info1,
                showInfoFont,
                leftChBrush,
                rect_left,
                sf);

            g.DrawString(info2,
                showInfoFont,
                rightChBrush,
                rect_right,
                sf);
        }

        private void DrawAmpAndPhaseInfo(Graphics g, Rectangle top, float freq, float amp, float phase)
        {
            string info1 = string.Format("{0}Hz, {1:0.0}dB", Freq2String(freq), amp);
            Size left_s = Size.Ceiling(g.MeasureString(info1, showInfoFont));
            // Magnitude text ends half a gap left of the centre and phase text starts half a gap
            // right of it; both rectangles start at Y = 0 instead of top.Y.
            Rectangle rect_left = new Rectangle((top.Width - gap) / 2 - left_s.Width, 0, left_s.Width, top.Height);
            g.DrawString(info1,
                showInfoFont,
                transferMagBrush,
                rect_left,
                sf);

            string info2 = string.Format("{0}Hz, {1:0.0}°", Freq2String(freq), phase);
            Size right_s = Size.Ceiling(g.MeasureString(info2, showInfoFont));
            Rectangle rect_right = new Rectangle((top.Width + gap) / 2, 0, right_s.Width, top.Height);
            g.DrawString(info2,
                showInfoFont,
                transferPhaseBrush,
                rect_right,
                sf);
        }

        /// <summary>
        /// Readouts appear only while the cross is shown, and the mode and FFT size choose which
        /// data source the cursor reads.
        /// </summary>
        public void DrawCursorData(Graphics g, Rectangle top)
        {
            if (currCross._isShow)
            {
                if (rtaContext.rtaMode == RTAMode.Spectrum)
                {
                    DrawSpectrumCursorData(g, top);
                }
                else
                {
                    if (rtaContext.rtaFftSize != FFTSize.FPPO)
                    {
                        DrawTransferCursorData(g, top);
                    }
                    else
                    {
                        DrawFPPOCursorData(g, top);
                    }
                }
            }
        }

        private void DrawFPPOCursorData(Graphics g, Rectangle top)
        {
            if (currCross._isShow)
            {
                // The cursor snaps to the nearest FPPO frequency point, and both readout and
                // crosses use that point's frequency.
                int freqIndex = GetFPPOFreqFromCursorX();
                float freq = fppoFreqResp.freqs[freqIndex];
                switch (freqRespMap)
                {
                    case FreqRespMap.AmpRespAndPhaseResp:
                        {
                            float amp = (float)fppoFreqResp.magnitudes[freqIndex];
                            float phase = (float)fppoFreqResp.phases[freqIndex];
                            DrawAmpAndPhaseInfo(g, top, freq, amp, phase);
                            DrawCross(g, freq, amp);
                            DrawAngleCross(g, freq, phase);
                        }
                        break;
                    case FreqRespMap.AmpResp:
                        {
                            float amp = (float)fppoFreqResp.magnitudes[freqIndex];
                            DrawDBInfo(g, top, freq, amp, transferMagBrush);
                            DrawCross(g, freq, amp);
                        }
                        break;
                    case FreqRespMap.PhaseResp:
                        {
                            float phase = (float)fppoFreqResp.phases[freqIndex];
                            DrawAngleInfo(g, top, freq, phase, transferPhaseBrush);
                            DrawAngleCross(g, freq, phase);
                        }
                        break;
                }
            }
        }

        private void DrawTransferCursorData(Graphics g, Rectangle top)
        {
            // Requires the key index list because GetFreqFromCursorX clamps to its first and last
            // entries.
            if (currCross._isShow && _keyFreqIndex != null)
            {
                int freqIndex = 0;
                float freq = GetFreqFromCursorX(out freqIndex);
                switch (freqRespMap)
                {
                    case FreqRespMap.AmpRespAndPhaseResp:
                        {
                            float amp = (float)freqResp.amp[freqIndex];
                            float phase = (float)freqResp.phase[freqIndex];
                            DrawAmpAndPhaseInfo(g, top, freq, amp, phase);
                            DrawCross(g, freq, amp);
                            DrawAngleCross(g, freq, phase);
                        }
                        break;
                    case FreqRespMap.AmpResp:
                        {
                            float amp = (float)freqResp.amp[freqIndex];
                            DrawDBInfo(g, top, freq, amp, transferMagBrush);
                            DrawCross(g, freq, amp);
                        }
                        break;
                    case FreqRespMap.PhaseResp:
                        {
                            float phase = (float)freqResp.phase[freqIndex];
                            DrawAngleInfo(g, top, freq, phase, transferPhaseBrush);
                            DrawAngleCross(g, freq, phase);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Binary search over adjacent bands: frequencies below the first band's upper edge clamp
        /// to 0, those at or above the last band's lower edge clamp to the last band. Example with
        /// 10 bands and a frequency in band 6: middle 4 lies below it so left = 4, then middle 6
        /// contains it and is returned. Returns -1 when no band layout exists.
        /// </summary>
        private int CalcOctaveIndexFromCursorX()
        {
            if (octave == null)
            {
                return -1;
            }
            OctaveEntity entity = octave._entity;
            if (entity == null)
            {
                return -1;
            }
            float freq = CalcPanelX2Freq(currCross._x);

            if (freq < entity.bands[0].upper)
            {
                return 0;
            }
            if (freq >= entity.bands[entity.bandCount - 1].lower)
            {
                return entity.bandCount - 1;
            }

            int left = 0;
            int right = entity.bandCount - 1;
            while (right - left > 1)
            {
                int midden = (left + right) / 2;
                if (midden == right)
                {
                    return midden;
                }
                if (freq < entity.bands[midden].lower)
                {
                    right = midden;
                }
                else if (freq >= entity.bands[midden].upper)
                {
                    left = midden;
                }
                else
                {
                    return midden;
                }
            }
            return left;
        }

        /// <summary>
        /// Clamps to startIndex or the last point outside minFreq and maxFreq, otherwise narrows to
        /// two neighbouring points and returns the nearer one, ties going to the lower. Example:
        /// neighbours at 100 and 110 Hz with the cursor at 104 Hz return the 100 Hz index.
        /// </summary>
        private int GetFPPOFreqFromCursorX()
        {
            float freq = CalcPanelX2Freq(currCross._x);
            int result = fppoFreqResp.startIndex;

            if (freq <= fppoFreqResp.minFreq)
            {
                result = fppoFreqResp.startIndex;
                return result;
            }
            if (freq >= fppoFreqResp.maxFreq)
            {
                result = fppoFreqResp.freqs.Length - 1;
                return result;
            }

            int left = fppoFreqResp.startIndex;
            int right = fppoFreqResp.freqs.Length - 1;
            while (right - left > 1)
            {
                int midden = (left + right) / 2;
                if (midden == right)
                {
                    result = midden;
                    return result;
                }
                if (freq < fppoFreqResp.freqs[midden])
                {
                    right = midden;
                }
                else if (freq >= fppoFreqResp.freqs[midden])
                {
                    left = midden;
                }
                else
                {
                    result = midden;
                    return result;
                }
            }
            float leftX = fppoFreqResp.freqs[left];
            float rightX = fppoFreqResp.freqs[right];
            if (freq - leftX <= rightX - freq)
            {
                result = left;
            }
            else
            {
                result = right;
            }
            return result;
        }

        /// <summary>
        /// Clamps to the first and last key bins; between them it rounds to the nearest FFT bin,
        /// which need not be a key bin. Example: curr_FR = 11.71875 and a cursor at 1000 Hz give
        /// bin round(85.33) = 85 and 996.09 Hz.
        /// </summary>
        private float GetFreqFromCursorX(out int index)
        {
            float freq = CalcPanelX2Freq(currCross._x);
            int left = 0;
            int right = _keyFreqIndex.Count - 1;

            if (freq <= _keyFreqIndex[left] * curr_FR)
            {
                index = _keyFreqIndex[left];
                freq = _keyFreqIndex[left] * curr_FR;
            }
            else if (freq >= _keyFreqIndex[right] * curr_FR)
            {
                index = _keyFreqIndex[right];
                freq = _keyFreqIndex[right] * curr_FR;
            }
            else
            {
                index = (int)Math.Round(freq / curr_FR);
                freq = index * curr_FR;
            }
            return freq;
        }

        /// <summary>
        /// Crosshair with arms of showCross.crossLength pixels around the point mapped from
        /// frequency and dB.
        /// </summary>
        private void DrawCross(Graphics g, float freq, float dB)
        {
            Point point = new Point();
            point.X = (int)CalcXFreq2Panel(freq);
            point.Y = (int)CalcYdB2Panle(dB);

            Point leftPoint = new Point(point.X - showCross.crossLength, point.Y);
            Point rightPoint = new Point(point.X + showCross.crossLength, point.Y);
            Point topPoint = new Point(point.X, point.Y - showCross.crossLength);
            Point bottomPoint = new Point(point.X, point.Y + showCross.crossLength);

            g.DrawLine(crossPen, leftPoint, rightPoint);
            g.DrawLine(crossPen, topPoint, bottomPoint);
        }

        /// <summary>
        /// Same crosshair as DrawCross but placed on the phase axis.
        /// </summary>
        private void DrawAngleCross(Graphics g, float freq, float angle)
        {
            Point point = new Point();
            point.X = (int)CalcXFreq2Panel(freq);
            point.Y = (int)CalcYAngle2Panle(angle);

            Point leftPoint = new Point(point.X - showCross.crossLength, point.Y);
            Point rightPoint = new Point(point.X + showCross.crossLength, point.Y);
            Point topPoint = new Point(point.X, point.Y - showCross.crossLength);
            Point bottomPoint = new Point(point.X, point.Y + showCross.crossLength);

            g.DrawLine(crossPen, leftPoint, rightPoint);
            g.DrawLine(crossPen, topPoint, bottomPoint);
        }

        private void DrawCross(Graphics g, Point cross)
        {
            Point leftPoint = new Point(cross.X - showCross.crossLength, cross.Y);
            Point rightPoint = new Point(cross.X + showCross.crossLength, cross.Y);
            Point topPoint = new Point(cross.X, cross.Y - showCross.crossLength);
            Point bottomPoint = new Point(cross.X, cross.Y + showCross.crossLength);

            g.DrawLine(crossPen, leftPoint, rightPoint);
            g.DrawLine(crossPen, topPoint, bottomPoint);
        }
        /// <summary>
        /// 生成关键点频率点枚举值。
        /// </summary>
        /// <param name="fr">串口频率分辨率</param>
        /// <returns></returns>
        private List<int> GenKeyFreqsIndex(float fr, int sample_size)
        {
            List<int> freqIndex = new List<int>();
            int startIndex = (int)Math.Ceiling(MinFreq / fr);
            int endIndex = (int)Math.Ceiling(MaxFreq / fr);
            int num = 1;
            bool isEnd = false;
            int maxIndex = endIndex <= sample_size / 2 ? endIndex : sample_size / 2;
            for (int i = startIndex; i <= maxIndex; )
            {
                float preFreq = i * fr;
                float preX = CalcXFreq2Panel(preFreq);
                // Example: with fr = 10 and a mapping where bins 100 and 101 lie 0.3 px apart, num
                // becomes 2, giving 0.6 px.
                while (true)
                {
                    int nextIndex = (i + num);
                    float nextFreq = nextIndex * fr;
                    // Reaching the cap while widening the step ends generation without adding the
                    // current bin.
                    if (nextIndex >= maxIndex)
                    {
                        isEnd = true;
                        break;
                    }
                    float nextX = CalcXFreq2Panel(nextFreq);
                    if (nextX - preX >= MinKeyFreqGap)
                    {
                        break;
                    }
                    num++;
                }
                if (isEnd) { break; }

                // Adds each bin m whose next step lands at least MinKeyFreqGap pixels further on,
                // carrying preX forward to the last accepted position.
                for (int m = i; m < maxIndex; m = m + num)
                {
                    int mIndex = m + num;
                    if (mIndex >= maxIndex)
                    {
                        isEnd = true;
                    }

                    float mFreq = mIndex * fr;
                    float mX = CalcXFreq2Panel(mFreq);
                    float deltaX = mX - preX;
                    if (deltaX >= MinKeyFreqGap)
                    {
                        freqIndex.Add(m);
                    }
                    else
                    {
                        // Once spacing at the current step falls under the gap, the outer loop
                        // restarts from m and widens num further, so the step grows as bins crowd
                        // together on screen.
                        i = m;
                        break;
                    }
                    preX = mX;
                }
                if (isEnd)
                {
                    break;
                }
            }
            return freqIndex;
        }

        /// <summary>
        /// Below 1000 Hz one decimal, otherwise kilohertz with two decimals and a "K" suffix; for
        /// example 440 gives "440.0" and 12500 gives "12.50K".
        /// </summary>
        public static string Freq2String(float freq)
        {
            string res = null;
            if (freq < 1000)
            {
                res = freq.ToString("0.0");
            }
            else
            {
                res = (freq / 1000).ToString("0.00") + "K";
            }
            return res;
        }
    }
}
