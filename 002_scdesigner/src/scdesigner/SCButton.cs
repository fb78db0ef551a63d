/*
 * A designer button control that draws one of three background images according to its mouse
 * status and fires its configured events when clicked in view mode. It is built either from a size
 * and position or from serialized data. Both paths run Initialize first, so the default
 * properties, triggers and images exist before any saved values overwrite them. UpdateValueMethod,
 * which is wrapped by updateDelegate, switches the drawn state between pressed and normal from an
 * integer value.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace scdesigner
{
    [Serializable]
    public class SCButton : SCObject
    {
        public delegate void UpdateButtonState(int val);
        /// <summary>
        /// Both constructors assign this as their last step, so it is still null while Initialize
        /// runs.
        /// </summary>
        public UpdateButtonState updateDelegate;

		/// <summary>
		/// Deserialization restores both alignments together; if either key is missing, both fall
		/// back to 1.
		/// </summary>
		public int AlignmentHorizontal = 1;
		public int AlignmentVertical = 1;

		public bool ShouldBeRedrawedByTimer;

        /// <summary>
        /// The three backgrounds are slots 0, 1 and 2 of AppearanceImages, and OnPaint chooses
        /// among them by Status.
        /// </summary>
        public Image Background_Normal
        {
            get { return AppearanceImages[0]; }
            set { AppearanceImages[0] = value; }
        }
        public Image Background_MouseOver
        {
            get { return AppearanceImages[1]; }
            set { AppearanceImages[1] = value; }
        }
        public Image Background_MouseDown
        {
            get { return AppearanceImages[2]; }
            set { AppearanceImages[2] = value; }
        }

        /// <summary>
        /// Stored as an int in Properties[3], the entry Initialize appends with the options Normal
        /// = 0 and Toggle = 1. It depends on Properties already holding three entries before that
        /// one.
        /// </summary>
        public ButtonMode ButtonMode
        {
            get { return (ButtonMode)Properties[3].Value; }
            set { Properties[3].Value = (int)value; }
        }

        public SCButton(int width, int height, int x, int y)
        {
            Size = new Size(width, height);
            BackColor = Color.Gray;
            Location = new Point(x, y);

            Initialize();
			updateDelegate = new UpdateButtonState(UpdateValueMethod);
        }

        /// <summary>
        /// Size, location, text, colors, name, font, events, range, template and id are read
        /// without a guard. Each later key sits in its own try block, so data lacking it still
        /// loads: the field either keeps the value Initialize gave it or gets the fallback set in
        /// the catch.
        /// </summary>
        public SCButton(SerializationInfo info, StreamingContext ctxt) : base()
        {
            Initialize();
            Size = (Size)info.GetValue("Size", typeof(Size));
            Location = (Point)info.GetValue("Location", typeof(Point));
            this.Text = (string)info.GetValue("Text", typeof(string));
            ForeColor = (Color)info.GetValue("ForeColor", typeof(Color));
            BackColor = (Color)info.GetValue("BackColor", typeof(Color));
            this.Name = (string)info.GetValue("Name", typeof(string));
            Font = (Font)info.GetValue("Font", typeof(Font));
            this.events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
            MinValue = (int)info.GetValue("MinValue", typeof(int));
            MaxValue = (int)info.GetValue("MaxValue", typeof(int));
            Template = (SCObjectTemplate)info.GetValue("Template", typeof(SCObjectTemplate));
            Id = (int)info.GetValue("Id", typeof(int));

            try { UpdateInterval = (int)info.GetValue("UpdateInterval", typeof(int)); }
            catch (Exception) { }
            try { PositionAndSizeLocked = (bool)info.GetValue("PositionLocked", typeof(bool)); }
            catch (Exception) { }
            try { AppearanceImages = (Image[])info.GetValue("AppearanceImages", typeof(Image[])); }
            catch (Exception) { }
            try { InitialValue = (int)info.GetValue("InitialValue", typeof(int)); }
            catch (Exception) { }
            // If present, this replaces the whole array, including the ButtonMode entry that
            // Initialize appended.
            try { this.Properties = (SCObjectProperty[])info.GetValue("Properties", typeof(SCObjectProperty[])); }
            catch (Exception) { }
            // The timer interval changes only when the saved value could be read.
            try
            {
                this.RepeatTimerInterval = (int)info.GetValue("RepeatTimerInterval", typeof(int));
                this.RepeatTimer.Interval = this.RepeatTimerInterval;
            }
            catch (Exception) { }
            try { this.RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int)); }
            catch (Exception) { this.RemoteIndex = 0; }
            try { this.innerEnabled = (bool)info.GetValue("Enabled", typeof(bool)); }
            catch (Exception) { this.innerEnabled = true; }
            try { this.ObjectEventLinkMode = (ObjectEventLinkMode)info.GetValue("ObjectEventLinkMode", typeof(int)); }
            catch (Exception) { this.ObjectEventLinkMode = ObjectEventLinkMode.None; }
            // The overlay image and its mode are restored as a pair; if either is missing, both
            // reset to no overlay and mode 0.
            try
            {
                this.OverlayImage = (Bitmap)info.GetValue("OverlayImage", typeof(Bitmap));
                this.OverlayImageMode = (int)info.GetValue("OverlayImageMode", typeof(int));
            }
            catch (Exception)
            {
                this.OverlayImage = null;
                this.OverlayImageMode = 0;
            }
            try { this.ShowPleaseStandByMessage = (bool)info.GetValue("ShowPleaseStandByMessage", typeof(bool)); }
            catch (Exception) { this.ShowPleaseStandByMessage = true; }
            // This is read from the "AllowDelete" key.
            try { this.AllowManipulation = (bool)info.GetValue("AllowDelete", typeof(bool)); }
            catch (Exception) { this.AllowManipulation = true; }
            try
            {
                this.VisibilityConditionOperator = (int)info.GetValue("VisibilityConditionOperator", typeof(int));
                this.VisibilityConditionValue1 = (string)info.GetValue("VisibilityConditionValue1", typeof(string));
                this.VisibilityConditionValue2 = (string)info.GetValue("VisibilityConditionValue2", typeof(string));
            }
			catch (Exception) { }
			try
			{
				this.AlignmentHorizontal = (int)info.GetValue("AlignmentHorizontal", typeof(int));
				this.AlignmentVertical = (int)info.GetValue("AlignmentVertical", typeof(int));
			}
			catch (Exception)
			{
				this.AlignmentHorizontal = 1;
				this.AlignmentVertical = 1;
			}

            // This runs after every field is restored, so it sees the deserialized Template rather
            // than the default one.
            SCDesigner.GraphicsGenerator.InitializeTemplate(this);
			updateDelegate = new UpdateButtonState(UpdateValueMethod);
        }

        /// <summary>
        /// This wires the mouse and resize handlers, builds the list entry from the current name,
        /// text, width and height, and registers the button's triggers and the Send event type. It
        /// then appends the ButtonMode property and sets up the appearance images and template.
        /// </summary>
        private void Initialize()
        {
            this.MouseDown += new MouseEventHandler(button_MouseDown);
            this.Resize += new EventHandler(SCObject_Resize);
			

            ListViewItem = new ListViewItem(new string[] { Name, Text, "", "", this.Width.ToString(), this.Height.ToString() }, 2);
            DefaultSize = DEFAULT_SIZE_BUTTON;

            Type = ObjectType.Button;

            Trigger = SCDesigner.add(Trigger, EventTrigger.OnClick);
            Trigger = SCDesigner.add(Trigger, EventTrigger.OnClick);
            Trigger = SCDesigner.add(Trigger, EventTrigger.OnButtonDown);
            Trigger = SCDesigner.add(Trigger, EventTrigger.OnButtonUp);
            Trigger = SCDesigner.add(Trigger, EventTrigger.OnHoldDown);
            AllowedEventTypes = SCDesigner.add(AllowedEventTypes, EventType.Send);

            // The new entry is expected to land at index 3, matching the ButtonMode accessor and
            // the IsSetable line below.
            this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("ButtonMode", (int)ButtonMode.Normal,
                new SCObjectProperty[] {new SCObjectProperty ("Normal", 0),
                    new SCObjectProperty("Toggle", 1)}));

            // Of the first four properties, only index 1 and ButtonMode at index 3 are marked
            // settable.
            this.Properties[0].IsSetable = false;
            this.Properties[1].IsSetable = true;
            this.Properties[2].IsSetable = false;
            this.Properties[3].IsSetable = true;


            SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
            SCDesigner.GraphicsGenerator.InitializeTemplate(this);
        }

        #region Events
        /// <summary>
        /// When ForceImageRegeneration is set, the images are rebuilt first; the flag is cleared
        /// only at the end, so one regeneration covers a single paint. An unrecognized Status keeps
        /// the previous Background.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Enabled = Enabled;

            if (ForceImageRegeneration)
            {
                SCDesigner.GraphicsGenerator.GenerateObjectAppearance(this);
            }

            switch (this.Status)
            {
                case ObjectStatus.Normal:
                    Background = Background_Normal;
                    break;
                case ObjectStatus.MouseOver:
                    Background = Background_MouseOver;
                    break;
                case ObjectStatus.MouseDown:
                    Background = Background_MouseDown;
                    break;
            }

            if (Background != null)
            {
                ImageAttributes imageAttributes = new ImageAttributes();
                // Magenta pixels are keyed out, so they draw as transparent over the parent.
                imageAttributes.SetColorKey(Color.Magenta, Color.Magenta);
				e.Graphics.DrawImage(Background, ClientRectangle, 0, 0, Width, Height, GraphicsUnit.Pixel, imageAttributes);

                imageAttributes = null; // apparently needed to unlock the Image object!
            }
            else
            {
                // With no image for the current state, the control is filled with BackColor, and
                // the frames are still drawn on top.
                e.Graphics.Clear(BackColor);
            }
            DrawFrames(e.Graphics);

            ForceImageRegeneration = false;
        }

        /// <summary>
        /// This acts only in View mode; in any other designer mode a mouse press triggers no
        /// events.
        /// </summary>
        private void button_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.ParentMode == DesignerMode.View)
            {
                    // Pressing the mouse runs the OnClick events immediately rather than the
                    // OnButtonDown ones.
                    ExecuteEvents(EventTrigger.OnClick);    //opposed to OnButtonDown
            }
        }

        /// <summary>
        /// A value equal to ButtonStatus.Pressed shows the pressed image, and any other value shows
        /// the normal one. The two saved statuses are set to the same state, so they agree with the
        /// new appearance.
        /// </summary>
        public void UpdateValueMethod(int val)
        {
            if (val == (int)ButtonStatus.Pressed)
            {
                this.Status = ObjectStatus.MouseDown;
                this.StatusBeforeMouseEnter = ObjectStatus.MouseDown;
                this.StatusBeforeMouseDown = ObjectStatus.MouseDown;
            }
            else
            {
                this.Status = ObjectStatus.Normal;
                this.StatusBeforeMouseEnter = ObjectStatus.Normal;
                this.StatusBeforeMouseDown = ObjectStatus.Normal;
            }
        }

        #endregion

        /// <summary>
        /// This copies Font and ForeColor from the template; a null Template leaves both unchanged.
        /// </summary>
        internal void InitializeTemplate()
        {
            if (this.Template != null)
            {
                this.Font = this.Template.Font;
                this.ForeColor = this.Template.ForeColor;
            }
        }
    }
}
