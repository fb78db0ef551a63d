namespace SCDesigner.App.TCForms
{
    partial class DeviceManagerSingle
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceManagerSingle));
            this.tabControlEx1 = new BCGSoft.Controls.TabStrip.TabControlEx();
            this.tabbedPanel1 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.lblStatusText = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.progressBarStatus = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.chkLaunchOnStartup = new System.Windows.Forms.CheckBox();
            this.btnExecute = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSendProject = new System.Windows.Forms.Button();
            this.listViewProjectPool = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.tabbedPanel3 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.btnDownloadUpdates = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.listViewUpdateFiles = new System.Windows.Forms.ListView();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.label10 = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.tabbedPanel2 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.lblLicenceTypeJukebox = new System.Windows.Forms.Label();
            this.txtUnlockKeyJukebox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblLicenceType = new System.Windows.Forms.Label();
            this.btnCopyUnlockCode = new System.Windows.Forms.Button();
            this.txtUnlockKey = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDeviceID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabbedPanel4 = new BCGSoft.Controls.TabStrip.TabbedPanel();
            this.btnDownloadFile = new System.Windows.Forms.Button();
            this.listViewFilesOnDevice = new System.Windows.Forms.ListView();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.tabIxvaraProjects = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabLicensing = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabSoftwareUpdate = new BCGSoft.Controls.TabStrip.TabItem();
            this.tabSettingsAndLog = new BCGSoft.Controls.TabStrip.TabItem();
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEx1)).BeginInit();
            this.tabControlEx1.SuspendLayout();
            this.tabbedPanel1.SuspendLayout();
            this.tabbedPanel3.SuspendLayout();
            this.tabbedPanel2.SuspendLayout();
            this.tabbedPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // commandBarManagerDefault
            // 
            this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
            this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
            // 
            // tabControlEx1
            // 
            this.tabControlEx1.ActiveControl = this.tabbedPanel3;
            this.tabControlEx1.ActiveTabBold = false;
            this.tabControlEx1.AlwaysCalcSizeForBoldFont = false;
            this.tabControlEx1.CenterItemContentIfExtraSize = false;
            this.tabControlEx1.ControlAreaBorderColor = System.Drawing.Color.Empty;
            this.tabControlEx1.ControlAreaBorderSize = new System.Windows.Forms.Padding(1);
            this.tabControlEx1.Controls.Add(this.tabbedPanel1);
            this.tabControlEx1.Controls.Add(this.tabbedPanel3);
            this.tabControlEx1.Controls.Add(this.tabbedPanel2);
            this.tabControlEx1.Controls.Add(this.tabbedPanel4);
            this.tabControlEx1.DrawControlAreaBorder = false;
            this.tabControlEx1.FixedItemSize = 60;
            this.tabControlEx1.HorizontalTextAlways = false;
            this.tabControlEx1.Layout = (BCGSoft.Controls.TabStrip.TabStripLayout)0;
            resources.ApplyResources(this.tabControlEx1, "tabControlEx1");
            this.tabControlEx1.Name = "tabControlEx1";
            this.tabControlEx1.RightImageMargin = 1;
            this.tabControlEx1.Style = (BCGSoft.Shared.TabStripStyle)8;
            this.tabControlEx1.TabAreaPadding = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.tabControlEx1.TabCollection.Add(this.tabIxvaraProjects);
            this.tabControlEx1.TabCollection.Add(this.tabLicensing);
            this.tabControlEx1.TabCollection.Add(this.tabSoftwareUpdate);
            this.tabControlEx1.TabCollection.Add(this.tabSettingsAndLog);
            this.tabControlEx1.TabItemPadding = new System.Windows.Forms.Padding(3, 2, 1, 2);
            this.tabControlEx1.TabStripAlignment = System.Windows.Forms.DockStyle.Top;
            this.tabControlEx1.TextMargin = 2;
            this.tabControlEx1.UseGlobalVisualManager = true;
            this.tabControlEx1.VisualStyle = (BCGSoft.Visualization.VisualStyle)0;
            // 
            // tabbedPanel1
            // 
            this.tabbedPanel1.Controls.Add(this.lblStatusText);
            this.tabbedPanel1.Controls.Add(this.btnStop);
            this.tabbedPanel1.Controls.Add(this.progressBarStatus);
            this.tabbedPanel1.Controls.Add(this.lblProgress);
            this.tabbedPanel1.Controls.Add(this.chkLaunchOnStartup);
            this.tabbedPanel1.Controls.Add(this.btnExecute);
            this.tabbedPanel1.Controls.Add(this.btnDelete);
            this.tabbedPanel1.Controls.Add(this.btnSendProject);
            this.tabbedPanel1.Controls.Add(this.listViewProjectPool);
            resources.ApplyResources(this.tabbedPanel1, "tabbedPanel1");
            this.tabbedPanel1.Name = "tabbedPanel1";
            // 
            // lblStatusText
            // 
            resources.ApplyResources(this.lblStatusText, "lblStatusText");
            this.lblStatusText.Name = "lblStatusText";
            // 
            // btnStop
            // 
            resources.ApplyResources(this.btnStop, "btnStop");
            this.btnStop.ForeColor = System.Drawing.Color.Black;
            this.btnStop.Image = global::SCDesigner.Properties.Resources.window_stop;
            this.btnStop.Name = "btnStop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // progressBarStatus
            // 
            resources.ApplyResources(this.progressBarStatus, "progressBarStatus");
            this.progressBarStatus.Name = "progressBarStatus";
            this.progressBarStatus.Value = 50;
            // 
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            // 
            // chkLaunchOnStartup
            // 
            resources.ApplyResources(this.chkLaunchOnStartup, "chkLaunchOnStartup");
            this.chkLaunchOnStartup.Name = "chkLaunchOnStartup";
            this.chkLaunchOnStartup.UseVisualStyleBackColor = true;
            this.chkLaunchOnStartup.Click += new System.EventHandler(this.chkLaunchOnStartup_Click);
            // 
            // btnExecute
            // 
            resources.ApplyResources(this.btnExecute, "btnExecute");
            this.btnExecute.ForeColor = System.Drawing.Color.Black;
            this.btnExecute.Image = global::SCDesigner.Properties.Resources.window_play;
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDelete.Image = global::SCDesigner.Properties.Resources.window_delete;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSendProject
            // 
            resources.ApplyResources(this.btnSendProject, "btnSendProject");
            this.btnSendProject.ForeColor = System.Drawing.Color.Black;
            this.btnSendProject.Image = global::SCDesigner.Properties.Resources.window_up;
            this.btnSendProject.Name = "btnSendProject";
            this.btnSendProject.UseVisualStyleBackColor = true;
            this.btnSendProject.Click += new System.EventHandler(this.btnSendProject_Click);
            // 
            // listViewProjectPool
            // 
            this.listViewProjectPool.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7});
            this.listViewProjectPool.FullRowSelect = true;
            this.listViewProjectPool.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewProjectPool.HideSelection = false;
            resources.ApplyResources(this.listViewProjectPool, "listViewProjectPool");
            this.listViewProjectPool.MultiSelect = false;
            this.listViewProjectPool.Name = "listViewProjectPool";
            this.listViewProjectPool.UseCompatibleStateImageBehavior = false;
            this.listViewProjectPool.View = System.Windows.Forms.View.Details;
            this.listViewProjectPool.SelectedIndexChanged += new System.EventHandler(this.listViewProjectPool_SelectedIndexChanged);
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // tabbedPanel3
            // 
            this.tabbedPanel3.Controls.Add(this.btnDownloadUpdates);
            this.tabbedPanel3.Controls.Add(this.label9);
            this.tabbedPanel3.Controls.Add(this.label1);
            this.tabbedPanel3.Controls.Add(this.listViewUpdateFiles);
            this.tabbedPanel3.Controls.Add(this.label10);
            this.tabbedPanel3.Controls.Add(this.btnUpdate);
            resources.ApplyResources(this.tabbedPanel3, "tabbedPanel3");
            this.tabbedPanel3.Name = "tabbedPanel3";
            // 
            // btnDownloadUpdates
            // 
            this.btnDownloadUpdates.ForeColor = System.Drawing.Color.Black;
            this.btnDownloadUpdates.Image = global::SCDesigner.Properties.Resources.binocular_refresh;
            resources.ApplyResources(this.btnDownloadUpdates, "btnDownloadUpdates");
            this.btnDownloadUpdates.Name = "btnDownloadUpdates";
            this.btnDownloadUpdates.UseVisualStyleBackColor = true;
            this.btnDownloadUpdates.Click += new System.EventHandler(this.btnDownloadUpdates_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // listViewUpdateFiles
            // 
            this.listViewUpdateFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19});
            this.listViewUpdateFiles.FullRowSelect = true;
            this.listViewUpdateFiles.HideSelection = false;
            resources.ApplyResources(this.listViewUpdateFiles, "listViewUpdateFiles");
            this.listViewUpdateFiles.MultiSelect = false;
            this.listViewUpdateFiles.Name = "listViewUpdateFiles";
            this.listViewUpdateFiles.UseCompatibleStateImageBehavior = false;
            this.listViewUpdateFiles.View = System.Windows.Forms.View.Details;
            this.listViewUpdateFiles.SelectedIndexChanged += new System.EventHandler(this.listViewUpdateFiles_SelectedIndexChanged);
            // 
            // columnHeader13
            // 
            resources.ApplyResources(this.columnHeader13, "columnHeader13");
            // 
            // columnHeader14
            // 
            resources.ApplyResources(this.columnHeader14, "columnHeader14");
            // 
            // columnHeader17
            // 
            resources.ApplyResources(this.columnHeader17, "columnHeader17");
            // 
            // columnHeader18
            // 
            resources.ApplyResources(this.columnHeader18, "columnHeader18");
            // 
            // columnHeader19
            // 
            resources.ApplyResources(this.columnHeader19, "columnHeader19");
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.ForeColor = System.Drawing.Color.Black;
            this.btnUpdate.Image = global::SCDesigner.Properties.Resources.refresh1;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // tabbedPanel2
            // 
            this.tabbedPanel2.Controls.Add(this.lblLicenceTypeJukebox);
            this.tabbedPanel2.Controls.Add(this.txtUnlockKeyJukebox);
            this.tabbedPanel2.Controls.Add(this.label5);
            this.tabbedPanel2.Controls.Add(this.lblLicenceType);
            this.tabbedPanel2.Controls.Add(this.btnCopyUnlockCode);
            this.tabbedPanel2.Controls.Add(this.txtUnlockKey);
            this.tabbedPanel2.Controls.Add(this.label4);
            this.tabbedPanel2.Controls.Add(this.txtDeviceID);
            this.tabbedPanel2.Controls.Add(this.label3);
            resources.ApplyResources(this.tabbedPanel2, "tabbedPanel2");
            this.tabbedPanel2.Name = "tabbedPanel2";
            // 
            // lblLicenceTypeJukebox
            // 
            resources.ApplyResources(this.lblLicenceTypeJukebox, "lblLicenceTypeJukebox");
            this.lblLicenceTypeJukebox.Name = "lblLicenceTypeJukebox";
            // 
            // txtUnlockKeyJukebox
            // 
            resources.ApplyResources(this.txtUnlockKeyJukebox, "txtUnlockKeyJukebox");
            this.txtUnlockKeyJukebox.Name = "txtUnlockKeyJukebox";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lblLicenceType
            // 
            resources.ApplyResources(this.lblLicenceType, "lblLicenceType");
            this.lblLicenceType.Name = "lblLicenceType";
            // 
            // btnCopyUnlockCode
            // 
            this.btnCopyUnlockCode.ForeColor = System.Drawing.Color.Black;
            this.btnCopyUnlockCode.Image = global::SCDesigner.Properties.Resources.floppy_disk;
            resources.ApplyResources(this.btnCopyUnlockCode, "btnCopyUnlockCode");
            this.btnCopyUnlockCode.Name = "btnCopyUnlockCode";
            this.btnCopyUnlockCode.UseVisualStyleBackColor = true;
            this.btnCopyUnlockCode.Click += new System.EventHandler(this.btnCopyUnlockCode_Click);
            // 
            // txtUnlockKey
            // 
            resources.ApplyResources(this.txtUnlockKey, "txtUnlockKey");
            this.txtUnlockKey.Name = "txtUnlockKey";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtDeviceID
            // 
            resources.ApplyResources(this.txtDeviceID, "txtDeviceID");
            this.txtDeviceID.Name = "txtDeviceID";
            this.txtDeviceID.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tabbedPanel4
            // 
            this.tabbedPanel4.Controls.Add(this.btnDownloadFile);
            this.tabbedPanel4.Controls.Add(this.listViewFilesOnDevice);
            resources.ApplyResources(this.tabbedPanel4, "tabbedPanel4");
            this.tabbedPanel4.Name = "tabbedPanel4";
            // 
            // btnDownloadFile
            // 
            resources.ApplyResources(this.btnDownloadFile, "btnDownloadFile");
            this.btnDownloadFile.ForeColor = System.Drawing.Color.Black;
            this.btnDownloadFile.Image = global::SCDesigner.Properties.Resources.document_down;
            this.btnDownloadFile.Name = "btnDownloadFile";
            this.btnDownloadFile.UseVisualStyleBackColor = true;
            this.btnDownloadFile.Click += new System.EventHandler(this.btnDownloadFile_Click);
            // 
            // listViewFilesOnDevice
            // 
            this.listViewFilesOnDevice.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader20,
            this.columnHeader22});
            this.listViewFilesOnDevice.FullRowSelect = true;
            this.listViewFilesOnDevice.HideSelection = false;
            resources.ApplyResources(this.listViewFilesOnDevice, "listViewFilesOnDevice");
            this.listViewFilesOnDevice.MultiSelect = false;
            this.listViewFilesOnDevice.Name = "listViewFilesOnDevice";
            this.listViewFilesOnDevice.UseCompatibleStateImageBehavior = false;
            this.listViewFilesOnDevice.View = System.Windows.Forms.View.Details;
            this.listViewFilesOnDevice.SelectedIndexChanged += new System.EventHandler(this.listViewFilesOnDevice_SelectedIndexChanged);
            // 
            // columnHeader20
            // 
            resources.ApplyResources(this.columnHeader20, "columnHeader20");
            // 
            // columnHeader22
            // 
            resources.ApplyResources(this.columnHeader22, "columnHeader22");
            // 
            // tabIxvaraProjects
            // 
            this.tabIxvaraProjects.ColorBack = System.Drawing.Color.Empty;
            this.tabIxvaraProjects.ComponentName = "tabIxvaraProjects";
            this.tabIxvaraProjects.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabIxvaraProjects.ImageLeft")));
            this.tabIxvaraProjects.ImageRight = null;
            this.tabIxvaraProjects.Label = "Ixvara-Projekte";
            this.tabIxvaraProjects.RelatedControl = this.tabbedPanel1;
            this.tabIxvaraProjects.TextFromControl = true;
            this.tabIxvaraProjects.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabLicensing
            // 
            this.tabLicensing.ColorBack = System.Drawing.Color.Empty;
            this.tabLicensing.ComponentName = "tabLicensing";
            this.tabLicensing.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabLicensing.ImageLeft")));
            this.tabLicensing.ImageRight = null;
            this.tabLicensing.Label = "Lizenzierung";
            this.tabLicensing.RelatedControl = this.tabbedPanel2;
            this.tabLicensing.TextFromControl = true;
            this.tabLicensing.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabSoftwareUpdate
            // 
            this.tabSoftwareUpdate.ColorBack = System.Drawing.Color.Empty;
            this.tabSoftwareUpdate.ComponentName = "tabSoftwareUpdate";
            this.tabSoftwareUpdate.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabSoftwareUpdate.ImageLeft")));
            this.tabSoftwareUpdate.ImageRight = null;
            this.tabSoftwareUpdate.Label = "Software-Update";
            this.tabSoftwareUpdate.RelatedControl = this.tabbedPanel3;
            this.tabSoftwareUpdate.Selected = true;
            this.tabSoftwareUpdate.TextFromControl = true;
            this.tabSoftwareUpdate.TransparentColor = System.Drawing.Color.Empty;
            // 
            // tabSettingsAndLog
            // 
            this.tabSettingsAndLog.ColorBack = System.Drawing.Color.Empty;
            this.tabSettingsAndLog.ComponentName = "tabSettingsAndLog";
            this.tabSettingsAndLog.ImageLeft = ((System.Drawing.Image)(resources.GetObject("tabSettingsAndLog.ImageLeft")));
            this.tabSettingsAndLog.ImageRight = null;
            this.tabSettingsAndLog.Label = "Einstellungs- und Log-Dateien";
            this.tabSettingsAndLog.RelatedControl = this.tabbedPanel4;
            this.tabSettingsAndLog.TextFromControl = true;
            this.tabSettingsAndLog.TransparentColor = System.Drawing.Color.Empty;
            // 
            // DeviceManagerSingle
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DeviceManagerSingle";
            this.Load += new System.EventHandler(this.TCDeviceManagerSingle_Load);
            this.Shown += new System.EventHandler(this.DeviceManagerSingle_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlEx1)).EndInit();
            this.tabControlEx1.ResumeLayout(false);
            this.tabbedPanel1.ResumeLayout(false);
            this.tabbedPanel1.PerformLayout();
            this.tabbedPanel3.ResumeLayout(false);
            this.tabbedPanel3.PerformLayout();
            this.tabbedPanel2.ResumeLayout(false);
            this.tabbedPanel2.PerformLayout();
            this.tabbedPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private BCGSoft.Controls.TabStrip.TabControlEx tabControlEx1;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel1;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel2;
        private BCGSoft.Controls.TabStrip.TabItem tabIxvaraProjects;
        private BCGSoft.Controls.TabStrip.TabItem tabLicensing;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel4;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel3;
        private BCGSoft.Controls.TabStrip.TabItem tabSoftwareUpdate;
        private BCGSoft.Controls.TabStrip.TabItem tabSettingsAndLog;
        private System.Windows.Forms.ListView listViewProjectPool;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Button btnSendProject;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.CheckBox chkLaunchOnStartup;
        private System.Windows.Forms.ProgressBar progressBarStatus;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label lblStatusText;
        private System.Windows.Forms.Label lblLicenceTypeJukebox;
        private System.Windows.Forms.TextBox txtUnlockKeyJukebox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblLicenceType;
        private System.Windows.Forms.Button btnCopyUnlockCode;
        private System.Windows.Forms.TextBox txtUnlockKey;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDeviceID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListView listViewUpdateFiles;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDownloadUpdates;
        private System.Windows.Forms.Button btnDownloadFile;
        private System.Windows.Forms.ListView listViewFilesOnDevice;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader22;
    }
}
