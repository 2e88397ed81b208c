using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GARDENIA.Core;
using GARDENIA.Misc;
using GARDENIA.RTA;
using GARDENIA.RTA.Core;

namespace GARDENIA.UI.RTA
{
    // The modeless RTA options window (F11, menu, right click on the RTA switch). Every change goes to
    // AudioAnalysis.rtaParam and the running analyser and is saved through Config at once.
    public class FormRTAOptions : Form
    {
        private const string KeyPrefix = "formRTAOptions.";
        private readonly AudioAnalysis audioAnalysis = AudioAnalysis.GetInstance();
        private readonly AudioRTAParam rtaParam = AudioAnalysis.rtaParam;
        private readonly Localization localization = Config.GetInstance().localization;
        private readonly SynchronizationContext syncContext;
        private readonly System.Windows.Forms.Timer joinTimer = new System.Windows.Forms.Timer { Interval = 300 };
        private EventBus rtaEventBus;
        private bool loading;
        private bool measuring;
        private short measuredOffset;

        private RadioButton rbSpectrum, rbTransfer;
        private ComboBox cbIn, cbOut, cbRate, cbDepth, cbFft, cbWindow, cbAverage, cbSmooth, cbScale, cbSpGraph, cbTfGraph, cbSignal, cbGroup, cbSlot;
        private NumericUpDown nudOffset, nudDelay, nudLevel1, nudFreq1, nudLevel2, nudFreq2;
        private ProgressBar pbLeft, pbRight;
        private Label lblLeft, lblRight, lblResult, lblLevel1, lblFreq1, rowLabel, unitLabel;
        private Button btnMeas, btnApply, btnDecline, btnCapture, btnDelete;
        private CheckBox chkOutput;
        private CheckBox[] chkShow = new CheckBox[RefTraceBase.all_group.Length];
        private GroupBox box;
        private int rowY;

        public FormRTAOptions()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(676, 530);

            rbSpectrum = new RadioButton { Tag = "spectrum", Bounds = new Rectangle(16, 8, 150, 24) };
            rbTransfer = new RadioButton { Tag = "transferFunction", Bounds = new Rectangle(170, 8, 150, 24) };
            rbTransfer.CheckedChanged += Changed(ModeChanged);
            Controls.Add(rbSpectrum);
            Controls.Add(rbTransfer);

            NewBox("audioIO", 8, 38, 326, 140);
            cbIn = Row("audioInDevice", Combo(i => RestartCapture(() => rtaParam.inputDeviceDescription = (string)cbIn.SelectedItem)));
            cbRate = Row("sampleRate", Combo(SampleRateChanged));
            cbDepth = Row("sampleBitDepth", Combo(i => RestartCapture(() => rtaParam.sampleBitDepth = (short)(i == 1 ? 24 : 16))));
            cbOut = Row("audioOutDevice", Combo(i => RestartOutput(() => rtaParam.outputDeviceDescription = (string)cbOut.SelectedItem)));

            NewBox("rtaParams", 8, 186, 326, 250);
            cbFft = Row("fftSize", Combo(FftSizeChanged));
            cbWindow = Row("windowFunction", Combo(i => SetForMode(ref rtaParam.spWindow, ref rtaParam.tfWindow, i)));
            cbAverage = Row("average", Combo(i => SetForMode(ref rtaParam.spAverageMode, ref rtaParam.tfAverageMode, i)));
            cbSmooth = Row("smooth", Combo(i => rtaParam.tfSmooth = (Smoother.SmoothPoint)i));
            cbScale = Row("scale", Combo(i => UpdateAnalyser(false, () => rtaParam.spScale = (SpectrumScale)i)));
            cbSpGraph = Row("spectrumGraph", Combo(i => UpdateAnalyser(false, () => SetMap((SpectrumMap)i, null))));
            nudOffset = Row("ampOffset", Num(AudioRTAParam.MagOffsetLowerLimit, AudioRTAParam.MaxMagOffsetIndex + AudioRTAParam.MagOffsetLowerLimit, 0,
                v => rtaParam.tfMagOffset = (float)v), "dB");
            cbTfGraph = Row("freqRespGraph", Combo(i => UpdateAnalyser(false, () => SetMap(null, (FreqRespMap)i))));

