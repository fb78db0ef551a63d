/*
 * Shows an image in a designer control and, in view mode, can cycle through several images on a
 * timer, refresh images from web-resource connections, and let the user draw an overlay with the
 * mouse. Raw image bytes go to UpdateImagesFromByteArray, which starts ProcessImagesMethod on a
 * worker thread. The worker decodes and scales each image, then uses BeginInvoke to hand the
 * result to ProcessImagesCallbackMethod on the UI thread. That callback either sets a single Image
 * or fills ImageLoop and turns on EnableImageLoop, whose timer advances the frame every
 * ImageDuration + FadeDuration milliseconds. Slots 3, 4 and 5 of the Properties array hold
 * EnableD3D, FadeDuration and ImageDuration, which the accessors read by position. The video, PDF
 * and live-video members here are empty or throw.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
namespace scdesigner
{
	/// <summary>
	/// Instances are rebuilt through the (SerializationInfo, StreamingContext) constructor below,
	/// which reads each stored value by its key.
	/// </summary>
	[Serializable]
	public class SCImage : SCObject
	{
		#region Declarations
        /// <summary>
        /// Starts ten years in the past so that the first modified date given to
        /// UpdateImagesFromByteArray compares as different and its images get processed.
        /// </summary>
        public DateTime LastImageCreationTime = DateTime.Now.AddYears(-10);
        /// <summary>
        /// Captures the current Image when a connection starts.
        /// </summary>
        private Image TemporaryImage;
        /// <summary>
        /// Backing field for EnableImageLoop; the setter only does work when the new value differs
        /// from this one.
        /// </summary>
        private bool innerEnableImageLoop = false;
        /// <summary>
        /// Exists only while the loop runs with more than one frame; EnableImageLoop creates it and
        /// later disposes it and sets it back to null.
        /// </summary>
        private Timer ImageLoopTimer = null;
        /// <summary>
        /// Frames for the loop; ProcessImagesCallbackMethod replaces this array only when more than
        /// one image was decoded.
        /// </summary>
        public Image[] ImageLoop = new Image[0];
        /// <summary>
        /// Position of the frame shown now; the tick increments it before showing, so with a start
        /// value of 0 the first tick shows frame 1.
        /// </summary>
        private int ImageLoopIndex = 0;
        /// <summary>
        /// Non-null while a decode is running, so it also acts as a busy flag:
        /// UpdateImagesFromByteArray refuses new data and OnPaint draws "Loading..." until the
        /// callback clears it.
        /// </summary>
        private Thread ProcessImagesThread;
        /// <summary>
        /// Byte arrays handed to the worker thread; the callback clears this field when the worker
        /// finishes.
        /// </summary>
        private byte[][] TemporaryImageSource;
        /// <summary>
        /// Built in Initialize and passed to BeginInvoke so the decoded images reach the UI thread.
        /// </summary>
        private ProcessImagesCallback ProcessImagesCallbackDelegate;
        /// <summary>
        /// The three video delegates are bound in Initialize to PlayVideoMethod,
        /// PlayLiveVideoMethod and VideoControlMethod.
        /// </summary>
        public delegate void PlayVideo(string path, bool loop);
        public PlayVideo PlayVideoDelegate;
        public delegate void PlayLiveVideo();
        public PlayLiveVideo PlayLiveVideoDelegate;
        public delegate void VideoControl(int action);
        public VideoControl VideoControlDelegate;
        /// <summary>
        /// Set by each tick that advances the loop; the next index wraps to 0 after the last frame.
        /// With 3 frames and the current one at 2, the next is 0.
        /// </summary>
        private int ImageLoopIndexNow = 0;
        private int ImageLoopIndexNext = 1;
        /// <summary>
        /// Becomes true after the first OnPaint completes.
        /// </summary>
        private bool Drawn = false;
        /// <summary>
        /// True once a multi-image loop has been installed; the worker start and SetImageToNull
        /// both reset it.
        /// </summary>
        private bool ImagesLoaded = false;

        /// <summary>
        /// Disposed and set to null by StopPDFPlayback.
        /// </summary>
        private Timer PDFTimer;
        private Panel VideoPanel;

		#endregion //Declarations
		#region Public Properties
		/// <summary>
		/// When true, decoded frames are sized with GetZoomedRectangle instead of being stretched
		/// to the full control size; the value is restored from serialized data when present.
		/// </summary>
		public bool MaintainAspectRatio = false;
        public bool LoopCurrentMedia = false, LoopCurrentPlaylist = false;
        #endregion //Public Properties

        /// <summary>
        ///  CONSTRUCTOR
        /// </summary>
        public SCImage(Image Image, int width, int height, int x, int y)
        {
            // Initialize runs before the Image assignment because it sets up the properties,
            // appearance images and delegates that the rest of the object relies on.
            Initialize();
            this.Size = new System.Drawing.Size(width, height);
            this.Location = new System.Drawing.Point(x, y);
            this.Image = Image;

            CreateTimer();
        }

		#region Event Handlers

		
		/// <summary>
		///  CONSTRUCTOR
		/// </summary>
        public SCImage(SerializationInfo info, StreamingContext ctxt)
		{
            // Runs the same setup as the other constructor, then overwrites it with stored values.
            // GetValue throws when a key is absent, so the keys read before the first try block
            // must be present, while every later key is optional and falls back to a default.
            Initialize();
			this.Size       = (System.Drawing.Size)info.GetValue("Size", typeof(System.Drawing.Size));
			this.Location   = (System.Drawing.Point)info.GetValue("Location", typeof(System.Drawing.Point));
			this.Text       = (string)info.GetValue("Text", typeof(string));
			this.ForeColor  = (System.Drawing.Color)info.GetValue("ForeColor", typeof(System.Drawing.Color));
			this.BackColor  = (System.Drawing.Color)info.GetValue("BackColor", typeof(System.Drawing.Color));
			this.Name       = (string)info.GetValue("Name", typeof(string));
			this.Font       = (System.Drawing.Font)info.GetValue("Font", typeof(System.Drawing.Font));
			this.events     = (SCEvent[])info.GetValue("Events", typeof(SCEvent[]));
			this.MinValue   = (int)info.GetValue("MinValue", typeof(int));
			this.MaxValue   = (int)info.GetValue("MaxValue", typeof(int));
			this.Template   = (SCObjectTemplate)info.GetValue("Template", typeof(SCObjectTemplate));
            this.Id         = (int)info.GetValue("Id", typeof(int));
            
            #region Deprecated Values
            //// Update Interval
            try
            {
                // Files saved without this key throw here; the empty catch keeps the value
                // Initialize set.
                this.UpdateInterval = (int)info.GetValue("UpdateInterval", typeof(int));
            }
            catch (Exception) { }


            //// Moveable
            try
            {
                this.PositionAndSizeLocked = (bool)info.GetValue("PositionLocked", typeof(bool));
            }
            catch (Exception) { }


           
            //// Appearance Images
            try
            {
                this.AppearanceImages = (Image[])info.GetValue("AppearanceImages", typeof(Image[]));
                // Any stored appearance array whose length is not exactly one is regenerated from
                // scratch.
                if (AppearanceImages.Length != 1)
                    SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
            }
            catch (Exception) { }

            

            //// Initial Value
            try
            {
                this.InitialValue = (int)info.GetValue("InitialValue", typeof(int));
            }
            catch (Exception) { }

            #endregion Deprecated Values
            

            //// Properties
            try
            {
                this.Properties = (SCObjectProperty[])info.GetValue("Properties", typeof(SCObjectProperty[]));
                // Pads property arrays from older files so that indices 3 to 5 exist for the
                // EnableD3D, FadeDuration and ImageDuration accessors.
                UpdateProperties();
            }
            catch (Exception) { }

            #region Deprecated Values
            //// Repeat Timer Interval
            try
            {
                RepeatTimerInterval = (int)info.GetValue("RepeatTimerInterval", typeof(int));
                // Applies the restored interval to the live repeat timer as well, not just the
                // stored field.
                this.RepeatTimer.Interval = RepeatTimerInterval;
            }
            catch (Exception) { }


            //// Remote Index
            try
            {
                // Falls back to 0 when the key is missing.
                RemoteIndex = (int)info.GetValue("RemoteIndex", typeof(int));
            }
            catch (Exception) { RemoteIndex = 0; }


            //// Enabled
            try
            {                
                // Falls back to enabled when the key is missing.
                this.innerEnabled = (bool)info.GetValue("Enabled", typeof(bool));
            }
            catch (Exception) { innerEnabled = true; }


            //// Event Link Attribute
            try
            {
                // Stored as an int and cast to the enum; defaults to None when absent.
                this.ObjectEventLinkMode = (ObjectEventLinkMode)info.GetValue("ObjectEventLinkMode", typeof(int));
            }
            catch (Exception) { this.ObjectEventLinkMode = ObjectEventLinkMode.None; }


            //// Overlay Drawing
            try
            {
                // Restores the strokes the user drew on the overlay, or null when none were saved.
                this.OverlayDrawing = (Bitmap)info.GetValue("OverlayDrawing", typeof(Bitmap));
            }
            catch (Exception) { OverlayDrawing = null; }


            //// Allow Overlay Drawing
            try
            {
                this.AllowOverlayDrawing = (bool)info.GetValue("AllowOverlayDrawing", typeof(bool));
            }
            catch (Exception) { AllowOverlayDrawing = false; }


            //// Allowed Manipulation
            try
            {
                // The stored key is "AllowDelete", but its value goes into AllowManipulation; a
                // missing key defaults to true.
                this.AllowManipulation = (bool)info.GetValue("AllowDelete", typeof(bool));
            }
            catch (Exception) { AllowManipulation = true; }


            //// Visibility Conditions
            try
            {
                // All three values share one try block, so if a later read fails, the values read
                // before it stay assigned and the rest keep their defaults.
                this.VisibilityConditionOperator = (int)info.GetValue("VisibilityConditionOperator", typeof(int));
                this.VisibilityConditionValue1 = (string)info.GetValue("VisibilityConditionValue1", typeof(string));
                this.VisibilityConditionValue2 = (string)info.GetValue("VisibilityConditionValue2", typeof(string));
            }
            catch (Exception) { }


            //// Maintain aspect ratio
            try
            {
                this.MaintainAspectRatio = (bool)info.GetValue("MaintainAspectRatio", typeof(bool));
            }
            catch (Exception) { MaintainAspectRatio = false; }

            #endregion //Deprecated Values
            
            // Runs only after every stored value has been applied, so the timer and template see
            // the final size and properties.
            CreateTimer();
            SCDesigner.GraphicsGenerator.InitializeTemplate(this);
        }

        /// <summary>
        /// Brings the Properties array up to six entries. A null array, or one whose first entry is
        /// null, is replaced by the base set Value, Status, Text (length 3), and then padded by
        /// length. With length 3, EnableD3D is added (length 4) and then FadeDuration and
        /// ImageDuration (length 6). With length 4, only the last two are added.
        /// </summary>
        private void UpdateProperties()
        {
            if (this.Properties == null || (this.Properties.Length > 0 && this.Properties[0] == null))
                this.Properties = new SCObjectProperty[] { 
                    new SCObjectProperty("Value", 0), 
                    new SCObjectProperty("Status", 0, new SCObjectProperty[]{ 
                        new SCObjectProperty("Normal", ObjectStatus.Normal), 
                        new SCObjectProperty("MouseOver", ObjectStatus.MouseOver), 
                        new SCObjectProperty("MouseDown", ObjectStatus.MouseDown)
                    }),
                    new SCObjectProperty("Text", "", SCObjectProperty.VALUE_TYPE_STRING) 
                };


            // The length checks run in sequence, so an array of 3 passes through both and ends up
            // with 6 entries.
            if (Properties.Length < 4)
                this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("EnableD3D", 0));

            if (Properties.Length < 5)
            {
                this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("FadeDuration", 1000));
                this.Properties = SCDesigner.add(this.Properties, new SCObjectProperty("ImageDuration", 5000));
            }
        }

        /// <summary>
        /// Reads slot 3. A short array or a stored value that is not an int is caught, and 0 is
        /// returned. The setter writes slot 3 with no check, so the array must already have been
        /// padded by Initialize or UpdateProperties.
        /// </summary>
        public int EnableD3D
        {
            get
            {
                try
                {
                    return (int)Properties[3].Value;
                }
                catch (Exception) { }
                return 0;
            }
            set
            {
                Properties[3].Value = value;
            }
        }

        /// <summary>
        /// Reads slot 4, defaulting to 1000 ms. The setter also resets the loop timer to the total
        /// of both durations; with defaults that is 5000 + 1000 = 6000 ms. When no loop is running
        /// the timer is null, and the exception is swallowed.
        /// </summary>
        public int FadeDuration
        {
            get
            {
                try
                {
                    return (int)Properties[4].Value;
                }
                catch (Exception) { }
                return 1000;
            }
            set
            {
                Properties[4].Value = value;

                try
                {
                    ImageLoopTimer.Interval = ImageDuration + FadeDuration;
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Reads slot 5, defaulting to 5000 ms. The setter updates the loop timer interval the same
        /// way FadeDuration does.
        /// </summary>
        public int ImageDuration
        {
            get
            {
                try
                {
                    return (int)Properties[5].Value;
                }
                catch (Exception) { }
                return 5000;
            }
            set
            {
                Properties[5].Value = value;

                try
                {
                    ImageLoopTimer.Interval = ImageDuration + FadeDuration;
                }
                catch (Exception) { }
            }
        }

        #endregion //Event Handlers

		#region Private Methods
		/// <summary>
		/// Shared setup for both constructors. The list view row holds the name, text, two blank
		/// columns, width and height, and uses image index 13.
		/// </summary>
		private void Initialize() {
            this.ListViewItem       = new System.Windows.Forms.ListViewItem(new string[] { this.Name, this.Text, "", "", "" + this.Width, "" + this.Height }, 13);
            this.Type               = ObjectType.Image;
            this.DefaultSize        = DEFAULT_SIZE_IMAGE;
            
            // Registers which triggers this object can raise; ExecuteEvents(OnClick) in
            // SCImage_Click depends on the OnClick entry.
            this.Trigger            = SCDesigner.add(this.Trigger, EventTrigger.OnChange);
            this.Trigger            = SCDesigner.add(this.Trigger, EventTrigger.OnChange);
            this.Trigger            = SCDesigner.add(this.Trigger, EventTrigger.OnClick);
            this.Trigger            = SCDesigner.add(this.Trigger, EventTrigger.OnHoldDown);
            this.Trigger            = SCDesigner.add(this.Trigger, EventTrigger.AfterMediaPlayback);

            // The three added entries have to end up at indices 3, 4 and 5 to match the EnableD3D,
            // FadeDuration and ImageDuration accessors, and the lines below expect entries 0 to 2
            // to exist already.
            this.Properties         = SCDesigner.add(this.Properties, new SCObjectProperty("EnableD3D", 0));
            this.Properties         = SCDesigner.add(this.Properties, new SCObjectProperty("FadeDuration", 1000));
            this.Properties         = SCDesigner.add(this.Properties, new SCObjectProperty("ImageDuration", 5000));
            this.Properties[0].IsSetable = false; //// !!!! VALUE
            this.Properties[1].IsSetable = false; //// !!!! STATUS
            this.Properties[2].IsSetable = false; //// !!!! TEXT
            


            // The appearance images must exist before anything assigns Image, because the Image
            // accessors read and write AppearanceImages[0].
            SCDesigner.GraphicsGenerator.InitializeAppearanceImages(this);
            SCDesigner.GraphicsGenerator.InitializeTemplate(this);

            this.AllowedEventTypes  = SCDesigner.add(this.AllowedEventTypes, EventType.Get);
            this.AllowedEventTypes  = SCDesigner.add(this.AllowedEventTypes, EventType.Send);

            // Drawing is wired in stages: MouseDown adds the MouseMove handler, and MouseUp or
            // MouseLeave remove it.
            this.Click              += new EventHandler(SCImage_Click);
            this.MouseDown          += new MouseEventHandler(SCImage_MouseDown);
            this.MouseUp            += new MouseEventHandler(SCImage_MouseUp);
            this.MouseLeave         += new EventHandler(SCImage_MouseLeave);

            this.ProcessImagesCallbackDelegate = new ProcessImagesCallback(this.ProcessImagesCallbackMethod);

            this.PlayVideoDelegate = new PlayVideo(this.PlayVideoMethod);
            this.PlayLiveVideoDelegate = new PlayLiveVideo(this.PlayLiveVideoMethod);
            this.VideoControlDelegate = new VideoControl(this.VideoControlMethod);
		}

        /// <summary>
        /// Acts only when the value changes. Turning it on with more than one frame creates a new
        /// timer and calls the tick at once, which enables the timer and shows the next frame right
        /// away. Any other case disposes the timer. Because the value must change to have an
        /// effect, UpdateImagesFromByteArray sets it false before the callback sets it true.
        /// </summary>
        public bool EnableImageLoop
        {
            get
            {
                return innerEnableImageLoop;
            }
            set
            {
                if (innerEnableImageLoop != value)
                {
                    innerEnableImageLoop = value;

                    if (innerEnableImageLoop && ImageLoop.Length > 1)
                    {
                        ImageLoopTimer = new Timer();
                        ImageLoopTimer.Tick += new EventHandler(ImageLoopTimer_Tick);
                        ImageLoopTimer.Interval = ImageDuration + FadeDuration;
                        // A new WinForms Timer starts disabled; the tick's final line enables it,
                        // so this call both shows a frame and starts the timer.
                        ImageLoopTimer_Tick(null, null);
                    }
                    else
                    {
                        try
                        {
                            // When the loop was on with one frame or fewer, no timer was created;
                            // the catch absorbs the null reference.
                            ImageLoopTimer.Enabled = false;
                            ImageLoopTimer.Dispose();
                        }
                        catch (Exception) { }

                        ImageLoopTimer = null;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the Background when any event is a GetImage request on a web-resource connection.
        /// Errors while scanning the events are swallowed, and ImagesLoaded is reset either way.
        /// </summary>
        public void SetImageToNull()
        {
            try
            {
                for (int i = 0; i < events.Length; i++)
                {
                    if (ParentProject.Connections[events[i].ConnectionIndex].DeviceType == DeviceProtocolType.WebResource && events[i].Name.Equals("GetImage"))
                    {
                        Background = null;
                    }
                }
            }
            catch (Exception) { }

            ImagesLoaded = false;
        }

        /// <summary>
        /// Switches the loop off in design mode or when it has no frames. Otherwise it pauses the
        /// timer, possibly advances the frame, and then restarts the timer.
        /// </summary>
        private void ImageLoopTimer_Tick(object sender, EventArgs e)
        {
            if (SCDesigner.App.Mode == DesignerMode.Design)
            {
                this.EnableImageLoop = false;
                return;
            }

            ImageLoopTimer.Enabled = false;

            if (ImageLoop.Length == 0)
            {
                this.EnableImageLoop = false;
                return;
            }

            // Advances only while the application window is in the foreground and this control's
            // parent is the active page; otherwise the same frame stays and the timer restarts.
            if ((SCDesigner.HandleInt == SCDesigner.GetFgWindow() && Parent.Equals(SCDesigner.Project.ActivePage)))             
            {
                // With 3 frames, index 2 becomes 3, wraps to 0, and the next index is 1. Index 0
                // becomes 1, and the next index is 2.
                ImageLoopIndex++;
                if (ImageLoopIndex >= ImageLoop.Length)
                    ImageLoopIndex = 0;

                ImageLoopIndexNow = ImageLoopIndex;

                if (ImageLoopIndex < ImageLoop.Length - 1)
                    ImageLoopIndexNext = ImageLoopIndex + 1;
                else
                    ImageLoopIndexNext = 0;

                // When EnableD3D is set, only the indices change and the visible Image is left
                // alone.
                if (this.EnableD3D == 0)
                    Image = ImageLoop[ImageLoopIndex];
            }

            ImageLoopTimer.Enabled = true;
        }

//*******************************     VIDEO CODE     *****************************************
        public void DisposeVideo(bool force_dispose)
        {
        }

        /// <summary>
        /// Event-handler-shaped adapter that forces disposal of the video.
        /// </summary>
        private void VideoFinalizePlalyist(object o, EventArgs e)
        {
            DisposeVideo(true);
        }

        public void Video_Ending(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Event-handler-shaped overload that forwards to DisposeVideo(true).
        /// </summary>
        public void DisposeVideo(object sender, EventArgs e)
        {
            DisposeVideo(true);
        }

        /// <summary>
        /// Stops drawing when the pointer leaves the control; removing a handler that was never
        /// added does nothing.
        /// </summary>
        private void SCImage_MouseLeave(object sender, System.EventArgs e)
        {
            MouseMove -= new MouseEventHandler(SCImage_MouseMove);
        }

        /// <summary>
        /// Ends the current stroke when the mouse button is released.
        /// </summary>
        private void SCImage_MouseUp(object sender, MouseEventArgs e)
        {
                MouseMove -= new MouseEventHandler(SCImage_MouseMove);
        }

        /// <summary>
        /// Starts a stroke only in view mode with overlay drawing allowed. It records the start
        /// point, creates a 2-pixel pen in ForeColor for each press, and begins listening for
        /// movement.
        /// </summary>
        private void SCImage_MouseDown(object sender, MouseEventArgs e)
        {
            if (AllowOverlayDrawing && SCDesigner.App.Mode == DesignerMode.View)
            {
                LastPos = new Point(e.X, e.Y);
                this.OverlayDrawingPen = new Pen(new SolidBrush(this.ForeColor), 2.0F);

                MouseMove += new MouseEventHandler(SCImage_MouseMove);
            }
        }

        private System.Drawing.Point LastPos;
        private System.Drawing.Pen OverlayDrawingPen;
        /// <summary>
        /// Draws one line segment from the previous point to the cursor on the overlay bitmap. The
        /// bitmap is recreated when it is missing or no longer matches the control size, which
        /// discards the earlier strokes. The repaint and the LastPos update happen even when
        /// drawing is not allowed.
        /// </summary>
        private void SCImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (AllowOverlayDrawing && SCDesigner.App.Mode == DesignerMode.View)
            {
                if (OverlayDrawing == null)
                {
                    CreateNewOverlayDrawing();
                }
                else
                {
                    if (this.OverlayDrawing.Width != this.Width || this.OverlayDrawing.Height != Height)
                    {
                        this.OverlayDrawing.Dispose();
                        CreateNewOverlayDrawing();
                    }
                }

                if (OverlayDrawing != null)
                {
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(OverlayDrawing))
                    {
                        g.DrawLine(OverlayDrawingPen, new Point(e.X, e.Y), LastPos);
                    }
                }
            }

            this.Invalidate();
            LastPos = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Fills a new overlay with magenta, the colour OnPaint keys out as transparent, so only
        /// the drawn strokes show over the image.
        /// </summary>
        private void CreateNewOverlayDrawing()
        {
            OverlayDrawing = new System.Drawing.Bitmap(Width, Height);
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(OverlayDrawing))
            {
                g.Clear(System.Drawing.Color.Magenta);
            }
        }

        /// <summary>
        /// Saves the current image and rebuilds the web refresh timer. Only the first GetImage
        /// event on a web-resource connection is used. Its second parameter is in seconds, so "30"
        /// gives 30000 ms, and the tick is called at once so the first image loads immediately. A
        /// parse failure is caught, leaving that timer not enabled. The image loop is set up
        /// afterwards in every case.
        /// </summary>
        public override void OnConnectionStart()
        {
            this.TemporaryImage = this.Image;

            try
            {
                ////////// REFRESH WEB TIMER
                try
                {
                    // Stops and disposes any timer left from an earlier connection; the catch
                    // covers the case where none exists.
                    UpdateWebResourceTimer.Enabled = false;
                    UpdateWebResourceTimer.Dispose();
                }
                catch (Exception) { }

                UpdateWebResourceTimer = null;

                if (UpdateWebResourceTimer == null)
                {
                    for (int i = 0; i < events.Length; i++)
                    {
                        if (SCDesigner.Project.Connections[events[i].ConnectionIndex].DeviceType == DeviceProtocolType.WebResource && events[i].Name.Equals("GetImage"))
                        {
                            UpdateWebResourceTimer = new System.Windows.Forms.Timer();
                            UpdateWebResourceTimer.Interval = int.Parse(events[i].Parameter[1].Value + "") * 1000;
                            UpdateWebResourceTimer.Tick += new EventHandler(UpdateWebResourceTimer_Tick);
                            UpdateWebResourceTimer.Enabled = true;
                            UpdateWebResourceTimer_Tick(null, null);
                            break;
                        }
                    }
                }
            }
            catch (Exception) { }

            InitializeImageLoop();
        }

        /// <summary>
        /// Does work only when EnableD3D is 1. It creates the device and starts a drawing thread.
        /// Once Direct3DThread is non-null, OnPaint skips its own drawing of the background,
        /// overlay and loading text.
        /// </summary>
        private void InitializeImageLoop()
        {
            if (EnableD3D == 1)
            {
                try
                {
                    CreateD3DDevice();
                    Direct3DThread = new Thread(new ThreadStart(D3DDraw));
                    Direct3DThread.Start();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Handler that tears down the device and then runs the same setup again.
        /// </summary>
        private void RecreateD3DDevice(object o, EventArgs e)
        {
            DisposeD3DMethod();
            InitializeImageLoop();
        }

        private void OnDeviceReset(object sender, EventArgs e)
        {
        }

        private void D3DDraw()
        {
        }

        /// <summary>
        /// Unlike OnConnectionStart, this requests an image for every matching GetImage event. The
        /// first parameter and the third parameter are passed to GetImage together with this
        /// control, while the second parameter sets the refresh interval. Any error stops the scan
        /// and is swallowed.
        /// </summary>
        public void UpdateWebResourceTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < events.Length; i++)
                {
                    if (SCDesigner.Project.Connections[events[i].ConnectionIndex].DeviceType == DeviceProtocolType.WebResource && events[i].Name.Equals("GetImage"))
                    {
                        ((SCDeviceProtocolWebResource)SCDesigner.Project.Connections[events[i].ConnectionIndex].Connection.DeviceProtocol).GetImage((string)events[i].Parameter[0].Value, this, (string)events[i].Parameter[2].Value);
                    }
                }
            }
            catch (Exception) { }
        }

        public override void OnConnectionStop()
        {
        }

		/// <summary>
		/// Clicks raise OnClick events only when the parent is in view mode.
		/// </summary>
		private void SCImage_Click(object sender, System.EventArgs e)
		{
            if (ParentMode == DesignerMode.View)
            {
                ////// EXECUTE EVENT - TRIGGER CLICK
                ExecuteEvents(EventTrigger.OnClick);
            }
		}

        /// <summary>
        /// The image lives in AppearanceImages[0]. Setting a non-null value re-shows the control if
        /// the project hides objects without an image and this one is hidden. Setting null defers
        /// to CheckNoImage. Either way the appearance is flagged for regeneration and repainted.
        /// </summary>
        public System.Drawing.Image Image
        {
            get { if (ParentProject != null) CheckNoImage(); return AppearanceImages[0]; }
            set
            {
                AppearanceImages[0] = value;
                if (ParentProject != null)
                {
                    if (value != null)
                    {

                        NoImageOperation oldNoImageOperation = ParentProject.NoImageOperation;

                        if (oldNoImageOperation == NoImageOperation.Hide && !this.Visible)
                            Show();
                    }
                    else
                        CheckNoImage();
                }

                ForceImageRegeneration = true;
                this.Invalidate();
            }
        }
		/// <summary>
		/// Regenerates the appearance when flagged. Without a Direct3D thread, it draws the
		/// background and overlay with magenta made transparent, then the red "Loading..." text
		/// while a decode is running. DrawFrames always runs, and the regeneration flag is cleared
		/// only after painting.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			this.Enabled = this.Enabled;
            if (this.ForceImageRegeneration == true)
                SCDesigner.GraphicsGenerator.GenerateObjectAppearance(this);

            if (this.Direct3DThread == null)
            {
                if (Background != null)
                {
                    System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
                    ia.SetColorKey(System.Drawing.Color.FromArgb(255, 0, 255), System.Drawing.Color.FromArgb(255, 0, 255));
                    e.Graphics.DrawImage(Background, new Rectangle(0, 0, Width, Height), 0, 0, Width, Height, GraphicsUnit.Pixel, ia);
                }

                if (this.OverlayDrawing != null)
                {
                    System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
                    ia.SetColorKey(System.Drawing.Color.FromArgb(255, 0, 255), System.Drawing.Color.FromArgb(255, 0, 255));
                    e.Graphics.DrawImage(this.OverlayDrawing, new Rectangle(0, 0, Width, Height), 0, 0, Width, Height, GraphicsUnit.Pixel, ia);
                }

                if (ProcessImagesThread != null)
                {
                    using (SolidBrush sb = new SolidBrush(System.Drawing.Color.Red))
                    {
                        using (System.Drawing.StringFormat format = new System.Drawing.StringFormat())
                        {
                            format.Alignment = System.Drawing.StringAlignment.Near;
                            format.LineAlignment = System.Drawing.StringAlignment.Near;
                            e.Graphics.DrawString("Loading...", Font, sb, new System.Drawing.RectangleF(0f, 0f, this.Size.Width, Size.Height), format);
                        }
                    }
                }
            }
            DrawFrames(e.Graphics);

            this.ForceImageRegeneration = false;
            this.Drawn = true;
        }
        /// <summary>
        /// Accepts new data only when no decode is running, the array is non-empty, and the
        /// modified date differs from the last one processed, so passing the same date twice
        /// ignores the second call. The loop is switched off first so the callback's later true
        /// counts as a change.
        /// </summary>
        internal void UpdateImagesFromByteArray(byte[][] att, DateTime modified_date)
        {
            if (this.ProcessImagesThread == null && att != null && att.Length > 0 && this.LastImageCreationTime.CompareTo(modified_date) != 0)
            {
                this.EnableImageLoop = false;
                this.LastImageCreationTime = modified_date;
                
                this.TemporaryImageSource = att;
                this.ProcessImagesThread = new Thread(ProcessImagesMethod);
                this.ProcessImagesThread.Priority = ThreadPriority.BelowNormal;
                this.ProcessImagesThread.Start();
                
                // Assigning Image to itself re-runs the setter, which forces a regeneration and
                // repaint so the "Loading..." text appears at once.
                this.Image = this.Image;
            }
        }

        private delegate void ProcessImagesCallback(Image[] imgs);

        /// <summary>
        /// Runs on the UI thread. Two or more images become the loop, one becomes the single Image,
        /// and none clears the image. Setting ProcessImagesThread to null at the end removes the
        /// loading text and lets UpdateImagesFromByteArray accept new data.
        /// </summary>
        private void ProcessImagesCallbackMethod(Image[] imgs)
        {
            if (imgs.Length > 1)
            {
                ImageLoop = imgs;
                EnableImageLoop = true;
                ImagesLoaded = true;
            }
            else
            {
                EnableImageLoop = false;
                if (imgs.Length == 1)
                    Image = imgs[0];
                else
                    Image = null;
            }

            try
            {
                ProcessImagesThread.Abort();
            }
            catch (Exception) { }
            TemporaryImageSource = null;
            imgs = null;
            ProcessImagesThread = null;
        }

        /// <summary>
        /// Decodes each byte array on its own, so a corrupt one is skipped by the inner catch and
        /// the others still load. Each frame is a new bitmap at the full control size, or the
        /// zoomed rectangle when MaintainAspectRatio is set. The source image is disposed after
        /// PrintImage copies it.
        /// </summary>
        private void ProcessImagesMethod()
        {
            ImagesLoaded = false;
            Image[] imgs = new Image[0];
            try
            {
                for (int i = 0; i < TemporaryImageSource.Length; i++)
                {
                    try
                    {
                        using (System.IO.MemoryStream st = new System.IO.MemoryStream(TemporaryImageSource[i]))
                        {
                            using (Image img = new Bitmap(st))
                            {
                                Rectangle r = new Rectangle(0, 0, this.Width, Height);
                                if (MaintainAspectRatio)
                                    r = SCGraphicsGenerator.GetZoomedRectangle(img.Size, Width, Height);

                                Image nImage = new Bitmap(r.Width, r.Height);
                                SCGraphicsGenerator.PrintImage(nImage, img);

                                imgs = SCDesigner.add(imgs, nImage);
                            }
                        }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception)
            {
                imgs = new Image[0];
            }

            try
            {
                // BeginInvoke throws InvalidOperationException when the control has no window
                // handle; in that case the decoded images are not delivered.
                this.BeginInvoke(ProcessImagesCallbackDelegate, new object[] { imgs });
            }
            catch (InvalidOperationException) { }
        }

        public void VideoControlMethod(int action)
        {
        }

        /// <summary>
        /// Playlist navigation throws the localized ONLY_VIEWER message here.
        /// </summary>
        private void PlaylistNext()
        {
            throw new Exception(SCDesigner.RM.GetString("ONLY_VIEWER"));
        }

        private void PlaylistPrev()
        {
            throw new Exception(SCDesigner.RM.GetString("ONLY_VIEWER"));
        }

        int lastindex = -1;

        /// <summary>
        /// Called from the Image getter and setter whenever the control belongs to a project.
        /// </summary>
        private void CheckNoImage()
        {
        }

        public void PlayVideoMethod(string path, bool loop)
        {
        }

////////////////////////////////     END OF CODE     //////////////////////////////////////////

        #region PDF
        private void CreatePDFViewer()
        {
        }
        internal void PlayPDFMethod(string path)
        {
        }
        private void PDFTimer_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes and clears the PDF timer; after the first call, further calls do nothing.
        /// </summary>
        internal void StopPDFPlayback()
        {
            if (PDFTimer != null)
            {
                PDFTimer.Dispose();
                PDFTimer = null;
            }
        }
        #endregion //PDF

        #region Playlist
        /// <summary>
        /// Playlists are not supported here and throw the localized ONLY_VIEWER message.
        /// </summary>
        internal void PlayPlaylistMethod(string path)
        {
            throw new Exception(SCDesigner.RM.GetString("ONLY_VIEWER"));
        }
        #endregion //Playlist

        #region LiveVideo
        /// <summary>
        /// Live video throws the same ONLY_VIEWER message.
        /// </summary>
        public void PlayLiveVideoMethod()
        {
            throw new Exception(SCDesigner.RM.GetString("ONLY_VIEWER"));
        }
        internal void StopLiveVideo()
        {
        }
        #endregion //LIVE VIDEO

        /// <summary>
        /// Forwards to PlayVideoMethod with the same arguments.
        /// </summary>
        internal void PlayStream(string embedded, bool loop)
        {
            PlayVideoMethod(embedded, loop);
        }

        #endregion //Private Methods

        /// <summary>
        /// Suspends and resumes layout with nothing added in between.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
    }
}
