using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GARDENIA.Core;
using GARDENIA.Misc;
using GARDENIA.RTA;
using GARDENIA.RTA.Core;
using GARDENIA.UI;
using GARDENIA.UI.RTA;
using Xunit;
using static GARDENIA.Tests.TestEnv;

namespace GARDENIA.Tests
{
    // The analyser on the main window (the RTA switch, the drawing on the EQ graph, the
    // cursor read-out) and the RTA options window, fed by the DirectSound stand-in and driven through
    // the windows' own controls.
    [Collection("Analyser")]
    public class AnalyserScreenTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static readonly AudioAnalysis rta = AudioAnalysis.GetInstance();
        readonly EventBus priorBus = rta.rtaEventBus;
        readonly bool priorAutoConnection = Config.GetInstance().isAutoConnection;
        // The analyser settings as they were, put back (and saved) at the end.
        readonly object priorParam = typeof(object).GetMethod("MemberwiseClone", Any).Invoke(P, null);
        readonly UiContext ui;
        readonly FormProMode form;

        static AudioRTAParam P
        {
            get { return AudioAnalysis.rtaParam; }
        }

        public AnalyserScreenTests()
        {
            Environment.SetEnvironmentVariable("GARDENIA_SOUND_INPUT", "tone:1000:-10");
            Config.GetInstance().isAutoConnection = false;
            // The main window starts its own analyser on its bus; one already running is stopped.
            if (priorBus != null)
            {
                rta.StopWrok();
            }
            P.rtaMode = RTAMode.Spectrum;
            P.sr = RTASampleRate.sr48k;
            P.spFftSize = P.tfFftSize = FFTSize.fftSize8k;
            P.spAverageMode = P.tfAverageMode = Averager.AverageMode.FIFO1;
            P.spScale = SpectrumScale.Log;
            P.spMap = SpectrumMap.LeftCh;
            P.sampleBitDepth = 16;
            P.delay = 0;
            // The windows post their analyser events to the test thread, run by DoEvents. xunit puts
            // its own context in place while a test runs, so a window opened then is given this one.
            ui = new UiContext();
            Application.ThreadException += ui.OnThreadException;
            form = new FormProMode(new MController(TestEnv.NewFolder()));
            form.Show();
            Until(() => rta.rtaEventBus == Get<EventBus>(form, "rtaEventBus") && Switch.Enabled);
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
            Application.DoEvents();
            File.Delete(ReferenceTrace.RefTraceFileName);
            Config.GetInstance().isAutoConnection = priorAutoConnection;
            Application.ThreadException -= ui.OnThreadException;
            ui.Dispose();
            foreach (FieldInfo f in typeof(AudioRTAParam).GetFields(Any))
            {
                f.SetValue(P, f.GetValue(priorParam));
            }
            Config.GetInstance().SaveToConfigFile();
            if (priorBus != null)
            {
                rta.Init(priorBus);
            }
        }

        RTASwitch Switch
        {
            get { return Get<RTASwitch>(form, "rtaSwitch"); }
        }

        EQGraphicPanel Panel
        {
            get { return Get<EQGraphicPanel>(form, "eqGraphicPanel"); }
        }

        FormRTAOptions Options
        {
            get { return Get<FormRTAOptions>(form, "formRTAOption"); }
        }

        [Fact]
        public void TheRTASwitchTurnsCaptureOnAndOffAndTheEQGraphShowsTheTone()
        {
            SwitchRTA(true);
            Until(() => Near(PeakFreq(Paint()), 1000, 0.02));
            SwitchRTA(false);
            Assert.All(Paint(), y => Assert.Equal(-1, y));
        }

