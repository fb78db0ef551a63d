/*
 * Describes an on/off indicator whose picture depends on StateIsOn; setting that property also
 * sets Value to 1 or 0. CreateObjectImages draws either a gradient fill with a border in the on or
 * off colours of the ControlTemplateIndicator, or the template's on or off image. The result is
 * shaped as a rectangle, an ellipse or the control's path, and stored as defaultImage, which also
 * serves for mouse-down and mouse-over. StateIsOn and CommandsLinkMode are serialized and cloned,
 * while StateWasOn lives only in memory.
 */
using System;
using System.Collections.Generic;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SharedLibrary.Code.Properties
{
    [Serializable]
    public class ControlPropertiesIndicator : ControlProperties, ISerializable
    {
        /// <summary>
        /// Backing field for StateIsOn. The property setter also updates Value, but
        /// CloneIndividually writes this field directly.
        /// </summary>
        private bool stateIsOn;
        /// <summary>
        /// Neither serialized by GetObjectData nor copied by CloneIndividually, so a reloaded or
        /// cloned indicator starts with false.
        /// </summary>
        private bool stateWasOn;
        private CommandsLinkMode commandsLinkeMode;

        public ControlPropertiesIndicator()
            : this(40 , 100 , 0 , 0)
        {
            
        }

        public ControlPropertiesIndicator(int width
                                    , int height
                                    , int x
                                    , int y)
            : this(width , height , x , y , new ControlTemplateIndicator())
        {
            
        }

        public ControlPropertiesIndicator(int width
                                    , int height
                                    , int x
                                    , int y
                                    , ControlTemplate template)
            : base(width , height , x , y , template)
        {
            this.ObjectType = ObjectType.Indicator;
        }

        /// <summary>
        /// Base state, including Value, is restored first; setting StateIsOn afterwards overwrites
        /// Value with 1 or 0. A missing StateIsOn entry leaves the state false and Value as the
        /// base restored it. A missing CommandsLinkMode entry leaves the enum's default value.
        /// </summary>
        protected ControlPropertiesIndicator(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {


            #region StateIsOn

            try
            {
                StateIsOn = info.GetBoolean("StateIsOn");
            }
            catch
            {
            }
            #endregion

            #region CommandsLinkMode

            try
            {
                CommandsLinkMode = (CommandsLinkMode)info.GetValue("CommandsLinkMode", typeof(CommandsLinkMode));
            }
            catch
            {
            }
            #endregion

        }

        /// <summary>
        /// These keys must match the ones the deserialization constructor reads.
        /// </summary>
        public virtual new void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            info.AddValue("StateIsOn", StateIsOn);

            info.AddValue("CommandsLinkMode", CommandsLinkMode);
        }

        /// <summary>
        /// A square 40 by 40, whereas the parameterless constructor starts at 40 by 100.
        /// </summary>
        public override Size DefaultSize
        {
            get
            {
                return new Size(40, 40);
            }
        }

        public bool StateIsOn
        {
            get { return stateIsOn; }

            // true stores Value 1 and false stores 0. The reverse link does not exist in this
            // class: a change to Value does not update stateIsOn.
            set 
            {
                stateIsOn = value;
                if (value == true)
                {
                    Value = 1;
                }
                else
                {
                    Value = 0;
                }

            }
        }

        public bool StateWasOn
        {
            get { return stateWasOn; }
            set { stateWasOn = value; }
        }

        public CommandsLinkMode CommandsLinkMode
        {
            get { return commandsLinkeMode; }
            set { commandsLinkeMode = value; }
        }

        /// <summary>
        /// StateIsOn is read while the picture is built, so the result reflects the state at the
        /// time this method ran.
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

                        jpg.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        jpg.PixelOffsetMode = PixelOffsetMode.HighSpeed;
                        jpg.SmoothingMode = SmoothingMode.AntiAlias;

                        #region Colors

                        if (((ControlTemplateIndicator)Template).UseColors == true)
                        {
                            // The off colours are the starting choice. An on state swaps in the
                            // control's BackColor and LineColor and the template's BackColor2 and
                            // GradientMode.
                            LinearGradientMode gradient_mode = ((ControlTemplateIndicator)Template).Off_GradientMode;
                            Color backcolor = ((ControlTemplateIndicator)Template).Off_BackColor;
                            Color backcolor2 = ((ControlTemplateIndicator)Template).Off_BackColor2;
                            Color linecolor = ((ControlTemplateIndicator)Template).Off_LineColor;

                            if (StateIsOn == true)
                            {
                                backcolor = BackColor;
                                backcolor2 = ((ControlTemplateIndicator)Template).BackColor2;
                                linecolor = LineColor;
                                gradient_mode = ((ControlTemplateIndicator)Template).GradientMode;
                            }

                            LinearGradientBrush br = new LinearGradientBrush(new Rectangle(0 , 0 , RealSize.Width , RealSize.Height) , backcolor , backcolor2 , gradient_mode);
                            int borderwidth = ((ControlTemplateIndicator)Template).BorderWidth;
                            Pen border = new Pen(new SolidBrush(linecolor), borderwidth);
                            // Inset keeps the border stroke inside the shape's bounds.
                            border.Alignment = PenAlignment.Inset;

                            switch (Shape)
                            {
                                case ObjectShape.Rectangle:
                                    jpg.FillRectangle(br , 0 , 0 , RealSize.Width , RealSize.Height);

                                    // Wider borders use the full size with the inset pen. A
                                    // 1-pixel border uses width and height minus one, so its right
                                    // and bottom lines fall on the last pixel column and row. A
                                    // border width of zero or less draws no border.
                                    if (borderwidth > 1)
                                    {
                                        jpg.DrawRectangle(border , 0 , 0 , RealSize.Width , RealSize.Height);
                                    }
                                    else if (borderwidth == 1)
                                    {
                                        jpg.DrawRectangle(border , 0 , 0 , RealSize.Width - 1 , RealSize.Height - 1);
                                    }
                                    break;
                                case ObjectShape.Ellipse:
                                    jpg.FillEllipse(br , 0 , 0 , RealSize.Width , RealSize.Height);

                                    if (borderwidth > 1)
                                    {
                                        jpg.DrawEllipse(border , 0 , 0 , RealSize.Width , RealSize.Height);
                                    }
                                    else if (borderwidth == 1)
                                    {
                                        jpg.DrawEllipse(border , 0 , 0 , RealSize.Width - 1 , RealSize.Height - 1);
                                    }
                                    break;
                                default:
                                    // Any other shape fills this.path; a 1-pixel border there is
                                    // drawn with a centred 2-pixel pen instead of the inset one.
                                    jpg.FillPath(br , this.path);

                                    if (borderwidth > 1)
                                    {
                                        jpg.DrawPath(border , this.path);
                                    }
                                    else if (borderwidth == 1)
                                    {
                                        border.Alignment = PenAlignment.Center;
                                        border.Width = 2.0F;
                                        jpg.DrawPath(border , this.path);
                                    }
                                    break;
                            }

                            br.Dispose();
                            border.Dispose();
                        }

                        #endregion

                        #region Pictures

                        else
                        {

                            // In image mode, Image is used for on and Off_Image for off. The
                            // template image is cloned under a lock on it, so drawing works on a
                            // separate copy that is disposed at the end.
                            Image img = null;

                            if (StateIsOn == true)
                            {
                                if (((ControlTemplateIndicator)Template).Image != null)
                                    lock (((ControlTemplateIndicator)Template).Image)
                                        img = (Image)((ControlTemplateIndicator)Template).Image.Clone();
                            }
                            else
                            {
                                if (((ControlTemplateIndicator)Template).Off_Image != null)
                                    lock (((ControlTemplateIndicator)Template).Off_Image)
                                        img = (Image)((ControlTemplateIndicator)Template).Off_Image.Clone();
                            }

                            // Rectangle stretches the image over the whole control, while Ellipse
                            // and other shapes clip to Region first. A missing image gives a black
                            // fill in the same shape.
                            switch (Shape)
                            {
                                case ObjectShape.Rectangle:
                                    if (img != null)
                                        jpg.DrawImage(img , 0 , 0 , RealSize.Width , RealSize.Height);
                                    else
                                        jpg.FillRectangle(new SolidBrush(System.Drawing.Color.Black) , 0 , 0 , RealSize.Width , RealSize.Height);

                                    break;
                                case ObjectShape.Ellipse:
                                    if (img != null)
                                    {
                                        jpg.Clip = Region;
                                        jpg.DrawImage(img , 0 , 0 , RealSize.Width , RealSize.Height);
                                    }
                                    else
                                        jpg.FillEllipse(new SolidBrush(System.Drawing.Color.Black) , 0 , 0 , RealSize.Width , RealSize.Height);
                                    break;
                                default:
                                    if (img != null)
                                    {
                                        jpg.Clip = Region;
                                        jpg.DrawImage(img , 0 , 0 , RealSize.Width , RealSize.Height);
                                    }
                                    else
                                        jpg.FillPath(new SolidBrush(System.Drawing.Color.Black) , this.path);
                                    break;
                            }

                            if (img != null)
                                img.Dispose();
                        }
                        #endregion

                        // A clone is kept because image is disposed when the using block ends. On
                        // failure the catch logs the error and defaultImage keeps its earlier
                        // value.
                        defaultImage = (Image)image.Clone();

                    }
                }
            }
            catch (Exception ex)
            {
                Components.WriteToEventLog("ControlPropertiesIndicator.CreateObjectImages() : " + ex.Message + "\r\n" + ex.StackTrace, true);
            }
        }

        /// <summary>
        /// The pressed and hovered states show the same picture; the look changes only with
        /// StateIsOn after the images are rebuilt.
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
        /// Copies the same field set as the fader, then stateIsOn and commandsLinkeMode through
        /// their fields. Value therefore comes from the copied value rather than being recomputed
        /// from the state, and StateWasOn is not copied.
        /// </summary>
        protected override object CloneIndividually()
        {
            ControlPropertiesIndicator cl = new ControlPropertiesIndicator();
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

            cl.stateIsOn = this.stateIsOn;
            cl.commandsLinkeMode = this.commandsLinkeMode;

            return cl;
        }
    }
}
