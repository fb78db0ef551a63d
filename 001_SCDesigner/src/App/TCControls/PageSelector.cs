using System;
using System.Drawing;
using System.Windows.Forms;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Pane of page previews in a flow panel (Controls[0]), one per page in page order. A click
    /// selects a page (ItemClicked), a double click asks for its large preview (ItemDoubleClicked).
    /// </summary>
    public class PageSelector : UserControl
    {
        public delegate void Clicked(int index);
        public delegate void DoubleClicked(int index);
        public event Clicked ItemClicked;
        public event DoubleClicked ItemDoubleClicked;

        private FlowLayoutPanel flowLayoutPanel;

        public PageSelector()
        {
            this.flowLayoutPanel = new FlowLayoutPanel();
            this.flowLayoutPanel.Dock = DockStyle.Fill;
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.BackColor = Color.Transparent;
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.Controls.Add(this.flowLayoutPanel);
            this.BackColor = Color.Transparent;
        }

        /// <summary>Number of page previews.</summary>
        public int Count
        {
            get { return flowLayoutPanel.Controls.Count; }
        }

        /// <summary>
        /// Pair this with EndUpdate around adding many previews, so the panel lays out once.
        /// </summary>
        public void BeginUpdate()
        {
            flowLayoutPanel.SuspendLayout();
        }

        public void EndUpdate()
        {
            flowLayoutPanel.ResumeLayout(true);
        }

        public void Clear()
        {
            // Controls.Clear would remove the previews without disposing them, so each one is
            // disposed after it leaves the panel.
            while (flowLayoutPanel.Controls.Count > 0)
            {
                Control c = flowLayoutPanel.Controls[0];
                flowLayoutPanel.Controls.RemoveAt(0);
                c.Dispose();
            }
        }

        public void AddPagePreview(PagePreview pagePreview)
        {
            // The position in the panel is the page index that the events report.
            flowLayoutPanel.Controls.Add(pagePreview);
            pagePreview.Click += new EventHandler(pagePreview_Click);
            pagePreview.DoubleClick += new EventHandler(pagePreview_DoubleClick);
        }

        /// <summary>Marks the preview at index as the selected one.</summary>
        public void SelectPageView(int index)
        {
            // An index outside the range, such as -1, clears every mark.
            for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
            {
                ((PagePreview)flowLayoutPanel.Controls[i]).Selected = (i == index);
            }
        }

        public void UpdatePagePreviewAt(int index, string name, Image image)
        {
            if (index >= 0 && index < flowLayoutPanel.Controls.Count)
            {
                PagePreview p = (PagePreview)flowLayoutPanel.Controls[index];
                p.Image = image;
                p.Text = name;
            }
        }

        /// <summary>
        /// Draws the preview of every page of the current project anew (after a change that may
        /// touch all pages, such as the page template or the resolution).
        /// </summary>
        public void UpdateAllPageImages()
        {
            if (Program.CurrentProject == null)
                return;
            ProjectProperties project = Program.CurrentProject.Properties;
            Size resolution = project.Resolution;
            // The preview fits 140 wide or 105 high and keeps the aspect ratio, using integer
            // division. 1024x768 gives 140x105, and 768x1024 gives 78x105. Both sides of the
            // resolution must be above zero.
            Size imgSize;
            if (resolution.Width > resolution.Height)
                imgSize = new Size(140, 140 * resolution.Height / resolution.Width);
            else
                imgSize = new Size(105 * resolution.Width / resolution.Height, 105);

            // The loop is bounded by both counts, so a panel and a page list of different lengths
            // do not throw.
            for (int i = 0; i < flowLayoutPanel.Controls.Count && i < Program.CurrentProject.Pages.Count; i++)
            {
                PageProperties page = Program.CurrentProject.Pages[i];
                PagePreview preview = (PagePreview)flowLayoutPanel.Controls[i];
                preview.Image = page.GeneratePreviewImage(imgSize, true, true, project.NoImageOperation, project.DefaultImage, project.DefaultImageText);
                // The extra 10 px leaves 5 px on either side of the picture. The extra 25 px
                // covers the top margin and the name.
                preview.Size = new Size(imgSize.Width + 10, imgSize.Height + 25);
                preview.Text = page.Name;
            }
        }

        private void pagePreview_Click(object sender, EventArgs e)
        {
            // IndexOf gives -1 if the sender is no longer in the panel. Then all marks are cleared
            // and -1 is passed on.
            int index = flowLayoutPanel.Controls.IndexOf((Control)sender);
            SelectPageView(index);
            if (ItemClicked != null)
                ItemClicked(index);
        }

        private void pagePreview_DoubleClick(object sender, EventArgs e)
        {
            int index = flowLayoutPanel.Controls.IndexOf((Control)sender);
            if (ItemDoubleClicked != null)
                ItemDoubleClicked(index);
        }
    }
}
