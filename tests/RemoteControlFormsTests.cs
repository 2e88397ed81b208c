using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GARDENIA.Misc;
using GARDENIA.RemoteControl;
using GARDENIA.UI;
using GARDENIA.UI.RemoteControl;
using StandInServers;
using Xunit;

namespace GARDENIA.Tests
{
    // Issue 10: the remote-control forms opened from the main window's menu and driven through their own
    // controls, against the relay stand-in. Loads and edits through the link are RemoteControlLinkTests'.
    [Collection("Config")]
    public class RemoteControlFormsTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // Runs posted work on the test thread through a control of its own, as Application.Run would on the
        // program's UI thread (Mono's WindowsFormsSynchronizationContext posts to whichever thread first used it).
        // tests/UiContext turns AutoInstall off, with which these tests hang under Mono.
        private sealed class FormsContext : SynchronizationContext, IDisposable
        {
            private readonly SynchronizationContext previous = Current;
            private readonly Control target = new Control();

            public FormsContext()
            {
                target.CreateControl();
                Assert.NotEqual(IntPtr.Zero, target.Handle);
                SetSynchronizationContext(this);
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                target.BeginInvoke(d, state);
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                target.Invoke(d, state);
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }

            public void Dispose()
            {
                SetSynchronizationContext(previous);
                target.Dispose();
            }
        }

        private readonly FormsContext ui = new FormsContext();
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

        private static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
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

        private T OpenFromMenu<T>(string item) where T : Form
        {
            Get<ToolStripMenuItem>(main, item).PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<T>().Single(f => f.Owner == main);
        }

        [Fact]
        public void ClosingAFormBeforeTheHandshakeDropsItsLink()
        {
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            RCClient.config.serverPort = ((IPEndPoint)silent.LocalEndpoint).Port;
            var controlled = OpenFromMenu<FormControlledRemotelyByTheOtherParty>("tsmiControlledRemotelyByTheOtherParty");
            Until(silent.Pending, "the form dials the relay");
            using (TcpClient link = silent.AcceptTcpClient())
            {
                controlled.Close();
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

    }
}
