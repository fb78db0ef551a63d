using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.Serialization;
using SharedLibrary.Code.Templates;

namespace SharedLibrary.Code.Properties
{
    /// <summary>
    /// Settings of a button: push or toggle, and for the fixed buttons of the playlist pages the
    /// function they have. It is drawn in three looks (normal, mouse over, pressed) from its
    /// ControlTemplateButton.
    /// </summary>
    [Serializable]
    public class ControlPropertiesButton : ControlProperties, ISerializable
    {
        private ButtonMode buttonMode = ButtonMode.Normal;
        private ButtonType buttonType = ButtonType.Normal;

        public ControlPropertiesButton() : this(100, 50, 0, 0) { }
        public ControlPropertiesButton(int width, int height, int x, int y) : this(width, height, x, y, new ControlTemplateButton()) { }
        public ControlPropertiesButton(int width, int height, int x, int y, ControlTemplate template) : base(width, height, x, y, template)
        {
            ObjectType = ObjectType.Button;
        }

        /// <summary>
        /// Deserialization constructor; a missing entry keeps its default.
        /// </summary>
        protected ControlPropertiesButton(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            try { buttonMode = (ButtonMode)info.GetValue("ButtonMode", typeof(ButtonMode)); } catch { }
            try { buttonType = (ButtonType)info.GetValue("ButtonType", typeof(ButtonType)); } catch { }
        }

        public virtual new void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("ButtonMode", buttonMode);
            info.AddValue("ButtonType", buttonType);
        }

        public ButtonMode ButtonMode
        {
            get { return buttonMode; }
            set { buttonMode = value; }
        }

        /// <summary>
        /// Normal for a button the user places; the fixed buttons of the playlist pages carry their
        /// function here.
        /// </summary>
        public ButtonType ButtonType
        {
            get { return buttonType; }
            set { buttonType = value; }
        }

        /// <summary>
        /// Corner radius of the template, used by the RoundedRectangle shape.
        /// </summary>
        public int CornerRadius
        {
            get { return template != null ? template.CornerRadius : 0; }
            set { if (template != null) template.CornerRadius = value; }
        }

        /// <summary>
        /// Draws the three looks inside the button's outline: colour gradients or pictures
        /// (stretched or tiled), a highlight over the upper half when ShineIntensity is above 0,
        /// the border and the text.
        /// </summary>
        public override void CreateObjectImages()
        {
            base.CreateObjectImages();

            try
            {
                ControlTemplateButton t = (ControlTemplateButton)Template;
                defaultImage = DrawLook(t, BackColor, t.BackColor2, t.GradientMode, t.Image);
                mouseOverImage = DrawLook(t, t.Over_BackColor, t.Over_BackColor2, t.Over_GradientMode, t.Over_Image);
                mouseDownImage = DrawLook(t, t.Down_BackColor, t.Down_BackColor2, t.Down_GradientMode, t.Down_Image);
            }
            catch (Exception ex)
            {
                Components.WriteToEventLog("ControlPropertiesButton.CreateObjectImages() : " + ex.Message + "\r\n" + ex.StackTrace, true);
            }
        }

        private Image DrawLook(ControlTemplateButton t, Color color1, Color color2, LinearGradientMode mode, Image picture)
        {
            Rectangle bounds = new Rectangle(0, 0, RealSize.Width, RealSize.Height);
            Image img = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(img))
            {
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SetClip(path);

                if (t.UseColors || picture == null)
                {
                    using (Brush brush = new LinearGradientBrush(bounds, color1, color2, mode))
                        g.FillPath(brush, path);
                }
                else if (t.UseTiledImages)
                {
                    using (TextureBrush brush = new TextureBrush(picture, WrapMode.Tile))
                        g.FillPath(brush, path);
                }
                else
                {
                    g.DrawImage(picture, bounds);
                }

                if (t.ShineIntensity > 0)
                {
                    int alpha = Math.Min(255, (int)t.ShineIntensity);
                    Rectangle upper = new Rectangle(0, 0, bounds.Width, Math.Max(1, bounds.Height / 2));
                    using (Brush shine = new LinearGradientBrush(upper, Color.FromArgb(alpha, Color.White), Color.FromArgb(0, Color.White), LinearGradientMode.Vertical))
                        g.FillRectangle(shine, upper);
                }

                g.ResetClip();
                if (t.BorderWidth > 0)
                {
                    using (Pen pen = new Pen(LineColor, t.BorderWidth))
                    {
                        pen.Alignment = PenAlignment.Inset;
                        // As with the indicator, a one-pixel pen is drawn centred at 2 pixels, so its
                        // right and bottom lines stay inside the image.
                        if (t.BorderWidth == 1) { pen.Alignment = PenAlignment.Center; pen.Width = 2F; }
                        g.DrawPath(pen, path);
                    }
                }

                StringFormat format = new StringFormat();
                format.Alignment = t.AlignmentHorizontal;
                format.LineAlignment = t.AlignmentVertical;
                using (Brush fontBrush = new SolidBrush(ForeColor))
                    g.DrawString(Text, Font, fontBrush, bounds, format);
            }
            return img;
        }

        /// <summary>
        /// Copies every field; commands and the template are cloned, the outline and overlay image
        /// are shared.
        /// </summary>
        protected override object CloneIndividually()
        {
            ControlPropertiesButton item = new ControlPropertiesButton();

            item.AllowInput = AllowInput;
            item.AllowOverlayDrawing = AllowOverlayDrawing;

            item.commands = new List<IxvaraCommand>();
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

            item.buttonMode = buttonMode;
            item.buttonType = buttonType;

            return item;
        }
    }
}
