using System;
using System.Drawing;
using SharedLibrary.Code.Properties;
using SharedLibrary.Code.Templates;
using System.Runtime.Serialization;
using SharedLibrary.Code;

namespace SCDesigner.App.SCControls
{
    /// <summary>
    /// Serializable image or video element; loop flags and aspect setting are written as separate
    /// entries.
    /// </summary>
    [Serializable()]
    public class SCMedia : SCObject
    {
        public static Size DEFAULT_SIZE = new Size(50, 50);

        /// <summary>
        /// Constructor
        /// </summary>
        public SCMedia() 
            : this(null,DEFAULT_SIZE.Width, DEFAULT_SIZE.Height, 0, 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="image">Bild, das angezeigt werden soll</param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public SCMedia(Image image, Int32 width, Int32 height, int x, int y)
        {
            // Name and template need the project; without one only a default template is set.
            this.props = new ControlPropertiesMedia(width, height, x, y);
            if (Program.CurrentProject != null)
            {
                this.Properties.Template = (ControlTemplate)Program.CurrentProject.Design.TemplateMedia;
                this.Properties.Name = Program.CurrentProject.CreateDistinctObjectName(Program.CurrentProject.CreatePrefix(ObjectType.ControlMedia), true);
            }
            else
            {
                this.Properties.Template = new ControlTemplateMedia();
            }
            this.Properties.RealSize = new Size(width, height);
            this.Properties.RealLocation = new Point(x, y);
            // Goes through the Image setter, so a non-null image forces image regeneration and
            // raises a change event.
            this.Image = image;
            Initialize();
        }

        /// <summary> Constructor. Instanziert ein Bild aus der Datei. </summary>
        public SCMedia(ControlPropertiesMedia props)
        {
            this.props = props;
            Initialize();
        }

        /// <summary>
        /// The image stored by GetObjectData is not read back here.
        /// </summary>
        protected SCMedia(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            // A missing entry throws; MaintainAspectRatio is reset to false first, but the
            // exception is passed on, so loading still fails.
            try
            {
                this.LoopCurrentMedia = info.GetBoolean("LoopCurrentMedia");
                this.LoopCurrentPlaylist = info.GetBoolean("LoopCurrentPlaylist");
                // Reading this through the property setter can resize the element if an image is
                // already present.
                this.MaintainAspectRatio = (bool)info.GetValue("MaintainAspectRatio", typeof(bool));
            }
            catch (Exception ex)
            {
                this.MaintainAspectRatio = false;
                // Rethrowing this way resets the stack trace to this constructor.
                throw ex;
            }
            Initialize();
        }


        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("Image", this.Image);
            info.AddValue("LoopCurrentMedia", this.LoopCurrentMedia);
            info.AddValue("LoopCurrentPlaylist", this.LoopCurrentPlaylist);
            info.AddValue("MaintainAspectRatio", this.MaintainAspectRatio);
        }


        /// <summary>
        /// Initialisiert die Eigenschaften des Medien-Objekts
        /// </summary>
        private void Initialize()
        {
            // All four triggers are added on every construction path, including loading from a
            // file.
            this.Triggers.Add(CommandTrigger.PictureVisibilityChanged);
            this.Triggers.Add(CommandTrigger.PictureClicked);
            this.Triggers.Add(CommandTrigger.PictureMouseMove);
            this.Triggers.Add(CommandTrigger.PictureEnded);
        }

        /// <summary>
        /// Das Bild, das angezeigt wird.
        /// </summary>
        public Image Image
        {
            get
            {
                return ((ControlPropertiesMedia)props).Image;
            }
            set
            {
                // Assigning the same image again leaves regeneration off and raises no change
                // event.
                if (((ControlPropertiesMedia)props).Image != value)
                {
                    ((ControlPropertiesMedia)props).Image = value;
                    ForceImageRegeneration = true;
                    CallChangedEvent(false);
                }
            }
        }

        /// <summary>
        /// Bildbeschreibung des aktuell ausgewählten Bildes
        /// </summary>
        public String ImageDescription
        {
            get
            {
                return ((ControlPropertiesMedia)props).ImageDescription;
            }
            set
            {
                // Unlike Image, a description or duration change raises no change event.
                if (((ControlPropertiesMedia)props).ImageDescription != value)
                {
                    ((ControlPropertiesMedia)props).ImageDescription = value;
                }
            }
        }

        /// <summary>
        /// Gibt an, ob es ein Video ist, welches über DirectX angezeigt wird.
        /// </summary>
        public bool EnableD3D
        {
            get
            {
                return ((ControlPropertiesMedia)props).EnableD3D;
            }
            set
            {
                ((ControlPropertiesMedia)props).EnableD3D = value;
            }
        }

        /// <summary>
        /// Gibt die Standzeit in Millisekunden des aktuell ausgewählten Bildes an.
        /// </summary>
        public Int32 ImageDuration
        {
            get
            {
                return ((ControlPropertiesMedia)props).ImageDuration;
            }
            set
            {
                if (((ControlPropertiesMedia)props).ImageDuration != value)
                {
                    ((ControlPropertiesMedia)props).ImageDuration = value;
                }
            }
        }

        /// <summary>
        /// Backing Field for Property "MaintainAspectRatio"
        /// </summary>
        private bool maintainAspectRatio;

        /// <summary>
        /// Gibt an, ob das Bild in der Breite an- und abgepasst werden soll, wenn die Höhe an- bzw. abgepasst wird. Höhen-Verhältnis bleibt erhalten.
        /// </summary>
        public bool MaintainAspectRatio
        {
            get
            {
                return maintainAspectRatio;
            }
            set
            {
                // Height is only adjusted when the flag switches on; turning it off keeps the
                // current size.
                if (maintainAspectRatio != value)
                {
                    maintainAspectRatio = value;
                    if (value == true && this.Image != null)
                    {
                        // Height over width of the image, e.g. 200x100 gives 0.5, so a 120 wide
                        // element becomes 60 high; the cast drops any fraction.
                        double newAspectRatio = (double)this.Image.Size.Height / ((double)this.Image.Size.Width);
                        this.RealSize = new Size(this.RealSize.Width, (int)(this.RealSize.Width * newAspectRatio));
                    }
                }
            }
        }

        /// <summary>
        /// Backing Field für "LoopCurrentMedia"
        /// </summary>
        public bool LoopCurrentMedia;

        /// <summary>
        /// Backing Field für "LoopCurrentPlaylist"
        /// </summary>
        public bool LoopCurrentPlaylist;

    }
}
