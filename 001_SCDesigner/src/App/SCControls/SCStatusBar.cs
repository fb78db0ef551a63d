/*
 * Defines a serializable status bar element with a value range, a separately stored foreground
 * image and a set of appearance settings. The size-and-position constructor builds a
 * ControlPropertiesStatusbar, takes the project's status bar template and a distinct name when a
 * project is open, and starts the bar at 0 to 100 with value 50. Most appearance properties read
 * and write the current Template cast to ControlTemplateStatusbar, so they act on whatever
 * template object is assigned rather than on the properties object. The foreground image is
 * serialized explicitly under its own key; when it cannot be restored, a blank bitmap sized like
 * the bar takes its place.
 */
using System;
using System.Drawing;
using SharedLibrary.Code.Properties;
using System.Runtime.Serialization;
using SharedLibrary.Code;
using SharedLibrary.Code.Templates;

namespace SCDesigner.App.SCControls
{
    [Serializable()]
    public class SCStatusBar : SCObject
    {
        /// <summary>
        /// Public and mutable default of 50x50, read by the parameterless constructor and by
        /// DefaultSize.
        /// </summary>
        public static Size DEFAULT_SIZE = new Size(50, 50);

        /// <summary>
        /// Backing store for ForegroundImage. It is kept outside both the properties and the
        /// template, and it is written to and read from the stream under the key
        /// "paintedForegroundImage".
        /// </summary>
        protected Image paintedForegroundImage;

        /// <summary>
        /// Constructor
        /// </summary>
        public SCStatusBar() : this(DEFAULT_SIZE.Width, DEFAULT_SIZE.Height, 0, 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public SCStatusBar(Int32 width, Int32 height) : this(width, height, 0, 0)
        {
        }

        /// <summary>
        /// e.g. new SCStatusBar() chains here and yields a 50x50 bar at 0,0 with range 0..100 and
        /// both value and initial value 50.
        /// </summary>
        public SCStatusBar(Int32 width, Int32 height, int x, int y)
        {
            this.props = new ControlPropertiesStatusbar(width, height, x, y);
            // With an open project the bar gets the project's template and a distinct name;
            // otherwise it gets a fresh default template and no name.
            if (Program.CurrentProject != null)
            {
                //Setze Standart-Projekt-Properties
                this.Properties.Template = (ControlTemplate)Program.CurrentProject.Design.TemplateStatusbar;
                this.Properties.Name = Program.CurrentProject.CreateDistinctObjectName(Program.CurrentProject.CreatePrefix(ObjectType.ControlStatusbar), true);
            }
            else
            {
                this.Properties.Template = new ControlTemplateStatusbar();
            }
            this.Properties.RealSize = new Size(width, height);
            this.Properties.RealLocation = new Point(x, y);
            // The range is set before the value, so 50 lies inside 0..100 when it is assigned; the
            // chained assignment gives Value and InitialValue the same 50.
            this.MinValue = 0;
            this.MaxValue = 100;
            this.InitialValue = this.Value = 50;
            Initialize();
        }

        /// <summary> Constructor. Instanziert einen StatusBar aus der Datei. </summary>
        public SCStatusBar(ControlPropertiesStatusbar props)
        {
            // The loaded properties object is used as given; no range or template is set, and
            // paintedForegroundImage stays unassigned by this constructor.
            this.props = props;
            Initialize();
        }

        protected SCStatusBar(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            // If the stream has no readable "paintedForegroundImage" entry, a blank bitmap of
            // RealSize replaces it, e.g. 50x50 for a default bar.
            try
            {
                this.paintedForegroundImage = (Image)info.GetValue("paintedForegroundImage", typeof(Image));
            }
            catch
            {
                this.paintedForegroundImage = new Bitmap(this.RealSize.Width, this.RealSize.Height);
            }
            Initialize();
        }

        /// <summary>
        /// The base state is written first, then the foreground image under the same key the
        /// deserialization constructor reads.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("paintedForegroundImage", this.paintedForegroundImage);
        }

        /// <summary>
        /// Initialisiert die Eigenschaften des StatusBars
        /// </summary>
        private void Initialize()
        {
            // Entries are appended to the inherited lists rather than replacing them, so anything
            // already present stays.
            this.Triggers.Add(CommandTrigger.PictureVisibilityChanged);
            this.AllowedCommandTypes.Add(CommandType.StatusbarCommands);
        }

        /// <summary>
        /// Das Vordergrundbild des StatusBars.
        /// Hinweis: Beim Laden auf die SetProperties-Methode warten.
        /// </summary>
        public Image ForegroundImage
        {
            get
            {
                return this.paintedForegroundImage;
            }
            set
            {
                // Unlike the template-backed setters, this one raises the changed event on every
                // assignment, even when the same image is set again.
                this.paintedForegroundImage = value;
                 CallChangedEvent(false);
            }
        }

        /// <summary>
        /// Gibt an, ob Farben verwendet werden sollen.
        /// </summary>
        public bool UseColors
        {
            set
            {
                // The current Template must be a ControlTemplateStatusbar or the cast throws
                // InvalidCastException, and a null Template throws NullReferenceException; the
                // same holds for every template-backed property below.
                if (((ControlTemplateStatusbar)Template).UseColors != value)
                {
                    ((ControlTemplateStatusbar)Template).UseColors = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlTemplateStatusbar)Template).UseColors;
            }
        }

