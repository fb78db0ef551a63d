/*
 * SCObject is the common Windows Forms base control for the designer's objects, such as buttons,
 * faders, labels, images and text fields, and the Type field selects which subclass cast applies.
 * In design mode it handles selection, dragging and resizing with optional grid snapping, and
 * records undo steps. In view mode it turns mouse activity into a Status value, and status
 * changes, a repeat timer and a polling timer fire triggered events through SCEventExecutor.
 * Value, Status and Text live by position in the Properties array, while Name and selection live
 * on a ListViewItem. The class also evaluates a visibility condition, starts and stops media,
 * writes a per-object media log and serializes itself by hand in GetObjectData.
 */
namespace scdesigner
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using System.Drawing;
	using System.IO;
	using System.IO.IsolatedStorage;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	using System.Diagnostics;
	using System.Threading;
	using System.Drawing.Drawing2D;
	using System.Management;
	using System.Drawing.Imaging;

	/// <summary>
	/// Serialization goes through GetObjectData alone, and the streaming constructor reads nothing
	/// from the SerializationInfo. Casts such as (SCButton)this throughout the class rely on Type
	/// naming the concrete subclass.
	/// </summary>
	[Serializable()]
	public class SCObject : System.Windows.Forms.Control, ISerializable
	{
		public const int ALIGNMENT_LEFT = 0;
		public const int ALIGNMENT_CENTER = 1;
		public const int ALIGNMENT_RIGHT = 2;
		/// <summary>
		/// Top and bottom reuse the values 0 and 2 of left and right, so one integer scale covers
		/// both axes.
		/// </summary>
		public const int ALIGNMENT_TOP = 0;
		public const int ALIGNMENT_BOTTOM = 2;

        public SCObject()
		{
			// Only object_MouseCheck is hooked to MouseMove for good. object_MouseMove is attached
			// on a design-mode left press and detached again on mouse up, enter and leave.
			this.MouseDown += new MouseEventHandler(this.object_MouseDown);
			this.MouseUp += new MouseEventHandler(this.object_MouseUp);
			this.MouseMove+=new MouseEventHandler(this.object_MouseCheck);

			this.MouseEnter+=new System.EventHandler(this.object_MouseEnter);
			this.MouseLeave+=new System.EventHandler(this.object_MouseLeave);
			Resize+=new EventHandler(this.SCObject_Resize);
			DoubleClick+=new EventHandler(this.SCObject_DoubleClick);
			Click+=new EventHandler(SCObject_Click);

			// User painting with double buffering means the control draws everything itself, and a
			// transparent BackColor is accepted.
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true ); 

			// The interval is read once here from the field initializer (500 ms by default). A
			// later change to RepeatTimerInterval does not reach the running timer through this
			// constructor.
			RepeatTimer.Interval=this.RepeatTimerInterval;
			RepeatTimer.Tick+=new EventHandler(this.RepeatTimer_Tick);
			RepeatTimer.Enabled=false;

			this.MinimumSize=new Size(10,10);
						
			// With this color key, pure magenta pixels are left out when an image is drawn with
			// imageAttr.
			imageAttr.SetColorKey( Color.FromArgb(255,0,255), Color.FromArgb(255,0,255));

			// These public delegates wrap the private setters so they can be passed to Invoke or
			// BeginInvoke.
			SetVisibleDelegate = new SetVisible(SetVisibleMethod);
			EventExecutionDisabledDelegate = new EventExecutionDisabled(EventExecutionDisabledMethod);
			EventExecutionDisabledVar=false;

			// This shared executor starts with the still-empty events array, so ExecuteEvents
			// reassigns Events, Triggers and ParentObject before every reuse.
			Executor = new SCEventExecutor(events, this, null);
		}

		private void SetVisibleMethod(bool visible) {
			Visible = visible;
		}
		
		/// <summary>
		/// CheckVisibilityCondition computes this value and UpdateVisibility applies it to Visible.
		/// It stays false until a condition has been evaluated.
		/// </summary>
		private bool ShouldBeVisible;

		public delegate void EventExecutionDisabled(bool disabled);
		public delegate void SetVisible(bool disabled);
		/// <summary>
		/// Lets Timer_Tick fire events even when the owning page is not the active page.
		/// </summary>
		public bool ExecuteEventsIfNotVisible;
		public bool innerEnabled=true;
		/// <summary>
		/// innerEnabled holds the configured value. The real control is disabled only in view mode,
		/// so a disabled object can still be clicked, selected and dragged in design mode.
		/// </summary>
		public new bool Enabled {
			get {
				return innerEnabled;
			}

			set {
				innerEnabled = value;
				if (ParentMode == DesignerMode.View) {
					base.Enabled = value;
				} else {
					base.Enabled=true;
				}
			}
		}
		
		/// <summary>
		/// Serialized under the key "AllowDelete".
		/// </summary>
		public bool AllowManipulation=true;

		public object InitialValue = null;

		private bool innerEventExecutionDisabledVar=false;
		public EventExecutionDisabled EventExecutionDisabledDelegate;
		public SetVisible SetVisibleDelegate;
		private void EventExecutionDisabledMethod(bool disable) {
			EventExecutionDisabledVar = disable;
		}

		/// <summary>
		/// In design mode a click makes this the project's focused item and queues
		/// timer_redo_undo_cut_paste_Tick on the UI message loop. Keyboard focus then moves to
		/// project_pool.
		/// </summary>
		private void SCObject_Click(object sender, EventArgs e) {
			if (ParentMode == DesignerMode.Design) {
				SCDesigner.Project.FocusedItem = this;
				SCDesigner.App.BeginInvoke(new EventHandler(SCDesigner.App.timer_redo_undo_cut_paste_Tick));
				SCDesigner.App.project_pool.Focus();
			}
		}

		protected void CreateD3DDevice() {
		}

		protected void DisposeD3DMethod() {
		}
		public virtual void OnConnectionStart() {
		}

		/// <summary>
		/// Closes any open media log entry, so a stopped connection writes the entry's stop time.
		/// </summary>
		public virtual void OnConnectionStop() {
			MediaLogStop();
		}



		/// <summary>
		/// Mouse down in view mode starts this timer. Each tick switches it off and switches it
		/// back on only if the control still has focus, so holding a button fires OnHoldDown about
		/// once per interval (500 ms by default) until focus is lost or the mouse is released or
		/// leaves.
		/// </summary>
		private void RepeatTimer_Tick(object sender, System.EventArgs e)
		{
			RepeatTimer.Enabled=false;
			if(base.Focused)
			{
				
				this.ExecuteEvents(EventTrigger.OnHoldDown);
				this.RepeatTimer.Enabled=true;
			}	
		}

		private void SCObject_DoubleClick(object sender, EventArgs e) {
			if(this.ParentMode==DesignerMode.View) {
				this.ExecuteEvents(EventTrigger.OnDoubleClick);
			}
		}
		
		/// <summary>
		/// A size change makes the cached Background stale. The setter may ignore this request, see
		/// ForceImageRegeneration.
		/// </summary>
		public void SCObject_Resize(System.Object sender, System.EventArgs e){
			ForceImageRegeneration=true;
		}

		public SCObject(SerializationInfo info, StreamingContext ctxt) {
		}
		/// <summary>
		/// Enums are stored as int. For Keyboard objects the font is added as a clone instead of
		/// the live Font instance.
		/// </summary>
		public void GetObjectData ( SerializationInfo info, StreamingContext ctxt )
		{
			info.AddValue("Size",this.Size); 
			info.AddValue("Location",this.Location); 
			info.AddValue("type",(int)this.Type); 
			info.AddValue("ForeColor",this.ForeColor); 
			info.AddValue("BackColor",this.BackColor); 
			info.AddValue("Name",this.Name); 
			info.AddValue("Text",this.Text);

			if(Type==ObjectType.Keyboard) {
				info.AddValue("Font",((Font)this.Font.Clone()));
			} else {
				info.AddValue("Font",this.Font);
			}
			info.AddValue("Events", this.events);
			info.AddValue("MinValue",this.MinValue);
			info.AddValue("MaxValue",this.MaxValue);
			info.AddValue("InitialValue",this.InitialValue);
			info.AddValue("Template",this.Template);
			info.AddValue("Id",this.Id);
			info.AddValue("Properties",this.Properties);
			info.AddValue("AppearanceImages", AppearanceImages);
			info.AddValue("RepeatTimerInterval", RepeatTimerInterval);
			info.AddValue("RemoteIndex", RemoteIndex);
			// The stored value comes from innerEnabled, not base.Enabled, so the design-mode
			// override to true is never persisted.
			info.AddValue("Enabled", innerEnabled);
			
			info.AddValue("ObjectEventLinkMode", (int)ObjectEventLinkMode);
			info.AddValue("UpdateInterval", UpdateInterval);
			// The keys "PositionLocked" and "AllowDelete" differ from the field names
			// PositionAndSizeLocked and AllowManipulation.
			info.AddValue("PositionLocked", PositionAndSizeLocked);
			info.AddValue("OverlayImage", OverlayImage);
			info.AddValue("OverlayImageMode", OverlayImageMode);
			info.AddValue("AllowOverlayDrawing", AllowOverlayDrawing);
			info.AddValue("AllowInput", AllowInput);
			info.AddValue("ExecuteEventsIfNotVisible", ExecuteEventsIfNotVisible);
			info.AddValue("ShowPleaseStandByMessage", ShowPleaseStandByMessage);
			info.AddValue("AllowDelete", AllowManipulation);

			info.AddValue("VisibilityConditionOperator", VisibilityConditionOperator);
			info.AddValue("VisibilityConditionValue1", VisibilityConditionValue1);
			info.AddValue("VisibilityConditionValue2", VisibilityConditionValue2);

			// These type-specific extras are written only for matching types. A Type that does not
			// match the real subclass would throw InvalidCastException here.
			if(Type==ObjectType.Button)
			{
				info.AddValue("AlignmentHorizontal", ((SCButton)this).AlignmentHorizontal);
				info.AddValue("AlignmentVertical", ((SCButton)this).AlignmentVertical);
			}
			if(Type==ObjectType.FaderHorizontal || Type == ObjectType.FaderVertical)
			{
				info.AddValue("FaderStep", ((SCFaderBase)this).FaderStep);
			}
			if(Type == ObjectType.Image)
			{
				info.AddValue("MaintainAspectRatio", ((SCImage)this).MaintainAspectRatio);
			}
		}

		/// <summary>
		/// Backing flag for ForceImageRegeneration. The getter also reports true whenever
		/// Background is null.
		/// </summary>
		private bool innerForceImageRegeneration=false;
		/// <summary>
		/// The setter keeps the requested value only in design mode, when the parent is exactly a
		/// GroupBox or PictureBox (GetType equality, so subclasses do not count), or for Image
		/// objects. Otherwise the flag is cleared, and the background is then rebuilt only while
		/// Background is null.
		/// </summary>
		public bool ForceImageRegeneration {
			get {
				if(this.Background==null || innerForceImageRegeneration) {
					return true;
				} else {
					return false;
				}
			}
			set {
				if(ParentMode==DesignerMode.Design ||
				   (this.Parent!=null && (this.Parent.GetType()==typeof(GroupBox) || this.Parent.GetType()==typeof(PictureBox))) ||
					this.Type==ObjectType.Image) {
					innerForceImageRegeneration=value;
				} else {
					this.innerForceImageRegeneration=false;
				}
			}

		}

		/// <summary>
		/// The three frame bitmaps are built by SCDesigner.GraphicsGenerator.GenerateFrameImage
		/// from DrawFrames and reused until regeneration is forced.
		/// </summary>
		public Image FrameBitmapNormal;
		public Image FrameBitmapSelected;
		public Image FrameBitmapEventExecutionDisabled;
		public Image Background;
		
		private SCEventExecutor Executor;

		/// <summary>
		/// True when either operand is set, although CheckVisibilityCondition only acts when both
		/// are set.
		/// </summary>
		public bool HasConditionsToCheck {
			get {
				return this.VisibilityConditionValue1.Length>0 || this.VisibilityConditionValue2.Length>0;
			}
		}
       
		/// <summary>
		/// The condition is evaluated on every call. The result is applied through BeginInvoke only
		/// when connections are enabled and this object sits directly on the active page, so
		/// Visible changes on the UI thread. BeginInvoke needs the control's handle to exist.
		/// </summary>
		public void Check() {
			CheckVisibilityCondition();

			if (SCDesigner.App!=null && SCDesigner.App.ConnectionsEnabled && Parent!=null && Parent.Equals(ParentProject.ActivePage)) {
				BeginInvoke(new EventHandler(this.UpdateVisibility));
			}
		}

		/// Returns the parent project.
		public SCProject ParentProject {
			// Always the global SCDesigner.Project, whichever page holds this object.
			get {
				return SCDesigner.Project;
			}
		}

		/// <summary>
		/// Visible is touched only on a real change. Hiding also flags the active page for a
		/// refresh.
		/// </summary>
		private void UpdateVisibility(object sender, EventArgs e) {
			if (Visible!=ShouldBeVisible) {
				Visible=ShouldBeVisible;
				if (!Visible && ParentProject!=null) {
					ParentProject.ShouldRefreshActivePage=true;
				}
			}
		}

		/// <summary>
		/// Both operands go through ParseString and are compared as doubles with Double.Parse
		/// (current culture). For "10" and "9.5" with Greater, the result is true. If either
		/// operand fails to parse, the catch falls back to string equality for Equal and NotEqual
		/// only: "on" Equal "on" gives true, but "on" Less "off" stays false. An operator value
		/// outside the cases also leaves the result false.
		/// </summary>
		private void CheckVisibilityCondition() {
			if(this.VisibilityConditionValue1.Length>0 && this.VisibilityConditionValue2.Length>0) {
				string str = this.ParentProject.ParseString(this.VisibilityConditionValue1);
				string str2 = this.ParentProject.ParseString(this.VisibilityConditionValue2);
				bool ret = false;
				try {
					switch ((IfClauseType)VisibilityConditionOperator) {
						case IfClauseType.Equal:
							if(Double.Parse(str)==Double.Parse(str2)) {
								ret=true;
							}
							break;

						case IfClauseType.NotEqual:
							if(Double.Parse(str)!=Double.Parse(str2)) {
								ret=true;
							}
							break;

						case IfClauseType.Greater:
							if(Double.Parse(str)>Double.Parse(str2)) {
								ret=true;
							}
							break;

						case IfClauseType.GreaterAnd:
							if(Double.Parse(str)>=Double.Parse(str2)) {
								ret=true;
							}
							break;

						case IfClauseType.Less:
							if(Double.Parse(str)<Double.Parse(str2)) {
								ret=true;
							}
							break;

						case IfClauseType.LessAnd:
							if(Double.Parse(str)<=Double.Parse(str2)) {
								ret=true;
							}
							break;
					}
				} catch (Exception ex) {
					switch ((IfClauseType)VisibilityConditionOperator) {
						case IfClauseType.Equal:
							if(str.Equals(str2)) {
								ret=true;
							}
							break;

						case IfClauseType.NotEqual:
							if(!str.Equals(str2)) {
								ret=true;
							}
							break;						
					}
				}
				ShouldBeVisible=ret;
			}
		}

		/// <summary>
		/// Textfield playback is stopped by clearing the text. Image playback stops PDF and live
		/// video, clears the image and disposes Direct3D and video resources. The media log is
		/// closed here only when stop_playlist_also is false.
		/// </summary>
		public void StopPlayback(bool stop_playlist_also) {
			switch (Type) {
				case ObjectType.Textfield:	
					Text="";
					MediaLogStop();
					break;

				case ObjectType.Image:
					((SCImage)this).StopPDFPlayback();
					((SCImage)this).StopLiveVideo();
					if (!stop_playlist_also) {
						MediaLogStop();
					}
					((SCImage)this).SetImageToNull();
					((SCImage)this).DisposeD3DMethod();
					((SCImage)this).DisposeVideo(true);
					break;

				case ObjectType.FaderHorizontal:
					break;
			}
		}

		[XmlIgnore]
		private string CurrentMediaPath="";
		[XmlIgnore]
		private string MediaLogFilePath=Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\AV Daldetor\\Ixvara Designer\\Logfiles";
		[XmlIgnore]
		private DateTime CurrentMediaStartTime=DateTime.Now;

		/// <summary>
		/// The file is first opened and closed once as a readability probe, and any exception is
		/// logged before returning. A missing file passes the probe, so every branch checks
		/// File.Exists again. The action is chosen by Type and by the lower-cased extension, and an
		/// unknown extension does nothing.
		/// </summary>
		public void StartPlayback(string path, bool Loop, string embedded) {
			try {
				if (File.Exists(path)) {
					using(FileStream fstest=File.OpenRead(path)) {
					}
				}
			} catch (Exception ex) {
				SCDesigner.WriteLog("Cannot Play Media: " + path + "\r\n" + ex.Message + "\r\n" + ex.StackTrace);
				return;
			}

			switch (Type) {
				case ObjectType.Textfield:	
					// Text files under 200 KiB (204800 bytes) are decoded whole with
					// Encoding.Default. Larger files show a placeholder, though a log entry is
					// still opened for them.
					if (File.Exists(path) && path.ToLower().EndsWith(".txt")) {
						using (FileStream s = File.Open(path,FileMode.Open,FileAccess.Read)) {
							MediaLogStart(path);
							if (s.Length<200*1024) {
								Byte[] b = new Byte[s.Length];
								s.Read(b,0,b.Length);

								Text = Encoding.Default.GetString(b);
							} else {
								Text = "Text too long!";
							}
						}
					}
					break;

				case ObjectType.Image:
					if(path.ToLower().EndsWith(".pdf")) {
						if (File.Exists(path)) {
							// StopPlayback(false) closes the previous log entry and media before
							// MediaLogStart opens the new entry.
							StopPlayback(false);
							MediaLogStart(path);
							((SCImage)this).PlayPDFMethod(path);
							((SCImage)this).LoopCurrentMedia = Loop;				
						}
					} else if (path.ToLower().EndsWith(".tcpl")) {
						if (File.Exists(path)) {
							StopPlayback(false);
							((SCImage)this).PlayPlaylistMethod(path);
							((SCImage)this).LoopCurrentPlaylist=Loop;				
						}
					} else if (path.ToLower().EndsWith(".avi") || path.ToLower().EndsWith(".mpg") || path.ToLower().EndsWith(".mpeg") || path.ToLower().EndsWith(".wmv") || path.ToLower().EndsWith(".vob")) {
						if (File.Exists(path)) {
							StopPlayback(false);
							MediaLogStart(path);
							((SCImage)this).PlayVideoMethod(path, Loop);
							((SCImage)this).LoopCurrentMedia=Loop;
						}
					} else if (path.ToLower().EndsWith(".jpg") || path.ToLower().EndsWith(".jpeg") || path.ToLower().EndsWith(".bmp") || path.ToLower().EndsWith(".tif") || path.ToLower().EndsWith(".gif") || path.ToLower().EndsWith(".png")) {
						// Still images skip StopPlayback. The whole file becomes the only element
						// of a jagged byte array, stamped with the current time.
						if (File.Exists(path)) {
							byte[][] images = new byte[1][];							
							using (FileStream fs = File.OpenRead(path)) {
								images[0] = new byte[fs.Length];							
								fs.Read(images[0],0, images[0].Length);
							};
							((SCImage)this).UpdateImagesFromByteArray(images, System.DateTime.Now);
							MediaLogStart(path);
						}
					}
					break;

				case ObjectType.FaderHorizontal:
					break;
			}
		}

		/// <summary>
		/// Does nothing unless the project enables media logging. An entry that is still open is
		/// written first, so each media path gets its own log line with its own start time.
		/// </summary>
		public void MediaLogStart(string media_path) {
			if (ParentProject.MediaLogEnable) {
				//stop any pending playback
				if (CurrentMediaPath.Length>0) {
					MediaLogStop();
				}
				CurrentMediaStartTime=DateTime.Now;
				CurrentMediaPath = media_path;
			}
		}

		/// <summary>
		/// When logging is enabled and an entry is open, one line is appended to
		/// "&lt;Name&gt;_MediaLog.csv": date, path, start time and stop time, separated by tabs,
		/// using culture-dependent formats. The line is written only when MediaLogFormat is "CSV",
		/// and write errors are ignored. The open path is cleared in either case, so with another
		/// format the entry is dropped.
		/// </summary>
		public void MediaLogStop() {
			if (ParentProject.MediaLogEnable) {
				if (CurrentMediaPath.Length>0) {
					string FilePath = MediaLogFilePath + "\\" + Name + "_MediaLog.csv";
					if (ParentProject.MediaLogFormat.Equals("CSV")) {
						try {
							string entry = CurrentMediaStartTime.ToShortDateString() + "\t" + CurrentMediaPath + "\t" + CurrentMediaStartTime.ToLongTimeString() + "\t" + DateTime.Now.ToLongTimeString();

							if (!Directory.Exists(MediaLogFilePath)) {
								Directory.CreateDirectory(MediaLogFilePath);
							}
							if (!File.Exists(FilePath)) {
								using (FileStream fs = File.Create(FilePath)) {

								}
							}
							File.AppendAllText(FilePath, entry + "\r\n");
						} catch (Exception ex) {

						}
					}
				}
				CurrentMediaPath="";
			}
		}



		/// <summary>
		/// Default sizes in pixels. They are static and writable, so a change affects every later
		/// user.
		/// </summary>
		public static Size DEFAULT_SIZE_BUTTON = new Size(50,50);
		public static Size DEFAULT_SIZE_FADER_VERTICAL = new Size(70,100);
		public static Size DEFAULT_SIZE_FADER_HORIZONTAL = new Size(100,50);
		public static Size DEFAULT_SIZE_LABEL = new Size(50,20);
		public static Size DEFAULT_SIZE_INDICATOR = new Size(10,10);
		public static Size DEFAULT_SIZE_IMAGE = new Size(50,50);
		public static Size DEFAULT_SIZE_TEXTFIELD = new Size(50,20);
		public static Size DEFAULT_SIZE_KEYBOARD = new Size(180,120);
		public static Size DEFAULT_SIZE_STATUSBAR = new Size(50,10);
		public static Size DEFAULT_SIZE_WEBCLIENT = new Size(100,100);
		public static Size DEFAULT_SIZE_CHART = new Size(100,100);

		/// <summary>
		/// Must match the concrete subclass, because casts such as (SCImage)this are chosen by this
		/// value.
		/// </summary>
		public ObjectType Type;
		public EventType[] AllowedEventTypes = new EventType[0];
		public Image[] AppearanceImages = new Image[0];

		protected SCObjectTemplate inner_template=null;

		public int Id;
		public int MinValue;
		public int MaxValue;

		public Image OverlayDrawing;

		public bool AllowOverlayDrawing=false;
		public bool AllowInput=false;
		public int VisibilityConditionOperator=0;
		public string VisibilityConditionValue1="";
		public string VisibilityConditionValue2="";

		public int RemoteIndex;

		public SCEvent[] events = new SCEvent[0];
		public EventTrigger[] Trigger = new EventTrigger[0];

		/// <summary>
		/// Each instance gets its own array. Value, Status and Text read indexes 0, 1 and 2, so
		/// this order must be kept, and each stored value must unbox to the type its property casts
		/// to.
		/// </summary>
		public SCObjectProperty[] Properties = new SCObjectProperty[] {
			new SCObjectProperty("Value", 0),
			new SCObjectProperty("Status", 0, new SCObjectProperty[] {
				new SCObjectProperty("Normal", ObjectStatus.Normal),
				new SCObjectProperty("MouseOver", ObjectStatus.MouseOver),
				new SCObjectProperty("MouseDown", ObjectStatus.MouseDown)}),
			new SCObjectProperty("Text", "", SCObjectProperty.VALUE_TYPE_STRING)};

		protected System.Windows.Forms.Timer UpdateWebResourceTimer;

		protected System.Threading.Thread Direct3DThread;

		protected System.Drawing.Imaging.ImageAttributes imageAttr = new System.Drawing.Imaging.ImageAttributes();

		/// Default size for this control. Re-definition of property in base class.
		private System.Drawing.Size ObjectDefaultSize=new Size(20,20);
		/// <summary>
		/// Hides Control.DefaultSize only for callers that see the object as SCObject. The base
		/// Control keeps its own DefaultSize.
		/// </summary>
		public new Size DefaultSize {
			get {
				return ObjectDefaultSize;
			}
			set {
				ObjectDefaultSize=value;
			}
		}

		public System.Windows.Forms.Timer RepeatTimer=new System.Windows.Forms.Timer();

		/// Value property.
		public int Value {
			get {
				return (int)Properties[0].Value;
			}
			set {
				if(Value!=value) {
					Properties[0].Value=value;
					Invalidate();
					
					this.ExecuteEvents(EventTrigger.OnSpecialValue);
				}
			}


		}

		/// Return the text of this object (if exists, null otherwise).
		public new string Text {
			get {
				if(Properties[2]!=null && Properties[2].Value!=null) {
					return (string)Properties[2].Value;
				}
				return null;
			}
			set {
				Properties[2].Value=value;

				if(this.Type==ObjectType.Label) {
					((SCLabel)this).UpdateAutoSize();
				} else {
					Invalidate();
				}

				ForceImageRegeneration=true;
			}
		}

		/// <summary>
		/// Size at the last design press. Unsnapped resizing uses it to keep the gap between the
		/// pointer and the right or bottom edge.
		/// </summary>
		private Size OldSize = new Size(0,0);
		/// <summary>
		/// Set on mouse down and cleared on mouse up and leave. It limits OnButtonUp and undo
		/// recording to a real press.
		/// </summary>
		private bool MouseDnFired=false;
		/// <summary>
		/// LastSize and LastLocation are snapshots from mouse down. Mouse up compares them with the
		/// current values to decide on undo steps.
		/// </summary>
		private Size LastSize = new Size(0,0);
		private Point LastLocation = new Point(0,0);
		public System.DateTime LastTextUpdate=DateTime.Now;

		/// Template property.
		public SCObjectTemplate Template {
			get {
				return this.inner_template;
			}
			// Changing the template forces the cached images to be rebuilt and repaints.
			set {

				this.inner_template=value;
				ForceImageRegeneration=true;
				Invalidate();
			}
		}

		/// <summary>
		/// Holds this object's row in the designer list. Its Text is Name and its Selected flag is
		/// the object's selection, so both views share one state.
		/// </summary>
		public ListViewItem ListViewItem = new System.Windows.Forms.ListViewItem();

		/// Return the current status of this object.
		public ObjectStatus Status {
			get {
				return (ObjectStatus)this.Properties[1].Value;
			}
			set {
				if((ObjectStatus)this.Properties[1].Value!=value) {
					ObjectStatus OldStatus = (ObjectStatus)this.Properties[1].Value;
					this.Properties[1].Value=value;
					Invalidate();
					if(value==ObjectStatus.MouseDown) {
						if(OldStatus==ObjectStatus.Normal || OldStatus==ObjectStatus.MouseOver) {
							this.ExecuteEvents(EventTrigger.OnButtonDown);
						}
					} else {
						if(Type==ObjectType.Button) {
							if(((SCButton)this).ButtonMode==ButtonMode.Toggle) {
								if((value==ObjectStatus.Normal || value==ObjectStatus.MouseOver) && this.StatusBeforeMouseEnter==ObjectStatus.MouseDown && MouseDnFired==true) {
									this.ExecuteEvents(EventTrigger.OnButtonUp);
								}
							} else {
								if((value==ObjectStatus.Normal || value==ObjectStatus.MouseOver) && MouseDnFired==true && OldStatus==ObjectStatus.MouseDown) {
									this.ExecuteEvents(EventTrigger.OnButtonUp);
								}
							}
						} else {
							if(value==ObjectStatus.Normal || value==ObjectStatus.MouseOver) {
								if(MouseDnFired==true && OldStatus==ObjectStatus.MouseDown) {
									this.ExecuteEvents(EventTrigger.OnButtonUp);
								}
							}
						}
					}
				}
			}
		}

		private int offset_x;	// x coord of a mouse pointer on down event
		private int offset_y;	// y coord of a mouse pointer on down event

		/// <summary>
		/// Distance between the object's left or top edge and the grid line before it, measured at
		/// a resize press. It keeps the snapped right and bottom edges on grid lines.
		/// </summary>
		private int offset_grid_x;	// x coord of a mouse pointer on grid
		private int offset_grid_y;	// y coord of a mouse pointer on grid
		public ObjectStatus StatusBeforeMouseDown;
		public ObjectStatus StatusBeforeMouseEnter;
		private long EventErrorOccuredInThisRun=0;
		/// <summary>
		/// Chosen at mouse down: 0 means resize and 1 means move.
		/// </summary>
		private int res_move;

		/// <summary>
		/// Only the first dropped path is used. An image file dropped on an Image object replaces
		/// the picture, the old image is disposed only after the new one loaded, and on failure the
		/// old one is restored. A .tte file is deserialized, added to the project and applied. A
		/// .tpd file opens a project. Data without file names makes this block throw, and the
		/// handler below treats the drop as a template name or list item.
		/// </summary>
		public void object_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			this.Select();
			try {
				string[] paths = (string[])e.Data.GetData("FileNameW");
				
				//OK, we've got an image, a designer template or a project file
				if(Type==ObjectType.Image && (paths[0].ToLower().EndsWith(".bmp") || paths[0].ToLower().EndsWith(".jpg") || paths[0].ToLower().EndsWith(".tif") || paths[0].ToLower().EndsWith(".png") || paths[0].ToLower().EndsWith(".jpeg")	|| paths[0].ToLower().EndsWith(".gif"))) {
					Image old_img = ((SCImage)this).Image;
					try {
						System.Drawing.Image img = System.Drawing.Image.FromFile(paths[0]);
						int height = img.Height;
						((SCImage)this).Image = img;	
						ForceImageRegeneration=true;
						Invalidate();
						if(old_img!=null) {
							old_img.Dispose();
						}
					} catch (Exception ex) {
						((SCImage)this).Image = old_img;
					}
				} else if(paths[0].ToLower().EndsWith(".tte")) {
					// A dropped template's colors and font are copied onto the object, and its
					// size only when ApplyObjectSize is set.
					SCObjectTemplate t  = SCDesigner.App.TemplateDeserialize(paths[0]);

					if(t!=null) {

						SCDesigner.Project.Templates = SCDesigner.add(SCDesigner.Project.Templates , t);
						this.Template = t;
						if(this.Template.ApplyObjectSize) {
							this.Size = this.Template.Size;
						}
						this.BackColor = this.Template.BackColor;
						this.ForeColor = this.Template.ForeColor;
						this.Font = this.Template.Font;
						ForceImageRegeneration=true;
						Invalidate();
					}
				} else if(paths[0].ToLower().EndsWith(".tpd")) {
					SCDesigner.App.ProjectOpen(paths[0]);
				}
			} catch (Exception ex) {
				try {
					//template dragged by its name
					if(e.Data.GetFormats()[0].Equals("System.String")) {
						SCObjectTemplate old_template=this.Template;
						string new_template_name = (string)e.Data.GetData(DataFormats.Text);
						int found=0;
						for (int i = 0; i < SCDesigner.Project.Templates.Length; i++) {
							if(SCDesigner.Project.Templates[i].Name.Equals(new_template_name)) {
								if(this.ValidateTemplateType(SCDesigner.Project.Templates[i].Type, this.Type)) {
									this.Template = SCDesigner.Project.Templates[i];
									if(this.Template.ApplyObjectSize) {
										this.Size = this.Template.Size;
									}
									this.BackColor = this.Template.BackColor;
									this.ForeColor = this.Template.ForeColor;
									this.Font = this.Template.Font;
									ForceImageRegeneration=true;
									Invalidate();
									// found is counted only in the project loop, so an undo step
									// and a history refresh follow only a project template match.
									found=found+1;
								} else  {
									MessageBox.Show(SCDesigner.RM.GetString("TEMPLATE_ERROR_TYPE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
									break;
								}
							}
						}
						if(found==0) {
							for (int i = 0; i < SCDesigner.DefaultTemplates.Length; i++) {
								if(SCDesigner.DefaultTemplates[i].Name.Equals(new_template_name)) {
									if(this.ValidateTemplateType(SCDesigner.DefaultTemplates[i].Type, this.Type)) {
										this.Template = SCDesigner.DefaultTemplates[i];
										if(this.Template.ApplyObjectSize) {
											this.Size = this.Template.Size;
										}
										this.BackColor = this.Template.BackColor;
										this.ForeColor = this.Template.ForeColor;
										this.Font = this.Template.Font;
										ForceImageRegeneration=true;
										Invalidate();
									} else  {
										MessageBox.Show(SCDesigner.RM.GetString("TEMPLATE_ERROR_TYPE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
										break;
									}
								}
							}
						}
						if(found>0) {
							SCDesigner.UndoBuffer.AddStep(new SCUndoStep(SCDesigner.UndoBuffer, SCUndoStep.TYPE_TEMPLATE_CHANGE, SCDesigner.RM.GetString("TEMPLATE"), new object[] {this,old_template, this.Template}));
							if(this.TopLevelControl!=null && this.TopLevelControl.GetType()==typeof(SCDesigner)) {
								((SCDesigner)this.TopLevelControl).UpdateHistory();
							}
						}
						old_template=null;
					} else if(e.Data.GetFormats()[1].Equals("System.Windows.Forms.ListViewItem")) {
						SCEvent new_event = new SCEvent();

						ListViewItem  listView_Item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));

						if (listView_Item.ListView.Name.Equals("device_pool")) {
						}
					}
				} catch (Exception fe) {
					MessageBox.Show(SCDesigner.RM.GetString("ERROR_INSERT") + "\r\n" + fe.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			// Runs after every drop, whatever branch was taken, to refresh the designer's property
			// list.
			UpdateDesignerViews();
		}

		/// <summary>
		/// Has the EventHandler signature so it can be passed to Invoke or BeginInvoke.
		/// </summary>
		public void InvokedInvalidate(object o, EventArgs e) {
			this.Invalidate();
		}

		private bool ValidateTemplateType(ObjectType TypeA, ObjectType TypeB) {
			// Templates match on the exact type, except that horizontal and vertical faders accept
			// each other's templates.
			if(TypeA==TypeB || (TypeA==ObjectType.FaderHorizontal && TypeB==ObjectType.FaderVertical) || (TypeA==ObjectType.FaderVertical && TypeB==ObjectType.FaderHorizontal) ) {
				return true;
			} else {
				return false;
			}
		}

		/// Update the content of list item in the objects tree view.
		public void UpdateListItem() {
			// Does nothing unless the row has exactly six sub items: name, text, id, remote index
			// (blank when 0 or less), width and height.
			if (ListViewItem.SubItems.Count==6) {
				ListViewItem.SubItems[0].Text = Name;
				ListViewItem.SubItems[1].Text = Text;
				ListViewItem.SubItems[2].Text = Id.ToString();
				if (RemoteIndex>0) {
					ListViewItem.SubItems[3].Text = RemoteIndex.ToString();
				} else {
					ListViewItem.SubItems[3].Text = "";
				}
				ListViewItem.SubItems[4].Text = this.Size.Width.ToString();
				ListViewItem.SubItems[5].Text = this.Size.Height.ToString();
			}
		}
		
		/// Draw the focus frame around the object.
		public void DrawFrames(Graphics g) {
			// Frames are drawn only in design mode on a page, rebuilt when regeneration is forced
			// or a bitmap is missing. The selected frame is drawn for selected objects, otherwise
			// the normal one.
			if(Parent!=null && this.ParentPage!=null && this.ParentPage.Mode==DesignerMode.Design) {
				if(ForceImageRegeneration || FrameBitmapSelected==null || FrameBitmapNormal == null) {
					SCDesigner.GraphicsGenerator.GenerateFrameImage(this);
				}

				if(Selected && FrameBitmapSelected!=null) {
					g.DrawImage(FrameBitmapSelected, new Point(0,0));
				} else if(FrameBitmapNormal!=null) {
					g.DrawImage(FrameBitmapNormal, new Point(0,0));
				}
			}
			// The stand-by overlay is drawn in any mode while event execution is disabled and
			// ShowPleaseStandByMessage is set.
			if(EventExecutionDisabledVar && ShowPleaseStandByMessage) {
				if(ForceImageRegeneration || FrameBitmapEventExecutionDisabled==null) {
					SCDesigner.GraphicsGenerator.GenerateFrameImage(this);
				}
				g.DrawImage(FrameBitmapEventExecutionDisabled, new Point(0,0));
			}
		}

		/// The procedure handles the MouseDown event and changes object status.
		public void object_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Snapshots for the undo comparison made in object_MouseUp.
			this.MouseDnFired=true;
			this.LastLocation=this.Location;
			this.LastSize = this.Size;

			if(ParentMode==DesignerMode.View) {
				StatusBeforeMouseDown = Status;
				// A toggle flips between Normal and MouseDown on each press. Status is assigned
				// before StatusBeforeMouseEnter changes, because the Status setter reads the old
				// value to decide on OnButtonUp.
				if(GetType()==typeof(SCButton) && ((SCButton)this).ButtonMode==ButtonMode.Toggle) {
					switch ((ObjectStatus)StatusBeforeMouseEnter) {
						case ObjectStatus.Normal:
							Status = ObjectStatus.MouseDown;
							StatusBeforeMouseEnter = ObjectStatus.MouseDown;
							StatusBeforeMouseDown = ObjectStatus.MouseDown;
							break;

						case ObjectStatus.MouseDown:
							Status = ObjectStatus.Normal;
							StatusBeforeMouseEnter = ObjectStatus.Normal;
							StatusBeforeMouseDown = ObjectStatus.Normal;
							break;
					}
				} else {				
					Status = ObjectStatus.MouseDown;
				}
			}
		
			if (e.Button == System.Windows.Forms.MouseButtons.Left) {
				//Left mouse button click here
			
				if(ParentMode==DesignerMode.Design) {
					if(!this.Selected) {
						this.Select();
					} else {
						// Ctrl or Shift on an already selected object removes it from the
						// selection. On an unselected object, Select keeps the other selections.
						if(ModifierKeys==Keys.Control || ModifierKeys==Keys.Shift) {
							this.UnSelect();
						}
					}

					if(!this.PositionAndSizeLocked) {
						this.offset_x = e.X;
						this.offset_y = e.Y;

						this.OldSize = this.Size;

						// The bottom-right 10×10 pixels are the resize handle, except on labels.
						// With a 50×50 object, a press at (45,47) resizes and a press at (30,30)
						// moves.
						if ((Type != ObjectType.Label)&&(e.X <= Width )&&(e.X >= (Width - 10))&&(e.Y <= Height)&&(e.Y >= (Height - 10)))
						{
							this.res_move = 0;

							/*< snap to grid while resizing */
							
							if(this.ParentPage.Snap2Grid) {
								int SnapX = 2;
								int SnapY = 2;
								SnapX = this.ParentPage.GridSize.Width;
								SnapY = this.ParentPage.GridSize.Height;

								// With offset_x equal to e.X, the mapped point minus offset_x is
								// the object's left edge in parent coordinates. Left edge 23 on a
								// grid of 10 snaps to 20, so offset_grid_x becomes 3.
								int NewWidth = (int)Math.Round((double)(this.Parent.PointToClient(
																		this.PointToScreen(
																		new System.Drawing.Point(e.X, e.Y))).X - this.offset_x) / SnapX) * SnapX;
								int NewHeight = (int)Math.Round((double)(this.Parent.PointToClient(
																		 this.PointToScreen(
																		 new System.Drawing.Point(e.X, e.Y))).Y - this.offset_y) / SnapY) * SnapY;

								int offset_x = this.Parent.PointToClient(
												this.PointToScreen(
												new System.Drawing.Point(e.X, e.Y))).X - this.offset_x;
								int offset_y = this.Parent.PointToClient(
												this.PointToScreen(
												new System.Drawing.Point(e.X, e.Y))).Y - this.offset_y;	
								offset_grid_x = offset_x - NewWidth;
								offset_grid_y = offset_y - NewHeight;
							}
						}
						else
						{
							this.res_move = 1;
						}

						// Attached on each press and removed by -= on mouse up, enter and leave,
						// which stops dragging.
						this.MouseMove+=new MouseEventHandler(this.object_MouseMove);
					}

				}
			} else if (e.Button == System.Windows.Forms.MouseButtons.Right) {
				if(ParentMode==DesignerMode.Design)	 {
					//Right mouse button click here
					if (!this.Selected && ModifierKeys!=Keys.Control && ModifierKeys!=Keys.Shift) {
						this.Select();
					}			
					SCDesigner.Project.FocusedItem = this;
					SCDesigner.App.BeginInvoke(new EventHandler(SCDesigner.App.timer_redo_undo_cut_paste_Tick));
				}
			}
				
			// The repeat timer runs only in the application's view mode, and RepeatTimer_Tick
			// needs the focus taken here.
			if(SCDesigner.App.Mode==DesignerMode.View) {
				this.Focus();
				this.RepeatTimer.Enabled=true;
			}
		}

		/// The procedure handles the MouseUp event and changes object status.
		public void object_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stops the hold repeat and ends any drag before the status is restored.
			this.RepeatTimer.Enabled=false;
			this.MouseMove-=new MouseEventHandler(this.object_MouseMove);

			if (ParentMode == DesignerMode.View) {
				// Restores the status captured at mouse down. A normal button returns to its
				// earlier state, and a toggle stays on the state it was set to.
				Status = StatusBeforeMouseDown;
			}

			if(LastLocation!=Location && MouseDnFired) {
				// The move step stores the whole selection with this object's old and new
				// location. The other selected objects are then redrawn, since they moved by the
				// same offset.
				SCDesigner.UndoBuffer.AddStep(new SCUndoStep(SCDesigner.UndoBuffer, SCUndoStep.TYPE_OBJECT_MOVE, SCDesigner.RM.GetString("MOVE"), new object[] {SCDesigner.SelectedObjects,LastLocation,Location}));
				this.LastLocation=Location;
				if(SCDesigner.SelectedObjects!=null) {
					for(int i=0;i<SCDesigner.SelectedObjects.Length;i++) {
						SCDesigner.SelectedObjects[i].ForceImageRegeneration=true;
						SCDesigner.SelectedObjects[i].Invalidate();
                                        }
				}
			}

			if(this.LastSize!=this.Size && MouseDnFired) {
				SCDesigner.UndoBuffer.AddStep(new SCUndoStep(SCDesigner.UndoBuffer, SCUndoStep.TYPE_OBJECT_RESIZE, SCDesigner.RM.GetString("RESIZE"), new object[] {this,LastSize,Size}));
				LastSize=Size;
			}
			
			if(ParentMode==DesignerMode.Design) {
				if(this.TopLevelControl!=null && this.TopLevelControl.GetType()==typeof(SCDesigner)) {
					((SCDesigner)this.TopLevelControl).UpdateHistory();
				}
				
				UpdateListItem();
			}
			MouseDnFired=false;
		}

		/// The procedure handles the MouseMove event and changes the object's cursor.
		public void object_MouseCheck(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Cursor = Cursors.Default;
			if(ParentMode==DesignerMode.Design) {
				Cursor = Cursors.SizeAll;

				if ((Type != ObjectType.Label)&&(e.X <= Width )&&(e.X >= (Width - 10))&&(e.Y <= Height)&&(e.Y >= (Height - 10)))
				{
					Cursor=Cursors.SizeNWSE;
				}
			} else {
				Cursor = Cursors.Default;
			}
		}

		/// The procedure handles the MouseMove event and executes resize or move operations.
		public void object_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.ParentPage!=null) {
				// The whole project is invalidated on every move so the old outline is cleared.
				SCDesigner.InvalidateProject();

				int SnapX = 2;
				int SnapY = 2;
				SnapX = this.ParentPage.GridSize.Width;
				SnapY = this.ParentPage.GridSize.Height;

				if (res_move == 0) {
					//
					//New width and height [Resize]
					//
					Cursor=Cursors.SizeNWSE;

					if(this.ParentPage.Snap2Grid) {
						int NewWidth= (int)Math.Round((double)(this.Parent.PointToClient(
																PointToScreen(
																new System.Drawing.Point(e.X, e.Y))).X - this.Location.X) / SnapX) * SnapX 
																- this.offset_grid_x;
						int NewHeight= (int)Math.Round((double)(this.Parent.PointToClient(
																 PointToScreen(
																 new System.Drawing.Point(e.X, e.Y))).Y - this.Location.Y) / SnapY) * SnapY 
																 - this.offset_grid_y;
						this.Size = new Size(
									NewWidth,
									NewHeight);
					} else {
						// Unsnapped width keeps the press gap: on a 50-wide object pressed at x=46
						// the gap is 4, so a pointer 80 pixels right of the left edge gives width
						// 84.
						this.Size = new Size(
										this.Parent.PointToClient(
										PointToScreen(
										new System.Drawing.Point(e.X, e.Y))).X - this.Location.X + (this.OldSize.Width - this.offset_x),
										this.Parent.PointToClient(
										PointToScreen(
										new System.Drawing.Point(e.X, e.Y))).Y - this.Location.Y + (this.OldSize.Height - this.offset_y));
					}
					this.Invalidate();
					return;
				}
				int NewX=0;
				int NewY=0;
				int _temp_x=this.Location.X, _temp_y=this.Location.Y;
				if(this.ParentPage.Snap2Grid) {
					// The new left-top point is rounded to the grid. With offset_x 7, grid 10 and
					// the pointer at parent x 64, 57 becomes 5.7, rounds to 6 and gives x 60.
					NewX = (int)Math.Round((double)(this.Parent.PointToClient(
													PointToScreen(
													new System.Drawing.Point(e.X, e.Y))).X - this.offset_x) / SnapX) * SnapX; 
					NewY = (int)Math.Round((double)(this.Parent.PointToClient(
													PointToScreen(
													new System.Drawing.Point(e.X, e.Y))).Y - this.offset_y) / SnapY) * SnapY;
  
				} else {
					//
					//New top-left coordinates of object [Move]
					//
					NewX = this.Parent.PointToClient(
						PointToScreen(
						new System.Drawing.Point(e.X, e.Y))).X - this.offset_x;

					NewY = this.Parent.PointToClient(
						PointToScreen(
						new System.Drawing.Point(e.X, e.Y))).Y - this.offset_y;
				}

				this.Location = new System.Drawing.Point(NewX, NewY);

				// Every other selected object moves by the same offset, taken from this object's
				// location before the move.
				for(int i=0; i<SCDesigner.SelectedObjects.Length; i++) {
					if(!SCDesigner.SelectedObjects[i].Equals(this)) {
						SCDesigner.SelectedObjects[i].Location = new System.Drawing.Point(SCDesigner.SelectedObjects[i].Location.X + (NewX - _temp_x), SCDesigner.SelectedObjects[i].Location.Y + (NewY - _temp_y));
					}
				}

				
				
			}
		}

		/// The procedure handles the MouseEnter event and changes object status.
		public void object_MouseEnter(object sender, System.EventArgs e)
		{
			// Entering cancels any drag left over from a press that ended outside the control.
			this.MouseMove-=new MouseEventHandler(this.object_MouseMove);

			if(ParentMode==DesignerMode.View) {
				if(Type==ObjectType.Image) {
					return;
				}

				// The earlier status is kept so object_MouseLeave can restore it. Image objects
				// are left out of hover handling.
				StatusBeforeMouseEnter=Status;
				Status=ObjectStatus.MouseOver;
				
			}
		}

		/// The procedure handles the MouseLeave event and changes object status.
		public void object_MouseLeave(object sender, System.EventArgs e)
		{
			// Leaving cancels the press and the hold repeat, so no OnButtonUp or OnHoldDown
			// follows from it.
			this.MouseDnFired=false;
			this.RepeatTimer.Enabled=false;
			this.MouseMove-=new MouseEventHandler(this.object_MouseMove);
			if(this.ParentMode==DesignerMode.View) {
				if(Type==ObjectType.Image) {
					return;
				}
				Status=StatusBeforeMouseEnter;
			}
			
			// Faders also stop their own drag handler, fader_MoveFader, when the pointer leaves.
			if(Type==ObjectType.FaderVertical) {
				this.MouseMove-=new MouseEventHandler(((SCFaderVertical)this).fader_MoveFader);
			} else if(Type==ObjectType.FaderHorizontal) {
				this.MouseMove-=new MouseEventHandler(((SCFaderHorizontal)this).fader_MoveFader);
			}

		}

		/// Procedure executes all events with the trigger that has been passed as the parameter (provided that the event execution is not locked).
		public void ExecuteEvents(EventTrigger trigger) {
			ExecuteEvents(new EventTrigger[] {trigger});
		}

		/// Procedure executes all events with one of the triggers that have been passed as array of parameters (provided that the event execution is not locked).
		public void ExecuteEvents(EventTrigger[] triggers) {
			// Disabled execution blocks only trigger sets that contain OnClick. Other triggers
			// still run.
			if(!this.EventExecutionDisabledVar || Array.IndexOf(triggers, EventTrigger.OnClick)==-1) {
				bool execute_events=true;
				string cur_ev_name="";
				try {
					if((Type!=ObjectType.FaderHorizontal && Type != ObjectType.FaderVertical)) {
						foreach (SCEvent e in events) {
							cur_ev_name=e.Name;
							// For an OnClick set, each event with AskIfSure asks for confirmation
							// (after resetting Status to Normal), even if that event has another
							// trigger. One No cancels the whole run. Faders skip these prompts.
							if(Array.IndexOf(triggers, EventTrigger.OnClick)>=0 && e.AskIfSure==true) {								
								Status=ObjectStatus.Normal;
								if(MessageBox.Show(SCDesigner.RM.GetString("QUESTION_SURE"), SCDesigner.RM.GetString("QUESTION_CONTINUE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1 )==DialogResult.No) {
									execute_events=false;
									break;
								}
							}																
						}
					}
					if(execute_events) {
						// Faders and sets containing OnChange reuse the shared Executor with
						// Start(false). Other sets get a new executor started with Start(true).
						if(Type==ObjectType.FaderHorizontal || Type == ObjectType.FaderVertical || Array.IndexOf(triggers, EventTrigger.OnChange)>-1) {
							Executor.Triggers=triggers;
							Executor.Events=events;
							Executor.ParentObject=this;
							Executor.Start(false);
						} else {
							SCEventExecutor e = new SCEventExecutor(events, this, triggers);
							e.Start(true);
						}
					}
							
				} catch (Exception ex) {
					// The name passed on is the last event examined in the confirmation loop, or
					// empty if that loop did not run.
					this.EventErrorOccurred(cur_ev_name, ex.Message);
				}
			}
		}

		public void EventErrorOccurred(string EventName, string Message) {
			try {
				long count=EventErrorOccuredInThisRun+100000000;
				long l = DateTime.Now.Ticks;
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Looks up to three levels up for a page: the parent, the grandparent (for example a
		/// GroupBox on an SCPage), or the great-grandparent. Otherwise it returns null.
		/// </summary>
		public SCPage ParentPage {
			get {
				if (IsSCPageDerrivate(Parent)) {
					return (SCPage)Parent;
				} else if(Parent!=null && IsSCPageDerrivate(Parent.Parent)) {
					return (SCPage)Parent.Parent;
				} else if(Parent!=null && Parent.Parent!=null && IsSCPageDerrivate(Parent.Parent.Parent)) {
					return (SCPage)Parent.Parent.Parent;
				} else {
					return null;
				}
			}
		}

		/// <summary>
		/// Exact type match only, so a subclass of these page types other than the four listed is
		/// not recognized.
		/// </summary>
		public bool IsSCPageDerrivate(System.Windows.Forms.Control Parent) {
			return Parent!=null && (Parent.GetType().Equals(typeof(SCPage)) || Parent.GetType().Equals(typeof(SCPageCalendar)) || Parent.GetType().Equals(typeof(SCPagePlaylistEditor)) || Parent.GetType().Equals(typeof(SCPagePlaybackViewer)));
		}

        /// Returns the mode of designer which owns this object on its page. Returns
        /// DesignerMode.View in case this object is not placed on a page.
		public DesignerMode ParentMode {
			// Objects outside a page within three levels always report View, whatever the
			// application's mode.
			get {
				return IsSCPageDerrivate(Parent) || (Parent!=null && IsSCPageDerrivate(Parent.Parent)) || (Parent!=null && Parent.Parent!=null && IsSCPageDerrivate(Parent.Parent.Parent)) ? SCDesigner.App.Mode : DesignerMode.View;
			}
		}

		/// Name property. Re-definition of property in base class.
		public new string Name {
			get {
				return ListViewItem.Text;
			}
			set {
				ListViewItem.Text = value;
				ForceImageRegeneration=true;
				Invalidate();
			}
		}

		public void UpdateDesignerViews() {
			if(this.TopLevelControl!=null && this.TopLevelControl.GetType()==typeof(SCDesigner)) {
				((SCDesigner)this.TopLevelControl).ObjectPropertyListShow(this);
			}
		}

		public void Timer_Tick(object sender, EventArgs e) {
			try {
				if(Parent!=null && ParentMode==DesignerMode.View && Parent!=null) {
					// The owning page is looked up through ParentPage. Any exception here is
					// swallowed, so the tick does nothing.
					if(SCDesigner.Project.ActivePage.Equals(ParentPage) || ExecuteEventsIfNotVisible) {
						// The indicator state is snapshotted before the events run, so a change
						// they make can be detected and fire OnIndicatorOn or OnIndicatorOff.
						if(Type==ObjectType.Indicator) {
							((SCIndicator)this).LastIndicatorStatus=((SCIndicator)this).IndicatorStatus;
						}
						this.ExecuteEvents(new EventTrigger[] {EventTrigger.OnChange, EventTrigger.OnSpecialValue});
						if(Type==ObjectType.Indicator) {
							if(((SCIndicator)this).IndicatorStatus!=((SCIndicator)this).LastIndicatorStatus) {
								if(((SCIndicator)this).IndicatorStatus==SCIndicator.STATE_ON) {
									this.ExecuteEvents(new EventTrigger[] {EventTrigger.OnIndicatorOn});
								} else {
									this.ExecuteEvents(new EventTrigger[] {EventTrigger.OnIndicatorOff});
								}
							}
						}
					}
				}
			} catch (Exception fe) {
			}
		}

		public System.Windows.Forms.Timer Timer;
		public int UpdateInterval=1000;

		/// <summary>
		/// Any earlier timer is stopped and disposed first, so repeated calls leave one timer. The
		/// interval is read once from UpdateInterval (1000 ms by default), so a new interval needs
		/// another call. Ticks run on the UI thread.
		/// </summary>
		public void CreateTimer() {
			try {
				if(Timer!=null) {
					Timer.Enabled=false;
					Timer.Dispose();
					Timer=null;
				}
			} catch (Exception ex) {
			}
			Timer = new System.Windows.Forms.Timer();
			Timer.Interval=this.UpdateInterval;
			Timer.Tick+=new EventHandler(this.Timer_Tick);
			Timer.Enabled=true;
		}

		public int RepeatTimerInterval=500;
		public ObjectEventLinkMode ObjectEventLinkMode;

		/// The procedure selects the object and unselects all others on the page.
		public void Select() {
			if(ParentMode==DesignerMode.Design) {
				// Without Ctrl or Shift, selecting a new object clears the other selections under
				// the same parent. Controls that are not SCObject fail the cast and are skipped by
				// the catch.
				if(ModifierKeys!=Keys.Control && ModifierKeys!=Keys.Shift && !this.Selected) {
					for(int i=0; i<Parent.Controls.Count;i++) {
						try {
							if(((SCObject)Parent.Controls[i]).Selected && !Parent.Controls[i].Equals(this)) {
								try {
									((SCObject)Parent.Controls[i]).UnSelect();
								} catch (Exception se) {
								}
							}
						} catch (Exception e) {
						}
					}
				}
				this.Selected=true;
				// Selecting an object clears the selection in the designer's device list.
				SCDesigner.App.UnselectDeviceList();
			}
		}

		public bool EventExecutionDisabledVar {
			get {
				return innerEventExecutionDisabledVar;
			}
			// Repainting makes DrawFrames show or remove the stand-by overlay at once.
			set {
				innerEventExecutionDisabledVar=value;
				Invalidate();
			}
		}

		/// The procedure unselects the object.
		public void UnSelect() {
			this.Selected=false;
		}

		public bool PositionAndSizeLocked=false;

		/// Return the selection status of the object.
		public bool Selected {
			get {
				return this.ListViewItem.Selected;
			}
			// Selecting attaches the designer's context menu when the top-level control is an
			// SCDesigner. Unselecting removes any context menu.
			set {
				this.ListViewItem.Selected=value;
				if(value) {
					if(this.TopLevelControl!=null && this.TopLevelControl.GetType().Equals(typeof(SCDesigner))) {
						this.ContextMenuStrip=((SCDesigner)this.TopLevelControl).context_menu;
					}
				} else {
					this.ContextMenuStrip=null;
				}
				Invalidate();
			}
		}

        #region Variables
		/// <summary>
		/// OverlayImage and OverlayImageMode are stored by GetObjectData.
		/// </summary>
		public Image OverlayImage;
		public int OverlayImageMode;

		public bool ShowPleaseStandByMessage=true;
        #endregion
  	}

}
