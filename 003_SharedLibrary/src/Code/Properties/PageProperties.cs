using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using SharedLibrary.Code.Templates;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using SharedLibrary.Properties;

namespace SharedLibrary.Code.Properties {
    /// <summary>
    /// Contains all data to save a page on the hard disk and to write a page in an Xml string to a display
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(PageCalendarProperties))]
    [XmlInclude(typeof(PagePlaylistEditorProperties))]
    [XmlInclude(typeof(PagePlaybackViewerProperties))]
    public class PageProperties : ISerializable, ICloneable, IDisposable {
        #region Member Fields
        /// <summary>Name of the page shown when browsing content</summary>
        protected string name = "";
        /// <summary>List of all controls of this page</summary>
        protected List<ControlProperties> controls;
        /// <summary>Index when reading an xml file from omPlayer. Not needed anymore today.</summary>
        protected int remoteIndex;
        /// <summary>Password needed to display this page. An empty string will always grant access.</summary>
        protected string password = "";
        /// <summary>Template this page uses to draw it's background. Can either read it from a file or generate a custom one.</summary>
        protected PageTemplate template;
        /// <summary>Guid pointing to the template to be used for drawing the page</summary>
        protected Guid templateGuid;
        /// <summary>Image saved of an imported page</summary>
        protected Image backgroundImage;
        /// <summary>The dimensions of the displayed page</summary>
        protected Size size = new Size(800, 600);
        /// <summary>Determines whether an omPlayer is to display this page</summary>
        protected bool isActive = true;

        /// <summary>
        /// The value is stored as a ushort, so the range is 0 to 65535.
        /// </summary>
        protected ushort uniqueID;

        /// <summary>
        /// Guards Dispose so that a second call does nothing.
        /// </summary>
        private bool disposed;
        #endregion

        #region Constructors / Destructor
        /// <summary>
        /// Instantioates a new page. Will create a new default template and attach it to this page.
        /// </summary>
        public PageProperties() {
            // A page built this way always has a template, which BackgroundImage and
            // CreateBackgroundImage dereference.
            this.controls = new List<ControlProperties>();
            this.template = new PageTemplate();
            templateGuid = template.UniqueID;
        }

        /// <summary>
        /// A page outside any project, such as a preview, has ID 0.
        /// </summary>
        public PageProperties(string name, Size size)
            : this(name, size, 0) {
        }

        public PageProperties(string name, Size size, ushort uniqueID)
            : this() {
            // Chaining to this() creates the control list and default template before name, size
            // and ID are set.
            this.name = name;
            this.size = size;
            this.uniqueID = uniqueID;
        }

        /// <summary>
        /// Instantiates a new page while deserialiazing an :PageProperties instance from disk.
        /// </summary>
        /// <param name="info">Infos to be read from disc</param>
        /// <param name="ctxt">Streaming Context</param>
        protected PageProperties(SerializationInfo info, StreamingContext ctxt) {
            // This constructor does not chain to this(), so controls and template come only from
            // the stored data. templateGuid is not stored; TemplateGuid reads it from the loaded
            // template.
            try {
                name = info.GetString("Name");
                controls = (List<ControlProperties>)info.GetValue("Controls",
                    typeof(List<ControlProperties>));
                remoteIndex = info.GetInt32("RemoteIndex");
                password = info.GetString("Password");
                template = (PageTemplate)info.GetValue("Template", typeof(PageTemplate));
                size = (System.Drawing.Size)info.GetValue("Size", typeof(Size));

                // Data written without an IsActive entry makes GetBoolean throw, so such pages
                // load as active.
                try {
                    isActive = info.GetBoolean("IsActive");
                } catch { isActive = true; }

                // Data without a UniqueID entry loads with ID 0.
                try {
                    uniqueID = (ushort)info.GetValue("UniqueID", typeof(ushort));
                } catch {
                    uniqueID = 0;
                }
            } catch (Exception) {
                // If a required entry fails, fields read before it keep their values, later ones
                // stay at their defaults, and size falls back to 800x600.
                size = new Size(800, 600);
            }
        }
        #endregion

        #region Member Functions

        /// <summary>
        /// Create a background image (a combination of the templates background color and background image and this pages background image)
        /// </summary>
        /// <returns>The page's background image including background templates' background images</returns>
        public Image CreateBackgroundImage() {
            try {
                // img is disposed when the using block ends, so a clone is returned. The caller
                // owns the returned image.
                using (Image img = new Bitmap(Size.Width, Size.Height)) {
                    using (Graphics graph = Graphics.FromImage(img)) {
                        // The whole bitmap is filled with BackColor1 first. Areas not covered
                        // later (Normal, Center, or Bitmap type without an image) show this
                        // colour.
                        graph.Clear(template.BackColor1);
                        //Draw background image on the screen
                        if (template.BackgroundType == PageTemplate.BgType.Color) {
                            Brush fillBrush = new SolidBrush(template.BackColor1);
                            // A Transparent second colour means a solid fill. Any other value
                            // fills a gradient from BackColor1 to BackColor2.
                            if (template.BackColor2 != Color.Transparent) { //Fill a gradient
                                fillBrush = new LinearGradientBrush(
                                    new Rectangle(0, 0, Size.Width, Size.Height),
                                    template.BackColor1,
                                    template.BackColor2,
                                    template.BackgroundGradient);

                            }
                            graph.FillRectangle(fillBrush, new Rectangle(0, 0, img.Width, img.Height));
                            fillBrush.Dispose();
                        } else if (template.BackgroundType == PageTemplate.BgType.Bitmap && BackgroundImage != null) {
                            switch (template.BackgroundImageMode) {
                                case PageTemplate.BgMode.Normal:
                                    graph.DrawImage(BackgroundImage, new Rectangle(0, 0,
                                        BackgroundImage.Width, BackgroundImage.Height),
                                        new Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height), GraphicsUnit.Pixel);
                                    break;
                                case PageTemplate.BgMode.Stretch:
                                    graph.DrawImage(BackgroundImage, new Rectangle(0, 0, img.Width, img.Height),
                                        new Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height), GraphicsUnit.Pixel);
                                    break;
                                case PageTemplate.BgMode.Tile:
                                    // Tiles step by the image size from the top-left. Tiles that
                                    // reach past the right or bottom edge are clipped by the
                                    // bitmap bounds.
                                    for (int x = 0; x < img.Width; x += BackgroundImage.Width)
                                        for (int y = 0; y < img.Height; y += BackgroundImage.Height)
                                            graph.DrawImage(BackgroundImage, x, y, BackgroundImage.Width, BackgroundImage.Height);
                                    break;
                                case PageTemplate.BgMode.Center:
                                    // Offsets use integer division. For an 801-wide page and a
                                    // 300-wide image, x = 501 / 2 = 250. An image larger than the
                                    // page gets a negative offset and is cropped evenly on both
                                    // sides.
                                    graph.DrawImage(BackgroundImage, new Rectangle(
                                        (int)Math.Round(new decimal((img.Width - BackgroundImage.Width) / 2)),
                                        (int)Math.Round(new decimal((img.Height - BackgroundImage.Height) / 2)),
                                        BackgroundImage.Width, BackgroundImage.Height),
                                        new Rectangle(0, 0, BackgroundImage.Width, BackgroundImage.Height), GraphicsUnit.Pixel);
                                    break;
                            }
                        }

                    }

                    return (Image)img.Clone();
                }
            } catch (Exception ex) {
                Components.WriteToEventLog("PageProperties.CreateBackgroundImage: " + ex.Message + "\r\n" + ex.StackTrace, true);
                // On any failure the error is logged and an empty page-sized bitmap is returned
                // instead of null.
                return new Bitmap(Size.Width, Size.Height);
            }
        }

        #region Getter Setter
        /// <summary>
        /// Value nedded for remote use...
        /// </summary>
        public int RemoteIndex {
            get { return remoteIndex; }
            set { remoteIndex = value; }
        }
        /// <summary>
        /// Name of this page
        /// </summary>
        public string Name {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// List of all controls
        /// </summary>
        public List<ControlProperties> Controls {
            get { return controls; }
            set { controls = value; }
        }
        /// <summary>
        /// Template to use when drawing the page
        /// </summary>
        public PageTemplate Template {
            get { return template; }
            set {
                template = value;
                // Keeps templateGuid in step with the assigned template. The value must not be
                // null.
                templateGuid = template.UniqueID;
            }
        }
        /// <summary>
        /// Guid to the template
        /// </summary>
        public Guid TemplateGuid {
            get {
                // The live template's ID wins. The stored guid is returned only while template is
                // null, for example after Dispose.
                if (template != null)
                    return template.UniqueID;
                else
                    return templateGuid;
            }
            set { templateGuid = value; }
        }

        /// <summary>
        /// Password needed to display this page (empty = no password)
        /// </summary>
        public string Password {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// Gets/Sets the pages background image
        /// </summary>
        public Image BackgroundImage {
            get {
                // The image lives on the template, so replacing Template also replaces the
                // background image.
                return template.BackgroundImage;
            }
            set {
                template.BackgroundImage = value;
            }
        }
        /// <summary>
        /// Size of the page
        /// </summary>
        public Size Size {
            get { return size; }
            set { size = value; }
        }
        /// <summary>
        /// determines whether the page is to be shown on the display
        /// </summary>
        public bool IsActive {
            get { return isActive; }
            set { isActive = value; }
        }

        public ushort UniqueID {
            get { return uniqueID; }
            set { uniqueID = value; }
        }
        #endregion //Getter Setter

        /// <summary>
        /// Serializes this instance of PageProperties
        /// </summary>
        /// <param name="info">Infos to be written to disc</param>
        /// <param name="context">Streaming Context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Keys must match those read in the deserialization constructor. The background image
            // is not written separately because it is part of the template.
            info.AddValue("Name", name);
            info.AddValue("Controls", controls);
            info.AddValue("RemoteIndex", remoteIndex);
            info.AddValue("Template", template);
            info.AddValue("Password", password);
            info.AddValue("Size", size);
            info.AddValue("IsActive", IsActive);
            info.AddValue("UniqueID", UniqueID);
        }

        /// <summary>
        /// Renders the page at its own size and returns null if anything fails.
        /// </summary>
        public Image GeneratePreviewImage(bool useDefaultImage, NoImageOperation noImageOperation,
            Image defaultImage, string defaultText) {
            Image outputImage;
            try {
                outputImage = new Bitmap(size.Width, size.Height);

                using (Graphics graph = Graphics.FromImage(outputImage)) {

                    // The background is the same size as the page, so it is drawn unscaled at the
                    // origin.
                    using (Image backgroundImg = this.CreateBackgroundImage())
                        graph.DrawImage(backgroundImg, 0, 0);


                    //add page's controls (iterate the reverse way as the first control is supposed to be "on top")
                    for (int j = this.Controls.Count - 1; j >= 0; j--) {
                        // A control that fails to render is skipped. The remaining controls are
                        // still drawn.
                        try {
                            ControlProperties c = this.Controls[j];

                            // Design beds are drawn as light gray boxes over their real bounds
                            // instead of rendered content.
                            if (c is ControlPropertiesDesignbed)
                                graph.FillRectangle(new SolidBrush(Color.LightGray), c.RealLocation.X,
                                c.RealLocation.Y, c.RealSize.Width, c.RealSize.Height);
                            else {
                                c.CreateObjectImages();
                                c.CheckNoImage(noImageOperation, defaultImage, defaultText);
                                //Use the control's default image or the one with text
                                if (useDefaultImage)
                                    graph.DrawImage(c.DefaultImage, c.RealLocation.X, c.RealLocation.Y);
                                else
                                    graph.DrawImage(c.CurrentImage, c.RealLocation.X, c.RealLocation.Y);
                            }
                        } catch { }
                    }

                    // Inactive pages get a 10-pixel red cross, then a white wash at alpha 102 of
                    // 255, then centered gray "Inactive" text.
                    if (!IsActive) {
                        graph.DrawLine(new Pen(new SolidBrush(Color.Red), 10f),
                            new Point(0, 0), new Point(size.Width, size.Height));
                        graph.DrawLine(new Pen(new SolidBrush(Color.Red), 10f),
                            new Point(0, size.Height), new Point(size.Width, 0));

                        // These quality settings are set after the red lines, so they apply only
                        // to the wash and the text.
                        graph.TextRenderingHint = TextRenderingHint.AntiAlias;
                        graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        graph.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                        graph.SmoothingMode = SmoothingMode.AntiAlias;

                        graph.FillRectangle(new SolidBrush(Color.FromArgb(102, Color.White)), 0, 0, size.Width, size.Height);

                        StringFormat fmt = new StringFormat();
                        fmt.Alignment = StringAlignment.Center;
                        fmt.LineAlignment = StringAlignment.Center;
                        // The font size scales with page width. An 800-wide page gets size 80.
                        graph.DrawString("Inactive", new Font("Trebuchet", size.Width / 10),
                            new SolidBrush(Color.Gray), new Rectangle(0, 0, size.Width, size.Height), fmt);
                    }
                }
            } catch {
                return null;
            }

            return outputImage;
        }

        public Image GeneratePreviewImage(Size size, bool drawLockSign, bool useDefaultImage,
            NoImageOperation noImageOperation = NoImageOperation.Text, Image defaultImage = null,
            string defaultText = "") {

            Image pageimg = this.GeneratePreviewImage(useDefaultImage, noImageOperation, defaultImage, defaultText);

            Image.GetThumbnailImageAbort cb = new Image.GetThumbnailImageAbort(ThumbnailCallback);

            if (pageimg != null) {
                // If either requested dimension is zero or negative, the full-size preview is
                // returned unscaled.
                if (size.Width > 0 && size.Height > 0) {
                    // The thumbnail is stretched to exactly the requested size, so the aspect
                    // ratio is not kept.
                    Image fullImg = pageimg;
                    pageimg = fullImg.GetThumbnailImage(size.Width, size.Height, cb, IntPtr.Zero);
                    fullImg.Dispose();
                    // A 16x16 lock icon goes in the top-right corner only when the page has a
                    // password.
                    if (drawLockSign && this.Password != "") {
                        using (Graphics g = Graphics.FromImage(pageimg))
                        g.DrawImage(Resources.lock2_16, size.Width - 16, 0, 16, 16);
                    }
                }
                return pageimg;
            } else
                return null;
        }

        /// <summary>
        /// GetThumbnailImage requires this delegate. Returning false means scaling is never
        /// aborted.
        /// </summary>
        private static bool ThumbnailCallback() { return false; }

        /// <summary>
        /// To meet the ICloneable interface definition
        /// </summary>
        /// <returns>A clone of this instance</returns>
        public virtual object Clone() {
            // The default template created here is replaced below by a clone of this page's
            // template. Controls are deep-cloned, so the copy shares no control objects with this
            // page.
            PageProperties newPage = new PageProperties();

            newPage.name = name;
            newPage.controls = new List<ControlProperties>();
            if (controls.Count > 0)
                foreach (ControlProperties control in controls)
                    newPage.controls.Add((ControlProperties)control.Clone());
            newPage.remoteIndex = remoteIndex;
            newPage.password = password;
            newPage.template = (PageTemplate)template.Clone();
            newPage.size = size;
            newPage.isActive = isActive;
            newPage.uniqueID = uniqueID;

            return newPage;
        }

        #region IDisposable Members

        ~PageProperties() {
            Dispose(false);
        }

        public void Dispose() {
            Dispose(true);
            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            if (!this.disposed) {
                if (disposing) {
                    // Release all resources here
                    for (int i = 0; i < controls.Count; i++) {
                        if (controls[i] != null)
                            controls[i].Dispose();
                        controls[i] = null;
                    }
                    if (template != null) {
                        template.Dispose();
                    }
                    // After disposal template is null, so BackgroundImage and
                    // CreateBackgroundImage can no longer be used.
                    template = null;
                }
                // Release unmanaged resources/events
                disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Returns the index of the first control whose name matches exactly (case-sensitive), or
        /// -1 when none does.
        /// </summary>
        public int FindControlIndexByName(string controlName) {
            for (int i = 0; i < controls.Count; i++) {
                if (controls[i].Name.Equals(controlName))
                    return i;
            }
            return -1;
        }
        #endregion //Member Functions
    }

}
