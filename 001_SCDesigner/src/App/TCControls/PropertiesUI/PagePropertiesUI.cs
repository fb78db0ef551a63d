using System;
using System.Drawing;
using System.Windows.Forms;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCControls.PropertiesUI
{
    /// <summary>
    /// Property editor of a page: name, remote index and password. Each edit goes into
    /// Properties and is announced by PropertiesChangedEvent.
    /// </summary>
    public class PagePropertiesUI : UserControl
    {
        public delegate void PropertiesChanged();
        public event PropertiesChanged PropertiesChangedEvent;

        private PageProperties properties;
        private bool updating = false;

        private TextBox txtName;
        private NumericUpDown numericRemoteIndex;
        private TextBox txtPassword;

        public PagePropertiesUI(PageProperties properties)
        {
            InitializeComponent();
            this.Properties = properties;
        }

        public PageProperties Properties
        {
            get { return properties; }
            set
            {
                properties = value;
                // While this is set, value changes made by loading are not reported as user edits.
                updating = true;
                txtName.Text = properties.Name;
                // The value is clamped into 0 to 65535 because NumericUpDown rejects values
                // outside its range.
                numericRemoteIndex.Value = Math.Max(numericRemoteIndex.Minimum, Math.Min(numericRemoteIndex.Maximum, properties.RemoteIndex));
                txtPassword.Text = properties.Password ?? "";
                updating = false;
            }
        }

        private void CallChangedEvent()
        {
            if (!updating && PropertiesChangedEvent != null)
                PropertiesChangedEvent();
        }

        private void txtName_Validated(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            // An empty or unchanged name puts the stored name back and raises nothing. This also
            // makes the second call, after Enter and then leaving the box, do nothing.
            if (name == "" || name == properties.Name)
            {
                txtName.Text = properties.Name;
                return;
            }
            // The box then shows the name as returned by CreateDistinctPageName.
            properties.Name = Program.CurrentProject.CreateDistinctPageName(name);
            txtName.Text = properties.Name;
            CallChangedEvent();
        }

        private void numericRemoteIndex_ValueChanged(object sender, EventArgs e)
        {
            if (updating)
                return;
            properties.RemoteIndex = (int)numericRemoteIndex.Value;
            CallChangedEvent();
        }

        private void txtPassword_Validated(object sender, EventArgs e)
        {
            // A null password counts as empty, so leaving an empty box changes nothing.
            if (txtPassword.Text != (properties.Password ?? ""))
            {
                properties.Password = txtPassword.Text;
                CallChangedEvent();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            txtName = new TextBox();
            txtName.Location = new Point(100, 6);
            txtName.Width = 130;
            txtName.Validated += new EventHandler(txtName_Validated);
            txtName.KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) txtName_Validated(s, e); };
            numericRemoteIndex = new NumericUpDown();
            numericRemoteIndex.Location = new Point(100, 34);
            numericRemoteIndex.Width = 80;
            numericRemoteIndex.Maximum = 65535;
            numericRemoteIndex.ValueChanged += new EventHandler(numericRemoteIndex_ValueChanged);
            txtPassword = new TextBox();
            txtPassword.Location = new Point(100, 62);
            txtPassword.Width = 130;
            txtPassword.Validated += new EventHandler(txtPassword_Validated);
            this.Controls.AddRange(new Control[] { TCForms.SimpleDialogLayout.Label("Name", 6, 9), txtName, TCForms.SimpleDialogLayout.Label("Remote index", 6, 37), numericRemoteIndex,
                TCForms.SimpleDialogLayout.Label("Password", 6, 65), txtPassword });
            this.BackColor = Color.Transparent;
            this.Size = new Size(240, 92);
            this.Name = "PagePropertiesUI";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
