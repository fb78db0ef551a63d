namespace SCDesigner.App.TCControls
{
    partial class DeviceParametersSCLAN
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceParametersSCLAN));
            this.label2 = new System.Windows.Forms.Label();
            this.imageComboProtocols = new SharedLibrary.Controls.ImageCombo();
            this.panelSerial = new System.Windows.Forms.Panel();
            this.numericUpDownStopbits = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownDatabits = new System.Windows.Forms.NumericUpDown();
            this.comboBoxPortNumber = new SharedLibrary.Controls.ImageCombo();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxBaudrate = new SharedLibrary.Controls.ImageCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxParity = new SharedLibrary.Controls.ImageCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.panelTCP = new System.Windows.Forms.Panel();
            this.maskedTxtTCPIP = new SharedLibrary.Controls.IPTextbox();
            this.maskedTxtTCPPort = new System.Windows.Forms.MaskedTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownTCPSendInterval = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.panelUDP = new System.Windows.Forms.Panel();
            this.maskedTxtUDPIP = new SharedLibrary.Controls.IPTextbox();
            this.chkUDPAutomaticRequest = new System.Windows.Forms.CheckBox();
            this.maskedTxtUDPReceivePort = new System.Windows.Forms.MaskedTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.maskedTxtUDPPort = new System.Windows.Forms.MaskedTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownUDPSendInterval = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.panelSerial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopbits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatabits)).BeginInit();
            this.panelTCP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPSendInterval)).BeginInit();
            this.panelUDP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUDPSendInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // imageComboProtocols
            // 
            this.imageComboProtocols.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.imageComboProtocols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.imageComboProtocols.FormattingEnabled = true;
            this.imageComboProtocols.Items.AddRange(new object[] {
            resources.GetString("imageComboProtocols.Items"),
            resources.GetString("imageComboProtocols.Items1"),
            resources.GetString("imageComboProtocols.Items2")});
            resources.ApplyResources(this.imageComboProtocols, "imageComboProtocols");
            this.imageComboProtocols.Name = "imageComboProtocols";
            this.imageComboProtocols.SelectedIndexChanged += new System.EventHandler(this.imageComboProtocols_SelectedIndexChanged);
            // 
            // panelSerial
            // 
            this.panelSerial.Controls.Add(this.numericUpDownStopbits);
            this.panelSerial.Controls.Add(this.label6);
            this.panelSerial.Controls.Add(this.numericUpDownDatabits);
            this.panelSerial.Controls.Add(this.comboBoxPortNumber);
            this.panelSerial.Controls.Add(this.label5);
            this.panelSerial.Controls.Add(this.comboBoxBaudrate);
            this.panelSerial.Controls.Add(this.label4);
            this.panelSerial.Controls.Add(this.label1);
            this.panelSerial.Controls.Add(this.comboBoxParity);
            this.panelSerial.Controls.Add(this.label3);
            resources.ApplyResources(this.panelSerial, "panelSerial");
            this.panelSerial.Name = "panelSerial";
            // 
            // numericUpDownStopbits
            // 
            resources.ApplyResources(this.numericUpDownStopbits, "numericUpDownStopbits");
            this.numericUpDownStopbits.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownStopbits.Name = "numericUpDownStopbits";
            this.numericUpDownStopbits.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownStopbits.ValueChanged += new System.EventHandler(this.numericUpDownStopbits_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // numericUpDownDatabits
            // 
            resources.ApplyResources(this.numericUpDownDatabits, "numericUpDownDatabits");
            this.numericUpDownDatabits.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numericUpDownDatabits.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownDatabits.Name = "numericUpDownDatabits";
            this.numericUpDownDatabits.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numericUpDownDatabits.ValueChanged += new System.EventHandler(this.numericUpDownDatabits_ValueChanged);
            // 
            // comboBoxPortNumber
            // 
            this.comboBoxPortNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxPortNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPortNumber.FormattingEnabled = true;
            this.comboBoxPortNumber.Items.AddRange(new object[] {
            resources.GetString("comboBoxPortNumber.Items"),
            resources.GetString("comboBoxPortNumber.Items1"),
            resources.GetString("comboBoxPortNumber.Items2"),
            resources.GetString("comboBoxPortNumber.Items3"),
            resources.GetString("comboBoxPortNumber.Items4"),
            resources.GetString("comboBoxPortNumber.Items5"),
            resources.GetString("comboBoxPortNumber.Items6"),
            resources.GetString("comboBoxPortNumber.Items7"),
            resources.GetString("comboBoxPortNumber.Items8")});
            resources.ApplyResources(this.comboBoxPortNumber, "comboBoxPortNumber");
            this.comboBoxPortNumber.Name = "comboBoxPortNumber";
            this.comboBoxPortNumber.SelectedIndexChanged += new System.EventHandler(this.comboBoxPortNumber_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // comboBoxBaudrate
            // 
            this.comboBoxBaudrate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudrate.FormattingEnabled = true;
            this.comboBoxBaudrate.Items.AddRange(new object[] {
            resources.GetString("comboBoxBaudrate.Items"),
            resources.GetString("comboBoxBaudrate.Items1"),
            resources.GetString("comboBoxBaudrate.Items2"),
            resources.GetString("comboBoxBaudrate.Items3"),
            resources.GetString("comboBoxBaudrate.Items4"),
            resources.GetString("comboBoxBaudrate.Items5"),
            resources.GetString("comboBoxBaudrate.Items6"),
            resources.GetString("comboBoxBaudrate.Items7")});
            resources.ApplyResources(this.comboBoxBaudrate, "comboBoxBaudrate");
            this.comboBoxBaudrate.Name = "comboBoxBaudrate";
            this.comboBoxBaudrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxBaudrate_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxParity
            // 
            this.comboBoxParity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParity.FormattingEnabled = true;
            this.comboBoxParity.Items.AddRange(new object[] {
            resources.GetString("comboBoxParity.Items"),
            resources.GetString("comboBoxParity.Items1"),
            resources.GetString("comboBoxParity.Items2")});
            resources.ApplyResources(this.comboBoxParity, "comboBoxParity");
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.SelectedIndexChanged += new System.EventHandler(this.comboBoxParity_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panelTCP
            // 
            this.panelTCP.Controls.Add(this.maskedTxtTCPIP);
            this.panelTCP.Controls.Add(this.maskedTxtTCPPort);
            this.panelTCP.Controls.Add(this.label10);
            this.panelTCP.Controls.Add(this.label7);
            this.panelTCP.Controls.Add(this.label8);
            this.panelTCP.Controls.Add(this.numericUpDownTCPSendInterval);
            this.panelTCP.Controls.Add(this.label9);
            resources.ApplyResources(this.panelTCP, "panelTCP");
            this.panelTCP.Name = "panelTCP";
            // 
            // maskedTxtTCPIP
            // 
            resources.ApplyResources(this.maskedTxtTCPIP, "maskedTxtTCPIP");
            this.maskedTxtTCPIP.Name = "maskedTxtTCPIP";
            this.maskedTxtTCPIP.TextChanged += new System.EventHandler(this.maskedTxtTCPIP_TextChanged);
            // 
            // maskedTxtTCPPort
            // 
            resources.ApplyResources(this.maskedTxtTCPPort, "maskedTxtTCPPort");
            this.maskedTxtTCPPort.Name = "maskedTxtTCPPort";
            this.maskedTxtTCPPort.ForeColor = System.Drawing.Color.Black;
            this.maskedTxtTCPPort.TextChanged += new System.EventHandler(this.maskedTxtTCPPort_TextChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // numericUpDownTCPSendInterval
            // 
            this.numericUpDownTCPSendInterval.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownTCPSendInterval, "numericUpDownTCPSendInterval");
            this.numericUpDownTCPSendInterval.Maximum = new decimal(new int[] {
            276447232,
            23283,
            0,
            0});
            this.numericUpDownTCPSendInterval.Name = "numericUpDownTCPSendInterval";
            this.numericUpDownTCPSendInterval.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownTCPSendInterval.ValueChanged += new System.EventHandler(this.numericUpDownTCPSendInterval_ValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // panelUDP
            // 
            this.panelUDP.Controls.Add(this.maskedTxtUDPIP);
            this.panelUDP.Controls.Add(this.chkUDPAutomaticRequest);
            this.panelUDP.Controls.Add(this.maskedTxtUDPReceivePort);
            this.panelUDP.Controls.Add(this.label15);
            this.panelUDP.Controls.Add(this.maskedTxtUDPPort);
            this.panelUDP.Controls.Add(this.label12);
            this.panelUDP.Controls.Add(this.label13);
            this.panelUDP.Controls.Add(this.label14);
            this.panelUDP.Controls.Add(this.numericUpDownUDPSendInterval);
            this.panelUDP.Controls.Add(this.label11);
            resources.ApplyResources(this.panelUDP, "panelUDP");
            this.panelUDP.Name = "panelUDP";
            // 
            // maskedTxtUDPIP
            // 
            resources.ApplyResources(this.maskedTxtUDPIP, "maskedTxtUDPIP");
            this.maskedTxtUDPIP.Name = "maskedTxtUDPIP";
            this.maskedTxtUDPIP.TextChanged += new System.EventHandler(this.maskedTxtUDPIP_TextChanged);
            // 
            // chkUDPAutomaticRequest
            // 
            resources.ApplyResources(this.chkUDPAutomaticRequest, "chkUDPAutomaticRequest");
            this.chkUDPAutomaticRequest.Name = "chkUDPAutomaticRequest";
            this.chkUDPAutomaticRequest.UseVisualStyleBackColor = true;
            this.chkUDPAutomaticRequest.CheckedChanged += new System.EventHandler(this.chkUDPAutomaticRequest_CheckedChanged_1);
            // 
            // maskedTxtUDPReceivePort
            // 
            resources.ApplyResources(this.maskedTxtUDPReceivePort, "maskedTxtUDPReceivePort");
            this.maskedTxtUDPReceivePort.Name = "maskedTxtUDPReceivePort";
            this.maskedTxtUDPReceivePort.ForeColor = System.Drawing.Color.Black;
            this.maskedTxtUDPReceivePort.TextChanged += new System.EventHandler(this.maskedTxtUDPReceivePort_TextChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // maskedTxtUDPPort
            // 
            resources.ApplyResources(this.maskedTxtUDPPort, "maskedTxtUDPPort");
            this.maskedTxtUDPPort.Name = "maskedTxtUDPPort";
            this.maskedTxtUDPPort.ForeColor = System.Drawing.Color.Black;
            this.maskedTxtUDPPort.TextChanged += new System.EventHandler(this.maskedTxtUDPPort_TextChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // numericUpDownUDPSendInterval
            // 
            this.numericUpDownUDPSendInterval.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            resources.ApplyResources(this.numericUpDownUDPSendInterval, "numericUpDownUDPSendInterval");
            this.numericUpDownUDPSendInterval.Maximum = new decimal(new int[] {
            276447232,
            23283,
            0,
            0});
            this.numericUpDownUDPSendInterval.Name = "numericUpDownUDPSendInterval";
            this.numericUpDownUDPSendInterval.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownUDPSendInterval.ValueChanged += new System.EventHandler(this.numericUpDownUDPSendInterval_ValueChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // DeviceParametersSCLAN
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelUDP);
            this.Controls.Add(this.panelTCP);
            this.Controls.Add(this.panelSerial);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.imageComboProtocols);
            this.Name = "DeviceParametersSCLAN";
            this.panelSerial.ResumeLayout(false);
            this.panelSerial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopbits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatabits)).EndInit();
            this.panelTCP.ResumeLayout(false);
            this.panelTCP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTCPSendInterval)).EndInit();
            this.panelUDP.ResumeLayout(false);
            this.panelUDP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownUDPSendInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private SharedLibrary.Controls.ImageCombo imageComboProtocols;
        private System.Windows.Forms.Panel panelSerial;
        private System.Windows.Forms.NumericUpDown numericUpDownStopbits;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownDatabits;
        private SharedLibrary.Controls.ImageCombo comboBoxPortNumber;
        private System.Windows.Forms.Label label5;
        private SharedLibrary.Controls.ImageCombo comboBoxBaudrate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private SharedLibrary.Controls.ImageCombo comboBoxParity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelTCP;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDownTCPSendInterval;
        private System.Windows.Forms.MaskedTextBox maskedTxtTCPPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panelUDP;
        private System.Windows.Forms.MaskedTextBox maskedTxtUDPPort;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numericUpDownUDPSendInterval;
        private System.Windows.Forms.CheckBox chkUDPAutomaticRequest;
        private System.Windows.Forms.MaskedTextBox maskedTxtUDPReceivePort;
        private System.Windows.Forms.Label label15;
        private SharedLibrary.Controls.IPTextbox maskedTxtTCPIP;
        private SharedLibrary.Controls.IPTextbox maskedTxtUDPIP;
    }
}
