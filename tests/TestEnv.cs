using System;
using System.IO;
using GARDENIA.Effectors;

// The program keeps process-wide state (Config, DSPHelper, AudioAnalysis), so test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GARDENIA.Tests
{
    // A fresh start folder for a controller, as Program.Main takes one.
    static class TestEnv
    {
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gardenia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static MController NewController(DeviceModel model)
        {
            var controller = new MController(NewFolder());
            controller.SwitchCurrDeviceModel(model);
            return controller;
        }
    }
}
