/*
 * Checks XMLSettings against the XML lists copied into the test output folder, and Relay against
 * real WinForms controls. Relay reads from and writes to Syrevex's static relay fields. xUnit
 * builds a new RelayTests instance for each test, so the controls start fresh every time. The
 * constructor resets the Syrevex fields that the tests depend on.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace UsbGprsTcpConfig.Tests
{
    public class XMLSettingsTests
    {
        /// <summary>
        /// The shipped files are read as they are, then once more with no whitespace between tags.
        /// </summary>
        [Fact]
        public void ShippedListsPairServersWithPortsAndFollowTheBlankApnEntry()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string servers = Path.Combine(folder, "ServerList.xml"), apns = Path.Combine(folder, "ApnList.xml");
            // GetTempFileName creates an empty file that both compacted copies reuse in turn.
            string compact = Path.GetTempFileName();
            Func<string, string> compacted = file =>
            {
                // Removes the whitespace between a closing and an opening angle bracket, so the
                // parser must not depend on whitespace nodes.
                File.WriteAllText(compact, Regex.Replace(File.ReadAllText(file), @">\s+<", "><"));
                return compact;
            };
            // Each list is read twice, and the expected values hold every entry twice. Reads
            // therefore add to the lists rather than replace them.
            XMLSettings.GetServerList(servers);
            XMLSettings.GetServerList(compacted(servers));
            XMLSettings.GetApnList(apns);
            XMLSettings.GetApnList(compacted(apns));
            File.Delete(compact);

            Assert.Equal(new[] { "127.0.0.2:8080", "127.0.0.2:8080" }, XMLSettings.Server.Zip(XMLSettings.Port, (s, p) => s + ":" + p));
            Assert.Equal(new[] { "127.0.0.3:8081", "127.0.0.3:8081" }, XMLSettings.SensgrdServer.Zip(XMLSettings.SensgrdPort, (s, p) => s + ":" + p));
            string[] entries = { "Nation A|Telecom One|user1|pass1|internet.one", "Nation B|Telecom Two|user2|pass2|internet.two" };
            // The blank entry appears once, at the head, even though two files were read, followed
            // by the entries from both reads.
            Assert.Equal(new[] { " | | | | " }.Concat(entries).Concat(entries),
                XMLSettings.ApnList.Select(a => string.Join("|", a.Nation, a.Telecom, a.UserName, a.Password, a.APN)));
        }
    }

    /// <summary>
    /// Relay's rules on real controls.
    /// </summary>
    public class RelayTests
    {
        /// <summary>
        /// Each control is created before the constructor body runs, so InitRelayActions fills the
        /// fresh combo boxes.
        /// </summary>
        private readonly RichTextBox info = new RichTextBox();
        private readonly ComboBox incomingAction = new ComboBox();
        private readonly ComboBox outgoingAction = new ComboBox();
        private readonly TextBox incomingPreset = new TextBox();
        private readonly TextBox outgoingPreset = new TextBox();
        private readonly TextBox timeOn = new TextBox();
        private readonly CheckBox relay = new CheckBox();

        public RelayTests()
        {
            // The tests rely on InitRelayActions filling both combo boxes: they pass Items.Count
            // to Relay and select index 3.
            Relay.InitRelayActions(incomingAction, outgoingAction);
            // Syrevex is shared across all test classes, so the device type and action fields are
            // set here rather than assumed.
            Syrevex.DeviceType = Syrevex._DeviceTypeTCPIP;
            Syrevex.RelayTimeOn = 30;
            Syrevex.IncomingAction = 1;
            Syrevex.OutgoingAction = 2;
        }

        private static void Presets(long incoming, long outgoing)
        {
            Syrevex.RelayIncomingPreset = incoming;
            Syrevex.RelayOutgoingPreset = outgoing;
        }

        private string Info()
        {
            // The box is cleared first so each assertion sees only the latest RelayInfo output.
            info.Clear();
            Relay.RelayInfo(info, incomingAction.Items.Count, outgoingAction.Items.Count);
            return info.Text;
        }

        private void Controls()
        {
            Relay.RelayControls(incomingAction.Items.Count, outgoingAction.Items.Count, incomingAction, outgoingAction,
                incomingPreset, outgoingPreset, timeOn, relay);
        }

        [Fact]
        public void RelayInfoIsDisabledForZeroPresetsOrType172AndLeavesOutValuesAbove2Billion()
        {
            Presets(0, 0);
            Assert.Contains("Remote Relay: Disabled", Info());

            Presets(5, 6);
            // Type 172 reports the relay disabled even with nonzero presets.
            Syrevex.DeviceType = 172;
            Assert.Contains("Remote Relay: Disabled", Info());

            Syrevex.DeviceType = Syrevex._DeviceTypeTCPIP;
            // 4294967295 is 2^32 − 1. That incoming preset drops its line while outgoing 6 still
            // prints, and action 1 shows as "ON timer".
            Presets(4294967295, 6);
            string text = Info();
            Assert.DoesNotContain("Incoming Preset", text);
            Assert.Contains("Relay Outgoing Preset: 6", text);
            Assert.Contains("Incoming Action: ON timer", text);
        }

        [Fact]
        public void RelayControlsAreOffForZeroPresetsOnForOthersAndLockedFor65535()
        {
            Presets(0, 0);
            Controls();
            // With both presets zero, the relay check box can still be used but stays unchecked,
            // and the fields behind it are disabled.
            Assert.True(relay.Enabled);
            Assert.False(relay.Checked || incomingPreset.Enabled || incomingAction.Enabled);

            Presets(10, 0);
            Controls();
            Assert.True(relay.Checked && incomingPreset.Enabled && timeOn.Enabled && outgoingAction.Enabled);
            // Each field is filled from Syrevex: presets 10 and 0, on-time 30, actions 1 and 2 as
            // combo indexes.
            Assert.Equal("10 0 30 1 2", string.Join(" ", incomingPreset.Text, outgoingPreset.Text, timeOn.Text,
                incomingAction.SelectedIndex, outgoingAction.SelectedIndex));

            // An incoming preset of 65535 locks the check box off and shows zeros in every field,
            // including the on-time.
            Presets(65535, 5);
            Controls();
            Assert.False(relay.Enabled || relay.Checked || outgoingPreset.Enabled);
            Assert.Equal("0 0 0", string.Join(" ", incomingPreset.Text, outgoingPreset.Text, timeOn.Text));
        }

        [Fact]
        public void UncheckingTheRelayZeroesBothPresetsAndKeepsTheOnTime()
        {
            incomingPreset.Text = "5";
            outgoingPreset.Text = "6";
            timeOn.Text = "7";
            // Checked is set before the handler runs because the handler acts on the box's current
            // state.
            relay.Checked = false;
            Relay.RelayCheckBoxChanged(relay, incomingAction, outgoingAction, incomingPreset, outgoingPreset, timeOn);
            Assert.Equal("0 0 7", string.Join(" ", incomingPreset.Text, outgoingPreset.Text, timeOn.Text));
            Assert.False(incomingPreset.Enabled || timeOn.Enabled || incomingAction.Enabled);

            relay.Checked = true;
            Relay.RelayCheckBoxChanged(relay, incomingAction, outgoingAction, incomingPreset, outgoingPreset, timeOn);
            Assert.True(outgoingPreset.Enabled && timeOn.Enabled && outgoingAction.Enabled);
        }

        [Fact]
        public void SaveRelayStoresFallbacksForTextThatDoesNotParse()
        {
            // "x" fails to parse and becomes 4294967295. The empty on-time becomes 16777215, while
            // "12" is stored as is.
            incomingPreset.Text = "x";
            outgoingPreset.Text = "12";
            timeOn.Text = "";
            incomingAction.SelectedIndex = 3;
            // Actions are stored as combo indexes, so "none selected" is saved as −1.
            outgoingAction.SelectedIndex = -1;
            Relay.SaveRelay(incomingAction, outgoingAction, incomingPreset, outgoingPreset, timeOn);
            Assert.Equal(new long[] { 4294967295, 12, 16777215, 3, -1 }, new long[] { Syrevex.RelayIncomingPreset,
                Syrevex.RelayOutgoingPreset, Syrevex.RelayTimeOn, Syrevex.IncomingAction, Syrevex.OutgoingAction });
        }
    }
}
