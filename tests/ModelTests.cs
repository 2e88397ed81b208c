using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GARDENIA.AudioProducts;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Core.DSP;
using GARDENIA.Effectors;
using GARDENIA.Misc;
using Xunit;

namespace GARDENIA.Tests
{
    public class ModelTests
    {
        [Theory]
        [InlineData(DeviceModel.K19, MEffectorFamily.FX, DSPHelper.sampleRate.sr96K, DSPHelper.EQMode.Classical)]
        [InlineData(DeviceModel.K320, MEffectorFamily.KX, DSPHelper.sampleRate.sr96K, DSPHelper.EQMode.Professional)]
        [InlineData(DeviceModel.V5, MEffectorFamily.VX, DSPHelper.sampleRate.sr96K, DSPHelper.EQMode.Classical)]
        [InlineData(DeviceModel.M5Pro, MEffectorFamily.MX, DSPHelper.sampleRate.sr48K, DSPHelper.EQMode.Classical)]
        public void SwitchingTheModelSwitchesFamilySampleRateAndEQMode(DeviceModel model, MEffectorFamily family, DSPHelper.sampleRate rate, DSPHelper.EQMode mode)
        {
            var controller = new MController(TestEnv.NewFolder());
            controller.SwitchCurrDeviceModel(model == DeviceModel.M5Pro ? DeviceModel.K320 : DeviceModel.M5Pro);
            controller.SwitchCurrDeviceModel(model);

            Assert.Equal(family, controller.currEffectorFamily);
            Assert.Equal(model, controller.mEffectorModel.currModel);
            Assert.Equal(rate == DSPHelper.sampleRate.sr48K ? 48000.0 : 96000.0, Field<double>("sr"));
            Assert.Equal(mode, Field<DSPHelper.EQMode>("eqMode"));
        }

        private static T Field<T>(string name)
        {
            return (T)typeof(DSPHelper).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Theory]
        [InlineData(DeviceModel.K19)]
        [InlineData(DeviceModel.K320)]
        [InlineData(DeviceModel.V5)]
        [InlineData(DeviceModel.M5Pro)]
        public void EachFamilySavesItsSettingsToAFileAndLoadsThemBack(DeviceModel model)
        {
            var controller = TestEnv.NewController(model);
            EQ eq = controller.currEffectorModel.nonSystemModules.First(m => m.eqGroup != null).eqGroup.eqList[1];
            eq.gainIndex = 150;
            string path = Path.Combine(TestEnv.NewFolder(), "mode.xml");

            controller.SeralizeCurrEffectorModelToFile(path);
            EffectorModelBase loaded = controller.mEffectorSeralizer.DeseralizeToCurrEffectorFromFile(path);

            Assert.Equal(controller.currEffectorModel.GetType(), loaded.GetType());
            Assert.Equal(150, loaded.nonSystemModules.First(m => m.eqGroup != null).eqGroup.eqList[1].gainIndex);
        }

        [Fact]
        public void AnEQBandShowsInTheModuleResponseAndTheHighPassCutsBelowItsCorner()
        {
            var controller = TestEnv.NewController(DeviceModel.K320);
            controller.currEffectorModel.InitFreqRespAndEQGraphic();
            ModuleBase music = controller.kxEffectorModel.music;
            EQ eq = music.eqGroup.eqList[3];
            eq.gainIndex = (short)(EQ.defGainIndex + 30);   // +6 dB
            music.UpdateEQFromControlPanel(eq);

            Assert.InRange(At(music, eq.freq), 5.5, 6.5);
            Assert.InRange(At(music, 10000), -0.5, 0.5);

            music.hpf.freqIndex = DataUtils.Freq2FilterIndex(200);
            music.UpdateXPFromControlPanel(XPFilterType.HighPass, FilterElement.Freq);
            Assert.True(At(music, 50) < -12, "50 Hz: " + At(music, 50));
            Assert.InRange(At(music, 10000), -0.5, 0.5);
        }

        private static double At(ModuleBase module, double freq)
        {
            int i = Enumerable.Range(0, FreqResp.keyFreqList.Length).OrderBy(k => System.Math.Abs(FreqResp.keyFreqList[k] - freq)).First();
            return module.freqResp.amps[i];
        }

        [Fact]
        public void PresetModesMakeARoundTripThroughExportAndParse()
        {
            var controller = TestEnv.NewController(DeviceModel.K320);
            var modes = new List<FilePathModeNamePair>();
            foreach (short gain in new short[] { 100, 140 })
            {
                controller.kxEffectorModel.music.eqGroup.eqList[0].gainIndex = gain;
                string path = Path.Combine(TestEnv.NewFolder(), "m.xml");
                controller.SeralizeCurrEffectorModelToFile(path);
                modes.Add(new FilePathModeNamePair(path, "mode" + gain));
            }
            var system = new AudioSystem(new Loudspeaker("LS", "L1", 300, 12, 8), new PowerAmplifier("PA", "P1", 500, 8, 1.5f), new Microphone("MC", "M1", 3));

            Assert.True(controller.mPresetDataManager.ExportPresetModes(system, modes));
            string file = controller.mPresetDataManager.GetCurrPresetFileFullPath(MPresetDataManager.GetPresetFileName(system));
            MPresetDeviceMode parsed = controller.mPresetDataManager.ParsePresetModeData(file);

            Assert.NotNull(parsed);
            Assert.Equal(system, ((CustomAudioSystem)parsed.getAudioSystem).GetAudioSystem());
            Assert.Equal(new[] { "mode100", "mode140" }, parsed.deviceModeList.Select(m => m.modeName));
            Assert.Equal(new short[] { 100, 140 }, parsed.deviceModeList.Select(m => ((Effectors.KX.KXEffectorModel)m.effector).music.eqGroup.eqList[0].gainIndex));

            // The amplifier's sensitivity of 1.5 reads the same under a decimal comma.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal(1.5f, ((CustomAudioSystem)controller.mPresetDataManager.ParsePresetModeData(file).getAudioSystem).GetAudioSystem().pa.sensitivity);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ConfigWritesItsFileAndReadsTheSameValuesBack()
        {
            Config config = Config.GetInstance();
            config.tcp_ip = "127.0.0.1";
            config.tcp_port = 9001;
            config.commRetries = 2;
            config.SaveToConfigFile();
            Assert.True(File.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "CyleLin_DSP.xml"));

            var reread = (Config)System.Activator.CreateInstance(typeof(Config), true);
            Assert.Equal("127.0.0.1", reread.tcp_ip);
            Assert.Equal(9001, reread.tcp_port);
            Assert.Equal(2, reread.commRetries);
        }

        [Fact]
        public void ATypedDelayAboveTheMaximumIsCappedAtIt()
        {
            Assert.Equal(Effectors.VX.Modules.OutputBaseModule.MaxDelay, Effectors.VX.Modules.OutputBaseModule.CalcDelayIndexFromText("9999"));
            Assert.Equal(Effectors.MX.Modules.OutputBaseModule.MaxDelay, Effectors.MX.Modules.OutputBaseModule.CalcDelayIndexFromText("6600 ms"));
        }
    }
}
