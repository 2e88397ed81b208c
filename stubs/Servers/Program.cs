// Entry point of the stand-in servers: the stand-in for the DSP device (`device <MODEL> [port]`, see
// DeviceServer.cs) and the stand-in for the remote-control relay server (`relay [port]`).
using System;
using System.Threading;
using GARDENIA.Effectors;

namespace StandInServers
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "device")
            {
                DeviceModel model;
                if (!Enum.TryParse(args[1], true, out model) || !Enum.IsDefined(typeof(DeviceModel), model))
                {
                    Console.Error.WriteLine("unknown model {0}; models: {1}", args[1], string.Join(", ", Enum.GetNames(typeof(DeviceModel))));
                    return 2;
                }
                DeviceServer device;
                try
                {
                    device = new DeviceServer(model, args.Length > 2 ? int.Parse(args[2]) : DeviceServer.DefaultPort);
                }
                catch (ArgumentException e)
                {
                    Console.Error.WriteLine(e.Message);
                    return 2;
                }
                device.Log = Console.WriteLine;
                device.Start();
                Thread.Sleep(Timeout.Infinite);
                return 0;
            }
            if (args.Length >= 1 && args[0] == "relay")
            {
                RelayServer.Run(args.Length > 1 ? int.Parse(args[1]) : RelayServer.DefaultPort);
                return 0;
            }
            Console.Error.WriteLine("usage: StandInServers.exe device <MODEL> [port] | relay [port]");
            return 2;
        }
    }
}
