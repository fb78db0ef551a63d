using System;
using System.Windows.Forms;
using BCGSoft.Controls.Shared;
using BCGSoft.ControlBars;
using SharedLibrary.Code.Projects;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Dialog with two buttons.
    /// </summary>
    public partial class DecisionDialog : BaseWindow
    {
        /// <summary>
        /// Yes reports DialogResult.Yes and No reports DialogResult.No; closing the window any
        /// other way leaves Cancel, so callers can see three outcomes.
        /// </summary>
        public DecisionDialog(String title, String text, string yesButtonText, string noButtonText, bool showQuestionIcon)
        {
            InitializeComponent();

            this.Text = title;
            label1.Text = text;
            btnYes.Text = yesButtonText;
            btnNo.Text = noButtonText;

            if (!showQuestionIcon)
            {
                // no icon:
                pictureBox1.Visible = false;

                // Without the icon, the label starts at the left margin and takes the width the
                // icon used, and the buttons move to match.
                label1.Location = new System.Drawing.Point(12, 12);
                label1.Size = new System.Drawing.Size(444, 32);
                btnYes.Location = new System.Drawing.Point(35, 62);
                btnNo.Location = new System.Drawing.Point(241, 62);
            }

            // Context-sensitive help START:
            if (title == SharedLibrary.Components.RM.GetString("TEMPLATE_EXPORT_TITLE"))
            {
                // Only a title exactly equal to the localized export title gets this topic; every
                // other title gets the general one.
                Program.HelpProvider.SetHelpKeyword(this, "100054");
                Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
            }
            else
            {
                Program.HelpProvider.SetHelpKeyword(this, "100018");
                Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
            }
            // Context-sensitive help END.
        }

        #region events

        private void btnYes_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            // This runs after the button's own Cancel result is applied, so the caller receives
            // No.
            DialogResult = DialogResult.No;
        }

        private void OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (e.CommandID == this.commandBarManagerDefault.CustomizeButtonID)
            {
                commandBarManagerDefault.ShowCustomizeDialog();
            }
        }

        private void OnUpdateCmdUIHandler(object sender, UpdateCmdUIEventArgs e)
        {
        }

        private void OnLoadForm(object sender, EventArgs e)
        {
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        #endregion
    }
}
