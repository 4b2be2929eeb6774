// Stand-in for the HIDLibrary package, which no registry here serves. The only device it finds is
// the stand-in collector (HidDevice.cs), plugged in while the file that COLLECTOR names exists.
using System;
using System.IO;

namespace HIDLibrary
{
    public static class HidDevices
    {
        private const int CollectorVendorId = 0x04D8;
        private const int CollectorProductId = 0xF9F6;
        private static readonly object creating = new object();
        private static HidDevice collector;

        /// <summary>
        /// The one collector, always the same object, while it is plugged in; else no device.
        /// </summary>
        public static HidDevice[] Enumerate(int vendorId, int productId)
        {
            string file = Environment.GetEnvironmentVariable("COLLECTOR");
            if (vendorId != CollectorVendorId || productId != CollectorProductId || string.IsNullOrEmpty(file))
                return new HidDevice[0];
            lock (creating)
            {
                if (collector == null && File.Exists(file))
                    collector = new HidDevice(file);
            }
            return collector != null && collector.IsConnected ? new[] { collector } : new HidDevice[0];
        }
    }
}
