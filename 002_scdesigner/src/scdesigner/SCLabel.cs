/*
 * Displays text in a control that sizes itself to fit that text. It is built either from explicit
 * dimensions or from serialization data. Both paths run Initialize for the default font, list-view
 * row, the Alignment property, triggers and click handler. The deserializing path then overwrites
 * those defaults with stored values and recomputes the size. Painting regenerates the appearance
 * when flagged, then draws the background and frames.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;

namespace scdesigner
{
    /// <summary>
    /// Represents a label (i.e. a widget that displays only text)
    /// </summary>
    [Serializable()]
    public class SCLabel : SCObject
    {
        /// <summary>
        /// Initialize runs after Text, Size and Location are set, so the list-view row it builds
        /// captures this text, width and height.
        /// </summary>
        public SCLabel(int width, int height, int x, int y, string Text) :
            base()
        {
            this.Text = Text;
            this.Size = new Size(width, height);
            this.Location = new Point(x, y);
            this.Initialize();
        }

        public SCLabel(SerializationInfo info, StreamingContext ctxt) :
            base()
        {
            // Initialize runs first so that every stored value read below replaces its defaults.
            // For example, the saved Font replaces Arial 12, and a stored Properties array
            // replaces the one holding Alignment.
            this.Initialize();
            this.Size = (Size)info.GetValue("Size", typeof(Size));
            this.Location = (Point)info.GetValue("Location", typeof(Point));
            this.Text = (string)info.GetValue("Text", typeof(string));
            this.ForeColor = (System.Drawing.Color)info.GetValue("ForeColor", typeof(System.Drawing.Color));
            this.BackColor = (Color)info.GetValue("BackColor", typeof(Color));
            this.Name = (String)info.GetValue("Name", typeof(string));
            this.Font = (System.Drawing.Font)info.GetValue("Font", typeof(System.Drawing.Font));

            this.events = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
            this.MinValue = (int)info.GetValue("MinValue", typeof(int));
            this.MaxValue = (int)info.GetValue("MaxValue", typeof(int));
            this.Template = (SCObjectTemplate)info.GetValue("Template", typeof(SCObjectTemplate));
            this.Id = (int)info.GetValue("Id", typeof(int));

            // Entries read inside try blocks are optional. When GetValue throws for a missing
            // entry, the field keeps its current value or gets the default set in the catch:
            // RemoteIndex 0, enabled, link mode None, manipulation allowed.
            try { this.UpdateInterval = (int)info.GetValue("UpdateInterval", typeof(int)); }
            catch (Exception e) { }
            try { this.PositionAndSizeLocked = (bool)info.GetValue("PositionLocked", typeof(bool)); }
            catch (Exception e) { }
            try { this.Properties = (SCObjectProperty[])info.GetValue("Properties", typeof(SCObjectProperty[])); }
            catch (Exception e) { }
            try { this.InitialValue = (int)info.GetValue("InitialValue", typeof(int)); }
            catch (Exception e) { }
            try { this.AppearanceImages = (Image[])info.GetValue("AppearanceImages", typeof(Image[])); }
            catch (Exception e) { }
            // The repeat timer's interval changes only when the entry is read successfully.
            try { this.RepeatTimerInterval = (int)info.GetValue("RepeatTimerInterval", typeof(int)); RepeatTimer.Interval = this.RepeatTimerInterval; }
            catch (Exception e) { }
            try { this.RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int)); }
            catch (Exception e) { this.RemoteIndex = 0; }
            try { this.innerEnabled = (bool)info.GetValue("Enabled", typeof(bool)); }
            catch (Exception e) { this.innerEnabled = true; }
            // The link mode is stored as an int and cast to the enum.
            try { this.ObjectEventLinkMode = (ObjectEventLinkMode)info.GetValue("ObjectEventLinkMode", typeof(int)); }
            catch (Exception e) { this.ObjectEventLinkMode = ObjectEventLinkMode.None; }
            try { this.AllowManipulation = (bool)info.GetValue("AllowDelete", typeof(bool)); }
            catch (Exception e) { this.AllowManipulation = true; }
            // The three visibility values share one try block. If one is missing, the values after
            // it are not read, and the ones before it keep what was assigned.
            try
            {
                this.VisibilityConditionOperator = (int)info.GetValue("VisibilityConditionOperator", typeof(int));
                this.VisibilityConditionValue1 = (string)info.GetValue("VisibilityConditionValue1", typeof(string));
                this.VisibilityConditionValue2 = (string)info.GetValue("VisibilityConditionValue2", typeof(string));
            }
            catch (Exception e)
            {
            }

            // This runs once all fields are loaded. The flag makes the next paint regenerate the
            // appearance, and UpdateAutoSize replaces the stored Size with one measured from the
            // loaded text and font.
            SCDesigner.GraphicsGenerator.InitializeTemplate(this);
            this.ForceImageRegeneration = true;
            this.UpdateAutoSize();
        }

        private void Initialize()
        {
            Font = new System.Drawing.Font("Arial", 12, FontStyle.Regular);
            // Row columns are name, text, two blanks, width and height; the item uses image index
            // 9.
            this.ListViewItem = new System.Windows.Forms.ListViewItem(new string[] { Name, Text, "", "", "" + Width, "" + Height }, 9);
            this.Type = ObjectType.Label;
            this.DefaultSize = SCObject.DEFAULT_SIZE_LABEL;

            // The Alignment getter reads index 3, so this appended property must land at index 3
            // of Properties.
            this.Properties = SCDesigner.add(this.Properties,
    new SCObjectProperty("Alignment", 0, new SCObjectProperty[] {
		new SCObjectProperty("ALIGNMENT_LEFT", 0),
		new SCObjectProperty("ALIGNMENT_CENTER", 1),
		new SCObjectProperty("ALIGNMENT_RIGHT", 2)
	    })); /*(0=left, 1=center, 2=right)*/
            
            //no change pos / size
            this.Properties[0].IsSetable = false;
            this.Properties[1].IsSetable = false;
            this.Properties[2].IsSetable = false;
            this.Properties[3].IsSetable = false;
            
            //select left as default
            this.Alignment = 0;

            //image regeneration
            SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
            SCDesigner.GraphicsGenerator.InitializeTemplate(this);

            // Registers the triggers this label offers and restricts its events to the Send type.
            this.Trigger = SCDesigner.add(this.Trigger, EventTrigger.OnClick);
            this.Trigger = SCDesigner.add(this.Trigger, EventTrigger.OnClick);
            this.Trigger = SCDesigner.add(this.Trigger, EventTrigger.OnHoldDown);
            this.AllowedEventTypes = new EventType[] { EventType.Send };
            this.Click += new System.EventHandler(this.SCLabel_Click);
        }

        void SCLabel_Click(object sender, System.EventArgs e)
        {
            // Events run only in View mode, so clicks while designing trigger nothing here.
            if (ParentMode == DesignerMode.View)
                ExecuteEvents(EventTrigger.OnClick);
        }

        public void UpdateAutoSize()
        {
            //adjust size of the label according to the text displayed
            if (Text != null && Text.Length > 0)
            {
                // ToSize truncates the measured size and one pixel is added on each side. For
                // example, text measuring 40.6 x 18.2 gives 40 x 18, then 41 x 19. Null or empty
                // text falls back to the default label size.
                using (Graphics g = CreateGraphics())
                {
                    SizeF s = g.MeasureString(Text, Font);
                    this.Size = new System.Drawing.Size(s.ToSize().Width+1, s.ToSize().Height+1);
                }
            }
            else
                this.Size = SCObject.DEFAULT_SIZE_LABEL;
        }     

        public int Alignment
        {
            // Value is cast to int, so a non-int value stored at index 3 throws here.
            get { return (int)this.Properties[3].Value; }
            set { this.Properties[3].Value = value; Invalidate(); }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            this.Enabled = this.Enabled;

            // The flag makes resizing and appearance regeneration happen once per request; it is
            // cleared at the end of painting.
            if (this.ForceImageRegeneration)
            {
                this.UpdateAutoSize();
                SCDesigner.GraphicsGenerator.GenerateObjectAppearance(this);
            }

            //draw background
            if (this.Background != null)
            {
                System.Drawing.Imaging.ImageAttributes imgAttr = new System.Drawing.Imaging.ImageAttributes();
                // Pure magenta pixels (255, 0, 255) are drawn as transparent.
                imgAttr.SetColorKey(Color.FromArgb(255, 0, 255), Color.FromArgb(255, 0, 255));
                // Copies the background's top-left region, the size of the control, onto the
                // control at the origin with no scaling.
                e.Graphics.DrawImage(this.Background, new Rectangle(0, 0, Width, Height), 0, 0, Width, Height, GraphicsUnit.Pixel, imgAttr);
            }

            //draw frames
            DrawFrames(e.Graphics);

            this.ForceImageRegeneration = false;
        }

    }
}
