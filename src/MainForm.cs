/*
 * Drives a configuration form for a collector device through the static Syrevex API. The
 * constructor reads server and APN lists from XML files beside the executable, fills the combo
 * boxes and registers the form's handlers as Syrevex callbacks. The buttons start Syrevex
 * commands, and their results come back through those callbacks, which marshal onto the UI thread
 * through OnUi. Reading and saving share Syrevex's static settings fields: UpdateDeviceInfo copies
 * them into the text boxes, and saveButton_Click parses the boxes back into them before calling
 * SetTCPIPsettings or SetGPRSsettings. Saving therefore needs a prior read so that the device type
 * is known.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace UsbGprsTcpConfig
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Holds the address and port lists behind serverComboBox, index for index, so a combo
        /// index selects the matching entry in both.
        /// </summary>
        private List<string> serverAddresses;
        private List<string> serverPorts;

        public MainForm()
        {
            InitializeComponent();
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // The server and APN lists are loaded here, before FillServers and the APN loop below
            // read them.
            XMLSettings.GetServerList(Path.Combine(folder, "ServerList.xml"));
            XMLSettings.GetApnList(Path.Combine(folder, "ApnList.xml"));
            FillServers(XMLSettings.Server, XMLSettings.Port);
            // Items are added in ApnList order, so apnComboBox.SelectedIndex indexes ApnList
            // directly in apnComboBox_SelectedIndexChanged.
            foreach (XMLSettings.APNSettings apn in XMLSettings.ApnList)
                apnComboBox.Items.Add(apn.Nation + " " + apn.Telecom);
            Relay.InitRelayActions(incomingActionComboBox, outgoingActionComboBox);

            Syrevex.Initialize(SavedReply, CollectorRemoved, UpdateAllowedSensors, UpdateDeviceInfo,
                UpdateConnectedSensors, UpdatePinCodeInfo, UpdateTimeInfo);
            Syrevex.updateLogVoid = AppendLog;
            Syrevex.memoryClearVoid = MemoryCleared;
            Syrevex.SetSerialSearchCompleteCallback(SerialSearchComplete);
        }

        private void readButton_Click(object sender, EventArgs e)
        {
            // GetStatus and GetDevType are called only once a device is found; their results
            // arrive later through the registered callbacks, not as return values.
            if (Syrevex.FindDevice())
            {
                Syrevex.GetStatus();
                Syrevex.GetDevType();
            }
            else Syrevex.Log("No collector found.");
        }

        private void syncTimeButton_Click(object sender, EventArgs e)
        {
            Syrevex.SetDateTime();
        }

        private void sensorsButton_Click(object sender, EventArgs e)
        {
            Syrevex.GetAllowedSerials();
        }

        private void todayDataButton_Click(object sender, EventArgs e)
        {
            Syrevex.GetNotes();
        }

        private void newSensorButton_Click(object sender, EventArgs e)
        {
            Syrevex.ConnectNewSensor();
        }

        private void clearMemoryButton_Click(object sender, EventArgs e)
        {
            Syrevex.ClearCollectorMemory();
        }

        private void testSmsButton_Click(object sender, EventArgs e)
        {
            Syrevex.SendTestSMS();
        }

        private void setPinButton_Click(object sender, EventArgs e)
        {
            // Encoding.ASCII turns any non-ASCII character in the PIN into '?' before it is sent.
            Syrevex.SetPinCode(Encoding.ASCII.GetBytes(pinTextBox.Text));
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            Syrevex.DevType type = Syrevex.GetDeviceType();
            bool tcpip = type == Syrevex.DevType.TCPIP;
            // GetDeviceType gives Basic for any type other than TCP/IP and the GPRS and 3G ones.
            if (type == Syrevex.DevType.Basic)
            {
                Syrevex.Log("Read the collector before saving its settings.");
                return;
            }
            // For a GPRS device the local-network values keep these defaults, because the parse
            // chain below skips them.
            IPAddress server, localIp = null, mask = null, gateway = null;
            ushort port, uploadInterval = 0;
            // The chain stops at the first failure. The four local fields are parsed only when
            // tcpip is true, since && short-circuits. A port of "70000" fails ushort.TryParse, and
            // an IPv6 address fails TryParseAddress.
            if (!TryParseAddress(serverAddressTextBox.Text, out server) || !ushort.TryParse(portTextBox.Text, out port)
                || tcpip && (!TryParseAddress(localIpTextBox.Text, out localIp) || !TryParseAddress(maskTextBox.Text, out mask)
                    || !TryParseAddress(gatewayTextBox.Text, out gateway) || !ushort.TryParse(uploadIntervalTextBox.Text, out uploadInterval)))
            {
                Syrevex.Log("Settings not saved: an address or number does not parse.");
                return;
            }
            // Syrevex's fields are assigned only after every parse has passed, so a rejected entry
            // leaves them untouched.
            Syrevex._TCPIPRemoteServerIP = server;
            Syrevex._TCPIPRemoteServerPort = port;
            // Relay settings are stored for both device kinds, before the type-specific Set call.
            Relay.SaveRelay(incomingActionComboBox, outgoingActionComboBox,
                incomingPresetTextBox, outgoingPresetTextBox, relayTimeOnTextBox);
            if (tcpip)
            {
                Syrevex._TCPIPAutoGetSettings = dhcpCheckBox.Checked;
                Syrevex._TCPIPLocalIP = localIp;
                Syrevex._TCPIPLocalMask = mask;
                Syrevex._TCPIPLocalGateway = gateway;
                Syrevex._TCPIPUploadInterval = uploadInterval;
                Syrevex.SetTCPIPsettings();
            }
            else
            {
                // PutNumber overwrites the Syrevex arrays in place, so no reassignment is needed.
                PutNumber(Syrevex.smsc, smscTextBox.Text);
                PutNumber(Syrevex.numberSettings, settingsNumberTextBox.Text);
                PutNumber(Syrevex.numberReport, reportsNumberTextBox.Text);
                Syrevex._GPRSAccessPointName = apnTextBox.Text;
                Syrevex._GPRSUsername = apnUserTextBox.Text;
                Syrevex._GPRSPassword = apnPasswordTextBox.Text;
                Syrevex.SetGPRSsettings();
            }
        }

        private static bool TryParseAddress(string text, out IPAddress address)
        {
            // Only IPv4 is accepted. IPAddress.TryParse also takes short forms, so "10" is
            // accepted as 0.0.0.10.
            return IPAddress.TryParse(text, out address) && address.AddressFamily == AddressFamily.InterNetwork;
        }

        /// <summary>
        /// Writes the text into the 16-byte field, padded with 0xFF.
        /// </summary>
        private static void PutNumber(byte[] field, string text)
        {
            // Each character is cast to a byte, keeping its low 8 bits, and text longer than the
            // field is cut off. For example, "+123" in a 16-byte field gives four characters
            // followed by twelve 0xFF bytes.
            for (int i = 0; i < field.Length; i++)
                field[i] = i < text.Length ? (byte)text[i] : (byte)0xFF;
        }

        /// <summary>
        /// Reads the field up to the first 0 or 0xFF.
        /// </summary>
        private static string GetNumber(byte[] field)
        {
            StringBuilder text = new StringBuilder();
            foreach (byte b in field)
            {
                // Both 0xFF padding from PutNumber and zero padding end the text, so "+123"
                // written by PutNumber reads back as "+123". A field with no terminator is read
                // whole.
                if (b == 0 || b == 0xFF)
                    break;
                text.Append((char)b);
            }
            return text.ToString();
        }

        private void FillServers(List<string> addresses, List<string> ports)
        {
            // The lists are kept by reference, so selection handling reads whichever lists were
            // passed last.
            serverAddresses = addresses;
            serverPorts = ports;
            serverComboBox.Items.Clear();
            // Only pairs present in both lists are shown: three addresses and two ports give two
            // items.
            for (int i = 0; i < addresses.Count && i < ports.Count; i++)
                serverComboBox.Items.Add(addresses[i] + ":" + ports[i]);
        }

        private void serverComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guards the case where nothing is selected, for example after FillServers has cleared
            // the items.
            if (serverComboBox.SelectedIndex < 0)
                return;
            serverAddressTextBox.Text = serverAddresses[serverComboBox.SelectedIndex];
            portTextBox.Text = serverPorts[serverComboBox.SelectedIndex];
        }

        private void apnComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            XMLSettings.APNSettings apn = XMLSettings.ApnList[apnComboBox.SelectedIndex];
            // Trimming removes padding spaces the XML values may carry.
            apnTextBox.Text = apn.APN.Trim();
            apnUserTextBox.Text = apn.UserName.Trim();
            apnPasswordTextBox.Text = apn.Password.Trim();
        }

        private void relayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Relay.RelayCheckBoxChanged(relayCheckBox, incomingActionComboBox, outgoingActionComboBox,
                incomingPresetTextBox, outgoingPresetTextBox, relayTimeOnTextBox);
        }

        /// <summary>
        /// Callbacks arrive on a worker thread, and Syrevex reuses or clears what it passes once
        /// they return, so the form is updated before the worker goes on.
        /// </summary>
        private void OnUi(MethodInvoker action)
        {
            // Invoke blocks the calling worker until the delegate has run on the UI thread. When
            // the caller is already on the UI thread, the action runs directly.
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        private void AppendLog(string line)
        {
            OnUi(delegate { logTextBox.AppendText(line + Environment.NewLine); });
        }

        private void UpdateTimeInfo(byte[] status)
        {
            OnUi(delegate
            {
                // DateYear is an offset from 2000, so 24 shows 2024. The note count is two bytes,
                // low first: low 0x10 and high 0x01 give 16 + 256 = 272.
                timeLabel.Text = string.Format("Clock: {0:00}:{1:00}:{2:00} {3:00}.{4:00}.{5}  Sensors: {6}  Notes: {7}",
                    status[(int)Syrevex.Status.TimeHours], status[(int)Syrevex.Status.TimeMinutes],
                    status[(int)Syrevex.Status.TimeSeconds], status[(int)Syrevex.Status.DateDay],
                    status[(int)Syrevex.Status.DateMonth], 2000 + status[(int)Syrevex.Status.DateYear],
                    status[(int)Syrevex.Status.SensorsOnline],
                    status[(int)Syrevex.Status.StoredNotesLow] + status[(int)Syrevex.Status.StoredNotesHigh] * 256);
            });
        }

        private void UpdateDeviceInfo(byte[] status)
        {
            OnUi(delegate
            {
                Syrevex.DevType type = Syrevex.GetDeviceType();
                StringBuilder description = new StringBuilder();
                // The description is read byte by byte over the inclusive Start..End range and
                // stops at the first zero. Without a zero, the whole range is shown.
                for (int i = (int)Syrevex.Status.DeviceDescriptionStart; i <= (int)Syrevex.Status.DeviceDescriptionEnd && status[i] != 0; i++)
                    description.Append((char)status[i]);
                deviceInfoTextBox.Clear();
                deviceInfoTextBox.AppendText(string.Format("Type: {0}\r\nFirmware: {1}.{2}\r\nDescription: {3}\r\nServer: {4}:{5}\r\n",
                    type, status[(int)Syrevex.Status.CollectorFirmwareVersion],
                    status[(int)Syrevex.Status.CollectorFirmwareSubversion], description,
                    Syrevex._TCPIPRemoteServerIP, Syrevex._TCPIPRemoteServerPort));
                if (type == Syrevex.DevType.TCPIP)
                    deviceInfoTextBox.AppendText(string.Format("DHCP: {0}\r\nLocal IP: {1}\r\nMask: {2}\r\nGateway: {3}\r\nUpload interval: {4}\r\nMAC: {5}\r\nFactory number: {6}\r\n",
                        Syrevex._TCPIPAutoGetSettings, Syrevex._TCPIPLocalIP, Syrevex._TCPIPLocalMask,
                        Syrevex._TCPIPLocalGateway, Syrevex._TCPIPUploadInterval,
                        BitConverter.ToString(Syrevex.CollectorMac), Syrevex._TCPIPFactoryNumber));
                else
                    deviceInfoTextBox.AppendText(string.Format("SMSC: {0}\r\nSettings number: {1}\r\nReports number: {2}\r\nAPN: {3}\r\nUser: {4}\r\n",
                        GetNumber(Syrevex.smsc), GetNumber(Syrevex.numberSettings), GetNumber(Syrevex.numberReport),
                        Syrevex._GPRSAccessPointName, Syrevex._GPRSUsername));
                Relay.RelayInfo(deviceInfoTextBox, incomingActionComboBox.Items.Count, outgoingActionComboBox.Items.Count);

                // A SENSGUARD_3G device gets its own server list, so the combo box is rebuilt on
                // every device read.
                if (type == Syrevex.DevType.SENSGUARD_3G)
                    FillServers(XMLSettings.SensgrdServer, XMLSettings.SensgrdPort);
                else
                    FillServers(XMLSettings.Server, XMLSettings.Port);
                // The device's current server is written after FillServers, so the boxes show what
                // the device holds rather than a list entry. Saving without edits writes the same
                // values back.
                serverAddressTextBox.Text = Syrevex._TCPIPRemoteServerIP.ToString();
                portTextBox.Text = Syrevex._TCPIPRemoteServerPort.ToString();
                if (type == Syrevex.DevType.TCPIP)
                {
                    dhcpCheckBox.Checked = Syrevex._TCPIPAutoGetSettings;
                    localIpTextBox.Text = Syrevex._TCPIPLocalIP.ToString();
                    maskTextBox.Text = Syrevex._TCPIPLocalMask.ToString();
                    gatewayTextBox.Text = Syrevex._TCPIPLocalGateway.ToString();
                    uploadIntervalTextBox.Text = Syrevex._TCPIPUploadInterval.ToString();
                }
                else
                {
                    // GetNumber turns the padded byte fields back into editable text, which
                    // PutNumber re-pads on save.
                    smscTextBox.Text = GetNumber(Syrevex.smsc);
                    settingsNumberTextBox.Text = GetNumber(Syrevex.numberSettings);
                    reportsNumberTextBox.Text = GetNumber(Syrevex.numberReport);
                    apnTextBox.Text = Syrevex._GPRSAccessPointName;
                    apnUserTextBox.Text = Syrevex._GPRSUsername;
                    apnPasswordTextBox.Text = Syrevex._GPRSPassword;
                }
                Relay.RelayControls(incomingActionComboBox.Items.Count, outgoingActionComboBox.Items.Count,
                    incomingActionComboBox, outgoingActionComboBox,
                    incomingPresetTextBox, outgoingPresetTextBox, relayTimeOnTextBox, relayCheckBox);
            });
        }

        private void UpdateAllowedSensors(long[] serials)
        {
            OnUi(delegate
            {
                allowedSensorsListBox.Items.Clear();
                foreach (long serial in serials)
                    if (serial != 0)
                        allowedSensorsListBox.Items.Add(serial);
            });
        }

        private void UpdateConnectedSensors(List<Record> records)
        {
            OnUi(delegate
            {
                connectedSensorsListBox.Items.Clear();
                // The list is rebuilt from scratch on each callback, so entries from an earlier
                // reply do not linger.
                foreach (Record record in records)
                    connectedSensorsListBox.Items.Add(string.Format("{0}: {1} visits", record.Serial, record.Visits));
            });
        }

        private void SavedReply()
        {
            // This and the next three confirmation handlers touch no control themselves, so they
            // do not go through OnUi.
            Syrevex.Log("Settings saved.");
        }

        private void UpdatePinCodeInfo()
        {
            Syrevex.Log("PIN code set.");
        }

        private void MemoryCleared()
        {
            Syrevex.Log("Stored notes and today's visits are cleared.");
        }

        private void SerialSearchComplete()
        {
            Syrevex.Log("New sensor search complete.");
        }

        private void CollectorRemoved()
        {
            // Replaces the device details so stale settings from the removed collector are no
            // longer shown.
            OnUi(delegate { deviceInfoTextBox.Text = "Collector removed."; });
        }
    }
}
