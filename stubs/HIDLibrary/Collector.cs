// Stand-in for the collector, a USB device that can't be had here: its memory, read from the file
// that COLLECTOR names, and the reply it computes from that memory to each 65-byte report. Each
// reply is laid out as the program reads it, with the command echoed in byte 1; settings are
// saved from the bytes where their reply gives them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace HIDLibrary
{
    internal class Collector
    {
        private const int Hours = 24;
        private const int ListLimit = 10;
        private const int PageSize = 15;
        private const string Description = "Stand-in";

        private class Sensor
        {
            public uint Serial;
            public int[] Counts = new int[Hours];
        }

        private readonly List<Sensor> sensors = new List<Sensor>();
        private byte type;
        private DateTime clock = new DateTime(2000, 1, 1);
        private DateTime clockSetAt = DateTime.Now;
        // The settings are kept as their replies lay them out: 0x0f, 0x10 and 0x11.
        private readonly byte[] tcpip = new byte[65];
        private readonly byte[] gprs1 = new byte[65];
        private readonly byte[] gprs2 = new byte[65];
        internal string Pin = "";

        /// <summary>
        /// One item a line: "type AA" (hex) and "sensor SERIAL C0 C1 ... C23" (today's hourly
        /// visits).
        /// </summary>
        public static Collector Load(string file)
        {
            Collector collector = new Collector();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 2 && words[0] == "type")
                    collector.type = byte.Parse(words[1], NumberStyles.HexNumber);
                else if (words.Length > 1 && words[0] == "sensor")
                {
                    Sensor sensor = new Sensor { Serial = uint.Parse(words[1]) };
                    for (int h = 0; h < Hours && h + 2 < words.Length; h++)
                        sensor.Counts[h] = int.Parse(words[h + 2]);
                    collector.sensors.Add(sensor);
                }
            }
            return collector;
        }

        public byte[] Reply(byte[] request)
        {
            byte[] reply = new byte[65];
            reply[1] = request[1];
            switch (request[1])
            {
                case 0x04:
                    Status(reply);
                    break;
                case 0x05:
                    clock = new DateTime(2000 + request[64], request[63], request[62], request[59], request[60], request[61]);
                    clockSetAt = DateTime.Now;
                    break;
                case 0x07:
                    if (request[2] >= sensors.Count)
                    {
                        reply[1] = 0x81;
                        break;
                    }
                    Sensor sensor = sensors[request[2]];
                    PutSerial(reply, 2, sensor.Serial);
                    for (int h = 0; h < Hours; h++)
                    {
                        reply[9 + 2 * h] = (byte)sensor.Counts[h];
                        reply[10 + 2 * h] = (byte)(sensor.Counts[h] >> 8);
                    }
                    break;
                case 0x0a:
                    reply[2] = (byte)sensors.Count;
                    if (sensors.Count <= ListLimit)
                        PutSerials(reply, 0, sensors.Count);
                    break;
                case 0x15:
                    reply[2] = request[2];
                    PutSerials(reply, (request[2] - 1) * PageSize, PageSize);
                    break;
                case 0x0e:
                    reply[2] = type;
                    break;
                case 0x0f:
                    Array.Copy(tcpip, 2, reply, 2, 63);
                    break;
                case 0x10:
                    Array.Copy(gprs1, 2, reply, 2, 63);
                    break;
                case 0x11:
                    Array.Copy(gprs2, 2, reply, 2, 63);
                    break;
                case 0x12:
                    // No factory number (9..12) and no MAC (27..32): those stay.
                    Array.Copy(request, 2, tcpip, 2, 7);     // DHCP, server address, port
                    Array.Copy(request, 13, tcpip, 13, 14);  // local address, mask, gateway, upload interval
                    Array.Copy(request, 33, tcpip, 33, 16);  // relay presets, ON time, actions
                    break;
                case 0x13:
                    // No factory number (9..12): it stays.
                    Array.Copy(request, 3, gprs1, 3, 6);     // server address, port
                    Array.Copy(request, 13, gprs1, 13, 48);  // SMSC, settings number, reports number
                    break;
                case 0x14:
                    // Strings come padded with 0xFF and are answered padded with zeros.
                    for (int i = 2; i < 65; i++)
                        gprs2[i] = request[i] == 0xFF ? (byte)0 : request[i];
                    break;
                case 0x19:
                    sensors.Add(new Sensor { Serial = sensors.Count == 0 ? 1 : sensors.Max(s => s.Serial) + 1 });
                    break;
                case 0x6F:
                    foreach (Sensor s in sensors)
                        Array.Clear(s.Counts, 0, Hours);
                    break;
                case 0x1A:
                    int end = Array.IndexOf(request, (byte)0xFF, 2);
                    string pin = Encoding.ASCII.GetString(request, 2, (end < 0 ? 65 : end) - 2);
                    bool accepted = pin.Length >= 4 && pin.Length <= 8 && pin.All(c => c >= '0' && c <= '9');
                    if (accepted)
                        Pin = pin;
                    reply[2] = (byte)(accepted ? 2 : 1);
                    break;
                case 0x1B:
                    bool mobile = type == 0xAB || type == 0xAC || type == 0xA3 || type == 0xA5;
                    bool reportsNumber = gprs1[45] != 0 && gprs1[45] != 0xFF;
                    reply[2] = (byte)(mobile && reportsNumber ? 0 : 1);
                    break;
                default:
                    reply[1] = 0x81;
                    break;
            }
            return reply;
        }

        private void Status(byte[] reply)
        {
            int notes = sensors.Sum(s => s.Counts.Count(c => c > 0));
            reply[2] = (byte)sensors.Count;
            reply[3] = (byte)notes;
            reply[4] = (byte)(notes >> 8);
            reply[11] = 1;  // firmware 1.0
            reply[12] = 0;
            Encoding.ASCII.GetBytes(Description, 0, Description.Length, reply, 13);
            reply[25] = tcpip[25];  // upload interval
            reply[26] = tcpip[26];
            DateTime now = clock + (DateTime.Now - clockSetAt);
            reply[59] = (byte)now.Hour;
            reply[60] = (byte)now.Minute;
            reply[61] = (byte)now.Second;
            reply[62] = (byte)now.Day;
            reply[63] = (byte)now.Month;
            reply[64] = (byte)(now.Year - 2000);
        }

        /// <summary>
        /// Serials first..first+count-1 from byte 3, four bytes each, low byte first; zeros past
        /// the last sensor.
        /// </summary>
        private void PutSerials(byte[] reply, int first, int count)
        {
            for (int i = 0; i < count; i++)
                PutSerial(reply, 3 + 4 * i, first + i < sensors.Count ? sensors[first + i].Serial : 0);
        }

        private static void PutSerial(byte[] reply, int at, uint serial)
        {
            for (int i = 0; i < 4; i++)
                reply[at + i] = (byte)(serial >> (8 * i));
        }
    }
}
