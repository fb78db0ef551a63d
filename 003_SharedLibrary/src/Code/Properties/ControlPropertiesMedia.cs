using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Runtime.Serialization;
using SharedLibrary.Code.Templates;

namespace SharedLibrary.Code.Properties
{
    /// <summary>
    /// Provides a container for media, like video or image controls.
    /// </summary>
    [Serializable]
    public class ControlPropertiesMedia : ControlProperties, ISerializable
    {
        private bool enableD3D;

        /// <summary>
        /// Enables/Disables Direct3D while rendering. Default value is false.
        /// </summary>
        public bool EnableD3D
        {
            get { return enableD3D; }
            set { enableD3D = value; }
        }
        
        /// <summary>
        /// Creates an instance of ControlPropertiesMedia using the following default-values:
        ///   Width = 40
        /// , Height = 100
        /// , X = 0
        /// , Y = 0
        /// </summary>
        public ControlPropertiesMedia()
            : this(40, 100, 0, 0)
        {
        }
        
        /// <summary>
        /// Creates an instance of ControlPropertiesMedia using the given size and location
        /// </summary>
        /// <param name="width">Width of the control</param>
        /// <param name="height">Height of the control</param>
        /// <param name="x">X-Location of the control</param>
        /// <param name="y">Y-Location of the control</param>
        public ControlPropertiesMedia(int width, int height, int x, int y)
            : this(width, height, x, y, new ControlTemplateMedia())
        {
        }

        /// <summary>
        /// Creates an instance of ControlPropertiesMedia using the given size and location
        /// </summary>
        /// <param name="width">Width of the control</param>
        /// <param name="height">Height of the control</param>
        /// <param name="x">X-Location of the control</param>
        /// <param name="y">Y-Location of the control</param>
        /// <param name="template">The given ControlTemplate for this instance</param>
        public ControlPropertiesMedia(int width, int height, int x, int y, ControlTemplate template)
            : base(width, height, x, y, template)
        {
            // Set after the base constructor runs, so this value replaces any object type the base
            // assigned.
            this.ObjectType = SharedLibrary.Code.Properties.ObjectType.Media;
        }

        /// <summary>
        /// Disposing an instance of ControlPropertiesMedia
        /// </summary>
        /// <param name="disposing">If TRUE; All unmanaged ressources will be freed.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the explicit dispose path frees the picture, because a finalizer must not touch
            // other managed objects. The field is cleared so later drawing falls back to the
            // template image or the black box.
            if (disposing)
            {
                // Freeing image-ressources

                if (image != null)
                {
                    image.Dispose();
                }

                image = null;
            }

            base.Dispose(disposing);
        }

        #region Serialization

        //SERIALIZATION
        protected ControlPropertiesMedia(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            // One failing read ends this block, and every field after it keeps its default. If an
            // older stream lacks "ImageLoop" or "ImageDuration", the picture and description are
            // never read.
            try
            {
                EnableD3D = info.GetBoolean("EnableD3D");
                EnableImageLoop = info.GetBoolean("EnableImageLoop");
                ImageDuration = info.GetInt32("ImageDuration");
                // The picture is read before the description, so a stream missing the description
                // still keeps its picture, until the outer catch clears it.
                Image = (Image)info.GetValue("Image", typeof(Image));
                imageDesc = info.GetString("ImageDescription");

                // A stream written without "KeepAspectRatio" is still accepted. Such data falls
                // back to stretching the picture over the whole control.
                try
                {
                    KeepAspectRatio = info.GetBoolean("KeepAspectRatio");
                }
                catch
                {
                    KeepAspectRatio = false;
                }
            }
            catch
            {
                // On any failure above, the picture is dropped and the description reset, while
                // the flags and duration keep whatever was read before the failure.
                Image = null;
                ImageDescription = "";
            }
        }

