/*
 * Provides a Windows Forms control that paints its Image stretched over the whole client area, or
 * clears to BackColor when there is none, and then writes the image's pixel size, or N/A, centred
 * on top in white Arial 8. Setting Image invalidates the control, so the next paint picks up the
 * new picture.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.SCControls
{
    /// <summary>
    /// Wird für die Darstellung des SCObjects verwendet.
    /// </summary>
    public class SCPictureBox : Control
    {
        /// <summary>
        /// These drawing objects are rebuilt on every OnPaint; g holds the current paint call's
        /// Graphics.
        /// </summary>
        Graphics g;
        Brush brush;
        StringFormat drawFormat;

        RectangleF rect;

        Image img;
        private Font font = new Font("Arial", 8);

        /// <summary>
        /// Constructor
        /// </summary>
        public SCPictureBox()
        {
            // User painting, with all painting inside WM_PAINT and optimized double buffering,
            // skips the separate background erase and reduces flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Image Image
        {
            get { return img; }
            set
            {
                img = value;
                this.Invalidate();
            }
        }
        
        /// <summary>
        /// Zeichnet das Bild und beschriftet es mit seiner Größe.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Text is overwritten on every paint, e.g. a 640 by 480 image gives "640x480px",
                // so any Text set from outside is replaced.
                if (Image != null)
                    this.Text = Image.Width + "x" + Image.Height + "px";
                else
                    this.Text = "N/A";

                g = e.Graphics;
                brush = new SolidBrush(Color.White);
                rect = new RectangleF(0, 0, Width, Height);
                drawFormat = new StringFormat();
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Center;
                if (Image != null)
                {
                    // Drawing into rect stretches the image to Width by Height without keeping its
                    // aspect ratio.
                    g.DrawImage(Image, rect);
                }
                else
                {
                    g.Clear(this.BackColor);
                }
                g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
                g.DrawString(Text, font, brush, rect, drawFormat);
            }
            catch (Exception)
            {
                // On any drawing error the surface is cleared to BackColor, which drops both the
                // partial image and the size label.
                g.Clear(this.BackColor);
            }
        }
    }
}
