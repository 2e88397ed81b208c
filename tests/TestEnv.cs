using System;
using System.IO;
using GARDENIA.Effectors;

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
