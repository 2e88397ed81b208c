using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GARDENIA.Comm;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Misc;
using GARDENIA.UI;
using StandInServers;
using Xunit;
using static GARDENIA.Tests.TestEnv;

namespace GARDENIA.Tests
{
    // Issues 6 and 8: the main window as Program.Main opens it (MController on a folder, then FormProMode),
    // its menu, dialogs, keys and title bar, driven through the forms' own controls.
    [Collection("Config")]
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Config is a process-wide singleton, so its settings are shared by every test; the
        /// collection attribute keeps tests of that collection from running in parallel with each
        /// other.
        /// </summary>
        private static readonly Config config = Config.GetInstance();
        private static readonly Localization localization = config.localization;
        private readonly List<DeviceServer> devices = new List<DeviceServer>();
        /// <summary>
        /// xUnit builds a new instance for each test, so these three values are the ones in force
        /// when each test starts, and Dispose puts them back afterwards.
        /// </summary>
        private readonly string defaultModel = config.defaultDevcieModel;
        private readonly bool useLastModel = config.useLastConnectedModelWhenStarts;
        private readonly LanguageCode lang = localization.lang;

        /// <summary>
        /// One opened main window with its controller, its UI context and a log of the controller's
        /// bus events, kept for the length of one using block.
        /// </summary>
        private sealed class Window : IDisposable
        {
            public readonly MController controller;
            public readonly FormProMode form;
            public readonly UiContext ui = new UiContext();
            private readonly List<EventBusArgs> events = new List<EventBusArgs>();

            public Window()
            {
                // The handler is attached before the controller and form exist, so an exception
                // thrown while they are built already reaches the UI context.
                Application.ThreadException += ui.OnThreadException;
                controller = new MController(TestEnv.NewFolder());
                // Registered before the form is made, so no event raised during start-up is
                // missed; an automatic connection is one such event.
                controller.controllerEvent.RegisterHandler(OnEvent);
                form = new FormProMode(controller);
                form.Show();
                Pump();
            }

            /// <summary>
            /// The lock guards the list because this handler and the readers in Completed may run
            /// on different threads.
            /// </summary>
            private void OnEvent(object sender, EventBusArgs e)
            {
                lock (events) events.Add(e);
            }

            public void Pump()
            {
                ui.Pump();
            }

            /// <summary>
            /// Polls the condition every 10 ms, processing window messages in between, and fails
            /// the test when the deadline passes; for example, with the default 10000 ms the last
            /// check is about ten seconds after the call. The final Pump runs the work queued by
            /// whatever made the condition true.
            /// </summary>
            public void Until(Func<bool> condition, string what, int ms = 10000)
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

            /// <summary>
            /// Waits up to 20 s for the completion event of the given process and returns its
            /// success flag. The event is removed after it is read, so a second call for the same
            /// process waits for a new completion and does not reuse the old one.
            /// </summary>
            public bool Completed(CommProcess process)
            {
                CommCompletedArgs done = null;
                Until(() =>
                {
                    lock (events) done = events.OfType<CommCompletedArgs>().FirstOrDefault(e => e.commResult.process == process);
                    return done != null;
                }, process.ToString(), 20000);
                lock (events) events.Remove(done);
                return done.commResult.success;
            }

            public T Get<T>(string name)
            {
                return TestEnv.Get<T>(form, name);
            }

            /// <summary>
            /// The handler is removed first, so events raised while the form closes are not logged.
            /// Close and Dispose run only if the form is still alive, because a test may already
            /// have closed it through the title bar.
            /// </summary>
            public void Dispose()
            {
                controller.controllerEvent.RemoveHandler(OnEvent);
                if (!form.IsDisposed)
                {
                    form.Close();
                    form.Dispose();
                }
                Application.ThreadException -= ui.OnThreadException;
                ui.Dispose();
            }
        }

        /// <summary>
        /// The TCP address, port, retries and auto-connect flag set by Device are not part of this
        /// restore.
        /// </summary>
        public void Dispose()
        {
            devices.ForEach(d => d.Stop());
            config.defaultDevcieModel = defaultModel;
            config.useLastConnectedModelWhenStarts = useLastModel;
            localization.lang = lang;
        }

