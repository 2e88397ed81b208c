using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GARDENIA.Comm;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Misc;
using StandInServers;
using Xunit;
using static GARDENIA.Tests.TestEnv;

namespace GARDENIA.Tests
{
    // Config and DSPHelper's sample rate are process-wide: tests that point the program at a link or
    // switch families join this collection, which runs alone.
    [CollectionDefinition("Config", DisableParallelization = true)]
    public class ConfigCollection { }

    // Each test starts its own device stand-in on a free loopback port and drives MController as FormProMode does.
    [Collection("Config")]
    public class DeviceTests
    {
        private sealed class Link : IDisposable
        {
            public readonly DeviceServer device;
            public readonly MController controller;
            private readonly Recorder events;

            public Link(DeviceServer device_)
            {
                device = device_;
                Config config = Config.GetInstance();
                config.connectionMethodIndex = (int)ConnectionMethod.TCP;
                config.tcp_ip = "127.0.0.1";
                config.tcp_port = (ushort)(device == null ? FreePort() : device.Port);
                config.commRetries = 1;
                controller = new MController(TestEnv.NewFolder());
                events = new Recorder(controller.controllerEvent);
            }

            public T Wait<T>(Func<T, bool> match = null, int ms = 10000) where T : EventBusArgs
            {
                return events.Wait(match, ms);
            }

            public bool Completed(CommProcess process)
            {
                return Wait<CommCompletedArgs>(e => e.commResult.process == process).commResult.success;
            }

            public void Dispose()
            {
                controller.StopService();
                device?.Stop();
            }
        }

