using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// Look of a page element: colours, font, outline and the size a new element gets. Each kind
    /// of element has its own template class with the settings only it draws.
    /// </summary>
    [Serializable]
    public abstract class ControlTemplate : ICloneable
    {
        private string name = "";
        private string description = "";
        private string author = "";
        private Size size;
        private Color backColor = Color.Gray;
        private Color foreColor = Color.Black;
        private Color lineColor = Color.Black;
        private Font font = Control.DefaultFont;
        private ObjectShape shape = ObjectShape.Rectangle;
        private int cornerRadius = 10;
        private short shineIntensity;

        protected ControlTemplate(Size size)
        {
            this.size = size;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        /// <summary>
        /// Size of a new element made from this template.
        /// </summary>
        public Size Size
        {
            get { return size; }
            set { size = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public ObjectShape Shape
        {
            get { return shape; }
            set { shape = value; }
        }

        /// <summary>
        /// Radius in pixels of the corners of a RoundedRectangle.
        /// </summary>
        public int CornerRadius
        {
            get { return cornerRadius; }
            set { cornerRadius = value; }
        }

        /// <summary>
        /// Strength of the highlight drawn over a button, 0 for none.
        /// </summary>
        public short ShineIntensity
        {
            get { return shineIntensity; }
            set { shineIntensity = value; }
        }

        /// <summary>
        /// A copy with its own font and pictures.
        /// </summary>
        public virtual object Clone()
        {
            ControlTemplate t = (ControlTemplate)this.MemberwiseClone();
            if (font != null)
                t.font = (Font)font.Clone();
            return t;
        }

        /// <summary>
        /// Reads a single template file (.tte, BinaryFormatter); null when the file holds no
        /// template or cannot be read.
        /// </summary>
        public static ControlTemplate Deserialize(string fileName)
        {
            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    return new BinaryFormatter { Binder = new Helper.ProjectSerializationBinder() }.Deserialize(stream) as ControlTemplate;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A copy of a picture for a cloned template, or null.
        /// </summary>
        protected static Image CloneImage(Image image)
        {
            return image == null ? null : (Image)image.Clone();
        }
    }
}
