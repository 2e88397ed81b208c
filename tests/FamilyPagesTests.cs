using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GARDENIA.Comm;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Misc;
using GARDENIA.UI;
using StandInServers;
using Xunit;
using static GARDENIA.Tests.TestEnv;

namespace GARDENIA.Tests
{
    // The family pages and the System page of the main window, connected to the device
    // stand-in as the program is (a folder, MController, FormProMode, the connect button), driven
    // through the pages' own controls.
    [Collection("Config")]
    public class FamilyPagesTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private static readonly Config config = Config.GetInstance();

        private sealed class Rig : IDisposable
        {
            public DeviceServer device;
            public readonly MController controller;
            public readonly FormProMode form;
            public readonly UiContext ui = new UiContext();
            public string fileName;
            public readonly List<string> dialogs = new List<string>();
            public readonly HashSet<string> pads = new HashSet<string>();
            private readonly List<EventBusArgs> events = new List<EventBusArgs>();
            private readonly string defaultModel = config.defaultDevcieModel;
            private readonly Thread watcher;
            private volatile bool closed;

            public Rig(DeviceModel model, Action<DeviceServer> prepare = null, DeviceModel start = DeviceModel.K19)
            {
                Program.startupPath = TestEnv.NewFolder();
                controller = new MController(Program.startupPath);
                controller.SwitchCurrDeviceModel(start);
                config.isAutoConnection = false;
                Application.ThreadException += ui.OnThreadException;
                controller.controllerEvent.RegisterHandler(OnEvent);
                form = new FormProMode(controller);
                form.Show();
                watcher = new Thread(Watch) { IsBackground = true };
                watcher.Start();
                try
                {
                    Connect(model, prepare);
                }
                catch (Exception)
                {
                    Dispose();
                    throw;
                }
            }

            // A stand-in of the model, the settings pointed at it, and the connect button (after
            // disconnecting from the last one).
            public void Connect(DeviceModel model, Action<DeviceServer> prepare = null)
            {
                if (controller.isConnected)
                {
                    Click(Get<Control>(form, "btnConnect"));
                }
                device?.Stop();
                device = new DeviceServer(model, 0);
                prepare?.Invoke(device);
                device.Start();
                config.connectionMethodIndex = (int)ConnectionMethod.TCP;
                config.tcp_ip = "127.0.0.1";
                config.tcp_port = (ushort)device.Port;
                config.commRetries = 1;
                Click(Get<Control>(form, "btnConnect"));
                Assert.True(Completed(CommProcess.ProModeConnectLoadData), "connect to " + model);
                // Pad words: the device holds something there, the program always writes zero.
                pads.Clear();
                foreach (int m in Modules(this))
                {
                    short[] d = device.GetModule(m);
                    List<short> want = Data(controller, m);
                    pads.UnionWith(Enumerable.Range(0, want.Count).Where(i => want[i] == 0 && d[i] != 0).Select(i => m + ":" + i));
                }
            }

            // Answers each modal dialog: a file dialog gets fileName, the others OK.
            private void Watch()
            {
                while (!closed)
                {
                    Thread.Sleep(30);
                    Form f;
                    try
                    {
                        f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                    }
                    catch (InvalidOperationException)
                    {
                        continue; // the list changed while read
                    }
                    try
                    {
                        f?.Invoke((Action)(() => Answer(f)));
                    }
                    catch (Exception e) when (e is ObjectDisposedException || e is InvalidOperationException)
                    {
                        // closed meanwhile
                    }
                }
            }

            private void Answer(Form f)
            {
                if (!f.Visible) return;
                var name = All<ComboBox>(f).FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                lock (dialogs) dialogs.Add(string.Join(" ", All<Control>(f).Where(c => c is Label).Select(c => c.Text)));
                if (name != null && fileName != null)
                {
                    name.Text = fileName;
                    ((Button)f.AcceptButton).PerformClick();
                }
                else
                {
                    f.DialogResult = name != null ? DialogResult.Cancel : DialogResult.OK;
                }
            }

            private void OnEvent(object sender, EventBusArgs e)
            {
                lock (events) events.Add(e);
            }

            public bool Completed(CommProcess process)
            {
                CommCompletedArgs done = null;
                Until(() => (done = Take<CommCompletedArgs>(e => e.commResult.process == process)) != null, process.ToString());
                return done.commResult.success;
            }

            public T Take<T>(Func<T, bool> match = null) where T : EventBusArgs
            {
                lock (events)
                {
                    T hit = events.OfType<T>().FirstOrDefault(e => match == null || match(e));
                    events.Remove(hit);
                    return hit;
                }
            }

            public void Pump()
            {
                ui.Pump();
            }

            public void Until(Func<bool> condition, string what, int ms = 8000)
            {
                DateTime end = DateTime.Now.AddMilliseconds(ms);
                while (!condition())
                {
                    Assert.True(DateTime.Now < end, "timed out: " + what);
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Pump();
            }

            // Waits until the stand-in holds what the program's model holds.
            public void Synced()
            {
                List<string> bad = null;
                try
                {
                    Until(() => (bad = OutOfSync(this)).Count == 0, "device in step with the model");
                }
                catch (Xunit.Sdk.XunitException) when (bad != null && bad.Count > 0)
                {
                    Assert.True(false, string.Join("; ", bad));
                }
            }

            public void Dispose()
            {
                controller.controllerEvent.RemoveHandler(OnEvent);
                form.Close();
                form.Dispose();
                closed = true;
                watcher.Join();
                Application.ThreadException -= ui.OnThreadException;
                ui.Dispose();
                device?.Stop();
                config.defaultDevcieModel = defaultModel;
            }
        }

