using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GARDENIA.Comm;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Misc;
using GARDENIA.RemoteControl;
using StandInServers;
using Xunit;
using static GARDENIA.Tests.TestEnv;

namespace GARDENIA.Tests
{
    // One program controls another's device through the relay stand-in, each through RCClientEngine as
    // MController holds it; the remote-control forms' steps are taken here without the forms.
    [Collection("Config")]
    public class RemoteControlLinkTests
    {
        private static readonly Localization text = Config.GetInstance().localization;

        // A relay and a device stand-in on free loopback ports; a controlling MController with no device and a
        // controlled one whose comm settings point at the device, each connected to the relay as its form does.
        private sealed class Stand : IDisposable
        {
            public readonly RelayServer.Instance relay = new RelayServer.Instance(0);
            public readonly DeviceServer device = new DeviceServer(DeviceModel.K320, 0);
            public readonly MController controller, controlled;
            public readonly LocalClient local;
            public readonly RemoteClient remote;
            public readonly Recorder localEvents, remoteEvents;

            public Stand()
            {
                relay.Start();
                device.Start();
                Config config = Config.GetInstance();
                RCClient.config.serverIP = "127.0.0.1";
                RCClient.config.serverPort = relay.Port;
                config.connectionMethodIndex = (int)ConnectionMethod.TCP;
                config.tcp_ip = "127.0.0.1";
                config.tcp_port = (ushort)device.Port;
                config.commRetries = 1;
                controller = new MController(TestEnv.NewFolder());
                controlled = new MController(TestEnv.NewFolder());
                local = controller.rcClientEngine.localClient;
                remote = controlled.rcClientEngine.remoteClient;
                localEvents = new Recorder(controller.rcLocalEvent);
                remoteEvents = new Recorder(remote.eventBus);
                foreach (RCClient client in new RCClient[] { local, remote })
                {
                    client.eventBus.NotifyObeserver(new RCOperationStatusChangedArgs(true));
                    client.ConnectToServer();
                }
                Assert.True(localEvents.Wait<RCHandshakeCompletedArgs>().success);
                Assert.True(remoteEvents.Wait<RCHandshakeCompletedArgs>().success);
            }

            // FormControlTheOtherParty's connect button.
            public RCLcConnectToRcToLcRespArgs Ask(uint id, uint code)
            {
                local.ConnectToRemoteClient(id, code);
                return localEvents.Wait<RCLcConnectToRcToLcRespArgs>();
            }

            public void Pair()
            {
                Assert.True(Ask(remote.clientId, uint.Parse(remote.VCode)).success);
                remoteEvents.Wait<RCConnectionStatusChangedArgs>(e => e.isConnected);
            }

            public bool Completed(CommProcess process)
            {
                return localEvents.Wait<CommCompletedArgs>(e => e.commResult.process == process).commResult.success;
            }

            // As the forms close; the controlled side first, so that its device link is closed by this thread
            // alone and not at the same time by the relay's news of the controller leaving.
            public void Dispose()
            {
                foreach (RCClient client in new RCClient[] { remote, local })
                {
                    if (client.Connected)
                        client.DisconnectFromServer();
                    client.eventBus.NotifyObeserver(new RCOperationStatusChangedArgs(false));
                }
                controller.StopService();
                controlled.StopService();
                relay.Stop();
                device.Stop();
            }
        }

        [Fact]
        public void BothClientsGetDistinctIdsAndTheControlledSideItsCode()
        {
            using (var s = new Stand())
            {
                Assert.Matches("^[0-9]{6}$", s.local.ClientIdCode);
                Assert.Matches("^[0-9]{6}$", s.remote.ClientIdCode);
                Assert.NotEqual(s.local.clientId, s.remote.clientId);
                Assert.Matches("^[0-9]{4}$", s.remote.VCode);
                Assert.Equal("127.0.0.1", s.remote.ipAddress);
            }
        }

        [Fact]
        public void TheRightCodePairsBothSidesWithTheirModesOn()
        {
            using (var s = new Stand())
            {
                s.Pair();
                Assert.True(s.local.rcConnected && s.remote.rcConnected);
                Assert.True(s.controller.rcClientEngine.localRCModeIsOn);
                Assert.True(s.controlled.rcClientEngine.remoteRCModeIsOn);
                Assert.Equal(s.local.ClientIdCode, s.remote.sourceIDCode);
                Assert.Equal(s.remote.ClientIdCode, s.local.targetIDCode);
                Assert.Contains(s.remote.ClientIdCode, s.controller.RmoteControlMessage);
            }
        }

