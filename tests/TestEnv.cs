using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using GARDENIA.Effectors;
using Xunit;
using GARDENIA.Core;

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

        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // A field of the object's class or of a base class, whatever its access.
        public static T Get<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        // A method of the object's class or of a base class, chosen by name and argument count.
        public static object Call(object owner, string name, params object[] args)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null) return m.Invoke(owner, args);
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }

        // Waits a bounded time for a condition that another thread makes true.
        public static void Until(Func<bool> condition, string what, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, what);
                Thread.Sleep(20);
            }
        }

        public static MController NewController(DeviceModel model)
        {
            var controller = new MController(NewFolder());
            controller.SwitchCurrDeviceModel(model);
            return controller;
        }

        // One second of white noise at 48 kHz, 16-bit stereo; the left channel is the right one
        // delayed by the given number of frames (looping seamlessly).
        public static void WriteNoiseWav(string path, int delay)
        {
            const int frames = 48000;
            Random random = new Random(4);
            short[] noise = Enumerable.Range(0, frames).Select(i => (short)random.Next(-8000, 8000)).ToArray();
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray());
                w.Write(36 + frames * 4);
                w.Write("WAVEfmt ".ToCharArray());
                w.Write(16);
                w.Write((short)1);
                w.Write((short)2);
                w.Write(48000);
                w.Write(48000 * 4);
                w.Write((short)4);
                w.Write((short)16);
                w.Write("data".ToCharArray());
                w.Write(frames * 4);
                for (int i = 0; i < frames; i++)
                {
                    w.Write(noise[(i - delay + frames) % frames]);
                    w.Write(noise[i]);
                }
            }
        }
    }

    // Keeps a bus's events and takes the first of a type that matches, waiting a bounded time.
    sealed class Recorder
    {
        private readonly List<EventBusArgs> events = new List<EventBusArgs>();

        public Recorder(EventBus bus)
        {
            bus.RegisterHandler((s, e) => { lock (events) { events.Add(e); Monitor.PulseAll(events); } });
        }

        public T Wait<T>(Func<T, bool> match = null, int ms = 10000) where T : EventBusArgs
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            lock (events)
            {
                while (true)
                {
                    T hit = events.OfType<T>().FirstOrDefault(e => match == null || match(e));
                    if (hit != null)
                    {
                        events.Remove(hit);
                        return hit;
                    }
                    TimeSpan left = end - DateTime.Now;
                    Assert.True(left > TimeSpan.Zero && Monitor.Wait(events, left), "no " + typeof(T).Name + " in " + ms + " ms; kept: " + string.Join(",", events.Select(e => e.type).Where(t => t != EventType.CommProgressUpdated)));
                }
            }
        }
    }
}
