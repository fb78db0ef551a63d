namespace SCDesigner.App.TCForms
{
    partial class DeviceWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panelUpnpInfo;
        private System.Windows.Forms.Panel panelDevices;
        private System.Windows.Forms.TreeView treeViewDevices;
        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.PictureBox pictureBoxDeviceImage;
        private System.Windows.Forms.CheckBox chkIsActive;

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
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceWizard));
           label1 = new System.Windows.Forms.Label();
           label2 = new System.Windows.Forms.Label();
           txtName = new System.Windows.Forms.TextBox();
           btnOK = new System.Windows.Forms.Button();
           btnCancel = new System.Windows.Forms.Button();
           label3 = new System.Windows.Forms.Label();
           label4 = new System.Windows.Forms.Label();
           label5 = new System.Windows.Forms.Label();
           panelUpnpInfo = new System.Windows.Forms.Panel();
           panelDevices = new System.Windows.Forms.Panel();
           treeViewDevices = new System.Windows.Forms.TreeView();
           panelSettings = new System.Windows.Forms.Panel();
           pictureBoxDeviceImage = new System.Windows.Forms.PictureBox();
           chkIsActive = new System.Windows.Forms.CheckBox();
           ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
           panelUpnpInfo.SuspendLayout();
           panelDevices.SuspendLayout();
           panelSettings.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeviceImage)).BeginInit();
           this.SuspendLayout();
           // 
           // commandBarManagerDefault
           // 
           this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
           this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
           // 
           // label1
           // 
           resources.ApplyResources(this.label1, "label1");
           this.label1.Name = "label1";
           // 
           // label2
           // 
           resources.ApplyResources(this.label2, "label2");
           this.label2.Name = "label2";
           // 
           // txtName
           // 
           resources.ApplyResources(this.txtName, "txtName");
           this.txtName.Name = "txtName";
           // 
           // btnOK
           // 
           resources.ApplyResources(this.btnOK, "btnOK");
           this.btnOK.BackColor = System.Drawing.Color.Transparent;
           this.btnOK.ForeColor = System.Drawing.Color.Black;
           this.btnOK.Image = global::SCDesigner.Properties.Resources.check;
           this.btnOK.Name = "btnOK";
           this.btnOK.UseVisualStyleBackColor = false;
           this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
           // 
           // btnCancel
           // 
           resources.ApplyResources(this.btnCancel, "btnCancel");
           this.btnCancel.BackColor = System.Drawing.Color.Transparent;
           this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
           this.btnCancel.ForeColor = System.Drawing.Color.Black;
           this.btnCancel.Image = global::SCDesigner.Properties.Resources.delete;
           this.btnCancel.Name = "btnCancel";
           this.btnCancel.UseVisualStyleBackColor = false;
           // 
           // chkIsActive
           // 
           resources.ApplyResources(this.chkIsActive, "chkIsActive");
           this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Checked = true;
           // 
           // label3
           // 
           resources.ApplyResources(this.label3, "label3");
           this.label3.Name = "label3";
           // 
           // label4
           // 
           resources.ApplyResources(this.label4, "label4");
           this.label4.Name = "label4";
           // 
           // label5
           // 
           resources.ApplyResources(this.label5, "label5");
           this.label5.Name = "label5";
           // 
           // panelUpnpInfo
           // 
           this.panelUpnpInfo.Controls.Add(this.label5);
           this.panelUpnpInfo.Controls.Add(this.label4);
           resources.ApplyResources(this.panelUpnpInfo, "panelUpnpInfo");
           this.panelUpnpInfo.Name = "panelUpnpInfo";
           // 
           // panelDevices
           // 
           this.panelDevices.Controls.Add(this.treeViewDevices);
           this.panelDevices.Controls.Add(this.label1);
           resources.ApplyResources(this.panelDevices, "panelDevices");
           this.panelDevices.Name = "panelDevices";
           // 
           // treeViewDevices
           // 
           resources.ApplyResources(this.treeViewDevices, "treeViewDevices");
           this.treeViewDevices.Name = "treeViewDevices";
            this.treeViewDevices.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewDevices_AfterSelect);
           // 
           // panelSettings
           // 
           this.panelSettings.Controls.Add(this.pictureBoxDeviceImage);
           this.panelSettings.Controls.Add(this.label3);
           this.panelSettings.Controls.Add(this.panelUpnpInfo);
           this.panelSettings.Controls.Add(this.label2);
           this.panelSettings.Controls.Add(this.txtName);
            this.panelSettings.Controls.Add(this.chkIsActive);
           resources.ApplyResources(this.panelSettings, "panelSettings");
           this.panelSettings.Name = "panelSettings";
           // 
           // pictureBoxDeviceImage
           // 
           this.pictureBoxDeviceImage.BackColor = System.Drawing.Color.Transparent;
           resources.ApplyResources(this.pictureBoxDeviceImage, "pictureBoxDeviceImage");
           this.pictureBoxDeviceImage.Name = "pictureBoxDeviceImage";
           this.pictureBoxDeviceImage.TabStop = false;
           // 
           // DeviceWizard
           // 
           this.AcceptButton = this.btnOK;
           resources.ApplyResources(this, "$this");
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.CancelButton = this.btnCancel;
           this.Controls.Add(this.btnOK);
           this.Controls.Add(this.btnCancel);
           this.Controls.Add(this.panelDevices);
           this.Controls.Add(this.panelSettings);
           this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
           this.Name = "DeviceWizard";
           this.Load += new System.EventHandler(this.OnLoadForm);
           this.Shown += new System.EventHandler(this.DeviceWizard_Shown);
           this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
           ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
           this.panelUpnpInfo.ResumeLayout(false);
           this.panelUpnpInfo.PerformLayout();
           this.panelDevices.ResumeLayout(false);
           this.panelDevices.PerformLayout();
           this.panelSettings.ResumeLayout(false);
           this.panelSettings.PerformLayout();
           ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDeviceImage)).EndInit();
           this.ResumeLayout(false);
        }

        #endregion
    }
}