        // A click as the mouse gives it: down, up, then Click (left button) and MouseClick.
        private static void Click(Control c, MouseButtons button = MouseButtons.Left)
        {
            var e = new MouseEventArgs(button, 1, 2, 2, 0);
            Call(c, "OnMouseDown", e);
            Call(c, "OnMouseUp", e);
            if (button == MouseButtons.Left) Call(c, "OnClick", EventArgs.Empty);
            Call(c, "OnMouseClick", e);
        }

        // A key pressed and released on the main window.
        private static void Key(Rig rig, Keys key)
        {
            Call(rig.form, "ProcessDialogKey", key);
            Call(rig.form, "OnKeyUp", new KeyEventArgs(key));
            rig.Pump();
        }

        // Right-clicks the control and picks the item of the unit menu it opens.
        private static void PickUnit(Rig rig, Control owner, string menu, string item)
        {
            Click(All<Control>(owner).First(c => c is ParamLabel && c.Visible), MouseButtons.Right);
            Get<ToolStripMenuItem>(Get<object>(owner, menu), item).PerformClick();
            rig.Pump();
        }

        private static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t) yield return t;
                foreach (T d in All<T>(c)) yield return d;
            }
        }

        private static Dictionary<PageItem, PanelBase> Pages(Rig rig)
        {
            return Get<Dictionary<PageItem, PanelBase>>(rig.form, "currItem2PanelMap");
        }

        private static NavigationBarBase Bar(Rig rig)
        {
            return Get<NavigationBarBase>(rig.form, "navigationBar");
        }

        private static PanelBase Show(Rig rig, PageItem item)
        {
            Bar(rig).pageItem = item;
            rig.Pump();
            return Pages(rig)[item];
        }

        private static void Slide(Control slider, short v)
        {
            Get<HSlider>(slider, "hSlider").v = v;
        }

        // What the control paints, as PNG text.
        private static string Render(Control c)
        {
            using (var bitmap = new System.Drawing.Bitmap(c.Width, c.Height))
            using (var stream = new MemoryStream())
            {
                using (var g = System.Drawing.Graphics.FromImage(bitmap))
                {
                    Call(c, "OnPaint", new PaintEventArgs(g, c.ClientRectangle));
                }
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        private static string[] Labels(Control root, string suffix)
        {
            return All<ParamLabel>(root).Select(l => l.Text).Where(t => t.EndsWith(suffix)).ToArray();
        }

        #region The device's data against the model's
        private static List<short> Data(MController c, int module)
        {
            switch (c.currEffectorFamily)
            {
                case MEffectorFamily.FX: return GARDENIA.Comm.FXComm.FXCommProtocol.GetNonSystemModuleData((short)module, c.fxEffectorModel);
                case MEffectorFamily.KX: return GARDENIA.Comm.KXComm.KXCommProtocol.GetNonSystemModuleData((short)module, c.kxEffectorModel);
                case MEffectorFamily.VX: return GARDENIA.Comm.VXComm.VXCommProtocol.GetNonSystemModuleData((short)module, c.vxEffectorModel);
                default: return GARDENIA.Comm.MXComm.MXCommProtocol.GetNonSystemModuleData((short)module, c.mxEffectorModel);
            }
        }

        private static IEnumerable<int> Modules(Rig rig)
        {
            return Enumerable.Range(0, 11).Where(m => rig.device.GetModule(m) != null);
        }

        // The words holding an EQ group's current band, which only an upload writes.
        private static HashSet<int> CurrentBandWords(MController c, int m)
        {
            var groups = new HashSet<EQGroup>();
            foreach (ModuleBase module in c.currEffectorModel.nonSystemModules)
            {
                for (Type t = module.GetType(); t != null; t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(Any | BindingFlags.DeclaredOnly).Where(f => typeof(EQGroup).IsAssignableFrom(f.FieldType)))
                    {
                        if (f.GetValue(module) != null) groups.Add((EQGroup)f.GetValue(module));
                    }
                }
            }
            FieldInfo index = typeof(EQGroup).GetField("_currEQIndex", Any);
            List<short> a = Data(c, m);
            foreach (EQGroup g in groups) index.SetValue(g, (short)((short)index.GetValue(g) + 100));
            List<short> b = Data(c, m);
            foreach (EQGroup g in groups) index.SetValue(g, (short)((short)index.GetValue(g) - 100));
            return new HashSet<int>(Enumerable.Range(0, a.Count).Where(i => a[i] != b[i]));
        }

        private static IEnumerable<ShortParam> SystemParams(MController c)
        {
            object system = c.currEffectorModel.system;
            var found = new HashSet<ShortParam>();
            if (c.currEffectorFamily == MEffectorFamily.FX)
            {
                yield break; // FX loads no system registers besides the preset index
            }
            for (Type t = system.GetType(); t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Any | BindingFlags.DeclaredOnly).Where(f => typeof(ShortParam).IsAssignableFrom(f.FieldType)))
                {
                    if (f.GetValue(system) is ShortParam p && p.addr >= 6 && found.Add(p)) yield return p;
                }
            }
        }

        private static List<string> OutOfSync(Rig rig)
        {
            var bad = new List<string>();
            foreach (int m in Modules(rig))
            {
                short[] d = rig.device.GetModule(m);
                List<short> want = Data(rig.controller, m);
                HashSet<int> skip = CurrentBandWords(rig.controller, m);
                bad.AddRange(Enumerable.Range(0, want.Count).Where(i => !skip.Contains(i) && !rig.pads.Contains(m + ":" + i) && d[i] != want[i] && LastWrite(rig, m, i) != want[i])
                    .Select(i => "module " + m + " word " + i + ": device " + d[i] + ", program " + want[i]));
            }
            bad.AddRange(SystemParams(rig.controller).Where(p => rig.device.GetSystemValue(p.addr) != p.v)
                .Select(p => "system " + p.addr + ": device " + rig.device.GetSystemValue(p.addr) + ", program " + p.v));
            return bad;
        }

        // The value of the last single-word write to a module word. KX and VX write both music HPFs
        // (words 2 and 3) to module 0's address 2, which the stand-in takes as the system's call mode.
        private static int LastWrite(Rig rig, int m, int i)
        {
            int addr = m == 0 && i == 3 && rig.controller.currEffectorFamily != MEffectorFamily.MX ? 2 : i;
            byte[] f = rig.device.ReceivedFrames().LastOrDefault(x => x.Length == 10 && x[4] == 0xA7 && x[5] == m && x[6] == addr);
            return f == null ? -1 : (short)(f[7] | f[8] << 8);
        }

        private static string Snapshot(Rig rig)
        {
            return string.Join(",", Modules(rig).SelectMany(m => Data(rig.controller, m)).Concat(SystemParams(rig.controller).Select(p => p.v)));
        }

        // Controls that show another value than the model holds.
        private static IEnumerable<string> Stale(Control page)
        {
            foreach (HSliderParam s in All<HSliderParam>(page))
            {
                ShortParam p = Get<ShortParam>(s, "param");
                if (p != null && Get<HSlider>(s, "hSlider").v != p.v) yield return s.Parent.Name + "." + s.Name;
            }
            foreach (LevelPhase s in All<LevelPhase>(page))
            {
                Level l = Get<Level>(s, "level");
                if (l != null && Get<HSlider>(s, "hSlider").v != l.level.v) yield return s.Parent.Name + "." + s.Name;
            }
            foreach (EQAdjuster a in All<EQAdjuster>(page))
            {
                EQ eq = Get<EQ>(a, "eq");
                if (eq != null && (Get<ParamLabel>(a, "paramLabelGain").v != eq.gainIndex || Get<ParamLabel>(a, "paramLabelFreq").v != eq.freqIndex)) yield return "EQ band " + eq.index;
            }
        }
        #endregion

        // What a user can do with each enabled control of a page: move sliders and levels, edit the
        // first two EQ bands' gain, click phase, check boxes, radio buttons and buttons, pick the next item of
        // a list. Resets come last; the unit menus and preset menus are left to their own tests.
        private static List<KeyValuePair<string, Action>> Actions(Control page, params string[] skip)
        {
            var actions = new List<KeyValuePair<string, Action>>();
            foreach (Control c in All<Control>(page).Where(c => c.Enabled && c.Visible && !skip.Contains(c.Name) && !c.Name.Contains("SwitchUnit")))
            {
                string n = c.Parent.Name + "." + c.Name;
                if (c is HSliderParam || c is LevelPhase)
                {
                    HSlider h = Get<HSlider>(c, "hSlider");
                    actions.Add(new KeyValuePair<string, Action>(n, () => h.v = (short)(h.v == 0 ? 1 : h.v - 1)));
                    if (c is LevelPhase) actions.Add(new KeyValuePair<string, Action>(n + " phase", () => Click(Get<Control>(c, "btnPhase"))));
                }
                else if (c is EQAdjuster && Get<EQ>(c, "eq").index < 2) // the other bands are alike
                {
                    ParamLabel g = Get<ParamLabel>(c, "paramLabelGain");
                    actions.Add(new KeyValuePair<string, Action>(n + " band", () => g.v = (short)(g.v == 0 ? 1 : g.v - 1)));
                }
                else if ((c is gtCheckBox || c is gtButton || c is gtRadioButton && !((gtRadioButton)c).isChecked) && !(c.Parent is EQAdjuster || c.Parent is LevelPhase))
                {
                    actions.Add(new KeyValuePair<string, Action>(n, () => Click(c)));
                }
                else if (c is ComboBox cb && cb.Items.Count > 1)
                {
                    actions.Add(new KeyValuePair<string, Action>(n, () => cb.SelectedIndex = (cb.SelectedIndex + 1) % cb.Items.Count));
                }
            }
            return actions.OrderBy(a => a.Key.Contains("Reset")).ToList();
        }

        // Runs each action and returns those that changed nothing in the program's model.
        private static List<string> Sweep(Rig rig, Control page, params string[] skip)
        {
            var missed = new List<string>();
            foreach (var a in Actions(page, skip))
            {
                string before = Snapshot(rig);
                a.Value();
                rig.Pump();
                if (Snapshot(rig) == before) missed.Add(a.Key);
            }
            return missed;
        }

        // Every module word of the stand-in set to 0 or 1 in turn, so loaded values differ from a fresh model.
        private static void Pattern(DeviceServer d)
        {
            foreach (int m in Enumerable.Range(0, 11).Where(m => d.GetModule(m) != null))
            {
                for (int i = 0; i < d.GetModule(m).Length; i++) d.SetModuleValue(m, i, (short)(i % 2));
            }
        }

        [Theory]
        [InlineData(DeviceModel.K320)]
        [InlineData(DeviceModel.V5)]
        [InlineData(DeviceModel.M5Pro)]
        public void EachPageShowsTheDeviceValuesAndEveryControlReachesTheDevice(DeviceModel model)
        {
            using (var rig = new Rig(model, Pattern))
            {
                Assert.Empty(OutOfSync(rig));
                var pages = Pages(rig).Where(p => p.Key != PageItem.System).ToList();
                Control graph = Get<Control>(rig.form, "eqGraphicPanel");
                var thumbnails = pages.SelectMany(p => All<GARDENIA.UI.Controls.EQThumbnail>(p.Value)).ToDictionary(t => t, Render);
                foreach (var page in pages)
                {
                    Show(rig, page.Key);
                    Assert.True(page.Value.Visible, page.Key + " shown");
                    Assert.Empty(Stale(page.Value));
                    foreach (gtRadioButton manual in All<gtRadioButton>(page.Value).Where(r => r.Name == "rdoManual")) Click(manual);
                    Assert.All(All<EQResetAndByPassPanel>(page.Value), p => Assert.True(p.Enabled, page.Key + " EQ reset and bypass"));
                    string drawn = Render(graph);
                    // The stand-in keeps an MX output's two EQ groups apart only as the loaded
                    // left mode does: it neither mirrors (linkage) nor redirects (right) band writes.
                    Assert.Empty(Sweep(rig, page.Value, "rdoLinkage", "rdoRightCh"));
                    Assert.True(!graph.Visible || !All<EQAdjuster>(page.Value).Any() || drawn != Render(graph), page.Key + " EQ graph follows");
                }
                Assert.All(thumbnails, t => Assert.NotEqual(t.Value, Render(t.Key)));
                rig.Synced();
                // Pages showing the same values (Output and Monitor, EQ pages and thumbnails) follow.
                Assert.Empty(pages.SelectMany(p => Stale(p.Value)));
                // Connected again, to a stand-in in Manual, the pages (left in Auto) reload: EQ reset and bypass come on.
                rig.Connect(model, d => d.SetModuleValue(0, 0, 1));
                Assert.All(pages.SelectMany(p => All<EQResetAndByPassPanel>(p.Value)), p => Assert.True(p.Enabled, p.Parent.Name));
                // The reload keeps the device's values: an MX limiter mode the sweep left on Slow is Fast again.
                if (model == DeviceModel.M5Pro) Assert.Equal(CompressorMode.Fast, rig.controller.mxEffectorModel.mainOutput.compressor.cm);
                // Back in Auto, they are off wherever the work mode shows.
                Click(All<gtRadioButton>(Pages(rig)[PageItem.Music]).First(r => r.Name == "rdoAuto"));
                Assert.All(pages.Where(p => All<gtRadioButton>(p.Value).Any(r => r.Name == "rdoAuto")).SelectMany(p => All<EQResetAndByPassPanel>(p.Value)), p => Assert.False(p.Enabled, p.Parent.Name));
            }
        }

        [Fact]
        public void TheFXPanelReachesTheDeviceAndRecallsSavesExportsAndImportsPresets()
        {
            using (var rig = new Rig(DeviceModel.K19, Pattern))
            {
                PanelBase fx = Get<PanelBase>(rig.form, "fxControlPanel");
                Assert.True(fx.Visible);
                Assert.Empty(OutOfSync(rig));
                Assert.Empty(Stale(fx));
                Assert.Empty(Sweep(rig, fx, "btnRecallPresets", "btnEQSave", "btnEQImport", "btnEQExport"));
                rig.Synced();

                // The compressor and limiter resets write their own words of the 13-word extended
                // block and none past it; the volume written after them closes the list.
                ShortParam volume = rig.controller.fxEffectorModel.extendedMoudle.volume;
                int seen = rig.device.ReceivedFrames().Length;
                Click(Get<Control>(Get<Control>(fx, "compressorPanel"), "btnReset"));
                Click(Get<Control>(Get<Control>(fx, "limiterPanel"), "btnReset"));
                Slide(Get<Control>(fx, "sliderVolume"), (short)(volume.v + 1));
                Func<byte[]> written = () => rig.device.ReceivedFrames().Skip(seen).Where(f => f[4] == 0xA7 && f[5] == 2).Select(f => f[6]).ToArray();
                rig.Until(() => written().Contains((byte)0), "the resets sent");
                Assert.Equal(new byte[] { 6, 7, 8, 9, 10, 11, 12, 0 }, written());

                Control preset = Get<Control>(fx, "btnRecallPresets");
                Click(preset);
                ToolStripMenuItem rock = Get<ToolStripMenuItem>(fx, "tsmiRecallRock");
                rock.PerformClick();
                Assert.True(rig.Completed(CommProcess.ProModeCallDeviceMode));
                Assert.Equal(1, rig.device.GetSystemValue(0x02));
                Assert.Equal(rock.Text, preset.Text);
                Click(Get<Control>(fx, "btnEQSave"));
                ToolStripMenuItem custom2 = Get<ToolStripMenuItem>(fx, "tsmiSaveCustom2");
                custom2.PerformClick();
                rig.Until(() => rig.Take<SaveModeCompletedArgs>() != null, "preset saved");
                Assert.Equal(8, rig.device.GetSystemValue(0x01));
                Assert.Equal(custom2.Text, preset.Text);

                short exported = volume.v;
                rig.fileName = Path.Combine(Program.startupPath, "fx.xml");
                Click(Get<Control>(fx, "btnEQExport"));
                rig.Pump();
                Assert.True(File.Exists(rig.fileName), "exported");
                Slide(Get<Control>(fx, "sliderVolume"), (short)(exported + 5));
                rig.Synced();
                Click(Get<Control>(fx, "btnEQImport"));
                Assert.True(rig.Completed(CommProcess.ProModeUploadData));
                Assert.Equal(exported, volume.v);
                Assert.Empty(Stale(fx));
                rig.Synced();
            }
        }

        [Fact]
        public void ConnectingADeviceOfAnotherFamilyRebuildsThePagesAndFXComesBack()
        {
            using (var rig = new Rig(DeviceModel.K19, null, DeviceModel.K320))
            {
                Control toolbar = Get<Control>(rig.form, "panelToolBar");
                PanelBase fx = Get<PanelBase>(rig.form, "fxControlPanel");
                Assert.True(fx.Visible);
                Assert.False(toolbar.Visible);
                Assert.All(Get<Dictionary<PageItem, PanelBase>>(rig.form, "kxItem2PanelMap").Values, p => Assert.False(p.Visible));

                foreach (var next in new[] { Tuple.Create(DeviceModel.M5Pro, PageItem.MusicDeq), Tuple.Create(DeviceModel.V5, PageItem.Monitor) })
                {
                    var before = Pages(rig);
                    rig.Connect(next.Item1);
                    Assert.False(fx.Visible);
                    Assert.True(toolbar.Visible);
                    Assert.NotSame(before, Pages(rig));
                    Assert.Contains(next.Item2, Pages(rig).Keys);
                    Assert.All(before.Values.Where(p => !(p is SystemPanel)), p => Assert.False(p.Visible));
                    Assert.True(Pages(rig)[Bar(rig).pageItem].Visible);
                    Assert.True(toolbar.Controls.Contains(Bar(rig)));
                    Assert.Empty(Stale(Pages(rig)[Bar(rig).pageItem]));
                }

                var vx = Pages(rig);
                Show(rig, PageItem.Monitor);
                rig.Connect(DeviceModel.K19, Pattern);
                Assert.True(fx.Visible);
                Assert.False(toolbar.Visible);
                Assert.True(Get<Control>(rig.form, "eqGraphicPanel").Visible && Get<Control>(rig.form, "rtaSwitch").Visible, "the FX EQ graph and RTA switch");
                Assert.All(vx.Values, p => Assert.False(p.Visible));
                Assert.Empty(Stale(fx));
                Assert.Empty(OutOfSync(rig));
            }
        }

        [Fact]
        public void RightClickingAnOutputOnTheBarMutesItAndTheUnitMenusRelabelEveryPage()
        {
            var units = Tuple.Create(config.mixerLevelUnit, config.thresholdUnit, config.channelDelayUnit);
            config.SetMixerLevelUnit(MixerLevelUnit.IndB);
            config.SetThresholdUnit(ThresholdUnit.IndB);
            config.SetChannelDelayUnit(ChannelDelayUnit.InMilliseconds);
            try
            {
                using (var rig = new Rig(DeviceModel.K320))
                {
                    var buttons = Get<Dictionary<PageItem, gtRadioButton>>(Bar(rig), "item2BtnMap");
                    PanelBase aux1 = Pages(rig)[PageItem.Aux1Output], main = Pages(rig)[PageItem.MainOutput], monitor = Pages(rig)[PageItem.Monitor];
                    Control monitorAux1 = Get<Control>(monitor, "panelMonitorAux1Output"), monitorMain = Get<Control>(monitor, "panelMonitorMainOutput");
                    PageItem shown = Bar(rig).pageItem;

                    Click(buttons[PageItem.Aux1Output], MouseButtons.Right);
                    Assert.True(rig.controller.kxEffectorModel.aux1OutputIsMute);
                    Assert.Equal(shown, Bar(rig).pageItem);
                    Assert.NotEqual(System.Drawing.Color.White, buttons[PageItem.Aux1Output].ForeColor);
                    Assert.True(Get<gtCheckBox>(aux1, "chkMute").isChecked);
                    Assert.True(Get<gtCheckBox>(monitorAux1, "chkMute").isChecked);
                    rig.Synced();
                    // A mute set on the Monitor page shows on the Output page and on the bar.
                    Show(rig, PageItem.Monitor);
                    Click(Get<gtCheckBox>(monitorMain, "chkLeftMute"));
                    Assert.True(All<gtCheckBox>(main).First(c => c.Name == "chkLeftMute").isChecked);
                    Assert.NotEqual(System.Drawing.Color.White, buttons[PageItem.MainOutput].ForeColor);
                    rig.Synced();

                    Show(rig, PageItem.Aux1Output);
                    Assert.Empty(Labels(rig.form, "%"));
                    PickUnit(rig, Get<Control>(aux1, "mixerPanel"), "popMenuMixerLevelUint", "tsmiMixerLevelUnitIn_Percentage");
                    Assert.Equal(MixerLevelUnit.InPercentage, config.mixerLevelUnit);
                    foreach (PageItem output in new[] { PageItem.MainOutput, PageItem.Aux1Output, PageItem.Aux2Output, PageItem.SurOutput })
                    {
                        Control mixer = Get<Control>(Pages(rig)[output], "mixerPanel");
                        Assert.Equal(All<GARDENIA.UI.KX.KXOutputLevelPhase>(mixer).Count(), Labels(mixer, "%").Length);
                    }

                    var thresholds = new[] { PageItem.MainOutput, PageItem.Aux1Output, PageItem.Aux2Output, PageItem.SurOutput }
                        .Select(o => Get<ParamLabel>(Get<Control>(Get<Control>(Pages(rig)[o], "limiterPanel"), "sliderThreshold"), "paramLabel"))
                        .Concat(new[] { "panelMonitorMainOutput", "panelMonitorAux1Output", "panelMonitorAux2Output", "panelMonitorSurOutput" }
                        .Select(o => Get<ParamLabel>(Get<Control>(Get<Control>(monitor, o), "panelCL"), "paramThreshold"))).ToList();
                    Assert.All(thresholds, l => Assert.EndsWith("dBu", l.Text));
                    PickUnit(rig, Get<Control>(aux1, "limiterPanel"), "popMenuThresholdUint", "tsmiThresholdUnitIn_V");
                    Assert.Equal(ThresholdUnit.InV, config.thresholdUnit);
                    Assert.All(thresholds, l => Assert.EndsWith("V", l.Text));

                    var delays = new[] { main, aux1, Pages(rig)[PageItem.Aux2Output], Pages(rig)[PageItem.SurOutput], monitor }
                        .SelectMany(All<ParamLabel>).Where(l => (l.Name + l.Parent.Name).Contains("Delay")).ToList();
                    Assert.Equal(12, delays.Count);
                    Assert.All(delays, l => Assert.EndsWith("ms", l.Text));
                    Show(rig, PageItem.Monitor);
                    PickUnit(rig, monitorAux1, "popMenuChannelDelayUint", "tsmiChannelDelayUnitIn_m");
                    Assert.Equal(ChannelDelayUnit.InMeter, config.channelDelayUnit);
                    Assert.All(delays, l => Assert.Matches("[0-9] ?m$", l.Text));
                }
            }
            finally
            {
                config.SetMixerLevelUnit(units.Item1);
                config.SetThresholdUnit(units.Item2);
                config.SetChannelDelayUnit(units.Item3);
            }
        }

        [Theory]
        [InlineData(DeviceModel.K320)]
        [InlineData(DeviceModel.V5)]
        public void TheMonitorPagePollsTheDeviceWhileShownAndItsMetersFollow(DeviceModel model)
        {
            bool vx = model == DeviceModel.V5;
            using (var rig = new Rig(model, d =>
            {
                // KX: main output limiter at half gain (6 dB), its left level at a quarter of full scale;
                // VX: main output limiter at -20 dB, compressed by half.
                d.SetStatusWord(0, vx ? BitConverter.GetBytes(838860.8f) : BitConverter.GetBytes(0x40000000u));
                d.SetStatusWord(vx ? 1 : 6, vx ? BitConverter.GetBytes(0.5f) : BitConverter.GetBytes(0x08000000u));
            }))
            {
                Func<int> reads = () => rig.device.ReceivedFrames().Count(f => f[4] == 0xA0 && f[6] == 0x29);
                Func<int> waited = () => { DateTime end = DateTime.Now.AddMilliseconds(400); while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); } return reads(); };
                int hidden = waited();
                Assert.Equal(hidden, waited());

                PanelBase monitor = Show(rig, PageItem.Monitor);
                rig.Until(() => reads() > hidden + 3, "status polled");
                if (vx)
                {
                    Control main = Get<Control>(monitor, "panelMainOutput");
                    rig.Until(() => Get<LevelIndicator>(main, "levelIndicator").level != 0 && Get<LevelIndicator>(main, "ratioIndicator").level != 0, "limiter lights");
                }
                else
                {
                    Control main = Get<Control>(monitor, "panelMonitorMainOutput");
                    rig.Until(() => Get<GARDENIA.UI.Controls.DUILevelMeter>(main, "leftChannelLevelMeter").currLevel == -12
                        && Get<GARDENIA.UI.Controls.DUILevelMeter>(main, "limiterMeter").currLevel == 6, "meters");
                }

                Show(rig, PageItem.Music);
                int shown = waited();
                Assert.Equal(shown, waited());
                if (!vx)
                {
                    // Clicking an output's EQ thumbnail on the Monitor page opens that output's page.
                    Show(rig, PageItem.Monitor);
                    Click(Get<Control>(Get<Control>(monitor, "panelMonitorAux2Output"), "eqThumbnail"));
                    Assert.Equal(PageItem.Aux2Output, Bar(rig).pageItem);
                    Assert.True(Pages(rig)[PageItem.Aux2Output].Visible);
                }
            }
        }

        [Fact]
        public void TheSystemPageSetsVolumesKeyLockUserPasswordsAndRemoteAndShowsTheDeviceInfo()
        {
            using (var rig = new Rig(DeviceModel.K320))
            {
                PanelBase page = Show(rig, PageItem.System);
                SystemModuleBase system = rig.controller.currEffectorModel.system;
                Control volumes = Get<Control>(page, "volMgtPanel");
                Assert.Empty(Stale(volumes));
                Slide(Get<Control>(volumes, "sliderMusicLimitVol"), 60);
                Slide(Get<Control>(volumes, "sliderMicStartVol"), 30);
                Click(Get<Control>(volumes, "btnQuickSettings"));
                Assert.Equal(system.musicVolume.v, system.musicStartVolume.v);
                Assert.Equal(system.micVolume.v + 6, system.micMaxVolume.v);
                Assert.Empty(Stale(volumes));

                Click(Get<Control>(page, "rdoEnableKeyLock"));
                Assert.True(system.isLockKeyboard.value);
                Click(Get<Control>(page, "rdoDisableRemoteControl"));
                Assert.False(system.isEnableRemote.value);
                rig.Synced();

                // Admin needs the system password first.
                Control admin = Get<Control>(page, "rdoNormalAdmin");
                TextBox sysPassword = Get<TextBox>(page, "txtSysPassowrd");
                sysPassword.Text = "123456";
                Click(Get<Control>(page, "buttonOK"));
                Assert.False(admin.Enabled);
                sysPassword.Text = system.systemPassword;
                Click(Get<Control>(page, "buttonOK"));
                Assert.True(admin.Enabled);
                Click(admin);
                Assert.Equal(User.Admin, system.currUser);
                rig.Synced();
                Click(Get<Control>(page, "rdoNormalUser"));
                Assert.Equal(User.Normal, system.currUser);
                rig.Synced();

                foreach (var change in new[] { Tuple.Create("changePasswordPanelKeyboardLock", 0x05, "2468"), Tuple.Create("changePasswordPanelSystem", 0x04, "135791") })
                {
                    Control panel = Get<Control>(page, change.Item1);
                    string old = Get<string>(panel, "password");
                    Action<string, string, string> enter = (o, n, c) =>
                    {
                        Get<TextBox>(panel, "txtOld").Text = o;
                        Get<TextBox>(panel, "txtNew").Text = n;
                        Get<TextBox>(panel, "txtConfirm").Text = c;
                        Get<Button>(panel, "btnOK").PerformClick();
                        rig.Pump();
                    };
                    int asked = rig.dialogs.Count;
                    enter(new string('9', old.Length), change.Item3, change.Item3);
                    enter(old, change.Item3, new string('1', old.Length));
                    Assert.Equal(asked + 2, rig.dialogs.Count);
                    Assert.Equal(old, Get<string>(panel, "password"));
                    enter(old, change.Item3, change.Item3);
                    Assert.Equal(change.Item3, Get<string>(panel, "password"));
                    rig.Until(() => rig.device.GetSystem(change.Item2).SequenceEqual(change.Item3.Select(ch => (byte)(ch - '0'))), change.Item1 + " on the device", 3000);
                }
                Assert.Equal("2468", system.keyboardLockPassword);
                Assert.Equal("135791", system.systemPassword);

                Assert.Equal(system.deviceIdCode, Get<TextBox>(page, "txtDeviceID").Text);
            }
        }

        [Fact]
        public void DeviceModesAreSavedCalledAndEncryptedAndBackupsSavedLoadedOpenedAndDeleted()
        {
            using (var rig = new Rig(DeviceModel.K320))
            {
                PanelBase page = Show(rig, PageItem.System);
                Get<TextBox>(page, "txtSysPassowrd").Text = rig.controller.currEffectorModel.system.systemPassword;
                Click(Get<Control>(page, "buttonOK"));
                Click(Get<Control>(page, "rdoNormalAdmin"));
                Control modes = Get<Control>(page, "panelDeviceMode");
                ComboBox list = Get<ComboBox>(modes, "cmbDeviceMode");
                ShortParam p = rig.controller.kxEffectorModel.echo.repeat;
                p.v = 11;
                list.SelectedIndex = 2;
                Get<TextBox>(modes, "txtModeName").Text = "Stage";
                Click(Get<Control>(modes, "btnSaveMode"));
                rig.Until(() => rig.Take<SaveModeCompletedArgs>() != null, "mode saved");
                Assert.Equal("Stage", rig.device.GetModeName(2));
                Assert.Equal("3 - Stage", list.Items[2]);
                p.v = 12;
                rig.Synced();
                list.SelectedIndex = 2;
                Click(Get<Control>(modes, "btnCallMode"));
                Assert.True(rig.Completed(CommProcess.ProModeCallDeviceMode));
                Assert.Equal(11, rig.controller.kxEffectorModel.echo.repeat.v);
                Assert.Equal(2, rig.controller.currEffectorModel.system.deviceModeCallIndex.v);

                Control backups = Get<Control>(page, "panelDataBackupMgt");
                ListView files = Get<ListView>(backups, "listData");
                Get<TextBox>(backups, "txtFileName").Text = "backup1";
                Click(Get<Control>(backups, "btnSave"));
                string path = Path.Combine(new DataBackup(rig.controller.mEffectorModel.currModelType, Program.startupPath).GetModeDir(), "backup1" + DataBackup.BackupFileExtensionName);
                Assert.True(File.Exists(path), path);
                ListViewItem item = files.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "backup1");
                rig.controller.kxEffectorModel.echo.repeat.v = 13;
                item.Selected = true;
                Click(Get<Control>(backups, "btnLoadData"));
                Assert.True(rig.Completed(CommProcess.ProModeUploadData));
                Assert.Equal(11, rig.controller.kxEffectorModel.echo.repeat.v);
                rig.Synced();
                int dialogs = rig.dialogs.Count;
                files.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "backup1").Selected = true;
                Click(Get<Control>(backups, "btnOpenFileLocation"));
                Assert.Equal(dialogs, rig.dialogs.Count);
                Click(Get<Control>(backups, "btnDelete"));
                Assert.False(File.Exists(path));
                Assert.DoesNotContain(files.Items.Cast<ListViewItem>(), i => i.SubItems[2].Text == "backup1");

                // Encrypting uploads the data marked private; the pages lock to the System page.
                Click(Get<Control>(modes, "btnLock"));
                Assert.True(rig.Completed(CommProcess.ProModeUploadData));
                Assert.True(rig.controller.currEffectorModel.dataIsPrivate);
                Assert.False(Bar(rig).Enabled);
                Assert.Equal(PageItem.System, Bar(rig).pageItem);
                rig.Synced();
            }
        }

        [Fact]
        public void AFactoryModeLoadsTheModelsDefaultModeIntoThePagesOfflineAndIntoTheDevice()
        {
            using (var rig = new Rig(DeviceModel.M5Pro, Pattern))
            {
                Control backups = Get<Control>(Show(rig, PageItem.System), "panelDataBackupMgt");
                var fresh = new GARDENIA.Effectors.MX.MXEffectorModel();
                Func<int, List<short>> want = m => GARDENIA.Comm.MXComm.MXCommProtocol.GetNonSystemModuleData((short)m, fresh);
                Action load = () =>
                {
                    Get<ListView>(backups, "listData").Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "Meng-Echo").Selected = true;
                    Click(Get<Control>(backups, "btnLoadData"));
                };
                // Disconnected, the file replaces the program's data and every page shows it.
                Click(Get<Control>(rig.form, "btnConnect"));
                rig.Until(() => !rig.controller.isConnected, "disconnected");
                load();
                Assert.All(Modules(rig), m => Assert.Equal(want(m), Data(rig.controller, m)));
                Assert.Empty(Pages(rig).Values.SelectMany(Stale));

                rig.Connect(DeviceModel.M5Pro, Pattern);
                load();
                Assert.True(rig.Completed(CommProcess.ProModeUploadData));
                foreach (int m in Modules(rig))
                {
                    Assert.Equal(want(m), Data(rig.controller, m));
                    Assert.Equal(want(m), rig.device.GetModule(m).Take(want(m).Count));
                }
            }
        }

        [Fact]
        public void KeysChangeTheVolumesPickEQBandsAndSwitchTheVXPages()
        {
            using (var rig = new Rig(DeviceModel.V5))
            {
                SystemModuleBase system = rig.controller.currEffectorModel.system;
                Control toolbar = Get<Control>(rig.form, "systemControlPanel");
                var volumes = new[] { system.musicVolume, system.micVolume, system.effectVolume };
                short[] start = volumes.Select(v => v.v).ToArray();
                foreach (Keys k in new[] { Keys.Q, Keys.W, Keys.E, Keys.Q }) Key(rig, k);
                Assert.Equal(new[] { start[0] + 2, start[1] + 1, start[2] + 1 }, volumes.Select(v => (int)v.v));
                foreach (Keys k in new[] { Keys.A, Keys.S, Keys.D, Keys.D }) Key(rig, k);
                Assert.Equal(new[] { start[0] + 1, start[1], start[2] - 1 }, volumes.Select(v => (int)v.v));
                Assert.Empty(Stale(toolbar));
                rig.Synced();

                // A held key steps again once 250 ms have passed, however many; typed into the backup
                // name box it changes nothing; Tab opens the mode dialog.
                Call(rig.form, "ProcessDialogKey", Keys.Q);
                typeof(FormProMode).GetField("lastKeydownTimestamp", Any).SetValue(rig.form, DateTime.Now.AddMilliseconds(-1100));
                Call(rig.form, "ProcessDialogKey", Keys.Q);
                Assert.Equal(start[0] + 3, system.musicVolume.v);
                Bar(rig).pageItem = PageItem.System;
                rig.form.Activate();
                TextBox name = Get<TextBox>(Get<Control>(Pages(rig)[PageItem.System], "panelDataBackupMgt"), "txtFileName");
                Assert.True(name.Focus());
                Call(name, "ProcessDialogKey", Keys.W);
                Assert.Equal(start[1], system.micVolume.v);
                int dialogs = rig.dialogs.Count;
                Call(rig.form, "ProcessCmdKey", Message.Create(rig.form.Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero), Keys.Tab);
                Assert.Contains(config.localization["panelSystem.deviceModeMgt.modeName"], rig.dialogs.Skip(dialogs).Single());

                var pages = new[] { Tuple.Create(Keys.X, PageItem.Mic), Tuple.Create(Keys.C, PageItem.Effect), Tuple.Create(Keys.V, PageItem.MainOutput),
                    Tuple.Create(Keys.B, PageItem.Aux1Output), Tuple.Create(Keys.N, PageItem.Aux2Output), Tuple.Create(Keys.M, PageItem.SurOutput), Tuple.Create(Keys.Z, PageItem.Music) };
                foreach (var page in pages)
                {
                    Key(rig, page.Item1);
                    Assert.Equal(page.Item2, Bar(rig).pageItem);
                    Assert.True(Pages(rig)[page.Item2].Visible, page.Item2 + " shown");
                }

                Key(rig, Keys.X);
                EQGroup mic = rig.controller.vxEffectorModel.mic.eqGroup;
                Key(rig, Keys.D3);
                Assert.Equal(2, mic.currEQIndex);
                Key(rig, Keys.Next);
                Assert.Equal(3, mic.currEQIndex);
                Key(rig, Keys.Prior);
                Key(rig, Keys.Prior);
                Assert.Equal(1, mic.currEQIndex);
                Assert.True(All<EQAdjuster>(Pages(rig)[PageItem.Mic]).Single(a => Get<EQ>(a, "eq").index == 1).isActive);
            }
        }
    }
}
