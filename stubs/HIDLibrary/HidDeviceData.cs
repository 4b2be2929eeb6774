// Stand-in for the HIDLibrary package, which no registry here serves: one report read from the
// stand-in collector (HidDevice.cs), or a read that failed because the collector was unplugged.
namespace HIDLibrary
{
    public class HidDeviceData
    {
        public enum ReadStatus
        {
            Success,
            NotConnected
        }

        public HidDeviceData(byte[] data, ReadStatus status)
        {
            Data = data;
            Status = status;
        }

        public byte[] Data { get; private set; }
        public ReadStatus Status { get; private set; }
    }
}
