using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace SCDesigner.App.SCControls
{
    /// <summary>
    /// A Button
    /// </summary>
    [Serializable]
    public class SCButton : SCObject
    {    
        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SCButton()
            : this(DEFAULT_SIZE.Width, DEFAULT_SIZE.Height, 0, 0)
        {
        }

        /// <summary>
        /// Detailed Constructor
        /// </summary>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="x">X Coordinate</param>
        /// <param name="y">Y Coordinate</param>
        public SCButton(int width, int height) : this(width, height, 0, 0)
        {
        }

        public SCButton(int width, int height, int x, int y)
        {
            // The properties object is created first because every Properties and Template access
            // below reads through it.
            this.props = new ControlPropertiesButton(width, height, x, y);
            // With no open project there is no design template and no name generator, so only a
            // bare default template is assigned and Name and Text stay unset.
            if (Program.CurrentProject != null)
            {
                Properties.Template = Program.CurrentProject.Design.TemplateButton;
                // The same prefix is used both to build a distinct object name and as the initial
                // caption, so a new button shows its type prefix until the user types.
                string prefix = Program.CurrentProject.CreatePrefix(ObjectType.BUTTON);
                Properties.Name = Program.CurrentProject.CreateDistinctObjectName(prefix, true);
                Text = prefix;
            }
            else // fallback init
            {
                Properties.Template = new ControlTemplateButton();
            }

            // RealSize and RealLocation are set after the template, keeping the size and position
            // passed in.
            Properties.RealSize = new Size(width, height);
            Properties.RealLocation = new Point(x, y);
            // Initialize and the KeyPress hookup run in every constructor, including the
            // deserialization one, because neither the trigger lists nor the event handler are
            // stored with the object.
            Initialize();
            KeyPress += new KeyPressEventHandler(SCButton_KeyPress);
        }

        /// <summary>
        /// Detailed Constructor
        /// </summary>
        public SCButton(ControlPropertiesButton props)
        {
            this.props = props;
            Initialize();
            KeyPress += new KeyPressEventHandler(SCButton_KeyPress);
        }

        /// <summary>
        /// Keystrokes edit the caption directly: backspace removes the last character, Enter
        /// inserts a line break, and any other character is appended.
        /// </summary>
        private void SCButton_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(e.KeyChar == '\b')
            {
                // On an empty caption, Substring(0, -1) throws ArgumentOutOfRangeException; the
                // empty catch swallows it, so backspace on empty text does nothing.
                try
                {
                    Text = Text.Substring(0, Text.Length - 1);                    
                }catch
                {
                }
            }else
            {
                // Enter arrives as '\r' and is stored as '\n' so that the caption holds a line
                // break rather than a carriage return; the return stops the '\r' from also being
                // appended.
                if(e.KeyChar == '\r')
                {
                    Text += '\n';
                    return;
                }
                Text += e.KeyChar;                
            }           
        }

        #endregion

        #region Serialisation
        /// <summary>
        /// Constructor is needed for deserialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected SCButton(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            // Deserialization skips the other constructors, so triggers and the key handler are
            // added here again.
            Initialize();
            KeyPress += new KeyPressEventHandler(SCButton_KeyPress);
        }

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="ctxt">The destination for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // The button adds no fields of its own; everything it stores lives in the properties
            // and template handled by the base class.
            base.GetObjectData(info, ctxt);
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Initializes this object
        /// </summary>
        void Initialize()
        {
            // Add is called once per constructor, and each instance runs exactly one constructor,
            // so each trigger appears once per instance.
            Triggers.Add(CommandTrigger.ON_CLICK);
            Triggers.Add(CommandTrigger.ON_MOUSE_ENTER);
            Triggers.Add(CommandTrigger.ON_MOUSE_LEAVE);
            Triggers.Add(CommandTrigger.ON_MOUSE_HOLD);

            // Only mouse commands may be attached to a button.
            AllowedCommandTypes.Add(CommandType.MOUSE);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the current shape.
        /// </summary>
        public ObjectShape Shape
        {
            get
            {
                return ((ControlPropertiesButton)props).Shape;
            }
            set
            {
                ((ControlPropertiesButton)props).Shape = value;    
            }
        }

        /// <summary>
        /// Gets or sets the radius of the rounded corners
        /// </summary>
        public int CornerRadius
        {
            get
            {
                return ((ControlPropertiesButton)props).CornerRadius;
            }
            set
            {
                ((ControlPropertiesButton)props).CornerRadius = value;
            }
        }

        #endregion

        #region TemplateProperties

        /// <summary>
        /// Gets or sets the alignment of the text in horizontal direction.
        /// </summary>
        public StringAlignment AlignmentHorizontal
        {
            get
            {
                return ((ControlTemplateButton)Template).AlignmentHorizontal;
            }
            set
            {
                // Template setters raise the changed event only when the value really differs, so
                // assigning the same value does not mark the project changed.
                if (((ControlTemplateButton)Template).AlignmentHorizontal != value)
                {
                    ((ControlTemplateButton)Template).AlignmentHorizontal = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the alignment of the text in vertical direction.
        /// </summary>
        public StringAlignment AlignmentVertical
        {
            get
            {
                return ((ControlTemplateButton)Template).AlignmentVertical;
            }
            set
            {
                if (((ControlTemplateButton)Template).AlignmentVertical != value)
                {
                    ((ControlTemplateButton)Template).AlignmentVertical = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the button mode - Click or Toggle
        /// </summary>
        public ButtonMode ButtonMode
        {
            get
            {
                return ((ControlPropertiesButton)props).ButtonMode;
            }
            set
            {
                if (((ControlPropertiesButton)props).ButtonMode != value)
                {
                    ((ControlPropertiesButton)props).ButtonMode = value;
                    // Changing the mode forces the cached image to be rebuilt instead of raising
                    // the changed event.
                    ForceImageRegeneration = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets if we should use the colors
        /// </summary>
        public bool UseColors
        {
            get
            {
                return ((ControlTemplateButton)Template).UseColors;
            }
            set
            {
                if (((ControlTemplateButton)Template).UseColors != value)
                {
                    ((ControlTemplateButton)Template).UseColors = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets if we should use the tiled images.
        /// </summary>
        public bool UseTiledImages
        {
            get
            {
                return ((ControlTemplateButton)Template).UseTiledImages;
            }
            set
            {
                if (((ControlTemplateButton)Template).UseTiledImages != value)
                {
                    ((ControlTemplateButton)Template).UseTiledImages = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets backcolor, when hovering over it
        /// </summary>
        public Color Over_BackColor
        {
            get
            {
                return ((ControlTemplateButton)Template).Over_BackColor;
            }
            set
            {
                // The over and down state setters store the value but raise no changed event.
                if (((ControlTemplateButton)Template).Over_BackColor != value)
                {
                    ((ControlTemplateButton)Template).Over_BackColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets backcolor 2.
        /// </summary>
        public Color BackColor2
        {
            get
            {
                return ((ControlTemplateButton)Template).BackColor2;
            }
            set
            {
                if (((ControlTemplateButton)Template).BackColor2 != value)
                {
                    ((ControlTemplateButton)Template).BackColor2 = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets backcolor 2 of the over state.
        /// </summary>
        public Color Over_BackColor2
        {
            get
            {
                return ((ControlTemplateButton)Template).Over_BackColor2;
            }
            set
            {
                if (((ControlTemplateButton)Template).Over_BackColor2 != value)
                {
                    ((ControlTemplateButton)Template).Over_BackColor2 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the gradient mode
        /// </summary>
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode
        {
            get
            {
                return ((ControlTemplateButton)Template).GradientMode;
            }
            set
            {
                if (((ControlTemplateButton)Template).GradientMode != value)
                {
                    ((ControlTemplateButton)Template).GradientMode = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the gradient mode of the over state.
        /// </summary>
        public System.Drawing.Drawing2D.LinearGradientMode Over_GradientMode
        {
            get
            {
                return ((ControlTemplateButton)Template).Over_GradientMode;
            }
            set
            {
                if (((ControlTemplateButton)Template).Over_GradientMode != value)
                {
                    ((ControlTemplateButton)Template).Over_GradientMode = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the gradient mode of the down state.
        /// </summary>
        public System.Drawing.Drawing2D.LinearGradientMode Down_GradientMode
        {
            get
            {
                return ((ControlTemplateButton)Template).Down_GradientMode;
            }
            set
            {
                if (((ControlTemplateButton)Template).Down_GradientMode != value)
                {
                    ((ControlTemplateButton)Template).Down_GradientMode = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets backcolor, when it is depressed
        /// </summary>
        public Color Down_BackColor
        {
            get
            {
                return ((ControlTemplateButton)Template).Down_BackColor;
            }
            set
            {
                if (((ControlTemplateButton)Template).Down_BackColor != value)
                {
                    ((ControlTemplateButton)Template).Down_BackColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets backcolor 2, when it is depressed
        /// </summary>
        public Color Down_BackColor2
        {
            get
            {
                return ((ControlTemplateButton)Template).Down_BackColor2;
            }
            set
            {
                if (((ControlTemplateButton)Template).Down_BackColor2 != value)
                {
                    ((ControlTemplateButton)Template).Down_BackColor2 = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the image
        /// </summary>
        public Image Image
        {
            get
            {
                return ((ControlTemplateButton)Template).Image;
            }
            set
            {
                if (((ControlTemplateButton)Template).Image != value)
                {
                    ((ControlTemplateButton)Template).Image = value;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the image, when hovering over it
        /// </summary>
        public Image Over_Image
        {
            get
            {
                return ((ControlTemplateButton)Template).Over_Image;
            }
            set
            {
                if (((ControlTemplateButton)Template).Over_Image != value)
                {
                    ((ControlTemplateButton)Template).Over_Image = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the image, when it is depressed
        /// </summary>
        public Image Down_Image
        {
            get
            {
                return ((ControlTemplateButton)Template).Down_Image;
            }
            set
            {
                if (((ControlTemplateButton)Template).Down_Image != value)
                {
                    ((ControlTemplateButton)Template).Down_Image = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the image description
        /// </summary>
        public string ImageDescription
        {
            get
            {
                return ((ControlTemplateButton)Template).ImageDescription;
            }
            set
            {
                if (((ControlTemplateButton)Template).ImageDescription != value)
                {
                    ((ControlTemplateButton)Template).ImageDescription = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the image description of the over state
        /// </summary>
        public string Over_ImageDescription
        {
            get
            {
                return ((ControlTemplateButton)Template).Over_ImageDescription;
            }
            set
            {
                if (((ControlTemplateButton)Template).Over_ImageDescription != value)
                {
                    ((ControlTemplateButton)Template).Over_ImageDescription = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the image description of the down state
        /// </summary>
        public string Down_ImageDescription
        {
            get
            {
                return ((ControlTemplateButton)Template).Down_ImageDescription;
            }
            set
            {
                if (((ControlTemplateButton)Template).Down_ImageDescription != value)
                {
                    ((ControlTemplateButton)Template).Down_ImageDescription = value;
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Recalculates the region looking at the shape
        /// </summary>
        public void RecalculateRegion()
        {
            // Any failure while building the shape is swallowed, and the previous Region is kept.
            try
            {
                //create a new path
                System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

                //is it a rectangle?
                if (Shape == ObjectShape.RECTANGLE)
                {
                    //just create a region for the size of the button
                    gp.AddRectangle(new Rectangle(0, 0, Width, Height));
                }
                //must be a ellipse
                else if (Shape == ObjectShape.ELLIPSE)
                {
                    //do the same, but create a ellipse
                    gp.AddEllipse(0, 0, Width, Height);
                }
                else if (CornerRadius <= 0)
                {
                    //no rounded corners
                    gp.AddRectangle(new Rectangle(0, 0, Width, Height));
                }
                else
                {
                    int w = Width;
                    int h = Height;

                    // Width and Height are already on screen at the current zoom, while
                    // CornerRadius is stored unzoomed, so the radius is scaled to match. For
                    // example, radius 10 at zoom 150 gives r = 15. This needs an open project, and
                    // if there is none the resulting exception is swallowed below.
                    double Zoom = (double)Program.CurrentProject.ZoomValue / 100.0;

                    // r is the corner radius, and each corner arc is drawn inside a square of side
                    // 2r.
                    int r = (int)(Math.Round(CornerRadius * Zoom));           

                    gp = new System.Drawing.Drawing2D.GraphicsPath();
                    // The outline runs clockwise from the top edge: top, top-right arc, right,
                    // bottom-right arc, bottom, bottom-left arc, left, top-left arc. GraphicsPath
                    // joins the segments into one figure.
                    gp.AddLine(r, 0, w - (r * 2), 0);
                    gp.AddArc(w - (r * 2), 0, r * 2, r * 2, 270, 90);
                    gp.AddLine(w, r, w, h - (r * 2));
                    gp.AddArc(w - (r * 2), h - (r * 2), r * 2, r * 2, 0, 90);
                    gp.AddLine(w - (r * 2), h, r, h);
                    gp.AddArc(0, h - (r * 2), r * 2, r * 2, 90, 90);
                    gp.AddLine(0, h - (r * 2), 0, r);
                    gp.AddArc(0, 0, r * 2, r * 2, 180, 90);
                    // CloseFigure closes the outline so the Region covers the filled rounded
                    // rectangle.
                    gp.CloseFigure();
                }

                //now assign the path to the region property
                this.Region = new System.Drawing.Region(gp);

                //dispose the path
                gp.Dispose();
            }
            catch
            { }
        }

        private Image GenerateTiledImage()
        {
            Image i;

            Size s = RealSize;
            // The result is a blank bitmap at the real, unzoomed size, with no tiles drawn on it.
            i = new Bitmap(s.Width, RealSize.Height);
            return i;
        }


        /// <summary>
        /// 1 means on, and every other value means off. All three status fields are set together so
        /// that the mouse enter and mouse down handling cannot restore an older state.
        /// </summary>
        public void UpdateValueMethod(int val)
        {
            if (val == 1) //ON
            {
                this.MouseStatus = ObjectStatus.SELECTED;
                this.StatusBeforeMouseEnter = ObjectStatus.SELECTED;
                this.StatusBeforeMouseDown = ObjectStatus.SELECTED;
            }else{ // OFF
                this.MouseStatus = ObjectStatus.NOTSELECTED;
                this.StatusBeforeMouseEnter = ObjectStatus.NOTSELECTED;
                this.StatusBeforeMouseDown = ObjectStatus.NOTSELECTED;
            }
        }
        #endregion
    }
}
