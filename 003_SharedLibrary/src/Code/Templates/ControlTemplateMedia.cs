using System;
using System.Drawing;

namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// Look of a media field: the picture it shows while it has none of its own.
    /// </summary>
    [Serializable]
    public class ControlTemplateMedia : ControlTemplate
    {
        private Image defaultImage;

        public ControlTemplateMedia() : base(new Size(200, 150))
        {
            BackColor = Color.Transparent;
        }

        public Image DefaultImage
        {
            get { return defaultImage; }
            set { defaultImage = value; }
        }

        public override object Clone()
        {
            ControlTemplateMedia t = (ControlTemplateMedia)base.Clone();
            t.defaultImage = CloneImage(defaultImage);
            return t;
        }
    }
}