        // A started device stand-in (stopped when the test ends) and the settings pointed at it.
        private DeviceServer Device(DeviceModel model, Action<DeviceServer> prepare = null, bool autoConnect = false)
        {
            var device = new DeviceServer(model, 0);
            prepare?.Invoke(device);
            device.Start();
            devices.Add(device);
            config.connectionMethodIndex = (int)ConnectionMethod.TCP;
            config.tcp_ip = "127.0.0.1";
            config.tcp_port = (ushort)device.Port;
            // One retry keeps a failed connect short.
            config.commRetries = 1;
            config.isAutoConnection = autoConnect;
            return device;
        }

        // A click as the mouse gives it: Click, then MouseClick.
        private static void Click(Control c)
        {
            // Both handlers are called in this order, so code that listens to either event sees
            // the click.
            Call(c, "OnClick", EventArgs.Empty);
            Call(c, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
        }

        // Runs open and returns the form it brings up, modal or not, after act ran on it; then closes it.
        private static Form Opened(Window w, Action open, Action<Form> act = null)
        {
            // The forms open before the call are recorded, so the first visible form not in this
            // set is the one that open brought up. When this is nested, the outer dialog is in the
            // set and the inner call finds the message box.
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Form seen = null;
            Exception failed = null;
            // A WinForms timer ticks on the UI thread, including inside the modal loop that
            // ShowDialog runs. This lets the tick find and close a modal form while open() is
            // still blocked on it.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !before.Contains(x) && x.Visible);
                // The seen check makes only the first tick that finds a form act on it. Stopping
                // the timer before act runs keeps a nested Opened, which pumps messages, from
                // re-entering this handler.
                if (f == null || seen != null) return;
                seen = f;
                timer.Stop();
                // An exception inside the tick would go to the thread-exception handler, not to
                // the test, so it is stored here and rethrown after the form has closed. The
                // finally block closes the form even when act fails, so a modal dialog cannot hang
                // the test.
                try { act?.Invoke(f); }
                catch (Exception x) { failed = x; }
                finally { if (f.Visible) f.Close(); }
            };
            timer.Start();
            open();
            // The form counts as finished only once it has been seen and is no longer visible; for
            // a modal form, open() has returned by then.
            w.Until(() => seen != null && !seen.Visible, "a form opens and closes");
            timer.Dispose();
            if (failed != null) throw failed;
            return seen;
        }

        private static void OpenMenu(Window w)
        {
            Click(w.Get<Title>("title").btnMenu);
            w.Pump();
        }

        private static void Key(Window w, Keys key)
        {
            // The key goes in through the form's dialog-key processing, the same path a real key
            // press takes before it reaches a control.
            Call(w.form, "ProcessDialogKey", key);
        }

        // The settings file, where Config writes it (the test host's base directory has no final separator).
        private static readonly string SettingsFile = AppDomain.CurrentDomain.BaseDirectory + "CyleLin_DSP.xml";

        /// <summary>
        /// Loaded fresh on every call, so each read sees what Config last wrote to disk.
        /// </summary>
        private static XmlElement SavedSettings()
        {
            var doc = new XmlDocument();
            doc.Load(SettingsFile);
            return doc.DocumentElement;
        }

        [Fact]
        public void TheMainWindowOpensWithTheFXPageTitleBarAndMenuAndStaysUp()
        {
            // With no default model and no auto-connect, the window starts without touching a
            // device.
            config.defaultDevcieModel = string.Empty;
            config.isAutoConnection = false;
            using (var w = new Window())
            {
                // The one-second wait lets any failure in start-up or in the first timers show up
                // before the window is checked.
                DateTime end = DateTime.Now.AddSeconds(1);
                w.Until(() => DateTime.Now > end, "a second up");
                Assert.True(w.form.Visible);
                Assert.StartsWith("CyleLin Audio DSP", w.Get<Title>("title").Text);
                Assert.True(w.Get<Control>("fxControlPanel").Visible);
                // The FX page must be a direct child of the form, not only visible through another
                // container.
                Assert.Contains(w.Get<Control>("fxControlPanel"), w.form.Controls.Cast<Control>());
                OpenMenu(w);
                Assert.True(w.Get<ContextMenuStrip>("contextMenuStrip").Visible);
                w.Get<ContextMenuStrip>("contextMenuStrip").Close();
            }
        }

