/*
 * Offers a comma-separated list of addresses in a drop-down and returns the chosen one in IP. The
 * constructor splits the list and fills the combo. It preselects the entry equal to InitialIP once
 * surrounding whitespace is ignored, and otherwise the first entry. Clicking OK copies the combo
 * text to IP, and the button's DialogResult then closes the form with OK.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
using SharedLibrary.Code;

namespace SCDesigner.App.TCForms
{
    public class TCIPSelector : BaseWindow
    {
        /// <summary>
        /// Written in this class only by btnOK_Click, so after Cancel it keeps whatever value it
        /// already had.
        /// </summary>
        public string IP;

        private System.ComponentModel.IContainer components;
        private SharedLibrary.Controls.ImageCombo ips;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public TCIPSelector(string ipadd, string InitialIP)
        {
            InitializeComponent();
            BCGSoft.Localization.Localizer.ApplyLocale(Program.BcgLocalization);
            ips.Items.Clear();
            if (ipadd != null && ipadd.Length > 0)
            {
                // Entries are added exactly as split, without trimming: for "a, b" the second item
                // is " b".
                string[] IPs = ipadd.Split(new[] { ',' });
                bool found = false;
                for (int i = 0; i < IPs.Length; ++i)
                {
                    ips.Items.Add(IPs[i]);
                    if (InitialIP != null && InitialIP.Trim().Equals(IPs[i].Trim()))
                    {
                        found = true;
                        // Replaces InitialIP with the list's own spelling, so for InitialIP "b"
                        // and entry " b" the text set below is " b". That matches the item
                        // exactly.
                        InitialIP = IPs[i];
                    }
                }
                // Without a match the first entry is chosen. IPs always has at least one element
                // here, because the input string is non-empty.
                if (InitialIP != null && InitialIP.Length > 0 && found != false)
                    ips.Text = InitialIP;
                else if (IPs.Length > 0)
                    ips.Text = IPs[0];
            }
            Program.HelpProvider.SetHelpKeyword(this, "100018");
            Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Runs before the form closes; btnOK's DialogResult of OK ends the dialog after this
            // handler returns.
            IP = ips.Text;
        }

        #region " Designer "

        private void OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            // Opens the command bar's customize dialog only for the customize button's command;
            // all other commands are ignored.
            if (e.CommandID == commandBarManagerDefault.CustomizeButtonID)
                commandBarManagerDefault.ShowCustomizeDialog();
        }

        private void OnUpdateCmdUIHandler(object sender, BCGSoft.ControlBars.UpdateCmdUIEventArgs e)
        {
        }

        private void OnLoadForm(object sender, System.EventArgs e)
        {
        }

        private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            //do nothing...
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TCIPSelector));
            this.ips = new SharedLibrary.Controls.ImageCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
            this.SuspendLayout();
            // 
            // commandBarManagerDefault
            // 
            this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
            this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
            // 
            // ips
            // 
            this.ips.AccessibleDescription = null;
            this.ips.AccessibleName = null;
            resources.ApplyResources(this.ips, "ips");
            this.ips.BackgroundImage = null;
            this.ips.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ips.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ips.Font = null;
            this.ips.FormattingEnabled = true;
            this.ips.Name = "ips";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Image = SCDesigner.Properties.Resources.check;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Image = SCDesigner.Properties.Resources.delete;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // TCIPSelector
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ips);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "TCIPSelector";
            this.Load += new System.EventHandler(this.OnLoadForm);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
