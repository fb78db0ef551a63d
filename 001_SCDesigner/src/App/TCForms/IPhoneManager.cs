/*
 * Lets the user send the current project to a device and keep an unlock code for that device. The
 * constructor hides the license group and shortens the window when Program.IsVersionForApple or
 * the entity's IsAyControlDevice is set. Otherwise IPhoneManager_Load fills in the device ID,
 * shows any stored code and shows the type that Program.GetLicenseType derives from it. Sending
 * exports the project with Project2IPhoneXML using the current licenseType, appends a start entry
 * to LogItems and then hands the file to ixvaraEntity.BeginProjectTransfer. SetStatus, SetProgress
 * and SetButtonEnabled may be called from any thread, because off the UI thread they re-post
 * themselves with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using SharedLibrary.Components;
using SCDesigner.Properties;
using SCDesigner.App.AppCode;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Dialog that exports the current project and starts the transfer through the ixvaraEntity
    /// passed in, and keeps one unlock code per device ID in Program.Settings.IPhoneLicenses.
    /// </summary>
    public class IPhoneManager : BaseWindow
    {
        #region private Variables

        /// <summary>
        /// True only while txtUnlockCode has focus, so text that code puts into the box while it is
        /// not focused (the load handler, the license manager result) does not make btnSave visible
        /// through TextChanged.
        /// </summary>
        private bool txtUnlockCodeEntered = false;

        /// <summary>
        /// Entity passed to the constructor; it supplies DeviceID, IP and IsAyControlDevice and
        /// performs the transfer.
        /// </summary>
        private IxvaraEntity ixvaraEntity;

        #endregion

        #region private Variables - GUI

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblStatusText;
        private System.Windows.Forms.ProgressBar progressBarStatus;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Button btnSendProject;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBoxLicense;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUnlockCode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtHardwareID;
        private System.Windows.Forms.Label labelLicenseType;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnStartLicenseManager;

        #endregion

        #region Properties
        /// <summary>
        /// Value from Program.GetLicenseType, or fixed in btnSendProject_Click, that is passed to
        /// Project2IPhoneXML. It stays empty until a stored or typed code has been checked.
        /// btnSave_Click treats an empty result from GetLicenseType as an invalid code.
        /// </summary>
        private string licenseType = "";

        /// <summary>
        /// Each row holds the time and a message and uses image index 42; this class only appends
        /// rows, and they are exposed through LogItems.
        /// </summary>
        private List<ListViewItem> innerLogItems = new List<ListViewItem>();
        /// <summary>
        /// List of Logentries
        /// </summary>
        public List<ListViewItem> LogItems
        {
            get { return this.innerLogItems; }
        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Constructor
        /// </summary>
        public IPhoneManager(IxvaraEntity ixvaraEntity)
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            this.InitializeComponent();
            //
            // Add any constructor code after InitializeComponent call
            //
            BCGSoft.Localization.Localizer.ApplyLocale(Program.BcgLocalization);

            this.ixvaraEntity = ixvaraEntity;

            //Help F1
            Program.HelpProvider.SetHelpKeyword(this, "100018");
            Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);

            // Same condition that IPhoneManager_Load checks before filling the license fields; the
            // width is kept and the height is set to 144.
            if (Program.IsVersionForApple || ixvaraEntity.IsAyControlDevice)
            {
                this.Size = new Size(this.Size.Width, 144);
                this.groupBoxLicense.Visible = false;
            }

            // Initial state only; SetButtonEnabled changes it later.
            this.btnSendProject.Enabled = Program.CurrentProject.IsAppleDevice;
        }

        #endregion


        #region OnButton

        #region OnExecuteCommand

        /// <summary>
        /// Only the command bar's customize button ID opens its customize dialog; any other command
        /// ID is ignored.
        /// </summary>
        private void OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (e.CommandID == commandBarManagerDefault.CustomizeButtonID)
            {
                commandBarManagerDefault.ShowCustomizeDialog();
            }
        }

        #endregion

        #region OnUpdateCmdUIHandler

        private void OnUpdateCmdUIHandler(object sender, BCGSoft.ControlBars.UpdateCmdUIEventArgs e)
        {

        }

        #endregion

        #endregion


        #region OnLoadForm

        private void OnLoadForm(object sender, EventArgs e)
        {
            
        }

        #endregion

        #region OnFormClosing

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        #endregion
        


        #region Button & Textbox
        /// <summary>
        /// Off the UI thread the call is re-posted with BeginInvoke and returns at once, so the
        /// label changes after the call has returned, not before.
        /// </summary>
        public void SetStatus(string statusText)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate { this.SetStatus(statusText); });
                return;
            }
            this.lblStatusText.Text = statusText;
        }
        public void SetProgress(int progressValue)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate 
                    { this.SetProgress(progressValue); });
                return;
            }

            // Clamps into Minimum..Maximum, because setting ProgressBar.Value outside that range
            // throws ArgumentOutOfRangeException. For example, with a range of 0..100, 130 becomes
            // 100 and -5 becomes 0.
            if (progressValue < this.progressBarStatus.Minimum)
            {
                progressValue = this.progressBarStatus.Minimum;
            }
            else if (progressValue > this.progressBarStatus.Maximum)
            {
                progressValue = this.progressBarStatus.Maximum;
            }

            this.progressBarStatus.Value = progressValue;
        }

        /// <summary>
        /// Re-posts in the same way as SetStatus. btnSendProject_Click disables sending here, and
        /// it stays disabled until SetButtonEnabled(true) is called.
        /// </summary>
        public void SetButtonEnabled(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate
                { this.SetButtonEnabled(enable); });
                return;
            }
            this.btnSendProject.Enabled = enable;
        }

        private void IPhoneManager_Load(object sender, EventArgs e)
        {
            // Each load hides the progress area at zero and clears the status text, overriding the
            // designer value of 50.
            this.progressBarStatus.Value = 0;
            this.progressBarStatus.Visible = this.lblProgress.Visible = false;
            this.lblStatusText.Text = "";
            this.btnSendProject.Focus();

            // Mirrors the constructor's condition for hiding the license group: device ID and
            // stored code are shown only while that group is visible.
            if (!Program.IsVersionForApple && !this.ixvaraEntity.IsAyControlDevice)
            {
                this.txtHardwareID.Text = this.ixvaraEntity.DeviceID;
                if (Program.Settings.IPhoneLicenses.ContainsKey(this.ixvaraEntity.DeviceID))
                {
                    this.txtUnlockCode.Text = Program.Settings.IPhoneLicenses[this.ixvaraEntity.DeviceID];
                    // The stored code is checked again against the device ID. The result is shown
                    // and also kept in licenseType for the next export.
                    this.licenseType = Program.GetLicenseType(
                        this.ixvaraEntity.DeviceID, this.txtUnlockCode.Text);
                    this.labelLicenseType.Text = this.licenseType;
                }
                else
                {
                    this.labelLicenseType.Text = "";
                }
            }
        }

        private void btnSendProject_Click(object sender, EventArgs e)
        {
            //export project as xml to IPhone-XML-Direktory
            String exportFileName = Program.PathIPhoneXMLExport +
                    "\\" + Program.CurrentProject.Name;

            // For this device kind the export always receives this fixed type, whatever code is
            // stored.
            if (this.ixvaraEntity.IsAyControlDevice)
            {
                this.licenseType = "Mobile Unlimited";
            }

            // Logging, showing progress and sending happen only when the export returns true; on
            // false the dialog stays as it was.
            if (Program.CurrentProject.Project2IPhoneXML(exportFileName, this.licenseType, this.ixvaraEntity.IsAyControlDevice))
            {
                this.innerLogItems.Add(new ListViewItem(new string[] { DateTime.Now.ToLongTimeString(),
                        "Beginn Übertragung: " + this.ixvaraEntity.IP }, 42));

                this.progressBarStatus.Visible = this.lblProgress.Visible = true;
                // Sending is disabled before the transfer begins, so a second click cannot start
                // another one.
                this.SetButtonEnabled(false);

                // The transfer receives the same path the export just wrote, together with the
                // project properties.
                this.ixvaraEntity.BeginProjectTransfer(
                    Program.CurrentProject.Properties, exportFileName);
            }
        }

        #endregion

        #region License

        private void txtUnlockCode_Enter(object sender, EventArgs e)
        {
            this.txtUnlockCodeEntered = true;
        }

        private void txtUnlockCode_Leave(object sender, EventArgs e)
        {
            this.txtUnlockCodeEntered = false;
        }

        /// <summary>
        /// btnSave appears only for edits typed while the box has focus; no code in this class
        /// hides it again.
        /// </summary>
        private void txtUnlockCode_TextChanged(object sender, EventArgs e)
        {
            if (this.txtUnlockCodeEntered)
            {
                this.btnSave.Visible = true;
            }
        }

        /// <summary>
        /// Takes the code from the box and the device ID from the read-only field; at most one code
        /// per device ID is kept in Program.Settings.IPhoneLicenses.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string deviceId = this.txtHardwareID.Text;
            string unlockCode = this.txtUnlockCode.Text;

            this.licenseType = Program.GetLicenseType(deviceId, unlockCode);
            // An empty type means the pair did not validate: a message is shown, the code is
            // selected for retyping and nothing is stored.
            if (this.licenseType == "")
            {
                MessageBox.Show(RM.GetString("INVALID_UNLOCK_CODE"));
                this.txtUnlockCode.Focus();
                this.txtUnlockCode.SelectAll();
                return;
            }

            // A different stored code is replaced only after the user answers Yes. If no code is
            // stored, one is added. The same code already stored leaves everything as is.
            // licenseType has already been updated above, even when the answer is No.
            if (Program.Settings.IPhoneLicenses.ContainsKey(deviceId) &&
                    Program.Settings.IPhoneLicenses[deviceId] != unlockCode)
            {
                if (MessageBox.Show(RM.GetString("OVERWRITE_LICENSE"), RM 
                    .GetString("OVERWRITE_LICENSE_TITLE"), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Program.Settings.IPhoneLicenses[deviceId] = unlockCode;
                    this.labelLicenseType.Text = this.licenseType;
                }
            }
            else if (!Program.Settings.IPhoneLicenses.ContainsKey(deviceId))
            {
                Program.Settings.IPhoneLicenses.Add(deviceId, unlockCode);
                this.labelLicenseType.Text = this.licenseType;
            }
        }

        private void btnStartLicenseManager_Click(object sender, EventArgs e)
        {
            // Opens IPhoneLicenseManager for the shown device ID. After OK, its UnlockCode is
            // copied in and btnSave is shown for a non-empty code, because TextChanged does not
            // show it while focus is elsewhere.
            using (IPhoneLicenseManager dlg = new IPhoneLicenseManager(this.txtHardwareID.Text))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.txtUnlockCode.Text = dlg.UnlockCode;
                    if (this.txtUnlockCode.Text.Length > 0)
                    {
                        this.btnSave.Visible = true;
                    }
                }
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal; the base class then
            // disposes the form and its controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IPhoneManager));
            this.lblStatusText = new System.Windows.Forms.Label();
            this.progressBarStatus = new System.Windows.Forms.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnSendProject = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBoxLicense = new System.Windows.Forms.GroupBox();
            this.btnStartLicenseManager = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.labelLicenseType = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUnlockCode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHardwareID = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBoxLicense.SuspendLayout();
            this.SuspendLayout();
            // 
            // commandBarManagerDefault
            // 
            this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
            this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
            // 
            // lblStatusText
            // 
            resources.ApplyResources(this.lblStatusText, "lblStatusText");
            this.lblStatusText.Name = "lblStatusText";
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
            // btnSendProject
            // 
            this.btnSendProject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(115)))), ((int)(((byte)(119)))));
            this.btnSendProject.ForeColor = System.Drawing.Color.White;
            this.btnSendProject.Image = global::SCDesigner.Properties.Resources.window_up;
            resources.ApplyResources(this.btnSendProject, "btnSendProject");
            this.btnSendProject.Name = "btnSendProject";
            this.btnSendProject.UseVisualStyleBackColor = false;
            this.btnSendProject.Click += new System.EventHandler(this.btnSendProject_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSendProject);
            this.groupBox1.Controls.Add(this.lblStatusText);
            this.groupBox1.Controls.Add(this.lblProgress);
            this.groupBox1.Controls.Add(this.progressBarStatus);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBoxLicense
            // 
            this.groupBoxLicense.Controls.Add(this.btnStartLicenseManager);
            this.groupBoxLicense.Controls.Add(this.btnSave);
            this.groupBoxLicense.Controls.Add(this.labelLicenseType);
            this.groupBoxLicense.Controls.Add(this.label2);
            this.groupBoxLicense.Controls.Add(this.txtUnlockCode);
            this.groupBoxLicense.Controls.Add(this.label1);
            this.groupBoxLicense.Controls.Add(this.txtHardwareID);
            this.groupBoxLicense.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.groupBoxLicense, "groupBoxLicense");
            this.groupBoxLicense.Name = "groupBoxLicense";
            this.groupBoxLicense.TabStop = false;
            // 
            // btnStartLicenseManager
            // 
            this.btnStartLicenseManager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(115)))), ((int)(((byte)(119)))));
            this.btnStartLicenseManager.Image = global::SCDesigner.Properties.Resources.lock2_16;
            resources.ApplyResources(this.btnStartLicenseManager, "btnStartLicenseManager");
            this.btnStartLicenseManager.Name = "btnStartLicenseManager";
            this.btnStartLicenseManager.UseVisualStyleBackColor = false;
            this.btnStartLicenseManager.Click += new System.EventHandler(this.btnStartLicenseManager_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(115)))), ((int)(((byte)(119)))));
            this.btnSave.Image = global::SCDesigner.Properties.Resources.floppy_disk1;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // labelLicenseType
            // 
            resources.ApplyResources(this.labelLicenseType, "labelLicenseType");
            this.labelLicenseType.Name = "labelLicenseType";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtUnlockCode
            // 
            resources.ApplyResources(this.txtUnlockCode, "txtUnlockCode");
            this.txtUnlockCode.Name = "txtUnlockCode";
            this.txtUnlockCode.TextChanged += new System.EventHandler(this.txtUnlockCode_TextChanged);
            this.txtUnlockCode.Leave += new System.EventHandler(this.txtUnlockCode_Leave);
            this.txtUnlockCode.Enter += new System.EventHandler(this.txtUnlockCode_Enter);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtHardwareID
            // 
            resources.ApplyResources(this.txtHardwareID, "txtHardwareID");
            this.txtHardwareID.Name = "txtHardwareID";
            this.txtHardwareID.ReadOnly = true;
            // 
            // IPhoneManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxLicense);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "IPhoneManager";
            this.Load += new System.EventHandler(this.IPhoneManager_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxLicense.ResumeLayout(false);
            this.groupBoxLicense.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
