namespace SCDesigner.App.TCForms
{
    partial class DriverEditDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriverEditDialog));
            this.treeViewCommands = new System.Windows.Forms.TreeView();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtDrivername = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelNetwork = new System.Windows.Forms.Panel();
            this.chkUDP = new System.Windows.Forms.RadioButton();
            this.chkTCP = new System.Windows.Forms.RadioButton();
            this.txtPort = new System.Windows.Forms.MaskedTextBox();
            this.txtIPAddress = new SharedLibrary.Controls.IPTextbox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panelSerial = new System.Windows.Forms.Panel();
            this.numericStopbits = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboParity = new System.Windows.Forms.ComboBox();
            this.numericDatabits = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBaud = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkNetwork = new System.Windows.Forms.RadioButton();
            this.chkSerial = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCreationDate = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAuthor = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panelCommandDetails = new System.Windows.Forms.Panel();
            this.panelRetries = new System.Windows.Forms.Panel();
            this.numericRetries = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.numericTimeout = new System.Windows.Forms.NumericUpDown();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.panelRecParameters = new System.Windows.Forms.Panel();
            this.label25 = new System.Windows.Forms.Label();
            this.txtRecParamName = new System.Windows.Forms.TextBox();
            this.listRecParameters = new System.Windows.Forms.ListBox();
            this.label24 = new System.Windows.Forms.Label();
            this.panelSendParameters = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.txtSendParamInfo = new System.Windows.Forms.TextBox();
            this.panelMinMax = new System.Windows.Forms.Panel();
            this.numericAddress = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.numericMax = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.numericMin = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.chkValue = new System.Windows.Forms.RadioButton();
            this.chkNumber = new System.Windows.Forms.RadioButton();
            this.chkData = new System.Windows.Forms.RadioButton();
            this.listSendParameters = new System.Windows.Forms.ListBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtReceiveCommand = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtSendCommand = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btnTestCommand = new System.Windows.Forms.Button();
            this.comboIcon = new SharedLibrary.Controls.ImageCombo();
            this.txtCommandDesc = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtCommandShortName = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCommandName = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnAddSendParameter = new System.Windows.Forms.Button();
            this.btnAddRecParameter = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnRemoveCommand = new System.Windows.Forms.Button();
            this.btnAddCommand = new System.Windows.Forms.Button();
            this.btnAddGroup = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panelNetwork.SuspendLayout();
            this.panelSerial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericStopbits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDatabits)).BeginInit();
            this.panelCommandDetails.SuspendLayout();
            this.panelRetries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRetries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTimeout)).BeginInit();
            this.panelRecParameters.SuspendLayout();
            this.panelSendParameters.SuspendLayout();
            this.panelMinMax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMin)).BeginInit();
            this.SuspendLayout();
            // 
            // commandBarManagerDefault
            // 
            this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
            this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
            // 
            // treeViewCommands
            // 
            this.treeViewCommands.HideSelection = false;
            resources.ApplyResources(this.treeViewCommands, "treeViewCommands");
            this.treeViewCommands.ImageList = this.imageListIcons;
            this.treeViewCommands.LabelEdit = true;
            this.treeViewCommands.Name = "treeViewCommands";
            this.treeViewCommands.ShowNodeToolTips = true;
            this.treeViewCommands.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewCommands_AfterLabelEdit);
            this.treeViewCommands.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCommands_AfterSelect);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcons.Images.SetKeyName(0, "0.png");
            this.imageListIcons.Images.SetKeyName(1, "1.png");
            this.imageListIcons.Images.SetKeyName(2, "2.png");
            this.imageListIcons.Images.SetKeyName(3, "3.png");
            this.imageListIcons.Images.SetKeyName(4, "4.png");
            this.imageListIcons.Images.SetKeyName(5, "5.png");
            this.imageListIcons.Images.SetKeyName(6, "6.png");
            this.imageListIcons.Images.SetKeyName(7, "7.png");
            this.imageListIcons.Images.SetKeyName(8, "8.png");
            this.imageListIcons.Images.SetKeyName(9, "9.png");
            this.imageListIcons.Images.SetKeyName(10, "10.png");
            this.imageListIcons.Images.SetKeyName(11, "11.png");
            this.imageListIcons.Images.SetKeyName(12, "12.png");
            this.imageListIcons.Images.SetKeyName(13, "13.png");
            this.imageListIcons.Images.SetKeyName(14, "14.png");
            this.imageListIcons.Images.SetKeyName(15, "15.png");
            this.imageListIcons.Images.SetKeyName(16, "16.png");
            this.imageListIcons.Images.SetKeyName(17, "17.png");
            this.imageListIcons.Images.SetKeyName(18, "18.png");
            this.imageListIcons.Images.SetKeyName(19, "19.png");
            this.imageListIcons.Images.SetKeyName(20, "20.png");
            this.imageListIcons.Images.SetKeyName(21, "21.png");
            this.imageListIcons.Images.SetKeyName(22, "22.png");
            this.imageListIcons.Images.SetKeyName(23, "23.png");
            this.imageListIcons.Images.SetKeyName(24, "24.png");
            this.imageListIcons.Images.SetKeyName(25, "25.png");
            this.imageListIcons.Images.SetKeyName(26, "26.png");
            this.imageListIcons.Images.SetKeyName(27, "27.png");
            this.imageListIcons.Images.SetKeyName(28, "28.png");
            this.imageListIcons.Images.SetKeyName(29, "29.png");
            this.imageListIcons.Images.SetKeyName(30, "30.png");
            this.imageListIcons.Images.SetKeyName(31, "31.png");
            this.imageListIcons.Images.SetKeyName(32, "32.png");
            this.imageListIcons.Images.SetKeyName(33, "33.png");
            this.imageListIcons.Images.SetKeyName(34, "34.png");
            this.imageListIcons.Images.SetKeyName(35, "35.png");
            this.imageListIcons.Images.SetKeyName(36, "36.png");
            this.imageListIcons.Images.SetKeyName(37, "37.png");
            this.imageListIcons.Images.SetKeyName(38, "38.png");
            this.imageListIcons.Images.SetKeyName(39, "39.png");
            this.imageListIcons.Images.SetKeyName(40, "folder.png");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtDrivername
            // 
            resources.ApplyResources(this.txtDrivername, "txtDrivername");
            this.txtDrivername.Name = "txtDrivername";
            this.txtDrivername.ReadOnly = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelNetwork);
            this.groupBox1.Controls.Add(this.panelSerial);
            this.groupBox1.Controls.Add(this.chkNetwork);
            this.groupBox1.Controls.Add(this.chkSerial);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtComment);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtCreationDate);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtAuthor);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtDrivername);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panelNetwork
            // 
            this.panelNetwork.Controls.Add(this.chkUDP);
            this.panelNetwork.Controls.Add(this.chkTCP);
            this.panelNetwork.Controls.Add(this.txtPort);
            this.panelNetwork.Controls.Add(this.txtIPAddress);
            this.panelNetwork.Controls.Add(this.label11);
            this.panelNetwork.Controls.Add(this.label12);
            this.panelNetwork.Controls.Add(this.label13);
            resources.ApplyResources(this.panelNetwork, "panelNetwork");
            this.panelNetwork.Name = "panelNetwork";
            // 
            // chkUDP
            // 
            resources.ApplyResources(this.chkUDP, "chkUDP");
            this.chkUDP.Name = "chkUDP";
            this.chkUDP.TabStop = true;
            this.chkUDP.UseVisualStyleBackColor = true;
            // 
            // chkTCP
            // 
            resources.ApplyResources(this.chkTCP, "chkTCP");
            this.chkTCP.Name = "chkTCP";
            this.chkTCP.TabStop = true;
            this.chkTCP.UseVisualStyleBackColor = true;
            // 
            // txtPort
            // 
            resources.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.Name = "txtPort";
            this.txtPort.ForeColor = System.Drawing.Color.Black;
            // 
            // txtIPAddress
            // 
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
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
            // panelSerial
            // 
            this.panelSerial.Controls.Add(this.numericStopbits);
            this.panelSerial.Controls.Add(this.label9);
            this.panelSerial.Controls.Add(this.label8);
            this.panelSerial.Controls.Add(this.comboParity);
            this.panelSerial.Controls.Add(this.numericDatabits);
            this.panelSerial.Controls.Add(this.label7);
            this.panelSerial.Controls.Add(this.comboBaud);
            this.panelSerial.Controls.Add(this.label6);
            resources.ApplyResources(this.panelSerial, "panelSerial");
            this.panelSerial.Name = "panelSerial";
            // 
            // numericStopbits
            // 
            resources.ApplyResources(this.numericStopbits, "numericStopbits");
            this.numericStopbits.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numericStopbits.Name = "numericStopbits";
            this.numericStopbits.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // comboParity
            // 
            this.comboParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboParity.FormattingEnabled = true;
            this.comboParity.Items.AddRange(new object[] {
            resources.GetString("comboParity.Items"),
            resources.GetString("comboParity.Items1"),
            resources.GetString("comboParity.Items2")});
            resources.ApplyResources(this.comboParity, "comboParity");
            this.comboParity.Name = "comboParity";
            // 
            // numericDatabits
            // 
            resources.ApplyResources(this.numericDatabits, "numericDatabits");
            this.numericDatabits.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.numericDatabits.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericDatabits.Name = "numericDatabits";
            this.numericDatabits.Value = new decimal(new int[] { 8, 0, 0, 0 });
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // comboBaud
            // 
            this.comboBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBaud.FormattingEnabled = true;
            this.comboBaud.Items.AddRange(new object[] {
            resources.GetString("comboBaud.Items"),
            resources.GetString("comboBaud.Items1"),
            resources.GetString("comboBaud.Items2"),
            resources.GetString("comboBaud.Items3"),
            resources.GetString("comboBaud.Items4"),
            resources.GetString("comboBaud.Items5"),
            resources.GetString("comboBaud.Items6"),
            resources.GetString("comboBaud.Items7")});
            resources.ApplyResources(this.comboBaud, "comboBaud");
            this.comboBaud.Name = "comboBaud";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // chkNetwork
            // 
            resources.ApplyResources(this.chkNetwork, "chkNetwork");
            this.chkNetwork.Name = "chkNetwork";
            this.chkNetwork.TabStop = true;
            this.chkNetwork.UseVisualStyleBackColor = true;
            this.chkNetwork.CheckedChanged += new System.EventHandler(this.chkNetwork_CheckedChanged);
            // 
            // chkSerial
            // 
            resources.ApplyResources(this.chkSerial, "chkSerial");
            this.chkSerial.Name = "chkSerial";
            this.chkSerial.TabStop = true;
            this.chkSerial.UseVisualStyleBackColor = true;
            this.chkSerial.CheckedChanged += new System.EventHandler(this.chkSerial_CheckedChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtComment
            // 
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtCreationDate
            // 
            resources.ApplyResources(this.txtCreationDate, "txtCreationDate");
            this.txtCreationDate.Name = "txtCreationDate";
            this.txtCreationDate.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtAuthor
            // 
            resources.ApplyResources(this.txtAuthor, "txtAuthor");
            this.txtAuthor.Name = "txtAuthor";
            this.txtAuthor.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panelCommandDetails
            // 
            this.panelCommandDetails.Controls.Add(this.panelRetries);
            this.panelCommandDetails.Controls.Add(this.panelRecParameters);
            this.panelCommandDetails.Controls.Add(this.panelSendParameters);
            this.panelCommandDetails.Controls.Add(this.txtReceiveCommand);
            this.panelCommandDetails.Controls.Add(this.label23);
            this.panelCommandDetails.Controls.Add(this.txtSendCommand);
            this.panelCommandDetails.Controls.Add(this.label17);
            this.panelCommandDetails.Controls.Add(this.btnTestCommand);
            this.panelCommandDetails.Controls.Add(this.comboIcon);
            this.panelCommandDetails.Controls.Add(this.txtCommandDesc);
            this.panelCommandDetails.Controls.Add(this.label15);
            this.panelCommandDetails.Controls.Add(this.txtCommandShortName);
            this.panelCommandDetails.Controls.Add(this.label14);
            this.panelCommandDetails.Controls.Add(this.txtCommandName);
            this.panelCommandDetails.Controls.Add(this.label10);
            this.panelCommandDetails.Controls.Add(this.btnAddSendParameter);
            this.panelCommandDetails.Controls.Add(this.btnAddRecParameter);
            this.panelCommandDetails.Controls.Add(this.label16);
            resources.ApplyResources(this.panelCommandDetails, "panelCommandDetails");
            this.panelCommandDetails.Name = "panelCommandDetails";
            // 
            // panelRetries
            // 
            this.panelRetries.Controls.Add(this.numericRetries);
            this.panelRetries.Controls.Add(this.label28);
            this.panelRetries.Controls.Add(this.numericTimeout);
            this.panelRetries.Controls.Add(this.label27);
            this.panelRetries.Controls.Add(this.label26);
            resources.ApplyResources(this.panelRetries, "panelRetries");
            this.panelRetries.Name = "panelRetries";
            // 
            // numericRetries
            // 
            resources.ApplyResources(this.numericRetries, "numericRetries");
            this.numericRetries.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericRetries.Name = "numericRetries";
            this.numericRetries.ValueChanged += new System.EventHandler(this.numericRetries_ValueChanged);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // numericTimeout
            // 
            this.numericTimeout.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            resources.ApplyResources(this.numericTimeout, "numericTimeout");
            this.numericTimeout.Maximum = new decimal(new int[] { 120000, 0, 0, 0 });
            this.numericTimeout.Name = "numericTimeout";
            this.numericTimeout.Value = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericTimeout.ValueChanged += new System.EventHandler(this.numericTimeout_ValueChanged);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // panelRecParameters
            // 
            this.panelRecParameters.Controls.Add(this.label25);
            this.panelRecParameters.Controls.Add(this.txtRecParamName);
            this.panelRecParameters.Controls.Add(this.listRecParameters);
            this.panelRecParameters.Controls.Add(this.label24);
            resources.ApplyResources(this.panelRecParameters, "panelRecParameters");
            this.panelRecParameters.Name = "panelRecParameters";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // txtRecParamName
            // 
            resources.ApplyResources(this.txtRecParamName, "txtRecParamName");
            this.txtRecParamName.Name = "txtRecParamName";
            this.txtRecParamName.TextChanged += new System.EventHandler(this.txtRecParamName_TextChanged);
            // 
            // listRecParameters
            // 
            this.listRecParameters.FormattingEnabled = true;
            resources.ApplyResources(this.listRecParameters, "listRecParameters");
            this.listRecParameters.Name = "listRecParameters";
            this.listRecParameters.SelectedIndexChanged += new System.EventHandler(this.listRecParameters_SelectedIndexChanged);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // panelSendParameters
            // 
            this.panelSendParameters.Controls.Add(this.label19);
            this.panelSendParameters.Controls.Add(this.txtSendParamInfo);
            this.panelSendParameters.Controls.Add(this.panelMinMax);
            this.panelSendParameters.Controls.Add(this.chkValue);
            this.panelSendParameters.Controls.Add(this.chkNumber);
            this.panelSendParameters.Controls.Add(this.chkData);
            this.panelSendParameters.Controls.Add(this.listSendParameters);
            this.panelSendParameters.Controls.Add(this.label18);
            resources.ApplyResources(this.panelSendParameters, "panelSendParameters");
            this.panelSendParameters.Name = "panelSendParameters";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // txtSendParamInfo
            // 
            resources.ApplyResources(this.txtSendParamInfo, "txtSendParamInfo");
            this.txtSendParamInfo.Name = "txtSendParamInfo";
            this.txtSendParamInfo.TextChanged += new System.EventHandler(this.parameterInfo_Changed);
            // 
            // panelMinMax
            // 
            this.panelMinMax.Controls.Add(this.numericAddress);
            this.panelMinMax.Controls.Add(this.label22);
            this.panelMinMax.Controls.Add(this.numericMax);
            this.panelMinMax.Controls.Add(this.label21);
            this.panelMinMax.Controls.Add(this.numericMin);
            this.panelMinMax.Controls.Add(this.label20);
            resources.ApplyResources(this.panelMinMax, "panelMinMax");
            this.panelMinMax.Name = "panelMinMax";
            // 
            // numericAddress
            // 
            resources.ApplyResources(this.numericAddress, "numericAddress");
            this.numericAddress.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericAddress.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.numericAddress.Name = "numericAddress";
            this.numericAddress.ValueChanged += new System.EventHandler(this.parameterInfo_Changed);
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // numericMax
            // 
            resources.ApplyResources(this.numericMax, "numericMax");
            this.numericMax.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericMax.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.numericMax.Name = "numericMax";
            this.numericMax.ValueChanged += new System.EventHandler(this.parameterInfo_Changed);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // numericMin
            // 
            resources.ApplyResources(this.numericMin, "numericMin");
            this.numericMin.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericMin.Minimum = new decimal(new int[] { 65535, 0, 0, -2147483648 });
            this.numericMin.Name = "numericMin";
            this.numericMin.ValueChanged += new System.EventHandler(this.parameterInfo_Changed);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // chkValue
            // 
            resources.ApplyResources(this.chkValue, "chkValue");
            this.chkValue.Name = "chkValue";
            this.chkValue.TabStop = true;
            this.chkValue.UseVisualStyleBackColor = true;
            this.chkValue.CheckedChanged += new System.EventHandler(this.parameterInfo_Changed);
            // 
            // chkNumber
            // 
            resources.ApplyResources(this.chkNumber, "chkNumber");
            this.chkNumber.Name = "chkNumber";
            this.chkNumber.TabStop = true;
            this.chkNumber.UseVisualStyleBackColor = true;
            this.chkNumber.CheckedChanged += new System.EventHandler(this.parameterInfo_Changed);
            // 
            // chkData
            // 
            resources.ApplyResources(this.chkData, "chkData");
            this.chkData.Name = "chkData";
            this.chkData.TabStop = true;
            this.chkData.UseVisualStyleBackColor = true;
            this.chkData.CheckedChanged += new System.EventHandler(this.parameterInfo_Changed);
            // 
            // listSendParameters
            // 
            this.listSendParameters.FormattingEnabled = true;
            resources.ApplyResources(this.listSendParameters, "listSendParameters");
            this.listSendParameters.Name = "listSendParameters";
            this.listSendParameters.SelectedIndexChanged += new System.EventHandler(this.listSendParameters_SelectedIndexChanged);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // txtReceiveCommand
            // 
            resources.ApplyResources(this.txtReceiveCommand, "txtReceiveCommand");
            this.txtReceiveCommand.Name = "txtReceiveCommand";
            this.txtReceiveCommand.TextChanged += new System.EventHandler(this.txtReceiveCommand_TextChanged);
            this.txtReceiveCommand.Leave += new System.EventHandler(this.txtReceiveCommand_Leave);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // txtSendCommand
            // 
            resources.ApplyResources(this.txtSendCommand, "txtSendCommand");
            this.txtSendCommand.Name = "txtSendCommand";
            this.txtSendCommand.TextChanged += new System.EventHandler(this.txtSendCommand_TextChanged);
            this.txtSendCommand.Leave += new System.EventHandler(this.txtSendCommand_Leave);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // btnTestCommand
            // 
            this.btnTestCommand.ForeColor = System.Drawing.Color.Black;
            this.btnTestCommand.Image = global::SCDesigner.Properties.Resources.media_play;
            resources.ApplyResources(this.btnTestCommand, "btnTestCommand");
            this.btnTestCommand.Name = "btnTestCommand";
            this.btnTestCommand.UseVisualStyleBackColor = true;
            this.btnTestCommand.Click += new System.EventHandler(this.btnTestCommand_Click);
            // 
            // comboIcon
            // 
            this.comboIcon.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboIcon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboIcon.FormattingEnabled = true;
            this.comboIcon.ImageList = this.imageListIcons;
            resources.ApplyResources(this.comboIcon, "comboIcon");
            this.comboIcon.Name = "comboIcon";
            this.comboIcon.SelectedIndexChanged += new System.EventHandler(this.comboIcon_SelectedIndexChanged);
            // 
            // txtCommandDesc
            // 
            resources.ApplyResources(this.txtCommandDesc, "txtCommandDesc");
            this.txtCommandDesc.Name = "txtCommandDesc";
            this.txtCommandDesc.TextChanged += new System.EventHandler(this.txtCommandDesc_TextChanged);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // txtCommandShortName
            // 
            resources.ApplyResources(this.txtCommandShortName, "txtCommandShortName");
            this.txtCommandShortName.Name = "txtCommandShortName";
            this.toolTip1.SetToolTip(this.txtCommandShortName, resources.GetString("txtCommandShortName.ToolTip"));
            this.txtCommandShortName.TextChanged += new System.EventHandler(this.txtCommandShortName_TextChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // txtCommandName
            // 
            resources.ApplyResources(this.txtCommandName, "txtCommandName");
            this.txtCommandName.Name = "txtCommandName";
            this.txtCommandName.TextChanged += new System.EventHandler(this.txtCommandName_TextChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // btnAddSendParameter
            // 
            this.btnAddSendParameter.ForeColor = System.Drawing.Color.Black;
            this.btnAddSendParameter.Image = global::SCDesigner.Properties.Resources.add2;
            resources.ApplyResources(this.btnAddSendParameter, "btnAddSendParameter");
            this.btnAddSendParameter.Name = "btnAddSendParameter";
            this.toolTip1.SetToolTip(this.btnAddSendParameter, resources.GetString("btnAddSendParameter.ToolTip"));
            this.btnAddSendParameter.UseVisualStyleBackColor = true;
            this.btnAddSendParameter.Click += new System.EventHandler(this.btnAddSendParameter_Click);
            // 
            // btnAddRecParameter
            // 
            this.btnAddRecParameter.ForeColor = System.Drawing.Color.Black;
            this.btnAddRecParameter.Image = global::SCDesigner.Properties.Resources.add2;
            resources.ApplyResources(this.btnAddRecParameter, "btnAddRecParameter");
            this.btnAddRecParameter.Name = "btnAddRecParameter";
            this.toolTip1.SetToolTip(this.btnAddRecParameter, resources.GetString("btnAddRecParameter.ToolTip"));
            this.btnAddRecParameter.UseVisualStyleBackColor = true;
            this.btnAddRecParameter.Click += new System.EventHandler(this.btnAddRecParameter_Click);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // btnRemoveCommand
            // 
            this.btnRemoveCommand.ForeColor = System.Drawing.Color.Black;
            this.btnRemoveCommand.Image = global::SCDesigner.Properties.Resources.delete1;
            resources.ApplyResources(this.btnRemoveCommand, "btnRemoveCommand");
            this.btnRemoveCommand.Name = "btnRemoveCommand";
            this.toolTip1.SetToolTip(this.btnRemoveCommand, resources.GetString("btnRemoveCommand.ToolTip"));
            this.btnRemoveCommand.UseVisualStyleBackColor = true;
            this.btnRemoveCommand.Click += new System.EventHandler(this.btnRemoveCommand_Click);
            // 
            // btnAddCommand
            // 
            this.btnAddCommand.ForeColor = System.Drawing.Color.Black;
            this.btnAddCommand.Image = global::SCDesigner.Properties.Resources.add2;
            resources.ApplyResources(this.btnAddCommand, "btnAddCommand");
            this.btnAddCommand.Name = "btnAddCommand";
            this.toolTip1.SetToolTip(this.btnAddCommand, resources.GetString("btnAddCommand.ToolTip"));
            this.btnAddCommand.UseVisualStyleBackColor = true;
            this.btnAddCommand.Click += new System.EventHandler(this.btnAddCommand_Click);
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.ForeColor = System.Drawing.Color.Black;
            this.btnAddGroup.Image = global::SCDesigner.Properties.Resources.folder_add;
            resources.ApplyResources(this.btnAddGroup, "btnAddGroup");
            this.btnAddGroup.Name = "btnAddGroup";
            this.toolTip1.SetToolTip(this.btnAddGroup, resources.GetString("btnAddGroup.ToolTip"));
            this.btnAddGroup.UseVisualStyleBackColor = true;
            this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Image = global::SCDesigner.Properties.Resources.check;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Image = global::SCDesigner.Properties.Resources.delete;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DriverEditDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.treeViewCommands);
            this.Controls.Add(this.btnRemoveCommand);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAddCommand);
            this.Controls.Add(this.btnAddGroup);
            this.Controls.Add(this.panelCommandDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DriverEditDialog";
            this.Load += new System.EventHandler(this.OnLoadForm);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelNetwork.ResumeLayout(false);
            this.panelNetwork.PerformLayout();
            this.panelSerial.ResumeLayout(false);
            this.panelSerial.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericStopbits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericDatabits)).EndInit();
            this.panelCommandDetails.ResumeLayout(false);
            this.panelCommandDetails.PerformLayout();
            this.panelRetries.ResumeLayout(false);
            this.panelRetries.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRetries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTimeout)).EndInit();
            this.panelRecParameters.ResumeLayout(false);
            this.panelRecParameters.PerformLayout();
            this.panelSendParameters.ResumeLayout(false);
            this.panelSendParameters.PerformLayout();
            this.panelMinMax.ResumeLayout(false);
            this.panelMinMax.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TreeView treeViewCommands;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDrivername;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton chkNetwork;
        private System.Windows.Forms.RadioButton chkSerial;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtCreationDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAuthor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelSerial;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBaud;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericStopbits;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboParity;
        private System.Windows.Forms.NumericUpDown numericDatabits;
        private System.Windows.Forms.Panel panelNetwork;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.MaskedTextBox txtPort;
        private SharedLibrary.Controls.IPTextbox txtIPAddress;
        private System.Windows.Forms.RadioButton chkUDP;
        private System.Windows.Forms.RadioButton chkTCP;
        private System.Windows.Forms.Panel panelCommandDetails;
        private System.Windows.Forms.TextBox txtCommandName;
        private System.Windows.Forms.Label label10;
        private SharedLibrary.Controls.ImageCombo comboIcon;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtCommandDesc;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtCommandShortName;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnTestCommand;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtSendCommand;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnRemoveCommand;
        private System.Windows.Forms.Button btnAddCommand;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Button btnAddGroup;
        private System.Windows.Forms.Button btnAddSendParameter;
        private System.Windows.Forms.TextBox txtReceiveCommand;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button btnAddRecParameter;
        private System.Windows.Forms.Panel panelSendParameters;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtSendParamInfo;
        private System.Windows.Forms.Panel panelMinMax;
        private System.Windows.Forms.NumericUpDown numericAddress;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numericMax;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown numericMin;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.RadioButton chkValue;
        private System.Windows.Forms.RadioButton chkNumber;
        private System.Windows.Forms.RadioButton chkData;
        private System.Windows.Forms.ListBox listSendParameters;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panelRecParameters;
        private System.Windows.Forms.Panel panelRetries;
        private System.Windows.Forms.NumericUpDown numericRetries;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown numericTimeout;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtRecParamName;
        private System.Windows.Forms.ListBox listRecParameters;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ImageList imageListIcons;
    }
}
