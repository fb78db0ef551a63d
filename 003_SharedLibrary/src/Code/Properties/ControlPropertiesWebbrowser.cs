using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using SharedLibrary.Code.Templates;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace SharedLibrary.Code.Properties
{
    /// <summary>
    /// Provides a container for a Webbrowser.
    /// </summary>
    [Serializable]
    public class ControlPropertiesWebbrowser : ControlProperties, ISerializable
    {
        /// <summary>
        /// Creates an instance of ControlPropertiesWebbrowser using the following default-values:
        ///   Width = 40
        /// , Height = 100
        /// , X = 0
        /// , Y = 0
        /// </summary>
        public ControlPropertiesWebbrowser()
            : this(40, 100, 0, 0)
        {
        }

        /// <summary>
        /// Creates an instance of ControlPropertiesWebbrowser using the given size and location
        /// </summary>
        /// <param name="width">Width of the control</param>
        /// <param name="height">Height of the control</param>
        /// <param name="x">X-Location of the control</param>
        /// <param name="y">Y-Location of the control</param>
        public ControlPropertiesWebbrowser(int width, int height, int x, int y)
            : this(width, height, x, y, null)
        {
        }

        /// <summary>
        /// Creates an instance of ControlPropertiesWebbrowser using the given size and location
        /// </summary>
        /// <param name="width">Width of the control</param>
        /// <param name="height">Height of the control</param>
        /// <param name="x">X-Location of the control</param>
        /// <param name="y">Y-Location of the control</param>
        /// <param name="template">The given ControlTemplate for this instance</param>
        public ControlPropertiesWebbrowser(int width, int height, int x, int y, ControlTemplate template)
            : base(width, height, x, y, template)
        {
            // Set after the base constructor runs, so this value replaces any object type the base
            // assigned.
            this.ObjectType = SharedLibrary.Code.Properties.ObjectType.WebBrowser;
        }


        #region Serialization

        //SERIALIZATION
        protected ControlPropertiesWebbrowser(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            // If "Url" or "ShowScrollbars" is missing, the rest is skipped silently, and the field
            // defaults stay: an empty address, scrollbars on, 100 percent zoom, not Firefox.
            try
            {
                Url = info.GetString("Url");
                ShowScrollbars = info.GetBoolean("ShowScrollbars");
                try
                {
                    // Going through the property clamps the stored zoom to the range 5 to 400.
                    ZoomFactorInPercent = info.GetInt32("ZoomFactorInPercent");
                }
                catch
                {
                    // Streams without a zoom value get 100 percent.
                    ZoomFactorInPercent = 100;
                }
                try
                {
                    // Streams without this key are loaded as a non-Firefox browser.
                    IsFirefoxBrowser = info.GetBoolean("IsFirefoxBrowser");
                }
                catch
                {
                    IsFirefoxBrowser = false;
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// The keys written here must match the names the deserializing constructor reads.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("ShowScrollbars", ShowScrollbars);
            info.AddValue("Url", Url);
            info.AddValue("ZoomFactorInPercent", ZoomFactorInPercent);
            info.AddValue("IsFirefoxBrowser", IsFirefoxBrowser);
        }

        #endregion

        #region Serialized members
        
        private string browserUrl = "";
        private bool showScroolbars = true;
        private int zoomFactorInPercent = 100;
        private bool isFirefoxBrowser = false;

        /// <summary>
        /// Gets the default-size for ControlPropertiesWebbrowser
        /// </summary>
        public override Size DefaultSize
        {
            get
            {
                return new Size(300, 200);
            }
        }

        /// <summary>
        /// Gets/Sets the default-url for this webbrowser
        /// </summary>
        public string Url
        {
            get { return browserUrl; }
            set { browserUrl = value; }
        }

        /// <summary>
        /// Gets/Sets if this webbrowser will show its scrollbars
        /// </summary>
        public bool ShowScrollbars
        {
            get { return showScroolbars; }
            set { showScroolbars = value; }
        }

        /// <summary>
        /// Gets/Sets the zoomfactor in percent of this webbrowser-instance. The maximum factor is 400%, the minimum is 5%.
        /// </summary>
        public int ZoomFactorInPercent
        {
            get { return zoomFactorInPercent; }
            set
            {
                // Out-of-range values are clamped instead of rejected. For example, 2 becomes 5
                // and 1000 becomes 400.
                if (value < 5)
                    value = 5;
                else if (value > 400)
                    value = 400;

                zoomFactorInPercent = value;
            }
        }

        /// <summary>
        /// Gets/Sets if this is a Firefox-plugin-based browser
        /// </summary>
        public bool IsFirefoxBrowser
        {
            get
            {
                return isFirefoxBrowser;
            }
            set
            {
                isFirefoxBrowser = value;
            }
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
                // height throws, which ends up in the catch below.
                using (Image bm = new Bitmap(RealSize.Width, RealSize.Height))
                {
                    Graphics g = Graphics.FromImage(bm);

                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    // White fill with a 1 pixel black frame kept inside the bitmap.
                    g.FillRectangle(new SolidBrush(Color.White), 0, 0, RealSize.Width, RealSize.Height);
                    g.DrawRectangle(new Pen(new SolidBrush(Color.Black), 1), 0, 0, RealSize.Width - 1, RealSize.Height - 1);

                    string scrollbars = "disabled";
                    if (ShowScrollbars)
                        scrollbars = "enabled";

                    Font font = new Font("Trebuchet MS", 10, FontStyle.Regular);
                    string url = Url;

                    // An empty address is shown as a placeholder, so the preview never has a blank
                    // value. A null address is drawn as empty text.
                    if (url == "")
                        url = "[nowhere]";

                    // The tab characters line up the values only loosely. The text starts 10
                    // pixels in and 20 pixels down, and is not clipped to the control.
                    g.DrawString("-Url set to: \t" + url + "\n" +
                                 "-Scrollbars: \t" + scrollbars + "\n" +
                                 "-Zoomfactor: \t" + zoomFactorInPercent + "%\n" +
                                 "Is Firefox: " + IsFirefoxBrowser.ToString(), font , new SolidBrush(Color.Black), new Point(10, 20));

                    // A clone is kept, because the bitmap in the using block is disposed on exit.
                    defaultImage = (Image)bm.Clone();
                }
            }
            catch (Exception ex)
            {
                Components.WriteToEventLog("ControlPropertiesWebbrowser.CreateObjectImages() : " + ex.Message + "\r\n" + ex.StackTrace, true);
            }
        }

        /// <summary>
        /// Gets the image used while the user is pressing the left mouse button
        /// </summary>
        public override Image MouseDownImage
        {
            // Returns the field directly, so it can be null before CreateObjectImages has
            // succeeded.
            get { return defaultImage; }
        }
        
        /// <summary>
        /// Gets the image used while the user is moving the mouse over the control
        /// </summary>
        public override Image MouseOverImage
        {
            get { return defaultImage; }
        }

        /// <summary>
        /// Clones the given instance with deep-copy
        /// </summary>
        /// <returns>Copy of the given instance</returns>
        protected override object CloneIndividually()
        {
            // The copy is built without a template, and the template is not copied.
            ControlPropertiesWebbrowser n = new ControlPropertiesWebbrowser();

            n.AllowInput = this.AllowInput;
            n.AllowOverlayDrawing = this.AllowOverlayDrawing;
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
            n.ShowPleaseStandByMessage = this.ShowPleaseStandByMessage;
            n.text = this.text;
            n.UpdateInterval = this.UpdateInterval;
            n.value = this.value;
            n.VisibilityConditionOperator = this.VisibilityConditionOperator;
            n.VisibilityConditionValue1 = this.VisibilityConditionValue1;
            n.VisibilityConditionValue2 = this.VisibilityConditionValue2;
            n.visible = this.visible;
            n.showInDesignView = this.showInDesignView;
            n.groupName = this.groupName;
            // Fields are copied directly, bypassing the zoom clamp. The value is already in range,
            // since every path that sets it goes through the setter or a copy.
            n.browserUrl = this.browserUrl;
            n.showScroolbars = this.showScroolbars;
            n.zoomFactorInPercent = this.zoomFactorInPercent;
            n.isFirefoxBrowser = this.isFirefoxBrowser;

            return n;
        }
    }
}
