using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// Look of a button in its normal, mouse-over (Over_) and pressed (Down_) state: colour
    /// gradients or pictures, text placement and border.
    /// </summary>
    [Serializable]
    public class ControlTemplateButton : ControlTemplate
    {
        /// <summary>
        /// True by default, so a new button template draws gradients and ignores the three pictures
        /// until this is cleared.
        /// </summary>
        private bool useColors = true;
        private bool useTiledImages;
        private StringAlignment alignmentHorizontal = StringAlignment.Center;
        private StringAlignment alignmentVertical = StringAlignment.Center;
        private int borderWidth = 1;
        /// <summary>
        /// End colour of the normal gradient that starts at the inherited BackColor. The Over_ and
        /// Down_ pairs work the same way.
        /// </summary>
        private Color backColor2 = Color.DarkGray;
        private Color over_BackColor = Color.LightGray;
        private Color over_BackColor2 = Color.Gray;
        private Color down_BackColor = Color.DimGray;
        private Color down_BackColor2 = Color.Gray;
        private LinearGradientMode gradientMode = LinearGradientMode.Vertical;
        private LinearGradientMode over_GradientMode = LinearGradientMode.Vertical;
        private LinearGradientMode down_GradientMode = LinearGradientMode.Vertical;
        private Image image;
        private Image over_Image;
        private Image down_Image;
        private string imageDescription = "";
        private string over_ImageDescription = "";
        private string down_ImageDescription = "";

        /// <summary>
        /// A new button made from this template is 100x50 pixels.
        /// </summary>
        public ControlTemplateButton() : base(new Size(100, 50)) { }

        /// <summary>
        /// True draws colour gradients, false the pictures.
        /// </summary>
        public bool UseColors
        {
            get { return useColors; }
            set { useColors = value; }
        }

        /// <summary>
        /// True repeats the pictures over the button instead of stretching them.
        /// </summary>
        public bool UseTiledImages
        {
            get { return useTiledImages; }
            set { useTiledImages = value; }
        }

        public StringAlignment AlignmentHorizontal
        {
            get { return alignmentHorizontal; }
            set { alignmentHorizontal = value; }
        }

        public StringAlignment AlignmentVertical
        {
            get { return alignmentVertical; }
            set { alignmentVertical = value; }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; }
        }

        public Color Over_BackColor
        {
            get { return over_BackColor; }
            set { over_BackColor = value; }
        }

        public Color Over_BackColor2
        {
            get { return over_BackColor2; }
            set { over_BackColor2 = value; }
        }

        public Color Down_BackColor
        {
            get { return down_BackColor; }
            set { down_BackColor = value; }
        }

        public Color Down_BackColor2
        {
            get { return down_BackColor2; }
            set { down_BackColor2 = value; }
        }

        public LinearGradientMode GradientMode
        {
            get { return gradientMode; }
            set { gradientMode = value; }
        }

        public LinearGradientMode Over_GradientMode
        {
            get { return over_GradientMode; }
            set { over_GradientMode = value; }
        }

        public LinearGradientMode Down_GradientMode
        {
            get { return down_GradientMode; }
            set { down_GradientMode = value; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public Image Over_Image
        {
            get { return over_Image; }
            set { over_Image = value; }
        }

        public Image Down_Image
        {
            get { return down_Image; }
            set { down_Image = value; }
        }

        public string ImageDescription
        {
            get { return imageDescription; }
            set { imageDescription = value; }
        }

        public string Over_ImageDescription
        {
            get { return over_ImageDescription; }
            set { over_ImageDescription = value; }
        }

        public string Down_ImageDescription
        {
            get { return down_ImageDescription; }
            set { down_ImageDescription = value; }
        }

        public override object Clone()
        {
            // base.Clone leaves the three pictures shared with this template. Each is replaced by
            // its own copy here, so disposing one template's pictures leaves the other's intact.
            // Description strings stay shared, which is harmless because strings are immutable.
            ControlTemplateButton t = (ControlTemplateButton)base.Clone();
            t.image = CloneImage(image);
            t.over_Image = CloneImage(over_Image);
            t.down_Image = CloneImage(down_Image);
            return t;
        }
    }
}
