using System;
using System.Drawing;
using System.Windows.Forms;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// One entry of the page selector: the preview picture of a page and its name under it.
    /// </summary>
    public class PagePreview : Control
    {
        private Image image;
        private bool selected = false;

        public PagePreview()
        {
            // SupportsTransparentBackColor must be set before BackColor becomes Transparent, which
            // WinForms refuses otherwise. ResizeRedraw is needed because the drawing is centred on
            // Width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.White;
            this.Margin = new Padding(3);
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (selected)
            {
                // Width - 1 and Height - 1 are used because DrawRectangle covers one pixel more
                // than its size, which keeps the frame inside the control.
                using (SolidBrush b = new SolidBrush(Color.FromArgb(90, Color.LightSkyBlue)))
                    e.Graphics.FillRectangle(b, 0, 0, Width - 1, Height - 1);
                e.Graphics.DrawRectangle(Pens.LightSkyBlue, 0, 0, Width - 1, Height - 1);
            }
            if (image != null)
            {
                e.Graphics.DrawImage(image, (Width - image.Width) / 2, 5, image.Width, image.Height);
                e.Graphics.DrawRectangle(Pens.Black, (Width - image.Width) / 2, 5, image.Width - 1, image.Height - 1);
            }
            // The picture starts at 5 and the text goes 2 px below it. A picture 105 high puts the
            // name at 112.
            int textTop = image != null ? image.Height + 7 : 5;
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, textTop, Width, Height - textTop),
                ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
