namespace L100_Simple_Demo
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
            this.logOutput = new System.Windows.Forms.TextBox();
            this.btnSecureMessage = new System.Windows.Forms.Button();
            this.btnGetPIN = new System.Windows.Forms.Button();
            this.btnFirmwareVersion = new System.Windows.Forms.Button();
            this.tbOutput = new System.Windows.Forms.TextBox();
            this.rbCOMM = new System.Windows.Forms.RadioButton();
            this.rbUSB = new System.Windows.Forms.RadioButton();
            this.tbCOMPort = new System.Windows.Forms.TextBox();
            this.cbBaud = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnUnsecureMessage = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // logOutput
            // 
            this.logOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.logOutput.BackColor = System.Drawing.SystemColors.HighlightText;
            this.logOutput.Location = new System.Drawing.Point(9, 330);
            this.logOutput.Multiline = true;
            this.logOutput.Name = "logOutput";
            this.logOutput.ReadOnly = true;
            this.logOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logOutput.Size = new System.Drawing.Size(343, 171);
            this.logOutput.TabIndex = 124;
            // 
            // btnSecureMessage
            // 
            this.btnSecureMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSecureMessage.Location = new System.Drawing.Point(9, 104);
            this.btnSecureMessage.Name = "btnSecureMessage";
            this.btnSecureMessage.Size = new System.Drawing.Size(348, 23);
            this.btnSecureMessage.TabIndex = 123;
            this.btnSecureMessage.Text = "Get Key Input";
            this.btnSecureMessage.UseVisualStyleBackColor = true;
            this.btnSecureMessage.Click += new System.EventHandler(this.btnSecureMessage_Click);
            // 
            // btnGetPIN
            // 
            this.btnGetPIN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetPIN.Location = new System.Drawing.Point(9, 75);
            this.btnGetPIN.Name = "btnGetPIN";
            this.btnGetPIN.Size = new System.Drawing.Size(348, 23);
            this.btnGetPIN.TabIndex = 122;
            this.btnGetPIN.Text = "Get PIN Entry";
            this.btnGetPIN.UseVisualStyleBackColor = true;
            this.btnGetPIN.Click += new System.EventHandler(this.btnGetPIN_Click);
            // 
            // btnFirmwareVersion
            // 
            this.btnFirmwareVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFirmwareVersion.Location = new System.Drawing.Point(9, 46);
            this.btnFirmwareVersion.Name = "btnFirmwareVersion";
            this.btnFirmwareVersion.Size = new System.Drawing.Size(348, 23);
            this.btnFirmwareVersion.TabIndex = 121;
            this.btnFirmwareVersion.Text = "Firmware Version";
            this.btnFirmwareVersion.UseVisualStyleBackColor = true;
            this.btnFirmwareVersion.Click += new System.EventHandler(this.btnFirmwareVersion_Click);
            // 
            // tbOutput
            // 
            this.tbOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOutput.BackColor = System.Drawing.SystemColors.HighlightText;
            this.tbOutput.Location = new System.Drawing.Point(9, 162);
            this.tbOutput.Multiline = true;
            this.tbOutput.Name = "tbOutput";
            this.tbOutput.ReadOnly = true;
            this.tbOutput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbOutput.Size = new System.Drawing.Size(343, 162);
            this.tbOutput.TabIndex = 120;
            // 
            // rbCOMM
            // 
            this.rbCOMM.AutoSize = true;
            this.rbCOMM.Location = new System.Drawing.Point(74, 11);
            this.rbCOMM.Name = "rbCOMM";
            this.rbCOMM.Size = new System.Drawing.Size(52, 17);
            this.rbCOMM.TabIndex = 119;
            this.rbCOMM.Text = "COM:";
            this.rbCOMM.UseVisualStyleBackColor = true;
            this.rbCOMM.CheckedChanged += new System.EventHandler(this.rbUSB_CheckedChanged);
            // 
            // rbUSB
            // 
            this.rbUSB.AutoSize = true;
            this.rbUSB.Location = new System.Drawing.Point(9, 11);
            this.rbUSB.Name = "rbUSB";
            this.rbUSB.Size = new System.Drawing.Size(47, 17);
            this.rbUSB.TabIndex = 117;
            this.rbUSB.Text = "USB";
            this.rbUSB.UseVisualStyleBackColor = true;
            this.rbUSB.CheckedChanged += new System.EventHandler(this.rbUSB_CheckedChanged);
            // 
            // tbCOMPort
            // 
            this.tbCOMPort.Location = new System.Drawing.Point(127, 10);
            this.tbCOMPort.Name = "tbCOMPort";
            this.tbCOMPort.Size = new System.Drawing.Size(45, 20);
            this.tbCOMPort.TabIndex = 118;
            this.tbCOMPort.Text = "1";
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
            this.cbBaud.Location = new System.Drawing.Point(263, 12);
            this.cbBaud.Name = "cbBaud";
            this.cbBaud.Size = new System.Drawing.Size(60, 21);
            this.cbBaud.TabIndex = 82;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(225, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 83;
            this.label1.Text = "Baud";
            // 
            // btnUnsecureMessage
            // 
            this.btnUnsecureMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnsecureMessage.Location = new System.Drawing.Point(9, 133);
            this.btnUnsecureMessage.Name = "btnUnsecureMessage";
            this.btnUnsecureMessage.Size = new System.Drawing.Size(348, 23);
            this.btnUnsecureMessage.TabIndex = 125;
            this.btnUnsecureMessage.Text = "Display Unsecure Message";
            this.btnUnsecureMessage.UseVisualStyleBackColor = true;
            this.btnUnsecureMessage.Click += new System.EventHandler(this.btnUnsecureMessage_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 511);
            this.Controls.Add(this.btnUnsecureMessage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.logOutput);
            this.Controls.Add(this.cbBaud);
            this.Controls.Add(this.btnSecureMessage);
            this.Controls.Add(this.btnGetPIN);
            this.Controls.Add(this.btnFirmwareVersion);
            this.Controls.Add(this.tbOutput);
            this.Controls.Add(this.rbCOMM);
            this.Controls.Add(this.rbUSB);
            this.Controls.Add(this.tbCOMPort);
            this.Name = "Form1";
            this.Text = "L100";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbCOMPort;
        private System.Windows.Forms.RadioButton rbUSB;
        private System.Windows.Forms.RadioButton rbCOMM;
        private System.Windows.Forms.TextBox tbOutput;
        private System.Windows.Forms.Button btnFirmwareVersion;
        private System.Windows.Forms.Button btnStartEMVTransaction;
        private System.Windows.Forms.Button btnCancelEMVTransaction;
        private System.Windows.Forms.TextBox logOutput;
        private System.Windows.Forms.Button btnSecureMessage;
        private System.Windows.Forms.Button btnGetPIN;
        private System.Windows.Forms.ComboBox cbBaud;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnUnsecureMessage;
    }
}
