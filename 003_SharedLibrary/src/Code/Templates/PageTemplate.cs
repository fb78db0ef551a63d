using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SharedLibrary.Code.Templates
{
    /// <summary>
    /// Background of a page: one colour, a gradient from BackColor1 to BackColor2 (BackColor2
    /// Transparent means none), or a picture placed by BackgroundImageMode.
    /// </summary>
    [Serializable]
    public class PageTemplate : ICloneable, IDisposable
    {
        public enum BgType
        {
            Color,
            Bitmap,
        }

        public enum BgMode
        {
            Normal,
            Stretch,
            Tile,
            Center,
        }

        /// <summary>
        /// Each new template gets its own ID. Clone keeps it, so a copy still matches the pages
        /// that refer to the original.
        /// </summary>
        private Guid uniqueID = Guid.NewGuid();
        private string name = "";
        private Color backColor1 = Color.White;
        private Color backColor2 = Color.Transparent;
        private LinearGradientMode backgroundGradient = LinearGradientMode.Vertical;
        private BgType backgroundType = BgType.Color;
        private BgMode backgroundImageMode = BgMode.Stretch;
        private Image backgroundImage;

        public PageTemplate() { }

        /// <summary>
        /// Identifies the template; pages refer to their template by it.
        /// </summary>
        public Guid UniqueID
        {
            get { return uniqueID; }
            set { uniqueID = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Color BackColor1
        {
            get { return backColor1; }
            set { backColor1 = value; }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; }
        }

        public LinearGradientMode BackgroundGradient
        {
            get { return backgroundGradient; }
            set { backgroundGradient = value; }
        }

        public BgType BackgroundType
        {
            get { return backgroundType; }
            set { backgroundType = value; }
        }

        public BgMode BackgroundImageMode
        {
            get { return backgroundImageMode; }
            set { backgroundImageMode = value; }
        }

        public Image BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; }
        }

        /// <summary>
        /// A copy with the same UniqueID and its own picture.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone shares the Image reference. Without the copy below, disposing one
            // template would dispose the other's picture as well.
            PageTemplate t = (PageTemplate)this.MemberwiseClone();
            if (backgroundImage != null)
                t.backgroundImage = (Image)backgroundImage.Clone();
            return t;
        }

        /// <summary>
        /// The template disposes only the picture it holds at this point. A picture that was
        /// replaced earlier through the BackgroundImage setter is not disposed here.
        /// </summary>
        public void Dispose()
        {
            if (backgroundImage != null)
                backgroundImage.Dispose();
            // Clearing the field makes a second Dispose do nothing and leaves BackgroundImage null
            // afterwards.
            backgroundImage = null;
        }
    }
}
