using System;
using System.Drawing;

namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// Look of a status bar: its background (BackColor to BackColor2, or Background_Image) and the
    /// bar that shows the value (ForeColor to ForeColor2, or Foreground_Image).
    /// </summary>
    [Serializable]
    public class ControlTemplateStatusbar : ControlTemplate
    {
        /// <summary>
        /// True by default, so both pictures are ignored until this is cleared.
        /// </summary>
        private bool useColors = true;
        private bool gradientVertical = true;
        private bool foreground_GradientVertical = true;
        private Color backColor2 = Color.DarkGray;
        /// <summary>
        /// The value bar runs from ForeColor (Blue, set in the constructor) to this colour.
        /// </summary>
        private Color foreColor2 = Color.DarkBlue;
        private Color foreground_LineColor = Color.Black;
        private int borderWidth = 1;
        private Image background_Image;
        private Image foreground_Image;
        private string background_ImageDescription = "";
        private string foreground_ImageDescription = "";

        public ControlTemplateStatusbar() : base(new Size(200, 30))
        {
            // A new status bar is 200x30 pixels. The base ForeColor (Black) is replaced here with
            // Blue for the value bar.
            ForeColor = Color.Blue;
        }

        public bool UseColors
        {
            get { return useColors; }
            set { useColors = value; }
        }

        public bool GradientVertical
        {
            get { return gradientVertical; }
            set { gradientVertical = value; }
        }

        public bool Foreground_GradientVertical
        {
            get { return foreground_GradientVertical; }
            set { foreground_GradientVertical = value; }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; }
        }

        public Color ForeColor2
        {
            get { return foreColor2; }
            set { foreColor2 = value; }
        }

        public Color Foreground_LineColor
        {
            get { return foreground_LineColor; }
            set { foreground_LineColor = value; }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; }
        }

        public Image Background_Image
        {
            get { return background_Image; }
            set { background_Image = value; }
        }

        public Image Foreground_Image
        {
            get { return foreground_Image; }
            set { foreground_Image = value; }
        }

        public string Background_ImageDescription
        {
            get { return background_ImageDescription; }
            set { background_ImageDescription = value; }
        }

        public string Foreground_ImageDescription
        {
            get { return foreground_ImageDescription; }
            set { foreground_ImageDescription = value; }
        }

        public override object Clone()
        {
            // Both pictures are copied so the clone shares neither the background nor the bar
            // picture.
            ControlTemplateStatusbar t = (ControlTemplateStatusbar)base.Clone();
            t.background_Image = CloneImage(background_Image);
            t.foreground_Image = CloneImage(foreground_Image);
            return t;
        }
    }
}
