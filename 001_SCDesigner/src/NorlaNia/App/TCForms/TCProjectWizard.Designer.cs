namespace NorlaNia.App.TCForms
{
    partial class TCProjectWizard
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ImageList icons16;
        private System.Windows.Forms.Button button_prev2;
        private System.Windows.Forms.Button button_next2;
        private System.Windows.Forms.PictureBox preview_object;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button_import_template;
        private System.Windows.Forms.OpenFileDialog fileOpenDialogDesigns;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolTip toolTipInformation;
        private System.Windows.Forms.ImageList imageList1;
        private BCGSoft.Controls.TabStrip.TabControlEx tabControlEx1;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel1;
        private System.Windows.Forms.Button btnOK1;
        private System.Windows.Forms.Button btnNext_Design;
        private System.Windows.Forms.ListView listViewAppDevice;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel2;
        private System.Windows.Forms.Button btnOK2;
        private System.Windows.Forms.Label lblErrorHeight;
        private System.Windows.Forms.Label lblErrorWidth;
        private System.Windows.Forms.Button btnPrev_Device;
        private System.Windows.Forms.Button btnDesignImport;
        private System.Windows.Forms.Button btnDesignDelete;
        private System.Windows.Forms.Button btnDesignEdit;
        private System.Windows.Forms.Button btnNext_Devices;
        private System.Windows.Forms.PictureBox pictureBoxPreviewDesign;
        private System.Windows.Forms.Button btnDesignNew;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private SharedLibrary.Controls.ImageCombo comboDesign;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtProjectName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtResolutionHeight;
        private System.Windows.Forms.TextBox txtResolutionWidth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel3;
        private System.Windows.Forms.Button btnOk3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ListView listViewDevices;
        private System.Windows.Forms.ColumnHeader columnHeader25;
        private System.Windows.Forms.ColumnHeader columnHeader26;
        private System.Windows.Forms.ColumnHeader columnHeader27;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnPrev_Design;
        private System.Windows.Forms.Button btnDeviceAdd;
        private System.Windows.Forms.Button btnDeviceRemove;
        private System.Windows.Forms.Button btnDeviceEdit;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel5;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkGeneratePages;
        private System.Windows.Forms.CheckBox chkGenerateControls;
        private System.Windows.Forms.CheckBox chkGenerateAdminSite;
        private System.Windows.Forms.CheckBox chkGenerateNavigation;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelSummary;
        private BCGSoft.Controls.TabStrip.TabItem tabEndDevice;
        private BCGSoft.Controls.TabStrip.TabItem tabDesign;
        private BCGSoft.Controls.TabStrip.TabItem tabDevices;
        private BCGSoft.Controls.TabStrip.TabItem tabGeneration;
        private System.Windows.Forms.Button btnNext_Generation;
        private System.Windows.Forms.Button btnOK4;
        private System.Windows.Forms.Button btnPrev_Devices;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TCProjectWizard));
            this.icons16 = new System.Windows.Forms.ImageList(this.components);
            this.preview_object = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button_prev2 = new System.Windows.Forms.Button();
            this.button_next2 = new System.Windows.Forms.Button();
            this.button_import_template = new System.Windows.Forms.Button();
            this.fileOpenDialogDesigns = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTipInformation = new System.Windows.Forms.ToolTip(this.components);
            this.btnOk3 = new System.Windows.Forms.Button();
            this.btnOK2 = new System.Windows.Forms.Button();
            this.btnOK1 = new System.Windows.Forms.Button();
            this.btnOK4 = new System.Windows.Forms.Button();
            this.tabbedPanel5 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.button2 = new System.Windows.Forms.Button();
            this.btnPrev_Devices = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkGeneratePages = new System.Windows.Forms.CheckBox();
            this.chkGenerateControls = new System.Windows.Forms.CheckBox();
            this.chkGenerateAdminSite = new System.Windows.Forms.CheckBox();
            this.chkGenerateNavigation = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelSummary = new System.Windows.Forms.Label();
            this.tabbedPanel3 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.btnNext_Generation = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.listViewDevices = new System.Windows.Forms.ListView();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader((int)resources.GetObject("listViewDevices.Columns"));
            this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnPrev_Design = new System.Windows.Forms.Button();
            this.btnDeviceAdd = new System.Windows.Forms.Button();
            this.btnDeviceRemove = new System.Windows.Forms.Button();
            this.btnDeviceEdit = new System.Windows.Forms.Button();
            this.tabbedPanel2 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.lblErrorHeight = new System.Windows.Forms.Label();
            this.lblErrorWidth = new System.Windows.Forms.Label();
            this.btnPrev_Device = new System.Windows.Forms.Button();
            this.btnDesignImport = new System.Windows.Forms.Button();
            this.btnDesignDelete = new System.Windows.Forms.Button();
            this.btnDesignEdit = new System.Windows.Forms.Button();
            this.btnNext_Devices = new System.Windows.Forms.Button();
            this.pictureBoxPreviewDesign = new System.Windows.Forms.PictureBox();
            this.btnDesignNew = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtResolutionHeight = new System.Windows.Forms.TextBox();
            this.txtResolutionWidth = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboDesign = new SharedLibrary.Controls.ImageCombo();
            this.tabbedPanel1 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.btnNext_Design = new System.Windows.Forms.Button();
            this.listViewAppDevice = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControlEx1 = new BCGSoft.Controls.TabStrip.TabControlEx();
            this.tabEndDevice = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabDesign = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabDevices = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabGeneration = new BCGSoft.Controls.TabStrip.TabItem();
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.preview_object)).BeginInit();
            this.tabbedPanel5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabbedPanel3.SuspendLayout();
            this.tabbedPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreviewDesign)).BeginInit();
            this.tabbedPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEx1)).BeginInit();
            this.tabControlEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // commandBarManagerDefault
            // 
            this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
            this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
            // 
            // icons16
            // 
            this.icons16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("icons16.ImageStream")));
            this.icons16.TransparentColor = System.Drawing.Color.Magenta;
            for (int i = 0; i <= 105; i++)
                this.icons16.Images.SetKeyName(i, "");
            // 
            // preview_object
            // 
            this.preview_object.AccessibleDescription = null;
            this.preview_object.AccessibleName = null;
            resources.ApplyResources(this.preview_object, "preview_object");
            this.preview_object.BackgroundImage = null;
            this.preview_object.Font = null;
            this.preview_object.ImageLocation = null;
            this.preview_object.Name = "preview_object";
            this.preview_object.TabStop = false;
            this.toolTipInformation.SetToolTip(this.preview_object, resources.GetString("preview_object.ToolTip"));
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            this.toolTipInformation.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // button_prev2
            // 
            this.button_prev2.AccessibleDescription = null;
            this.button_prev2.AccessibleName = null;
            resources.ApplyResources(this.button_prev2, "button_prev2");
            this.button_prev2.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.button_prev2.BackgroundImage = null;
            this.button_prev2.Font = null;
            this.button_prev2.Name = "button_prev2";
            this.toolTipInformation.SetToolTip(this.button_prev2, resources.GetString("button_prev2.ToolTip"));
            this.button_prev2.UseVisualStyleBackColor = false;
            // 
            // button_next2
            // 
            this.button_next2.AccessibleDescription = null;
            this.button_next2.AccessibleName = null;
            resources.ApplyResources(this.button_next2, "button_next2");
            this.button_next2.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.button_next2.BackgroundImage = null;
            this.button_next2.Font = null;
            this.button_next2.Name = "button_next2";
            this.toolTipInformation.SetToolTip(this.button_next2, resources.GetString("button_next2.ToolTip"));
            this.button_next2.UseVisualStyleBackColor = false;
            // 
            // button_import_template
            // 
            this.button_import_template.AccessibleDescription = null;
            this.button_import_template.AccessibleName = null;
            resources.ApplyResources(this.button_import_template, "button_import_template");
            this.button_import_template.BackgroundImage = null;
            this.button_import_template.Font = null;
            this.button_import_template.Name = "button_import_template";
            this.toolTipInformation.SetToolTip(this.button_import_template, resources.GetString("button_import_template.ToolTip"));
            // 
            // fileOpenDialogDesigns
            // 
            resources.ApplyResources(this.fileOpenDialogDesigns, "fileOpenDialogDesigns");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "DialogOpen";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // btnOk3
            // 
            this.btnOk3.AccessibleDescription = null;
            this.btnOk3.AccessibleName = null;
            resources.ApplyResources(this.btnOk3, "btnOk3");
            this.btnOk3.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnOk3.BackgroundImage = null;
            this.btnOk3.ForeColor = System.Drawing.Color.Black;
            this.btnOk3.Image = global::NorlaNia.Properties.Resources.check;
            this.btnOk3.Name = "btnOk3";
            this.toolTipInformation.SetToolTip(this.btnOk3, resources.GetString("btnOk3.ToolTip"));
            this.btnOk3.UseVisualStyleBackColor = false;
            this.btnOk3.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK2
            // 
            this.btnOK2.AccessibleDescription = null;
            this.btnOK2.AccessibleName = null;
            resources.ApplyResources(this.btnOK2, "btnOK2");
            this.btnOK2.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnOK2.BackgroundImage = null;
            this.btnOK2.ForeColor = System.Drawing.Color.Black;
            this.btnOK2.Image = global::NorlaNia.Properties.Resources.check;
            this.btnOK2.Name = "btnOK2";
            this.toolTipInformation.SetToolTip(this.btnOK2, resources.GetString("btnOK2.ToolTip"));
            this.btnOK2.UseVisualStyleBackColor = false;
            this.btnOK2.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK1
            // 
            this.btnOK1.AccessibleDescription = null;
            this.btnOK1.AccessibleName = null;
            resources.ApplyResources(this.btnOK1, "btnOK1");
            this.btnOK1.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnOK1.BackgroundImage = null;
            this.btnOK1.ForeColor = System.Drawing.Color.Black;
            this.btnOK1.Image = global::NorlaNia.Properties.Resources.check;
            this.btnOK1.Name = "btnOK1";
            this.toolTipInformation.SetToolTip(this.btnOK1, resources.GetString("btnOK1.ToolTip"));
            this.btnOK1.UseVisualStyleBackColor = false;
            this.btnOK1.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK4
            // 
            this.btnOK4.AccessibleDescription = null;
            this.btnOK4.AccessibleName = null;
            resources.ApplyResources(this.btnOK4, "btnOK4");
            this.btnOK4.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnOK4.BackgroundImage = null;
            this.btnOK4.ForeColor = System.Drawing.Color.Black;
            this.btnOK4.Image = global::NorlaNia.Properties.Resources.check;
            this.btnOK4.Name = "btnOK4";
            this.toolTipInformation.SetToolTip(this.btnOK4, resources.GetString("btnOK4.ToolTip"));
            this.btnOK4.UseVisualStyleBackColor = false;
            this.btnOK4.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabbedPanel5
            // 
            this.tabbedPanel5.AccessibleDescription = null;
            this.tabbedPanel5.AccessibleName = null;
            resources.ApplyResources(this.tabbedPanel5, "tabbedPanel5");
            this.tabbedPanel5.BackgroundImage = null;
            this.tabbedPanel5.Controls.Add(this.btnOK4);
            this.tabbedPanel5.Controls.Add(this.button2);
            this.tabbedPanel5.Controls.Add(this.btnPrev_Devices);
            this.tabbedPanel5.Controls.Add(this.groupBox2);
            this.tabbedPanel5.Controls.Add(this.groupBox1);
            this.tabbedPanel5.Font = null;
            this.tabbedPanel5.Name = "tabbedPanel5";
            this.toolTipInformation.SetToolTip(this.tabbedPanel5, resources.GetString("tabbedPanel5.ToolTip"));
            // 
            // button2
            // 
            this.button2.AccessibleDescription = null;
            this.button2.AccessibleName = null;
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackgroundImage = null;
            this.button2.Font = null;
            this.button2.ForeColor = System.Drawing.Color.Black;
            this.button2.Image = global::NorlaNia.Properties.Resources.navigate_right;
            this.button2.Name = "button2";
            this.toolTipInformation.SetToolTip(this.button2, resources.GetString("button2.ToolTip"));
            this.button2.UseVisualStyleBackColor = true;
            // 
            // btnPrev_Devices
            // 
            this.btnPrev_Devices.AccessibleDescription = null;
            this.btnPrev_Devices.AccessibleName = null;
            resources.ApplyResources(this.btnPrev_Devices, "btnPrev_Devices");
            this.btnPrev_Devices.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnPrev_Devices.BackgroundImage = null;
            this.btnPrev_Devices.Font = null;
            this.btnPrev_Devices.ForeColor = System.Drawing.Color.Black;
            this.btnPrev_Devices.Image = global::NorlaNia.Properties.Resources.navigate_left;
            this.btnPrev_Devices.Name = "btnPrev_Devices";
            this.toolTipInformation.SetToolTip(this.btnPrev_Devices, resources.GetString("btnPrev_Devices.ToolTip"));
            this.btnPrev_Devices.UseVisualStyleBackColor = false;
            this.btnPrev_Devices.Click += new System.EventHandler(this.btnPrev_Devices_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.chkGeneratePages);
            this.groupBox2.Controls.Add(this.chkGenerateControls);
            this.groupBox2.Controls.Add(this.chkGenerateAdminSite);
            this.groupBox2.Controls.Add(this.chkGenerateNavigation);
            this.groupBox2.Font = null;
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            this.toolTipInformation.SetToolTip(this.groupBox2, resources.GetString("groupBox2.ToolTip"));
            // 
            // chkGeneratePages
            // 
            this.chkGeneratePages.AccessibleDescription = null;
            this.chkGeneratePages.AccessibleName = null;
            resources.ApplyResources(this.chkGeneratePages, "chkGeneratePages");
            this.chkGeneratePages.BackgroundImage = null;
            this.chkGeneratePages.Checked = true;
            this.chkGeneratePages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGeneratePages.Font = null;
            this.chkGeneratePages.Name = "chkGeneratePages";
            this.toolTipInformation.SetToolTip(this.chkGeneratePages, resources.GetString("chkGeneratePages.ToolTip"));
            this.chkGeneratePages.UseVisualStyleBackColor = true;
            this.chkGeneratePages.CheckedChanged += new System.EventHandler(this.chkGeneratePages_CheckedChanged);
            // 
            // chkGenerateControls
            // 
            this.chkGenerateControls.AccessibleDescription = null;
            this.chkGenerateControls.AccessibleName = null;
            resources.ApplyResources(this.chkGenerateControls, "chkGenerateControls");
            this.chkGenerateControls.BackgroundImage = null;
            this.chkGenerateControls.Font = null;
            this.chkGenerateControls.Name = "chkGenerateControls";
            this.toolTipInformation.SetToolTip(this.chkGenerateControls, resources.GetString("chkGenerateControls.ToolTip"));
            this.chkGenerateControls.UseVisualStyleBackColor = true;
            this.chkGenerateControls.CheckedChanged += new System.EventHandler(this.chkGenerateControls_CheckedChanged);
            // 
            // chkGenerateAdminSite
            // 
            this.chkGenerateAdminSite.AccessibleDescription = null;
            this.chkGenerateAdminSite.AccessibleName = null;
            resources.ApplyResources(this.chkGenerateAdminSite, "chkGenerateAdminSite");
            this.chkGenerateAdminSite.BackgroundImage = null;
            this.chkGenerateAdminSite.Font = null;
            this.chkGenerateAdminSite.Name = "chkGenerateAdminSite";
            this.toolTipInformation.SetToolTip(this.chkGenerateAdminSite, resources.GetString("chkGenerateAdminSite.ToolTip"));
            this.chkGenerateAdminSite.UseVisualStyleBackColor = true;
            this.chkGenerateAdminSite.CheckedChanged += new System.EventHandler(this.chkGenerateAdminSite_CheckedChanged);
            // 
            // chkGenerateNavigation
            // 
            this.chkGenerateNavigation.AccessibleDescription = null;
            this.chkGenerateNavigation.AccessibleName = null;
            resources.ApplyResources(this.chkGenerateNavigation, "chkGenerateNavigation");
            this.chkGenerateNavigation.BackgroundImage = null;
            this.chkGenerateNavigation.Font = null;
            this.chkGenerateNavigation.Name = "chkGenerateNavigation";
            this.toolTipInformation.SetToolTip(this.chkGenerateNavigation, resources.GetString("chkGenerateNavigation.ToolTip"));
            this.chkGenerateNavigation.UseVisualStyleBackColor = true;
            this.chkGenerateNavigation.CheckedChanged += new System.EventHandler(this.chkGenerateNavigation_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.labelSummary);
            this.groupBox1.Font = null;
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTipInformation.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // labelSummary
            // 
            this.labelSummary.AccessibleDescription = null;
            this.labelSummary.AccessibleName = null;
            resources.ApplyResources(this.labelSummary, "labelSummary");
            this.labelSummary.Font = null;
            this.labelSummary.Name = "labelSummary";
            this.toolTipInformation.SetToolTip(this.labelSummary, resources.GetString("labelSummary.ToolTip"));
            // 
            // tabbedPanel3
            // 
            this.tabbedPanel3.AccessibleDescription = null;
            this.tabbedPanel3.AccessibleName = null;
            resources.ApplyResources(this.tabbedPanel3, "tabbedPanel3");
            this.tabbedPanel3.BackgroundImage = null;
            this.tabbedPanel3.Controls.Add(this.btnNext_Generation);
            this.tabbedPanel3.Controls.Add(this.btnOk3);
            this.tabbedPanel3.Controls.Add(this.label15);
            this.tabbedPanel3.Controls.Add(this.listViewDevices);
            this.tabbedPanel3.Controls.Add(this.btnPrev_Design);
            this.tabbedPanel3.Controls.Add(this.btnDeviceAdd);
            this.tabbedPanel3.Controls.Add(this.btnDeviceRemove);
            this.tabbedPanel3.Controls.Add(this.btnDeviceEdit);
            this.tabbedPanel3.Font = null;
            this.tabbedPanel3.Name = "tabbedPanel3";
            this.toolTipInformation.SetToolTip(this.tabbedPanel3, resources.GetString("tabbedPanel3.ToolTip"));
            // 
            // btnNext_Generation
            // 
            this.btnNext_Generation.AccessibleDescription = null;
            this.btnNext_Generation.AccessibleName = null;
            resources.ApplyResources(this.btnNext_Generation, "btnNext_Generation");
            this.btnNext_Generation.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnNext_Generation.BackgroundImage = null;
            this.btnNext_Generation.Font = null;
            this.btnNext_Generation.ForeColor = System.Drawing.Color.Black;
            this.btnNext_Generation.Image = global::NorlaNia.Properties.Resources.navigate_right;
            this.btnNext_Generation.Name = "btnNext_Generation";
            this.toolTipInformation.SetToolTip(this.btnNext_Generation, resources.GetString("btnNext_Generation.ToolTip"));
            this.btnNext_Generation.UseVisualStyleBackColor = false;
            this.btnNext_Generation.Click += new System.EventHandler(this.btnNext_Generation_Click);
            // 
            // label15
            // 
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label15.ForeColor = System.Drawing.Color.Red;
            this.label15.Name = "label15";
            this.toolTipInformation.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // 
            // listViewDevices
            // 
            this.listViewDevices.AccessibleDescription = null;
            this.listViewDevices.AccessibleName = null;
            resources.ApplyResources(this.listViewDevices, "listViewDevices");
            this.listViewDevices.BackgroundImage = null;
            this.listViewDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader25,
            this.columnHeader26,
            this.columnHeader27,
            this.columnHeader1});
            this.listViewDevices.Font = null;
            this.listViewDevices.FullRowSelect = true;
            this.listViewDevices.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups1"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups2"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups3"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups4"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups5"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups6"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups7"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups8"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups9"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups10"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups11"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups12"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups13"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups14"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups15"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewDevices.Groups16")))});
            this.listViewDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewDevices.HideSelection = false;
            this.listViewDevices.LabelEdit = true;
            this.listViewDevices.MultiSelect = false;
            this.listViewDevices.Name = "listViewDevices";
            this.listViewDevices.SmallImageList = this.icons16;
            this.toolTipInformation.SetToolTip(this.listViewDevices, resources.GetString("listViewDevices.ToolTip"));
            this.listViewDevices.UseCompatibleStateImageBehavior = false;
            this.listViewDevices.View = System.Windows.Forms.View.Details;
            this.listViewDevices.SelectedIndexChanged += new System.EventHandler(this.listViewDevices_SelectedIndexChanged);
            this.listViewDevices.DoubleClick += new System.EventHandler(this.listViewDevices_DoubleClick);
            // 
            // columnHeader25
            // 
            resources.ApplyResources(this.columnHeader25, "columnHeader25");
            // 
            // columnHeader26
            // 
            resources.ApplyResources(this.columnHeader26, "columnHeader26");
            // 
            // columnHeader27
            // 
            resources.ApplyResources(this.columnHeader27, "columnHeader27");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // btnPrev_Design
            // 
            this.btnPrev_Design.AccessibleDescription = null;
            this.btnPrev_Design.AccessibleName = null;
            resources.ApplyResources(this.btnPrev_Design, "btnPrev_Design");
            this.btnPrev_Design.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnPrev_Design.BackgroundImage = null;
            this.btnPrev_Design.Font = null;
            this.btnPrev_Design.ForeColor = System.Drawing.Color.Black;
            this.btnPrev_Design.Image = global::NorlaNia.Properties.Resources.navigate_left;
            this.btnPrev_Design.Name = "btnPrev_Design";
            this.toolTipInformation.SetToolTip(this.btnPrev_Design, resources.GetString("btnPrev_Design.ToolTip"));
            this.btnPrev_Design.UseVisualStyleBackColor = false;
            this.btnPrev_Design.Click += new System.EventHandler(this.btnPrev_Design_Click);
            // 
            // btnDeviceAdd
            // 
            this.btnDeviceAdd.AccessibleDescription = null;
            this.btnDeviceAdd.AccessibleName = null;
            resources.ApplyResources(this.btnDeviceAdd, "btnDeviceAdd");
            this.btnDeviceAdd.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnDeviceAdd.BackgroundImage = null;
            this.btnDeviceAdd.Font = null;
            this.btnDeviceAdd.ForeColor = System.Drawing.Color.Black;
            this.btnDeviceAdd.Image = global::NorlaNia.Properties.Resources.plug_add;
            this.btnDeviceAdd.Name = "btnDeviceAdd";
            this.toolTipInformation.SetToolTip(this.btnDeviceAdd, resources.GetString("btnDeviceAdd.ToolTip"));
            this.btnDeviceAdd.UseVisualStyleBackColor = false;
            this.btnDeviceAdd.Click += new System.EventHandler(this.btnDeviceAdd_Click);
            // 
            // btnDeviceRemove
            // 
            this.btnDeviceRemove.AccessibleDescription = null;
            this.btnDeviceRemove.AccessibleName = null;
            resources.ApplyResources(this.btnDeviceRemove, "btnDeviceRemove");
            this.btnDeviceRemove.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnDeviceRemove.BackgroundImage = null;
            this.btnDeviceRemove.Font = null;
            this.btnDeviceRemove.ForeColor = System.Drawing.Color.Black;
            this.btnDeviceRemove.Image = global::NorlaNia.Properties.Resources.plug_delete;
            this.btnDeviceRemove.Name = "btnDeviceRemove";
            this.toolTipInformation.SetToolTip(this.btnDeviceRemove, resources.GetString("btnDeviceRemove.ToolTip"));
            this.btnDeviceRemove.UseVisualStyleBackColor = false;
            this.btnDeviceRemove.Click += new System.EventHandler(this.btnDeviceRemove_Click);
            // 
            // btnDeviceEdit
            // 
            this.btnDeviceEdit.AccessibleDescription = null;
            this.btnDeviceEdit.AccessibleName = null;
            resources.ApplyResources(this.btnDeviceEdit, "btnDeviceEdit");
            this.btnDeviceEdit.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnDeviceEdit.BackgroundImage = null;
            this.btnDeviceEdit.Font = null;
            this.btnDeviceEdit.ForeColor = System.Drawing.Color.Black;
            this.btnDeviceEdit.Image = global::NorlaNia.Properties.Resources.plug_edit;
            this.btnDeviceEdit.Name = "btnDeviceEdit";
            this.toolTipInformation.SetToolTip(this.btnDeviceEdit, resources.GetString("btnDeviceEdit.ToolTip"));
            this.btnDeviceEdit.UseVisualStyleBackColor = false;
            this.btnDeviceEdit.Click += new System.EventHandler(this.btnDeviceEdit_Click);
            // 
            // tabbedPanel2
            // 
            this.tabbedPanel2.AccessibleDescription = null;
            this.tabbedPanel2.AccessibleName = null;
            resources.ApplyResources(this.tabbedPanel2, "tabbedPanel2");
            this.tabbedPanel2.BackgroundImage = null;
            this.tabbedPanel2.Controls.Add(this.btnOK2);
            this.tabbedPanel2.Controls.Add(this.lblErrorHeight);
            this.tabbedPanel2.Controls.Add(this.lblErrorWidth);
            this.tabbedPanel2.Controls.Add(this.btnPrev_Device);
            this.tabbedPanel2.Controls.Add(this.btnDesignImport);
            this.tabbedPanel2.Controls.Add(this.btnDesignDelete);
            this.tabbedPanel2.Controls.Add(this.btnDesignEdit);
            this.tabbedPanel2.Controls.Add(this.btnNext_Devices);
            this.tabbedPanel2.Controls.Add(this.pictureBoxPreviewDesign);
            this.tabbedPanel2.Controls.Add(this.btnDesignNew);
            this.tabbedPanel2.Controls.Add(this.label9);
            this.tabbedPanel2.Controls.Add(this.label8);
            this.tabbedPanel2.Controls.Add(this.label3);
            this.tabbedPanel2.Controls.Add(this.txtProjectName);
            this.tabbedPanel2.Controls.Add(this.label10);
            this.tabbedPanel2.Controls.Add(this.label7);
            this.tabbedPanel2.Controls.Add(this.label6);
            this.tabbedPanel2.Controls.Add(this.label1);
            this.tabbedPanel2.Controls.Add(this.txtResolutionHeight);
            this.tabbedPanel2.Controls.Add(this.txtResolutionWidth);
            this.tabbedPanel2.Controls.Add(this.label5);
            this.tabbedPanel2.Controls.Add(this.label4);
            this.tabbedPanel2.Controls.Add(this.comboDesign);
            this.tabbedPanel2.Font = null;
            this.tabbedPanel2.Name = "tabbedPanel2";
            this.toolTipInformation.SetToolTip(this.tabbedPanel2, resources.GetString("tabbedPanel2.ToolTip"));
            // 
            // lblErrorHeight
            // 
            this.lblErrorHeight.AccessibleDescription = null;
            this.lblErrorHeight.AccessibleName = null;
            resources.ApplyResources(this.lblErrorHeight, "lblErrorHeight");
            this.lblErrorHeight.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblErrorHeight.Name = "lblErrorHeight";
            this.toolTipInformation.SetToolTip(this.lblErrorHeight, resources.GetString("lblErrorHeight.ToolTip"));
            // 
            // lblErrorWidth
            // 
            this.lblErrorWidth.AccessibleDescription = null;
            this.lblErrorWidth.AccessibleName = null;
            resources.ApplyResources(this.lblErrorWidth, "lblErrorWidth");
            this.lblErrorWidth.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblErrorWidth.Name = "lblErrorWidth";
            this.toolTipInformation.SetToolTip(this.lblErrorWidth, resources.GetString("lblErrorWidth.ToolTip"));
            // 
            // btnPrev_Device
            // 
            this.btnPrev_Device.AccessibleDescription = null;
            this.btnPrev_Device.AccessibleName = null;
            resources.ApplyResources(this.btnPrev_Device, "btnPrev_Device");
            this.btnPrev_Device.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnPrev_Device.BackgroundImage = null;
            this.btnPrev_Device.Font = null;
            this.btnPrev_Device.ForeColor = System.Drawing.Color.Black;
            this.btnPrev_Device.Image = global::NorlaNia.Properties.Resources.navigate_left;
            this.btnPrev_Device.Name = "btnPrev_Device";
            this.toolTipInformation.SetToolTip(this.btnPrev_Device, resources.GetString("btnPrev_Device.ToolTip"));
            this.btnPrev_Device.UseVisualStyleBackColor = false;
            this.btnPrev_Device.Click += new System.EventHandler(this.btnPrev_Device_Click);
            // 
            // btnDesignImport
            // 
            this.btnDesignImport.AccessibleDescription = null;
            this.btnDesignImport.AccessibleName = null;
            resources.ApplyResources(this.btnDesignImport, "btnDesignImport");
            this.btnDesignImport.BackgroundImage = null;
            this.btnDesignImport.Font = null;
            this.btnDesignImport.ForeColor = System.Drawing.Color.Black;
            this.btnDesignImport.Name = "btnDesignImport";
            this.toolTipInformation.SetToolTip(this.btnDesignImport, resources.GetString("btnDesignImport.ToolTip"));
            this.btnDesignImport.UseVisualStyleBackColor = true;
            this.btnDesignImport.Click += new System.EventHandler(this.btnDesignImport_Click);
            // 
            // btnDesignDelete
            // 
            this.btnDesignDelete.AccessibleDescription = null;
            this.btnDesignDelete.AccessibleName = null;
            resources.ApplyResources(this.btnDesignDelete, "btnDesignDelete");
            this.btnDesignDelete.BackgroundImage = null;
            this.btnDesignDelete.Font = null;
            this.btnDesignDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDesignDelete.Name = "btnDesignDelete";
            this.toolTipInformation.SetToolTip(this.btnDesignDelete, resources.GetString("btnDesignDelete.ToolTip"));
            this.btnDesignDelete.UseVisualStyleBackColor = true;
            this.btnDesignDelete.Click += new System.EventHandler(this.btnDesignDelete_Click);
            // 
            // btnDesignEdit
            // 
            this.btnDesignEdit.AccessibleDescription = null;
            this.btnDesignEdit.AccessibleName = null;
            resources.ApplyResources(this.btnDesignEdit, "btnDesignEdit");
            this.btnDesignEdit.BackgroundImage = null;
            this.btnDesignEdit.Font = null;
            this.btnDesignEdit.ForeColor = System.Drawing.Color.Black;
            this.btnDesignEdit.Name = "btnDesignEdit";
            this.toolTipInformation.SetToolTip(this.btnDesignEdit, resources.GetString("btnDesignEdit.ToolTip"));
            this.btnDesignEdit.UseVisualStyleBackColor = true;
            this.btnDesignEdit.Click += new System.EventHandler(this.btnDesignEdit_Click);
            // 
            // btnNext_Devices
            // 
            this.btnNext_Devices.AccessibleDescription = null;
            this.btnNext_Devices.AccessibleName = null;
            resources.ApplyResources(this.btnNext_Devices, "btnNext_Devices");
            this.btnNext_Devices.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnNext_Devices.BackgroundImage = null;
            this.btnNext_Devices.Font = null;
            this.btnNext_Devices.ForeColor = System.Drawing.Color.Black;
            this.btnNext_Devices.Image = global::NorlaNia.Properties.Resources.navigate_right;
            this.btnNext_Devices.Name = "btnNext_Devices";
            this.toolTipInformation.SetToolTip(this.btnNext_Devices, resources.GetString("btnNext_Devices.ToolTip"));
            this.btnNext_Devices.UseVisualStyleBackColor = false;
            this.btnNext_Devices.Click += new System.EventHandler(this.btnNext_Devices_Click);
            // 
            // pictureBoxPreviewDesign
            // 
            this.pictureBoxPreviewDesign.AccessibleDescription = null;
            this.pictureBoxPreviewDesign.AccessibleName = null;
            resources.ApplyResources(this.pictureBoxPreviewDesign, "pictureBoxPreviewDesign");
            this.pictureBoxPreviewDesign.BackColor = System.Drawing.Color.White;
            this.pictureBoxPreviewDesign.BackgroundImage = null;
            this.pictureBoxPreviewDesign.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPreviewDesign.Font = null;
            this.pictureBoxPreviewDesign.ImageLocation = null;
            this.pictureBoxPreviewDesign.Name = "pictureBoxPreviewDesign";
            this.pictureBoxPreviewDesign.TabStop = false;
            this.toolTipInformation.SetToolTip(this.pictureBoxPreviewDesign, resources.GetString("pictureBoxPreviewDesign.ToolTip"));
            // 
            // btnDesignNew
            // 
            this.btnDesignNew.AccessibleDescription = null;
            this.btnDesignNew.AccessibleName = null;
            resources.ApplyResources(this.btnDesignNew, "btnDesignNew");
            this.btnDesignNew.BackgroundImage = null;
            this.btnDesignNew.Font = null;
            this.btnDesignNew.ForeColor = System.Drawing.Color.Black;
            this.btnDesignNew.Name = "btnDesignNew";
            this.toolTipInformation.SetToolTip(this.btnDesignNew, resources.GetString("btnDesignNew.ToolTip"));
            this.btnDesignNew.UseVisualStyleBackColor = true;
            this.btnDesignNew.Click += new System.EventHandler(this.btnDesignNew_Click);
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.toolTipInformation.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            this.toolTipInformation.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            this.toolTipInformation.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // txtProjectName
            // 
            this.txtProjectName.AccessibleDescription = null;
            this.txtProjectName.AccessibleName = null;
            resources.ApplyResources(this.txtProjectName, "txtProjectName");
            this.txtProjectName.BackgroundImage = null;
            this.txtProjectName.Font = null;
            this.txtProjectName.Name = "txtProjectName";
            this.toolTipInformation.SetToolTip(this.txtProjectName, resources.GetString("txtProjectName.ToolTip"));
            this.txtProjectName.TextChanged += new System.EventHandler(this.txtProjectName_TextChanged);
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Name = "label10";
            this.toolTipInformation.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTipInformation.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            this.toolTipInformation.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            this.toolTipInformation.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // txtResolutionHeight
            // 
            this.txtResolutionHeight.AccessibleDescription = null;
            this.txtResolutionHeight.AccessibleName = null;
            resources.ApplyResources(this.txtResolutionHeight, "txtResolutionHeight");
            this.txtResolutionHeight.BackgroundImage = null;
            this.txtResolutionHeight.Font = null;
            this.txtResolutionHeight.Name = "txtResolutionHeight";
            this.toolTipInformation.SetToolTip(this.txtResolutionHeight, resources.GetString("txtResolutionHeight.ToolTip"));
            this.txtResolutionHeight.TextChanged += new System.EventHandler(this.txtResolutionHeight_TextChanged);
            // 
            // txtResolutionWidth
            // 
            this.txtResolutionWidth.AccessibleDescription = null;
            this.txtResolutionWidth.AccessibleName = null;
            resources.ApplyResources(this.txtResolutionWidth, "txtResolutionWidth");
            this.txtResolutionWidth.BackgroundImage = null;
            this.txtResolutionWidth.Font = null;
            this.txtResolutionWidth.Name = "txtResolutionWidth";
            this.toolTipInformation.SetToolTip(this.txtResolutionWidth, resources.GetString("txtResolutionWidth.ToolTip"));
            this.txtResolutionWidth.TextChanged += new System.EventHandler(this.txtResolutionWidth_TextChanged);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            this.toolTipInformation.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = null;
            this.label4.Name = "label4";
            this.toolTipInformation.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // comboDesign
            // 
            this.comboDesign.AccessibleDescription = null;
            this.comboDesign.AccessibleName = null;
            resources.ApplyResources(this.comboDesign, "comboDesign");
            this.comboDesign.BackgroundImage = null;
            this.comboDesign.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboDesign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDesign.Font = null;
            this.comboDesign.FormattingEnabled = true;
            this.comboDesign.Name = "comboDesign";
            this.toolTipInformation.SetToolTip(this.comboDesign, resources.GetString("comboDesign.ToolTip"));
            this.comboDesign.SelectedIndexChanged += new System.EventHandler(this.comboDesign_SelectedIndexChanged);
            // 
            // tabbedPanel1
            // 
            this.tabbedPanel1.AccessibleDescription = null;
            this.tabbedPanel1.AccessibleName = null;
            resources.ApplyResources(this.tabbedPanel1, "tabbedPanel1");
            this.tabbedPanel1.BackgroundImage = null;
            this.tabbedPanel1.Controls.Add(this.btnOK1);
            this.tabbedPanel1.Controls.Add(this.btnNext_Design);
            this.tabbedPanel1.Controls.Add(this.listViewAppDevice);
            this.tabbedPanel1.Name = "tabbedPanel1";
            this.toolTipInformation.SetToolTip(this.tabbedPanel1, resources.GetString("tabbedPanel1.ToolTip"));
            // 
            // btnNext_Design
            // 
            this.btnNext_Design.AccessibleDescription = null;
            this.btnNext_Design.AccessibleName = null;
            resources.ApplyResources(this.btnNext_Design, "btnNext_Design");
            this.btnNext_Design.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.btnNext_Design.BackgroundImage = null;
            this.btnNext_Design.Font = null;
            this.btnNext_Design.ForeColor = System.Drawing.Color.Black;
            this.btnNext_Design.Image = global::NorlaNia.Properties.Resources.navigate_right;
            this.btnNext_Design.Name = "btnNext_Design";
            this.toolTipInformation.SetToolTip(this.btnNext_Design, resources.GetString("btnNext_Design.ToolTip"));
            this.btnNext_Design.UseVisualStyleBackColor = false;
            this.btnNext_Design.Click += new System.EventHandler(this.btnNext_Design_Click);
            // 
            // listViewAppDevice
            // 
            this.listViewAppDevice.AccessibleDescription = null;
            this.listViewAppDevice.AccessibleName = null;
            resources.ApplyResources(this.listViewAppDevice, "listViewAppDevice");
            this.listViewAppDevice.BackgroundImage = null;
            this.listViewAppDevice.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewAppDevice.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewAppDevice.Groups1"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewAppDevice.Groups2"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewAppDevice.Groups3"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewAppDevice.Groups4")))});
            this.listViewAppDevice.HideSelection = false;
            this.listViewAppDevice.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAppDevice.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAppDevice.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAppDevice.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAppDevice.Items3"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAppDevice.Items4"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAppDevice.Items5"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAppDevice.Items6"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAppDevice.Items7"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAppDevice.Items8"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAppDevice.Items9"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAppDevice.Items10"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAppDevice.Items11")))});
            this.listViewAppDevice.LargeImageList = this.imageList1;
            this.listViewAppDevice.MultiSelect = false;
            this.listViewAppDevice.Name = "listViewAppDevice";
            this.listViewAppDevice.SmallImageList = this.imageList1;
            this.listViewAppDevice.TileSize = new System.Drawing.Size(10, 10);
            this.toolTipInformation.SetToolTip(this.listViewAppDevice, resources.GetString("listViewAppDevice.ToolTip"));
            this.listViewAppDevice.UseCompatibleStateImageBehavior = false;
            this.listViewAppDevice.SelectedIndexChanged += new System.EventHandler(this.listViewAppDevice_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "tc84.bmp");
            this.imageList1.Images.SetKeyName(1, "tc104.bmp");
            this.imageList1.Images.SetKeyName(2, "wm.bmp");
            this.imageList1.Images.SetKeyName(3, "me77.bmp");
            this.imageList1.Images.SetKeyName(4, "me16.bmp");
            this.imageList1.Images.SetKeyName(5, "pc_.bmp");
            this.imageList1.Images.SetKeyName(6, "pocketpc.bmp");
            this.imageList1.Images.SetKeyName(7, "tcw.bmp");
            this.imageList1.Images.SetKeyName(8, "iPhone");
            this.imageList1.Images.SetKeyName(9, "SCTouchControl_WM_7_1.bmp");
            this.imageList1.Images.SetKeyName(10, "DSSlave.png");
            this.imageList1.Images.SetKeyName(11, "DSAdmin.png");
            // 
            // tabControlEx1
            // 
            this.tabControlEx1.AccessibleDescription = null;
            this.tabControlEx1.AccessibleName = null;
            this.tabControlEx1.ActiveControl = this.tabbedPanel1;
            this.tabControlEx1.ActiveTabBold = false;
            this.tabControlEx1.AlwaysCalcSizeForBoldFont = false;
            resources.ApplyResources(this.tabControlEx1, "tabControlEx1");
            this.tabControlEx1.BackgroundImage = null;
            this.tabControlEx1.CenterItemContentIfExtraSize = false;
            this.tabControlEx1.ControlAreaBorderColor = System.Drawing.Color.Empty;
            this.tabControlEx1.ControlAreaBorderSize = new System.Windows.Forms.Padding(1);
            this.tabControlEx1.Controls.Add(this.tabbedPanel1);
            this.tabControlEx1.Controls.Add(this.tabbedPanel2);
            this.tabControlEx1.Controls.Add(this.tabbedPanel3);
            this.tabControlEx1.Controls.Add(this.tabbedPanel5);
            this.tabControlEx1.DrawControlAreaBorder = false;
            this.tabControlEx1.FixedItemSize = 100;
            this.tabControlEx1.Font = null;
            this.tabControlEx1.Layout = (BCGSoft.Controls.TabStrip.TabStripLayout)0;
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.RightImageMargin = 1;
            this.tabControlEx1.Style = (BCGSoft.Shared.TabStripStyle)8;
            this.tabControlEx1.TabAreaPadding = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tabControlEx1.TabCollection.Add(this.tabEndDevice);
            this.tabControlEx1.TabCollection.Add(this.tabDesign);
            this.tabControlEx1.TabCollection.Add(this.tabDevices);
            this.tabControlEx1.TabCollection.Add(this.tabGeneration);
            this.tabControlEx1.TabItemPadding = new System.Windows.Forms.Padding(3, 2, 1, 2);
            this.tabControlEx1.TabStripAlignment = System.Windows.Forms.DockStyle.Top;
            this.tabControlEx1.TextMargin = 2;
            this.toolTipInformation.SetToolTip(this.tabControlEx1, resources.GetString("tabControlEx1.ToolTip"));
            this.tabControlEx1.UseGlobalVisualManager = true;
            this.tabControlEx1.VisualStyle = (BCGSoft.Visualization.VisualStyle)1;
            this.tabControlEx1.TabIndexChanged += new System.EventHandler(this.tabControlEx1_TabIndexChanged);
            // 
            // tabEndDevice
            // 
            this.tabEndDevice.ColorBack = System.Drawing.Color.Empty;
            this.tabEndDevice.ComponentName = "tabEndDevice";
            this.tabEndDevice.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabEndDevice.ImageLeft")));
            this.tabEndDevice.ImageRight = null;
            this.tabEndDevice.Label = "Ixvara Device";
            this.tabEndDevice.RelatedControl = this.tabbedPanel1;
            this.tabEndDevice.Selected = true;
            this.tabEndDevice.TextFromControl = true;
            this.tabEndDevice.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabDesign
            // 
            this.tabDesign.ColorBack = System.Drawing.Color.Empty;
            this.tabDesign.ComponentName = "tabDesign";
            this.tabDesign.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabDesign.ImageLeft")));
            this.tabDesign.ImageRight = null;
            this.tabDesign.Label = "Graphic Design";
            this.tabDesign.RelatedControl = this.tabbedPanel2;
            this.tabDesign.TextFromControl = true;
            this.tabDesign.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabDevices
            // 
            this.tabDevices.ColorBack = System.Drawing.Color.Empty;
            this.tabDevices.ComponentName = "tabDevices";
            this.tabDevices.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabDevices.ImageLeft")));
            this.tabDevices.ImageRight = null;
            this.tabDevices.Label = "Connected Devices";
            this.tabDevices.RelatedControl = this.tabbedPanel3;
            this.tabDevices.TextFromControl = true;
            this.tabDevices.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabGeneration
            // 
            this.tabGeneration.ColorBack = System.Drawing.Color.Empty;
            this.tabGeneration.ComponentName = "tabGeneration";
            this.tabGeneration.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabGeneration.ImageLeft")));
            this.tabGeneration.ImageRight = null;
            this.tabGeneration.Label = "Generation";
            this.tabGeneration.RelatedControl = this.tabbedPanel5;
            this.tabGeneration.TextFromControl = true;
            this.tabGeneration.TransparentColor = System.Drawing.Color.Empty;
            // 
            // TCProjectWizard
            // 
            this.AcceptButton = this.btnOK4;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.tabControlEx1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = null;
            this.Name = "TCProjectWizard";
            this.ShowIcon = false;
            this.toolTipInformation.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.OnLoadForm);
            this.Shown += new System.EventHandler(this.TCProjectWizard_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.preview_object)).EndInit();
            this.tabbedPanel5.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabbedPanel3.ResumeLayout(false);
            this.tabbedPanel3.PerformLayout();
            this.tabbedPanel2.ResumeLayout(false);
            this.tabbedPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreviewDesign)).EndInit();
            this.tabbedPanel1.ResumeLayout(false);
            this.tabbedPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEx1)).EndInit();
            this.tabControlEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
