// Stand-in for the HIDLibrary package, which no registry here serves, and for the USB link to the
// collector, a device that can't be had here. The collector is plugged in while its memory file
// exists: a timer watches the file, so deleting it unplugs the collector, and writing it again
// plugs the collector back in with the memory that the file then holds (Collector.cs).
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace HIDLibrary
{
    public class HidDevice
    {
        public delegate void ReadCallback(HidDeviceData data);
        public delegate void WriteCallback(bool success);
        public delegate void RemovedEventHandler();
        public delegate void InsertedEventHandler();

        public event RemovedEventHandler Removed;
        public event InsertedEventHandler Inserted;

        /// <summary>
        /// Removed and Inserted are raised only while this is set.
        /// </summary>
        public bool MonitorDeviceEvents { get; set; }

        private const int PollMilliseconds = 100;
        private const int ReplyMilliseconds = 10;
        private readonly string file;
        private readonly Queue<byte[]> replies = new Queue<byte[]>();
        private readonly Timer poll;
        private Collector memory;
        private bool connected;
        private bool opened;

        internal HidDevice(string file)
        {
            this.file = file;
            memory = Collector.Load(file);
            connected = true;
            poll = new Timer(Poll, null, PollMilliseconds, PollMilliseconds);
        }

        public bool IsConnected
        {
            get { return connected; }
        }

        /// <summary>
        /// The handle closes when the collector is unplugged and opens again when it is back.
        /// </summary>
        public bool IsOpen
        {
            get { return opened && connected; }
        }

        public void Open()
        {
            opened = true;
        }

        /// <summary>
        /// The collector takes the report at once and computes its reply for the next read.
        /// </summary>
        public void Write(byte[] data, WriteCallback callback)
        {
            bool sent;
            lock (replies)
            {
                sent = connected;
                if (sent)
                {
                    replies.Enqueue(memory.Reply(data));
                    Monitor.PulseAll(replies);
                }
            }
            callback(sent);
        }

        /// <summary>
        /// Hands the next reply to the callback on another thread, once there is one; a read in
        /// flight when the collector is unplugged fails.
        /// </summary>
        public void Read(ReadCallback callback)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(ReplyMilliseconds);
                HidDeviceData data;
                lock (replies)
                {
                    while (connected && replies.Count == 0)
                        Monitor.Wait(replies);
                    data = connected
                        ? new HidDeviceData(replies.Dequeue(), HidDeviceData.ReadStatus.Success)
                        : new HidDeviceData(new byte[65], HidDeviceData.ReadStatus.NotConnected);
                }
                callback(data);
            });
        }

        private void Poll(object state)
        {
            bool present = File.Exists(file);
            if (present == connected)
                return;
            lock (replies)
            {
                if (present)
                    memory = Collector.Load(file);
                replies.Clear();
                connected = present;
                Monitor.PulseAll(replies);
            }
            if (!MonitorDeviceEvents)
                return;
            if (present)
            {
                if (Inserted != null) Inserted();
            }
            else if (Removed != null) Removed();
        }
    }
}
