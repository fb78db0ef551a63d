using System;
using System.Drawing;
using System.Windows.Forms;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// One entry of the template selector: the picture of an element drawn with the template,
    /// and the template's name under it. It is also the data of a drag onto a page.
    /// </summary>
    public class TemplatePreview : Control
    {
        /// <summary>Size of the picture inside the entry.</summary>
        public static readonly Size IMAGE_SIZE = new Size(80, 40);

        private ObjectType type;
        private Image image;
        private bool selected = false;

        public TemplatePreview(ObjectType type)
        {
            this.type = type;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.Transparent;
            this.ForeColor = Color.White;
            this.Size = new Size(IMAGE_SIZE.Width + 10, IMAGE_SIZE.Height + 25);
            this.Margin = new Padding(3);
        }

        /// <summary>Kind of element the template is for.</summary>
        public ObjectType Type
        {
            get { return type; }
        }

        /// <summary>The size an element gets for its picture in the selector.</summary>
        public Size ImageSize
        {
            get { return IMAGE_SIZE; }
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
                using (SolidBrush b = new SolidBrush(Color.FromArgb(90, Color.LightSkyBlue)))
                    e.Graphics.FillRectangle(b, 0, 0, Width - 1, Height - 1);
                e.Graphics.DrawRectangle(Pens.LightSkyBlue, 0, 0, Width - 1, Height - 1);
            }
            if (image != null)
                e.Graphics.DrawImage(image, (Width - IMAGE_SIZE.Width) / 2, 5, IMAGE_SIZE.Width, IMAGE_SIZE.Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, IMAGE_SIZE.Height + 5, Width, Height - IMAGE_SIZE.Height - 5),
                ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
