using System;
using System.Drawing;
using System.Windows.Forms;

using SCDesigner.App.AppCode;
using SharedLibrary.Components;

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Start-up choice of the main window: new project, open a project, one of the recent
    /// projects or the project wizard. Action (and RecentProjectFilename for a recent project)
    /// is set together with DialogResult.OK; closing the window returns Cancel.
    /// </summary>
    public class TCStartupSelectDialog : BaseWindow
    {
        /// <summary>
        /// Read it only after DialogResult.OK; closing the window never sets it.
        /// </summary>
        public StartupAction Action;

        /// <summary>
        /// The project chosen in the list of recent projects.
        /// </summary>
        public string RecentProjectFilename = "";

        private Button btnNew;
        private Button btnWizard;
        private Button btnOpen;
        private Button btnRecent;
        private Label lblRecent;
        private ListBox listRecent;

        public TCStartupSelectDialog()
        {
            InitializeComponent();

            // newest entries stand at the end of the MRU list
            for (int i = Program.Settings.MRU.Count - 1; i >= 0; i--)
            {
                listRecent.Items.Add(Program.Settings.MRU[i]);
            }
            // Preselects the newest project, so the recent tile works without a click in the list.
            if (listRecent.Items.Count > 0)
            {
                listRecent.SelectedIndex = 0;
            }
            // With no recent projects the tile stays disabled.
            btnRecent.Enabled = listRecent.Items.Count > 0;

            // Only the design "Carbon" gets the darker background; every other value gets the gray
            // one.
            if (Program.Settings.Design == "Carbon")
            {
                this.BackColor = System.Drawing.Color.FromArgb(57, 63, 77);
            }
            else
            {
                this.BackColor = System.Drawing.Color.FromArgb(114, 115, 119);
            }
        }

        /// <summary>
        /// Action is set before DialogResult. On a modal form, setting DialogResult closes it, so
        /// the caller finds both after ShowDialog.
        /// </summary>
        private void Choose(StartupAction action)
        {
            this.Action = action;
            this.DialogResult = DialogResult.OK;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            Choose(StartupAction.NewProject);
        }

        private void btnWizard_Click(object sender, EventArgs e)
        {
            Choose(StartupAction.ProjectWizard);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            Choose(StartupAction.OpenProject);
        }

        private void btnRecent_Click(object sender, EventArgs e)
        {
            // A double-click reaches here too, even on an empty list. So the selection is checked
            // rather than the tile's Enabled state.
            if (listRecent.SelectedItem != null)
            {
                RecentProjectFilename = (string)listRecent.SelectedItem;
                Choose(StartupAction.RecentProject);
            }
        }

        private void listRecent_DoubleClick(object sender, EventArgs e)
        {
            btnRecent_Click(sender, e);
        }

        /// <summary>
        /// Tiles are 300 x 44 at x 12. Tops 12, 62 and 112 leave 6 px between them, and the client
        /// width 324 is 12 + 300 + 12.
        /// </summary>
        private Button CreateTile(string text, Image image, int top, EventHandler click)
        {
            Button b = new Button();
            b.FlatStyle = FlatStyle.Flat;
            b.ForeColor = Color.White;
            b.Image = image;
            b.ImageAlign = ContentAlignment.MiddleLeft;
            b.TextAlign = ContentAlignment.MiddleLeft;
            b.TextImageRelation = TextImageRelation.ImageBeforeText;
            b.Text = text;
            b.Location = new Point(12, top);
            b.Size = new Size(300, 44);
            b.Click += click;
            return b;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.btnNew = CreateTile(RM.GetString("NEW_PROJECT"), global::SCDesigner.Properties.Resources.window_new, 12, new EventHandler(btnNew_Click));
            this.btnWizard = CreateTile("Project wizard ...", global::SCDesigner.Properties.Resources.magic_wand1, 62, new EventHandler(btnWizard_Click));
            this.btnOpen = CreateTile(RM.GetString("OPEN") + " ...", global::SCDesigner.Properties.Resources.folder1, 112, new EventHandler(btnOpen_Click));

            this.lblRecent = new Label();
            this.lblRecent.AutoSize = true;
            this.lblRecent.ForeColor = Color.White;
            this.lblRecent.Location = new Point(12, 168);
            this.lblRecent.Text = "Recent projects";

            this.listRecent = new ListBox();
            this.listRecent.Location = new Point(12, 188);
            this.listRecent.Size = new Size(300, 95);
            this.listRecent.HorizontalScrollbar = true;
            this.listRecent.DoubleClick += new EventHandler(listRecent_DoubleClick);

            this.btnRecent = CreateTile(RM.GetString("OPEN"), global::SCDesigner.Properties.Resources.folder1, 290, new EventHandler(btnRecent_Click));

            this.ClientSize = new Size(324, 346);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnWizard);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.lblRecent);
            this.Controls.Add(this.listRecent);
            this.Controls.Add(this.btnRecent);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "TCStartupSelectDialog";
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
