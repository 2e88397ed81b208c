using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using GARDENIA.Misc;
using GARDENIA.RemoteControl;
using GARDENIA.UI;
using GARDENIA.UI.RemoteControl;
using StandInServers;
using Xunit;
using static GARDENIA.Tests.TestEnv;

namespace GARDENIA.Tests
{
    // The remote-control forms opened from the main window's menu and driven through their own
    // controls, against the relay stand-in. Loads and edits through the link are RemoteControlLinkTests'.
    [Collection("Config")]
    public class RemoteControlFormsTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private readonly UiContext ui = new UiContext();
        private readonly RelayServer.Instance relay = new RelayServer.Instance(0);
        private readonly MController controller;
        private readonly FormProMode main;

        // The relay is started and the settings pointed at it; the main window opens as Program.Main opens it.
        public RemoteControlFormsTests()
        {
            relay.Start();
            Config config = Config.GetInstance();
            config.isAutoConnection = false;
            RCClient.config.serverIP = "127.0.0.1";
            RCClient.config.serverPort = relay.Port;
            controller = new MController(TestEnv.NewFolder());
            main = new FormProMode(controller);
            main.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            main.Close();
            main.Dispose();
            ui.Dispose();
            relay.Stop();
        }

        // Raises a control's Click or MouseClick as the designer wires it.
        private static void Click(Control control, bool mouse = false)
        {
            if (mouse)
                typeof(Control).GetMethod("OnMouseClick", Any).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            else
                typeof(Control).GetMethod("OnClick", Any).Invoke(control, new object[] { EventArgs.Empty });
        }

