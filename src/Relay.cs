/*
 * Moves remote relay settings between the shared static fields on Syrevex, a report text box and a
 * set of edit controls. InitRelayActions fills both action combo boxes before RelayControls loads
 * the stored presets and actions into them and sets which controls are enabled. The relay check
 * box handler turns those controls on or off. SaveRelay parses the controls back into the same
 * static fields, and RelayInfo later prints them. Out-of-range values written by SaveRelay are
 * filtered out again when the settings are displayed.
 */
using System;
using System.Windows.Forms;

namespace UsbGprsTcpConfig
{
    public static class Relay
    {
        public static void RelayDisabled(RichTextBox diTextBox)
        {
            diTextBox.AppendText(Environment.NewLine);
            diTextBox.AppendText("Remote Relay: Disabled\r\n");
        }

        public static void RelayInfo(RichTextBox diTextBox, int incomingCount, int outgoingCount)
        {
            // && binds tighter than ||, so a 3G collector reports disabled whatever the presets
            // hold.
            if (Syrevex.RelayIncomingPreset == 0 && Syrevex.RelayOutgoingPreset == 0 
                || Syrevex.DeviceType == Syrevex._DeviceTypeThreeG) // May not have facility for relay.
            {
                RelayDisabled(diTextBox);
                return;
            }

            diTextBox.AppendText(Environment.NewLine);
            // Presets above 2,000,000,000 are not printed. For example, the 4294967295 that
            // SaveRelay stores for unparsable text is skipped.
            if (Syrevex.RelayIncomingPreset <= 2000000000) // Consider this number a default or max
                diTextBox.AppendText(String.Format("Relay Incoming Preset: {0}\r\n", Syrevex.RelayIncomingPreset));
            if (Syrevex.RelayOutgoingPreset <= 2000000000) // Consider this number a default or max
                diTextBox.AppendText(String.Format("Relay Outgoing Preset: {0}\r\n", Syrevex.RelayOutgoingPreset));
            if (Syrevex.RelayTimeOn <= 2000000000) // Consider this number a default or max
                diTextBox.AppendText(String.Format("Relay ON Time: {0}\r\n", Syrevex.RelayTimeOn));
            // The index is checked against the caller's count rather than RelayActions.Length, so
            // the caller must pass a count no larger than that array.
            if (Syrevex.IncomingAction >= 0 && Syrevex.IncomingAction < incomingCount)
                diTextBox.AppendText(String.Format("Incoming Action: {0}\r\n", Syrevex.RelayActions[Syrevex.IncomingAction]));
            if (Syrevex.OutgoingAction >= 0 && Syrevex.OutgoingAction < outgoingCount)
                diTextBox.AppendText(String.Format("Outgoing Action: {0}\r\n", Syrevex.RelayActions[Syrevex.OutgoingAction]));
        }

