using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using eLinker_Communication;
using GARDENIA.AudioProducts;
using GARDENIA.Comm.CentralControl;
using GARDENIA.Comm.FirmwareUpgrade;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.UI;
using Xunit;

namespace GARDENIA.Tests
{
    // Parts no form of the program reaches, driven through their own public calls.
    public class UnreachedPartsTests
    {
        private static readonly AudioProductManagement apm = AudioProductManagement.GetInstance();

        [Fact]
        public void AudioProductsLoadAddUpdateAndFindAndTheirControlsShowAndPickThem()
        {
            Assert.Equal(new[] { "JBL", "Martin" }, apm.LSBrands.Take(2));
            Assert.Equal(new short[] { 600, 15, 8 }, Specs(apm.GetLoudSpeaker("jbl", "kp055")));
            string brand = "Acme" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string file = AppDomain.CurrentDomain.BaseDirectory + "CustomAudioProducts.xml";
            try
            {
                File.WriteAllText(file, string.Format("<CustomAudioProducts><loudspeakerList><loudspeaker brand='{0}' model='L1' power='300' size='12' impedance='8'/></loudspeakerList>"
                    + "<powerAmplifierList><powerAmplifier brand='{0}' model='P1' sensitivity='1' power='500' impedance='4'/></powerAmplifierList>"
                    + "<microphoneList><microphone brand='{0}' model='M1' recommendedVolume='20'/></microphoneList></CustomAudioProducts>", brand));
                apm.InitCustomAudioProducts();
                Assert.Equal(new short[] { 300, 12, 8 }, Specs(apm.GetLoudSpeaker(brand, "L1")));
                Assert.Equal(500, apm.GetPowerAmplifier(brand, "p1").power);
                Assert.Equal(20, apm.GetMicrophone(brand, "M1").recommendedVolume);

                // The same loudspeaker in other case with new specs updates it; the new microphone is added.
                Assert.True(apm.UpdateAudioSystemProduct(new Loudspeaker(brand.ToUpper(), "l1", 400, 10, 4),
                    new PowerAmplifier("crown", "t3", 450, 8, 0.775f), new Microphone(brand, "M2", 10)));
                Assert.Equal(new[] { "l1" }, apm.GetLSModels(brand));
                Assert.Equal(new short[] { 400, 10, 4 }, Specs(apm.GetLoudSpeaker(brand, "L1")));
                Assert.Equal(new[] { "M1", "M2" }, apm.GetMicModels(brand));
                // A brand respelled alone is an update too, for every product of that brand.
                Assert.True(apm.UpdateAudioSystemProduct(apm.GetLoudSpeaker("JBL", "KP051"), apm.GetPowerAmplifier("Crown", "T3"), new Microphone(brand.ToLower(), "m1", 20)));
                Assert.Equal(brand.ToLower(), apm.GetMicrophone(brand, "M2").brand);
                Assert.Contains("power=\"400\"", File.ReadAllText(file));
                Assert.DoesNotContain("T3", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }

            var jbl = new AudioSystem(apm.GetLoudSpeaker("JBL", "KP051"), apm.GetPowerAmplifier("Crown", "T3"), apm.GetMicrophone("BBS", "U898"));
            var martin = new AudioSystem(apm.GetLoudSpeaker("Martin", "FX12"), apm.GetPowerAmplifier("Yamaha", "RX-V385"), apm.GetMicrophone("Shure", "SM58"));
            IGetAudioSystem[] systems = { new BuildInAudioSystem(jbl), new CustomAudioSystem(martin, "m.xml") };
            OnUiThread(form =>
            {
                var picker = new SelectAudioSystemProduct { Parent = form };
                picker.InitListBox(systems);
                var list = Field<AudioSystemListBox>(picker, "audioSystemListBox");
                Assert.Equal(2, list.Items.Count);
                Field<gtComboBox>(picker, "cmbLSBrand").SelectedItem = "Martin";
                Assert.Equal(1, list.Items.Count);
                IGetAudioSystem picked = null;
                picker.SelectedChanged += (s, e) => picked = picker.selectedGetAudioSystem;
                Click(list, list.GetItemRectangle(0));
                Assert.Same(systems[1], picked);
                Assert.Contains("FX12", Field<Label>(picker, "lblSelectedItem").Text);

                var panel = new SelectAudioSystemPanel { Parent = form };
                foreach (var pair in new[] { "LSBrand:JBL", "LSModel:KP055", "PABrand:Crown", "PAModel:T5", "Sensitivity:0.775 V", "MicBrand:BBS", "MicModel:U998" })
                    Field<gtComboBox>(panel, "cmb" + pair.Split(':')[0]).Text = pair.Split(':')[1];
                Assert.Equal(new short[] { 600, 15, 8 }, Specs(panel.CreateLoudspeaker()));
                PowerAmplifier pa = panel.CreatePowerAmplifier();
                Assert.Equal(new object[] { "T5", (short)750, (short)8, 0.775f }, new object[] { pa.model, pa.power, pa.impedance, pa.sensitivity });
                Assert.Equal(15, panel.CreateMicrophone().recommendedVolume);

                var view = new FormViewImportAudioSystem(martin, new List<MDeviceMode> { new MDeviceMode(null, "Jazz"), new MDeviceMode(null, "Rock") });
                view.Show();
                Assert.Equal("FX12", Field<gtLabel>(view, "lsModel").Text);
                Assert.Equal("675 W", Field<gtLabel>(view, "paPower").Text);
                Assert.False(Field<gtLabel>(view, "micVolume").Visible);
                Assert.Contains("\"Jazz\", \"Rock\"", Field<Label>(view, "lblAskForImportMode").Text);
                Invoke(Field<gtButton>(view, "btnOK"), "OnClick", EventArgs.Empty);
                Assert.Equal(DialogResult.OK, view.DialogResult);

                var qr = new QRCodePanel { Parent = form };
                Assert.Equal(new Size(256, 256), Field<PictureBox>(qr, "pictureBox").Size);
                Assert.NotNull(qr.QRCodeImage);
                bool closed = false;
                qr.PanelClick += (s, e) => closed = true;
                Invoke(Field<gtButton>(qr, "btnClose"), "OnClick", EventArgs.Empty);
                Assert.True(closed);

                var volume = new ShortParam(0, 0x20, 100, 30);
                short sent = -1;
                volume.AddListener((s, e) => sent = volume.v);
                var slider = new EasyModeVolumeSlider { Parent = form };
                slider.Init(volume);
                Assert.Equal(30, slider.v);
                Invoke(slider, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                Assert.Equal(31, volume.v);
                Assert.Equal(31, sent);
            });
        }

        [Fact]
        public void ExportedPresetModesLoadBackAndTheProvidersServeThem()
        {
            string start = TestEnv.NewFolder();
            var controller = new MController(start);
            controller.SwitchCurrDeviceModel(DeviceModel.K320);
            var modes = new List<FilePathModeNamePair>();
            foreach (short gain in new short[] { 100, 140 })
            {
                controller.kxEffectorModel.music.eqGroup.eqList[0].gainIndex = gain;
                string path = Path.Combine(TestEnv.NewFolder(), "m.xml");
                controller.SeralizeCurrEffectorModelToFile(path);
                modes.Add(new FilePathModeNamePair(path, "mode" + gain));
            }
            var system = new AudioSystem(apm.GetLoudSpeaker("JBL", "KP052"), apm.GetPowerAmplifier("Crown", "T5"), apm.GetMicrophone("BBS", "U998"));
            Assert.True(controller.mPresetDataManager.ExportPresetModes(system, modes));
            string file = controller.mPresetDataManager.GetCurrPresetFileFullPath(MPresetDataManager.GetPresetFileName(system));

            // A fresh start from the same folder finds the preset file on disk.
            var fresh = new MController(start);
            fresh.SwitchCurrDeviceModel(DeviceModel.K320);
            MPresetDataManager presets = fresh.mPresetDataManager;
            var loaded = new ManualResetEventSlim();
            presets.PresetModeLoadCompleted += (s, e) => loaded.Set();
            Task.Run(() => presets.LoadPresetMode()).Wait();
            Assert.True(loaded.Wait(10000));
            Assert.True(presets.presetModeDataIsLoaded);
            var entry = presets.audioSystem2DeviceModeMap.Single();
            Assert.Equal(system, entry.Key.GetAudioSystem());
            Assert.Equal(file, ((CustomAudioSystem)entry.Key).filePath);
            Assert.Equal(new[] { "mode100", "mode140" }, entry.Value.Select(m => m.modeName));

            var fromFile = new MCustomPresetDataProvider(entry.Key, file);
            var builtIn = new MBuildInPresetDataProvider(new BuildInAudioSystem(system), File.ReadAllBytes(file));
            Assert.False(fromFile.isBuildInData);
            Assert.True(builtIn.isBuildInData);
            Assert.IsType<CustomAudioSystem>(fromFile.Deseralize(presets).getAudioSystem);
            MPresetDeviceMode served = builtIn.Deseralize(presets);
            Assert.IsType<BuildInAudioSystem>(served.getAudioSystem);
            Assert.Equal(system, served.getAudioSystem.GetAudioSystem());
            Assert.Equal(new short[] { 100, 140 }, served.deviceModeList.Select(m => ((Effectors.KX.KXEffectorModel)m.effector).music.eqGroup.eqList[0].gainIndex));
        }

        // Answers each firmware frame as the controller would: command echoed, address for a sector, status 0.
        private class FirmwareLink : FirmwareUpgradeDevice
        {
            public readonly List<byte[]> sent = new List<byte[]>();
            public FirmwareLink(List<byte> recv) : base(FirmwareUpgradeProtocol.CheckResponseIsCompleted, recv) { }
            public override bool Open() { return true; }
            public override void Close() { }
            protected override void Send(byte[] frame)
            {
                sent.Add(frame);
                var reply = new List<byte> { 0xFB, 0xEE, 0, 0, frame[4] };
                if (frame[4] == (byte)FirmwareUpgradeProtocol.FUCommmand.MCUExternalFlashDownload)
                    reply.AddRange(frame.Skip(9).Take(4));
                reply.AddRange(new byte[4]);
                reply[2] = (byte)(reply.Count - 4);
                AppendRecvData(reply.ToArray());
            }
        }

        private class FirmwareProbe : FirmwareUpgradeService
        {
            public FirmwareLink Attach()
            {
                var link = new FirmwareLink(Field<List<byte>>(this, "_recvBuffer", typeof(FirmwareUpgradeService)));
                fuDevice = link;
                return link;
            }
        }

        [Fact]
        public void FirmwareDownloadChecksTheImageThenBuildsItsSectorAndParameterFramesWithTheImageCrc()
        {
            // A BK3288 image: chip keyword at 272 with 512 KB flash, env keyword 8 KB below its end,
            // then an unknown TLV and BaseInfo (szSrcBin 5000). The file is 100 bytes past a 4 KB step.
            byte[] image = new byte[0x7E000 + 100];
            new Random(11).NextBytes(image);
            Put(image, 272, System.Text.Encoding.ASCII.GetBytes("BK3288"));
            image[281] = 0x01;
            Put(image, 0x7E000, System.Text.Encoding.ASCII.GetBytes("BK328801"));
            Put(image, 0x7E008, new byte[] { 0x34, 0x12, 2, 0, 9, 9, 0x10, 0xBA, 18, 0, 0x88, 0x13, 0, 0 });
            string path = Path.Combine(TestEnv.NewFolder(), "crc.bin");
            File.WriteAllBytes(path, image);

            var service = new FirmwareProbe();
            var output = new List<string>();
            bool? success = null;
            var done = new ManualResetEventSlim();
            service.eventBus.RegisterHandler((s, e) =>
            {
                if (e is FirmwareUpgradeOutputArgs) output.Add(((FirmwareUpgradeOutputArgs)e).info);
                if (e is FirmwareUpgradeCompletedArgs) { success = ((FirmwareUpgradeCompletedArgs)e).isSuccess; done.Set(); }
            });
            var task = new DspProgrammerDownloadTask
            {
                CrcImageFilePath = path,
                commPort = new RS232CommPort("/dev/ttyGARDENIA-absent"),
                dspProgrammerDownloadParams = new DspProgrammerDownloadParams { version = 7, remarks = "gardenia" },
            };
            Assert.True(service.StartWork(new FirmwareUpgradeDSPProgrammerArgs(FirmwareUpgradeProcess.DSPProgrammerDownload, task)));
            Assert.True(done.Wait(10000));
            Assert.False(success);   // the image passed; no serial port here
            Assert.Contains(output, o => o.Contains("crc.bin OK"));
            Assert.Equal(0x7F000, task.FileBuffer.Length);
            Assert.All(task.FileBuffer.Skip(image.Length), b => Assert.Equal(0xFF, b));

            // What the download would send over an open link.
            FirmwareLink link = service.Attach();
            Assert.True(Call(service, "DSP_DownloadBinToMCUFlash", task));
            Assert.True(Call(service, "DSP_WriteProgrammingParams", task));
            Assert.Equal(0x7F + 1, link.sent.Count);
            byte[] sector = link.sent[1];
            Assert.Equal(new byte[] { 0xFD, 0xCC, 0x09, 0x10, 0x20, 0, 0, 0, 0, 0x00, 0x10, 0, 0 }, sector.Take(13));
            Assert.Equal(task.FileBuffer.Skip(0x1000).Take(4096), sector.Skip(13));

            Assert.Equal(0xCBF43926u, ~CrcImageHelper.CheckCRC(uint.MaxValue, System.Text.Encoding.ASCII.GetBytes("123456789"), 0, 9));
            var sentParams = new DspProgrammerDownloadParams();
            Assert.True(FirmwareUpgradeProtocol.ParseDownloadParamsFromBuffer(link.sent.Last().Skip(5).ToArray(), sentParams));
            Assert.Equal(new object[] { 7u, 0x7F000u, 8192u, 0x7E000u, CrcImageHelper.CheckCRC(uint.MaxValue, image, 0, 8192) },
                new object[] { sentParams.version, sentParams.crcBinFileLength, sentParams.crcBinSize, sentParams.envAddr, sentParams.binCrc });
            Assert.StartsWith("gardenia\0", sentParams.remarks);
        }

        // Acknowledges every write with FE BB, as the device does.
        private class CentralControlLink : CentralControlDeviceBase
        {
            public CentralControlLink(List<byte> recv) : base(CentralControlProtocol.CheckResponseIsCompleted, recv) { }
            public override bool Open() { return true; }
            public override void Close() { }
            protected override void Send(byte[] data) { ThreadPool.QueueUserWorkItem(_ => { AppendRecvData(new byte[] { 0xFE }); AppendRecvData(new byte[] { 0xBB }); }); }
        }

        [Fact]
        public void CentralControlBuildsItsSystemWritesAndChecksTheAcknowledgement()
        {
            var service = new CentralControlService();
            Assert.False(service.StartService("/dev/ttyGARDENIA-absent"));
            Assert.False(service.isRunning);
            service.SetMusicVolume(30);   // dropped while the port is closed
            Assert.Empty(Field<Queue<CentralControlCmd>>(service, "cmdQueue"));
            service.StopService();

            var expected = new Dictionary<CentralControlProtocol.Commmand, byte>
            {
                { CentralControlProtocol.Commmand.SetMusicVolume, 0x20 }, { CentralControlProtocol.Commmand.SetMicVolume, 0x21 },
                { CentralControlProtocol.Commmand.SetEffectVolume, 0x22 }, { CentralControlProtocol.Commmand.RecallPreset, 0x02 },
                { CentralControlProtocol.Commmand.SetMusicInputPort, 0x0E },
            };
            foreach (var pair in expected)
            {
                byte[] cmd = CentralControlProtocol.GetCommand(new CentralControlCmd(pair.Key, 3));
                Assert.Equal(new byte[] { 0xFC, 0xFA, 0x06, 0x00, 0xA7, 0x00, pair.Value, 3, 0, (byte)((0xFC + 0xA7 + pair.Value + 3) ^ 0xFA) }, cmd);

                var recv = new List<byte>();
                var link = new CentralControlLink(recv);
                link.SyncSend(cmd, 5000);
                Assert.True(CentralControlProtocol.CheckResponseIsOK(cmd, recv.ToArray()));
                Assert.False(CentralControlProtocol.CheckResponseIsOK(cmd, new byte[] { 0xFE, 0xAA }));
            }
            Assert.False(CentralControlProtocol.CheckResponseIsCompleted(new List<byte> { 0xFE }));
        }

        private static short[] Specs(Loudspeaker ls)
        {
            return new[] { ls.power, ls.size, ls.impedance };
        }

        private static void Put(byte[] image, int at, byte[] data)
        {
            Array.Copy(data, 0, image, at, data.Length);
        }

        private static T Field<T>(object target, string name, Type type = null)
        {
            return (T)(type ?? target.GetType()).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static bool Call(FirmwareUpgradeService service, string name, object arg)
        {
            return (bool)typeof(FirmwareUpgradeService).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, new[] { arg });
        }

        private static void Invoke(Control control, string name, EventArgs e)
        {
            MethodInfo m = null;
            for (Type t = control.GetType(); m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            m.Invoke(control, new object[] { e });
        }

        private static void Click(Control control, Rectangle item)
        {
            var at = new MouseEventArgs(MouseButtons.Left, 1, item.X + item.Width / 2, item.Y + item.Height / 2, 0);
            Invoke(control, "OnMouseMove", at);
            Invoke(control, "OnMouseClick", at);
        }

        // Controls live on their own thread with a Windows Forms context, as on the program's UI thread.
        private static void OnUiThread(Action<Form> body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                try
                {
                    using (var form = new Form { Size = new Size(1024, 768) })
                    {
                        form.Show();
                        body(form);
                        Application.DoEvents();
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }
    }
}
