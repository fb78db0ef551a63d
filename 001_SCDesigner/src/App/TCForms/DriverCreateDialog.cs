using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Name, author and description of a new user driver. The name becomes the file name of the
    /// driver, so it must be a valid file name not yet used in the drivers folder.
    /// </summary>
    public class DriverCreateDialog : BaseWindow
    {
        private TextBox txtName;
        private TextBox txtAuthor;
        private TextBox txtDescription;
        private Button btnOK;

        public DriverCreateDialog()
        {
            txtName = SimpleDialogLayout.TextBox("", 100, 12, 260);
            txtAuthor = SimpleDialogLayout.TextBox(Environment.UserName, 100, 40, 260);
            txtDescription = SimpleDialogLayout.TextBox("", 100, 68, 260);
            txtDescription.Multiline = true;
            txtDescription.Height = 80;
            // DialogResult.None keeps the dialog open until the checks in btnOK_Click pass.
            btnOK = SimpleDialogLayout.Button("OK", 174, 160, DialogResult.None);
            btnOK.Enabled = false;
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = SimpleDialogLayout.Button("Cancel", 270, 160, DialogResult.Cancel);
            // OK is enabled only for a name that is not blank after trimming.
            txtName.TextChanged += delegate { btnOK.Enabled = txtName.Text.Trim() != ""; };
            SimpleDialogLayout.Finish(this, "New driver", new Size(374, 197), btnOK, btnCancel,
                SimpleDialogLayout.Label("Name", 12, 15), txtName, SimpleDialogLayout.Label("Author", 12, 43), txtAuthor,
                SimpleDialogLayout.Label("Description", 12, 71), txtDescription, btnOK, btnCancel);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The trimmed name must be a usable file name.
            if (DriverName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show(this, "The name contains characters that a file name cannot have.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // "Relay" is checked as Relay.ptd in the drivers folder, so an existing driver is
            // never overwritten.
            if (File.Exists(Path.Combine(Program.Settings.PathDrivers, DriverName + ".ptd")))
            {
                MessageBox.Show(this, "A driver with this name exists.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes the dialog.
            DialogResult = DialogResult.OK;
        }

        public string DriverName
        {
            // Trimmed, so " Relay " becomes "Relay".
            get { return txtName.Text.Trim(); }
        }

        public string Author
        {
            get { return txtAuthor.Text; }
        }

        public string Description
        {
            get { return txtDescription.Text; }
        }
    }
}
