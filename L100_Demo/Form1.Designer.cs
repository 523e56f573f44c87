namespace L100_Demo
{
    partial class Form1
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
            this.label27 = new System.Windows.Forms.Label();
            this.tbPinTimout = new System.Windows.Forms.TextBox();
            this.cbMaskInput = new System.Windows.Forms.CheckBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbMaxLength = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.tbMinLength = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tbLanguageID = new System.Windows.Forms.TextBox();
            this.text1 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.tbSleepMode = new System.Windows.Forms.TextBox();
            this.panelBeep = new System.Windows.Forms.Panel();
            this.label31 = new System.Windows.Forms.Label();
            this.tbDuration = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.tbFrequency = new System.Windows.Forms.TextBox();
            this.tbMessageID = new System.Windows.Forms.TextBox();
            this.panelPINEntry = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbBaud = new System.Windows.Forms.ComboBox();
            this.btnCloseSerial = new System.Windows.Forms.Button();
            this.rbL100Serial = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.commandPanel = new System.Windows.Forms.Panel();
            this.panelBaud = new System.Windows.Forms.Panel();
            this.label33 = new System.Windows.Forms.Label();
            this.cbsetBaud = new System.Windows.Forms.ComboBox();
            this.ngaPanel = new System.Windows.Forms.Panel();
            this.tbCommand = new System.Windows.Forms.TextBox();
            this.cbLRC = new System.Windows.Forms.CheckBox();
            this.panelLCD = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.tbLCDMessage = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.tbLCDPrompt = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.tblcdLine = new System.Windows.Forms.TextBox();
            this.panelSleepMode = new System.Windows.Forms.Panel();
            this.serialPort = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tvCommands = new System.Windows.Forms.TreeView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnSDKVersion = new System.Windows.Forms.Button();
            this.btnClearLogs = new System.Windows.Forms.Button();
            this.logOutput = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labUSB = new System.Windows.Forms.Label();
            this.rbL100 = new System.Windows.Forms.RadioButton();
            this.tbOutput = new System.Windows.Forms.TextBox();
            this.lblConnectionStatus = new System.Windows.Forms.Label();
            this.panelBeep.SuspendLayout();
            this.panelPINEntry.SuspendLayout();
            this.commandPanel.SuspendLayout();
            this.panelBaud.SuspendLayout();
            this.ngaPanel.SuspendLayout();
            this.panelLCD.SuspendLayout();
            this.panelSleepMode.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(18, 136);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(94, 13);
            this.label27.TabIndex = 90;
            this.label27.Text = "Timeout (seconds)";
            // 
            // tbPinTimout
            // 
            this.tbPinTimout.Location = new System.Drawing.Point(121, 132);
            this.tbPinTimout.Multiline = true;
            this.tbPinTimout.Name = "tbPinTimout";
            this.tbPinTimout.Size = new System.Drawing.Size(89, 18);
            this.tbPinTimout.TabIndex = 89;
            this.tbPinTimout.Text = "10";
            // 
            // cbMaskInput
            // 
            this.cbMaskInput.AutoSize = true;
            this.cbMaskInput.Location = new System.Drawing.Point(161, 160);
            this.cbMaskInput.Name = "cbMaskInput";
            this.cbMaskInput.Size = new System.Drawing.Size(79, 17);
            this.cbMaskInput.TabIndex = 88;
            this.cbMaskInput.Text = "Mask Input";
            this.cbMaskInput.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(18, 105);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(87, 13);
            this.label20.TabIndex = 87;
            this.label20.Text = "Maximum Length";
            // 
            // tbMaxLength
            // 
            this.tbMaxLength.Location = new System.Drawing.Point(121, 101);
            this.tbMaxLength.Multiline = true;
            this.tbMaxLength.Name = "tbMaxLength";
            this.tbMaxLength.Size = new System.Drawing.Size(89, 18);
            this.tbMaxLength.TabIndex = 86;
            this.tbMaxLength.Text = "12";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(19, 76);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(84, 13);
            this.label25.TabIndex = 85;
            this.label25.Text = "Minimum Length";
            // 
            // tbMinLength
            // 
            this.tbMinLength.Location = new System.Drawing.Point(122, 72);
            this.tbMinLength.Multiline = true;
            this.tbMinLength.Name = "tbMinLength";
            this.tbMinLength.Size = new System.Drawing.Size(89, 18);
            this.tbMinLength.TabIndex = 84;
            this.tbMinLength.Text = "1";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(19, 45);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(69, 13);
            this.label24.TabIndex = 83;
            this.label24.Text = "Language ID";
            // 
            // tbLanguageID
            // 
            this.tbLanguageID.Location = new System.Drawing.Point(122, 41);
            this.tbLanguageID.Multiline = true;
            this.tbLanguageID.Name = "tbLanguageID";
            this.tbLanguageID.Size = new System.Drawing.Size(89, 18);
            this.tbLanguageID.TabIndex = 82;
            this.tbLanguageID.Text = "0";
            // 
            // text1
            // 
            this.text1.AutoSize = true;
            this.text1.Location = new System.Drawing.Point(20, 16);
            this.text1.Name = "text1";
            this.text1.Size = new System.Drawing.Size(64, 13);
            this.text1.TabIndex = 81;
            this.text1.Text = "Message ID";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(15, 41);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(90, 13);
            this.label26.TabIndex = 81;
            this.label26.Text = "Time (in seconds)";
            // 
            // tbSleepMode
            // 
            this.tbSleepMode.Location = new System.Drawing.Point(118, 37);
            this.tbSleepMode.Multiline = true;
            this.tbSleepMode.Name = "tbSleepMode";
            this.tbSleepMode.Size = new System.Drawing.Size(89, 18);
            this.tbSleepMode.TabIndex = 80;
            // 
            // panelBeep
            // 
            this.panelBeep.Controls.Add(this.label31);
            this.panelBeep.Controls.Add(this.tbDuration);
            this.panelBeep.Controls.Add(this.label32);
            this.panelBeep.Controls.Add(this.tbFrequency);
            this.panelBeep.Location = new System.Drawing.Point(15, 11);
            this.panelBeep.Name = "panelBeep";
            this.panelBeep.Size = new System.Drawing.Size(275, 195);
            this.panelBeep.TabIndex = 21;
            this.panelBeep.Visible = false;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(19, 45);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(47, 13);
            this.label31.TabIndex = 83;
            this.label31.Text = "Duration";
            // 
            // tbDuration
            // 
            this.tbDuration.Location = new System.Drawing.Point(122, 41);
            this.tbDuration.Multiline = true;
            this.tbDuration.Name = "tbDuration";
            this.tbDuration.Size = new System.Drawing.Size(89, 18);
            this.tbDuration.TabIndex = 82;
            this.tbDuration.Text = "200";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(20, 16);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(57, 13);
            this.label32.TabIndex = 81;
            this.label32.Text = "Frequency";
            // 
            // tbFrequency
            // 
            this.tbFrequency.Location = new System.Drawing.Point(123, 12);
            this.tbFrequency.Multiline = true;
            this.tbFrequency.Name = "tbFrequency";
            this.tbFrequency.Size = new System.Drawing.Size(89, 18);
            this.tbFrequency.TabIndex = 80;
            this.tbFrequency.Text = "2000";
            // 
            // tbMessageID
            // 
            this.tbMessageID.Location = new System.Drawing.Point(123, 12);
            this.tbMessageID.Multiline = true;
            this.tbMessageID.Name = "tbMessageID";
            this.tbMessageID.Size = new System.Drawing.Size(89, 18);
            this.tbMessageID.TabIndex = 80;
            this.tbMessageID.Text = "1";
            // 
            // panelPINEntry
            // 
            this.panelPINEntry.Controls.Add(this.label27);
            this.panelPINEntry.Controls.Add(this.tbPinTimout);
            this.panelPINEntry.Controls.Add(this.cbMaskInput);
            this.panelPINEntry.Controls.Add(this.label20);
            this.panelPINEntry.Controls.Add(this.tbMaxLength);
            this.panelPINEntry.Controls.Add(this.label25);
            this.panelPINEntry.Controls.Add(this.tbMinLength);
            this.panelPINEntry.Controls.Add(this.label24);
            this.panelPINEntry.Controls.Add(this.tbLanguageID);
            this.panelPINEntry.Controls.Add(this.text1);
            this.panelPINEntry.Controls.Add(this.tbMessageID);
            this.panelPINEntry.Location = new System.Drawing.Point(18, 14);
            this.panelPINEntry.Name = "panelPINEntry";
            this.panelPINEntry.Size = new System.Drawing.Size(275, 195);
            this.panelPINEntry.TabIndex = 20;
            this.panelPINEntry.Visible = false;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.button1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button1.Font = new System.Drawing.Font("Arial Rounded MT Bold", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(0, 633);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(150, 35);
            this.button1.TabIndex = 72;
            this.button1.Text = "Execute Command";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.ControlText;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label2.Location = new System.Drawing.Point(11, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.TabIndex = 0;
            this.label2.Text = "COMMANDS";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 166);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 83;
            this.label1.Text = "Baud";
            // 
            // cbBaud
            // 
            this.cbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaud.FormattingEnabled = true;
            this.cbBaud.Items.AddRange(new object[] {
            "Default",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "115200"});
            this.cbBaud.Location = new System.Drawing.Point(16, 183);
            this.cbBaud.Name = "cbBaud";
            this.cbBaud.Size = new System.Drawing.Size(60, 21);
            this.cbBaud.TabIndex = 82;
            // 
            // btnCloseSerial
            // 
            this.btnCloseSerial.Location = new System.Drawing.Point(14, 210);
            this.btnCloseSerial.Name = "btnCloseSerial";
            this.btnCloseSerial.Size = new System.Drawing.Size(63, 23);
            this.btnCloseSerial.TabIndex = 79;
            this.btnCloseSerial.Text = "Close";
            this.btnCloseSerial.UseVisualStyleBackColor = true;
            this.btnCloseSerial.Click += new System.EventHandler(this.btnCloseSerial_Click);
            // 
            // rbL100Serial
            // 
            this.rbL100Serial.AutoSize = true;
            this.rbL100Serial.Location = new System.Drawing.Point(13, 110);
            this.rbL100Serial.Name = "rbL100Serial";
            this.rbL100Serial.Size = new System.Drawing.Size(49, 17);
            this.rbL100Serial.TabIndex = 78;
            this.rbL100Serial.TabStop = true;
            this.rbL100Serial.Text = "L100";
            this.rbL100Serial.UseVisualStyleBackColor = true;
            this.rbL100Serial.CheckedChanged += new System.EventHandler(this.rbL100Serial_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 130);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 13);
            this.label10.TabIndex = 76;
            this.label10.Text = "Port";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(13, 89);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(45, 15);
            this.label9.TabIndex = 75;
            this.label9.Text = "Serial";
            // 
            // commandPanel
            // 
            this.commandPanel.Controls.Add(this.panelPINEntry);
            this.commandPanel.Controls.Add(this.panelSleepMode);
            this.commandPanel.Controls.Add(this.panelBaud);
            this.commandPanel.Controls.Add(this.ngaPanel);
            this.commandPanel.Controls.Add(this.panelLCD);
            this.commandPanel.Controls.Add(this.panelBeep);
            this.commandPanel.Location = new System.Drawing.Point(268, 3);
            this.commandPanel.Name = "commandPanel";
            this.commandPanel.Size = new System.Drawing.Size(311, 218);
            this.commandPanel.TabIndex = 94;
            // 
            // panelBaud
            // 
            this.panelBaud.Controls.Add(this.label33);
            this.panelBaud.Controls.Add(this.cbsetBaud);
            this.panelBaud.Location = new System.Drawing.Point(18, 11);
            this.panelBaud.Name = "panelBaud";
            this.panelBaud.Size = new System.Drawing.Size(275, 195);
            this.panelBaud.TabIndex = 23;
            this.panelBaud.Visible = false;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(85, 43);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(32, 13);
            this.label33.TabIndex = 85;
            this.label33.Text = "Baud";
            // 
            // cbsetBaud
            // 
            this.cbsetBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbsetBaud.FormattingEnabled = true;
            this.cbsetBaud.Items.AddRange(new object[] {
            "   ",
            "2400",
            "4800",
            "9600",
            "",
            "19200",
            "38400",
            "",
            "115200"});
            this.cbsetBaud.Location = new System.Drawing.Point(88, 60);
            this.cbsetBaud.Name = "cbsetBaud";
            this.cbsetBaud.Size = new System.Drawing.Size(60, 21);
            this.cbsetBaud.TabIndex = 84;
            // 
            // ngaPanel
            // 
            this.ngaPanel.Controls.Add(this.tbCommand);
            this.ngaPanel.Controls.Add(this.cbLRC);
            this.ngaPanel.Location = new System.Drawing.Point(40, 38);
            this.ngaPanel.Name = "ngaPanel";
            this.ngaPanel.Size = new System.Drawing.Size(231, 126);
            this.ngaPanel.TabIndex = 24;
            this.ngaPanel.Visible = false;
            // 
            // tbCommand
            // 
            this.tbCommand.Location = new System.Drawing.Point(12, 42);
            this.tbCommand.Multiline = true;
            this.tbCommand.Name = "tbCommand";
            this.tbCommand.Size = new System.Drawing.Size(199, 59);
            this.tbCommand.TabIndex = 28;
            this.tbCommand.Text = "784602";
            // 
            // cbLRC
            // 
            this.cbLRC.AutoSize = true;
            this.cbLRC.Checked = true;
            this.cbLRC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLRC.Location = new System.Drawing.Point(12, 14);
            this.cbLRC.Name = "cbLRC";
            this.cbLRC.Size = new System.Drawing.Size(92, 17);
            this.cbLRC.TabIndex = 30;
            this.cbLRC.Text = "Wrap as NGA";
            this.cbLRC.UseVisualStyleBackColor = true;
            // 
            // panelLCD
            // 
            this.panelLCD.Controls.Add(this.label30);
            this.panelLCD.Controls.Add(this.tbLCDMessage);
            this.panelLCD.Controls.Add(this.label28);
            this.panelLCD.Controls.Add(this.tbLCDPrompt);
            this.panelLCD.Controls.Add(this.label29);
            this.panelLCD.Controls.Add(this.tblcdLine);
            this.panelLCD.Location = new System.Drawing.Point(16, 12);
            this.panelLCD.Name = "panelLCD";
            this.panelLCD.Size = new System.Drawing.Size(275, 195);
            this.panelLCD.TabIndex = 22;
            this.panelLCD.Visible = false;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(22, 87);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(94, 13);
            this.label30.TabIndex = 85;
            this.label30.Text = "Prompt / Message";
            // 
            // tbLCDMessage
            // 
            this.tbLCDMessage.Location = new System.Drawing.Point(23, 103);
            this.tbLCDMessage.Multiline = true;
            this.tbLCDMessage.Name = "tbLCDMessage";
            this.tbLCDMessage.Size = new System.Drawing.Size(220, 52);
            this.tbLCDMessage.TabIndex = 84;
            this.tbLCDMessage.Text = "SmartPIN L100 Ready";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(19, 45);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(80, 13);
            this.label28.TabIndex = 83;
            this.label28.Text = "Prompt Number";
            // 
            // tbLCDPrompt
            // 
            this.tbLCDPrompt.Location = new System.Drawing.Point(122, 41);
            this.tbLCDPrompt.Multiline = true;
            this.tbLCDPrompt.Name = "tbLCDPrompt";
            this.tbLCDPrompt.Size = new System.Drawing.Size(89, 18);
            this.tbLCDPrompt.TabIndex = 82;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(20, 16);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(67, 13);
            this.label29.TabIndex = 81;
            this.label29.Text = "Line Number";
            // 
            // tblcdLine
            // 
            this.tblcdLine.Location = new System.Drawing.Point(123, 12);
            this.tblcdLine.Multiline = true;
            this.tblcdLine.Name = "tblcdLine";
            this.tblcdLine.Size = new System.Drawing.Size(89, 18);
            this.tblcdLine.TabIndex = 80;
            this.tblcdLine.Text = "1";
            // 
            // panelSleepMode
            // 
            this.panelSleepMode.Controls.Add(this.label26);
            this.panelSleepMode.Controls.Add(this.tbSleepMode);
            this.panelSleepMode.Location = new System.Drawing.Point(17, 9);
            this.panelSleepMode.Name = "panelSleepMode";
            this.panelSleepMode.Size = new System.Drawing.Size(275, 195);
            this.panelSleepMode.TabIndex = 19;
            this.panelSleepMode.Visible = false;
            // 
            // serialPort
            // 
            this.serialPort.Location = new System.Drawing.Point(16, 143);
            this.serialPort.Name = "serialPort";
            this.serialPort.Size = new System.Drawing.Size(60, 20);
            this.serialPort.TabIndex = 74;
            this.serialPort.Text = "1";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.ControlText;
            this.panel4.Controls.Add(this.label2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 23);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(150, 27);
            this.panel4.TabIndex = 0;
            // 
            // tvCommands
            // 
            this.tvCommands.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCommands.Location = new System.Drawing.Point(0, 50);
            this.tvCommands.Name = "tvCommands";
            this.tvCommands.Size = new System.Drawing.Size(150, 583);
            this.tvCommands.TabIndex = 71;
            this.tvCommands.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCommands_AfterSelect);
            this.tvCommands.DoubleClick += new System.EventHandler(this.button1_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tvCommands);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.btnSDKVersion);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(106, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(150, 668);
            this.panel3.TabIndex = 93;
            // 
            // btnSDKVersion
            // 
            this.btnSDKVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSDKVersion.Location = new System.Drawing.Point(0, 0);
            this.btnSDKVersion.Name = "btnSDKVersion";
            this.btnSDKVersion.Size = new System.Drawing.Size(150, 23);
            this.btnSDKVersion.TabIndex = 29;
            this.btnSDKVersion.Text = "SDK Version";
            this.btnSDKVersion.UseVisualStyleBackColor = true;
            this.btnSDKVersion.Click += new System.EventHandler(this.btnSDKVersion_Click);
            // 
            // btnClearLogs
            // 
            this.btnClearLogs.Location = new System.Drawing.Point(268, 631);
            this.btnClearLogs.Name = "btnClearLogs";
            this.btnClearLogs.Size = new System.Drawing.Size(311, 23);
            this.btnClearLogs.TabIndex = 90;
            this.btnClearLogs.Text = "Clear Logs";
            this.btnClearLogs.UseVisualStyleBackColor = true;
            this.btnClearLogs.Click += new System.EventHandler(this.btnClearLogs_Click);
            // 
            // logOutput
            // 
            this.logOutput.BackColor = System.Drawing.SystemColors.HighlightText;
            this.logOutput.Location = new System.Drawing.Point(268, 227);
            this.logOutput.Multiline = true;
            this.logOutput.Name = "logOutput";
            this.logOutput.ReadOnly = true;
            this.logOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logOutput.Size = new System.Drawing.Size(311, 398);
            this.logOutput.TabIndex = 80;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbBaud);
            this.panel1.Controls.Add(this.btnCloseSerial);
            this.panel1.Controls.Add(this.rbL100Serial);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.serialPort);
            this.panel1.Controls.Add(this.labUSB);
            this.panel1.Controls.Add(this.rbL100);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(106, 668);
            this.panel1.TabIndex = 88;
            // 
            // labUSB
            // 
            this.labUSB.AutoSize = true;
            this.labUSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labUSB.Location = new System.Drawing.Point(13, 10);
            this.labUSB.Name = "labUSB";
            this.labUSB.Size = new System.Drawing.Size(35, 15);
            this.labUSB.TabIndex = 69;
            this.labUSB.Text = "USB";
            // 
            // rbL100
            // 
            this.rbL100.AutoSize = true;
            this.rbL100.Location = new System.Drawing.Point(16, 34);
            this.rbL100.Name = "rbL100";
            this.rbL100.Size = new System.Drawing.Size(49, 17);
            this.rbL100.TabIndex = 66;
            this.rbL100.TabStop = true;
            this.rbL100.Text = "L100";
            this.rbL100.UseVisualStyleBackColor = true;
            this.rbL100.CheckedChanged += new System.EventHandler(this.rbL100_CheckedChanged);
            // 
            // tbOutput
            // 
            this.tbOutput.BackColor = System.Drawing.SystemColors.HighlightText;
            this.tbOutput.Location = new System.Drawing.Point(585, 9);
            this.tbOutput.Multiline = true;
            this.tbOutput.Name = "tbOutput";
            this.tbOutput.ReadOnly = true;
            this.tbOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbOutput.Size = new System.Drawing.Size(311, 645);
            this.tbOutput.TabIndex = 78;
            // 
            // lblConnectionStatus
            // 
            this.lblConnectionStatus.Location = new System.Drawing.Point(421, 648);
            this.lblConnectionStatus.Name = "lblConnectionStatus";
            this.lblConnectionStatus.Size = new System.Drawing.Size(245, 23);
            this.lblConnectionStatus.TabIndex = 79;
            this.lblConnectionStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(902, 668);
            this.Controls.Add(this.commandPanel);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.btnClearLogs);
            this.Controls.Add(this.logOutput);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tbOutput);
            this.Controls.Add(this.lblConnectionStatus);
            this.Name = "Form1";
            this.Text = "L100 Demo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.panelBeep.ResumeLayout(false);
            this.panelBeep.PerformLayout();
            this.panelPINEntry.ResumeLayout(false);
            this.panelPINEntry.PerformLayout();
            this.commandPanel.ResumeLayout(false);
            this.panelBaud.ResumeLayout(false);
            this.panelBaud.PerformLayout();
            this.ngaPanel.ResumeLayout(false);
            this.ngaPanel.PerformLayout();
            this.panelLCD.ResumeLayout(false);
            this.panelLCD.PerformLayout();
            this.panelSleepMode.ResumeLayout(false);
            this.panelSleepMode.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tbPinTimout;
        private System.Windows.Forms.CheckBox cbMaskInput;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbMaxLength;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox tbMinLength;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tbLanguageID;
        private System.Windows.Forms.Label text1;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox tbSleepMode;
        private System.Windows.Forms.Panel panelBeep;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox tbDuration;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox tbFrequency;
        private System.Windows.Forms.TextBox tbMessageID;
        private System.Windows.Forms.Panel panelPINEntry;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbBaud;
        private System.Windows.Forms.Button btnCloseSerial;
        private System.Windows.Forms.RadioButton rbL100Serial;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel commandPanel;
        private System.Windows.Forms.Panel panelBaud;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox cbsetBaud;
        private System.Windows.Forms.Panel panelLCD;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox tbLCDMessage;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox tbLCDPrompt;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox tblcdLine;
        private System.Windows.Forms.Panel panelSleepMode;
        private System.Windows.Forms.TextBox serialPort;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TreeView tvCommands;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnSDKVersion;
        private System.Windows.Forms.Button btnClearLogs;
        private System.Windows.Forms.TextBox logOutput;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labUSB;
        private System.Windows.Forms.RadioButton rbL100;
        private System.Windows.Forms.TextBox tbOutput;
        private System.Windows.Forms.Label lblConnectionStatus;
        private System.Windows.Forms.CheckBox cbLRC;
        private System.Windows.Forms.TextBox tbCommand;
        private System.Windows.Forms.Panel ngaPanel;

        #endregion

    }
}
