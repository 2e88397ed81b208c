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
        private EventBus rtaEventBus;
        private readonly System.Windows.Forms.Timer joinTimer = new System.Windows.Forms.Timer { Interval = 300 };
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
            rbTransfer.CheckedChanged += ValueChanged;
            Controls.Add(rbSpectrum);
            Controls.Add(rbTransfer);

            NewBox("audioIO", 8, 38, 326, 140);
            cbIn = Row("audioInDevice", Combo());
            cbRate = Row("sampleRate", Combo());
            cbDepth = Row("sampleBitDepth", Combo());
            cbOut = Row("audioOutDevice", Combo());

            NewBox("rtaParams", 8, 186, 326, 250);
            cbFft = Row("fftSize", Combo());
            cbWindow = Row("windowFunction", Combo());
            cbAverage = Row("average", Combo());
            cbSmooth = Row("smooth", Combo());
            cbScale = Row("scale", Combo());
            cbSpGraph = Row("spectrumGraph", Combo());
            nudOffset = Row("ampOffset", Num(AudioRTAParam.MagOffsetLowerLimit, AudioRTAParam.MaxMagOffsetIndex + AudioRTAParam.MagOffsetLowerLimit, 0), "dB");
            cbTfGraph = Row("freqRespGraph", Combo());

            NewBox("refTrace", 8, 444, 326, 78);
            cbGroup = Combo();
            cbGroup.Bounds = new Rectangle(8, 20, 60, 23);
            cbSlot = Combo();
            cbSlot.Bounds = new Rectangle(74, 20, 50, 23);
            btnCapture = Btn("capture", 130, 19, 90);
            btnDelete = Btn("delete", 226, 19, 90);
            box.Controls.Add(cbGroup);
            box.Controls.Add(cbSlot);
            for (int i = 0; i < chkShow.Length; i++)
            {
                chkShow[i] = new CheckBox { Text = ((char)('A' + i)).ToString(), Bounds = new Rectangle(8 + i * 60, 48, 56, 24) };
                chkShow[i].CheckedChanged += ValueChanged;
                box.Controls.Add(chkShow[i]);
            }

            NewBox("signalLevel", 342, 8, 326, 84);
            pbLeft = Row("signalLeftCh", new ProgressBar { Maximum = 96 }, "");
            lblLeft = unitLabel;
            pbRight = Row("signalRightCh", new ProgressBar { Maximum = 96 }, "");
            lblRight = unitLabel;

            NewBox("delay", 342, 100, 326, 112);
            nudDelay = Row("delay", Num(0, 1000, 2), "ms");
            btnMeas = Btn("measDelay", 8, 47, 120);
            box.Controls.Add(new Label { Tag = "measDelayResult", Bounds = new Rectangle(134, 51, 70, 20) });
            lblResult = new Label { Bounds = new Rectangle(206, 51, 110, 20) };
            box.Controls.Add(lblResult);
            btnApply = Btn("applyMeasResult", 130, 75, 90);
            btnDecline = Btn("declineMeasResult", 226, 75, 90);

            // The generator's on/off box stands in the group's title.
            NewBox(null, 342, 220, 326, 172);
            chkOutput = new CheckBox { Tag = "signalGenerator", Location = new Point(8, -2), AutoSize = true };
            chkOutput.CheckedChanged += ValueChanged;
            box.Controls.Add(chkOutput);
            rowY = 24;
            cbSignal = Row("signal", Combo());
            nudLevel1 = Row("level", Num(OutputSignalLevel.OutputLevelLowerLimit, 0, 0), "dB");
            lblLevel1 = rowLabel;
            nudFreq1 = Row("sineFreq", Num(OutputSineSignalFreq.FreqLowerLimit, OutputSineSignalFreq.FreqUpperLimit, 0), "Hz");
            lblFreq1 = rowLabel;
            nudLevel2 = Row("sine2Level", Num(OutputSignalLevel.OutputLevelLowerLimit, 0, 0), "dB");
            nudFreq2 = Row("sine2Freq", Num(OutputSineSignalFreq.FreqLowerLimit, OutputSineSignalFreq.FreqUpperLimit, 0), "Hz");

            syncContext = SynchronizationContext.Current;
            Text = localization["formRTAOptions"];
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

        private ComboBox Combo()
        {
            ComboBox cb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cb.SelectedIndexChanged += ValueChanged;
            return cb;
        }

        private NumericUpDown Num(int min, int max, int decimals)
        {
            NumericUpDown nud = new NumericUpDown { Minimum = min, Maximum = max, DecimalPlaces = decimals, Increment = decimals == 0 ? 1m : 0.01m };
            nud.ValueChanged += ValueChanged;
            return nud;
        }

        private Button Btn(string key, int x, int y, int w)
        {
            Button btn = new Button { Tag = key, Bounds = new Rectangle(x, y, w, 25) };
            btn.Click += ButtonClick;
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

        // Controls whose Tag holds a key take their text from it; the form's own Tag is the title key.
        private void ApplyTexts(Control parent)
        {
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

        private void Fill(ComboBox cb, IEnumerable<string> items, int index)
        {
            cb.Items.Clear();
            foreach (string s in items)
            {
                cb.Items.Add(s);
            }
            cb.SelectedIndex = (index >= 0 && index < cb.Items.Count) ? index : (cb.Items.Count > 0 ? 0 : -1);
        }

        private static List<string> DeviceNames(IEnumerable<AudioDevice> devices)
        {
            List<string> names = new List<string>();
            foreach (AudioDevice d in devices)
            {
                names.Add(d.Name);
            }
            return names;
        }

        // Shows rtaParam in the controls; the lists of FFT size, window and averaging follow the mode.
        private void LoadValues()
        {
            bool old = loading;
            loading = true;
            bool sp = rtaParam.rtaMode == RTAMode.Spectrum;
            rbSpectrum.Checked = sp;
            rbTransfer.Checked = !sp;

            List<string> ins = DeviceNames(AudioIn.Devices), outs = DeviceNames(AudioOut.Devices);
            Fill(cbIn, ins, ins.IndexOf(rtaParam.inputDeviceDescription));
            Fill(cbOut, outs, outs.IndexOf(rtaParam.outputDeviceDescription));
            Fill(cbRate, new[] { "48000", "96000", "192000" }, (int)rtaParam.sr);
            Fill(cbDepth, new[] { "16", "24" }, rtaParam.sampleBitDepth == 24 ? 1 : 0);

            List<string> ffts = new List<string> { "32768", "16384", "8192" };
            if (!sp)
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

        // The generator rows: one level for the pink signals, level and frequency for a sine, two of each for a dual sine.
        private void LoadGenerator()
        {
            bool old = loading;
            loading = true;
            OutputSignalType type = rtaParam.outputSignalType;
            bool dual = type == OutputSignalType.DualSine, sine = dual || type == OutputSignalType.Sine;
            lblLevel1.Tag = dual ? "sine1Level" : "level";
            lblFreq1.Tag = dual ? "sine1Freq" : "sineFreq";
            lblLevel1.Text = L((string)lblLevel1.Tag);
            lblFreq1.Text = L((string)lblFreq1.Tag);
            ShowRow(nudFreq1, sine);
            ShowRow(nudLevel2, dual);
            ShowRow(nudFreq2, dual);
            switch (type)
            {
                case OutputSignalType.PinkNoise:
                    nudLevel1.Value = rtaParam.pinkNoiseLevel.level;
                    break;
                case OutputSignalType.PinkSweep:
                    nudLevel1.Value = rtaParam.pinkSweepLevel.level;
                    break;
                case OutputSignalType.Sine:
                    nudLevel1.Value = rtaParam.sineLevel.level;
                    nudFreq1.Value = rtaParam.sineFreq.freq;
                    break;
                default:
                    nudLevel1.Value = rtaParam.dualSine1Level.level;
                    nudFreq1.Value = rtaParam.dualSine1Freq.freq;
                    nudLevel2.Value = rtaParam.dualSine2Level.level;
                    nudFreq2.Value = rtaParam.dualSine2Freq.freq;
                    break;
            }
            loading = old;
        }

        // Enabling that follows the analyser's state: capture on, output on, initialised.
        private void UpdateStates()
        {
            bool ready = Ready, on = ready && audioAnalysis.rtaIsON;
            if (!on)
            {
                measuring = false;
            }
            btnMeas.Enabled = on && !measuring;
            btnCapture.Enabled = on;
            btnDelete.Enabled = cbGroup.Enabled = cbSlot.Enabled = chkOutput.Enabled = ready;
            foreach (CheckBox chk in chkShow)
            {
                chk.Enabled = ready;
            }
            bool old = loading;
            loading = true;
            chkOutput.Checked = ready && audioAnalysis.audioOutIsON;
            loading = old;
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }
            bool sp = rtaParam.rtaMode == RTAMode.Spectrum;
            if (sender == rbTransfer)
            {
                RTAMode mode = rbTransfer.Checked ? RTAMode.Transfer : RTAMode.Spectrum;
                if (Ready)
                    audioAnalysis.rtaMode = mode;
                else
                    rtaParam.rtaMode = mode;
                LoadValues();
                UpdateAnalyser(true);
            }
            else if (sender == cbIn)
            {
                rtaParam.inputDeviceDescription = (string)cbIn.SelectedItem;
                RestartCapture();
            }
            else if (sender == cbOut)
            {
                rtaParam.outputDeviceDescription = (string)cbOut.SelectedItem;
                RestartOutput();
            }
            else if (sender == cbRate)
            {
                rtaParam.sr = (RTASampleRate)cbRate.SelectedIndex;
                audioAnalysis.SampleRateChangedCallback();
                if (Ready)
                {
                    audioAnalysis.delay.UpdateSr(rtaParam.sampleRate);
                }
                UpdateAnalyser(false);
                RestartCapture();
                RestartOutput();
            }
            else if (sender == cbDepth)
            {
                rtaParam.sampleBitDepth = (short)(cbDepth.SelectedIndex == 1 ? 24 : 16);
                RestartCapture();
            }
            else if (sender == cbFft)
            {
                if (sp)
                    rtaParam.spFftSize = (FFTSize)cbFft.SelectedIndex;
                else
                    rtaParam.tfFftSize = (FFTSize)cbFft.SelectedIndex;
                UpdateAnalyser(true);
            }
            else if (sender == cbWindow)
            {
                if (sp)
                    rtaParam.spWindow = (WindowFunction)cbWindow.SelectedIndex;
                else
                    rtaParam.tfWindow = (WindowFunction)cbWindow.SelectedIndex;
            }
            else if (sender == cbAverage)
            {
                if (sp)
                    rtaParam.spAverageMode = (Averager.AverageMode)cbAverage.SelectedIndex;
                else
                    rtaParam.tfAverageMode = (Averager.AverageMode)cbAverage.SelectedIndex;
            }
            else if (sender == cbSmooth)
            {
                rtaParam.tfSmooth = (Smoother.SmoothPoint)cbSmooth.SelectedIndex;
            }
            else if (sender == cbScale)
            {
                rtaParam.spScale = (SpectrumScale)cbScale.SelectedIndex;
                UpdateAnalyser(false);
            }
            else if (sender == cbSpGraph)
            {
                if (Ready)
                    audioAnalysis.spectrumMap = (SpectrumMap)cbSpGraph.SelectedIndex;
                else
                    rtaParam.spMap = (SpectrumMap)cbSpGraph.SelectedIndex;
                UpdateAnalyser(false);
            }
            else if (sender == cbTfGraph)
            {
                if (Ready)
                    audioAnalysis.freqRespMap = (FreqRespMap)cbTfGraph.SelectedIndex;
                else
                    rtaParam.freqRespMap = (FreqRespMap)cbTfGraph.SelectedIndex;
                UpdateAnalyser(false);
            }
            else if (sender == nudOffset)
            {
                rtaParam.tfMagOffset = (float)nudOffset.Value;
            }
            else if (sender == nudDelay)
            {
                rtaParam.delay = (float)nudDelay.Value;
                if (Ready)
                {
                    audioAnalysis.delay.Init(rtaParam.sampleRate, rtaParam.delay);
                }
            }
            else if (sender == chkOutput)
            {
                if (chkOutput.Checked)
                    audioAnalysis.TurnOnAudioOut();
                else
                    audioAnalysis.TurnOffAudioOut();
                UpdateStates();
            }
            else if (sender == cbSignal)
            {
                rtaParam.outputSignalType = (OutputSignalType)cbSignal.SelectedIndex;
                LoadGenerator();
                audioAnalysis.OutputSignalTypeChangedCallback();
            }
            else if (sender is NumericUpDown)
            {
                GeneratorChanged((NumericUpDown)sender);
            }
            else
            {
                TraceChanged(sender);
            }
            Config.GetInstance().SaveToConfigFile();
        }

        private void GeneratorChanged(NumericUpDown nud)
        {
            short v = (short)nud.Value;
            switch (rtaParam.outputSignalType)
            {
                case OutputSignalType.PinkNoise:
                    rtaParam.pinkNoiseLevel.level = v;
                    audioAnalysis.OutputPinkNoiseLevelChangedCallback();
                    break;
                case OutputSignalType.PinkSweep:
                    rtaParam.pinkSweepLevel.level = v;
                    audioAnalysis.OutputPinkSweepLevelChangedCallback();
                    break;
                case OutputSignalType.Sine:
                    if (nud == nudLevel1)
                    {
                        rtaParam.sineLevel.level = v;
                        audioAnalysis.OutputSineLevelChangedCallback();
                    }
                    else
                    {
                        rtaParam.sineFreq.freq = v;
                        audioAnalysis.OutputSineFreqChangedCallback();
                    }
                    break;
                default:
                    if (nud == nudLevel1)
                    {
                        rtaParam.dualSine1Level.level = v;
                        audioAnalysis.OutputDualSine1LevelChangedCallback();
                    }
                    else if (nud == nudFreq1)
                    {
                        rtaParam.dualSine1Freq.freq = v;
                        audioAnalysis.OutputDualSine1FreqChangedCallback();
                    }
                    else if (nud == nudLevel2)
                    {
                        rtaParam.dualSine2Level.level = v;
                        audioAnalysis.OutputDualSine2LevelChangedCallback();
                    }
                    else
                    {
                        rtaParam.dualSine2Freq.freq = v;
                        audioAnalysis.OutputDualSine2FreqChangedCallback();
                    }
                    break;
            }
        }

        // Group and slot choose the trace that Capture and Delete act on; the A..E boxes show groups.
        private void TraceChanged(object sender)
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

        private void ButtonClick(object sender, EventArgs e)
        {
            if (sender == btnMeas)
            {
                measuring = true;
                btnMeas.Enabled = btnApply.Enabled = btnDecline.Enabled = false;
                lblResult.Text = "";
                audioAnalysis.StartRecvDataToMeasDelay();
            }
            else if (sender == btnApply)
            {
                nudDelay.Value = Math.Min((decimal)Math.Round(measuredOffset * 1000.0 / rtaParam.sampleRate, 2), nudDelay.Maximum);
                btnApply.Enabled = btnDecline.Enabled = false;
            }
            else if (sender == btnDecline)
            {
                lblResult.Text = "";
                btnApply.Enabled = btnDecline.Enabled = false;
            }
            else if (sender == btnCapture || sender == btnDelete)
            {
                RefTraceGroupNum gn = (RefTraceGroupNum)cbGroup.SelectedIndex;
                if (sender == btnDelete)
                {
                    audioAnalysis.EraseTrace(gn);
                }
                else
                {
                    if (rtaParam.rtaMode == RTAMode.Spectrum)
                        audioAnalysis.CaptureSpectrum(gn, rtaParam.spMap == SpectrumMap.RightCh ? AudioChannel.RightCh : AudioChannel.LeftCh);
                    else
                        audioAnalysis.CaptureTransfer(gn);
                    chkShow[(int)gn].Checked = true;
                }
                audioAnalysis.UpdateRefTraceDisplay();
            }
        }

        private void UpdateAnalyser(bool frameChanged)
        {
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

        private void RestartCapture()
        {
            if (Ready && audioAnalysis.rtaIsON)
            {
                audioAnalysis.TurnOffRTA();
                audioAnalysis.TurnOnRTA();
            }
        }

        private void RestartOutput()
        {
            if (Ready && audioAnalysis.audioOutIsON)
            {
                audioAnalysis.TurnOffAudioOut();
                audioAnalysis.TurnOnAudioOut();
            }
        }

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

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            UpdateStates();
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
                    Text = localization["formRTAOptions"];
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