            NewBox("refTrace", 8, 444, 326, 78);
            cbGroup = Combo(i => TraceChanged(cbGroup));
            cbSlot = Combo(i => TraceChanged(cbSlot));
            cbGroup.Bounds = new Rectangle(8, 20, 60, 23);
            cbSlot.Bounds = new Rectangle(74, 20, 50, 23);
            box.Controls.Add(cbGroup);
            box.Controls.Add(cbSlot);
            btnCapture = Btn("capture", 130, 19, 90, () => CaptureOrDelete(true));
            btnDelete = Btn("delete", 226, 19, 90, () => CaptureOrDelete(false));
            for (int i = 0; i < chkShow.Length; i++)
            {
                chkShow[i] = new CheckBox { Text = ((char)('A' + i)).ToString(), Bounds = new Rectangle(8 + i * 60, 48, 56, 24) };
                chkShow[i].CheckedChanged += Changed(() => TraceChanged(null));
                box.Controls.Add(chkShow[i]);
            }

            NewBox("signalLevel", 342, 8, 326, 84);
            pbLeft = Row("signalLeftCh", new ProgressBar { Maximum = 96 }, "");
            lblLeft = unitLabel;
            pbRight = Row("signalRightCh", new ProgressBar { Maximum = 96 }, "");
            lblRight = unitLabel;

            NewBox("delay", 342, 100, 326, 112);
            nudDelay = Row("delay", Num(0, 1000, 2, DelayChanged), "ms");
            btnMeas = Btn("measDelay", 8, 47, 120, MeasureDelay);
            box.Controls.Add(new Label { Tag = "measDelayResult", Bounds = new Rectangle(134, 51, 70, 20) });
            lblResult = new Label { Bounds = new Rectangle(206, 51, 110, 20) };
            box.Controls.Add(lblResult);
            btnApply = Btn("applyMeasResult", 130, 75, 90, () => MeasResult(true));
            btnDecline = Btn("declineMeasResult", 226, 75, 90, () => MeasResult(false));
            btnApply.Enabled = btnDecline.Enabled = false;

            // The generator's on/off box stands in the group's title.
            NewBox(null, 342, 220, 326, 172);
            chkOutput = new CheckBox { Tag = "signalGenerator", Location = new Point(8, -2), AutoSize = true };
            chkOutput.CheckedChanged += Changed(OutputOnOff);
            box.Controls.Add(chkOutput);
            rowY = 24;
            cbSignal = Row("signal", Combo(SignalTypeChanged));
            nudLevel1 = Row("level", Num(OutputSignalLevel.OutputLevelLowerLimit, 0, 0, v => GeneratorChanged(0, v)), "dB");
            lblLevel1 = rowLabel;
            nudFreq1 = Row("sineFreq", Num(OutputSineSignalFreq.FreqLowerLimit, OutputSineSignalFreq.FreqUpperLimit, 0, v => GeneratorChanged(1, v)), "Hz");
            lblFreq1 = rowLabel;
            nudLevel2 = Row("sine2Level", Num(OutputSignalLevel.OutputLevelLowerLimit, 0, 0, v => GeneratorChanged(2, v)), "dB");
            nudFreq2 = Row("sine2Freq", Num(OutputSineSignalFreq.FreqLowerLimit, OutputSineSignalFreq.FreqUpperLimit, 0, v => GeneratorChanged(3, v)), "Hz");

            syncContext = SynchronizationContext.Current;
            ApplyTexts(this);
            LoadValues();
        }

        #region layout
        private void NewBox(string key, int x, int y, int w, int h)
        {
            box = new GroupBox { Tag = key, Bounds = new Rectangle(x, y, w, h) };
            Controls.Add(box);
            rowY = 20;
        }

