using System;
using System.Drawing;

namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// Look of a text field: text placement and border.
    /// </summary>
    [Serializable]
    public class ControlTemplateTextfield : ControlTemplate
    {
        private StringAlignment alignmentHorizontal = StringAlignment.Near;
        private StringAlignment alignmentVertical = StringAlignment.Center;
        private int borderWidth;

        /// <summary>
        /// New text fields start at 200 by 30 pixels; the size is handed to the base template.
        /// </summary>
        public ControlTemplateTextfield() : base(new Size(200, 30))
        {
            // Transparent lets the page background show behind the text until a colour is chosen.
            BackColor = Color.Transparent;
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

        /// <summary>
        /// Border width in pixels; 0 draws no border.
        /// </summary>
        public int BorderWidth
        {
            get { return borderWidth; }
            set { borderWidth = value; }
        }
    }
}