        public static void RelayControls(int incomingCount, int outgoingCount,
            ComboBox incomingComboBox, ComboBox outgoingComboBox, 
            TextBox incomingTextBox, TextBox outgoingTextBox, TextBox timeOnTextBox, 
            CheckBox relayCheckBox)
        {
            // An out-of-range action leaves the current selection in place, which is index 0 if
            // InitRelayActions ran first.
            if (Syrevex.IncomingAction >= 0 && Syrevex.IncomingAction < incomingCount)
                incomingComboBox.SelectedIndex = Syrevex.IncomingAction;
            if (Syrevex.OutgoingAction >= 0 && Syrevex.OutgoingAction < outgoingCount)
                outgoingComboBox.SelectedIndex = Syrevex.OutgoingAction;
            incomingTextBox.Text = Syrevex.RelayIncomingPreset.ToString();
            outgoingTextBox.Text = Syrevex.RelayOutgoingPreset.ToString();
            timeOnTextBox.Text = Syrevex.RelayTimeOn.ToString();

            // Both presets at 0 means the relay is off but the user may turn it on. A positive
            // preset with neither at 65535 means it is on. A 65535 in either preset locks the
            // check box. A negative preset with no positive one and no 65535 matches no branch and
            // leaves the controls as they were.
            if (Syrevex.RelayIncomingPreset == 0 && Syrevex.RelayOutgoingPreset == 0)
            {    // Disabled
                relayCheckBox.Enabled = true;
                relayCheckBox.Checked = false;
                incomingTextBox.Enabled = false;
                outgoingTextBox.Enabled = false;
                timeOnTextBox.Enabled = false;
                incomingComboBox.Enabled = false;
                outgoingComboBox.Enabled = false;
            }
            else if ((Syrevex.RelayIncomingPreset > 0 || Syrevex.RelayOutgoingPreset > 0)
                && Syrevex.RelayIncomingPreset != 65535 && Syrevex.RelayOutgoingPreset != 65535)
            {    // Enabled
                relayCheckBox.Enabled = true;
                relayCheckBox.Checked = true;
                incomingTextBox.Enabled = true;
                outgoingTextBox.Enabled = true;
                timeOnTextBox.Enabled = true;
                incomingComboBox.Enabled = true;
                outgoingComboBox.Enabled = true;
            }
            else if (Syrevex.RelayIncomingPreset == 65535 || Syrevex.RelayOutgoingPreset == 65535)
            {    // Disabled and fixed
                relayCheckBox.Enabled = false;
                relayCheckBox.Checked = false;
                incomingTextBox.Enabled = false;
                outgoingTextBox.Enabled = false;
                timeOnTextBox.Enabled = false;
                incomingComboBox.Enabled = false;
                outgoingComboBox.Enabled = false;
                // These zeros replace the texts loaded above, so saving from this state stores
                // both presets as 0.
                incomingTextBox.Text = "0";
                outgoingTextBox.Text = "0";
                timeOnTextBox.Text = "0";
            }
        }

        public static void InitRelayActions(ComboBox incomingComboBox, ComboBox outgoingComboBox)
        {
            // Both combo boxes get the same list in the same order, so a selected index maps
            // straight back into RelayActions.
            foreach (String action in Syrevex.RelayActions)
            {
                incomingComboBox.Items.Add(action);
                outgoingComboBox.Items.Add(action);
            }
            incomingComboBox.SelectedIndex = 0;
            outgoingComboBox.SelectedIndex = 0;
        }

        public static void RelayCheckBoxChanged(CheckBox relayCheckBox,
            ComboBox incomingComboBox, ComboBox outgoingComboBox,
            TextBox incomingTextBox, TextBox outgoingTextBox, TextBox timeOnTextBox)
        {
            incomingTextBox.Enabled = relayCheckBox.Checked;
            outgoingTextBox.Enabled = relayCheckBox.Checked;
            // Zeroed presets are saved by SaveRelay as 0 and 0, which RelayInfo and RelayControls
            // both treat as disabled.
            if (!relayCheckBox.Checked) // Is it just being disabled?
            {
                incomingTextBox.Text = "0";
                outgoingTextBox.Text = "0";
            }
            timeOnTextBox.Enabled = relayCheckBox.Checked;
            incomingComboBox.Enabled = relayCheckBox.Checked;
            outgoingComboBox.Enabled = relayCheckBox.Checked;
        }

        public static void SaveRelay(ComboBox incomingComboBox, ComboBox outgoingComboBox,
            TextBox incomingTextBox, TextBox outgoingTextBox, TextBox timeOnTextBox)
        {
            // Incoming preset
            long result;
            // Unparsable or empty text stores 4294967295. RelayInfo then hides it, but
            // RelayControls treats it as an enabled preset.
            if (!long.TryParse(incomingTextBox.Text, out result))
                Syrevex.RelayIncomingPreset = 4294967295;
            else
                Syrevex.RelayIncomingPreset = result;
            // Outgoing preset
            if (!long.TryParse(outgoingTextBox.Text, out result))
                Syrevex.RelayOutgoingPreset = 4294967295;
            else
                Syrevex.RelayOutgoingPreset = result;
            // Time On
            if (!long.TryParse(timeOnTextBox.Text, out result))
                Syrevex.RelayTimeOn = 16777215;
            else
                Syrevex.RelayTimeOn = (int)result;
            // SelectedIndex is -1 when nothing is selected. RelayInfo and RelayControls ignore
            // negative actions.
            Syrevex.IncomingAction = incomingComboBox.SelectedIndex;
            Syrevex.OutgoingAction = outgoingComboBox.SelectedIndex;
        }
    }
}