        // A label and a control on one row of the current box; unit, if given, is a small label after it.
        private T Row<T>(string key, T control, string unit = null) where T : Control
        {
            rowLabel = new Label { Tag = key, Bounds = new Rectangle(8, rowY + 3, 120, 20) };
            control.Bounds = new Rectangle(130, rowY, box.Width - 140 - (unit == null ? 0 : 64), 23);
            box.Controls.Add(rowLabel);
            box.Controls.Add(control);
            if (unit != null)
            {
                unitLabel = new Label { Text = unit, Bounds = new Rectangle(box.Width - 72, rowY + 3, 66, 20) };
                box.Controls.Add(unitLabel);
            }
            rowY += 28;
            return control;
        }

        // Shows or hides every control on the row of c.
        private static void ShowRow(Control c, bool visible)
        {
            foreach (Control x in c.Parent.Controls)
            {
                if (Math.Abs(x.Top - c.Top) < 5)
                {
                    x.Visible = visible;
                }
            }
        }

        // A user's change runs the action and saves the settings; changes made while loading do nothing.
        private EventHandler Changed(Action action)
        {
            return delegate(object sender, EventArgs e)
            {
                if (!loading)
                {
                    action();
                    Config.GetInstance().SaveToConfigFile();
                }
            };
        }

        private ComboBox Combo(Action<int> action)
        {
            ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cb.SelectedIndexChanged += Changed(() => action(cb.SelectedIndex));
            return cb;
        }

        private NumericUpDown Num(int min, int max, int decimals, Action<decimal> action)
        {
            NumericUpDown nud = new NumericUpDown { Minimum = min, Maximum = max, DecimalPlaces = decimals, Increment = decimals == 0 ? 1m : 0.01m };
            nud.ValueChanged += Changed(() => action(nud.Value));
            return nud;
        }

        private Button Btn(string key, int x, int y, int w, Action action)
        {
            Button btn = new Button { Tag = key, Bounds = new Rectangle(x, y, w, 25) };
            btn.Click += delegate(object sender, EventArgs e) { action(); };
            box.Controls.Add(btn);
            return btn;
        }

        private string L(string key)
        {
            return localization[KeyPrefix + key];
        }

        private List<string> Ls(params string[] keys)
        {
            return new List<string>(Array.ConvertAll(keys, L));
        }

        // Controls whose Tag holds a key take their text from it.
        private void ApplyTexts(Control parent)
        {
            if (parent == this)
            {
                Text = localization["formRTAOptions"];
            }
            foreach (Control c in parent.Controls)
            {
                if (c.Tag is string)
                {
                    c.Text = L((string)c.Tag);
                }
                ApplyTexts(c);
            }
        }
        #endregion

        private bool Ready
        {
            get { return audioAnalysis._audioOut != null && audioAnalysis.rtaEventBus != null; }
        }

        private bool isSpectrum
        {
            get { return rtaParam.rtaMode == RTAMode.Spectrum; }
        }

        private void Fill(ComboBox cb, IEnumerable<string> items, int index)
        {
            cb.Items.Clear();
            cb.Items.AddRange(new List<string>(items).ToArray());
            cb.SelectedIndex = (index >= 0 && index < cb.Items.Count) ? index : (cb.Items.Count > 0 ? 0 : -1);
        }

