namespace SCDesigner.App.TCControls
{
    partial class DeviceParametersUser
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceParametersUser));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControlEx1 = new BCGSoft.Controls.TabStrip.TabControlEx();
            this.tabbedPanel1 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.btnCreate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panelTCPReconnect = new System.Windows.Forms.Panel();
            this.lblWaittime = new System.Windows.Forms.Label();
            this.numericUpDownWaitTime = new System.Windows.Forms.NumericUpDown();
            this.chkReconnectAfterUsage = new System.Windows.Forms.CheckBox();
            this.chkReconnectOnUsage = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpDownReconnectInterval = new System.Windows.Forms.NumericUpDown();
            this.comboBoxDrivers = new SharedLibrary.Controls.ImageCombo();
            this.panelTCP = new System.Windows.Forms.Panel();
            this.maskedTxtIP = new SharedLibrary.Controls.IPTextbox();
            this.maskedTxtPort = new System.Windows.Forms.MaskedTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownSendInterval = new System.Windows.Forms.NumericUpDown();
            this.btnOpen = new System.Windows.Forms.Button();
            this.panelSerial = new System.Windows.Forms.Panel();
            this.numericUpDownStopbits = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownDatabits = new System.Windows.Forms.NumericUpDown();
            this.comboBoxPortNumber = new SharedLibrary.Controls.ImageCombo();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxBaudrate = new SharedLibrary.Controls.ImageCombo();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxParity = new SharedLibrary.Controls.ImageCombo();
            this.label3 = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.imageComboProtocols = new SharedLibrary.Controls.ImageCombo();
            this.tabbedPanel2 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.labelDriverInfo = new System.Windows.Forms.Label();
            this.tabItem1 = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabItem2 = new BCGSoft.Controls.TabStrip.TabItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label14 = new System.Windows.Forms.Label();
            this.panelUseLocalEndPoint = new System.Windows.Forms.Panel();
            this.chkUseLocalEndPoint = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEx1)).BeginInit();
            this.tabControlEx1.SuspendLayout();
            this.tabbedPanel1.SuspendLayout();
            this.panelTCPReconnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWaitTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReconnectInterval)).BeginInit();
            this.panelTCP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSendInterval)).BeginInit();
            this.panelSerial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopbits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatabits)).BeginInit();
            this.tabbedPanel2.SuspendLayout();
            this.panelUseLocalEndPoint.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // tabControlEx1
            // 
            this.tabControlEx1.ActiveControl = this.tabbedPanel1;
            this.tabControlEx1.ActiveTabBold = false;
            this.tabControlEx1.AlwaysCalcSizeForBoldFont = false;
            this.tabControlEx1.CenterItemContentIfExtraSize = false;
            this.tabControlEx1.ControlAreaBorderColor = System.Drawing.Color.Empty;
            this.tabControlEx1.ControlAreaBorderSize = new System.Windows.Forms.Padding(1);
            this.tabControlEx1.Controls.Add(this.tabbedPanel1);
            this.tabControlEx1.Controls.Add(this.tabbedPanel2);
            this.tabControlEx1.DrawControlAreaBorder = false;
            this.tabControlEx1.FixedItemSize = 60;
            this.tabControlEx1.Layout = (BCGSoft.Controls.TabStrip.TabStripLayout)0;
            resources.ApplyResources(this.tabControlEx1, "tabControlEx1");
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.RightImageMargin = 1;
            this.tabControlEx1.Style = (BCGSoft.Shared.TabStripStyle)8;
            this.tabControlEx1.TabAreaPadding = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tabControlEx1.TabCollection.Add(this.tabItem1);
            this.tabControlEx1.TabCollection.Add(this.tabItem2);
            this.tabControlEx1.TabItemPadding = new System.Windows.Forms.Padding(3, 2, 1, 2);
            this.tabControlEx1.TabStripAlignment = System.Windows.Forms.DockStyle.Top;
            this.tabControlEx1.TextMargin = 2;
            this.tabControlEx1.UseGlobalVisualManager = true;
            this.tabControlEx1.VisualStyle = (BCGSoft.Visualization.VisualStyle)1;
            // 
            // tabbedPanel1
            // 
            this.tabbedPanel1.Controls.Add(this.btnCreate);
            this.tabbedPanel1.Controls.Add(this.label1);
            this.tabbedPanel1.Controls.Add(this.panelTCPReconnect);
            this.tabbedPanel1.Controls.Add(this.comboBoxDrivers);
            this.tabbedPanel1.Controls.Add(this.panelTCP);
            this.tabbedPanel1.Controls.Add(this.btnOpen);
            this.tabbedPanel1.Controls.Add(this.panelSerial);
            this.tabbedPanel1.Controls.Add(this.btnEdit);
            this.tabbedPanel1.Controls.Add(this.label11);
            this.tabbedPanel1.Controls.Add(this.imageComboProtocols);
            resources.ApplyResources(this.tabbedPanel1, "tabbedPanel1");
            this.tabbedPanel1.Name = "tabbedPanel1";
            // 
            // btnCreate
            // 
            this.btnCreate.Image = global::SCDesigner.Properties.Resources.add2;
            resources.ApplyResources(this.btnCreate, "btnCreate");
            this.btnCreate.Name = "btnCreate";
            this.toolTip1.SetToolTip(this.btnCreate, resources.GetString("btnCreate.ToolTip"));
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelTCPReconnect
            // 
            this.panelTCPReconnect.Controls.Add(this.lblWaittime);
            this.panelTCPReconnect.Controls.Add(this.numericUpDownWaitTime);
            this.panelTCPReconnect.Controls.Add(this.chkReconnectAfterUsage);
            this.panelTCPReconnect.Controls.Add(this.chkReconnectOnUsage);
            this.panelTCPReconnect.Controls.Add(this.label12);
            this.panelTCPReconnect.Controls.Add(this.label13);
            this.panelTCPReconnect.Controls.Add(this.numericUpDownReconnectInterval);
            resources.ApplyResources(this.panelTCPReconnect, "panelTCPReconnect");
            this.panelTCPReconnect.Name = "panelTCPReconnect";
            // 
            // lblWaittime
            // 
            resources.ApplyResources(this.lblWaittime, "lblWaittime");
            this.lblWaittime.Name = "lblWaittime";
            // 
            // numericUpDownWaitTime
            // 
            resources.ApplyResources(this.numericUpDownWaitTime, "numericUpDownWaitTime");
            this.numericUpDownWaitTime.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownWaitTime.Maximum = new decimal(new int[] { 276447232, 23283, 0, 0 });
            this.numericUpDownWaitTime.Name = "numericUpDownWaitTime";
            this.numericUpDownWaitTime.Value = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericUpDownWaitTime.ValueChanged += new System.EventHandler(this.numericUpDownWaitTime_ValueChanged);
            // 
            // chkReconnectAfterUsage
            // 
            resources.ApplyResources(this.chkReconnectAfterUsage, "chkReconnectAfterUsage");
            this.chkReconnectAfterUsage.Name = "chkReconnectAfterUsage";
            this.chkReconnectAfterUsage.UseVisualStyleBackColor = true;
            this.chkReconnectAfterUsage.CheckedChanged += new System.EventHandler(this.chkReconnectAfterUsage_CheckedChanged);
            // 
            // chkReconnectOnUsage
            // 
            resources.ApplyResources(this.chkReconnectOnUsage, "chkReconnectOnUsage");
            this.chkReconnectOnUsage.Name = "chkReconnectOnUsage";
            this.chkReconnectOnUsage.UseVisualStyleBackColor = true;
            this.chkReconnectOnUsage.CheckedChanged += new System.EventHandler(this.chkReconnectOnUsage_CheckedChanged);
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
            // numericUpDownReconnectInterval
            // 
            resources.ApplyResources(this.numericUpDownReconnectInterval, "numericUpDownReconnectInterval");
            this.numericUpDownReconnectInterval.Maximum = new decimal(new int[] { 84600, 0, 0, 0 });
            this.numericUpDownReconnectInterval.Name = "numericUpDownReconnectInterval";
            this.numericUpDownReconnectInterval.Value = new decimal(new int[] { 84600, 0, 0, 0 });
            this.numericUpDownReconnectInterval.ValueChanged += new System.EventHandler(this.numericUpDownReconnectInterval_ValueChanged);
            // 
            // comboBoxDrivers
            // 
            this.comboBoxDrivers.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxDrivers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDrivers.DropDownWidth = 250;
            resources.ApplyResources(this.comboBoxDrivers, "comboBoxDrivers");
            this.comboBoxDrivers.Name = "comboBoxDrivers";
            this.comboBoxDrivers.SelectedIndexChanged += new System.EventHandler(this.comboBoxDrivers_SelectedIndexChanged);
            // 
            // panelTCP
            // 
            this.panelTCP.Controls.Add(this.maskedTxtIP);
            this.panelTCP.Controls.Add(this.maskedTxtPort);
            this.panelTCP.Controls.Add(this.label9);
            this.panelTCP.Controls.Add(this.label10);
            this.panelTCP.Controls.Add(this.label7);
            this.panelTCP.Controls.Add(this.label8);
            this.panelTCP.Controls.Add(this.numericUpDownSendInterval);
            resources.ApplyResources(this.panelTCP, "panelTCP");
            this.panelTCP.Name = "panelTCP";
            // 
            // maskedTxtIP
            // 
            resources.ApplyResources(this.maskedTxtIP, "maskedTxtIP");
            this.maskedTxtIP.Name = "maskedTxtIP";
            this.maskedTxtIP.TextChanged += new System.EventHandler(this.maskedTxtIP_TextChanged);
            // 
            // maskedTxtPort
            // 
            resources.ApplyResources(this.maskedTxtPort, "maskedTxtPort");
            this.maskedTxtPort.Name = "maskedTxtPort";
            this.maskedTxtPort.ForeColor = System.Drawing.Color.Black;
            this.maskedTxtPort.TextChanged += new System.EventHandler(this.maskedTxtPort_TextChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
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
            // numericUpDownSendInterval
            // 
            this.numericUpDownSendInterval.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            resources.ApplyResources(this.numericUpDownSendInterval, "numericUpDownSendInterval");
            this.numericUpDownSendInterval.Maximum = new decimal(new int[] { 276447232, 23283, 0, 0 });
            this.numericUpDownSendInterval.Name = "numericUpDownSendInterval";
            this.numericUpDownSendInterval.Value = new decimal(new int[] { 60, 0, 0, 0 });
            this.numericUpDownSendInterval.ValueChanged += new System.EventHandler(this.numericUpDownSendInterval_ValueChanged);
            // 
            // btnOpen
            // 
            this.btnOpen.Image = global::SCDesigner.Properties.Resources.folder1;
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Name = "btnOpen";
            this.toolTip1.SetToolTip(this.btnOpen, resources.GetString("btnOpen.ToolTip"));
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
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
            this.panelSerial.Controls.Add(this.label2);
            this.panelSerial.Controls.Add(this.comboBoxParity);
            this.panelSerial.Controls.Add(this.label3);
            resources.ApplyResources(this.panelSerial, "panelSerial");
            this.panelSerial.Name = "panelSerial";
            // 
            // numericUpDownStopbits
            // 
            resources.ApplyResources(this.numericUpDownStopbits, "numericUpDownStopbits");
            this.numericUpDownStopbits.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericUpDownStopbits.Name = "numericUpDownStopbits";
            this.numericUpDownStopbits.Value = new decimal(new int[] { 1, 0, 0, 0 });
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
            this.numericUpDownDatabits.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.numericUpDownDatabits.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownDatabits.Name = "numericUpDownDatabits";
            this.numericUpDownDatabits.Value = new decimal(new int[] { 8, 0, 0, 0 });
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
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Image = global::SCDesigner.Properties.Resources.edit1;
            this.btnEdit.Name = "btnEdit";
            this.toolTip1.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnEdit_MouseDown);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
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
            // tabbedPanel2
            // 
            this.tabbedPanel2.Controls.Add(this.labelDriverInfo);
            resources.ApplyResources(this.tabbedPanel2, "tabbedPanel2");
            this.tabbedPanel2.Name = "tabbedPanel2";
            // 
            // labelDriverInfo
            // 
            resources.ApplyResources(this.labelDriverInfo, "labelDriverInfo");
            this.labelDriverInfo.Name = "labelDriverInfo";
            // 
            // tabItem1
            // 
            this.tabItem1.ColorBack = System.Drawing.Color.Empty;
            this.tabItem1.ComponentName = "tabItem1";
            this.tabItem1.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabItem1.ImageLeft")));
            this.tabItem1.ImageRight = null;
            this.tabItem1.Label = "Eigenschaften";
            this.tabItem1.RelatedControl = this.tabbedPanel1;
            this.tabItem1.Selected = true;
            this.tabItem1.TextFromControl = true;
            this.tabItem1.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabItem2
            // 
            this.tabItem2.ColorBack = System.Drawing.Color.Empty;
            this.tabItem2.ComponentName = "tabItem2";
            this.tabItem2.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabItem2.ImageLeft")));
            this.tabItem2.ImageRight = null;
            this.tabItem2.Label = "Hinweise zur Konfiguration";
            this.tabItem2.RelatedControl = this.tabbedPanel2;
            this.tabItem2.TextFromControl = true;
            this.tabItem2.TransparentColor = System.Drawing.Color.Empty;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // panelUseLocalEndPoint
            // 
            this.panelUseLocalEndPoint.Controls.Add(this.chkUseLocalEndPoint);
            resources.ApplyResources(this.panelUseLocalEndPoint, "panelUseLocalEndPoint");
            this.panelUseLocalEndPoint.Name = "panelUseLocalEndPoint";
            // 
            // chkUseLocalEndPoint
            // 
            resources.ApplyResources(this.chkUseLocalEndPoint, "chkUseLocalEndPoint");
            this.chkUseLocalEndPoint.Name = "chkUseLocalEndPoint";
            this.chkUseLocalEndPoint.UseVisualStyleBackColor = true;
            this.chkUseLocalEndPoint.CheckedChanged += new System.EventHandler(this.chkUseLocalEndPoint_CheckedChanged);
            // 
            // DeviceParametersUser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelUseLocalEndPoint);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.tabControlEx1);
            this.Name = "DeviceParametersUser";
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEx1)).EndInit();
            this.tabControlEx1.ResumeLayout(false);
            this.tabbedPanel1.ResumeLayout(false);
            this.tabbedPanel1.PerformLayout();
            this.panelTCPReconnect.ResumeLayout(false);
            this.panelTCPReconnect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWaitTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReconnectInterval)).EndInit();
            this.panelTCP.ResumeLayout(false);
            this.panelTCP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSendInterval)).EndInit();
            this.panelSerial.ResumeLayout(false);
            this.panelSerial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopbits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatabits)).EndInit();
            this.tabbedPanel2.ResumeLayout(false);
            this.panelUseLocalEndPoint.ResumeLayout(false);
            this.panelUseLocalEndPoint.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private BCGSoft.Controls.TabStrip.TabControlEx tabControlEx1;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel1;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel2;
        private BCGSoft.Controls.TabStrip.TabItem tabItem1;
        private BCGSoft.Controls.TabStrip.TabItem tabItem2;
        private System.Windows.Forms.Label labelDriverInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelTCPReconnect;
        private System.Windows.Forms.CheckBox chkReconnectOnUsage;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numericUpDownReconnectInterval;
        private SharedLibrary.Controls.ImageCombo comboBoxDrivers;
        private System.Windows.Forms.Panel panelTCP;
        private System.Windows.Forms.MaskedTextBox maskedTxtPort;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericUpDownSendInterval;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Panel panelSerial;
        private System.Windows.Forms.NumericUpDown numericUpDownStopbits;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownDatabits;
        private SharedLibrary.Controls.ImageCombo comboBoxPortNumber;
        private System.Windows.Forms.Label label5;
        private SharedLibrary.Controls.ImageCombo comboBoxBaudrate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private SharedLibrary.Controls.ImageCombo comboBoxParity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Label label11;
        private SharedLibrary.Controls.ImageCombo imageComboProtocols;
        private SharedLibrary.Controls.IPTextbox maskedTxtIP;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.NumericUpDown numericUpDownWaitTime;
        private System.Windows.Forms.CheckBox chkReconnectAfterUsage;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblWaittime;
        private System.Windows.Forms.Panel panelUseLocalEndPoint;
        private System.Windows.Forms.CheckBox chkUseLocalEndPoint;
    }
}