        [Fact]
        public void EachRefusalComesBackWithItsStatus()
        {
            using (var s = new Stand())
            {
                uint code = uint.Parse(s.remote.VCode);
                s.remote.allowToBeControlled = false;
                Assert.Equal(text["remoteControl.connectResponse.notAllowedToBeControlled"], s.Ask(s.remote.clientId, code).message);
                s.remote.allowToBeControlled = true;
                Assert.Equal(text["remoteControl.connectResponse.verificationCodeError"], s.Ask(s.remote.clientId, (code + 1) % 10000).message);
                s.remote.DisconnectFromServer();
                Until(() => s.relay.ClientCount == 1, "the relay lets the controlled side go");
                RCLcConnectToRcToLcRespArgs offline = s.Ask(s.remote.clientId, code);
                Assert.False(offline.success);
                Assert.Equal(text["remoteControl.connectResponse.targetNotOnline"], offline.message);
                Assert.False(s.local.rcConnected);
            }
        }

        [Fact]
        public void TheControllerLoadsEditsCallsAndUploadsThroughTheLink()
        {
            using (var s = new Stand())
            {
                MController c = s.controller;
                ShortParam p = TestEnv.NewController(DeviceModel.K320).kxEffectorModel.echo.repeat;
                s.device.SetModuleValue(p.moduleIndex, p.addr, 7);
                s.Pair();
                c.AsyncProModeConnectAndLoadData();
                Assert.True(s.Completed(CommProcess.ProModeConnectLoadData));
                Assert.Equal(DeviceModel.K320, c.mEffectorModel.currModel);
                Assert.Equal(7, c.kxEffectorModel.echo.repeat.v);

                c.kxEffectorModel.echo.repeat.v = 9;
                Until(() => s.device.GetModuleValue(p.moduleIndex, p.addr) == 9, "edit reaches the device");

                c.AsyncProModeCallDeviceMode(2);
                Assert.True(s.Completed(CommProcess.ProModeCallDeviceMode));
                Assert.Equal(2, s.device.GetSystemValue(0x02));
                Assert.Equal(2, c.currEffectorModel.system.deviceModeCallIndex.v);

                c.kxEffectorModel.echo.repeat.initV = 13;
                c.UpdateToBeUploadedData(c.currEffectorModel);
                c.AsyncProModeUploadData2Device();
                Assert.True(s.Completed(CommProcess.ProModeUploadData));
                Assert.Equal(13, s.device.GetModuleValue(p.moduleIndex, p.addr));

                var modes = new List<MDeviceMode> { new MDeviceMode(c.currEffectorModel, "Stage"), new MDeviceMode(c.currEffectorModel, "Hall") };
                c.AsyncEasyModeUploadMultiPresetData(modes);
                Assert.True(s.Completed(CommProcess.EasyModeUploadMultiModeData), "multi-preset upload");
                Assert.Equal("Stage", s.device.GetModeName(0));
                Assert.Equal("Hall", s.device.GetModeName(1));
            }
        }

        [Fact]
        public void ADisconnectFromEitherSideEndsTheSessionAndALostRelayIsNoticed()
        {
            using (var s = new Stand())
            {
                s.Pair();
                s.controller.AsyncProModeConnectAndLoadData();
                Assert.True(s.Completed(CommProcess.ProModeConnectLoadData));
                Assert.True(s.controller.isConnected);
                Assert.True(s.controlled.isConnected, "the controlled side's state follows its device link");
                s.local.DisconnectFromRemoteClient();
                s.remoteEvents.Wait<RCDisconnectedFromRcArgs>();
                Assert.False(s.local.rcConnected || s.remote.rcConnected);
                Assert.False(s.controller.isConnected);
                Until(() => s.device.ClientCount == 0, "the controlled side lets the device go");
                Until(() => !s.controlled.isConnected, "the controlled side's Connect button connects again");

                s.Pair();
                s.remote.DisconnectFromRemoteClient();
                s.localEvents.Wait<RCDisconnectedFromRcArgs>();
                Assert.False(s.local.rcConnected || s.remote.rcConnected);

                s.Pair();
                s.relay.Stop();
                Assert.True(s.localEvents.Wait<RCDisconnectedFromServerArgs>().rcConnected);
                Assert.True(s.remoteEvents.Wait<RCDisconnectedFromServerArgs>().rcConnected);
                Assert.False(s.local.Connected || s.remote.Connected);
            }
        }
    }
}