        // Shows rtaParam in the controls; FFT size, window and averaging show the current mode's values.
        private void LoadValues()
        {
            bool old = loading, sp = isSpectrum;
            loading = true;
            rbSpectrum.Checked = sp;
            rbTransfer.Checked = !sp;

            List<string> ins = new List<AudioDevice>(AudioIn.Devices).ConvertAll(d => d.Name);
            List<string> outs = new List<AudioDevice>(AudioOut.Devices).ConvertAll(d => d.Name);
            Fill(cbIn, ins, ins.IndexOf(rtaParam.inputDeviceDescription));
            Fill(cbOut, outs, outs.IndexOf(rtaParam.outputDeviceDescription));
            Fill(cbRate, new[] { "48000", "96000", "192000" }, (int)rtaParam.sr);
            Fill(cbDepth, new[] { "16", "24" }, rtaParam.sampleBitDepth == 24 ? 1 : 0);

            // FPPO is a transfer-function method for 48 and 96 kHz; a spectrum set to it runs 32K frames.
            List<string> ffts = new List<string> { "32768", "16384", "8192" };
            if (!sp && rtaParam.sr != RTASampleRate.sr192k)
            {
                ffts.Add("FPPO");
            }
            Fill(cbFft, ffts, (int)(sp ? rtaParam.spFftSize : rtaParam.tfFftSize));
            Fill(cbWindow, Ls("hannWindow", "hammingWindow", "rectangleWindow", "gaussianWindow", "blackmanWindow", "blackmanHarrisWindow", "flatTopWindow"),
                (int)(sp ? rtaParam.spWindow : rtaParam.tfWindow));
            List<string> averages = new List<string> { "1", "2", "4", "8", "16", "32", "64", "128" };
            averages.AddRange(Ls("averageInf", "averageFast", "averageSlow"));
            Fill(cbAverage, averages, (int)(sp ? rtaParam.spAverageMode : rtaParam.tfAverageMode));
            Fill(cbSmooth, Ls("smoothNone", "smooth3Pt", "smooth5Pt", "smooth7Pt", "smooth9Pt"), (int)rtaParam.tfSmooth);
            Fill(cbScale, new[] { "FFT", "1/1", "1/3", "1/6", "1/12", "1/24" }, (int)rtaParam.spScale);
            Fill(cbSpGraph, Ls("doubleCh", "leftCh", "rightCh"), (int)rtaParam.spMap);
            Fill(cbTfGraph, Ls("ampAndPhaseResp", "ampResp", "phaseResp"), (int)rtaParam.freqRespMap);
            nudOffset.Value = (decimal)Math.Min(Math.Max(rtaParam.tfMagOffset, (float)nudOffset.Minimum), (float)nudOffset.Maximum);
            cbSmooth.Enabled = nudOffset.Enabled = cbTfGraph.Enabled = !sp;
            cbScale.Enabled = cbSpGraph.Enabled = sp;
            nudDelay.Value = (decimal)Math.Min(Math.Max(rtaParam.delay, 0f), (float)nudDelay.Maximum);

            Fill(cbSignal, Ls("pinkNoise", "pinkSweep", "sine", "dualSine"), (int)rtaParam.outputSignalType);
            LoadGenerator();

            if (Ready)
            {
                ReferenceTrace refTrace = audioAnalysis.refTrace;
                Fill(cbGroup, new[] { "A", "B", "C", "D", "E" }, (int)refTrace.CurrGroup);
                Fill(cbSlot, new[] { "1", "2", "3", "4" }, refTrace.GetCurrGroup().currIndex);
                for (int i = 0; i < chkShow.Length; i++)
                {
                    chkShow[i].Checked = refTrace.isShowRefTrace && refTrace.GetGroup(RefTraceBase.all_group[i]).isShow;
                }
            }
            UpdateStates();
            loading = old;
        }

        // Enabling that follows the analyser's state: initialised, capture on, output on.
        private void UpdateStates()
        {
            bool ready = Ready, on = ready && audioAnalysis.rtaIsON, old = loading;
            measuring &= on;
            btnMeas.Enabled = on && !measuring;
            btnCapture.Enabled = on;
            btnDelete.Enabled = cbGroup.Enabled = cbSlot.Enabled = chkOutput.Enabled = ready;
            foreach (CheckBox chk in chkShow)
            {
                chk.Enabled = ready;
            }
            loading = true;
            chkOutput.Checked = ready && audioAnalysis.audioOutIsON;
            loading = old;
        }

        #region settings
        private void ModeChanged()
        {
            RTAMode mode = rbTransfer.Checked ? RTAMode.Transfer : RTAMode.Spectrum;
            if (Ready)
                audioAnalysis.rtaMode = mode;
            else
                rtaParam.rtaMode = mode;
            LoadValues();
            UpdateAnalyser(true, null);
        }

