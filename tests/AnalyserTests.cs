using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using GARDENIA.Core;
using GARDENIA.RTA;
using GARDENIA.RTA.Core;
using Microsoft.DirectX.DirectSound;
using Xunit;

namespace GARDENIA.Tests
{
    // AudioAnalysis is a singleton on one sound card, so these tests run alone, one at a time.
    [CollectionDefinition("Analyser", DisableParallelization = true)]
    public class AnalyserCollection
    {
    }

    // The analyser driven as FormProMode and the RTA options drive it (one Init with the RTA
    // bus, TurnOnRTA/TurnOffRTA, rtaParam), fed by the DirectSound stand-in. What reaches the display
    // is read from PaintRTAMap drawn into a bitmap the size of the EQ panel.
    [Collection("Analyser")]
    public class AnalyserTests : IDisposable
    {
        const string Input = "GARDENIA_SOUND_INPUT";
        static readonly Size PanelSize = new Size(800, 400);
        static readonly EventBus bus = new EventBus();
        static readonly AudioAnalysis rta = Start();
        readonly List<EventBusArgs> events = new List<EventBusArgs>();

        static AudioRTAParam P
        {
            get { return AudioAnalysis.rtaParam; }
        }

        static EQGraphicHelper Layout
        {
            get { return EQGraphicHelper.GetCurrInstance(); }
        }

        static AudioAnalysis Start()
        {
            AudioAnalysis analysis = AudioAnalysis.GetInstance();
            analysis.Init(bus);
            return analysis;
        }

        public AnalyserTests()
        {
            Environment.SetEnvironmentVariable(Input, "loopback");
            EQGraphicHelper.GetInstance(PanelSize);
            P.sr = RTASampleRate.sr48k;
            P.sampleBitDepth = 16;
            P.spFftSize = P.tfFftSize = FFTSize.fftSize8k;
            P.spWindow = P.tfWindow = WindowFunction.HannWindow;
            P.spAverageMode = P.tfAverageMode = Averager.AverageMode.FIFO1;
            P.spScale = SpectrumScale.Log;
            P.inputSignal = InputSignal.Normal;
            P.delay = 0;
            P.tfMagOffset = 0;
            P.tfSmooth = Smoother.SmoothPoint.None;
            rta.delay.Init(P.sampleRate, P.delay);
            rta.rtaMode = RTAMode.Spectrum;
            rta.spectrumMap = SpectrumMap.LeftCh;
            rta.UpdateRTAContext();
            bus.RegisterHandler(Record);
        }

        public void Dispose()
        {
            rta.TurnOffAudioOut();
            rta.TurnOffRTA();
            bus.RemoveHandler(Record);
            CaptureDevicesCollection.Present = true;
            rta.refTrace._isShowSpectrum = rta.refTrace._isShowTransfer = false;
            File.Delete(ReferenceTrace.RefTraceFileName);
        }

        [Fact]
        public void AToneOf1kHzPeaksAt1kHzOnTheDisplayAndTurnOffStopsCapture()
        {
            Environment.SetEnvironmentVariable(Input, "tone:1000:-10");
            Assert.True(Do(rta.TurnOnRTA, RTAOperate.TurnOnRTA).success);
            Assert.True(rta.rtaIsON);
            Assert.True(Shows(top => Near(PeakFreq(top), 1000, 20) && LevelAt(top, 1000) > LevelAt(top, 100) + 40));

            Assert.True(Do(rta.TurnOffRTA, RTAOperate.TurnOffRTA).success);
            Assert.False(rta.rtaIsON);
            Thread.Sleep(300);
            int blocks = Events<AudioInputLevelUpdatedArgs>().Count;
            Thread.Sleep(500);
            Assert.Equal(blocks, Events<AudioInputLevelUpdatedArgs>().Count);
            Assert.All(Paint()[0], y => Assert.Equal(-1, y));
        }

