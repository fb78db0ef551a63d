using System;
using System.Drawing;

namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// Look of a fader: the scale (grid and end labels) and the knob in its normal and pressed
    /// state.
    /// </summary>
    [Serializable]
    public class ControlTemplateFader : ControlTemplate
    {
        /// <summary>
        /// The knob defaults to 20x30 pixels, inside the fader's default 200x40.
        /// </summary>
        private Size knobSize = new Size(20, 30);
        private int gridHeight = 5;
        /// <summary>
        /// These texts are written at the two ends of the scale as they stand; they are not
        /// computed from the value.
        /// </summary>
        private string labelMin = "0%";
        private string labelMax = "100%";
        private bool useColors = true;
        private bool gradientVertical = true;
        private bool down_GradientVertical = true;
        private Color knob_BackColor = Color.Gray;
        private Color backColor2 = Color.DimGray;
        private Color down_BackColor = Color.DarkGray;
        private Color down_BackColor2 = Color.Gray;
        private Color borderColor = Color.Black;
        private Color down_BorderColor = Color.Black;
        private Image image;
        private Image down_Image;

        /// <summary>
        /// A new fader is 200x40 pixels, and BackColor is overridden to Transparent in place of the
        /// base Gray.
        /// </summary>
        public ControlTemplateFader() : base(new Size(200, 40))
        {
            // Knob_BackColor (Gray) keeps the knob's own colour apart from this background colour.
            BackColor = Color.Transparent;
        }

        public Size KnobSize
        {
            get { return knobSize; }
            set { knobSize = value; }
        }

        /// <summary>
        /// Length in pixels of the scale marks.
        /// </summary>
        public int GridHeight
        {
            get { return gridHeight; }
            set { gridHeight = value; }
        }

        public string LabelMin
        {
            get { return labelMin; }
            set { labelMin = value; }
        }

        public string LabelMax
        {
            get { return labelMax; }
            set { labelMax = value; }
        }

        /// <summary>
        /// True draws the knob from colours, false from Image and Down_Image.
        /// </summary>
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

        public bool Down_GradientVertical
        {
            get { return down_GradientVertical; }
            set { down_GradientVertical = value; }
        }

        public Color Knob_BackColor
        {
            get { return knob_BackColor; }
            set { knob_BackColor = value; }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; }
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

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public Color Down_BorderColor
        {
            get { return down_BorderColor; }
            set { down_BorderColor = value; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public Image Down_Image
        {
            get { return down_Image; }
            set { down_Image = value; }
        }

        public override object Clone()
        {
            // Both pictures are copied so the clone shares no Image with this template.
            ControlTemplateFader t = (ControlTemplateFader)base.Clone();
            t.image = CloneImage(image);
            t.down_Image = CloneImage(down_Image);
            return t;
        }
    }
}
