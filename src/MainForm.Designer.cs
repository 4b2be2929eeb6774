namespace UsbGprsTcpConfig
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.readButton = new System.Windows.Forms.Button();
            this.syncTimeButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.sensorsButton = new System.Windows.Forms.Button();
            this.todayDataButton = new System.Windows.Forms.Button();
            this.newSensorButton = new System.Windows.Forms.Button();
            this.clearMemoryButton = new System.Windows.Forms.Button();
            this.testSmsButton = new System.Windows.Forms.Button();
            this.setPinButton = new System.Windows.Forms.Button();
            this.timeLabel = new System.Windows.Forms.Label();
            this.deviceInfoTextBox = new System.Windows.Forms.RichTextBox();
            this.allowedSensorsLabel = new System.Windows.Forms.Label();
            this.allowedSensorsListBox = new System.Windows.Forms.ListBox();
            this.connectedSensorsLabel = new System.Windows.Forms.Label();
            this.connectedSensorsListBox = new System.Windows.Forms.ListBox();
            this.logLabel = new System.Windows.Forms.Label();
            this.logTextBox = new System.Windows.Forms.TextBox();
            this.relayGroupBox = new System.Windows.Forms.GroupBox();
            this.settingsGroupBox = new System.Windows.Forms.GroupBox();
            this.relayCheckBox = new System.Windows.Forms.CheckBox();
            this.incomingActionLabel = new System.Windows.Forms.Label();
            this.incomingActionComboBox = new System.Windows.Forms.ComboBox();
            this.outgoingActionLabel = new System.Windows.Forms.Label();
            this.outgoingActionComboBox = new System.Windows.Forms.ComboBox();
            this.incomingPresetLabel = new System.Windows.Forms.Label();
            this.incomingPresetTextBox = new System.Windows.Forms.TextBox();
            this.outgoingPresetLabel = new System.Windows.Forms.Label();
            this.outgoingPresetTextBox = new System.Windows.Forms.TextBox();
            this.relayTimeOnLabel = new System.Windows.Forms.Label();
            this.relayTimeOnTextBox = new System.Windows.Forms.TextBox();
            this.serverLabel = new System.Windows.Forms.Label();
            this.serverComboBox = new System.Windows.Forms.ComboBox();
            this.serverAddressLabel = new System.Windows.Forms.Label();
            this.serverAddressTextBox = new System.Windows.Forms.TextBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.portTextBox = new System.Windows.Forms.TextBox();
            this.dhcpCheckBox = new System.Windows.Forms.CheckBox();
            this.localIpLabel = new System.Windows.Forms.Label();
            this.localIpTextBox = new System.Windows.Forms.TextBox();
            this.maskLabel = new System.Windows.Forms.Label();
            this.maskTextBox = new System.Windows.Forms.TextBox();
            this.gatewayLabel = new System.Windows.Forms.Label();
            this.gatewayTextBox = new System.Windows.Forms.TextBox();
            this.uploadIntervalLabel = new System.Windows.Forms.Label();
            this.uploadIntervalTextBox = new System.Windows.Forms.TextBox();
            this.smscLabel = new System.Windows.Forms.Label();
            this.smscTextBox = new System.Windows.Forms.TextBox();
            this.settingsNumberLabel = new System.Windows.Forms.Label();
            this.settingsNumberTextBox = new System.Windows.Forms.TextBox();
            this.reportsNumberLabel = new System.Windows.Forms.Label();
            this.reportsNumberTextBox = new System.Windows.Forms.TextBox();
            this.apnOperatorLabel = new System.Windows.Forms.Label();
            this.apnComboBox = new System.Windows.Forms.ComboBox();
            this.apnLabel = new System.Windows.Forms.Label();
            this.apnTextBox = new System.Windows.Forms.TextBox();
            this.apnUserLabel = new System.Windows.Forms.Label();
            this.apnUserTextBox = new System.Windows.Forms.TextBox();
            this.apnPasswordLabel = new System.Windows.Forms.Label();
            this.apnPasswordTextBox = new System.Windows.Forms.TextBox();
            this.pinLabel = new System.Windows.Forms.Label();
            this.pinTextBox = new System.Windows.Forms.TextBox();
            this.relayGroupBox.SuspendLayout();
            this.settingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // readButton
            // 
            this.readButton.Location = new System.Drawing.Point(12, 12);
            this.readButton.Name = "readButton";
            this.readButton.Size = new System.Drawing.Size(180, 28);
            this.readButton.TabIndex = 0;
            this.readButton.Text = "Read";
            this.readButton.UseVisualStyleBackColor = true;
            this.readButton.Click += new System.EventHandler(this.readButton_Click);
            // 
            // syncTimeButton
            // 
            this.syncTimeButton.Location = new System.Drawing.Point(12, 46);
            this.syncTimeButton.Name = "syncTimeButton";
            this.syncTimeButton.Size = new System.Drawing.Size(180, 28);
            this.syncTimeButton.TabIndex = 1;
            this.syncTimeButton.Text = "Sync time";
            this.syncTimeButton.UseVisualStyleBackColor = true;
            this.syncTimeButton.Click += new System.EventHandler(this.syncTimeButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(12, 80);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(180, 28);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "Save settings";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // sensorsButton
            // 
            this.sensorsButton.Location = new System.Drawing.Point(12, 114);
            this.sensorsButton.Name = "sensorsButton";
            this.sensorsButton.Size = new System.Drawing.Size(180, 28);
            this.sensorsButton.TabIndex = 3;
            this.sensorsButton.Text = "Sensors";
            this.sensorsButton.UseVisualStyleBackColor = true;
            this.sensorsButton.Click += new System.EventHandler(this.sensorsButton_Click);
            // 
            // todayDataButton
            // 
            this.todayDataButton.Location = new System.Drawing.Point(12, 148);
            this.todayDataButton.Name = "todayDataButton";
            this.todayDataButton.Size = new System.Drawing.Size(180, 28);
            this.todayDataButton.TabIndex = 4;
            this.todayDataButton.Text = "Today's data";
            this.todayDataButton.UseVisualStyleBackColor = true;
            this.todayDataButton.Click += new System.EventHandler(this.todayDataButton_Click);
            // 
            // newSensorButton
            // 
            this.newSensorButton.Location = new System.Drawing.Point(12, 182);
            this.newSensorButton.Name = "newSensorButton";
            this.newSensorButton.Size = new System.Drawing.Size(180, 28);
            this.newSensorButton.TabIndex = 5;
            this.newSensorButton.Text = "New sensor";
            this.newSensorButton.UseVisualStyleBackColor = true;
            this.newSensorButton.Click += new System.EventHandler(this.newSensorButton_Click);
            // 
            // clearMemoryButton
            // 
            this.clearMemoryButton.Location = new System.Drawing.Point(12, 216);
            this.clearMemoryButton.Name = "clearMemoryButton";
            this.clearMemoryButton.Size = new System.Drawing.Size(180, 28);
            this.clearMemoryButton.TabIndex = 6;
            this.clearMemoryButton.Text = "Clear memory";
            this.clearMemoryButton.UseVisualStyleBackColor = true;
            this.clearMemoryButton.Click += new System.EventHandler(this.clearMemoryButton_Click);
            // 
            // testSmsButton
            // 
            this.testSmsButton.Location = new System.Drawing.Point(12, 250);
            this.testSmsButton.Name = "testSmsButton";
            this.testSmsButton.Size = new System.Drawing.Size(180, 28);
            this.testSmsButton.TabIndex = 7;
            this.testSmsButton.Text = "Test SMS";
            this.testSmsButton.UseVisualStyleBackColor = true;
            this.testSmsButton.Click += new System.EventHandler(this.testSmsButton_Click);
            // 
            // setPinButton
            // 
            this.setPinButton.Location = new System.Drawing.Point(12, 284);
            this.setPinButton.Name = "setPinButton";
            this.setPinButton.Size = new System.Drawing.Size(180, 28);
            this.setPinButton.TabIndex = 8;
            this.setPinButton.Text = "Set PIN";
            this.setPinButton.UseVisualStyleBackColor = true;
            this.setPinButton.Click += new System.EventHandler(this.setPinButton_Click);
            // 
            // timeLabel
            // 
            this.timeLabel.Location = new System.Drawing.Point(200, 14);
            this.timeLabel.Name = "timeLabel";
            this.timeLabel.AutoSize = true;
            this.timeLabel.Size = new System.Drawing.Size(300, 18);
            this.timeLabel.TabIndex = 9;
            this.timeLabel.Text = "Clock: -";
            // 
            // deviceInfoTextBox
            // 
            this.deviceInfoTextBox.Location = new System.Drawing.Point(200, 36);
            this.deviceInfoTextBox.Name = "deviceInfoTextBox";
            this.deviceInfoTextBox.ReadOnly = true;
            this.deviceInfoTextBox.Size = new System.Drawing.Size(300, 276);
            this.deviceInfoTextBox.TabIndex = 10;
            this.deviceInfoTextBox.Text = "";
            // 
            // allowedSensorsLabel
            // 
            this.allowedSensorsLabel.Location = new System.Drawing.Point(12, 320);
            this.allowedSensorsLabel.Name = "allowedSensorsLabel";
            this.allowedSensorsLabel.AutoSize = true;
            this.allowedSensorsLabel.Size = new System.Drawing.Size(100, 13);
            this.allowedSensorsLabel.TabIndex = 11;
            this.allowedSensorsLabel.Text = "Allowed sensors";
            // 
            // allowedSensorsListBox
            // 
            this.allowedSensorsListBox.Location = new System.Drawing.Point(12, 340);
            this.allowedSensorsListBox.Name = "allowedSensorsListBox";
            this.allowedSensorsListBox.FormattingEnabled = true;
            this.allowedSensorsListBox.Size = new System.Drawing.Size(180, 160);
            this.allowedSensorsListBox.TabIndex = 12;
            // 
            // connectedSensorsLabel
            // 
            this.connectedSensorsLabel.Location = new System.Drawing.Point(12, 514);
            this.connectedSensorsLabel.Name = "connectedSensorsLabel";
            this.connectedSensorsLabel.AutoSize = true;
            this.connectedSensorsLabel.Size = new System.Drawing.Size(100, 13);
            this.connectedSensorsLabel.TabIndex = 13;
            this.connectedSensorsLabel.Text = "Today's visits";
            // 
            // connectedSensorsListBox
            // 
            this.connectedSensorsListBox.Location = new System.Drawing.Point(12, 534);
            this.connectedSensorsListBox.Name = "connectedSensorsListBox";
            this.connectedSensorsListBox.FormattingEnabled = true;
            this.connectedSensorsListBox.Size = new System.Drawing.Size(180, 134);
            this.connectedSensorsListBox.TabIndex = 14;
            // 
            // logLabel
            // 
            this.logLabel.Location = new System.Drawing.Point(200, 514);
            this.logLabel.Name = "logLabel";
            this.logLabel.AutoSize = true;
            this.logLabel.Size = new System.Drawing.Size(30, 13);
            this.logLabel.TabIndex = 15;
            this.logLabel.Text = "Log";
            // 
            // logTextBox
            // 
            this.logTextBox.Location = new System.Drawing.Point(200, 534);
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.Multiline = true;
            this.logTextBox.ReadOnly = true;
            this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logTextBox.Size = new System.Drawing.Size(750, 134);
            this.logTextBox.TabIndex = 16;
            // 
            // relayGroupBox
            // 
            this.relayGroupBox.Controls.Add(this.relayCheckBox);
            this.relayGroupBox.Controls.Add(this.incomingActionLabel);
            this.relayGroupBox.Controls.Add(this.incomingActionComboBox);
            this.relayGroupBox.Controls.Add(this.outgoingActionLabel);
            this.relayGroupBox.Controls.Add(this.outgoingActionComboBox);
            this.relayGroupBox.Controls.Add(this.incomingPresetLabel);
            this.relayGroupBox.Controls.Add(this.incomingPresetTextBox);
            this.relayGroupBox.Controls.Add(this.outgoingPresetLabel);
            this.relayGroupBox.Controls.Add(this.outgoingPresetTextBox);
            this.relayGroupBox.Controls.Add(this.relayTimeOnLabel);
            this.relayGroupBox.Controls.Add(this.relayTimeOnTextBox);
            this.relayGroupBox.Location = new System.Drawing.Point(200, 320);
            this.relayGroupBox.Name = "relayGroupBox";
            this.relayGroupBox.Size = new System.Drawing.Size(300, 186);
            this.relayGroupBox.TabIndex = 17;
            this.relayGroupBox.Text = "Relay";
            // 
            // settingsGroupBox
            // 
            this.settingsGroupBox.Controls.Add(this.serverLabel);
            this.settingsGroupBox.Controls.Add(this.serverComboBox);
            this.settingsGroupBox.Controls.Add(this.serverAddressLabel);
            this.settingsGroupBox.Controls.Add(this.serverAddressTextBox);
            this.settingsGroupBox.Controls.Add(this.portLabel);
            this.settingsGroupBox.Controls.Add(this.portTextBox);
            this.settingsGroupBox.Controls.Add(this.dhcpCheckBox);
            this.settingsGroupBox.Controls.Add(this.localIpLabel);
            this.settingsGroupBox.Controls.Add(this.localIpTextBox);
            this.settingsGroupBox.Controls.Add(this.maskLabel);
            this.settingsGroupBox.Controls.Add(this.maskTextBox);
            this.settingsGroupBox.Controls.Add(this.gatewayLabel);
            this.settingsGroupBox.Controls.Add(this.gatewayTextBox);
            this.settingsGroupBox.Controls.Add(this.uploadIntervalLabel);
            this.settingsGroupBox.Controls.Add(this.uploadIntervalTextBox);
            this.settingsGroupBox.Controls.Add(this.smscLabel);
            this.settingsGroupBox.Controls.Add(this.smscTextBox);
            this.settingsGroupBox.Controls.Add(this.settingsNumberLabel);
            this.settingsGroupBox.Controls.Add(this.settingsNumberTextBox);
            this.settingsGroupBox.Controls.Add(this.reportsNumberLabel);
            this.settingsGroupBox.Controls.Add(this.reportsNumberTextBox);
            this.settingsGroupBox.Controls.Add(this.apnOperatorLabel);
            this.settingsGroupBox.Controls.Add(this.apnComboBox);
            this.settingsGroupBox.Controls.Add(this.apnLabel);
            this.settingsGroupBox.Controls.Add(this.apnTextBox);
            this.settingsGroupBox.Controls.Add(this.apnUserLabel);
            this.settingsGroupBox.Controls.Add(this.apnUserTextBox);
            this.settingsGroupBox.Controls.Add(this.apnPasswordLabel);
            this.settingsGroupBox.Controls.Add(this.apnPasswordTextBox);
            this.settingsGroupBox.Controls.Add(this.pinLabel);
            this.settingsGroupBox.Controls.Add(this.pinTextBox);
            this.settingsGroupBox.Location = new System.Drawing.Point(510, 12);
            this.settingsGroupBox.Name = "settingsGroupBox";
            this.settingsGroupBox.Size = new System.Drawing.Size(440, 494);
            this.settingsGroupBox.TabIndex = 18;
            this.settingsGroupBox.Text = "Network settings";
            // 
            // relayCheckBox
            // 
            this.relayCheckBox.Location = new System.Drawing.Point(10, 20);
            this.relayCheckBox.Name = "relayCheckBox";
            this.relayCheckBox.AutoSize = true;
            this.relayCheckBox.Size = new System.Drawing.Size(100, 17);
            this.relayCheckBox.TabIndex = 0;
            this.relayCheckBox.Text = "Relay enabled";
            this.relayCheckBox.UseVisualStyleBackColor = true;
            this.relayCheckBox.CheckedChanged += new System.EventHandler(this.relayCheckBox_CheckedChanged);
            // 
            // incomingActionLabel
            // 
            this.incomingActionLabel.Location = new System.Drawing.Point(10, 49);
            this.incomingActionLabel.Name = "incomingActionLabel";
            this.incomingActionLabel.AutoSize = true;
            this.incomingActionLabel.Size = new System.Drawing.Size(90, 13);
            this.incomingActionLabel.TabIndex = 1;
            this.incomingActionLabel.Text = "Incoming action";
            // 
            // incomingActionComboBox
            // 
            this.incomingActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.incomingActionComboBox.FormattingEnabled = true;
            this.incomingActionComboBox.Location = new System.Drawing.Point(135, 46);
            this.incomingActionComboBox.Name = "incomingActionComboBox";
            this.incomingActionComboBox.Size = new System.Drawing.Size(150, 21);
            this.incomingActionComboBox.TabIndex = 2;
            // 
            // outgoingActionLabel
            // 
            this.outgoingActionLabel.Location = new System.Drawing.Point(10, 75);
            this.outgoingActionLabel.Name = "outgoingActionLabel";
            this.outgoingActionLabel.AutoSize = true;
            this.outgoingActionLabel.Size = new System.Drawing.Size(90, 13);
            this.outgoingActionLabel.TabIndex = 3;
            this.outgoingActionLabel.Text = "Outgoing action";
            // 
            // outgoingActionComboBox
            // 
            this.outgoingActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outgoingActionComboBox.FormattingEnabled = true;
            this.outgoingActionComboBox.Location = new System.Drawing.Point(135, 72);
            this.outgoingActionComboBox.Name = "outgoingActionComboBox";
            this.outgoingActionComboBox.Size = new System.Drawing.Size(150, 21);
            this.outgoingActionComboBox.TabIndex = 4;
            // 
            // incomingPresetLabel
            // 
            this.incomingPresetLabel.Location = new System.Drawing.Point(10, 101);
            this.incomingPresetLabel.Name = "incomingPresetLabel";
            this.incomingPresetLabel.AutoSize = true;
            this.incomingPresetLabel.Size = new System.Drawing.Size(90, 13);
            this.incomingPresetLabel.TabIndex = 5;
            this.incomingPresetLabel.Text = "Incoming preset";
            // 
            // incomingPresetTextBox
            // 
            this.incomingPresetTextBox.Location = new System.Drawing.Point(135, 98);
            this.incomingPresetTextBox.Name = "incomingPresetTextBox";
            this.incomingPresetTextBox.Size = new System.Drawing.Size(150, 21);
            this.incomingPresetTextBox.TabIndex = 6;
            // 
            // outgoingPresetLabel
            // 
            this.outgoingPresetLabel.Location = new System.Drawing.Point(10, 127);
            this.outgoingPresetLabel.Name = "outgoingPresetLabel";
            this.outgoingPresetLabel.AutoSize = true;
            this.outgoingPresetLabel.Size = new System.Drawing.Size(90, 13);
            this.outgoingPresetLabel.TabIndex = 7;
            this.outgoingPresetLabel.Text = "Outgoing preset";
            // 
            // outgoingPresetTextBox
            // 
            this.outgoingPresetTextBox.Location = new System.Drawing.Point(135, 124);
            this.outgoingPresetTextBox.Name = "outgoingPresetTextBox";
            this.outgoingPresetTextBox.Size = new System.Drawing.Size(150, 21);
            this.outgoingPresetTextBox.TabIndex = 8;
            // 
            // relayTimeOnLabel
            // 
            this.relayTimeOnLabel.Location = new System.Drawing.Point(10, 153);
            this.relayTimeOnLabel.Name = "relayTimeOnLabel";
            this.relayTimeOnLabel.AutoSize = true;
            this.relayTimeOnLabel.Size = new System.Drawing.Size(90, 13);
            this.relayTimeOnLabel.TabIndex = 9;
            this.relayTimeOnLabel.Text = "ON time";
            // 
            // relayTimeOnTextBox
            // 
            this.relayTimeOnTextBox.Location = new System.Drawing.Point(135, 150);
            this.relayTimeOnTextBox.Name = "relayTimeOnTextBox";
            this.relayTimeOnTextBox.Size = new System.Drawing.Size(150, 21);
            this.relayTimeOnTextBox.TabIndex = 10;
            // 
            // serverLabel
            // 
            this.serverLabel.Location = new System.Drawing.Point(10, 23);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.AutoSize = true;
            this.serverLabel.Size = new System.Drawing.Size(90, 13);
            this.serverLabel.TabIndex = 0;
            this.serverLabel.Text = "Server";
            // 
            // serverComboBox
            // 
            this.serverComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serverComboBox.FormattingEnabled = true;
            this.serverComboBox.Location = new System.Drawing.Point(125, 20);
            this.serverComboBox.Name = "serverComboBox";
            this.serverComboBox.Size = new System.Drawing.Size(300, 21);
            this.serverComboBox.TabIndex = 1;
            this.serverComboBox.SelectedIndexChanged += new System.EventHandler(this.serverComboBox_SelectedIndexChanged);
            // 
            // serverAddressLabel
            // 
            this.serverAddressLabel.Location = new System.Drawing.Point(10, 52);
            this.serverAddressLabel.Name = "serverAddressLabel";
            this.serverAddressLabel.AutoSize = true;
            this.serverAddressLabel.Size = new System.Drawing.Size(90, 13);
            this.serverAddressLabel.TabIndex = 2;
            this.serverAddressLabel.Text = "Address";
            // 
            // serverAddressTextBox
            // 
            this.serverAddressTextBox.Location = new System.Drawing.Point(125, 49);
            this.serverAddressTextBox.Name = "serverAddressTextBox";
            this.serverAddressTextBox.Size = new System.Drawing.Size(300, 21);
            this.serverAddressTextBox.TabIndex = 3;
            // 
            // portLabel
            // 
            this.portLabel.Location = new System.Drawing.Point(10, 81);
            this.portLabel.Name = "portLabel";
            this.portLabel.AutoSize = true;
            this.portLabel.Size = new System.Drawing.Size(90, 13);
            this.portLabel.TabIndex = 4;
            this.portLabel.Text = "Port";
            // 
            // portTextBox
            // 
            this.portTextBox.Location = new System.Drawing.Point(125, 78);
            this.portTextBox.Name = "portTextBox";
            this.portTextBox.Size = new System.Drawing.Size(300, 21);
            this.portTextBox.TabIndex = 5;
            // 
            // dhcpCheckBox
            // 
            this.dhcpCheckBox.Location = new System.Drawing.Point(125, 107);
            this.dhcpCheckBox.Name = "dhcpCheckBox";
            this.dhcpCheckBox.AutoSize = true;
            this.dhcpCheckBox.Size = new System.Drawing.Size(60, 17);
            this.dhcpCheckBox.TabIndex = 6;
            this.dhcpCheckBox.Text = "DHCP";
            this.dhcpCheckBox.UseVisualStyleBackColor = true;
            // 
            // localIpLabel
            // 
            this.localIpLabel.Location = new System.Drawing.Point(10, 139);
            this.localIpLabel.Name = "localIpLabel";
            this.localIpLabel.AutoSize = true;
            this.localIpLabel.Size = new System.Drawing.Size(90, 13);
            this.localIpLabel.TabIndex = 7;
            this.localIpLabel.Text = "Local IP";
            // 
            // localIpTextBox
            // 
            this.localIpTextBox.Location = new System.Drawing.Point(125, 136);
            this.localIpTextBox.Name = "localIpTextBox";
            this.localIpTextBox.Size = new System.Drawing.Size(300, 21);
            this.localIpTextBox.TabIndex = 8;
            // 
            // maskLabel
            // 
            this.maskLabel.Location = new System.Drawing.Point(10, 168);
            this.maskLabel.Name = "maskLabel";
            this.maskLabel.AutoSize = true;
            this.maskLabel.Size = new System.Drawing.Size(90, 13);
            this.maskLabel.TabIndex = 9;
            this.maskLabel.Text = "Mask";
            // 
            // maskTextBox
            // 
            this.maskTextBox.Location = new System.Drawing.Point(125, 165);
            this.maskTextBox.Name = "maskTextBox";
            this.maskTextBox.Size = new System.Drawing.Size(300, 21);
            this.maskTextBox.TabIndex = 10;
            // 
            // gatewayLabel
            // 
            this.gatewayLabel.Location = new System.Drawing.Point(10, 197);
            this.gatewayLabel.Name = "gatewayLabel";
            this.gatewayLabel.AutoSize = true;
            this.gatewayLabel.Size = new System.Drawing.Size(90, 13);
            this.gatewayLabel.TabIndex = 11;
            this.gatewayLabel.Text = "Gateway";
            // 
            // gatewayTextBox
            // 
            this.gatewayTextBox.Location = new System.Drawing.Point(125, 194);
            this.gatewayTextBox.Name = "gatewayTextBox";
            this.gatewayTextBox.Size = new System.Drawing.Size(300, 21);
            this.gatewayTextBox.TabIndex = 12;
            // 
            // uploadIntervalLabel
            // 
            this.uploadIntervalLabel.Location = new System.Drawing.Point(10, 226);
            this.uploadIntervalLabel.Name = "uploadIntervalLabel";
            this.uploadIntervalLabel.AutoSize = true;
            this.uploadIntervalLabel.Size = new System.Drawing.Size(90, 13);
            this.uploadIntervalLabel.TabIndex = 13;
            this.uploadIntervalLabel.Text = "Upload interval";
            // 
            // uploadIntervalTextBox
            // 
            this.uploadIntervalTextBox.Location = new System.Drawing.Point(125, 223);
            this.uploadIntervalTextBox.Name = "uploadIntervalTextBox";
            this.uploadIntervalTextBox.Size = new System.Drawing.Size(300, 21);
            this.uploadIntervalTextBox.TabIndex = 14;
            // 
            // smscLabel
            // 
            this.smscLabel.Location = new System.Drawing.Point(10, 255);
            this.smscLabel.Name = "smscLabel";
            this.smscLabel.AutoSize = true;
            this.smscLabel.Size = new System.Drawing.Size(90, 13);
            this.smscLabel.TabIndex = 15;
            this.smscLabel.Text = "SMSC";
            // 
            // smscTextBox
            // 
            this.smscTextBox.Location = new System.Drawing.Point(125, 252);
            this.smscTextBox.Name = "smscTextBox";
            this.smscTextBox.MaxLength = 16;
            this.smscTextBox.Size = new System.Drawing.Size(300, 21);
            this.smscTextBox.TabIndex = 16;
            // 
            // settingsNumberLabel
            // 
            this.settingsNumberLabel.Location = new System.Drawing.Point(10, 284);
            this.settingsNumberLabel.Name = "settingsNumberLabel";
            this.settingsNumberLabel.AutoSize = true;
            this.settingsNumberLabel.Size = new System.Drawing.Size(90, 13);
            this.settingsNumberLabel.TabIndex = 17;
            this.settingsNumberLabel.Text = "Settings number";
            // 
            // settingsNumberTextBox
            // 
            this.settingsNumberTextBox.Location = new System.Drawing.Point(125, 281);
            this.settingsNumberTextBox.Name = "settingsNumberTextBox";
            this.settingsNumberTextBox.MaxLength = 16;
            this.settingsNumberTextBox.Size = new System.Drawing.Size(300, 21);
            this.settingsNumberTextBox.TabIndex = 18;
            // 
            // reportsNumberLabel
            // 
            this.reportsNumberLabel.Location = new System.Drawing.Point(10, 313);
            this.reportsNumberLabel.Name = "reportsNumberLabel";
            this.reportsNumberLabel.AutoSize = true;
            this.reportsNumberLabel.Size = new System.Drawing.Size(90, 13);
            this.reportsNumberLabel.TabIndex = 19;
            this.reportsNumberLabel.Text = "Reports number";
            // 
            // reportsNumberTextBox
            // 
            this.reportsNumberTextBox.Location = new System.Drawing.Point(125, 310);
            this.reportsNumberTextBox.Name = "reportsNumberTextBox";
            this.reportsNumberTextBox.MaxLength = 16;
            this.reportsNumberTextBox.Size = new System.Drawing.Size(300, 21);
            this.reportsNumberTextBox.TabIndex = 20;
            // 
            // apnOperatorLabel
            // 
            this.apnOperatorLabel.Location = new System.Drawing.Point(10, 342);
            this.apnOperatorLabel.Name = "apnOperatorLabel";
            this.apnOperatorLabel.AutoSize = true;
            this.apnOperatorLabel.Size = new System.Drawing.Size(90, 13);
            this.apnOperatorLabel.TabIndex = 21;
            this.apnOperatorLabel.Text = "Operator";
            // 
            // apnComboBox
            // 
            this.apnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.apnComboBox.FormattingEnabled = true;
            this.apnComboBox.Location = new System.Drawing.Point(125, 339);
            this.apnComboBox.Name = "apnComboBox";
            this.apnComboBox.Size = new System.Drawing.Size(300, 21);
            this.apnComboBox.TabIndex = 22;
            this.apnComboBox.SelectedIndexChanged += new System.EventHandler(this.apnComboBox_SelectedIndexChanged);
            // 
            // apnLabel
            // 
            this.apnLabel.Location = new System.Drawing.Point(10, 371);
            this.apnLabel.Name = "apnLabel";
            this.apnLabel.AutoSize = true;
            this.apnLabel.Size = new System.Drawing.Size(90, 13);
            this.apnLabel.TabIndex = 23;
            this.apnLabel.Text = "APN";
            // 
            // apnTextBox
            // 
            this.apnTextBox.Location = new System.Drawing.Point(125, 368);
            this.apnTextBox.Name = "apnTextBox";
            this.apnTextBox.MaxLength = 31;
            this.apnTextBox.Size = new System.Drawing.Size(300, 21);
            this.apnTextBox.TabIndex = 24;
            // 
            // apnUserLabel
            // 
            this.apnUserLabel.Location = new System.Drawing.Point(10, 400);
            this.apnUserLabel.Name = "apnUserLabel";
            this.apnUserLabel.AutoSize = true;
            this.apnUserLabel.Size = new System.Drawing.Size(90, 13);
            this.apnUserLabel.TabIndex = 25;
            this.apnUserLabel.Text = "User";
            // 
            // apnUserTextBox
            // 
            this.apnUserTextBox.Location = new System.Drawing.Point(125, 397);
            this.apnUserTextBox.Name = "apnUserTextBox";
            this.apnUserTextBox.MaxLength = 16;
            this.apnUserTextBox.Size = new System.Drawing.Size(300, 21);
            this.apnUserTextBox.TabIndex = 26;
            // 
            // apnPasswordLabel
            // 
            this.apnPasswordLabel.Location = new System.Drawing.Point(10, 429);
            this.apnPasswordLabel.Name = "apnPasswordLabel";
            this.apnPasswordLabel.AutoSize = true;
            this.apnPasswordLabel.Size = new System.Drawing.Size(90, 13);
            this.apnPasswordLabel.TabIndex = 27;
            this.apnPasswordLabel.Text = "Password";
            // 
            // apnPasswordTextBox
            // 
            this.apnPasswordTextBox.Location = new System.Drawing.Point(125, 426);
            this.apnPasswordTextBox.Name = "apnPasswordTextBox";
            this.apnPasswordTextBox.MaxLength = 16;
            this.apnPasswordTextBox.Size = new System.Drawing.Size(300, 21);
            this.apnPasswordTextBox.TabIndex = 28;
            // 
            // pinLabel
            // 
            this.pinLabel.Location = new System.Drawing.Point(10, 458);
            this.pinLabel.Name = "pinLabel";
            this.pinLabel.AutoSize = true;
            this.pinLabel.Size = new System.Drawing.Size(90, 13);
            this.pinLabel.TabIndex = 29;
            this.pinLabel.Text = "PIN";
            // 
            // pinTextBox
            // 
            this.pinTextBox.Location = new System.Drawing.Point(125, 455);
            this.pinTextBox.Name = "pinTextBox";
            this.pinTextBox.MaxLength = 8;
            this.pinTextBox.Size = new System.Drawing.Size(300, 21);
            this.pinTextBox.TabIndex = 30;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(962, 680);
            this.Controls.Add(this.settingsGroupBox);
            this.Controls.Add(this.relayGroupBox);
            this.Controls.Add(this.logTextBox);
            this.Controls.Add(this.logLabel);
            this.Controls.Add(this.connectedSensorsListBox);
            this.Controls.Add(this.connectedSensorsLabel);
            this.Controls.Add(this.allowedSensorsListBox);
            this.Controls.Add(this.allowedSensorsLabel);
            this.Controls.Add(this.deviceInfoTextBox);
            this.Controls.Add(this.timeLabel);
            this.Controls.Add(this.setPinButton);
            this.Controls.Add(this.testSmsButton);
            this.Controls.Add(this.clearMemoryButton);
            this.Controls.Add(this.newSensorButton);
            this.Controls.Add(this.todayDataButton);
            this.Controls.Add(this.sensorsButton);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.syncTimeButton);
            this.Controls.Add(this.readButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "USB GPRS/TCP collector settings";
            this.relayGroupBox.ResumeLayout(false);
            this.relayGroupBox.PerformLayout();
            this.settingsGroupBox.ResumeLayout(false);
            this.settingsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button readButton;
        private System.Windows.Forms.Button syncTimeButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button sensorsButton;
        private System.Windows.Forms.Button todayDataButton;
        private System.Windows.Forms.Button newSensorButton;
        private System.Windows.Forms.Button clearMemoryButton;
        private System.Windows.Forms.Button testSmsButton;
        private System.Windows.Forms.Button setPinButton;
        private System.Windows.Forms.Label timeLabel;
        private System.Windows.Forms.RichTextBox deviceInfoTextBox;
        private System.Windows.Forms.Label allowedSensorsLabel;
        private System.Windows.Forms.ListBox allowedSensorsListBox;
        private System.Windows.Forms.Label connectedSensorsLabel;
        private System.Windows.Forms.ListBox connectedSensorsListBox;
        private System.Windows.Forms.Label logLabel;
        private System.Windows.Forms.TextBox logTextBox;
        private System.Windows.Forms.GroupBox relayGroupBox;
        private System.Windows.Forms.GroupBox settingsGroupBox;
        private System.Windows.Forms.CheckBox relayCheckBox;
        private System.Windows.Forms.Label incomingActionLabel;
        private System.Windows.Forms.ComboBox incomingActionComboBox;
        private System.Windows.Forms.Label outgoingActionLabel;
        private System.Windows.Forms.ComboBox outgoingActionComboBox;
        private System.Windows.Forms.Label incomingPresetLabel;
        private System.Windows.Forms.TextBox incomingPresetTextBox;
        private System.Windows.Forms.Label outgoingPresetLabel;
        private System.Windows.Forms.TextBox outgoingPresetTextBox;
        private System.Windows.Forms.Label relayTimeOnLabel;
        private System.Windows.Forms.TextBox relayTimeOnTextBox;
        private System.Windows.Forms.Label serverLabel;
        private System.Windows.Forms.ComboBox serverComboBox;
        private System.Windows.Forms.Label serverAddressLabel;
        private System.Windows.Forms.TextBox serverAddressTextBox;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.TextBox portTextBox;
        private System.Windows.Forms.CheckBox dhcpCheckBox;
        private System.Windows.Forms.Label localIpLabel;
        private System.Windows.Forms.TextBox localIpTextBox;
        private System.Windows.Forms.Label maskLabel;
        private System.Windows.Forms.TextBox maskTextBox;
        private System.Windows.Forms.Label gatewayLabel;
        private System.Windows.Forms.TextBox gatewayTextBox;
        private System.Windows.Forms.Label uploadIntervalLabel;
        private System.Windows.Forms.TextBox uploadIntervalTextBox;
        private System.Windows.Forms.Label smscLabel;
        private System.Windows.Forms.TextBox smscTextBox;
        private System.Windows.Forms.Label settingsNumberLabel;
        private System.Windows.Forms.TextBox settingsNumberTextBox;
        private System.Windows.Forms.Label reportsNumberLabel;
        private System.Windows.Forms.TextBox reportsNumberTextBox;
        private System.Windows.Forms.Label apnOperatorLabel;
        private System.Windows.Forms.ComboBox apnComboBox;
        private System.Windows.Forms.Label apnLabel;
        private System.Windows.Forms.TextBox apnTextBox;
        private System.Windows.Forms.Label apnUserLabel;
        private System.Windows.Forms.TextBox apnUserTextBox;
        private System.Windows.Forms.Label apnPasswordLabel;
        private System.Windows.Forms.TextBox apnPasswordTextBox;
        private System.Windows.Forms.Label pinLabel;
        private System.Windows.Forms.TextBox pinTextBox;
    }
}
