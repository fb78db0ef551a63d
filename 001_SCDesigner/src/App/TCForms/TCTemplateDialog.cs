using System;
using System.Drawing;
using System.Windows.Forms;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Name, author and description of an element template: empty for a new template of an
    /// element kind, filled for editing an existing one. OK needs a name.
    /// </summary>
    public class TCTemplateDialog : BaseWindow
    {
        private TextBox txtName;
        private TextBox txtAuthor;
        private TextBox txtDescription;
        private Button btnOK;

        /// <summary>
        /// A new template starts with an empty name, so OK starts disabled, and with the Windows
        /// user name as author.
        /// </summary>
        public TCTemplateDialog(ObjectType type)
            : this("", Environment.UserName, "")
        {
            Text = "New template (" + type + ")";
        }

        public TCTemplateDialog(string name, string author, string description)
        {
            txtName = SimpleDialogLayout.TextBox(name, 100, 12, 260);
            txtAuthor = SimpleDialogLayout.TextBox(author, 100, 40, 260);
            txtDescription = SimpleDialogLayout.TextBox(description, 100, 68, 260);
            txtDescription.Multiline = true;
            txtDescription.Height = 80;
            btnOK = SimpleDialogLayout.Button("OK", 174, 160, DialogResult.OK);
            Button btnCancel = SimpleDialogLayout.Button("Cancel", 270, 160, DialogResult.Cancel);
            // OK is enabled only while the name holds more than whitespace. The next line sets the
            // state for the text that was given before this handler existed.
            txtName.TextChanged += delegate { btnOK.Enabled = txtName.Text.Trim() != ""; };
            btnOK.Enabled = txtName.Text.Trim() != "";
            SimpleDialogLayout.Finish(this, "Template", new Size(374, 197), btnOK, btnCancel,
                SimpleDialogLayout.Label("Name", 12, 15), txtName, SimpleDialogLayout.Label("Author", 12, 43), txtAuthor,
                SimpleDialogLayout.Label("Description", 12, 71), txtDescription, btnOK, btnCancel);
        }

        public string TemplateName
        {
            // Trimmed like the OK check; author and description are returned as typed.
            get { return txtName.Text.Trim(); }
        }

        public string TemplateAuthor
        {
            get { return txtAuthor.Text; }
        }

        public string TemplateDescription
        {
            get { return txtDescription.Text; }
        }
    }
}
