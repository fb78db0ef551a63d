using System;
using System.Drawing;

namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// Look of an on-screen keyboard: the key colours in normal, mouse-over and pressed state
    /// (each a centre and an edge colour).
    /// </summary>
    [Serializable]
    public class ControlTemplateKeyboard : ControlTemplate
    {
        private Color backColor2 = Color.DarkGray;
        private Color over_BackColor = Color.LightGray;
        private Color over_BackColor2 = Color.Gray;
        private Color down_BackColor = Color.DimGray;
        private Color down_BackColor2 = Color.Gray;

        /// <summary>
        /// A new keyboard is 300x150 pixels.
        /// </summary>
        public ControlTemplateKeyboard() : base(new Size(300, 150)) { }

        /// <summary>
        /// Without pictures the base Clone already gives a full copy: the colours are value types,
        /// and the base clones the font.
        /// </summary>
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
    }
}
