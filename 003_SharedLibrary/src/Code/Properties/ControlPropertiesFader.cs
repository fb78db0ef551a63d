/*
 * Describes a slider control whose knob position follows Value between MinValue and MaxValue. The
 * knob is drawn along the right edge for Vertical alignment or along the bottom edge for
 * Horizontal. CreateObjectImages first calls UpdateScalings, which derives the pixel travel and a
 * value-per-pixel ratio from RealSize and the template's KnobSize. It then calls
 * UpdateKnobLocation, which turns Value into KnobLocation using that ratio, so the two must run in
 * that order. The drawing renders the track, tick marks and min/max labels, then places an idle
 * knob into defaultImage and a pressed knob into mouseDownImage. Alignment and FaderStep are the
 * extra settings that are serialized and cloned.
 */
using System;
using System.Collections.Generic;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace SharedLibrary.Code.Properties
{
    [Serializable]
    public class ControlPropertiesFader : ControlProperties, ISerializable
    {

        // these values are configured internally, there is no need to save them
        private double value_range;
        /// <summary>
        /// Pixel distance the knob's left or top edge can travel: the control's width or height
        /// minus twice the half knob size.
        /// </summary>
        private double pix_range;
        /// <summary>
        /// One percent of the absolute value range.
        /// </summary>
        private double value_per_cent1;
        /// <summary>
        /// One percent of pix_range.
        /// </summary>
        private double value_per_cent2;
        /// <summary>
        /// Half the knob width, rounded up; used by the horizontal scaling.
        /// </summary>
        private int margin_h;
        /// <summary>
        /// Half the knob height, rounded to the nearest integer; used by the vertical scaling.
        /// </summary>
        private int margin_v;
        /// <summary>
        /// Value units per pixel, equal to value_range / pix_range. UpdateKnobLocation moves the
        /// knob only while this is above zero.
        /// </summary>
        private double relation;
        /// <summary>
        /// The last knob offsets computed by UpdateKnobLocation. They are fields rather than
        /// locals, so they keep their values between calls.
        /// </summary>
        private int x;
        private int y;
        private int val_draw;
        
        /// <summary>
        /// Defaults to 40 by 100 at the origin, with a new fader template supplied by the next
        /// constructor.
        /// </summary>
        public ControlPropertiesFader()
            : this(40 , 100 , 0 , 0)
        {
            
        }

        public ControlPropertiesFader(int width
                                    , int height
                                    , int x
                                    , int y)
            : this(width , height , x , y , new ControlTemplateFader())
        {
            
        }

        /// <summary>
        /// Only Vertical and Horizontal are laid out. Any other LinearGradientMode leaves the knob
        /// position unchanged and draws no track or labels.
        /// </summary>
        private LinearGradientMode alignment = LinearGradientMode.Vertical;
        private int faderStep = 1;

        /// <summary>
        /// Top-left corner of the knob inside the control's bitmap. Because it is a public field,
        /// UpdateKnobLocation can set X and Y in place; a Point property would return a copy, and
        /// assigning to that copy's members does not compile.
        /// </summary>
        public Point KnobLocation = new Point(0 , 0);

        /// <summary>
        /// The template should be a ControlTemplateFader, since the scaling and drawing code casts
        /// Template to that type.
        /// </summary>
        public ControlPropertiesFader(int width
                                    , int height
                                    , int x
                                    , int y
                                    , ControlTemplate template)
            : base(width , height , x , y , template)
        {
            this.ObjectType = ObjectType.Fader;
        }

        /// <summary>
        /// Both values are read inside one try. If Alignment is missing, FaderStep is not read
        /// either, and both keep their defaults (Vertical and 1). If only FaderStep is missing, the
        /// Alignment already read is kept.
        /// </summary>
        protected ControlPropertiesFader(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            try
            {
                Alignment = (LinearGradientMode)info.GetValue("Alignment", typeof(LinearGradientMode));
                FaderStep = (int)info.GetValue("FaderStep", typeof(int));
            }
            catch
            {
            }
        }

        /// <summary>
        /// These keys must match the ones the deserialization constructor reads.
        /// </summary>
        public virtual new void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("Alignment", Alignment);
            info.AddValue("FaderStep", FaderStep);
        }

        /// <summary>
        /// Wider than tall at 200 by 40, whereas the parameterless constructor starts at 40 by 100.
        /// </summary>
        public override Size DefaultSize
        {
            get
            {
                return new Size(200, 40);
            }
        }

        public LinearGradientMode Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        public int FaderStep
        {
            get { return faderStep; }
            set { faderStep = value; }
        }

        public override void CreateObjectImages()
        {
            base.CreateObjectImages();

            try
            {
                using (Image image = new Bitmap(RealSize.Width, RealSize.Height))
                {
                    using (Graphics jpg = Graphics.FromImage(image))
                    {

                        #region Prepare Tools

                        jpg.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        jpg.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        jpg.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                        jpg.SmoothingMode = SmoothingMode.AntiAlias;

                        // The scalings must be refreshed before the knob location, because
                        // UpdateKnobLocation divides by the relation computed there.
                        UpdateScalings();
                        UpdateKnobLocation();

                        StringFormat formatString = new StringFormat();
                        formatString.Alignment = StringAlignment.Center;
                        formatString.LineAlignment = StringAlignment.Center;

                        #endregion

                        #region Create Background Image

                        // Fill Background
                        if (this.BackColor != Color.Transparent)
                        {
                            // A transparent BackColor skips the fill and leaves the new bitmap's
                            // pixels untouched.
                            jpg.FillRectangle(new SolidBrush(BackColor) , 0 , 0 , RealSize.Width , RealSize.Height);
                        }

                        #region Drawing Brushes, Pens

                        // Zeichen Tools erstellen
                        SolidBrush brWTL = new SolidBrush(ForeColor);
                        SolidBrush brTL = new SolidBrush(LineColor);
                        Pen pWTL = new Pen(brWTL , 2);
                        Pen pTL = new Pen(brTL , 2);
                        Pen pTLg = new Pen(brTL , 1);
                        int ima = 0;
                        int gri = 0;

                        // Half knob sizes, rounded up, keep each track end half a knob in from the
                        // edge, so the knob's centre can sit on either end.
                        int x_margin = (int)Math.Ceiling(((ControlTemplateFader)this.Template).KnobSize.Width / 2.0);
                        int y_margin = (int)Math.Ceiling(((ControlTemplateFader)this.Template).KnobSize.Height / 2.0);

                        #endregion

                        // Zeichen Rectangles
                        if (Alignment == LinearGradientMode.Vertical)
                        {
                            // Vertical track: a line x_margin in from the right edge, running from
                            // y_margin down to y_margin above the bottom.
                            jpg.DrawLine(pTL , new Point(RealSize.Width - x_margin , y_margin) , new Point(RealSize.Width - x_margin , RealSize.Height - y_margin));

                            // Zeichen Scalierung 
                            if (((ControlTemplateFader)this.Template).GridHeight > 0)
                            {
                                // With GridHeight above zero, caps are drawn across the knob
                                // column at both track ends, then 5-pixel ticks every GridHeight
                                // pixels just left of the track. Example: Height 100, knob height
                                // 20 (y_margin 10) and GridHeight 20 give caps at y 10 and 90; the
                                // loop runs while gri < 70, so ticks land at 30 and 50.
                                jpg.DrawLine(pTL , new Point(RealSize.Width - 2 * x_margin , y_margin) , new Point(RealSize.Width , y_margin));
                                jpg.DrawLine(pTL , new Point(RealSize.Width - 2 * x_margin , RealSize.Height - y_margin) , new Point(RealSize.Width , RealSize.Height - y_margin));
                                for (gri = y_margin + ((ControlTemplateFader)this.Template).GridHeight; gri < RealSize.Height - y_margin - ((ControlTemplateFader)this.Template).GridHeight; gri += ((ControlTemplateFader)this.Template).GridHeight)
                                {
                                    jpg.DrawLine(pTLg , new Point(RealSize.Width - x_margin - 10 , gri) , new Point(RealSize.Width - x_margin - 5 , gri));
                                }
                            }

                            // string min max
                            RectangleF rect4 = new RectangleF(0 , 0 , RealSize.Width - ((ControlTemplateFader)this.Template).KnobSize.Width , 2 * y_margin);
                            // LabelMax is centred in a top band 2*y_margin high, spanning the
                            // width to the left of the knob column. LabelMin goes in the matching
                            // band at the bottom.
                            jpg.DrawString(((ControlTemplateFader)this.Template).LabelMax , this.Font , brWTL , rect4 , formatString);

                            RectangleF rect5 = new RectangleF(0 , RealSize.Height - 2 * y_margin , RealSize.Width - ((ControlTemplateFader)this.Template).KnobSize.Width , RealSize.Height - (RealSize.Height - 2 * y_margin));
                            jpg.DrawString(((ControlTemplateFader)this.Template).LabelMin , this.Font , brWTL , rect5 , formatString);
                        }
                        else if (Alignment == LinearGradientMode.Horizontal)
                        {
                            // Horizontal track: a line y_margin above the bottom edge, from
                            // x_margin to x_margin short of the right edge. Caps and ticks follow
                            // the vertical rules turned on their side.
                            jpg.DrawLine(pTL , new Point(x_margin , RealSize.Height - y_margin) , new Point(RealSize.Width - x_margin , RealSize.Height - y_margin));

                            // Zeichen Scalierung
                            if (((ControlTemplateFader)this.Template).GridHeight > 0)
                            {
                                jpg.DrawLine(pTL , new Point(x_margin , RealSize.Height - 2 * y_margin) , new Point(x_margin , RealSize.Height));
                                jpg.DrawLine(pTL , new Point(RealSize.Width - x_margin , RealSize.Height - 2 * y_margin) , new Point(RealSize.Width - x_margin , RealSize.Height));                                
                                for (ima = x_margin + ((ControlTemplateFader)this.Template).GridHeight; ima < RealSize.Width - x_margin - ((ControlTemplateFader)this.Template).GridHeight; ima += ((ControlTemplateFader)this.Template).GridHeight)
                                {
                                    jpg.DrawLine(pTLg , new Point(ima , RealSize.Height - y_margin - 5) , new Point(ima , RealSize.Height - y_margin - 10));
                                }
                            }

                            // string min max
                            RectangleF rect4 = new RectangleF(0 , 0 , jpg.MeasureString(((ControlTemplateFader)this.Template).LabelMin , this.Font).Width , RealSize.Height - ((ControlTemplateFader)this.Template).KnobSize.Height);
                            // LabelMin is centred in a box at the left as wide as its measured
                            // text, and LabelMax in a box of its own text width flush with the
                            // right edge. Both boxes stop above the knob row.
                            jpg.DrawString(((ControlTemplateFader)this.Template).LabelMin , this.Font , brWTL , rect4 , formatString);

                            RectangleF rect5 = new RectangleF(RealSize.Width - jpg.MeasureString(((ControlTemplateFader)this.Template).LabelMax , this.Font).Width , 0 , jpg.MeasureString(((ControlTemplateFader)this.Template).LabelMax , this.Font).Width , RealSize.Height - ((ControlTemplateFader)this.Template).KnobSize.Height);
                            jpg.DrawString(((ControlTemplateFader)this.Template).LabelMax , this.Font , brWTL , rect5 , formatString);
                        }

                        #endregion

                        #region Create Mouse-Down Image

                        // make some modification to the off-image

                        ControlTemplateFader fdr = (ControlTemplateFader)this.Template;

                        // The knob is drawn on its own bitmap of KnobSize. on_image is cloned from
                        // the still-empty off_image, so both start identical before the idle and
                        // pressed knobs are painted. Without UseColors, Image and Down_Image are
                        // stretched to KnobSize, with a black fill wherever either is null.
                        using (Image off_image = new Bitmap(fdr.KnobSize.Width , fdr.KnobSize.Height))
                        {
                            using (Image on_image = (Image)off_image.Clone())
                            {
                                using (Graphics jpg_off = Graphics.FromImage(off_image))
                                {
                                    using (Graphics jpg_on = Graphics.FromImage(on_image))
                                    {

                                        // klassisch
                                        if (fdr.UseColors == true)
                                        {
                                            // In colour mode the idle knob runs from
                                            // Knob_BackColor to BackColor2 and the pressed knob
                                            // from Down_BackColor to Down_BackColor2. Each
                                            // gradient is horizontal unless its GradientVertical
                                            // flag is set.
                                            LinearGradientMode gm = LinearGradientMode.Horizontal;
                                            LinearGradientMode gm2 = LinearGradientMode.Horizontal;

                                            if (fdr.GradientVertical == true) gm = LinearGradientMode.Vertical;
                                            if (fdr.Down_GradientVertical == true) gm2 = LinearGradientMode.Vertical;

                                            LinearGradientBrush br_off = new LinearGradientBrush(new Rectangle(0 , 0 , fdr.KnobSize.Width , fdr.KnobSize.Height)
                                                                                               , fdr.Knob_BackColor , fdr.BackColor2 , gm);
                                            LinearGradientBrush br_on = new LinearGradientBrush(new Rectangle(0 , 0 , fdr.KnobSize.Width , fdr.KnobSize.Height)
                                                                                               , fdr.Down_BackColor
                                                                                                , fdr.Down_BackColor2 , gm2);

                                            Pen pn_off = new Pen(new SolidBrush(fdr.BorderColor) , 1);
                                            Pen pn_on = new Pen(new SolidBrush(fdr.Down_BorderColor) , 1);

                                            // Rectangle gives a rectangular knob, and any other
                                            // shape falls through to the ellipse. Width and height
                                            // are reduced by one so the 1-pixel border stays
                                            // inside the knob bitmap.
                                            switch (fdr.Shape)
                                            {
                                                case ObjectShape.Rectangle:

                                                    jpg_off.FillRectangle(br_off , 0 , 0 , fdr.KnobSize.Width - 1 , fdr.KnobSize.Height - 1);
                                                    jpg_on.FillRectangle(br_on , 0 , 0 , fdr.KnobSize.Width - 1 , fdr.KnobSize.Height - 1);

                                                    jpg_off.DrawRectangle(pn_off , 0 , 0 , fdr.KnobSize.Width - 1 , fdr.KnobSize.Height - 1);
                                                    jpg_on.DrawRectangle(pn_on , 0 , 0 , fdr.KnobSize.Width - 1 , fdr.KnobSize.Height - 1);
                                                    break;
                                                default:
                                                    jpg_off.FillEllipse(br_off , 0 , 0 , fdr.KnobSize.Width - 1 , fdr.KnobSize.Height - 1);
                                                    jpg_on.FillEllipse(br_on , 0 , 0 , fdr.KnobSize.Width - 1 , fdr.KnobSize.Height - 1);

                                                    jpg_off.DrawEllipse(pn_off , 0 , 0 , fdr.KnobSize.Width - 1 , fdr.KnobSize.Height - 1);
                                                    jpg_on.DrawEllipse(pn_on , 0 , 0 , fdr.KnobSize.Width - 1 , fdr.KnobSize.Height - 1);
                                                    break;
                                            }

                                            br_off.Dispose();
                                            br_on.Dispose();
                                        }
                                        else
                                        {
                                            // image based

                                            // picture
                                            if (fdr.Image != null)
                                                jpg_off.DrawImage(fdr.Image , 0 , 0 , fdr.KnobSize.Width , fdr.KnobSize.Height);
                                            else
                                                jpg_off.FillRectangle(new SolidBrush(System.Drawing.Color.Black) , 0 , 0 , fdr.KnobSize.Width , fdr.KnobSize.Height);

                                            // picture down
                                            if (fdr.Down_Image != null)
                                                jpg_on.DrawImage(fdr.Down_Image , 0 , 0 , fdr.KnobSize.Width , fdr.KnobSize.Height);
                                            else
                                                jpg_on.FillRectangle(new SolidBrush(System.Drawing.Color.Black) , 0 , 0 , fdr.KnobSize.Width , fdr.KnobSize.Height);
                                        }

                                        // image2 is cloned from the background before the idle
                                        // knob is drawn. As a result the mouse-down image holds
                                        // only the pressed knob and the default image only the
                                        // idle one, both at KnobLocation.
                                        using (Image image2 = (Image)image.Clone())
                                        {

                                            using (Graphics jpg2 = Graphics.FromImage(image2))
                                            {

                                                #region Draw get on_image into image

                                                jpg.DrawImage(off_image , KnobLocation.X , KnobLocation.Y);
                                                jpg2.DrawImage(on_image , KnobLocation.X , KnobLocation.Y);
                                                #endregion

                                                #region Dispose Tools

                                                brWTL.Dispose();
                                                brTL.Dispose();
                                                pWTL.Dispose();
                                                pTL.Dispose();
                                                pTLg.Dispose();

                                                #endregion

                                                // Clones are kept because image and image2 are
                                                // disposed when their using blocks end.
                                                defaultImage = (Image)image.Clone();
                                                mouseDownImage = (Image)image2.Clone();
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure the error goes to the event log, and the images this method would
                // have assigned keep their earlier values.
                Components.WriteToEventLog("ControlPropertiesFader.CreateObjectImages() : " + ex.Message + "\r\n" + ex.StackTrace, true);
            }
        }

        /// <summary>
        /// Hovering shows the idle image; only the pressed state has a picture of its own.
        /// </summary>
        public override Image MouseOverImage
        {
            get
            {
                return this.defaultImage;
            }
        }

        /// <summary>
        /// Does nothing while RealSize has a zero or negative side, leaving the earlier scaling
        /// fields in place. Math.Abs gives the same range for swapped limits, and
        /// UpdateKnobLocation handles the direction. Horizontal example: width 200, knob width 20,
        /// MinValue 0 and MaxValue 100 give margin_h 10, pix_range 180, value_per_cent1 1.0,
        /// value_per_cent2 1.8 and relation of about 0.556 value units per pixel.
        /// </summary>
        public void UpdateScalings()
        {
            if (RealSize.Width > 0 && RealSize.Height > 0)
            {
                // these values are configured internally, there is no need to save them
                value_range = Math.Abs(MaxValue - MinValue);
                if (Alignment == LinearGradientMode.Horizontal)
                {
                    margin_h = (int)Math.Ceiling(((ControlTemplateFader)this.Template).KnobSize.Width / 2.0);

                    pix_range = RealSize.Width - 2 * margin_h;
                    value_per_cent1 = value_range / 100.0;
                }
                else if (Alignment == LinearGradientMode.Vertical)
                {
                    // The vertical margin uses Math.Round, which sends halves to the even
                    // neighbour, while the horizontal margin rounds up. A knob 13 pixels high
                    // therefore gives margin_v 6, where the horizontal rule would give 7.
                    margin_v = (int)Math.Round(((ControlTemplateFader)this.Template).KnobSize.Height / 2.0);

                    pix_range = RealSize.Height - 2 * margin_v;
                    value_per_cent1 = value_range / 100.0;
                }

                // If neither alignment matched, pix_range is whatever an earlier call left.
                value_per_cent2 = pix_range / 100.0;

                // relation equals value_range / pix_range. Equal limits make it zero, which stops
                // UpdateKnobLocation from moving the knob.
                relation = value_per_cent1 / value_per_cent2;
            }
        }

        /// <summary>
        /// Converts Value into the knob's top-left corner, clamped to the control. MinValue always
        /// maps to the left or bottom end and MaxValue to the right or top end, whichever limit is
        /// larger. Continuing the scaling example, Value 50 gives x = round(50 / 0.556) = 90, and Y
        /// becomes the height minus the knob height.
        /// </summary>
        public void UpdateKnobLocation()
        {
            if (Alignment == LinearGradientMode.Horizontal)
            {
                if (relation > 0)
                {
                    // For reversed limits the offset is measured from MaxValue and then mirrored.
                    // With MinValue 100, MaxValue 0 and the sizes above, Value 25 gives round(25 /
                    // 0.556) = 45, which mirrors to 200 - 45 - 20 = 135.
                    if (MinValue > MaxValue)
                    {
                        x = (int)Math.Round((Value - MaxValue) / relation);
                        x = RealSize.Width - x - ((ControlTemplateFader)this.Template).KnobSize.Width;
                    }
                    else
                    {
                        x = (int)Math.Round((Value - MinValue) / relation);
                    }

                    // The clamp keeps the knob inside the control when Value lies outside the
                    // limits or rounding overshoots.
                    if (x < 0)
                    {
                        x = 0;
                    }
                    else if (x > RealSize.Width - ((ControlTemplateFader)this.Template).KnobSize.Width)
                    {
                        x = RealSize.Width - ((ControlTemplateFader)this.Template).KnobSize.Width;
                    }

                    KnobLocation.X = x;
                    // The horizontal knob rides along the bottom edge.
                    KnobLocation.Y = RealSize.Height - ((ControlTemplateFader)this.Template).KnobSize.Height;
                }
            }
            else if (Alignment == LinearGradientMode.Vertical)
            {
                if (relation > 0)
                {
                    // For normal limits the offset from MinValue is counted up from the bottom,
                    // because y grows downward.
                    if (MaxValue > MinValue)
                    {
                        y = (int)Math.Round((Value - MinValue) / relation);
                        y = RealSize.Height - ((ControlTemplateFader)this.Template).KnobSize.Height - y;
                    }
                    else
                    {
                        // For reversed limits the offset from MaxValue is counted down from the
                        // top, which still puts MinValue at the bottom.
                        y = (int)Math.Round((Value - MaxValue) / relation);
                    }

                    if (y < 0)
                    {
                        y = 0;
                    }
                    else if (y > RealSize.Height - ((ControlTemplateFader)this.Template).KnobSize.Height)
                    {
                        y = RealSize.Height - ((ControlTemplateFader)this.Template).KnobSize.Height;
                    }

                    // The vertical knob rides along the right edge.
                    KnobLocation.X = RealSize.Width - ((ControlTemplateFader)this.Template).KnobSize.Width;
                    KnobLocation.Y = y;
                }
            }
        }

        /// <summary>
        /// Starts from the parameterless constructor and then overwrites its fields. The commands
        /// and the template are cloned one by one; the other fields are assigned as they are.
        /// alignment and faderStep are copied last through their fields.
        /// </summary>
        protected override object CloneIndividually()
        {
            ControlPropertiesFader cl = new ControlPropertiesFader();
            cl.AllowInput = this.AllowInput;
            cl.AllowOverlayDrawing = this.AllowOverlayDrawing;
            cl.commands = new List<IxvaraCommand>();
            foreach (IxvaraCommand c in this.commands)
            {
                cl.commands.Add((IxvaraCommand)c.Clone());
            }            
            cl.enabled = this.enabled;
            cl.lockPositionAndSize = this.lockPositionAndSize;
            
            cl.ExecuteEventsIfNotVisible = this.ExecuteEventsIfNotVisible;
            cl.Id = this.Id;
            cl.initialValue = this.initialValue;
            cl.maxValue = this.maxValue;
            cl.minValue = this.minValue;
            cl.name = this.name;
            cl.overlayImage = this.overlayImage;
            cl.overlayImageLayout = this.overlayImageLayout;
            cl.overlayPercent = this.overlayPercent;
            cl.path = this.path;
            cl.realLocation = this.realLocation;
            cl.realSize = this.realSize;
            cl.region = this.region;
            cl.RemoteIndex = this.RemoteIndex;
            cl.RepeatTimerInterval = this.RepeatTimerInterval;
            cl.ShowPleaseStandByMessage = this.ShowPleaseStandByMessage;
            cl.template = (ControlTemplate)this.template.Clone();            
            cl.text = this.text;
            cl.UpdateInterval = this.UpdateInterval;
            cl.value = this.value;
            cl.VisibilityConditionOperator = VisibilityConditionOperator;
            cl.VisibilityConditionValue1 = VisibilityConditionValue1;
            cl.VisibilityConditionValue2 = VisibilityConditionValue2;
            cl.visible = visible;
            cl.showInDesignView = showInDesignView;
            cl.groupName = groupName;

            cl.alignment = this.alignment;
            cl.faderStep = this.faderStep;

            return cl;
        }
    }
}
