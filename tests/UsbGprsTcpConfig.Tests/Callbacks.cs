/*
 * Plugs a collector in and out by writing and deleting the memory file named by COLLECTOR, the
 * only device HidDevices.Enumerate reports. It also queues every callback Syrevex makes so that a
 * test can wait for one by name. Syrevex is static, so each new Callbacks re-points all of its
 * callbacks at the newest queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using HIDLibrary;
using Xunit;

// Syrevex is static: no two tests may talk to the collector at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UsbGprsTcpConfig.Tests
{
    /// <summary>
    /// Plugs the stand-in collector in with a memory that the test writes, and gathers what
    /// Syrevex hands to the callbacks, set as the program sets them.
    /// </summary>
    internal class Callbacks
    {
        /// <summary>
        /// Shared by all tests: its presence in the temp folder is what makes Enumerate create the
        /// collector.
        /// </summary>
        private static readonly string Memory = Path.Combine(Path.GetTempPath(), "UsbGprsTcpConfig.Tests.collector.txt");
        private readonly BlockingCollection<Tuple<string, object>> calls = new BlockingCollection<Tuple<string, object>>();

        /// <summary>
        /// The callbacks that the last Next passed over.
        /// </summary>
        public readonly List<string> Skipped = new List<string>();

        static Callbacks()
        {
            // A static constructor runs before any Callbacks member is used, so COLLECTOR is set
            // before any test plugs in.
            Environment.SetEnvironmentVariable("COLLECTOR", Memory);
        }

        public Callbacks()
        {
            // Arrays are cloned, and records copied, as each callback fires, so later changes
            // inside Syrevex can't alter what the test reads.
            Syrevex.Initialize(() => Add("saved", null), () => Add("removed", null),
                serials => Add("allowed", serials.Clone()), status => Add("info", status.Clone()),
                records => Add("records", records.ToArray()), () => Add("pin", null),
                status => Add("time", status.Clone()));
            Syrevex.memoryClearVoid = () => Add("cleared", null);
            Syrevex.SetSerialSearchCompleteCallback(() => Add("found", null));
        }

        private void Add(string name, object value)
        {
            calls.Add(Tuple.Create(name, value));
        }

        public T Next<T>(string name)
        {
            Skipped.Clear();
            Tuple<string, object> call;
            // Each take waits up to 10 seconds, so a run of unrelated calls can stretch the total
            // wait. Passed-over calls are dropped for good and only their names are kept.
            while (calls.TryTake(out call, 10000))
            {
                if (call.Item1 == name)
                    return (T)call.Item2;
                Skipped.Add(call.Item1);
            }
            throw new TimeoutException("Syrevex did not call " + name);
        }

        public void Next(string name)
        {
            Next<object>(name);
        }

        public static void Unplug()
        {
            File.Delete(Memory);
            // Returns only once enumeration finds no collector and Syrevex has also noticed it is
            // gone.
            WaitFor(() => HidDevices.Enumerate(0x04D8, 0xF9F6).Length == 0 && !Syrevex.IsReady);
        }

        public static void Write(string memory)
        {
            // The text goes to a side file first, so the memory file appears whole. File.Move
            // throws if Memory already exists, so callers unplug first.
            File.WriteAllText(Memory + ".new", memory);
            File.Move(Memory + ".new", Memory);
        }

        public static void PlugIn(string memory)
        {
            Unplug();
            Write(memory);
            // FindDevice is retried every 10 ms until it succeeds or Syrevex turns ready on its
            // own.
            WaitFor(() => Syrevex.IsReady || Syrevex.FindDevice());
        }

        public static void WaitFor(Func<bool> done)
        {
            // Polls every 10 ms and gives up with TimeoutException after about 10 seconds.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                Thread.Sleep(10);
            }
        }
    }
}
