/*
 * Lets the user pick one control from a project page and returns its id, listing only controls
 * whose type is in a given set. On load the page combo is filled, and if a starting id is known,
 * the page holding that control is selected. Selecting a page fills the list through the combo's
 * change handler, and the matching row is then highlighted. OK or a double-click parses the id
 * from the first column into SelectedID and closes with OK. The OK button is enabled only while a
 * row is selected, and clicking a column header re-sorts the rows by that column's text.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCForms
{
    public class FindObjectDialog : BaseWindow
    {
        /// <summary>
        /// Holds the starting id passed in; after OK with a row selected it holds the id read from
        /// the list. A value of -1 means there is no starting control.
        /// </summary>
        public int SelectedID = -1;
        /// <summary>
        /// Only controls whose ObjectType appears in this list are shown.
        /// </summary>
        List<ObjectType> IncludedTypes;

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ImageList icons16;
        private System.Windows.Forms.ListView objects;
        private SharedLibrary.Controls.ImageCombo page;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader columnHeader3;

        public FindObjectDialog(List<ObjectType> IncludedTypes, int currently_selected_id)
        {
            this.SelectedID = currently_selected_id;
            this.IncludedTypes = IncludedTypes;
            InitializeComponent();
            BCGSoft.Localization.Localizer.ApplyLocale(Program.BcgLocalization);
            Program.HelpProvider.SetHelpKeyword(this, "100056");
            Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
        }

        private void objects_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // A new comparer on each click sorts by the clicked column's text, so ids compare as
            // strings: "10" sorts before "9".
            this.objects.ListViewItemSorter = new ListViewItemComparer(e.Column); 
            this.objects.Sort(); 
        }

        private void page_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadObjectList(page.SelectedIndex);
            // Refreshes the enabled state of OK, because the list was just cleared and refilled.
            objects_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Rebuilds the list for page index p, leaving it empty for -1. Each row holds id, name,
        /// text and RemoteIndex as strings, all with image index 0.
        /// </summary>
        private void LoadObjectList(int p)
        {
            objects.Items.Clear();
            if (p > -1)
            {
                for (int i = 0; i < Program.CurrentProject.Pages[p].Controls.Count; ++i)
                {
                    if (IncludedTypes.Contains(Program.CurrentProject.Pages[p].Controls[i].ObjectType))
                    {
                        objects.Items.Add(new ListViewItem(new string[] { Program.CurrentProject.Pages[p].Controls[i].Id + "",
                    Program.CurrentProject.Pages[p].Controls[i].Name,
                    Program.CurrentProject.Pages[p].Controls[i].Text,
                            Program.CurrentProject.Pages[p].Controls[i].RemoteIndex+""
                }, 0));
                    }
                }
            }
        }

        private void SCObjectFinder_Load(object sender, EventArgs e)
        {
            page.Items.AddRange(Program.CurrentProject.GetAllPagesImageComboItems(false).ToArray());
            if (SelectedID > -1)
            {
                ControlProperties control = Program.CurrentProject.Properties.FindControl(SelectedID);
                if (control != null)
                {
                    int page_id = -1;
                    for (int i = 0; i < Program.CurrentProject.Pages.Count; ++i)
                    {
                        if (Program.CurrentProject.Pages[i].Controls.Contains(control))
                        {
                            page_id = i;
                            break;
                        }
                    }
                    // Setting the index raises page_SelectedIndexChanged, which fills objects
                    // before the loop below searches it. If no page contains the control, page_id
                    // stays -1.
                    page.SelectedIndex = page_id;
                    for (int i = 0; i < objects.Items.Count; ++i)
                    {
                        // Rows are matched by the id text in their first column.
                        if (objects.Items[i].Text.Equals(control.Id + ""))
                        {
                            objects.Items[i].Selected = true;
                            objects.Items[i].EnsureVisible();
                        }
                    }
                }
            }
            // Falls back to the project's active page when no starting id was given or its page
            // was not found.
            if (page.SelectedIndex == -1)
            {
                page.SelectedIndex = Program.CurrentProject.Properties.ActivePageIndex;
                objects_SelectedIndexChanged(null, null);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, OK does nothing and the dialog stays open. A double-click on
            // the list also comes here.
            if (objects.SelectedItems.Count > 0)
            {
                // Column 0 holds the id that LoadObjectList wrote as Id + "", so it parses back to
                // the integer.
                SelectedID = int.Parse(objects.SelectedItems[0].SubItems[0].Text);
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void objects_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = objects.SelectedItems.Count > 0;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindObjectDialog));
            this.icons16 = new System.Windows.Forms.ImageList(this.components);
            this.objects = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.page = new SharedLibrary.Controls.ImageCombo();
            this.label16 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
            this.SuspendLayout();
            // 
            // icons16
            // 
            this.icons16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("icons16.ImageStream")));
            this.icons16.TransparentColor = System.Drawing.Color.Magenta;
            this.icons16.Images.SetKeyName(0, "");
            this.icons16.Images.SetKeyName(1, "");
            this.icons16.Images.SetKeyName(2, "");
            this.icons16.Images.SetKeyName(3, "");
            this.icons16.Images.SetKeyName(4, "");
            this.icons16.Images.SetKeyName(5, "");
            this.icons16.Images.SetKeyName(6, "");
            this.icons16.Images.SetKeyName(7, "");
            this.icons16.Images.SetKeyName(8, "");
            this.icons16.Images.SetKeyName(9, "");
            this.icons16.Images.SetKeyName(10, "");
            this.icons16.Images.SetKeyName(11, "");
            this.icons16.Images.SetKeyName(12, "");
            this.icons16.Images.SetKeyName(13, "");
            this.icons16.Images.SetKeyName(14, "");
            this.icons16.Images.SetKeyName(15, "");
            this.icons16.Images.SetKeyName(16, "");
            this.icons16.Images.SetKeyName(17, "");
            this.icons16.Images.SetKeyName(18, "");
            this.icons16.Images.SetKeyName(19, "");
            this.icons16.Images.SetKeyName(20, "");
            this.icons16.Images.SetKeyName(21, "");
            this.icons16.Images.SetKeyName(22, "");
            this.icons16.Images.SetKeyName(23, "");
            this.icons16.Images.SetKeyName(24, "");
            this.icons16.Images.SetKeyName(25, "");
            this.icons16.Images.SetKeyName(26, "");
            this.icons16.Images.SetKeyName(27, "");
            this.icons16.Images.SetKeyName(28, "");
            this.icons16.Images.SetKeyName(29, "");
            this.icons16.Images.SetKeyName(30, "");
            this.icons16.Images.SetKeyName(31, "");
            this.icons16.Images.SetKeyName(32, "");
            this.icons16.Images.SetKeyName(33, "");
            this.icons16.Images.SetKeyName(34, "");
            this.icons16.Images.SetKeyName(35, "");
            this.icons16.Images.SetKeyName(36, "");
            this.icons16.Images.SetKeyName(37, "");
            this.icons16.Images.SetKeyName(38, "");
            this.icons16.Images.SetKeyName(39, "");
            this.icons16.Images.SetKeyName(40, "");
            this.icons16.Images.SetKeyName(41, "");
            this.icons16.Images.SetKeyName(42, "");
            this.icons16.Images.SetKeyName(43, "");
            this.icons16.Images.SetKeyName(44, "");
            this.icons16.Images.SetKeyName(45, "");
            this.icons16.Images.SetKeyName(46, "");
            this.icons16.Images.SetKeyName(47, "");
            this.icons16.Images.SetKeyName(48, "");
            this.icons16.Images.SetKeyName(49, "");
            this.icons16.Images.SetKeyName(50, "");
            this.icons16.Images.SetKeyName(51, "");
            this.icons16.Images.SetKeyName(52, "");
            this.icons16.Images.SetKeyName(53, "list.bmp");
            this.icons16.Images.SetKeyName(54, "");
            this.icons16.Images.SetKeyName(55, "");
            this.icons16.Images.SetKeyName(56, "");
            this.icons16.Images.SetKeyName(57, "");
            this.icons16.Images.SetKeyName(58, "");
            this.icons16.Images.SetKeyName(59, "");
            this.icons16.Images.SetKeyName(60, "");
            this.icons16.Images.SetKeyName(61, "");
            this.icons16.Images.SetKeyName(62, "");
            this.icons16.Images.SetKeyName(63, "");
            this.icons16.Images.SetKeyName(64, "");
            this.icons16.Images.SetKeyName(65, "");
            this.icons16.Images.SetKeyName(66, "");
            this.icons16.Images.SetKeyName(67, "");
            this.icons16.Images.SetKeyName(68, "");
            this.icons16.Images.SetKeyName(69, "");
            this.icons16.Images.SetKeyName(70, "");
            this.icons16.Images.SetKeyName(71, "");
            this.icons16.Images.SetKeyName(72, "");
            this.icons16.Images.SetKeyName(73, "");
            this.icons16.Images.SetKeyName(74, "");
            this.icons16.Images.SetKeyName(75, "");
            this.icons16.Images.SetKeyName(76, "");
            this.icons16.Images.SetKeyName(77, "");
            this.icons16.Images.SetKeyName(78, "");
            this.icons16.Images.SetKeyName(79, "");
            this.icons16.Images.SetKeyName(80, "");
            this.icons16.Images.SetKeyName(81, "");
            this.icons16.Images.SetKeyName(82, "");
            this.icons16.Images.SetKeyName(83, "");
            this.icons16.Images.SetKeyName(84, "");
            this.icons16.Images.SetKeyName(85, "");
            this.icons16.Images.SetKeyName(86, "");
            this.icons16.Images.SetKeyName(87, "logic.bmp");
            this.icons16.Images.SetKeyName(88, "");
            this.icons16.Images.SetKeyName(89, "");
            this.icons16.Images.SetKeyName(90, "webbrowser.bmp");
            this.icons16.Images.SetKeyName(91, "timeline.bmp");
            this.icons16.Images.SetKeyName(92, "");
            this.icons16.Images.SetKeyName(93, "");
            this.icons16.Images.SetKeyName(94, "");
            this.icons16.Images.SetKeyName(95, "");
            this.icons16.Images.SetKeyName(96, "");
            this.icons16.Images.SetKeyName(97, "");
            this.icons16.Images.SetKeyName(98, "");
            // 
            // objects
            // 
            this.objects.AccessibleDescription = null;
            this.objects.AccessibleName = null;
            resources.ApplyResources(this.objects, "objects");
            this.objects.BackgroundImage = null;
            this.objects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader1,
            this.columnHeader5,
            this.columnHeader3});
            this.objects.Font = null;
            this.objects.FullRowSelect = true;
            this.objects.HideSelection = false;
            this.objects.MultiSelect = false;
            this.objects.Name = "objects";
            this.objects.ShowGroups = false;
            this.objects.SmallImageList = this.icons16;
            this.objects.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.objects.UseCompatibleStateImageBehavior = false;
            this.objects.View = System.Windows.Forms.View.Details;
            this.objects.SelectedIndexChanged += new System.EventHandler(this.objects_SelectedIndexChanged);
            this.objects.DoubleClick += new System.EventHandler(this.btnOK_Click);
            this.objects.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.objects_ColumnClick);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // page
            // 
            this.page.AccessibleDescription = null;
            this.page.AccessibleName = null;
            resources.ApplyResources(this.page, "page");
            this.page.BackgroundImage = null;
            this.page.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.page.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.page.Font = null;
            this.page.FormattingEnabled = true;
            this.page.ImageList = this.icons16;
            this.page.Name = "page";
            this.page.SelectedIndexChanged += new System.EventHandler(this.page_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AccessibleDescription = null;
            this.label16.AccessibleName = null;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Font = null;
            this.label16.Name = "label16";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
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
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // FindObjectDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.page);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.objects);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.Name = "FindObjectDialog";
            this.Load += new System.EventHandler(this.SCObjectFinder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    // Implements the manual sorting of items by column.
    class ListViewItemComparer : IComparer
    {
        private int col;

        public ListViewItemComparer()
        {
            col = 0;
        }

        public ListViewItemComparer(int column)
        {
            col = column;
        }

        public int Compare(object x, object y)
        {
            // Compares the texts of sub-item col of the two ListViewItems with String.Compare,
            // which is culture-sensitive.
            return String.Compare(((ListViewItem)x).SubItems[col].Text,((ListViewItem)y).SubItems[col].Text);
        }
    }
}