        /// <summary>
        /// The keys written here must match the names the deserializing constructor reads. Renaming
        /// one breaks loading of data saved earlier.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("EnableD3D", EnableD3D);
            info.AddValue("EnableImageLoop", EnableImageLoop);
            info.AddValue("ImageDuration", ImageDuration);
            info.AddValue("Image", Image);
            info.AddValue("ImageDescription", ImageDescription);
            info.AddValue("KeepAspectRatio", KeepAspectRatio);
        }

        #endregion

        #region Serialized members

        /// <summary>
        /// Defaults to 5000 for new controls. The deserializing constructor overwrites it only when
        /// the stream holds a value.
        /// </summary>
        private int imageDuration = 5000;
        private bool enableImageLoop;
        private Image image;
        private string imageDesc = "";
        private bool keepAspectRatio;

        /// <summary>
        /// Gets the default-size for ControlPropertiesMedia
        /// </summary>
        public override Size DefaultSize
        {
            get
            {
                return new Size(200, 150);
            }
        }

        /// <summary>
        /// Gets/Sets if image-stream-ends it will be looped automatically. Default value is false.
        /// </summary>
        public bool EnableImageLoop
        {
            get { return enableImageLoop; }
            set { enableImageLoop = value; }
        }

        /// <summary>
        /// Gets/Sets how long an image will be shown.
        /// </summary>
        public int ImageDuration
        {
            get { return imageDuration; }
            set { imageDuration = value; }
        }

        /// <summary>
        /// Gets/Sets the image-object for this control
        /// </summary>
        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        /// <summary>
        /// Gets/Sets the image description text
        /// </summary>
        public string ImageDescription
        {
            get { return imageDesc; }
            set { imageDesc = value; }
        }

        /// <summary>
        /// Gets or sets if image will be rendered with full screen, or keeping original aspect ratio
        /// </summary>
        public bool KeepAspectRatio
        {
            get { return keepAspectRatio; }
            set { keepAspectRatio = value; }
        }
        #endregion

        /// <summary>
        /// Creates the default-image for this ControlProperties-instance
        /// </summary>
        public override void CreateObjectImages()
        {
            // Create base-images first
            base.CreateObjectImages();

            //Create the control's default image
            try
            {
                // The preview always matches the control's current real size. A zero width or
                // height makes the Bitmap constructor throw, which ends up in the catch below.
                using (Image bm = new Bitmap(RealSize.Width, RealSize.Height))
                {
                    using (Graphics g = Graphics.FromImage(bm))
                    {

                    //Draw the image
                    if ((image != null) || ((template != null)  && (((ControlTemplateMedia)template).DefaultImage != null)))
                    {
                        Image displayImage = null;
                        
                        if (image != null)
                            displayImage = image;
                        else
                            displayImage = ((ControlTemplateMedia)template).DefaultImage;

                        if (KeepAspectRatio)
                        {
                            // The smaller ratio scales the picture so it fits inside the box
                            // without cropping. For example, a 200x150 box with an 800x400 picture
                            // gives ratios 0.25 and 0.375, so it is drawn at 200x100, offset 25
                            // from the top.
                            double width_ratio = (double)bm.Width / (double)displayImage.Width;
                            double height_ratio = (double)bm.Height / (double)displayImage.Height;
                            
                            int imagewidth;
                            int imageheight;
                            
                            if (height_ratio < width_ratio)
                            {
                                imagewidth  = (int)(displayImage.Width * height_ratio);
                                imageheight = (int)(displayImage.Height * height_ratio);
                            }
                            else
                            {
                                imagewidth  = (int)(displayImage.Width * width_ratio);
                                imageheight = (int)(displayImage.Height * width_ratio);
                            }

                            // Locks on the picture itself, so drawing is serialized with any other
                            // code that locks the same instance.
                            lock (displayImage)
                            {
                                g.DrawImage(displayImage, new Rectangle(bm.Width / 2 - imagewidth / 2, bm.Height / 2 - imageheight / 2, imagewidth, imageheight));
                            }
                        }
                        else
                        {
                            lock (displayImage)
                            {
                                g.DrawImage(displayImage, 0, 0, RealSize.Width, RealSize.Height);
                            }
                        }
                    }
                    else
                    {
                        //Draw a black placeholder
                        g.FillRectangle(new SolidBrush(Color.Black), 0, 0, RealSize.Width, RealSize.Height);
                    }

                    // The frame is drawn 1 pixel short on each side, so its right and bottom edges
                    // stay inside the bitmap.
                    g.DrawRectangle(new Pen(new SolidBrush(this.LineColor), 1), 0, 0, RealSize.Width - 1, RealSize.Height - 1);
                    
                    // A clone is kept, because the bitmap in the using block is disposed on exit.
                    defaultImage = (Image)bm.Clone();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure only gets logged, and the previous default image stays in place.
                Components.WriteToEventLog("ControlPropertiesMedia.CreateObjectImages() : " + ex.Message + "\r\n" + ex.StackTrace, true);
            }
        }

        /// <summary>
        /// Gets the image used while the user is pressing the left mouse button
        /// </summary>
        public override Image MouseDownImage
        {
            // The same preview is used for every mouse state, so there is no separate pressed or
            // hover look.
            get { return DefaultImage; }
        }
        
        /// <summary>
        /// Gets the image used while the user is moving the mouse over the control
        /// </summary>
        public override Image MouseOverImage
        {
            get { return DefaultImage; }
        }

        /// <summary>
        /// Clones the given instance with deep-copy
        /// </summary>
        /// <returns>Copy of the given instance</returns>
        protected override object CloneIndividually()
        {
            // The parameterless constructor runs first, so the copy starts with a new
            // ControlTemplateMedia that the cloned template then replaces.
            ControlPropertiesMedia n = new ControlPropertiesMedia();

            n.AllowInput = this.AllowInput;
            n.AllowOverlayDrawing = this.AllowOverlayDrawing;
            // Commands are cloned one by one, so edits to the copy's commands don't affect the
            // original.
            n.commands = new List<IxvaraCommand>();
            foreach (IxvaraCommand c in this.commands)
                n.commands.Add((IxvaraCommand)c.Clone());
            n.enabled = this.enabled;
            n.lockPositionAndSize = this.lockPositionAndSize;
            n.ExecuteEventsIfNotVisible = this.ExecuteEventsIfNotVisible;
            n.Id = this.Id;
            n.initialValue = this.initialValue;
            n.maxValue = this.maxValue;
            n.minValue = this.minValue;
            n.name = this.name;
            // The overlay image and region are shared with the original, not cloned.
            n.overlayImage = this.overlayImage;
            n.overlayImageLayout = this.overlayImageLayout;
            n.overlayPercent = this.overlayPercent;
            n.path = this.path;
            n.realLocation = this.realLocation;
            n.realSize = this.realSize;
            n.region = this.region;
            n.RemoteIndex = this.RemoteIndex;
            n.RepeatTimerInterval = this.RepeatTimerInterval;
            n.ShowPleaseStandByMessage = ShowPleaseStandByMessage;
            // This throws if this instance has no template.
            n.template = (ControlTemplate)this.template.Clone();
            n.text = this.text;
            n.UpdateInterval = this.UpdateInterval;
            n.value = this.value;
            n.VisibilityConditionOperator = this.VisibilityConditionOperator;
            n.VisibilityConditionValue1 = this.VisibilityConditionValue1;
            n.VisibilityConditionValue2 = this.VisibilityConditionValue2;
            n.visible = this.visible;
            n.showInDesignView = this.showInDesignView;
            n.groupName = this.groupName;
            n.keepAspectRatio = this.keepAspectRatio;
            n.enableD3D = this.enableD3D;
            n.enableImageLoop = this.enableImageLoop;
            n.imageDuration = this.imageDuration;
            n.imageDesc = this.imageDesc;

            // The picture is cloned, so disposing either instance doesn't invalidate the other's
            // picture.
            if (this.image != null)
                n.image = (Image)this.image.Clone();

            return n;
        }
    }
}