        [Fact]
        public void TheTransferFunctionOfLoopedBackPinkNoiseIsZeroDBAndZeroPhase()
        {
            rta.rtaMode = RTAMode.Transfer;
            rta.freqRespMap = FreqRespMap.AmpRespAndPhaseResp;
            P.outputSignalType = OutputSignalType.PinkNoise;
            P.pinkNoiseLevel.level = -10;
            Assert.True(Do(rta.TurnOnAudioOut, RTAOperate.TurnOnOutput).success);
            Assert.True(Do(rta.TurnOnRTA, RTAOperate.TurnOnRTA).success);
            // Noise fills the frame once three blocks of 100 ms in a row carry it.
            Assert.True(Until(() => Events<AudioInputLevelUpdatedArgs>().AsEnumerable().Reverse().Take(3).Count(e => e.left > -30 && e.right > -30) == 3));
            int updates = Events<UpdateRTADisplayArgs>().Count;
            Assert.True(Until(() => Events<UpdateRTADisplayArgs>().Count > updates + 1));

            FrequencyResponse resp = rta._display.freqResp;
            double fr = 48000.0 / 8192;
            for (int i = (int)(20 / fr); i < 20000 / fr; i++)
            {
                Assert.InRange(resp.amp[i], -0.1, 0.1);
                Assert.InRange(resp.phase[i], -1, 1);
            }
            int[][] drawn = Paint();
            int zero = (int)Math.Round(Layout.TfAmpResp2PanelY(0));
            Assert.Equal(zero, (int)Math.Round(Layout.TfPhaseResp2PanelY(0)));
            for (int x = (int)Layout.Freq2PanelX(20) + 1; x < (int)Layout.Freq2PanelX(20000); x++)
            {
                Assert.InRange(drawn[0][x], zero - 2, zero + 2);
                Assert.InRange(drawn[1][x], zero - 2, zero + 2);
            }
            // A key group whose dip (200 Hz) lies below its peak (300 Hz) draws each at its own frequency.
            Point[] key = (Point[])TestEnv.Call(rta._display, "CalcKeyPoints", new List<int> { 1 }, new double[] { 0, 0, -6, 6 }, 100f, false);
            Assert.True(key[0].X < key[1].X && key[0].Y > key[1].Y);
        }

        [Fact]
        public void DelayMeasurementReturnsTheDelayOfTheLeftChannel()
        {
            const int delay = 240;
            string wav = Path.Combine(TestEnv.NewFolder(), "delayed.wav");
            TestEnv.WriteNoiseWav(wav, delay);
            Environment.SetEnvironmentVariable(Input, "wav:" + wav);
            Assert.True(Do(rta.TurnOnRTA, RTAOperate.TurnOnRTA).success);
            rta.StartRecvDataToMeasDelay();
            Assert.True(Until(() => Events<MeasDelayCompletedArgs>().Count > 0, 8000));
            Assert.Equal(delay, Events<MeasDelayCompletedArgs>().Single().delayOffset);
            Assert.Equal(1f, Events<RecvMeasDelayDataProgressChangedArgs>().Last().progress);
        }

        [Fact]
        public void EachGeneratorSignalIsPlayedBackAndTheSineAtItsFrequencyAndLevel()
        {
            Assert.True(Do(rta.TurnOnRTA, RTAOperate.TurnOnRTA).success);
            P.sineFreq.freq = 1500;
            P.sineLevel.level = -12;
            Generate(OutputSignalType.Sine, top => Near(PeakFreq(top), 1500, 30) && Near(InputLevel(), -12, 0.3));

            P.dualSine1Freq.freq = 375;
            P.dualSine1Level.level = -12;
            P.dualSine2Freq.freq = 3000;
            P.dualSine2Level.level = -18;
            Generate(OutputSignalType.DualSine, top => Near(PeakFreq(top), 375, 8) && LevelAt(top, 3000) > LevelAt(top, 1000) + 30);

            // Pink signals carry equal power per octave, so the octave bars stand level.
            P.spScale = SpectrumScale.Octave;
            P.spAverageMode = Averager.AverageMode.FIFO8;
            P.pinkNoiseLevel.level = -10;
            Generate(OutputSignalType.PinkNoise, top => InputLevel() > -30 && Math.Abs(LevelAt(top, 250) - LevelAt(top, 4000)) < 2);
            P.inputSignal = InputSignal.Sweep;
            P.pinkSweepLevel.level = -12;
            Generate(OutputSignalType.PinkSweep, top => Near(InputLevel(), -12, 0.3) && Math.Abs(LevelAt(top, 250) - LevelAt(top, 4000)) < 2);
        }

