using System;
using System.Drawing;
using System.Windows.Forms;

namespace SCDesigner.App.TCControls
{
    /// <summary>
    /// Colour field of the design editors: shows Color and lets the user pick another one with a
    /// click. With UseTransparency the picked colour gets the alpha value Transparency.
    /// </summary>
    public class ColorPanel : Panel
    {
        public delegate void ColorCh();
        /// <summary>Raised when Color changes, by a pick or by the program.</summary>
        public event ColorCh ColorChanged;

        private Color color = Color.White;
        private int transparency = 255;
        private bool useTransparency = false;

        public ColorPanel()
        {
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Cursor = Cursors.Hand;
            this.BackColor = color;
        }

        public Color Color
        {
            get { return color; }
            set
            {
                if (color != value)
                {
                    color = value;
                    this.BackColor = Color.FromArgb(255, color);
                    Invalidate();
                    if (ColorChanged != null)
                        ColorChanged();
                }
            }
        }

        /// <summary>Alpha value (0..255) given to picked colours when UseTransparency is set.</summary>
        public int Transparency
        {
            get { return transparency; }
            set { transparency = Math.Max(0, Math.Min(255, value)); }
        }

        public bool UseTransparency
        {
            get { return useTransparency; }
            set { useTransparency = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.FullOpen = true;
                dlg.Color = Color.FromArgb(255, color);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.Color = useTransparency ? Color.FromArgb(transparency, dlg.Color) : dlg.Color;
                }
            }
        }
    }
}
