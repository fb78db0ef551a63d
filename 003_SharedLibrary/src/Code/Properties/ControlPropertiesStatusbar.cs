/*
 * Models a progress bar. The filled part is Value's share of the MinValue..MaxValue range, applied
 * along the width or the height. CreateObjectImages draws either a colour gradient or template
 * images, picked by the template's UseColors flag. Alignment picks the axis and LeftToRight picks
 * the edge the fill grows from. Only defaultImage is rendered, and both mouse-state images return
 * it. Alignment and LeftToRight are serialized, each with its own fallback on load.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using SharedLibrary.Code.Templates;

namespace SharedLibrary.Code.Properties
{
    [Serializable()]
    public class ControlPropertiesStatusbar : ControlProperties, ISerializable
    {
        /// <summary>
        /// LinearGradientMode serves as the fill axis. Drawing handles only Horizontal and
        /// Vertical; any other mode leaves the filled size at 0x0, so only the background appears.
        /// </summary>
        private System.Drawing.Drawing2D.LinearGradientMode alignment;

        public ControlPropertiesStatusbar() : this(40, 100, 0, 0) { }
        /// <summary>
        /// Only constructors that pass through this one start at initialValue 50; the five-argument
        /// constructor leaves the base value.
        /// </summary>
        public ControlPropertiesStatusbar(int width, int height, int x, int y) : this(width, height, x, y, new ControlTemplateStatusbar()) { this.initialValue = 50;  }
        /// <summary>
        /// On the vertical axis, true anchors the fill at the bottom so it grows upward; false
        /// anchors it at the top.
        /// </summary>
        private bool leftToRight = true;
        
        public ControlPropertiesStatusbar(int width, int height, int x, int y, ControlTemplate template) : base(width, height, x, y, template)
        {
            ObjectType = ObjectType.Statusbar;
        }
        /// <summary>
        /// Each value is read in its own try block, so a missing Alignment entry does not stop
        /// LeftToRight from loading. The fallbacks are Horizontal and true.
        /// </summary>
        protected ControlPropertiesStatusbar(SerializationInfo info, StreamingContext ctxt): base(info, ctxt)
        {
            try
            {
                Alignment = (System.Drawing.Drawing2D.LinearGradientMode)info.GetValue("Alignment", typeof(System.Drawing.Drawing2D.LinearGradientMode));
            }
            catch
            {
                this.Alignment = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            }

            try
            {
                this.LeftToRight = info.GetBoolean("LeftToRight");
            }
            catch
            {
                this.LeftToRight = true;
            }
        }
        /// <summary>
        /// The keys must match those the deserialization constructor reads.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("Alignment", Alignment);
            info.AddValue("LeftToRight", LeftToRight);
        }

        public override Size DefaultSize
        {
            get
            {
                return new Size(200, 30);
            }
        }

        public System.Drawing.Drawing2D.LinearGradientMode Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }


        public bool LeftToRight
        {
            get { return leftToRight; }
            set { leftToRight = value; }
        }

        public override void CreateObjectImages()
        {
            base.CreateObjectImages();

            try
            {
                using (Image img = new Bitmap(RealSize.Width, RealSize.Height))
                {
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(img))
                    {
                    // The size of the value range; the filled size below is scaled by Value's
                    // offset inside it.
                    int dif = this.MaxValue - this.MinValue;
                    Size curRect = new Size();
                    // An empty range would divide by zero, so a fixed 1x1 filled size is used
                    // instead.
                    if (dif == 0)
                    {
                        curRect = new Size(1, 1);
                    }
                    else if (alignment == System.Drawing.Drawing2D.LinearGradientMode.Horizontal)
                    {
                        // Width times the filled fraction, rounded. Example: Width 200, MinValue
                        // 0, MaxValue 100, Value 50 gives 200 * 0.5 = 100 pixels.
                        int xSize = (int)Math.Round((double)RealSize.Width * ((double)((double)(this.Value - this.MinValue) / (double)(dif))));
                        curRect = new Size(xSize, RealSize.Height);
                    }
                    else if (alignment == System.Drawing.Drawing2D.LinearGradientMode.Vertical)
                    {
                        int ySize = (int)Math.Round((double)RealSize.Height * ((double)((double)(this.Value - this.MinValue) / (double)(dif))));
                        curRect = new Size(RealSize.Width, ySize);
                    }

                    // The template is cast to ControlTemplateStatusbar; if it is another type the
                    // cast throws and the catch logs the error.
                    if (((ControlTemplateStatusbar)Template).UseColors == true)
                    {
                        System.Drawing.Drawing2D.LinearGradientMode gradientMode_Background = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
                        System.Drawing.Drawing2D.LinearGradientMode gradientMode_Foreground = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;

                        // The gradient directions come from the template and do not depend on the
                        // fill axis in alignment.
                        if (((ControlTemplateStatusbar)Template).GradientVertical == true)
                            gradientMode_Background = System.Drawing.Drawing2D.LinearGradientMode.Vertical;

                        if (((ControlTemplateStatusbar)Template).Foreground_GradientVertical == true)
                            gradientMode_Foreground = System.Drawing.Drawing2D.LinearGradientMode.Vertical;

                        // draw background
                        Brush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, RealSize.Width, RealSize.Height), this.BackColor, ((ControlTemplateStatusbar)Template).BackColor2, gradientMode_Background);
                        // The background gradient runs from BackColor to the template's BackColor2
                        // across the whole control.
                        g.FillRectangle(brush, 0, 0, RealSize.Width, RealSize.Height);


                        // The foreground brush spans the whole control, not just the filled part,
                        // so each colour stays at a fixed spot and the fill uncovers more of the
                        // gradient as Value grows.
                        brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, RealSize.Width, RealSize.Height), this.ForeColor, ((ControlTemplateStatusbar)Template).ForeColor2, gradientMode_Foreground);

                        if (alignment == System.Drawing.Drawing2D.LinearGradientMode.Horizontal)
                        {
                            // Horizontal fill starts at the left edge, or at the right edge when
                            // leftToRight is false: Width 200 with 60 filled starts at x 140.
                            if (leftToRight == true)
                                g.FillRectangle(brush, 0, 0, curRect.Width, curRect.Height);
                            else
                                g.FillRectangle(brush, RealSize.Width - curRect.Width, 0, curRect.Width, curRect.Height);
                        }
                        else if (alignment == System.Drawing.Drawing2D.LinearGradientMode.Vertical)
                        {
                            // Bottom-anchored fill starts at Height minus the filled height. It is
                            // given the full Height, so the part below the bitmap is clipped. The
                            // top-anchored case fills from y 0 down.
                            if (leftToRight == true)
                                g.FillRectangle(brush, 0, RealSize.Height - curRect.Height, curRect.Width, RealSize.Height);
                            else
                                g.FillRectangle(brush, 0, 0, RealSize.Width, curRect.Height);
                        }

                        if (((ControlTemplateStatusbar)Template).BorderWidth > 0)
                        {
                            Pen pen = new Pen(new SolidBrush(LineColor), ((ControlTemplateStatusbar)Template).BorderWidth);
                            // Inset alignment keeps the stroke inside the rectangle instead of
                            // centring it on the edge.
                            pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                            // For a one-pixel border the rectangle shrinks by one, so the right
                            // and bottom lines land on the last pixel row and column instead of
                            // past the bitmap.
                            if (((ControlTemplateStatusbar)Template).BorderWidth == 1)
                                g.DrawRectangle(pen, 0, 0, RealSize.Width - 1, RealSize.Height - 1);
                            else
                                g.DrawRectangle(pen, 0, 0, RealSize.Width, RealSize.Height);

                            pen.Dispose();
                        }

                        brush.Dispose();
                    }
                    else
                    {
                        // draw background
                        if (((ControlTemplateStatusbar)Template).Background_Image != null)
                        {
                            // The template's image is locked while it is drawn, so this draw
                            // cannot overlap other code that locks the same image instance.
                            lock (((ControlTemplateStatusbar)Template).Background_Image)
                            {
                                g.DrawImage(((ControlTemplateStatusbar)Template).Background_Image, 0, 0, RealSize.Width, RealSize.Height);
                            }
                        }
                        else
                        {
                            // Without a background image, the whole control is filled black.
                            g.FillRectangle(new SolidBrush(Color.Black), 0, 0, RealSize.Width, RealSize.Height);
                        }

                        // draw image
                        if (((ControlTemplateStatusbar)Template).Foreground_Image != null)
                        {
                            lock (((ControlTemplateStatusbar)Template).Foreground_Image)
                            {
                                Image img_small = ((ControlTemplateStatusbar)Template).Foreground_Image;
                                // The filled width is mapped onto the source image. Example: a
                                // 400-pixel-wide image, 100 filled of 200 gives 200 source pixels;
                                // the cast truncates.
                                int xSize = (int)((double)img_small.Width * (double)curRect.Width / (double)RealSize.Width);
                                // The defaults cover horizontal left-to-right: the left part of
                                // the image goes to the left part of the control.
                                Rectangle fromRect = new Rectangle(0, 0, xSize, img_small.Height);
                                Rectangle toRect = new Rectangle(0, 0, curRect.Width, curRect.Height);
                            
                                if (alignment == System.Drawing.Drawing2D.LinearGradientMode.Horizontal)
                                {
                                    if (leftToRight)
                                    {
                                        // from left to right is default
                                    }
                                    else
                                    {
                                        // Right-anchored fill takes the matching right-hand slice
                                        // of the source image.
                                        toRect = new Rectangle(RealSize.Width - curRect.Width, 0, curRect.Width, curRect.Height);
                                        fromRect = new Rectangle(img_small.Width - xSize, 0, xSize, img_small.Height);
                                    }
                                }
                                else if (alignment == System.Drawing.Drawing2D.LinearGradientMode.Vertical)
                                {
                                    // Vertical fill maps the filled height onto the image height
                                    // the same way. On this axis the filled width equals the
                                    // control width, so the whole image width is used.
                                    int ySize = (int)((double)img_small.Height * (double)curRect.Height / (double)RealSize.Height);
                                    if (leftToRight == true)
                                    {
                                        toRect = new Rectangle(0, RealSize.Height - curRect.Height, curRect.Width, curRect.Height);
                                        // Bottom-anchored fill uses the bottom slice of the image.
                                        fromRect = new Rectangle(0, img_small.Height - ySize, img_small.Width, ySize);
                                    }
                                    else
                                    {
                                        // Top-anchored fill keeps the default destination at the
                                        // origin and takes the top slice of the image.
                                        fromRect = new Rectangle(0, 0, img_small.Width, ySize);
                                    }
                                }
                                // DrawImage scales the source slice into the destination
                                // rectangle, in pixels.
                                g.DrawImage(img_small, toRect, fromRect, System.Drawing.GraphicsUnit.Pixel);
                            }
                        }
                        else
                        {
                            // Without a foreground image, a dark grey bar is drawn inset from the
                            // filled area: 100x30 filled gives a 97x28 rectangle at (1,1).
                            g.FillRectangle(new SolidBrush(Color.DarkGray), 1, 1, (curRect.Width - 3), (curRect.Height - 2));
                        }
                    }
                    // Only the default image is stored; the two overrides below return it for the
                    // other states.
                    defaultImage = (Image)img.Clone();
                    }
                }
            }
            catch (Exception ex)
            {
                Components.WriteToEventLog("ControlPropertiesStatusbar.CreateObjectImages() : " + ex.Message + "\r\n" + ex.StackTrace, true);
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
        /// The constructor used here sets initialValue to 50, but the copy below overwrites it.
        /// Alignment and leftToRight are copied at the end.
        /// </summary>
        protected override System.Object CloneIndividually()
        {
            ControlPropertiesStatusbar item = new ControlPropertiesStatusbar();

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

            item.alignment = alignment;

            item.leftToRight = leftToRight;

            return item;
        }
    }
}
