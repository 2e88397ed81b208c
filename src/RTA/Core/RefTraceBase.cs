/*
 * Models saved reference traces: five groups for spectrum mode and five for transfer mode, each
 * group holding four trace slots with capture settings and measured data. Serializable fields form
 * the stored file. Drawing caches, show flags, current selections and the per-group lock are
 * NonSerialized and come back as type defaults after loading, which is why LoadTraceFromFile
 * recreates each lock. rtaMode on ReferenceTrace decides whether the mode-dependent accessors
 * return spectrum or transfer groups, and the drawing methods and ClearGraphicData hold a group's
 * data_lock while touching its point arrays.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GARDENIA.RTA.Core
{
    /// <summary>
    /// Capture settings shared by both trace kinds; the defaults describe 48 kHz, 16-bit,
    /// 32768-point analysis with a rectangle window.
    /// </summary>
    [Serializable]
    public class RefTraceInfoBase
    {
        public int sample_freq = 48000;
        public int sample_accuracy = 16;
        public int fft_size = 32768;

        public string comment = String.Empty;
        public float delay_time = 0.0f;

        public FFTSize rtaFFTSize = FFTSize.fftSize32k;
        public WindowFunction window = WindowFunction.RectangleWindow;

        /// <summary>
        /// Copies rate, bit depth and both forms of the FFT size from param, so a stored trace
        /// carries the settings it was taken with.
        /// </summary>
        public void UpdateFromAudioParam(AudioRTAParam param)
        {
            this.sample_freq = param.sampleRate;
            this.sample_accuracy = param.sampleBitDepth;
            this.fft_size = param.fftSize;

            this.rtaFFTSize = param.rtaFftSize;
            // Traces taken from a sweep are tagged with the rectangle window, the one AudioRTA
            // uses for a sweep.
            this.window = param.inputSignal == InputSignal.Normal ? param.rtaWindow : WindowFunction.RectangleWindow;
        }

        public virtual void Reset()
        {
            this.comment = String.Empty;
        }

        /// <summary>
        /// Bin spacing in Hz, e.g. 48000 / 32768 gives about 1.465 Hz per bin; both values are cast
        /// to float first, so integer division is avoided.
        /// </summary>
        public float fr 
		{
            get { return (float)sample_freq / (float)fft_size; }
        }

        /// <summary>
        /// The base holds no data, so it never counts as valid; the subclasses check array lengths
        /// against fft_size.
        /// </summary>
        public virtual bool isValid 
		{
            get { return false; }
        }

        public override string ToString()
        {
            return String.Empty;
        }

        public string NewLine 
		{
            get { return Environment.NewLine; }
        }
    }

    [Serializable]
    public class SpectrumInfo : RefTraceInfoBase
    {
        public AudioChannel chan = AudioChannel.LeftCh;
        public double[] amp = null;

        public override bool isValid 
		{
            // Valid only when amp holds one value per bin, fft_size / 2 entries, e.g. 16384 for
            // 32768.
            get { return amp != null && amp.Length == (fft_size / 2); }
        }

        public override void Reset()
        {
            base.Reset();

            this.amp = null;
        }

        public override string ToString()
        {
            return String.Empty;
        }
    }

    [Serializable]
    public class TransferInfo : RefTraceInfoBase
    {
        public bool isFPPO = false;
        public FrequencyResponse transfer = null;
        public FPPO.FreqResp fppoFreqResp = null;

        /// <summary>
        /// isFPPO decides which of the two stored forms must be complete; the other form is
        /// ignored.
        /// </summary>
        public override bool isValid 
		{
            get 
			{
                if (!isFPPO)
                {
                    // FFT form: transfer must exist, and its length and its amp and phase arrays
                    // must all match fft_size / 2.
                    return
                        (transfer != null)
                        && (transfer.length == (fft_size / 2))
                        && (transfer.amp != null) && (transfer.phase != null)
                        && (transfer.amp.Length == (fft_size / 2))
                        && (transfer.phase.Length == (fft_size / 2));
                }
                else
                {
                    // FPPO form: any positive length, with freqs, magnitudes and phases each
                    // holding exactly that many entries.
                    return
                        (fppoFreqResp != null)
                        && (fppoFreqResp.length > 0)
                        && (fppoFreqResp.freqs != null) && (fppoFreqResp.freqs.Length == fppoFreqResp.length)
                        && (fppoFreqResp.magnitudes != null) && (fppoFreqResp.magnitudes.Length == fppoFreqResp.length)
                        && (fppoFreqResp.phases != null) && (fppoFreqResp.phases.Length == fppoFreqResp.length);
                }
            }
        }

        /// <summary>
        /// Clears both forms and returns to the FFT form, so the slot reads as invalid until new
        /// data is stored.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            transfer = null;
            fppoFreqResp = null;

            isFPPO = false;
        }

        public override string ToString()
        {
            return String.Empty;
        }
    }

    [Serializable]
    public class TraceGroupBase
    {
        /// <summary>
        /// Slot count per group; the subclass constructors create the same number, 4, with a
        /// literal.
        /// </summary>
        public const int GroupSize = 4;

        public readonly RefTraceGroupNum groupNum;

        private int _currIndex = 0;
        /// <summary>
        /// Fixed-size array of slots; currIndex selects the one in use.
        /// </summary>
        public RefTraceInfoBase[] traces;

        protected bool _isShow = false;

        /// <summary>
        /// Not written to the trace file; like the other NonSerialized fields, it holds its type
        /// default after loading rather than its initializer.
        /// </summary>
        [NonSerialized]
        public List<int> _keyFreqIndex = null;

        /// <summary>
        /// Raised when the group is shown or switches to a valid trace; the setters here never
        /// lower it.
        /// </summary>
        [NonSerialized]
        public bool isNeedtoUpdate = false;
        /// <summary>
        /// Guards the subclasses' drawing arrays. It is null after loading until
        /// ReferenceTrace.Deserialize replaces it.
        /// </summary>
        [NonSerialized]
        public object data_lock = new object();

        public TraceGroupBase(RefTraceGroupNum gn)
        {
            this.groupNum = gn;
        }

        public RefTraceInfoBase GetCurrTrace()
        {
            return traces[currIndex];
        }

        public RefTraceInfoBase GetTrace(int index)
        {
            return traces[index];
        }

        public bool CurrTraceIsValid 
		{
            get { return GetCurrTrace().isValid; }
        }

        public bool isShow 
		{
            get { return _isShow; }
            
            set {
                // Turning the group on flags an update; turning it off leaves the flag as it was.
                if (value == true) isNeedtoUpdate = true;
                _isShow = value;
            }
        }

        public int currIndex 
		{
            get { return _currIndex; }

            set {
                // Setting the same index does nothing. traces[value] is read before assignment, so
                // an out-of-range index throws and leaves _currIndex unchanged.
                if (_currIndex != value)
                {
                    // Switching to an empty slot changes the selection without requesting an
                    // update.
                    if (traces[value].isValid)
                        isNeedtoUpdate = true;

                    _currIndex = value;
                }
            }
        }

        public virtual void ClearGraphicData()
        {}
    }

    [Serializable]
    public class SpectrumGroupTrace : TraceGroupBase
    {
        /// <summary>
        /// Drawing caches built from the trace data; they are not saved.
        /// </summary>
        [NonSerialized]
        public Point[] pointList = null;
        [NonSerialized]
        public double[] bandLevels = null;
        [NonSerialized]
        public System.Drawing.Rectangle[] octaveBands = null;

        public SpectrumGroupTrace(RefTraceGroupNum gn)
            : base(gn)
        {
            traces = new SpectrumInfo[4];

            for (int i = 0; i < 4; ++i)
            {
                traces[i] = new SpectrumInfo();
            }
        }

        public void DrawSpectrum(Graphics g, Pen pen)
        {
            // Nothing is drawn while hidden. Inside the lock a null or empty array is skipped, so
            // a concurrent ClearGraphicData cannot null the array mid-draw.
            if (_isShow)
            {
                lock (data_lock)
                {
                    if ((pointList != null) && (pointList.Length > 0))
                    {
                        g.DrawLines(pen, pointList);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the octave-band bars under the same hide, lock and null checks as DrawSpectrum.
        /// </summary>
        public void DrawOctaves(Graphics g, Brush brush)
        {
            if (_isShow)
            {
                lock (data_lock)
                {
                    if ((octaveBands != null) && (octaveBands.Length > 0))
                    {
                        g.FillRectangles(brush, octaveBands);
                    }
                }
            }
        }

        /// <summary>
        /// Drops all cached drawing data under data_lock; the trace data in traces is untouched.
        /// </summary>
        public override void ClearGraphicData()
        {
            lock (data_lock)
            {
                pointList = null;
                bandLevels = null;
                octaveBands = null;
            }
        }
    }

    [Serializable]
    public class TransferGroupTrace : TraceGroupBase
    {
        /// <summary>
        /// Magnitude and phase curves are cached separately and drawn by DrawAmp and DrawPhase with
        /// their own pens.
        /// </summary>
        [NonSerialized]
        public Point[] magPointList = null;
        [NonSerialized]
        public Point[] phasePointList = null;

        public TransferGroupTrace(RefTraceGroupNum gn)
            : base(gn)
        {
            traces = new TransferInfo[4];

            for (int i = 0; i < 4; ++i)
            {
                traces[i] = new TransferInfo();
            }
        }

        public void DrawAmp(Graphics g, Pen pen)
        {
            if (_isShow)
            {
                lock (data_lock)
                {
                    if ((magPointList != null) && (magPointList.Length > 0))
                    {
                        g.DrawLines(pen, magPointList);
                    }
                }
            }
        }

        public void DrawPhase(Graphics g, Pen pen)
        {
            if (_isShow)
            {
                lock (data_lock)
                {
                    if ((phasePointList != null) && (phasePointList.Length > 0))
                    {
                        g.DrawLines(pen, phasePointList);
                    }
                }
            }
        }


        public override void ClearGraphicData()
        {
            lock (data_lock)
            {
                magPointList = null;
                phasePointList = null;
            }
        }
    }

    [Serializable]
    public class RefTraceBase
    {
        /// <summary>
        /// Group order. ReferenceTrace builds spGroups and tfGroups in this order but looks them up
        /// by the enum's numeric value, so each group's value must equal its position here.
        /// </summary>
        public readonly static RefTraceGroupNum[] all_group = new RefTraceGroupNum[] { 
            RefTraceGroupNum.GroupA,
            RefTraceGroupNum.GroupB,
            RefTraceGroupNum.GroupC,
            RefTraceGroupNum.GroupD,
            RefTraceGroupNum.GroupE
        };

        /// <summary>
        /// Half-transparent colours (alpha 128), one per group. They must stay declared before
        /// trace_pen and trace_brush, whose static initializers read them in textual order.
        /// </summary>
        public static Color[] trace_color = new Color[] {
            Color.FromArgb(128, 0xff, 0x80, 0x00),
            Color.FromArgb(128, 0x00, 0x80, 0xff),
            Color.FromArgb(128, 0xff, 0x00, 0x80),
            Color.FromArgb(128, 0x00, 0xaa, 0x00),
            Color.FromArgb(128, 0xff, 0x00, 0xff),
        };

        /// <summary>
        /// One pen and one brush per colour, indexed like trace_color.
        /// </summary>
        public static Pen[] trace_pen = new Pen[] {
            new Pen(trace_color[0]),
            new Pen(trace_color[1]),
            new Pen(trace_color[2]),
            new Pen(trace_color[3]),
            new Pen(trace_color[4]),
        };

        public static Brush[] trace_brush = new Brush[] {
            new SolidBrush(trace_color[0]),
            new SolidBrush(trace_color[1]),
            new SolidBrush(trace_color[2]),
            new SolidBrush(trace_color[3]),
            new SolidBrush(trace_color[4]),
        };

        /// <summary>
        /// Number of groups, 5.
        /// </summary>
        public static int TraceLength 
		{
            get { return RefTraceBase.all_group.Length; }
        }
    }

    [Serializable]
    public class ReferenceTrace : RefTraceBase
    {
        public SpectrumGroupTrace[] spGroups = null;
        public TransferGroupTrace[] tfGroups = null;

        /// <summary>
        /// Show flags, current groups and rtaMode are not stored; after loading they take their
        /// type defaults, not these initializers.
        /// </summary>
        [NonSerialized]
        public bool _isShowSpectrum = false;
        [NonSerialized]
        public bool _isShowTransfer = false;

        [NonSerialized]
        public RefTraceGroupNum currSpGroup = RefTraceGroupNum.GroupA;
        [NonSerialized]
        public RefTraceGroupNum currTfGroup = RefTraceGroupNum.GroupA;

        [NonSerialized]
        public RTAMode rtaMode = RTAMode.Spectrum;

        public ReferenceTrace()
        {
            spGroups = new SpectrumGroupTrace[RefTraceBase.all_group.Length];
            for (int i = 0; i < spGroups.Length; ++i)
            {
                spGroups[i] = new SpectrumGroupTrace(RefTraceBase.all_group[i]);
            }

            tfGroups = new TransferGroupTrace[RefTraceBase.all_group.Length];
            for (int i = 0; i < tfGroups.Length; ++i)
            {
                tfGroups[i] = new TransferGroupTrace(RefTraceBase.all_group[i]);
            }
        }

        /// <summary>
        /// Reads and writes the spectrum flag when rtaMode is Spectrum, and the transfer flag for
        /// every other mode.
        /// </summary>
        public bool isShowRefTrace {
            get {
                return rtaMode == RTAMode.Spectrum ? _isShowSpectrum : _isShowTransfer;
            }

            set {
                if (rtaMode == RTAMode.Spectrum) _isShowSpectrum = value;
                else _isShowTransfer = value;
            }
        }

        public TraceGroupBase GetGroup(RefTraceGroupNum gn)
        {
            return rtaMode == RTAMode.Spectrum ? GetSpectrumGroup(gn) : GetTransferGroup(gn);
        }

        /// <summary>
        /// Uses the same split as isShowRefTrace: Spectrum mode uses currSpGroup, and all other
        /// modes use currTfGroup.
        /// </summary>
        public RefTraceGroupNum CurrGroup {
            get { return rtaMode == RTAMode.Spectrum ? currSpGroup : currTfGroup; }

            set { if (rtaMode == RTAMode.Spectrum) currSpGroup = value; else currTfGroup = value; }
        }

        public TraceGroupBase GetCurrGroup()
        {
            return rtaMode == RTAMode.Spectrum ? GetCurrSpectrumGroup() : GetCurrTransferGroup();
        }

        public SpectrumGroupTrace GetSpectrumGroup(RefTraceGroupNum gn)
        {
            // Casts the enum straight to an array index, so a value outside 0..4 throws.
            int index = (int)gn;

            return spGroups[index];
        }

        public SpectrumGroupTrace GetCurrSpectrumGroup()
        {
            return this.GetSpectrumGroup(currSpGroup);
        }

        public TransferGroupTrace GetTransferGroup(RefTraceGroupNum gn)
        {
            int index = (int)gn;

            return tfGroups[index];
        }

        public TransferGroupTrace GetCurrTransferGroup()
        {
            return this.GetTransferGroup(currTfGroup);
        }

        /// <summary>
        /// Returns null when the file is missing, and also when reading or casting fails; the
        /// exception message goes to the console.
        /// </summary>
        public static ReferenceTrace LoadTraceFromFile()
        {
            if (!System.IO.File.Exists(RefTraceFileName))
            {
                return null;
            }
            try
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(RefTraceFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = 
                        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The binder limits which types the file may name during deserialization.
                    bf.Binder = new TraceTypeBinder();
                    // If the stored root is not a ReferenceTrace, the cast throws and is caught,
                    // giving null.
                    ReferenceTrace rt = (ReferenceTrace)bf.Deserialize(fs);
                    fs.Close();

                    // Must run before the trace is used, because the NonSerialized locks come back
                    // null and lock on null throws.
                    rt.Deserialize();

                    return rt;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return null;
        }

        private sealed class TraceTypeBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Resolves the named type without throwing, unwraps array types to their element type,
            /// and accepts only types from this assembly, primitives or string. Anything else,
            /// including a name that does not resolve, raises SerializationException, which
            /// LoadTraceFromFile turns into a null result.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);

                Type element = type;
                // Nested arrays such as int[][] are unwrapped down to int.
                while (element != null && element.IsArray)
                {
                    element = element.GetElementType();
                }

                if (element == null
                    || !(element.Assembly == typeof(ReferenceTrace).Assembly || element.IsPrimitive || element == typeof(string)))
                {
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type in trace file: " + typeName);
                }

                return type;
            }
        }

        private void Deserialize() {
            foreach (RefTraceGroupNum gn in RefTraceBase.all_group)
            {
                // Each group gets a fresh lock object because data_lock is not stored.
                this.GetSpectrumGroup(gn).data_lock = new object();
                this.GetTransferGroup(gn).data_lock = new object();
            }
        }

        /// <summary>
        /// Writes the whole graph, both group arrays with all their slots, replacing any existing
        /// file; failures are only logged to the console.
        /// </summary>
        public static void SaveTraceToFile(ReferenceTrace rt)
        {
            try
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(RefTraceFileName, System.IO.FileMode.Create))
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    bf.Serialize(fs, rt);
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        static readonly string TraceFileName = "ref_trace.dat";
        /// <summary>
        /// The application's base directory concatenated with the file name; saving and loading
        /// share this path.
        /// </summary>
        public static string RefTraceFileName
        { get { return AppDomain.CurrentDomain.BaseDirectory + TraceFileName; } }
    }
}
