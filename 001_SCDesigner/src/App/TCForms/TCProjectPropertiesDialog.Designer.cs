namespace SCDesigner.App.TCForms
{
    partial class TCProjectPropertiesDialog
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TCProjectPropertiesDialog));
            this.tabControlEx1 = new BCGSoft.Controls.TabStrip.TabControlEx();
            this.tabbedPanel2 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtTextWait = new System.Windows.Forms.TextBox();
            this.btnSearchWaitImage = new System.Windows.Forms.Button();
            this.radioShowWaitImage = new System.Windows.Forms.RadioButton();
            this.radioShowWaitText = new System.Windows.Forms.RadioButton();
            this.pictureBoxWaitImage = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtTextNoImage = new System.Windows.Forms.TextBox();
            this.btnSearchMediaImage = new System.Windows.Forms.Button();
            this.radioMediaHide = new System.Windows.Forms.RadioButton();
            this.radioMediaShowImage = new System.Windows.Forms.RadioButton();
            this.radioMediaNoImageText = new System.Windows.Forms.RadioButton();
            this.pictureBoxMediaImage = new System.Windows.Forms.PictureBox();
            this.comboStartpage = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabbedPanel0 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.btnDesignImport = new System.Windows.Forms.Button();
            this.btnDesignDelete = new System.Windows.Forms.Button();
            this.btnDesignEdit = new System.Windows.Forms.Button();
            this.pictureBoxPreviewDesign = new System.Windows.Forms.PictureBox();
            this.btnDesignNew = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtGridHeight = new System.Windows.Forms.TextBox();
            this.txtGridWidth = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblErrorHeight = new System.Windows.Forms.Label();
            this.lblErrorWidth = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtResolutionHeight = new System.Windows.Forms.TextBox();
            this.txtResolutionWidth = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboDesign = new SharedLibrary.Controls.ImageCombo();
            this.tabbedPanel1 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.chkIsDSSlave = new System.Windows.Forms.CheckBox();
            this.comboMacroFunctions = new System.Windows.Forms.ComboBox();
            this.chkExecuteMacroOnPlaylistEnd = new System.Windows.Forms.CheckBox();
            this.tabGeneral = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabDesign = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabDigitalSignage = new BCGSoft.Controls.TabStrip.TabItem();
            this.DialogOpen = new System.Windows.Forms.OpenFileDialog();
            this.fileOpenDialogDesigns = new System.Windows.Forms.OpenFileDialog();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabbedPanel3 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.tabbedPanel4 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.tabbedPanel5 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEx1)).BeginInit();
            this.tabControlEx1.SuspendLayout();
            this.tabbedPanel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWaitImage)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMediaImage)).BeginInit();
            this.tabbedPanel0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreviewDesign)).BeginInit();
            this.tabbedPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // commandBarManagerDefault
            // 
            this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
            this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
            // 
            // tabControlEx1
            // 
            this.tabControlEx1.ActiveControl = this.tabbedPanel0;
            this.tabControlEx1.ActiveTabBold = false;
            this.tabControlEx1.AlwaysCalcSizeForBoldFont = false;
            this.tabControlEx1.CenterItemContentIfExtraSize = false;
            this.tabControlEx1.ControlAreaBorderColor = System.Drawing.Color.Empty;
            this.tabControlEx1.ControlAreaBorderSize = new System.Windows.Forms.Padding(1);
            this.tabControlEx1.Controls.Add(this.tabbedPanel0);
            this.tabControlEx1.Controls.Add(this.tabbedPanel1);
            this.tabControlEx1.Controls.Add(this.tabbedPanel2);
            resources.ApplyResources(this.tabControlEx1, "tabControlEx1");
            this.tabControlEx1.DrawControlAreaBorder = false;
            this.tabControlEx1.FixedItemSize = 60;
            this.tabControlEx1.Layout = (BCGSoft.Controls.TabStrip.TabStripLayout)0;
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.RightImageMargin = 1;
            this.tabControlEx1.Style = (BCGSoft.Shared.TabStripStyle)8;
            this.tabControlEx1.TabAreaPadding = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tabControlEx1.TabCollection.Add(this.tabGeneral);
            this.tabControlEx1.TabCollection.Add(this.tabDesign);
            this.tabControlEx1.TabCollection.Add(this.tabDigitalSignage);
            this.tabControlEx1.TabItemPadding = new System.Windows.Forms.Padding(3, 2, 1, 2);
            this.tabControlEx1.TabStripAlignment = System.Windows.Forms.DockStyle.Top;
            this.tabControlEx1.TextMargin = 2;
            this.tabControlEx1.UseGlobalVisualManager = true;
            this.tabControlEx1.VisualStyle = (BCGSoft.Visualization.VisualStyle)11;
            // 
            // tabbedPanel2
            // 
            this.tabbedPanel2.Controls.Add(this.groupBox3);
            this.tabbedPanel2.Controls.Add(this.groupBox2);
            this.tabbedPanel2.Controls.Add(this.comboStartpage);
            this.tabbedPanel2.Controls.Add(this.label2);
            this.tabbedPanel2.Controls.Add(this.txtProjectName);
            this.tabbedPanel2.Controls.Add(this.label1);
            resources.ApplyResources(this.tabbedPanel2, "tabbedPanel2");
            this.tabbedPanel2.Name = "tabbedPanel2";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtTextWait);
            this.groupBox3.Controls.Add(this.btnSearchWaitImage);
            this.groupBox3.Controls.Add(this.radioShowWaitImage);
            this.groupBox3.Controls.Add(this.radioShowWaitText);
            this.groupBox3.Controls.Add(this.pictureBoxWaitImage);
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // txtTextWait
            // 
            resources.ApplyResources(this.txtTextWait, "txtTextWait");
            this.txtTextWait.Name = "txtTextWait";
            // 
            // btnSearchWaitImage
            // 
            this.btnSearchWaitImage.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnSearchWaitImage, "btnSearchWaitImage");
            this.btnSearchWaitImage.Name = "btnSearchWaitImage";
            this.btnSearchWaitImage.UseVisualStyleBackColor = true;
            this.btnSearchWaitImage.Click += new System.EventHandler(this.buttonSearchWaitImage_Click);
            // 
            // radioShowWaitImage
            // 
            resources.ApplyResources(this.radioShowWaitImage, "radioShowWaitImage");
            this.radioShowWaitImage.Name = "radioShowWaitImage";
            this.radioShowWaitImage.UseVisualStyleBackColor = true;
            this.radioShowWaitImage.CheckedChanged += new System.EventHandler(this.radioShowWaitImage_CheckedChanged);
            // 
            // radioShowWaitText
            // 
            resources.ApplyResources(this.radioShowWaitText, "radioShowWaitText");
            this.radioShowWaitText.Checked = true;
            this.radioShowWaitText.Name = "radioShowWaitText";
            this.radioShowWaitText.TabStop = true;
            this.radioShowWaitText.UseVisualStyleBackColor = true;
            // 
            // pictureBoxWaitImage
            // 
            this.pictureBoxWaitImage.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.pictureBoxWaitImage, "pictureBoxWaitImage");
            this.pictureBoxWaitImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxWaitImage.Name = "pictureBoxWaitImage";
            this.pictureBoxWaitImage.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtTextNoImage);
            this.groupBox2.Controls.Add(this.btnSearchMediaImage);
            this.groupBox2.Controls.Add(this.radioMediaHide);
            this.groupBox2.Controls.Add(this.radioMediaShowImage);
            this.groupBox2.Controls.Add(this.radioMediaNoImageText);
            this.groupBox2.Controls.Add(this.pictureBoxMediaImage);
            this.groupBox2.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtTextNoImage
            // 
            resources.ApplyResources(this.txtTextNoImage, "txtTextNoImage");
            this.txtTextNoImage.Name = "txtTextNoImage";
            // 
            // btnSearchMediaImage
            // 
            this.btnSearchMediaImage.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnSearchMediaImage, "btnSearchMediaImage");
            this.btnSearchMediaImage.Name = "btnSearchMediaImage";
            this.btnSearchMediaImage.UseVisualStyleBackColor = true;
            this.btnSearchMediaImage.Click += new System.EventHandler(this.btnSearchMediaImage_Click);
            // 
            // radioMediaHide
            // 
            resources.ApplyResources(this.radioMediaHide, "radioMediaHide");
            this.radioMediaHide.Name = "radioMediaHide";
            this.radioMediaHide.UseVisualStyleBackColor = true;
            // 
            // radioMediaShowImage
            // 
            resources.ApplyResources(this.radioMediaShowImage, "radioMediaShowImage");
            this.radioMediaShowImage.Name = "radioMediaShowImage";
            this.radioMediaShowImage.UseVisualStyleBackColor = true;
            this.radioMediaShowImage.CheckedChanged += new System.EventHandler(this.radioMediaShowImage_CheckedChanged);
            // 
            // radioMediaNoImageText
            // 
            resources.ApplyResources(this.radioMediaNoImageText, "radioMediaNoImageText");
            this.radioMediaNoImageText.Checked = true;
            this.radioMediaNoImageText.Name = "radioMediaNoImageText";
            this.radioMediaNoImageText.TabStop = true;
            this.radioMediaNoImageText.UseVisualStyleBackColor = true;
            // 
            // pictureBoxMediaImage
            // 
            this.pictureBoxMediaImage.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.pictureBoxMediaImage, "pictureBoxMediaImage");
            this.pictureBoxMediaImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxMediaImage.Name = "pictureBoxMediaImage";
            this.pictureBoxMediaImage.TabStop = false;
            // 
            // comboStartpage
            // 
            this.comboStartpage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStartpage.FormattingEnabled = true;
            resources.ApplyResources(this.comboStartpage, "comboStartpage");
            this.comboStartpage.Name = "comboStartpage";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtProjectName
            // 
            resources.ApplyResources(this.txtProjectName, "txtProjectName");
            this.txtProjectName.Name = "txtProjectName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabbedPanel0
            // 
            this.tabbedPanel0.Controls.Add(this.btnDesignImport);
            this.tabbedPanel0.Controls.Add(this.btnDesignDelete);
            this.tabbedPanel0.Controls.Add(this.btnDesignEdit);
            this.tabbedPanel0.Controls.Add(this.pictureBoxPreviewDesign);
            this.tabbedPanel0.Controls.Add(this.btnDesignNew);
            this.tabbedPanel0.Controls.Add(this.label15);
            this.tabbedPanel0.Controls.Add(this.label16);
            this.tabbedPanel0.Controls.Add(this.label17);
            this.tabbedPanel0.Controls.Add(this.label8);
            this.tabbedPanel0.Controls.Add(this.label9);
            this.tabbedPanel0.Controls.Add(this.label10);
            this.tabbedPanel0.Controls.Add(this.label11);
            this.tabbedPanel0.Controls.Add(this.label12);
            this.tabbedPanel0.Controls.Add(this.txtGridHeight);
            this.tabbedPanel0.Controls.Add(this.txtGridWidth);
            this.tabbedPanel0.Controls.Add(this.label13);
            this.tabbedPanel0.Controls.Add(this.label14);
            this.tabbedPanel0.Controls.Add(this.lblErrorHeight);
            this.tabbedPanel0.Controls.Add(this.lblErrorWidth);
            this.tabbedPanel0.Controls.Add(this.label7);
            this.tabbedPanel0.Controls.Add(this.label6);
            this.tabbedPanel0.Controls.Add(this.label3);
            this.tabbedPanel0.Controls.Add(this.txtResolutionHeight);
            this.tabbedPanel0.Controls.Add(this.txtResolutionWidth);
            this.tabbedPanel0.Controls.Add(this.label5);
            this.tabbedPanel0.Controls.Add(this.label4);
            this.tabbedPanel0.Controls.Add(this.comboDesign);
            resources.ApplyResources(this.tabbedPanel0, "tabbedPanel0");
            this.tabbedPanel0.Name = "tabbedPanel0";
            // 
            // btnDesignImport
            // 
            this.btnDesignImport.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnDesignImport, "btnDesignImport");
            this.btnDesignImport.Name = "btnDesignImport";
            this.btnDesignImport.UseVisualStyleBackColor = true;
            this.btnDesignImport.Click += new System.EventHandler(this.btnDesignImport_Click);
            // 
            // btnDesignDelete
            // 
            resources.ApplyResources(this.btnDesignDelete, "btnDesignDelete");
            this.btnDesignDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDesignDelete.Name = "btnDesignDelete";
            this.btnDesignDelete.UseVisualStyleBackColor = true;
            this.btnDesignDelete.Click += new System.EventHandler(this.btnDesignDelete_Click);
            // 
            // btnDesignEdit
            // 
            resources.ApplyResources(this.btnDesignEdit, "btnDesignEdit");
            this.btnDesignEdit.ForeColor = System.Drawing.Color.Black;
            this.btnDesignEdit.Name = "btnDesignEdit";
            this.btnDesignEdit.UseVisualStyleBackColor = true;
            this.btnDesignEdit.Click += new System.EventHandler(this.btnDesignEdit_Click);
            // 
            // pictureBoxPreviewDesign
            // 
            this.pictureBoxPreviewDesign.BackColor = System.Drawing.Color.White;
            this.pictureBoxPreviewDesign.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBoxPreviewDesign, "pictureBoxPreviewDesign");
            this.pictureBoxPreviewDesign.Name = "pictureBoxPreviewDesign";
            this.pictureBoxPreviewDesign.TabStop = false;
            // 
            // btnDesignNew
            // 
            this.btnDesignNew.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnDesignNew, "btnDesignNew");
            this.btnDesignNew.Name = "btnDesignNew";
            this.btnDesignNew.UseVisualStyleBackColor = true;
            this.btnDesignNew.Click += new System.EventHandler(this.btnDesignNew_Click);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.GreenYellow;
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.GreenYellow;
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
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
            // txtGridHeight
            // 
            resources.ApplyResources(this.txtGridHeight, "txtGridHeight");
            this.txtGridHeight.Name = "txtGridHeight";
            // 
            // txtGridWidth
            // 
            resources.ApplyResources(this.txtGridWidth, "txtGridWidth");
            this.txtGridWidth.Name = "txtGridWidth";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Name = "label14";
            // 
            // lblErrorHeight
            // 
            resources.ApplyResources(this.lblErrorHeight, "lblErrorHeight");
            this.lblErrorHeight.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblErrorHeight.Name = "lblErrorHeight";
            // 
            // lblErrorWidth
            // 
            resources.ApplyResources(this.lblErrorWidth, "lblErrorWidth");
            this.lblErrorWidth.ForeColor = System.Drawing.Color.GreenYellow;
            this.lblErrorWidth.Name = "lblErrorWidth";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtResolutionHeight
            // 
            resources.ApplyResources(this.txtResolutionHeight, "txtResolutionHeight");
            this.txtResolutionHeight.Name = "txtResolutionHeight";
            this.txtResolutionHeight.TextChanged += new System.EventHandler(this.txtResolutionHeight_TextChanged);
            // 
            // txtResolutionWidth
            // 
            resources.ApplyResources(this.txtResolutionWidth, "txtResolutionWidth");
            this.txtResolutionWidth.Name = "txtResolutionWidth";
            this.txtResolutionWidth.TextChanged += new System.EventHandler(this.txtResolutionWidth_TextChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // comboDesign
            // 
            this.comboDesign.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboDesign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDesign.FormattingEnabled = true;
            resources.ApplyResources(this.comboDesign, "comboDesign");
            this.comboDesign.Name = "comboDesign";
            this.comboDesign.SelectedIndexChanged += new System.EventHandler(this.comboDesign_SelectedIndexChanged);
            // 
            // tabbedPanel1
            // 
            this.tabbedPanel1.Controls.Add(this.chkIsDSSlave);
            this.tabbedPanel1.Controls.Add(this.comboMacroFunctions);
            this.tabbedPanel1.Controls.Add(this.chkExecuteMacroOnPlaylistEnd);
            resources.ApplyResources(this.tabbedPanel1, "tabbedPanel1");
            this.tabbedPanel1.Name = "tabbedPanel1";
            // 
            // chkIsDSSlave
            // 
            resources.ApplyResources(this.chkIsDSSlave, "chkIsDSSlave");
            this.chkIsDSSlave.Name = "chkIsDSSlave";
            this.chkIsDSSlave.UseVisualStyleBackColor = true;
            // 
            // comboMacroFunctions
            // 
            this.comboMacroFunctions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboMacroFunctions, "comboMacroFunctions");
            this.comboMacroFunctions.FormattingEnabled = true;
            this.comboMacroFunctions.Name = "comboMacroFunctions";
            // 
            // chkExecuteMacroOnPlaylistEnd
            // 
            resources.ApplyResources(this.chkExecuteMacroOnPlaylistEnd, "chkExecuteMacroOnPlaylistEnd");
            this.chkExecuteMacroOnPlaylistEnd.Name = "chkExecuteMacroOnPlaylistEnd";
            this.chkExecuteMacroOnPlaylistEnd.UseVisualStyleBackColor = true;
            this.chkExecuteMacroOnPlaylistEnd.CheckedChanged += new System.EventHandler(this.chkExecuteMacroOnPlaylistEnd_CheckedChanged);
            // 
            // tabGeneral
            // 
            this.tabGeneral.ColorBack = System.Drawing.Color.Empty;
            this.tabGeneral.ComponentName = "tabGeneral";
            this.tabGeneral.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabGeneral.ImageLeft")));
            this.tabGeneral.ImageRight = null;
            this.tabGeneral.Label = "Allgemein";
            this.tabGeneral.RelatedControl = this.tabbedPanel2;
            this.tabGeneral.TextFromControl = true;
            this.tabGeneral.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabDesign
            // 
            this.tabDesign.ColorBack = System.Drawing.Color.Empty;
            this.tabDesign.ComponentName = "tabDesign";
            this.tabDesign.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabDesign.ImageLeft")));
            this.tabDesign.ImageRight = null;
            this.tabDesign.Label = "Design";
            this.tabDesign.RelatedControl = this.tabbedPanel0;
            this.tabDesign.Selected = true;
            this.tabDesign.TextFromControl = true;
            this.tabDesign.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabDigitalSignage
            // 
            this.tabDigitalSignage.ColorBack = System.Drawing.Color.Empty;
            this.tabDigitalSignage.ComponentName = "tabDigitalSignage";
            this.tabDigitalSignage.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabDigitalSignage.ImageLeft")));
            this.tabDigitalSignage.ImageRight = null;
            this.tabDigitalSignage.Label = "Digital Signage";
            this.tabDigitalSignage.RelatedControl = this.tabbedPanel1;
            this.tabDigitalSignage.TextFromControl = true;
            this.tabDigitalSignage.TransparentColor = System.Drawing.Color.Empty;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Image = global::SCDesigner.Properties.Resources.check;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Image = global::SCDesigner.Properties.Resources.delete;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabbedPanel3
            // 
            resources.ApplyResources(this.tabbedPanel3, "tabbedPanel3");
            this.tabbedPanel3.Name = "tabbedPanel3";
            // 
            // tabbedPanel4
            // 
            resources.ApplyResources(this.tabbedPanel4, "tabbedPanel4");
            this.tabbedPanel4.Name = "tabbedPanel4";
            // 
            // tabbedPanel5
            // 
            resources.ApplyResources(this.tabbedPanel5, "tabbedPanel5");
            this.tabbedPanel5.Name = "tabbedPanel5";
            // 
            // TCProjectPropertiesDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControlEx1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TCProjectPropertiesDialog";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.TCProjectPropertiesDialog_Load);
            this.Shown += new System.EventHandler(this.TCProjectPropertiesDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEx1)).EndInit();
            this.tabControlEx1.ResumeLayout(false);
            this.tabbedPanel2.ResumeLayout(false);
            this.tabbedPanel2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWaitImage)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMediaImage)).EndInit();
            this.tabbedPanel0.ResumeLayout(false);
            this.tabbedPanel0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreviewDesign)).EndInit();
            this.tabbedPanel1.ResumeLayout(false);
            this.tabbedPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private BCGSoft.Controls.TabStrip.TabControlEx tabControlEx1;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel0;
        private BCGSoft.Controls.TabStrip.TabItem tabDesign;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel1;
        private BCGSoft.Controls.TabStrip.TabItem tabDigitalSignage;
        private System.Windows.Forms.Label lblErrorHeight;
        private System.Windows.Forms.Label lblErrorWidth;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtResolutionHeight;
        private System.Windows.Forms.TextBox txtResolutionWidth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtGridHeight;
        private System.Windows.Forms.TextBox txtGridWidth;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnDesignImport;
        private System.Windows.Forms.Button btnDesignDelete;
        private System.Windows.Forms.Button btnDesignEdit;
        private System.Windows.Forms.PictureBox pictureBoxPreviewDesign;
        private System.Windows.Forms.Button btnDesignNew;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private SharedLibrary.Controls.ImageCombo comboDesign;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox comboMacroFunctions;
        private System.Windows.Forms.CheckBox chkExecuteMacroOnPlaylistEnd;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel2;
        private BCGSoft.Controls.TabStrip.TabItem tabGeneral;
        private System.Windows.Forms.ComboBox comboStartpage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtProjectName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSearchMediaImage;
        private System.Windows.Forms.RadioButton radioMediaHide;
        private System.Windows.Forms.RadioButton radioMediaShowImage;
        private System.Windows.Forms.RadioButton radioMediaNoImageText;
        private System.Windows.Forms.PictureBox pictureBoxMediaImage;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnSearchWaitImage;
        private System.Windows.Forms.RadioButton radioShowWaitImage;
        private System.Windows.Forms.RadioButton radioShowWaitText;
        private System.Windows.Forms.PictureBox pictureBoxWaitImage;
        private System.Windows.Forms.OpenFileDialog DialogOpen;
        private System.Windows.Forms.OpenFileDialog fileOpenDialogDesigns;
        private System.Windows.Forms.TextBox txtTextWait;
        private System.Windows.Forms.TextBox txtTextNoImage;
        private System.Windows.Forms.CheckBox chkIsDSSlave;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel3;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel4;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel5;
    }
}