        /// <summary>
        /// Gibt an, ob das Hintergrund-Color2 vertikal von oben nach unten gezeichnet wird. Wenn false, wird dann horizontal von rechts nach links gezeichnet.
        /// </summary>
        public bool GradientVertical
        {
            set
            {
                // Only a real change is stored and announced with CallChangedEvent(false);
                // assigning the current value does nothing.
                if (((ControlTemplateStatusbar)Template).GradientVertical != value)
                {
                    ((ControlTemplateStatusbar)Template).GradientVertical = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlTemplateStatusbar)Template).GradientVertical;
            }
        }

        /// <summary>
        /// Gibt an, ob das Vordergrund-Color2 vertikal von oben nach unten gezeichnet wird. Wenn false, wird dann horizontal von rechts nach links gezeichnet.
        /// </summary>
        public bool Foreground_GradientVertical
        {
            set
            {
                // The foreground gradient direction is kept separately from the background one in
                // GradientVertical.
                if (((ControlTemplateStatusbar)Template).Foreground_GradientVertical != value)
                {
                    ((ControlTemplateStatusbar)Template).Foreground_GradientVertical = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlTemplateStatusbar)Template).Foreground_GradientVertical;
            }
        }

        /// <summary>
        /// ForeColor2 des SC-Objects. Die farbich angezeigte Füllung des Balkens.
        /// </summary>
        public Color ForeColor2
        {
            set
            {
                // Colours are compared by value, so setting an equal Color raises no changed
                // event.
                if (((ControlTemplateStatusbar)Template).ForeColor2 != value)
                {
                    ((ControlTemplateStatusbar)Template).ForeColor2 = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlTemplateStatusbar)Template).ForeColor2;
            }
        }

        /// <summary>
        /// BackColor2 des SC-Objects.
        /// </summary>
        public Color BackColor2
        {
            set
            {
                // Same change-only rule as ForeColor2, but for the background's second colour.
                if (((ControlTemplateStatusbar)Template).BackColor2 != value)
                {
                    ((ControlTemplateStatusbar)Template).BackColor2 = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlTemplateStatusbar)Template).BackColor2;
            }
        }

        /// <summary>
        /// Legt die Farbe der Linie fest, die am Ende der gefüllten Balkenfläche gezeichnet wird.
        /// </summary>
        public Color Foreground_LineColor
        {
            set
            {
                // The colour is compared and stored the same way as the other template colours,
                // with a changed event only on a difference.
                if (((ControlTemplateStatusbar)Template).Foreground_LineColor != value)
                {
                    ((ControlTemplateStatusbar)Template).Foreground_LineColor = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlTemplateStatusbar)Template).Foreground_LineColor;
            }
        }

        /// <summary>
        /// Legt das Hintergrundbild des Images fest.
        /// </summary>
        public Image Background_Image
        {
            set
            {
                // Images are compared by reference, so a different Image object with identical
                // pixels still counts as a change and raises the event.
                if (((ControlTemplateStatusbar)Template).Background_Image != value)
                {
                    ((ControlTemplateStatusbar)Template).Background_Image = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlTemplateStatusbar)Template).Background_Image;
            }
        }

        /// <summary>
        /// Legt das Vordergrundbild des Images fest.
        /// </summary>
        public Image Foreground_Image
        {
            set
            {
                // Same reference comparison as Background_Image, applied to the template's
                // foreground image; it is separate from ForegroundImage above.
                if (((ControlTemplateStatusbar)Template).Foreground_Image != value)
                {
                    ((ControlTemplateStatusbar)Template).Foreground_Image = value;
                    CallChangedEvent(false);
                }
            }
            get
            {
                return ((ControlTemplateStatusbar)Template).Foreground_Image;
            }
        }

        /// <summary>
        /// Der Bildbeschreibung des fertig erstellen Bildes. 
        /// </summary>
        public string Background_ImageDescription
        {
            set
            {
                // The description setters store a change but raise no changed event, unlike the
                // image and colour setters.
                if (((ControlTemplateStatusbar)Template).Background_ImageDescription != value)
                {
                    ((ControlTemplateStatusbar)Template).Background_ImageDescription = value;
                }
            }
            get
            {
                return ((ControlTemplateStatusbar)Template).Background_ImageDescription;
            }
        }

        /// <summary>
        /// Der Bildbeschreibung des fertig erstellen Bildes. 
        /// </summary>
        public string Foreground_ImageDescription
        {
            set
            {
                // Stored silently, like Background_ImageDescription.
                if (((ControlTemplateStatusbar)Template).Foreground_ImageDescription != value)
                {
                    ((ControlTemplateStatusbar)Template).Foreground_ImageDescription = value;
                }
            }
            get
            {
                return ((ControlTemplateStatusbar)Template).Foreground_ImageDescription;
            }
        }

        /// <summary>
        /// Overrides the inherited DefaultSize with the shared DEFAULT_SIZE, 50x50 unless it has
        /// been reassigned.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return SCStatusBar.DEFAULT_SIZE;
            }
        }
    }
}
