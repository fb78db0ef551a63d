using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms
{
	/// <summary>
	/// SCPictureBox is a lightweight picture box which draws its image stretched and shows the image size as text.
	/// </summary>
	public class SCPictureBox : Control
	{
		private System.Drawing.Graphics g;
		private System.Drawing.Brush brush;
		private System.Drawing.StringFormat drawFormat;
        private System.Drawing.RectangleF rect;
        private System.Drawing.Font font = new Font("Arial", 8);
		private System.Drawing.Image img = null;

        public SCPictureBox()
		{
			// User painting with double buffering; OnPaint must draw the whole client area itself.
			SetStyle(ControlStyles.AllPaintingInWmPaint	|
				ControlStyles.UserPaint					|
				ControlStyles.OptimizedDoubleBuffer, true);
		}

		public Image Image
		{
			get { return img; }
			set { img = value; Invalidate();}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
            try
            {
                // This sets the control's Text on every paint, so any Text set from outside is
                // replaced by the pixel size or "N/A".
                if (Image != null)
                    this.Text = Image.Width + "x"+Image.Height+"px";
                else	//display a warning if no picture is attached
                    this.Text = "N/A"; 

				g = e.Graphics;

				// A new brush and StringFormat are created on each paint and are never disposed.
				brush= new SolidBrush(System.Drawing.Color.White);
				rect = new RectangleF(0,0,Width,Height);
				drawFormat = new StringFormat();
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Center;

                if (Image != null)
                {
					// The image is stretched to the full client rectangle, so the aspect ratio is
					// not kept, while the text still shows the image's real pixel size.
					g.DrawImage(Image,rect);
                }
				else
				{
					g.Clear(BackColor);
				}
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
				g.DrawString(this.Text, font,brush, rect, drawFormat);
			}
			catch(Exception ex)
			{
				// Any drawing failure leaves a blank control in the back colour. The paint's own
				// Graphics is used here, as g may not be assigned yet or may hold an earlier
				// paint's Graphics.
				e.Graphics.Clear(BackColor);
			}
		}
	}
}
