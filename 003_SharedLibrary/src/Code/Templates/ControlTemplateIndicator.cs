using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// Look of an indicator lamp in its on state (BackColor, BackColor2, LineColor, Image) and its
    /// off state (the Off_ settings).
    /// </summary>
    [Serializable]
    public class ControlTemplateIndicator : ControlTemplate
    {
        /// <summary>
        /// True by default, so Image and Off_Image are not drawn until this is cleared.
        /// </summary>
        private bool useColors = true;
        private LinearGradientMode gradientMode = LinearGradientMode.Vertical;
        private LinearGradientMode off_GradientMode = LinearGradientMode.Vertical;
        /// <summary>
        /// Green ends the on gradient that starts at Lime (set in the constructor). The off state
        /// runs from Gray to DimGray.
        /// </summary>
        private Color backColor2 = Color.Green;
        private Color off_BackColor = Color.Gray;
        private Color off_BackColor2 = Color.DimGray;
        private Color off_LineColor = Color.Black;
        private int borderWidth = 1;
        private Image image;
        private Image off_Image;
        private string imageDescription = "";
        private string off_ImageDescription = "";

        /// <summary>
        /// A new indicator is a 40x40 ellipse, lime when on.
        /// </summary>
        public ControlTemplateIndicator() : base(new Size(40, 40))
        {
            BackColor = Color.Lime;
            Shape = ObjectShape.Ellipse;
        }

        /// <summary>
        /// True draws colour gradients, false draws Image and Off_Image.
        /// </summary>
        public bool UseColors
        {
            get { return useColors; }
            set { useColors = value; }
        }

        public LinearGradientMode GradientMode
        {
            get { return gradientMode; }
            set { gradientMode = value; }
        }

        public LinearGradientMode Off_GradientMode
        {
            get { return off_GradientMode; }
            set { off_GradientMode = value; }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; }
        }

        public Color Off_BackColor
        {
            get { return off_BackColor; }
            set { off_BackColor = value; }
        }

        public Color Off_BackColor2
        {
            get { return off_BackColor2; }
            set { off_BackColor2 = value; }
        }

        public Color Off_LineColor
        {
            get { return off_LineColor; }
            set { off_LineColor = value; }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public Image Off_Image
        {
            get { return off_Image; }
            set { off_Image = value; }
        }

        public string ImageDescription
        {
            get { return imageDescription; }
            set { imageDescription = value; }
        }

        public string Off_ImageDescription
        {
            get { return off_ImageDescription; }
            set { off_ImageDescription = value; }
        }

        public override object Clone()
        {
            // Both the on and off pictures are copied, so the clone shares neither.
            ControlTemplateIndicator t = (ControlTemplateIndicator)base.Clone();
            t.image = CloneImage(image);
            t.off_Image = CloneImage(off_Image);
            return t;
        }
    }
}
