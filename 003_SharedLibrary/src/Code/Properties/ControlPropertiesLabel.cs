/*
 * Holds the settings of a text label and turns them into the bitmap shown for it.
 * CreateObjectImages first calls UpdateAutoSize, so RealSize fits the measured text before the
 * bitmap is allocated. It then draws the background and the text, and stores one clone as the
 * default, mouse-down and mouse-over image alike. TextAlignment is written and read with the base
 * serialization data. CloneIndividually builds a fresh instance and copies fields into it one by
 * one.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.Serialization;
using SharedLibrary.Code.Templates;

namespace SharedLibrary.Code.Properties
{
    [Serializable()]
    public class ControlPropertiesLabel : ControlProperties, ISerializable
    {
        /// <summary>
        /// Used only as StringFormat.LineAlignment, so it sets vertical placement in the box; its
        /// default enum value is StringAlignment.Near.
        /// </summary>
        private StringAlignment alignment;

        /// <summary>
        /// The values go to width, height, x and y in that order. CloneIndividually uses this
        /// constructor and then overwrites the fields it copies.
        /// </summary>
        public ControlPropertiesLabel(): this(40, 100, 0, 0) {}
        public ControlPropertiesLabel(int width, int height, int x, int y): this(width, height, x, y, new ControlTemplateLabel()) {}
        public ControlPropertiesLabel(int width, int height, int x, int y, ControlTemplate template): base(width, height, x, y, template)
        {
            ObjectType = ObjectType.Label;
        }
        /// <summary>
        /// If the stored data has no "TextAlignment" entry, GetValue throws, the empty catch
        /// swallows it and alignment stays Near.
        /// </summary>
        protected ControlPropertiesLabel(SerializationInfo info, StreamingContext ctxt): base(info, ctxt)
        {
            try
            {
                TextAlignment = (StringAlignment)info.GetValue("TextAlignment", typeof(StringAlignment));
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// The key must match the one the deserialization constructor reads, or the value falls
        /// back to Near on load.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("TextAlignment", TextAlignment);
        }

        public StringAlignment TextAlignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        public override void CreateObjectImages()
        {
            base.CreateObjectImages();

            try
            {
                // This may change RealSize, so it must run before the bitmap below is created from
                // RealSize.
                UpdateAutoSize();

                using (Image img = new Bitmap(RealSize.Width, RealSize.Height))
                {
                    System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img);
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

                    Brush fontBrush = new SolidBrush(ForeColor);

                    // With a transparent BackColor nothing is filled, so the new bitmap's empty
                    // pixels stay see-through behind the text.
                    if (BackColor != Color.Transparent)
                    {
                        g.FillRectangle(new SolidBrush(BackColor), 0, 0, RealSize.Width, RealSize.Height);
                    }

                    StringFormat format = new StringFormat();
                    // Only the vertical alignment is set; the horizontal alignment keeps the
                    // StringFormat default of Near.
                    format.LineAlignment = TextAlignment;

                    g.DrawString(Text, Font, fontBrush, new RectangleF(0, 0, RealSize.Width, RealSize.Height), format);
                    fontBrush.Dispose();

                    // All three state fields point at the same clone; img itself is disposed when
                    // the using block ends.
                    defaultImage = mouseDownImage = mouseOverImage = (Image)img.Clone();
                }
            }
            catch (Exception ex)
            {
                // On any error the image fields keep whatever they held before this call.
                Components.WriteToEventLog("ControlPropertiesLabel.CreateObjectImages() : " + ex.Message + "\r\n" + ex.StackTrace, true);
            }
        }

        /// <summary>
        /// Measures Text in Font on a throwaway 10x10 bitmap and sizes the control to fit.
        /// SizeF.ToSize truncates, then 1 is added to each side: 63.4x15.6 becomes 63x15 and then
        /// 64x16.
        /// </summary>
        public void UpdateAutoSize()
        {
            if (Text != null && Text.Length > 0)
            {
                Image img = new Bitmap(10, 10);

                using (Graphics g = System.Drawing.Graphics.FromImage(img))
                {
                    SizeF sizef = g.MeasureString(Text, Font);
                    // RealSize is assigned only when the size actually differs.
                    if (RealSize.Width != sizef.ToSize().Width + 1 || RealSize.Height != sizef.ToSize().Height + 1)
                        RealSize = new Size(sizef.ToSize().Width + 1, sizef.ToSize().Height + 1);
                }

                img.Dispose();
                img = null;
            }
            else
            {
                // Null or empty text gets a fixed 50x20 box, because there is nothing to measure.
                RealSize = new Size(50, 20);
            }
        }
        
        /// <summary>
        /// Copies state into a new label by hand. The commands and the template are cloned item by
        /// item; every other field is assigned as it stands. The rendered images are not copied
        /// here.
        /// </summary>
        protected override System.Object CloneIndividually()
        {
            ControlPropertiesLabel item = new ControlPropertiesLabel();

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

            // This is the label's own field. Any field added to this class must also be copied
            // here, or clones lose it.
            item.alignment = alignment;

            return item;
        }
    }
}