        [Fact]
        public void TheCursorOverTheGraphReadsOutTheLevelAtItsFrequency()
        {
            // On third-octave bars the read-out's cross stands on the top of the bar under it.
            P.spScale = SpectrumScale.Octave3;
            SwitchRTA(true);
            int x = (int)EQGraphicHelper.GetCurrInstance().Freq2PanelX(1000), bar = -1;
            Until(() => (bar = Paint()[x]) >= 0);
            Call(Panel, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, 10, 0));
            Until(() => Math.Abs(CrossY(x) - bar) <= 1 && ReadOutPixels() > 50);
            Call(Panel, "OnMouseLeave", EventArgs.Empty);
            Until(() => CrossY(x) < 0 && ReadOutPixels() == 0);
        }

        [Fact]
        public void TheOptionsWindowOpensFromTheMenuF11AndTheSwitchAsOneModelessWindow()
        {
            Action[] opens =
            {
                () => Get<ToolStripMenuItem>(form, "tsmiRTAOptions").PerformClick(),
                () => Call(form, "ProcessDialogKey", Keys.F11),
                () => Call(Switch, "OnMouseClick", new MouseEventArgs(MouseButtons.Right, 1, 2, 2, 0)),
            };
            SynchronizationContext.SetSynchronizationContext(ui);
            foreach (Action open in opens)
            {
                open();
                ui.Pump();
                FormRTAOptions options = Options;
                Assert.True(options.Visible && !options.Modal && !options.IsDisposed);
                foreach (Action again in opens)
                {
                    again();
                }
                Assert.Same(options, Options);
                Assert.Single(Application.OpenForms.OfType<FormRTAOptions>());
                options.Close();
                ui.Pump();
            }
            Assert.False(rta.rtaIsON);
        }

        [Fact]
        public void AnalyserSettingsTakeEffectAndAreSaved()
        {
            SwitchRTA(true);
            FormRTAOptions o = OpenOptions();
            // One stand-in device each, chosen by name; the rate and depth restart capture, and the
            // tone stays at 1 kHz on the graph.
            Assert.Equal("Stand-in capture device", Get<ComboBox>(o, "cbIn").Text);
            Assert.Equal("Stand-in playback device", Get<ComboBox>(o, "cbOut").Text);
            Select(o, "cbRate", (int)RTASampleRate.sr96k);
            Select(o, "cbDepth", 1);
            Until(() => rta.rtaIsON && rta._audioRTA.rtaContext.rtaSampleRate == RTASampleRate.sr96k && Near(PeakFreq(Paint()), 1000, 0.02));
            Select(o, "cbFft", (int)FFTSize.fftSize16k);
            Select(o, "cbWindow", (int)WindowFunction.BlackmanWindow);
            Select(o, "cbAverage", (int)Averager.AverageMode.FIFO4);
            Select(o, "cbSpGraph", (int)SpectrumMap.RightCh);
            Select(o, "cbScale", (int)SpectrumScale.Octave3);
            // A third-octave bar stands flat over 950..1050 Hz.
            Until(() => rta._display.rtaContext.fftSize == 16384 && At(Paint(), 950) >= 0 && At(Paint(), 950) == At(Paint(), 1050));
            Assert.Equal(SpectrumMap.RightCh, rta._display.spectrumMap);

            Get<RadioButton>(o, "rbTransfer").Checked = true;
            Select(o, "cbFft", (int)FFTSize.FPPO);
            Select(o, "cbSmooth", (int)Smoother.SmoothPoint.Point5);
            Get<NumericUpDown>(o, "nudOffset").Value = 6;
            Select(o, "cbTfGraph", (int)FreqRespMap.AmpResp);
            Until(() => rta._display.isFPPO && rta._display.fppoFreqResp != null);
            Assert.Equal(RTAMode.Transfer, rta.refTrace.rtaMode);
            Assert.Equal(FreqRespMap.AmpResp, rta._display.freqRespMap);

            var expected = new[]
            {
                Tuple.Create("mode", (int)RTAMode.Transfer), Tuple.Create("sample_rate", 96000), Tuple.Create("sample_bit_depth", 24),
                Tuple.Create("sp_fft_size", (int)FFTSize.fftSize16k), Tuple.Create("sp_window", (int)WindowFunction.BlackmanWindow),
                Tuple.Create("sp_averager", (int)Averager.AverageMode.FIFO4), Tuple.Create("sp_scale", (int)SpectrumScale.Octave3),
                Tuple.Create("sp_graph", (int)SpectrumMap.RightCh), Tuple.Create("tf_fft_size", (int)FFTSize.FPPO),
                Tuple.Create("tf_smoother", (int)Smoother.SmoothPoint.Point5), Tuple.Create("tf_amp_offset", 6 - AudioRTAParam.MagOffsetLowerLimit),
                Tuple.Create("tf_graph", (int)FreqRespMap.AmpResp),
            };
            Assert.All(expected, e => Assert.Equal(e.Item2.ToString(), Saved(e.Item1)));

            // FPPO takes 48 and 96 kHz only: at 192 kHz it is not offered and the transfer runs 32K frames.
            Select(o, "cbRate", (int)RTASampleRate.sr192k);
            Assert.DoesNotContain("FPPO", Get<ComboBox>(o, "cbFft").Items.Cast<string>());
            Until(() => rta._audioRTA.rtaContext.rtaSampleRate == RTASampleRate.sr192k && !rta._display.isFPPO);
            Assert.Equal(((int)FFTSize.fftSize32k).ToString(), Saved("tf_fft_size"));
        }

        [Fact]
        public void TheMeasuredDelayIsAppliedToTheBufferAndSaved()
        {
            const int delay = 240;
            string wav = Path.Combine(TestEnv.NewFolder(), "delayed.wav");
            TestEnv.WriteNoiseWav(wav, delay);
            Environment.SetEnvironmentVariable("GARDENIA_SOUND_INPUT", "wav:" + wav);
            SwitchRTA(true);
            FormRTAOptions o = OpenOptions();
            Get<NumericUpDown>(o, "nudDelay").Value = 2.5m;
            Assert.Equal(120, rta.delay.delayOffset);
            Assert.Equal("2.50", Saved("delay"));

            // Nothing to apply or decline before a measurement completes.
            Button apply = Get<Button>(o, "btnApply");
            Assert.False(apply.Enabled || Get<Button>(o, "btnDecline").Enabled);
            Get<Button>(o, "btnMeas").PerformClick();
            Until(() => apply.Enabled);
            Assert.Equal("5.00 ms", Get<Label>(o, "lblResult").Text);
            apply.PerformClick();
            Assert.Equal(delay, rta._audioBuffer.delay.delayOffset);
            Assert.Equal(5m, Get<NumericUpDown>(o, "nudDelay").Value);
            Assert.Equal("5.00", Saved("delay"));
        }

        [Fact]
        public void TheGeneratorPlaysTheChosenSineAndTheLevelMeterShowsIt()
        {
            Environment.SetEnvironmentVariable("GARDENIA_SOUND_INPUT", "loopback");
            SwitchRTA(true);
            FormRTAOptions o = OpenOptions();
            Label meter = Get<Label>(o, "lblLeft");
            double shown;
            Func<double, bool> reads = dB => double.TryParse(meter.Text.Split(' ')[0], out shown) && Math.Abs(shown - dB) < 0.3;
            Select(o, "cbSignal", (int)OutputSignalType.Sine);
            Get<NumericUpDown>(o, "nudLevel1").Value = -12;
            Get<NumericUpDown>(o, "nudFreq1").Value = 1500;
            Get<CheckBox>(o, "chkOutput").Checked = true;
            Until(() => rta.audioOutIsON && reads(-12) && Near(PeakFreq(Paint()), 1500, 0.02));
            // Level and frequency follow while it plays.
            Get<NumericUpDown>(o, "nudLevel1").Value = -20;
            Get<NumericUpDown>(o, "nudFreq1").Value = 3000;
            Until(() => reads(-20) && Near(PeakFreq(Paint()), 3000, 0.02));
            Assert.Equal(new[] { "2", "-20", "3000" },
                new[] { "output_signal_type", "sine_level", "sine_freq" }.Select(Saved));
            Get<CheckBox>(o, "chkOutput").Checked = false;
            Until(() => !rta.audioOutIsON && reads(-90.3));
        }

        [Fact]
        public void AReferenceTraceIsCapturedShownAndErased()
        {
            SwitchRTA(true);
            FormRTAOptions o = OpenOptions();
            Until(() => Near(PeakFreq(Paint()), 1000, 0.02));
            Select(o, "cbGroup", (int)RefTraceGroupNum.GroupB);
            Select(o, "cbSlot", 2);
            Get<Button>(o, "btnCapture").PerformClick();
            SpectrumGroupTrace group = rta.refTrace.GetSpectrumGroup(RefTraceGroupNum.GroupB);
            Assert.True(group.CurrTraceIsValid && group.currIndex == 2);
            CheckBox show = Get<CheckBox[]>(o, "chkShow")[(int)RefTraceGroupNum.GroupB];
            Assert.True(show.Checked && rta.refTrace.isShowRefTrace);

            // With capture off the trace stays on the graph while it is shown.
            SwitchRTA(false);
            Until(() => Near(PeakFreq(Paint()), 1000, 0.02));
            show.Checked = false;
            Until(() => Paint().All(y => y < 0));
            show.Checked = true;
            Until(() => Near(PeakFreq(Paint()), 1000, 0.02));
            Get<Button>(o, "btnDelete").PerformClick();
            Assert.False(group.CurrTraceIsValid);
            Until(() => Paint().All(y => y < 0));
        }

        // A left click on the switch, as the mouse gives it, and the state it settles in.
        void SwitchRTA(bool on)
        {
            Until(() => Switch.Enabled);
            Call(Switch, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            Until(() => rta.rtaIsON == on && Switch.isOn == on && Switch.Enabled);
        }

        FormRTAOptions OpenOptions()
        {
            SynchronizationContext.SetSynchronizationContext(ui);
            Call(form, "ProcessDialogKey", Keys.F11);
            Until(() => Get<EventBus>(Options, "rtaEventBus") != null);
            return Options;
        }

        static void Select(FormRTAOptions o, string combo, int index)
        {
            Get<ComboBox>(o, combo).SelectedIndex = index;
        }

        // A setting in the rta section of the settings file, where Config writes it.
        static string Saved(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(AppDomain.CurrentDomain.BaseDirectory + "CyleLin_DSP.xml");
            return doc.SelectSingleNode("/configuration/rta//" + name).InnerText;
        }

        // Lets posted work run until the condition holds (10 s at most); fails on anything the UI
        // thread threw.
        void Until(Func<bool> condition)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            while (true)
            {
                ui.Pump();
                if (condition())
                {
                    return;
                }
                Assert.True(DateTime.UtcNow < end, "timed out");
                Thread.Sleep(20);
            }
        }

        static bool Near(double value, double expected, double tolerance)
        {
            return Math.Abs(value - expected) <= expected * tolerance;
        }

        // The EQ panel as it paints itself.
        int[] Pixels()
        {
            Size size = Panel.Size;
            int[] px = new int[size.Width * size.Height];
            using (Bitmap bmp = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
            {
                Panel.DrawToBitmap(bmp, new Rectangle(Point.Empty, size));
                BitmapData data = bmp.LockBits(new Rectangle(Point.Empty, size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                Marshal.Copy(data.Scan0, px, 0, px.Length);
                bmp.UnlockBits(data);
            }
            return px;
        }

        // The topmost analyser-coloured (green or teal) row in each column of the graph, -1 if none.
        int[] Paint()
        {
            int[] px = Pixels();
            Rectangle graph = EQGraphicHelper.GetCurrInstance().eqRect;
            int[] top = Enumerable.Repeat(-1, Panel.Width).ToArray();
            for (int x = graph.Left + 1; x < graph.Right; x++)
            {
                for (int y = graph.Top; y < graph.Bottom && top[x] < 0; y++)
                {
                    Color c = Color.FromArgb(px[y * Panel.Width + x]);
                    if (c.G - c.R > 60)
                    {
                        top[x] = y;
                    }
                }
            }
            return top;
        }

        static int At(int[] top, double freq)
        {
            return top[(int)EQGraphicHelper.GetCurrInstance().Freq2PanelX(freq)];
        }

        static double PeakFreq(int[] top)
        {
            int peak = -1;
            for (int x = 0; x < top.Length; x++)
            {
                if (top[x] >= 0 && (peak < 0 || top[x] < top[peak]))
                {
                    peak = x;
                }
            }
            return peak < 0 ? 0 : EQGraphicHelper.GetCurrInstance().PanelX2Freq(peak);
        }

        // The row of the white cross's arm crossing column x (-1 if none).
        int CrossY(int x)
        {
            int[] px = Pixels();
            Rectangle graph = EQGraphicHelper.GetCurrInstance().eqRect;
            for (int y = graph.Top; y < graph.Bottom; y++)
            {
                if (px[y * Panel.Width + x - 6] == Color.White.ToArgb() && px[y * Panel.Width + x + 6] == Color.White.ToArgb())
                {
                    return y;
                }
            }
            return -1;
        }

        // Analyser-coloured pixels in the strip above the graph (left of the level axis), where the
        // read-out is written.
        int ReadOutPixels()
        {
            int[] px = Pixels();
            EQGraphicHelper layout = EQGraphicHelper.GetCurrInstance();
            int strip = layout.topRect.Height * Panel.Width;
            return Enumerable.Range(0, strip).Where(i => i % Panel.Width < layout.eqRect.Right).Select(i => Color.FromArgb(px[i])).Count(c => c.G - c.R > 60);
        }

    }
}
