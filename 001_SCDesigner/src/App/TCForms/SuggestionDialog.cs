using System;
using System.Drawing;
using System.Windows.Forms;
using SCDesigner.Helper;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// A suggestion for the program: subject and text go as a mail to the support address
    /// through the mail program (like the bug report).
    /// </summary>
    public class SuggestionDialog : BaseWindow
    {
        private TextBox txtSubject;
        private TextBox txtText;

        public SuggestionDialog()
        {
            txtSubject = SimpleDialogLayout.TextBox("", 80, 12, 380);
            txtText = SimpleDialogLayout.TextBox("", 80, 40, 380);
            txtText.Multiline = true;
            txtText.ScrollBars = ScrollBars.Vertical;
            txtText.Height = 200;
            // DialogResult.None keeps the dialog open on the click, so the mail is handed on
            // before the handler closes it with OK.
            Button btnSend = SimpleDialogLayout.Button("Send ...", 274, 252, DialogResult.None);
            Button btnCancel = SimpleDialogLayout.Button("Cancel", 370, 252, DialogResult.Cancel);
            btnSend.Click += new EventHandler(btnSend_Click);
            // With no accept button, Enter never sends the suggestion.
            SimpleDialogLayout.Finish(this, "Suggestion", new Size(472, 289), null, btnCancel,
                SimpleDialogLayout.Label("Subject", 12, 15), txtSubject, SimpleDialogLayout.Label("Suggestion", 12, 43), txtText, btnSend, btnCancel);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // The subject starts with the product name and version, so each mail shows which build
            // it is about.
            MapiMailMessage message = new MapiMailMessage(Application.ProductName + " " + Application.ProductVersion + ": " + txtSubject.Text, txtText.Text);
            message.Recipients.Add(Program.SupportMailAddress);
            message.ShowDialog();
            // The dialog closes with OK once the mail program returns, whatever the user did
            // there.
            DialogResult = DialogResult.OK;
        }
    }
}
