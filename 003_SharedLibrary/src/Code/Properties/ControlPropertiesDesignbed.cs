/*
 * Holds the settings of a design-bed control: a size and location handed to the base
 * ControlProperties, an ObjectType of DesignBed, and a BedType that starts as ListPlaylists.
 * BedType is written and read through ISerializable under the key "BedType" and is carried over by
 * CloneIndividually. The drawn picture is one empty bitmap of RealSize, and the default,
 * mouse-down and mouse-over states all use it.
 */
using System;
using System.Runtime.Serialization;
using SharedLibrary.Code.Properties;
using System.Drawing;
using System.Drawing.Drawing2D;
using SharedLibrary.Code.Templates;

namespace SharedLibrary.Code.Properties
{
    [Serializable]
    public class ControlPropertiesDesignbed : ControlProperties, ISerializable
    {
        /// <summary>
        /// Delegates to the sized constructor with 40 by 100 at the origin.
        /// </summary>
        protected ControlPropertiesDesignbed()
            : this(40, 100, 0, 0)
        {

        }

        protected BedType bedType = BedType.ListPlaylists;
        
        #region Overrides

        public ControlPropertiesDesignbed(int width, int height, int x, int y)
            : base(width, height, x, y)
        {
            this.ObjectType = ObjectType.DesignBed;
        }

        /// <summary>
        /// Restores the base state first, then BedType. If the stored data has no "BedType" entry
        /// or it cannot be cast, the catch falls back to ListPlaylists, so data written without
        /// this key still loads.
        /// </summary>
        protected ControlPropertiesDesignbed(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {


            #region BedType

            try
            {
                BedType = (BedType)info.GetValue("BedType", typeof(BedType));
            }
            catch
            {
                BedType = BedType.ListPlaylists;
            }
            #endregion

        }

        /// <summary>
        /// Writes the base data, then BedType under the same key the deserialization constructor
        /// reads. Renaming either side alone would make every reload fall back to the default.
        /// </summary>
        public virtual new void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("BedType", BedType);
        }

        #endregion

        public BedType BedType
        {
            get { return bedType; }
            set { bedType = value; }
        }

        /// <summary>
        /// Runs after the base images are built. The rendering hints are set but nothing is drawn,
        /// so defaultImage becomes an empty bitmap of RealSize. A failure, such as a zero width
        /// rejected by the Bitmap constructor, goes to the event log and leaves defaultImage as it
        /// was.
        /// </summary>
        public override void CreateObjectImages()
        {
            base.CreateObjectImages();

            try
            {
                using (Image image = new Bitmap(RealSize.Width, RealSize.Height))
                {

                    using (Graphics jpg = Graphics.FromImage(image))
                    {

                        jpg.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        jpg.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        jpg.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                        jpg.SmoothingMode = SmoothingMode.HighSpeed;

                        // A clone is kept because the using block disposes image on exit.
                        defaultImage = (Image)image.Clone();
                    }
                }
            }
            catch (Exception ex)
            {
                Components.WriteToEventLog("ControlPropertiesDesignbed.CreateObjectImages() : " + ex.Message + "\r\n" + ex.StackTrace, true);
            }
        }

        /// <summary>
        /// The pressed and hovered states show the same picture as the resting state.
        /// </summary>
        public override Image MouseDownImage
        {
            get
            {
                return this.defaultImage;
            }
        }

        public override Image MouseOverImage
        {
            get
            {
                return this.defaultImage;
            }
        }

        /// <summary>
        /// Builds the copy from RealSize and RealLocation, then copies the listed fields one by
        /// one, bedType included. Any field not listed keeps the value the constructor gives it.
        /// </summary>
        protected override object CloneIndividually()
        {
            ControlPropertiesDesignbed cl = new ControlPropertiesDesignbed(this.realSize.Width
                                                                        , this.RealSize.Height
                                                                        , this.RealLocation.X
                                                                        , this.RealLocation.Y);

            cl.enabled = this.enabled;
            cl.lockPositionAndSize = this.lockPositionAndSize;
            
            cl.ExecuteEventsIfNotVisible = this.ExecuteEventsIfNotVisible;
            cl.Id = this.Id;
            cl.name = this.name;
            cl.region = this.region;
            cl.text = this.text;
            cl.UpdateInterval = this.UpdateInterval;
            cl.VisibilityConditionOperator = this.VisibilityConditionOperator;
            cl.VisibilityConditionValue1 = this.VisibilityConditionValue1;
            cl.VisibilityConditionValue2 = this.VisibilityConditionValue2;
            cl.visible = this.visible;
            cl.showInDesignView = this.showInDesignView;
            cl.groupName = groupName;
            cl.bedType = bedType;
            
            return cl;
        }
    }
}