        [Fact]
        public void ACapturedSpectrumIsSavedAndLoadedBackFromRefTraceDat()
        {
            Environment.SetEnvironmentVariable(Input, "tone:1000:-10");
            Assert.True(Do(rta.TurnOnRTA, RTAOperate.TurnOnRTA).success);
            Assert.True(Shows(top => Near(PeakFreq(top), 1000, 20)));
            SpectrumGroupTrace group = rta.refTrace.GetSpectrumGroup(RefTraceGroupNum.GroupB);
            group.currIndex = 2;
            rta.CaptureSpectrum(RefTraceGroupNum.GroupB, AudioChannel.LeftCh);
            group.isShow = true;
            double[] amp = ((SpectrumInfo)group.GetTrace(2)).amp;
            Assert.True(group.CurrTraceIsValid);
            rta._display.SaveRefTrace();
            Assert.True(Do(rta.TurnOffRTA, RTAOperate.TurnOffRTA).success);

            rta._display.LoadRefTrace();
            group = rta.refTrace.GetSpectrumGroup(RefTraceGroupNum.GroupB);
            Assert.NotSame(amp, ((SpectrumInfo)group.GetTrace(2)).amp);
            Assert.Equal(amp, ((SpectrumInfo)group.GetTrace(2)).amp);
            Assert.Equal(2, group.currIndex);
            Assert.True(group.isShow);
            // The loaded trace is drawn with capture off.
            rta.refTrace.isShowRefTrace = true;
            rta.UpdateRefTraceDisplay();
            Assert.True(Until(() => Near(PeakFreq(Paint()[0]), 1000, 20)));
        }

        [Fact]
        public void TurnOnRTACompletesWithFailureWithoutACaptureDeviceAndWithSuccessWhenAlreadyOn()
        {
            CaptureDevicesCollection.Present = false;
            OperateResult result = Do(rta.TurnOnRTA, RTAOperate.TurnOnRTA);
            Assert.False(result.success);
            Assert.NotEmpty(result.error);
            Assert.False(rta.rtaIsON);
            CaptureDevicesCollection.Present = true;
            Assert.True(Do(rta.TurnOnRTA, RTAOperate.TurnOnRTA).success);
            Assert.True(Do(rta.TurnOnRTA, RTAOperate.TurnOnRTA).success);
            Assert.True(rta.rtaIsON);
        }

        [Fact]
        public void SwitchingTheTransferFFTToFPPOBeforeItsFirstFrameLeavesTheScreenDrawable()
        {
            rta.rtaMode = RTAMode.Transfer;
            Assert.True(Do(rta.TurnOnRTA, RTAOperate.TurnOnRTA).success);
            int updates = Events<UpdateRTADisplayArgs>().Count;
            Assert.True(Until(() => Events<UpdateRTADisplayArgs>().Count > updates + 1));
            // The display has no FPPO response yet, so its redraws fail until one is computed.
            typeof(Display).GetProperty("fppoFreqResp").SetValue(rta._display, null);
            P.tfFftSize = FFTSize.FPPO;
            rta.UpdateRTAContext();
            rta.UpdateRefTraceDisplay();
            Thread.Sleep(200);
            Assert.True(System.Threading.Tasks.Task.Run(() => Paint()).Wait(2000));
        }