        private void SampleRateChanged(int index)
        {
            rtaParam.sr = (RTASampleRate)index;
            // FPPO works on 32K frames and not at 192 kHz.
            if (rtaParam.sr == RTASampleRate.sr192k && rtaParam.tfFftSize == FFTSize.FPPO)
            {
                rtaParam.tfFftSize = FFTSize.fftSize32k;
            }
            LoadValues();
            audioAnalysis.SampleRateChangedCallback();
            if (Ready)
            {
                audioAnalysis.delay.UpdateSr(rtaParam.sampleRate);
            }
            UpdateAnalyser(false, null);
            RestartCapture(null);
            RestartOutput(null);
        }

        private void FftSizeChanged(int index)
        {
            SetForMode(ref rtaParam.spFftSize, ref rtaParam.tfFftSize, index);
            UpdateAnalyser(true, null);
        }

        private void SetForMode<T>(ref T spValue, ref T tfValue, int index)
        {
            T value = (T)Enum.ToObject(typeof(T), index);
            if (isSpectrum)
                spValue = value;
            else
                tfValue = value;
        }

        // The display keeps its own copy of the graph choices once the analyser is up.
        private void SetMap(SpectrumMap? spMap, FreqRespMap? tfMap)
        {
            if (spMap.HasValue && Ready)
                audioAnalysis.spectrumMap = spMap.Value;
            else if (spMap.HasValue)
                rtaParam.spMap = spMap.Value;
            else if (Ready)
                audioAnalysis.freqRespMap = tfMap.Value;
            else
                rtaParam.freqRespMap = tfMap.Value;
        }

        private void UpdateAnalyser(bool frameChanged, Action change)
        {
            if (change != null)
            {
                change();
            }
            // The pink sweep repeats every FFT frame, so it is rebuilt when the frame size changes.
            if (frameChanged && rtaParam.outputSignalType == OutputSignalType.PinkSweep)
            {
                audioAnalysis.OutputSignalTypeChangedCallback();
            }
            if (Ready)
            {
                audioAnalysis.UpdateRTAContext();
                audioAnalysis.UpdateRefTraceDisplay();
            }
        }

        // Device, rate and depth take effect when capture or playback starts, so a running one is restarted.
        private void RestartCapture(Action change)
        {
            if (change != null)
            {
                change();
            }
            if (Ready && audioAnalysis.rtaIsON)
            {
                audioAnalysis.TurnOffRTA();
                audioAnalysis.TurnOnRTA();
            }
        }

        private void RestartOutput(Action change)
        {
            if (change != null)
            {
                change();
            }
            if (Ready && audioAnalysis.audioOutIsON)
            {
                audioAnalysis.TurnOffAudioOut();
                audioAnalysis.TurnOnAudioOut();
            }
        }

        private void DelayChanged(decimal ms)
        {
            rtaParam.delay = (float)ms;
            if (Ready)
            {
                audioAnalysis.delay.Init(rtaParam.sampleRate, rtaParam.delay);
            }
        }

        private void MeasureDelay()
        {
            measuring = true;
            btnMeas.Enabled = btnApply.Enabled = btnDecline.Enabled = false;
            lblResult.Text = "";
            audioAnalysis.StartRecvDataToMeasDelay();
        }

        private void MeasResult(bool apply)
        {
            // The measured offset goes to the buffer in samples; the box shows it in ms.
            if (apply)
            {
                Delay measured = new Delay();
                measured.delayOffset = measuredOffset;
                audioAnalysis._audioBuffer.UpdateDelay(measured);
                rtaParam.delay = audioAnalysis.delay.delayTime;
                loading = true;
                nudDelay.Value = Math.Min((decimal)rtaParam.delay, nudDelay.Maximum);
                loading = false;
                Config.GetInstance().SaveToConfigFile();
            }
            else
                lblResult.Text = "";
            btnApply.Enabled = btnDecline.Enabled = false;
        }
        #endregion

        #region generator
        private void OutputOnOff()
        {
            if (chkOutput.Checked)
                audioAnalysis.TurnOnAudioOut();
            else
                audioAnalysis.TurnOffAudioOut();
            UpdateStates();
        }

        private void SignalTypeChanged(int index)
        {
            rtaParam.outputSignalType = (OutputSignalType)index;
            LoadGenerator();
            audioAnalysis.OutputSignalTypeChangedCallback();
        }