        [Fact]
        public void EachMenuItemOpensItsDialog()
        {
            config.isAutoConnection = false;
            using (var relay = new RelayServer.Instance(0))
            using (var w = new Window())
            {
                relay.Start();
                // The remote-control client is pointed at a local relay, so the menu item that
                // uses it has a server to reach.
                GARDENIA.RemoteControl.RCClient.config.serverIP = "127.0.0.1";
                GARDENIA.RemoteControl.RCClient.config.serverPort = relay.Port;
                var menu = w.Get<ContextMenuStrip>("contextMenuStrip");
                // These three items, and everything below them, are left out of the walk, so only
                // leaf items expected to bring up a form are clicked.
                var skip = new[] { "tsmiDeviceModels", "tsmiLanguage", "tsmiOpenLogFileLocation" };
                var leaves = new List<ToolStripMenuItem>();
                Action<ToolStripItemCollection> walk = null;
                walk = items =>
                {
                    foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>().Where(i => !skip.Contains(i.Name)))
                    {
                        if (item.HasDropDownItems) walk(item.DropDownItems);
                        else leaves.Add(item);
                    }
                };
                walk(menu.Items);
                var opened = new List<string>();
                foreach (ToolStripMenuItem item in leaves)
                {
                    OpenMenu(w);
                    // The menu is reopened before each item, because clicking an item closes the
                    // menu.
                    opened.Add(Opened(w, item.PerformClick).GetType().Name);
                }
                // Every leaf must open a different form type. The Subset check then requires that
                // the four named dialogs are all among the forms that were opened.
                Assert.Equal(leaves.Count, opened.Distinct().Count());
                Assert.Subset(new HashSet<string>(opened), new HashSet<string> { "FormRTAOptions", "FormCommSettings", "FormPreferences", "FormAbout" });
            }
        }

        [Fact]
        public void CommSettingsAreEditedSavedAndUsedOnTheNextConnect()
        {
            DeviceServer device = Device(DeviceModel.K320);
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                int udpPort = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
                using (var w = new Window())
                {
                    // F12 opens the communication settings. All the editing happens inside act,
                    // while the dialog is open.
                    Opened(w, () => Key(w, Keys.F12), f =>
                    {
                        Button restore = f.Controls.OfType<Button>().Single(b => b.Text == localization["formCommSettings.restoreToDefault"]);
                        // Restoring defaults resets Config at once, so the dialog's checks and
                        // text boxes start from the default method and addresses.
                        restore.PerformClick();
                        Assert.Equal(ConnectionMethod.RS232, config.connectionMethod);
                        Assert.Equal(Config.DefTCPIPAddress, Get<TextBox>(f, "txtTcpIP").Text);
                        // The last checked method stays checked, with a message.
                        Assert.Equal("MessageBoxForm", Opened(w, () => Get<CheckBox>(f, "chkRS232").Checked = false).GetType().Name);
                        Assert.True(Get<CheckBox>(f, "chkRS232").Checked);
                        // UDP and TCP are checked before RS232 is cleared, so at least one method
                        // stays checked at every step and no message box appears.
                        Get<CheckBox>(f, "chkUDP").Checked = true;
                        Get<CheckBox>(f, "chkTCP").Checked = true;
                        Get<CheckBox>(f, "chkRS232").Checked = false;
                        Get<RadioButton>(f, "rdoAutoConnectionOn").Checked = true;
                        // Index 2 of the serial-port list is saved as COM3, as the assertions
                        // below check.
                        Get<ComboBox>(f, "cmbSerialPort").SelectedIndex = 2;
                        Get<RadioButton>(f, "rdoSpManualMode").Checked = true;
                        Get<ComboBox>(f, "cmbCommRetries").SelectedIndex = 2;
                        // Port 65536 is one past the ushort range. The valid port entered after it
                        // in the same box is the value expected on disk.
                        foreach (var edit in new[] { Tuple.Create("txtUdpIP", "127.0.0.1"), Tuple.Create("txtUdpPort", udpPort.ToString()),
                            Tuple.Create("txtTcpIP", "127.0.0.1"), Tuple.Create("txtTcpPort", "65536"), Tuple.Create("txtTcpPort", device.Port.ToString()) })
                        {
                            Get<TextBox>(f, edit.Item1).Text = edit.Item2;
                            // The text is committed when the box loses focus, so OnLeave follows
                            // each edit.
                            Call(Get<TextBox>(f, edit.Item1), "OnLeave", EventArgs.Empty);
                        }
                        ((Button)f.CancelButton).PerformClick();
                    });
                }
                // The dialog was left with Cancel, yet the edits are on disk: the settings are
                // saved as they are changed.
                XmlElement saved = SavedSettings();
                Assert.Equal("1", saved["auto_connection"].InnerText);
                XmlElement comm = saved["comm"];
                // The connection method is stored as the integer of the combined flags.
                Assert.Equal(((int)(ConnectionMethod.UDP | ConnectionMethod.TCP)).ToString(), comm["connection_method"].InnerText);
                Assert.Equal("COM3", comm["default_serialPort"].InnerText);
                Assert.Equal("1", comm["sp_manual_mode"].InnerText);
                Assert.Equal("2", comm["comm_retries"].InnerText);
                Assert.Equal("127.0.0.1:" + udpPort, comm["udp"]["ip"].InnerText + ":" + comm["udp"]["port"].InnerText);
                Assert.Equal("127.0.0.1:" + device.Port, comm["tcp"]["ip"].InnerText + ":" + comm["tcp"]["port"].InnerText);

                // The next start connects by itself: the UDP handshake (sent 1 + 2 retries times) goes unanswered, then TCP.
                int handshakes = 0;
                using (var w = new Window())
                {
                    var formComm = w.Get<Form>("formComm");
                    // The field is read again on every poll, because the progress dialog may not
                    // exist yet when the window opens.
                    w.Until(() => (formComm = w.Get<Form>("formComm")) != null && formComm.Visible, "the progress dialog");
                    Assert.True(Get<Control>(formComm, "panelCommProgress").Visible);
                    Assert.Equal(localization["formComm.connectAndLoadData"], formComm.Text);
                    Assert.True(w.Completed(CommProcess.ProModeConnectLoadData));
                    // Every datagram still queued on the socket counts as one handshake attempt;
                    // with retries set to 2, that is three attempts.
                    while (udp.Available > 0)
                    {
                        IPEndPoint from = null;
                        udp.Receive(ref from);
                        handshakes++;
                    }
                    Assert.Equal(3, handshakes);
                    Assert.Contains(device.Port.ToString(), w.controller.connectionInfo);
                    Assert.False(formComm.Visible);
                }
            }
        }

        [Fact]
        public void ThePreferencesChooseTheModelOfTheNextStart()
        {
            config.isAutoConnection = false;
            using (var w = new Window())
            {
                OpenMenu(w);
                // OK saves the chosen model as the default and, as the next assertion shows, turns
                // off reusing the last model.
                Opened(w, w.Get<ToolStripMenuItem>("tsmiPreferences").PerformClick, f =>
                {
                    ComboBox models = Get<ComboBox>(f, "cmbDeviceModel");
                    models.SelectedIndex = models.Items.IndexOf(ProductsConfig.Model_V5_Presentation);
                    ((Button)f.AcceptButton).PerformClick();
                });
            }
            Assert.Equal(ProductsConfig.Model_V5_Presentation, SavedSettings()["default_device_model"].InnerText);
            // SavedSettings reloads the file, so this reads the same write as the line above.
            Assert.Equal("0", SavedSettings()["use_last_device_model_when_starts"].InnerText);
            using (var w = new Window())
            {
                // The next start uses the saved default model, so the V-series navigation bar is
                // shown without a connection.
                Assert.Equal(DeviceModel.V5, w.controller.mEffectorModel.currModel);
                Assert.True(w.Get<Control>("vxNavigationBar").Visible);
                OpenMenu(w);
                // The form is closed without OK, and index 0 still turns on "use the last model"
                // in the saved file.
                Opened(w, w.Get<ToolStripMenuItem>("tsmiPreferences").PerformClick, f => Get<ComboBox>(f, "cmbDeviceModel").SelectedIndex = 0);
            }
            Assert.Equal("1", SavedSettings()["use_last_device_model_when_starts"].InnerText);
            // With the last-model option on, connecting to a K320 must replace the saved default
            // model.
            Device(DeviceModel.K320);
            using (var w = new Window())
            {
                Click(w.Get<Control>("btnConnect"));
                Assert.True(w.Completed(CommProcess.ProModeConnectLoadData));
            }
            Assert.Equal(ProductsConfig.Model_K320_Presentation, SavedSettings()["default_device_model"].InnerText);
            using (var w = new Window())
            {
                Assert.Equal(MEffectorFamily.KX, w.controller.currEffectorFamily);
                Assert.True(w.Get<Control>("kxNavigationBar").Visible);
            }
        }

        /// <summary>
        /// Matches one character in the common CJK ideograph block.
        /// </summary>
        private static readonly Regex Chinese = new Regex(@"[\u4e00-\u9fff]");

        // Every text a control shows (its Text, or the title a panel draws), the window's pages and menu included.
        private static Dictionary<object, string> Texts(Window w, Form dialog = null)
        {
            // Keys are controls, menu items, or a (control, "title") pair, so a panel's drawn
            // title does not overwrite its own Text entry.
            var texts = new Dictionary<object, string>();
            Action<Control> walk = null;
            walk = c =>
            {
                // Text boxes and combo boxes are skipped, because their Text is data and not a
                // label.
                if (!(c is TextBoxBase) && !(c is ComboBox) && !string.IsNullOrEmpty(c.Text)) texts[c] = c.Text;
                // Only a public string property named exactly "title" is read.
                PropertyInfo title = c.GetType().GetProperty("title", typeof(string));
                if (title != null) texts[Tuple.Create(c, "title")] = (string)title.GetValue(c);
                foreach (Control child in c.Controls) walk(child);
            };
            if (dialog != null)
            {
                walk(dialog);
                return texts;
            }
            walk(w.form);
            // The controller's page map includes pages that are not on the form at the moment, so
            // their texts are collected too.
            foreach (Control page in w.Get<Dictionary<PageItem, PanelBase>>("currItem2PanelMap").Values) walk(page);
            Action<ToolStripItemCollection> items = null;
            items = list =>
            {
                foreach (ToolStripItem item in list)
                {
                    texts[item] = item.Text;
                    if (item is ToolStripMenuItem menu) items(menu.DropDownItems);
                }
            };
            items(w.Get<ContextMenuStrip>("contextMenuStrip").Items);
            return texts;
        }

        [Fact]
        public void EnglishAnd中文SwitchEveryTextOfTheWindowPagesAndDialogs()
        {
            Device(DeviceModel.K320);
            using (var w = new Window())
            {
                // Connecting first loads the pages and turns the connect button into a disconnect
                // button, so those texts are also checked after the switch.
                Click(w.Get<Control>("btnConnect"));
                Assert.True(w.Completed(CommProcess.ProModeConnectLoadData));
                OpenMenu(w);
                w.Get<ToolStripMenuItem>("tsmizh_CN").PerformClick();
                w.Pump();
                Dictionary<object, string> chinese = Texts(w);
                var dialogs = new Func<Form>[] { () => new FormCommSettings(), () => new FormPreferences(), () => new FormAbout() };
                // Each dialog is created fresh and disposed, so its texts come from its own
                // construction under the current language.
                var chineseDialogs = dialogs.Select(d => { using (Form f = d()) return Texts(w, f).Values.ToList(); }).ToList();

                OpenMenu(w);
                w.Get<ToolStripMenuItem>("tsmien_US").PerformClick();
                w.Pump();
                var english = Texts(w);
                // The language menu and the Chinese-language item are the only entries allowed to
                // keep Chinese text in English mode.
                string left = string.Join(", ", english.Where(t => Chinese.IsMatch(t.Value) && t.Key != w.Get<ToolStripMenuItem>("tsmiLanguage")
                    && t.Key != w.Get<ToolStripMenuItem>("tsmizh_CN")).Select(t => t.Value));
                Assert.True(left.Length == 0, "left in Chinese: " + left);
                foreach (var d in dialogs)
                {
                    using (Form f = d())
                    {
                        Assert.DoesNotContain(Texts(w, f).Values, t => Chinese.IsMatch(t));
                    }
                }
                Assert.Equal(localization["buttonConnection.disconnect"], w.Get<Control>("btnConnect").Text);

                OpenMenu(w);
                w.Get<ToolStripMenuItem>("tsmizh_CN").PerformClick();
                w.Pump();
                var back = Texts(w);
                // Indexing back by every key also requires that each control and menu item seen in
                // Chinese still exists after the round trip; a missing key throws.
                string changed = string.Join(", ", chinese.Where(t => back[t.Key] != t.Value).Select(t => t.Value + " -> " + back[t.Key]));
                Assert.True(changed.Length == 0, "not restored: " + changed);
                // The dialog texts are compared as ordered lists, so the order of controls counts
                // as well.
                Assert.Equal(chineseDialogs, dialogs.Select(d => { using (Form f = d()) return Texts(w, f).Values.ToList(); }).ToList());
                Assert.Equal("通讯设置", w.Get<ToolStripMenuItem>("tsmiCommSettings").Text);
            }
        }

        [Fact]
        public void EscShowsTheMaskAndAKeyLockedDeviceRefusesAWrongPassword()
        {
            Device(DeviceModel.K320, d => { d.SetSystemValue(0x0D, 1); d.SetSystem(0x05, 1, 2, 3, 4); });
            using (var w = new Window())
            {
                // Activation and focus are set first, so the command-key path below runs as it
                // would on a focused window.
                w.form.Activate();
                w.form.Focus();
                w.Pump();
                var esc = Message.Create(w.form.Handle, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
                Form mask = Opened(w, () => Call(w.form, "ProcessCmdKey", esc, Keys.Escape));
                Assert.IsType<FormMask>(mask);
                // The mask must cover exactly the window's bounds.
                Assert.Equal(w.form.Bounds, mask.Bounds);

                Click(w.Get<Control>("btnConnect"));
                var formComm = w.Get<Form>("formComm");
                // The progress dialog is already visible right after the click, before the
                // connection has finished.
                Assert.True(formComm.Visible && Get<Control>(formComm, "panelCommProgress").Visible);
                Assert.True(w.Completed(CommProcess.ProModeConnectLoadData));
                // On a key-locked device the dialog stays up and switches to the password panel,
                // and the System page is shown with navigation disabled.
                w.Until(() => Get<Control>(formComm, "panelDeviceIsLocked").Visible, "the password panel");
                Assert.Equal(PageItem.System, w.Get<NavigationBarBase>("navigationBar").pageItem);
                Assert.False(w.Get<NavigationBarBase>("navigationBar").Enabled);

                TextBox password = Get<TextBox>(formComm, "txtPassword");
                password.Text = "9999";
                // A wrong password shows a message box and leaves both the panel and the disabled
                // navigation as they were.
                Assert.Equal("MessageBoxForm", Opened(w, () => Click(Get<Control>(formComm, "btnConfirm"))).GetType().Name);
                Assert.True(formComm.Visible && Get<Control>(formComm, "panelDeviceIsLocked").Visible);
                Assert.False(w.Get<NavigationBarBase>("navigationBar").Enabled);
                password.Text = "1234";
                // The right password hides the dialog and enables navigation again.
                Click(Get<Control>(formComm, "btnConfirm"));
                w.Pump();
                Assert.False(formComm.Visible);
                Assert.True(w.Get<NavigationBarBase>("navigationBar").Enabled);
            }
        }

        [Fact]
        public void TheSuperUserGestureShowsTheRequestCodeAndRefusesAWrongPermissionCode()
        {
            // Music, mic and effect volumes with their start and max volumes one below and one above.
            Device(DeviceModel.K320, d =>
            {
                foreach (var v in new[] { new[] { 0x20, 76 }, new[] { 0x06, 75 }, new[] { 0x07, 77 }, new[] { 0x21, 77 }, new[] { 0x08, 76 },
                    new[] { 0x09, 78 }, new[] { 0x22, 7 }, new[] { 0x0A, 6 }, new[] { 0x0B, 8 } })
                {
                    d.SetSystemValue(v[0], (short)v[1]);
                }
            });
            using (var w = new Window())
            {
                Click(w.Get<Control>("btnConnect"));
                Assert.True(w.Completed(CommProcess.ProModeConnectLoadData));
                // The gesture is checked on the System page, because the password boxes it reads
                // are on that page's panels.
                w.Get<NavigationBarBase>("navigationBar").pageItem = PageItem.System;
                w.Pump();
                var gesture = new KeyEventArgs(Keys.F7 | Keys.Shift | Keys.Control | Keys.Alt);
                int forms = Application.OpenForms.Count;
                Call(w.form, "OnKeyDown", gesture);
                w.Pump();
                // With the password boxes empty, the gesture opens no form.
                Assert.Equal(forms, Application.OpenForms.Count);

                // The super-user password: the date in the key-lock panel, the time in the system panel.
                SystemPanel system = w.Get<SystemPanel>("mSystemPanel");
                Form dialog = Opened(w, () =>
                {
                    // The date and time must still match when the key arrives. If fewer than 200
                    // ms are left in the current second, the 250 ms sleep moves past the next
                    // second change; for example, at .850 the values are written at about .100.
                    if (DateTime.Now.Millisecond > 800) Thread.Sleep(250);
                    Get<TextBox>(Get<Control>(system, "changePasswordPanelKeyboardLock"), "txtOld").Text = DateTime.Now.ToString("MMdd");
                    Get<TextBox>(Get<Control>(system, "changePasswordPanelSystem"), "txtOld").Text = DateTime.Now.ToString("HHmmss");
                    Call(w.form, "OnKeyDown", gesture);
                }, f =>
                {
                    TextBox request = Get<TextBox>(f, "txtRequestCode");
                    // The request code is exactly 32 uppercase hexadecimal characters.
                    Assert.Matches("^[0-9A-F]{32}$", request.Text);
                    // A code of zeros with the same length as the request code must be refused
                    // with a message box, and the dialog must stay open.
                    Get<TextBox>(f, "txtPermissionCode").Text = new string('0', request.TextLength);
                    Assert.Equal("MessageBoxForm", Opened(w, () => Click(Get<Control>(f, "btnPermission"))).GetType().Name);
                    Assert.True(f.Visible);
                });
                Assert.IsType<FormSuperUserPermission>(dialog);
                Assert.False(w.controller.isSuperUserMode);
            }
        }

        [Fact]
        public void TheTitleBarDragsMinimisesMaximisesAndClosesTheWindow()
        {
            DeviceServer device = Device(DeviceModel.K320);
            using (var w = new Window())
            {
                Click(w.Get<Control>("btnConnect"));
                Assert.True(w.Completed(CommProcess.ProModeConnectLoadData));
                Title title = w.Get<Title>("title");
                Point start = w.form.Location;
                // The cursor starts 300 px right and 10 px down from the window corner and moves
                // by (40, 20), so the window must move by the same offset.
                Cursor.Position = new Point(start.X + 300, start.Y + 10);
                Call(title, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 300, 10, 0));
                Cursor.Position = new Point(start.X + 340, start.Y + 30);
                Call(w.form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                Call(w.form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(new Point(start.X + 40, start.Y + 20), w.form.Location);

                // The state the form asks of the window manager (Xvfb has none to carry it out).
                Func<FormWindowState> state = () => Get<FormWindowState>(w.form, "window_state");
                Click(Get<Control>(title, "btnMin"));
                Assert.Equal(FormWindowState.Minimized, state());
                // The state is reset by hand between the two buttons, so the maximise button
                // starts from normal.
                w.form.WindowState = FormWindowState.Normal;
                Click(Get<Control>(title, "btnMax"));
                Assert.Equal(FormWindowState.Maximized, state());
                // Maximising caps the form at the working area of its screen.
                Assert.Equal(Screen.FromControl(w.form).WorkingArea.Size, w.form.MaximumSize);

                // The settings file is deleted before closing, so the assertion below proves that
                // closing writes it again.
                File.Delete(SettingsFile);
                Click(Get<Control>(title, "btnClose"));
                w.Pump();
                Assert.True(w.form.IsDisposed);
                Assert.True(File.Exists(SettingsFile));
                Assert.Equal(CommState.Disconnected, w.controller.commState);
                w.Until(() => device.ClientCount == 0, "the link stops");
            }
        }
    }
}
