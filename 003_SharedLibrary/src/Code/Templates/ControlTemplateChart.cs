using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// Look of a chart: a colour gradient or a picture as background and the width of the curve.
    /// </summary>
    [Serializable]
    public class ControlTemplateChart : ControlTemplate
    {
        private bool useColors = true;
        private LinearGradientMode gradientMode = LinearGradientMode.Vertical;
        private Color backColor2 = Color.DarkGray;
        private Image image;
        private string imageDescription = "";
        private int lineWidth = 1;

        public ControlTemplateChart() : base(new Size(200, 200)) { }

        /// <summary>
        /// True draws the background from BackColor to BackColor2, false draws Image.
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

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public string ImageDescription
        {
            get { return imageDescription; }
            set { imageDescription = value; }
        }

        public int LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        public override object Clone()
        {
            ControlTemplateChart t = (ControlTemplateChart)base.Clone();
            t.image = CloneImage(image);
            return t;
        }
    }
}