        // The settings behind the rows level 1, frequency 1, level 2, frequency 2 for the chosen signal, and
        // their callbacks: one level for the pink signals, level and frequency for a sine, two of each for a dual sine.
        private object[] GeneratorSettings(out Action[] callbacks)
        {
            AudioAnalysis a = audioAnalysis;
            switch (rtaParam.outputSignalType)
            {
                case OutputSignalType.PinkNoise:
                    callbacks = new Action[] { a.OutputPinkNoiseLevelChangedCallback };
                    return new object[] { rtaParam.pinkNoiseLevel };
                case OutputSignalType.PinkSweep:
                    callbacks = new Action[] { a.OutputPinkSweepLevelChangedCallback };
                    return new object[] { rtaParam.pinkSweepLevel };
                case OutputSignalType.Sine:
                    callbacks = new Action[] { a.OutputSineLevelChangedCallback, a.OutputSineFreqChangedCallback };
                    return new object[] { rtaParam.sineLevel, rtaParam.sineFreq };
                default:
                    callbacks = new Action[] { a.OutputDualSine1LevelChangedCallback, a.OutputDualSine1FreqChangedCallback,
                        a.OutputDualSine2LevelChangedCallback, a.OutputDualSine2FreqChangedCallback };
                    return new object[] { rtaParam.dualSine1Level, rtaParam.dualSine1Freq, rtaParam.dualSine2Level, rtaParam.dualSine2Freq };
            }
        }

        private void LoadGenerator()
        {
            bool old = loading, dual = rtaParam.outputSignalType == OutputSignalType.DualSine;
            loading = true;
            lblLevel1.Tag = dual ? "sine1Level" : "level";
            lblFreq1.Tag = dual ? "sine1Freq" : "sineFreq";
            lblLevel1.Text = L((string)lblLevel1.Tag);
            lblFreq1.Text = L((string)lblFreq1.Tag);
            Action[] callbacks;
            object[] settings = GeneratorSettings(out callbacks);
            NumericUpDown[] nuds = { nudLevel1, nudFreq1, nudLevel2, nudFreq2 };
            for (int i = 0; i < nuds.Length; i++)
            {
                ShowRow(nuds[i], i < settings.Length);
                if (i < settings.Length)
                {
                    OutputSignalLevel level = settings[i] as OutputSignalLevel;
                    nuds[i].Value = level != null ? level.level : ((OutputSineSignalFreq)settings[i]).freq;
                }
            }
            loading = old;
        }

        private void GeneratorChanged(int row, decimal value)
        {
            Action[] callbacks;
            object[] settings = GeneratorSettings(out callbacks);
            OutputSignalLevel level = settings[row] as OutputSignalLevel;
            if (level != null)
                level.level = (short)value;
            else
                ((OutputSineSignalFreq)settings[row]).freq = (short)value;
            callbacks[row]();
        }
        #endregion

        #region reference traces
        // Group and slot choose the trace that Capture and Delete act on; the A..E boxes show groups.
        private void TraceChanged(ComboBox sender)
        {
            ReferenceTrace refTrace = audioAnalysis.refTrace;
            if (sender == cbGroup)
            {
                refTrace.CurrGroup = (RefTraceGroupNum)cbGroup.SelectedIndex;
                loading = true;
                cbSlot.SelectedIndex = refTrace.GetCurrGroup().currIndex;
                loading = false;
                return;
            }
            if (sender == cbSlot)
            {
                TraceGroupBase group = refTrace.GetCurrGroup();
                group.currIndex = cbSlot.SelectedIndex;
                if (!group.CurrTraceIsValid)
                {
                    group.ClearGraphicData();
                }
            }
            else
            {
                bool any = false;
                for (int i = 0; i < chkShow.Length; i++)
                {
                    refTrace.GetGroup(RefTraceBase.all_group[i]).isShow = chkShow[i].Checked;
                    any |= chkShow[i].Checked;
                }
                refTrace.isShowRefTrace = any;
            }
            audioAnalysis.UpdateRefTraceDisplay();
        }