        private static int FreePort()
        {
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // Starts a stand-in for the model (prepared before it listens) and connects a new controller to it.
        private static Link Connect(DeviceModel model, Action<DeviceServer> prepare = null)
        {
            var device = new DeviceServer(model, 0);
            prepare?.Invoke(device);
            device.Start();
            return Connect(device);
        }

        private static Link Connect(DeviceServer device)
        {
            var link = new Link(device);
            link.controller.AsyncProModeConnectAndLoadData();
            Assert.True(link.Completed(CommProcess.ProModeConnectLoadData), "connect to " + device.model);
            return link;
        }

        // The first module with an EQ and its second band, with the graphic built as the EQ panel has it.
        private static EQ Band(MController c, out ModuleBase module)
        {
            c.currEffectorModel.InitFreqRespAndEQGraphic();
            module = c.currEffectorModel.nonSystemModules.First(m => m.eqGroup != null);
            return module.eqGroup.eqList[1];
        }

        // A plain parameter of each family: the extended-function volume on FX, the echo repeat elsewhere.
        private static ShortParam Param(MController c)
        {
            switch (c.currEffectorFamily)
            {
                case MEffectorFamily.FX: return c.fxEffectorModel.extendedMoudle.volume;
                case MEffectorFamily.KX: return c.kxEffectorModel.echo.repeat;
                case MEffectorFamily.VX: return c.vxEffectorModel.echo.repeat;
                default: return c.mxEffectorModel.echo.repeat;
            }
        }

        // FX (K19), KX, VX and MX.
        public static readonly TheoryData<DeviceModel> Models = new TheoryData<DeviceModel> { DeviceModel.K19, DeviceModel.K320, DeviceModel.V5, DeviceModel.M5Pro };

        [Theory, MemberData(nameof(Models))]
        public void ConnectingLoadsTheModelFamilyAndValuesOfTheDevice(DeviceModel model)
        {
            ShortParam p = Param(TestEnv.NewController(model));
            using (Link link = Connect(model, d => { d.SetModuleValue(p.moduleIndex, p.addr, 7); d.SetSystemValue(0x02, 1); d.SetSystem(0x71, 3, 0, 2, 1); }))
            {
                MController c = link.controller;
                Assert.Equal(CommState.Connected, c.commState);
                Assert.Equal(model, c.mEffectorModel.currModel);
                Assert.Equal(ProductsConfig.EffectorModelToFamily(model), c.currEffectorFamily);
                Assert.Equal(7, Param(c).v);
                Assert.Equal(1, c.currEffectorModel.system.deviceModeCallIndex.v);
                Assert.Equal(c.isSupportLoadDeviceFirmwareVersion ? "1.2.3" : "", c.currEffectorModel.system.firmwareVersion);
            }
        }

        [Theory, MemberData(nameof(Models))]
        public void AParameterEditAndAnEQEditReachTheDevice(DeviceModel model)
        {
            using (Link link = Connect(model))
            {
                MController c = link.controller;
                EQ eq = Band(c, out ModuleBase module);
                eq.gainIndex = (short)(EQ.defGainIndex + 30);
                module.UpdateEQFromControlPanel(eq);
                ShortParam p = Param(c);
                p.v = 9;
                // The queue sends in order, so once the parameter is stored the EQ frame before it is too.
                Until(() => link.device.GetModuleValue(p.moduleIndex, p.addr) == 9, "parameter stored");

                using (Link again = Connect(link.device))
                {
                    Assert.Equal(eq.gainIndex, Band(again.controller, out _).gainIndex);
                    Assert.Equal(9, Param(again.controller).v);
                }
            }
        }

        [Theory, MemberData(nameof(Models))]
        public void ADeviceModeSavedWithANameIsCalledBack(DeviceModel model)
        {
            using (Link link = Connect(model))
            {
                MController c = link.controller;
                ShortParam p = Param(c);
                p.v = 11;
                c.currEffectorModel.system.SaveDeviceMode(1, "Stage");
                link.Wait<SaveModeCompletedArgs>();
                Assert.Equal("Stage", link.device.GetModeName(1));
                p.v = 12;
                Until(() => link.device.GetModuleValue(p.moduleIndex, p.addr) == 12, "parameter stored");

                c.AsyncProModeCallDeviceMode(1);
                Assert.True(link.Completed(CommProcess.ProModeCallDeviceMode));
                Assert.Equal(CommState.Connected, c.commState);
                Assert.Equal(1, link.device.GetSystemValue(0x02));
                Assert.Equal(11, Param(c).v);
                Assert.Equal(1, c.currEffectorModel.system.deviceModeCallIndex.v);

                using (Link again = Connect(link.device))
                {
                    Assert.Equal("Stage", again.controller.currEffectorModel.system.deviceModeList[1]);
                }
            }
        }

        [Theory, MemberData(nameof(Models))]
        public void UploadedDataIsHeldByTheDeviceAndReloads(DeviceModel model)
        {
            using (Link link = Connect(model))
            {
                MController c = link.controller;
                Param(c).initV = 13;    // silent: only the upload carries them
                Band(c, out _).gainIndex = (short)(EQ.defGainIndex - 20);

                c.UpdateToBeUploadedData(c.currEffectorModel);
                c.AsyncProModeUploadData2Device();
                Assert.True(link.Completed(CommProcess.ProModeUploadData));
                Assert.Equal(CommState.Connected, c.commState);
                Assert.Equal(13, link.device.GetModuleValue(Param(c).moduleIndex, Param(c).addr));

                using (Link again = Connect(link.device))
                {
                    Assert.Equal(13, Param(again.controller).v);
                    Assert.Equal(EQ.defGainIndex - 20, Band(again.controller, out _).gainIndex);
                }
            }
        }

        // An edit that fails while an upload waits for the queue ends the link, and the upload gives up.
        [Fact]
        public void AnUploadBehindAFailedEditGivesUp()
        {
            using (Link link = Connect(DeviceModel.K320))
            {
                MController c = link.controller;
                link.device.Stop();
                c.kxEffectorModel.echo.repeat.v = 3;
                c.kxEffectorModel.echo.delayTime.v = 4;
                c.UpdateToBeUploadedData(c.currEffectorModel);
                c.AsyncProModeUploadData2Device();
                Assert.False(link.Wait<CommCompletedArgs>(e => e.commResult.process == CommProcess.ProModeUploadData, 20000).commResult.success);
                Assert.Equal(CommState.Disconnected, c.commState);
            }
        }

        [Fact]
        public void KXStatusCarriesTheDeviceMeters()
        {
            using (Link link = Connect(DeviceModel.K320, d => { d.SetStatusWord(0, BitConverter.GetBytes(0x40000000u)); d.SetStatusWord(17, BitConverter.GetBytes(0x20000000u)); }))
            {
                link.controller.ReadSystemSatatus();
                DeviceStatus status = link.Wait<DeviceStatusLoadedArgs>().deviceStatus;
                Assert.InRange(status.ouputLimiter[0], 0.49, 0.51);
                Assert.InRange(status.micInputLevel[1], 0.24, 0.26);
            }
        }

        [Fact]
        public void VXStatusCarriesTheOutputLimiters()
        {
            using (Link link = Connect(DeviceModel.V5, d => { d.SetStatusWord(2, BitConverter.GetBytes(838860.8f)); d.SetStatusWord(3, BitConverter.GetBytes(0.5f)); }))
            {
                link.controller.ReadSystemSatatus();
                QuadChannelLimiterStatus status = link.Wait<OutputLimiterStatusLoadedArgs>().limiterStatus;
                Assert.InRange(status[1].level, -20.01, -19.99);
                Assert.Equal(0.5f, status[1].ratio);
                Assert.Equal(LimiterStatus.minLevel, status[0].level);
            }
        }

        private static bool IsConnectionFrame(byte[] f, byte flag)
        {
            return f[4] == 0xA7 && f[6] == 0x30 && f[7] == flag;
        }

        [Theory, MemberData(nameof(Models))]
        public void TheHeartbeatKeepsAnIdleLinkAndDisconnectSendsOffline(DeviceModel model)
        {
            using (Link link = Connect(model))
            {
                MController c = link.controller;
                Until(() => link.device.ReceivedFrames().Any(f => IsConnectionFrame(f, 0x66)), "a heartbeat", 8000);
                Assert.Equal(CommState.Connected, c.commState);

                c.ForcedDisconnect();
                Assert.Equal(CommState.Disconnected, c.commState);
                Assert.False(c.isConnected);
                link.Wait<CommStateChangedArgs>(e => e.commState == CommState.Disconnected);
                Until(() => link.device.ReceivedFrames().Any(f => IsConnectionFrame(f, 0xAA)), "offline frame");
            }
        }

        [Fact]
        public void AStoppedDeviceIsNoticedAsALostLink()
        {
            using (Link link = Connect(DeviceModel.K320))
            {
                link.device.Stop();
                link.Wait<CommInterruptedArgs>(null, 25000);
                Assert.Equal(CommState.Disconnected, link.controller.commState);
            }
        }

        [Fact]
        public void ConnectingWithNoDeviceFailsCleanly()
        {
            using (Link link = new Link(null))
            {
                link.controller.AsyncProModeConnectAndLoadData();
                Assert.False(link.Completed(CommProcess.ProModeConnectLoadData));
                Assert.Equal(CommState.Disconnected, link.controller.commState);
                Assert.False(link.controller.isConnected);
            }
        }
    }
}
