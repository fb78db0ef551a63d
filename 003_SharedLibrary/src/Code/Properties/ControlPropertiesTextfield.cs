/*
 * Holds the settings of a text field and renders it into a bitmap. The ticker mode and speed, the
 * on-screen keyboard flag and the enter-key flag are stored, serialized and cloned here, but play
 * no part in drawing. CreateObjectImages fills the background, draws a border if the template asks
 * for one, then draws the text with the template's horizontal and vertical alignment. That single
 * image is also returned for the mouse-down and mouse-over states.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Drawing.Text;
using SharedLibrary.Code.Templates;

namespace SharedLibrary.Code.Properties
{
    [Serializable()]
    public class ControlPropertiesTextfield : ControlProperties, ISerializable
    {
        private TickMode tickerMode;
        /// <summary>
        /// The initializers here and at the two fields below are the values kept when
        /// deserialization cannot read an entry.
        /// </summary>
        private bool showOnScreenKeyboard = false;

        public ControlPropertiesTextfield(): this(40, 100, 0, 0) { }
        public ControlPropertiesTextfield(int width, int height, int x, int y) : this(width, height, x, y, new ControlTemplateTextfield()) { }

        private int tickerSpeed = 1;
        private bool allowEnterKey = true;

        public ControlPropertiesTextfield(int width, int height, int x, int y, ControlTemplate template): base(width, height, x, y, template)
        {
            ObjectType = ObjectType.Textfield;
        }
        /// <summary>
        /// TickerMode and TickerSpeed share the outer try block. If TickerMode is missing, the
        /// outer catch also skips the keyboard and enter-key reads, so those keep their initial
        /// false and true. The two inner try blocks give those flags their own fallbacks when only
        /// they are missing.
        /// </summary>
        protected ControlPropertiesTextfield(SerializationInfo info, StreamingContext ctxt): base(info, ctxt)
        {
            try
            {
                TickerMode = (TickMode)info.GetValue("TickerMode", typeof(TickMode));
                TickerSpeed = info.GetInt32("TickerSpeed");
                try
                {
                    ShowOnScreenKeyboard = info.GetBoolean("ShowOnScreenKeyboard");
                }
                catch
                {
                    ShowOnScreenKeyboard = false;
                }

                try
                {
                    AllowEnterKey = info.GetBoolean("AllowEnterKey");
                }
                catch
                {
                    AllowEnterKey = true;
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// These keys must match the ones the deserialization constructor reads.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("TickerMode", TickerMode);
            info.AddValue("TickerSpeed", TickerSpeed);
            info.AddValue("ShowOnScreenKeyboard", ShowOnScreenKeyboard);
            info.AddValue("AllowEnterKey", AllowEnterKey);
        }

        /// <summary>
        /// A fixed 200x30 default size.
        /// </summary>
        public override Size DefaultSize
        {
            get
            {
                return new Size(200, 30);
            }
        }

        public TickMode TickerMode
        {
            get { return tickerMode; }
            set { tickerMode = value; }
        }

        public int TickerSpeed
        {
            get { return tickerSpeed; }
            set { tickerSpeed = value; }
        }

        public bool ShowOnScreenKeyboard
        {
            get { return showOnScreenKeyboard; }
            set { showOnScreenKeyboard = value; }
        }

        public bool AllowEnterKey
        {
            get { return allowEnterKey; }
            set { allowEnterKey = value; }
        }

        public override void CreateObjectImages()
        {
            // Renders once into a temporary bitmap and keeps a clone of it; the bitmap is disposed
            // when the using block ends.
            base.CreateObjectImages();

            try
            {
                using (Image img = new Bitmap(RealSize.Width, RealSize.Height))
                {
                    System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img);
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

                    using (SolidBrush fontBrush = new SolidBrush(ForeColor))
                    {
                        using (StringFormat format = new StringFormat())
                        {
                            // Without a template, the format keeps its defaults of Near and Near,
                            // so text sits at the top left. A template of another type throws on
                            // the cast, and the catch logs it.
                            if (Template != null)
                            {
                                format.Alignment = ((ControlTemplateTextfield)Template).AlignmentHorizontal;
                                format.LineAlignment = ((ControlTemplateTextfield)Template).AlignmentVertical;
                            }

                            // With a transparent BackColor nothing is filled, so the new bitmap's
                            // empty pixels stay see-through.
                            if (BackColor != Color.Transparent)
                            {
                                g.FillRectangle(new SolidBrush(BackColor), 0, 0, RealSize.Width, RealSize.Height);
                            }

                            if (Template != null)
                            {
                                if (((ControlTemplateTextfield)Template).BorderWidth > 0)
                                {
                                    int size = ((ControlTemplateTextfield)Template).BorderWidth;
                                    // The pen is centred on the rectangle's path, so the rectangle
                                    // is inset by half the pen width, using decimal division for
                                    // exact halves. Width 3 on a 200x30 field: floor(1.5) is 1 and
                                    // ceil(1.5) is 2, which gives (1, 1, 197, 27).
                                    g.DrawRectangle(new Pen(new SolidBrush(LineColor), size), new Rectangle((int)Math.Floor(new decimal(size) / new decimal(2)), (int)Math.Floor(new decimal(size) / new decimal(2)), RealSize.Width - (int)Math.Ceiling(new decimal(size) / new decimal(2)) - (int)Math.Floor(new decimal(size) / new decimal(2)), RealSize.Height - (int)Math.Ceiling(new decimal(size) / new decimal(2)) - (int)Math.Floor(new decimal(size) / new decimal(2))));
                                }
                            }

                            // The text is drawn last, so it sits on top of the background and the
                            // border.
                            g.DrawString(Text, Font, fontBrush, new Rectangle(0, 0, RealSize.Width, RealSize.Height), format);
                        }
                    }

                    // Only the default image is produced; both overrides below return it.
                    defaultImage = (Image)img.Clone();
                }
            }
            catch (Exception ex)
            {
                Components.WriteToEventLog("ControlPropertiesTextfield.CreateObjectImages() : " + ex.Message + "\r\n" + ex.StackTrace, true);
            }
        }

        public override Image MouseDownImage
        {
            get
            {
                return DefaultImage;
            }
        }
        public override Image MouseOverImage
        {
            get
            {
                return DefaultImage;
            }
        }

        /// <summary>
        /// Starts from a default-constructed field, then copies the shared fields. The commands and
        /// the template are cloned. The four text-field settings are copied at the end.
        /// </summary>
        protected override System.Object CloneIndividually()
        {
            ControlPropertiesTextfield item = new ControlPropertiesTextfield();

            item.AllowInput = AllowInput;
            item.AllowOverlayDrawing = AllowOverlayDrawing;

            item.commands = new System.Collections.Generic.List<IxvaraCommand>();
            foreach (IxvaraCommand c in commands)
                item.commands.Add((IxvaraCommand)c.Clone());

            item.enabled = enabled;
            item.lockPositionAndSize = lockPositionAndSize;
            item.ExecuteEventsIfNotVisible = ExecuteEventsIfNotVisible;

            item.Id = Id;
            item.initialValue = initialValue;
            item.maxValue = maxValue;
            item.minValue = minValue;
            item.name = name;
            item.overlayImage = overlayImage;
            item.overlayImageLayout = overlayImageLayout;
            item.overlayPercent = overlayPercent;
            item.path = path;
            item.realLocation = realLocation;
            item.realSize = realSize;
            item.region = region;
            item.RemoteIndex = RemoteIndex;
            item.RepeatTimerInterval = RepeatTimerInterval;
            item.ShowPleaseStandByMessage = ShowPleaseStandByMessage;
            item.template = (ControlTemplate)template.Clone();
            item.text = text;
            item.UpdateInterval = UpdateInterval;
            item.value = value;
            item.VisibilityConditionOperator = VisibilityConditionOperator;
            item.VisibilityConditionValue1 = VisibilityConditionValue1;
            item.VisibilityConditionValue2 = VisibilityConditionValue2;
            item.visible = visible;
            
            item.showInDesignView = showInDesignView;

            item.groupName = groupName;

            item.tickerMode = tickerMode;
            item.tickerSpeed = tickerSpeed;

            item.showOnScreenKeyboard = showOnScreenKeyboard;
            item.allowEnterKey = allowEnterKey;

            return item;
        }
    }
}