        // A spectrum is taken from the channel on the graph (the left one when both are shown).
        private void CaptureOrDelete(bool capture)
        {
            RefTraceGroupNum gn = (RefTraceGroupNum)cbGroup.SelectedIndex;
            if (!capture)
            {
                audioAnalysis.EraseTrace(gn);
            }
            else
            {
                if (isSpectrum)
                    audioAnalysis.CaptureSpectrum(gn, rtaParam.spMap == SpectrumMap.RightCh ? AudioChannel.RightCh : AudioChannel.LeftCh);
                else
                    audioAnalysis.CaptureTransfer(gn);
                chkShow[(int)gn].Checked = true;
            }
            audioAnalysis.UpdateRefTraceDisplay();
        }
        #endregion

        #region events
        // The analyser may finish its start-up after this window opened, so the bus is joined once it is ready.
        private void JoinEventBus(object sender, EventArgs e)
        {
            if (Ready)
            {
                joinTimer.Stop();
                rtaEventBus = audioAnalysis.rtaEventBus;
                rtaEventBus.RegisterHandler(RTAEventHandler);
                LoadValues();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            localization.langEventBus.RegisterHandler(LangEventHandler);
            joinTimer.Tick += JoinEventBus;
            joinTimer.Start();
            JoinEventBus(null, e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            joinTimer.Dispose();
            localization.langEventBus.RemoveHandler(LangEventHandler);
            if (rtaEventBus != null)
            {
                rtaEventBus.RemoveHandler(RTAEventHandler);
            }
            base.OnFormClosed(e);
        }

        private void LangEventHandler(object sender, EventBusArgs e)
        {
            syncContext.Post(delegate(object state)
            {
                if (!IsDisposed)
                {
                    ApplyTexts(this);
                    LoadValues();
                }
            }, null);
        }

        // Raised on the analyser's threads; handled on the UI thread.
        private void RTAEventHandler(object sender, EventBusArgs e)
        {
            if (e.type == EventType.AudioInputLevelUpdated || e.type == EventType.RecvMeasDelayDataProgressChanged
                || e.type == EventType.MeasDelayCompleted || e.type == EventType.RTAOperateCompleted)
            {
                syncContext.Post(ProcessRTAEvent, e);
            }
        }

        private void ProcessRTAEvent(object state)
        {
            if (IsDisposed)
            {
                return;
            }
            EventBusArgs e = (EventBusArgs)state;
            switch (e.type)
            {
                case EventType.AudioInputLevelUpdated:
                    AudioInputLevelUpdatedArgs level = (AudioInputLevelUpdatedArgs)e;
                    ShowLevel(pbLeft, lblLeft, level.left);
                    ShowLevel(pbRight, lblRight, level.right);
                    break;
                case EventType.RecvMeasDelayDataProgressChanged:
                    lblResult.Text = string.Format("{0:0} %", ((RecvMeasDelayDataProgressChangedArgs)e).progress * 100);
                    break;
                case EventType.MeasDelayCompleted:
                    measuring = false;
                    measuredOffset = ((MeasDelayCompletedArgs)e).delayOffset;
                    lblResult.Text = string.Format("{0:0.00} ms", measuredOffset * 1000.0 / rtaParam.sampleRate);
                    btnApply.Enabled = btnDecline.Enabled = true;
                    UpdateStates();
                    break;
                case EventType.RTAOperateCompleted:
                    RTAOperateCompletedArgs done = (RTAOperateCompletedArgs)e;
                    if (done.operate == RTAOperate.TurnOnOutput && !done.result.success)
                    {
                        MessageBox.Show(this, string.Format(localization["rta.FailedToStartAudioOut"], done.result.error), "RTA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    UpdateStates();
                    break;
            }
        }

        private static void ShowLevel(ProgressBar bar, Label label, double dB)
        {
            bar.Value = (int)Math.Min(Math.Max(dB + bar.Maximum, 0), bar.Maximum);
            label.Text = string.Format("{0:0.0} dB", dB);
        }
        #endregion
    }
}