        [Fact]
        public void AfterFPPOAPlainFFTOfItsFrameLengthGetsItsOwnPlan()
        {
            rta.rtaMode = RTAMode.Transfer;
            Assert.True(Do(rta.TurnOnRTA, RTAOperate.TurnOnRTA).success);
            foreach (FFTSize size in new[] { FFTSize.fftSize8k, FFTSize.FPPO, FFTSize.fftSize32k })
            {
                P.tfFftSize = size;
                rta.UpdateRTAContext();
                int updates = Events<UpdateRTADisplayArgs>().Count;
                Assert.True(Until(() => Events<UpdateRTADisplayArgs>().Count > updates + 1), size + " not drawn");
            }
        }

        // From silence, turns the generator on with the given signal, waits until the display shows
        // it, and turns it off.
        void Generate(OutputSignalType type, Func<int[], bool> shown)
        {
            Assert.True(Until(() => InputLevel() < -90));
            P.outputSignalType = type;
            Assert.True(Do(rta.TurnOnAudioOut, RTAOperate.TurnOnOutput).success);
            Assert.True(rta.audioOutIsON);
            Assert.True(Shows(shown, 6000), type + " not seen");
            Assert.True(Do(rta.TurnOffAudioOut, RTAOperate.TurnOffOutput).success);
        }

        void Record(object sender, EventBusArgs e)
        {
            lock (events)
            {
                events.Add(e);
            }
        }

        List<T> Events<T>() where T : EventBusArgs
        {
            lock (events)
            {
                return events.OfType<T>().ToList();
            }
        }

        // Runs an operation as the RTA switch does and returns the completion it reported on the bus.
        OperateResult Do(Action operation, RTAOperate operate)
        {
            lock (events)
            {
                events.Clear();
            }
            operation();
            return Events<RTAOperateCompletedArgs>().Single(e => e.operate == operate).result;
        }

        double InputLevel()
        {
            AudioInputLevelUpdatedArgs level = Events<AudioInputLevelUpdatedArgs>().LastOrDefault();
            return level == null ? -999 : level.left;
        }

        // Waits until the display has been updated three times since the last operation and its
        // painted map (the top row of each column) meets the condition.
        bool Shows(Func<int[], bool> condition, int ms = 5000)
        {
            return Until(() => Events<UpdateRTADisplayArgs>().Count >= 3 && condition(Paint()[0]), ms);
        }

        static bool Until(Func<bool> condition, int ms = 5000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        static bool Near(double value, double expected, double tolerance)
        {
            return Math.Abs(value - expected) <= tolerance;
        }

        // The topmost and bottommost row drawn in each column (-1 if none) when the EQ panel paints
        // the RTA map.
        static int[][] Paint()
        {
            int w = PanelSize.Width, h = PanelSize.Height;
            int[] px = new int[w * h];
            using (Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Black);
                    rta.PaintRTAMap(g);
                }
                BitmapData data = bmp.LockBits(new Rectangle(Point.Empty, PanelSize), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                Marshal.Copy(data.Scan0, px, 0, px.Length);
                bmp.UnlockBits(data);
            }
            int[][] rows = { new int[w], new int[w] };
            for (int x = 0; x < w; x++)
            {
                rows[0][x] = rows[1][x] = -1;
                for (int y = 0; y < h; y++)
                {
                    if (px[y * w + x] != Color.Black.ToArgb())
                    {
                        rows[1][x] = y;
                        if (rows[0][x] < 0)
                        {
                            rows[0][x] = y;
                        }
                    }
                }
            }
            return rows;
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
            return peak < 0 ? 0 : Layout.PanelX2Freq(peak);
        }

        // The highest level drawn within two columns of the frequency, in dB on the spectrum axis.
        static double LevelAt(int[] top, double freq)
        {
            int at = (int)Layout.Freq2PanelX(freq);
            int y = Enumerable.Range(at - 2, 5).Select(x => top[x]).Where(v => v >= 0).DefaultIfEmpty(int.MaxValue).Min();
            return -(y - Layout.eqRect.Top) * 150.0 / Layout.eqRect.Height;
        }
    }
}
