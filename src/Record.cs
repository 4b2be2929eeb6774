/*
 * Decodes a raw record buffer into a serial, a validity flag and a visit total summed over 24
 * hourly counters.
 */
namespace UsbGprsTcpConfig
{
    public class Record
    {
        private const int HRS = 24;

        public string Serial;
        public int Visits;
        public bool isValid;

        public static bool isSerialValid(long serial)
        {
            // Serials from 20,000,000 to 30,000,000 inclusive are rejected; for example,
            // 25,000,000 gives 1.25 and returns false.
            double d = serial / 20000000.0;
            if (d >= 1.0 && d <= 1.5)
                return false;
            else
                return true;
        }

        public Record(byte[] buf)
        {
            // Construct the source data
            isValid = true;
            int[] counters = new int[HRS];
            Visits = 0;
            int hr = 0;
            // The counters are 24 little-endian 16-bit values at bytes 9 to 56, so buf needs at
            // least 57 bytes.
            int idx = 9;
            long sr = buf[2] + (buf[3] << 8) + (buf[4] << 16) + ((long)buf[5] << 24);
            if (!isSerialValid(sr)) isValid = false;
            Serial = sr.ToString();
            for (; hr < HRS; hr++)
            {
                counters[hr] = buf[idx] + (buf[idx + 1] << 8);
                Visits += counters[hr];
                idx += 2;
            }
        }
    }
}