        private static void Until(Func<bool> condition, string what, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out: " + what);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // xunit puts its own context in place while a test runs; forms opened then are given the UI thread's.
        private T OpenFromMenu<T>(string item) where T : Form
        {
            SynchronizationContext.SetSynchronizationContext(ui);
            Get<ToolStripMenuItem>(main, item).PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<T>().Single(f => f.Owner == main);
        }

        // Once a modal form of type T shows, runs body on it (a user at the dialog) until body takes one.
        private static void OnDialog<T>(Func<T, bool> body) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                timer.Stop(); // a body that pumps messages is not entered again
                if (Application.OpenForms.OfType<T>().ToList().Any(body))
                    timer.Dispose();
                else
                    timer.Start();
            };
            timer.Start();
        }

        // Opens the modal form of type T from the menu, runs body on it, then closes it; body's failure is the test's.
        private void InDialogFromMenu<T>(string item, Action<T> body) where T : Form
        {
            Exception failed = null;
            OnDialog<T>(form =>
            {
                try { body(form); }
                catch (Exception e) { failed = e; }
                form.Close();
                return true;
            });
            SynchronizationContext.SetSynchronizationContext(ui);
            Get<ToolStripMenuItem>(main, item).PerformClick();
            if (failed != null)
                ExceptionDispatchInfo.Capture(failed).Throw();
        }

        [Fact]
        public void TheMenuOpensBothFormsAndTheGearSetsRestoresAndSavesTheRelayAddress()
        {
            var control = OpenFromMenu<FormControlTheOtherParty>("tsmiControlTheOtherParty");
            Assert.True(controller.rcClientEngine.localRCModeIsOn);
            Until(() => Get<gtCheckBox>(control, "chkRCConnect").Enabled, "handshake with the relay");

            string restoredIP = null, restoredPort = null;
            RCClient.config.serverPort = 1;
            OnDialog<FormRCSettings>(settings =>
            {
                Click(Get<gtButton>(settings, "btnRestoreToDefault"));
                restoredIP = Get<TextBox>(settings, "txtIPAddress").Text;
                restoredPort = Get<TextBox>(settings, "txtPort").Text;
                Get<TextBox>(settings, "txtIPAddress").Text = "127.0.0.1";
                Get<TextBox>(settings, "txtPort").Text = relay.Port.ToString();
                Click(Get<gtButton>(settings, "btnClose"));
                return true;
            });
            Click(Get<gtButton>(Get<NetworkConnectionStatus>(control, "networkConnectionStatus"), "btnSettings"));
            Assert.Equal(RCConfig.defServerIP, restoredIP);
            Assert.Equal(RCConfig.defServerPort.ToString(), restoredPort);
            Assert.Equal("127.0.0.1", RCClient.config.serverIP);
            Assert.Equal(relay.Port, RCClient.config.serverPort);
            string saved = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "CyleLin_DSP.xml");
            Assert.Contains("<rc_server_ip>127.0.0.1</rc_server_ip>", saved);
            Assert.Contains("<rc_server_port>" + relay.Port + "</rc_server_port>", saved);

            control.Close();
            Assert.False(controller.rcClientEngine.localRCModeIsOn);
            Assert.False(controller.rcClientEngine.localClient.Connected);
            InDialogFromMenu<FormControlledRemotelyByTheOtherParty>("tsmiControlledRemotelyByTheOtherParty", controlled =>
            {
                // Offered for control, the program's comm serves the controller: its own window starts no connect.
                Assert.True(controlled.Modal);
                Assert.True(controller.rcClientEngine.remoteRCModeIsOn);
                Until(() => Get<TextBox>(controlled, "txtLocalIdCode").Text == controller.rcClientEngine.remoteClient.ClientIdCode, "the local ID shown");
            });
            Assert.False(controller.rcClientEngine.remoteRCModeIsOn);
            Until(() => relay.ClientCount == 0, "no client left at the relay");
        }

        [Fact]
        public void ClosingAFormBeforeTheHandshakeDropsItsLink()
        {
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            RCClient.config.serverPort = ((IPEndPoint)silent.LocalEndpoint).Port;
            TcpClient link = null;
            InDialogFromMenu<FormControlledRemotelyByTheOtherParty>("tsmiControlledRemotelyByTheOtherParty", controlled =>
            {
                Until(silent.Pending, "the form dials the relay");
                link = silent.AcceptTcpClient();
            });
            using (link)
            {
                link.ReceiveTimeout = 2000; // well before the 5 s handshake timeout would close it anyway
                var rest = new byte[256];
                while (link.GetStream().Read(rest, 0, rest.Length) > 0)
                {
                    // the handshake request it sent; then the end of the stream
                }
                Assert.False(controller.rcClientEngine.remoteClient.Connected);
            }
            silent.Stop();
        }

        [Fact]
        public void TheFormsLinkTwoProgramsAndEitherSideEndsIt()
        {
            SynchronizationContext.SetSynchronizationContext(ui);
            var other = new MController(TestEnv.NewFolder());
            var controlled = new FormControlledRemotelyByTheOtherParty(other.rcClientEngine.remoteClient);
            controlled.Show();
            var control = OpenFromMenu<FormControlTheOtherParty>("tsmiControlTheOtherParty");
            var connect = Get<gtCheckBox>(control, "chkRCConnect");
            var disconnect = Get<gtCheckBox>(controlled, "chkDisconnect");
            string told = null;
            Action pair = () =>
            {
                Until(() => connect.Enabled && Get<TextBox>(controlled, "txtLocalIdCode").Text != RCClient.unknownIdCode, "both sides at the relay");
                Get<TextBox>(control, "txtRemoteIdCode").Text = Get<TextBox>(controlled, "txtLocalIdCode").Text;
                Get<TextBox>(control, "txtRemoteVCode").Text = Get<TextBox>(controlled, "txtLocalVCode").Text;
                Click(connect);
                Until(() => connect.isChecked && disconnect.Enabled, "the link");
            };

            pair();
            Until(() => main.Text.Contains("ID:" + other.rcClientEngine.remoteClient.ClientIdCode), "the title shows the link");
            OnDialog<Form>(box =>
            {
                if (box.GetType().Name != "MessageBoxForm")
                    return false;
                told = box.Text;
                box.Close();
                return true;
            });
            Click(disconnect, true);
            Until(() => told != null && !connect.isChecked && connect.Enabled, "the controller told of the end");
            Assert.False(controller.rcClientEngine.localClient.rcConnected);

            pair();
            Click(connect);
            Until(() => !other.rcClientEngine.remoteClient.rcConnected && !disconnect.Enabled && !main.Text.Contains("ID:"), "the controlled side freed");

            controlled.Close();
            control.Close();
            Until(() => relay.ClientCount == 0, "both forms leave the relay");
            other.StopService();
        }
    }
}
