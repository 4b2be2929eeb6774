/*
 * Drives each collector job through Syrevex's public calls. A test plugs in a collector whose
 * memory text starts with "type AA" (read as TCPIP) or "type AB" (read as GPRS), followed by one
 * line per sensor. It then starts a job and waits for the callback that job ends with. Settings
 * tests write values, wipe Syrevex's static fields, and read them back. A value that survives the
 * wipe can only have come from the collector.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using Xunit;

namespace UsbGprsTcpConfig.Tests
{
    /// <summary>
    /// Each job through Syrevex's public calls, on the stand-in collector.
    /// </summary>
    public class SyrevexTests
    {
        /// <summary>
        /// xUnit creates this per test, re-pointing Syrevex's callbacks at a fresh queue.
        /// </summary>
        private readonly Callbacks calls = new Callbacks();

        private static string Sensor(long serial, params int[] counts)
        {
            // For example, Sensor(1001, 0, 5) gives "sensor 1001 0 5\n".
            return "sensor " + serial + " " + string.Join(" ", counts) + "\n";
        }

        private static void Fill(byte[] field, string text)
        {
            // Characters are copied as single bytes, text longer than the field is cut off, and
            // the rest is padded with 0xFF.
            for (int i = 0; i < field.Length; i++)
                field[i] = i < text.Length ? (byte)text[i] : (byte)0xFF;
        }

        [Fact]
        public void StatusShowsSensorsNotesFirmwareAndTheClockSetBySetDateTime()
        {
            Callbacks.PlugIn("type AA\n" + Sensor(1001, 0, 5, 0, 7) + Sensor(1002, 3));
            Syrevex.SetDateTime();
            Syrevex.GetStatus();
            // GetStatus delivers its status bytes through the "time" callback.
            byte[] status = calls.Next<byte[]>("time");

            Assert.Equal(2, status[(int)Syrevex.Status.SensorsOnline]);
            // The stored-note count is split into two bytes: low 3 and high 0 give 3.
            Assert.Equal(3, status[(int)Syrevex.Status.StoredNotesLow] + 256 * status[(int)Syrevex.Status.StoredNotesHigh]);
            Assert.Equal(1, status[(int)Syrevex.Status.CollectorFirmwareVersion]);
            // The year byte counts from 2000. The window of −1 to 5 seconds allows for the time
            // between SetDateTime and this check.
            DateTime clock = new DateTime(2000 + status[(int)Syrevex.Status.DateYear], status[(int)Syrevex.Status.DateMonth],
                status[(int)Syrevex.Status.DateDay], status[(int)Syrevex.Status.TimeHours],
                status[(int)Syrevex.Status.TimeMinutes], status[(int)Syrevex.Status.TimeSeconds]);
            Assert.InRange((DateTime.Now - clock).TotalSeconds, -1, 5);
        }

        [Fact]
        public void TcpIpSettingsWithRelayPresetsReadBackAsSaved()
        {
            Callbacks.PlugIn("type AA\n");
            Syrevex.GetDevType();
            calls.Next("info");
            Assert.Equal(Syrevex.DevType.TCPIP, Syrevex.GetDeviceType());

            Syrevex._TCPIPAutoGetSettings = true;
            Syrevex._TCPIPRemoteServerIP = IPAddress.Parse("127.0.0.2");
            Syrevex._TCPIPRemoteServerPort = 8080;
            Syrevex._TCPIPLocalIP = IPAddress.Parse("127.0.0.5");
            Syrevex._TCPIPLocalMask = IPAddress.Parse("255.0.0.0");
            Syrevex._TCPIPLocalGateway = IPAddress.Parse("127.0.0.1");
            Syrevex._TCPIPUploadInterval = 300;
            // 70000 is above 65535, so this checks that a preset past 16 bits comes back whole.
            Syrevex.RelayIncomingPreset = 70000;
            Syrevex.RelayOutgoingPreset = 80;
            Syrevex.TotalInPreset = 9;
            Syrevex.RelayTimeOn = 30;
            Syrevex.IncomingAction = 1;
            Syrevex.OutgoingAction = 2;
            Syrevex.SetTCPIPsettings();
            calls.Next("saved");

            Syrevex._TCPIPAutoGetSettings = false;
            // Every field is wiped so the asserts below can only pass on values read back from the
            // collector.
            Syrevex._TCPIPRemoteServerIP = Syrevex._TCPIPLocalIP = Syrevex._TCPIPLocalMask = Syrevex._TCPIPLocalGateway = null;
            Syrevex._TCPIPRemoteServerPort = Syrevex._TCPIPUploadInterval = 0;
            Syrevex.RelayIncomingPreset = Syrevex.RelayOutgoingPreset = Syrevex.TotalInPreset = 0;
            Syrevex.RelayTimeOn = Syrevex.IncomingAction = Syrevex.OutgoingAction = 0;
            Syrevex.GetDevType();
            calls.Next("info");

            Assert.True(Syrevex._TCPIPAutoGetSettings);
            Assert.Equal("127.0.0.2:8080", Syrevex._TCPIPRemoteServerIP + ":" + Syrevex._TCPIPRemoteServerPort);
            Assert.Equal("127.0.0.5 255.0.0.0 127.0.0.1 300", string.Join(" ", Syrevex._TCPIPLocalIP,
                Syrevex._TCPIPLocalMask, Syrevex._TCPIPLocalGateway, Syrevex._TCPIPUploadInterval));
            Assert.Equal(new long[] { 70000, 80, 9, 30, 1, 2 }, new long[] { Syrevex.RelayIncomingPreset, Syrevex.RelayOutgoingPreset,
                Syrevex.TotalInPreset, Syrevex.RelayTimeOn, Syrevex.IncomingAction, Syrevex.OutgoingAction });
        }

        [Fact]
        public void GprsSettingsReadBackAsSaved()
        {
            Callbacks.PlugIn("type AB\n");
            Syrevex.GetDevType();
            calls.Next("info");
            Assert.Equal(Syrevex.DevType.GPRS, Syrevex.GetDeviceType());

            Syrevex._TCPIPRemoteServerIP = IPAddress.Parse("127.0.0.3");
            Syrevex._TCPIPRemoteServerPort = 8081;
            Fill(Syrevex.smsc, "+10000000001");
            Fill(Syrevex.numberSettings, "+10000000002");
            Fill(Syrevex.numberReport, "+10000000003");
            Syrevex._GPRSAccessPointName = "internet.one";
            Syrevex._GPRSUsername = "user1";
            Syrevex._GPRSPassword = "pass1";
            Syrevex.SetGPRSsettings();
            // SetGPRSsettings ends with two "saved" callbacks. Both are awaited so neither is left
            // queued for the read-back.
            calls.Next("saved");
            calls.Next("saved");

            Syrevex._TCPIPRemoteServerIP = null;
            Syrevex._TCPIPRemoteServerPort = 0;
            // An empty text sets every byte of the field to 0xFF.
            Fill(Syrevex.smsc, "");
            Fill(Syrevex.numberSettings, "");
            Fill(Syrevex.numberReport, "");
            Syrevex._GPRSAccessPointName = Syrevex._GPRSUsername = Syrevex._GPRSPassword = null;
            Syrevex.GetDevType();
            calls.Next("info");

            Assert.Equal("127.0.0.3:8081", Syrevex._TCPIPRemoteServerIP + ":" + Syrevex._TCPIPRemoteServerPort);
            Assert.Equal("+10000000001 +10000000002 +10000000003", string.Join(" ",
                new[] { Syrevex.smsc, Syrevex.numberSettings, Syrevex.numberReport }.Select(f => Encoding.ASCII.GetString(f.TakeWhile(b => b != 0 && b != 0xFF).ToArray()))));
            Assert.Equal("internet.one user1 pass1", string.Join(" ", Syrevex._GPRSAccessPointName, Syrevex._GPRSUsername, Syrevex._GPRSPassword));
        }

        [Fact]
        public void AllowedSensorsReachTheForm()
        {
            Callbacks.PlugIn("type AA\n" + Sensor(1001) + Sensor(70000) + Sensor(1003));
            Syrevex.GetAllowedSerials();
            // Zero serials mark empty slots in the handed-over array and are dropped before
            // comparing. 70000 checks a serial past 16 bits.
            Assert.Equal(new long[] { 1001, 70000, 1003 }, calls.Next<long[]>("allowed").Where(s => s != 0));
        }

        [Fact]
        public void AllSixteenAllowedSensorsReachTheFormOverPages()
        {
            Callbacks.PlugIn("type AA\n" + string.Concat(Enumerable.Range(1, 16).Select(s => Sensor(s))));
            Syrevex.GetAllowedSerials();
            // All sixteen serials must arrive, in the order they appear in memory.
            Assert.Equal(Enumerable.Range(1, 16).Select(s => (long)s), calls.Next<long[]>("allowed").Where(s => s != 0));
        }

        [Fact]
        public void TodaysVisitsPerSensorLeaveOutSerialsFrom20To30Million()
        {
            Callbacks.PlugIn("type AA\n" + Sensor(1001, 1, 2, 3) + Sensor(25000000, 5) + Sensor(1003, 0, 300));
            // Status is read and awaited before GetNotes is called.
            Syrevex.GetStatus();
            calls.Next("time");
            Syrevex.GetNotes();
            Record[] records = calls.Next<Record[]>("records");
            // Visits are summed per sensor (1 + 2 + 3 = 6), and 300 checks a total above one byte.
            // The results are sorted so record order doesn't matter.
            Assert.Equal(new[] { "1001: 6", "1003: 300" }, records.Select(r => r.Serial + ": " + r.Visits).OrderBy(s => s));
        }

        [Fact]
        public void NewSensorIsAllowedWithTheNextSerial()
        {
            Callbacks.PlugIn("type AA\n" + Sensor(1001) + Sensor(1005));
            Syrevex.ConnectNewSensor();
            calls.Next("found");
            Syrevex.GetAllowedSerials();
            // The new sensor gets 1006, one past the highest allowed serial, 1005.
            Assert.Equal(new long[] { 1001, 1005, 1006 }, calls.Next<long[]>("allowed").Where(s => s != 0));
        }

        [Fact]
        public void ClearingMemoryLeavesNoStoredNotes()
        {
            Callbacks.PlugIn("type AA\n" + Sensor(1001, 4, 4));
            Syrevex.ClearCollectorMemory();
            calls.Next("cleared");
            Syrevex.GetStatus();
            byte[] status = calls.Next<byte[]>("time");
            // Both bytes must be zero, not just their combined count.
            Assert.Equal(0, status[(int)Syrevex.Status.StoredNotesLow] + status[(int)Syrevex.Status.StoredNotesHigh]);
        }

        [Fact]
        public void PinCodeOfFourToEightDigitsIsSetAndAShorterOneRefused()
        {
            Callbacks.PlugIn("type AB\n");
            Syrevex.SetPinCode(Encoding.ASCII.GetBytes("1234"));
            calls.Next("pin");
            // The three-digit code must produce no "pin" callback. Skipped holds every name passed
            // over before "time" arrived, so it would include a late "pin".
            Syrevex.SetPinCode(Encoding.ASCII.GetBytes("123"));
            Syrevex.GetStatus();
            calls.Next("time");
            Assert.DoesNotContain("pin", calls.Skipped);
        }

        [Fact]
        public void UnpluggedCollectorIsReportedAndReadyOncePluggedBack()
        {
            Callbacks.PlugIn("type AA\n" + Sensor(1001));
            Callbacks.Unplug();
            // Unplug has already waited until Syrevex was no longer ready, so "removed" should
            // already be queued.
            calls.Next("removed");
            // Writing the memory back plugs the collector in again. Two sensors are written so the
            // status below proves the new memory was read. No FindDevice call is made: Syrevex
            // must turn ready on its own.
            Callbacks.Write("type AA\n" + Sensor(1001) + Sensor(1002));
            Callbacks.WaitFor(() => Syrevex.IsReady);
            Syrevex.GetStatus();
            Assert.Equal(2, calls.Next<byte[]>("time")[(int)Syrevex.Status.SensorsOnline]);
        }

        [Fact]
        public void NoCollectorIsFound()
        {
            Callbacks.Unplug();
            // The memory file is gone, so enumeration finds nothing to connect to.
            Assert.False(Syrevex.FindDevice());
        }
    }
}
