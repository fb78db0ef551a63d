using System;
using SharedLibrary.Controls;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Calendar;
using ABB.i_bus.eibN146;

namespace scdesigner {
    /// <summary>
    /// Because the class also implements ISerializable, the formatter calls GetObjectData to write
    /// and the (SerializationInfo, StreamingContext) constructor to read, so only the keys named
    /// there persist; thread fields, delegates, FocusedItem, LAN listeners and similar runtime
    /// state are never stored.
    /// </summary>
    [Serializable()]
    public class SCProject : ISerializable {
        /// <summary>
        /// Written and read together with NoImageOperation; if either key is missing on load, both
        /// fall back (null image, Text operation).
        /// </summary>
        public Image DefaultImage;
        public Image PleaseStandByImage;
        public NoImageOperation NoImageOperation;
        public PleaseStandByOperation PleaseStandByOperation;
        /// <summary>
        /// Set by the scheduler thread to the appointment whose start events it is about to run,
        /// and cleared to null whenever any appointment's end events run.
        /// </summary>
        public Appointment CurrentStartAppointment;
        /// <summary>
        /// Index into Pages; ActivePage returns null when this is not below PageCount, and the
        /// "Active" key is required on load.
        /// </summary>
        public int ActivePageIndex;
        /// <summary>
        /// Both version numbers start as copies of the SCDesigner statics, but GetObjectData writes
        /// the SCDesigner values, not these fields.
        /// </summary>
        public int DesignerVersionNumber;
        public int EngineVersionNumber;
        /// <summary>
        /// Page index opened first; UpdateEventsAfterPageRemoval moves it down when a page at or
        /// below it is removed.
        /// </summary>
        public int StartPage;
        public bool Invalidated;
        /// <summary>
        /// Backing store for GridSize; the deserialization constructor sets it through that
        /// property.
        /// </summary>
        private Size innerGridSize;
        /// <summary>
        /// Jagged table indexed by an event's Value[0] and holding channel numbers; it is never
        /// allocated here, so the outer array must exist with at least three rows before
        /// UpdateMIX16x4ZonesAndChannelsInUse writes rows 0 to 2.
        /// </summary>
        public int[][] MIX16x4ZonChas;
        public Control FocusedItem;
        public String Comment;
        /// <summary>
        /// Weekly time-of-day operations polled by SchedulerCheckOperations; each carries its own
        /// Executed flag so it fires once per matching minute.
        /// </summary>
        public SCScheduledOperation[] ScheduledOperations;
        /// <summary>
        /// Created by SchedulerStart, aborted and cleared by SchedulerStop; runs SchedulerCheck's
        /// endless loop.
        /// </summary>
        private Thread Scheduler;
        public SCSystemVariable[] SystemVariables;
        /// <summary>
        /// Replaced wholesale whenever a page is added or removed (SCDesigner.add/remove results
        /// are assigned back), so code holding an older array reference will not see the change.
        /// </summary>
        public SCPage[] Pages = new SCPage[0];
        /// <summary>
        /// Position matters: events store a ConnectionIndex into this array, so removing an entry
        /// must be followed by UpdateEventsAfterDeviceRemoval.
        /// </summary>
        public SCDeviceConnectionController[] Connections = new SCDeviceConnectionController[0];
        public String Name = "";
        public String FileName = "";        
        public SCObjectTemplate[] Templates = new SCObjectTemplate[0];
        /// <summary>
        /// May be null after loading when the stream has no "Design" key; special pages receive it
        /// through ApplyDesign.
        /// </summary>
        public SCProjectDesign Design;
        public bool ShowCalendar;
        public bool ShowPlaybackViewer;
        public bool ShouldRefreshActivePage;
        public bool ShowPlaylistEditor;
        public bool IsAppleDevice;
        /// <summary>
        /// Remembers a renderer assigned while no calendar page exists, so UpdateCalendarPage can
        /// hand it to a calendar page created later.
        /// </summary>
        private TCRenderer innerCalendarRenderer;
        public bool Jukebox;
        public bool Direct3D;
        public String DesignerVersionString = "";
        /// <summary>
        /// Project-level events; those with the OnLoad trigger run from ExecuteOnLoadEvents when
        /// connections start non-silently.
        /// </summary>
        public SCEvent[] events = new SCEvent[0];
        /// <summary>
        /// File paths; audio combo items show only the file name, prefixed by the array index.
        /// </summary>
        public String[] Audio = new String[0];
        public EventTrigger[] Trigger = new EventTrigger[] { EventTrigger.OnLoad, EventTrigger.OnLoad }; 
        public EventType[] AllowedEventTypes = new EventType[] { EventType.Send };        
        public SCTimer[] Timers = new SCTimer[0];
        public bool ShowScheduledOperationsInCalendar = true;
        public bool CompressImages = true;
        /// <summary>
        /// -1 means no connection is chosen; ParentWP then yields null, which also disables the
        /// calendar stop trigger.
        /// </summary>
        public int WingsPlatinumConnectionIndex = -1;
        /// <summary>
        /// Listed among the system-variable combo items even when no SystemVariables entry has that
        /// name, as long as it is not empty.
        /// </summary>
        public string TemporarySystemVariable = "";
        public SCLANListener[] SCLanListeners = new SCLANListener[0];
        /// <summary>
        /// Tree of Floor, then Room, then Switches; the custom-control list and
        /// GetIndexOfCustomControlAt both walk it in that order.
        /// </summary>
        public List<scdesigner.IPhone.Floor> IPhoneStructure = new List<scdesigner.IPhone.Floor>();
        public Color ListBackground = Color.White;
        public Color ListText = Color.Black;
        public Color ListTextInactive = Color.LightGray;
        public Font ListFont = new Font( "Trebuchet MS", 10f );
        /// <summary>
        /// Gates both appointment checks in the scheduler; scheduled operations run regardless of
        /// it.
        /// </summary>
        public bool CalendarExecutionEnabled = true;
        public SCMacroFunction[] MacroFunctions = new SCMacroFunction[0];
        public String License = "";
        public String OS = "";
        public bool AllowPlaybackViewerListNavigation = true;
        public SCObject[] ObjectsToCheck = new SCObject[0];
        /// <summary>
        /// Field initializers run before the deserialization constructor body too, so any key
        /// absent from the stream and not reset in a catch keeps the value given here.
        /// </summary>
        public string MediaLogFormat = "CSV";
        public int JukeboxStartMarker = 253;
        /// <summary>
        /// Index-like setting where -1 stands for none; it is reset to -1 when its key (or the
        /// JukeboxStartMarker key read after it) is missing.
        /// </summary>
        public int PlaylistEndMacroFunction = -1;
        public string Password = "";
        /// <summary>
        /// Cache for UPnPDeviceConnection; -1 means not yet found, and it is reset to -1 whenever
        /// using the cached slot throws.
        /// </summary>
        private int UPnPDeviceConnectionIndex = -1;
                
        /// <summary>
        /// Builds a new, empty project stamped with the running designer's version values; the
        /// delegate set wired here must match the one wired at the end of the deserialization
        /// constructor, since both paths produce live projects.
        /// </summary>
        public SCProject() {
            this.DesignerVersionString = SCDesigner.DesignerVersionString;
            this.DesignerVersionNumber = SCDesigner.DesignerVersionNumber; 
            this.EngineVersionNumber = SCDesigner.EngineVersionNumber;            
            // Each delegate is bound to a private handler on this instance so device drivers and
            // the UI can call back into the project, typically via Invoke or BeginInvoke on
            // SCDesigner.App.
            this.ProcessMIX16x4ParameterDelegate = new ProcessMIX16x4Parameter(this.ProcessMIX16x4ParameterMethod);
            this.ABBIPGatewayEventDelegate = new ABBIPGatewayEvent(this.ABBIPGatewayEventMethod);
            this.ButtonClickDelegate = new ButtonClick(this.ButtonClickMethod);
            this.ButtonClickObjectIndexDelegate = new ButtonClick(this.ButtonClickObjectIndexMethod);
            this.UpdateJukeboxDelegate = new UpdateJukebox(this.UpdateJukeboxMethod);
            this.UpdatePlaybackViewerDelegate = new UpdatePlaybackViewer(this.UpdatePlaybackViewerMethod);
            this.PageJumpDelegate = new PageJump(this.PageJumpMethod);
            this.ScheduledOperations = new SCScheduledOperation[0];
            this.SystemVariables = new SCSystemVariable[0];
            this.MacroFunctionDelegate = new MacroFunctionExecute(this.MacroFunctionMethod);
            this.EventExecutionDelegate = new EventExecution(this.EventExecutionMethod);
            this.Comment = "";
        }

        /// <summary>
        /// Target of EventExecutionDelegate: ExecuteEventsInvoked posts it to the UI thread, and
        /// the using block disposes the executor once Start(false) returns.
        /// </summary>
        private void EventExecutionMethod(SCEvent[] events, EventTrigger[] Triggers, object Parent) {
            using (SCEventExecutor executor = new SCEventExecutor(events, Parent, Triggers)) {
                executor.Start(false);
            }
        }
                
        /// <summary>
        /// Linear search returning the first listener on the given port, or null when none matches.
        /// </summary>
        public SCLANListener FindLanListener(int port) {
            for (int i = 0; i < SCLanListeners.Length; i++) {
                if (SCLanListeners[i].Port == port) {
                    return SCLanListeners[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Closes every listener and then replaces the array with an empty one; an exception from
        /// Close leaves the loop and the array is not cleared.
        /// </summary>
        public void CloseAndClearAllLanListeners() {
            for (int i = 0; i < SCLanListeners.Length; i++) {
                SCLanListeners[i].Close();
            }
            SCLanListeners = new SCLANListener[0];
        }

        /// <summary>
        /// Rebuilds a project from a stream. The keys from "Active" through "Events" are required:
        /// if any is missing or has the wrong type, the outer catch disposes whatever pages were
        /// read and rethrows. Every later key is optional and read inside its own try, so a missing
        /// key only leaves that group at its default.
        /// </summary>
        public SCProject(SerializationInfo info, StreamingContext ctxt) {
            try {
                this.ActivePageIndex = (int) info.GetValue("Active", typeof(int));
                this.Name = (string) info.GetValue("Name", typeof(string));
                this.Connections = (SCDeviceConnectionController[]) info.GetValue("Connections", typeof(SCDeviceConnectionController[]));
                this.Templates = (SCObjectTemplate[]) info.GetValue("Templates", typeof(SCObjectTemplate[]));
                // Pages are read early so that a failure on a later required key still lets the
                // outer catch dispose the page controls already created.
                this.Pages = (SCPage[]) info.GetValue("Pages", typeof(SCPage[]));
                this.GridSize = (Size) info.GetValue("GridSize", typeof(Size));                
                this.DesignerVersionString = (string) info.GetValue("DesignerVersionString", typeof(string));
                this.DesignerVersionNumber = (int) info.GetValue("DesignerVersionNumber", typeof(int));
                this.StartPage = (int) info.GetValue("StartPage", typeof(int));
                this.events = (SCEvent[]) info.GetValue("Events", typeof(SCEvent[]));
                // SerializationInfo.GetValue throws when a key is absent, which is why each
                // optional group has its own try: one missing group does not stop the groups after
                // it.
                try {
                    this.Audio = (string[]) info.GetValue("Audio", typeof(string[]));
                } catch (Exception ) {
                    this.Audio = new string[0];
                }                
                try {
                    this.Timers = (SCTimer[]) info.GetValue("Timers", typeof(SCTimer[]));
                } catch (Exception ) {
                    this.Timers = new SCTimer[0];
                }                
                try {
                    // No fallback is assigned here, so a stream without this key leaves
                    // EngineVersionNumber at 0, unlike the default constructor which copies the
                    // designer's value.
                    this.EngineVersionNumber = (int) info.GetValue("EngineVersionNumber", typeof(int));
                } catch (Exception ) {                    
                }
                try {
                    this.Comment = (string) info.GetValue("Comment", typeof(string));
                } catch (Exception ) {
                    this.Comment = "";
                }                                
                try {
                    this.ScheduledOperations = (SCScheduledOperation[]) info.GetValue("ScheduledOperations", typeof(SCScheduledOperation[]));
                } catch (Exception ) {
                    this.ScheduledOperations = new SCScheduledOperation[0];
                }                
                try {
                    this.SystemVariables = (SCSystemVariable[]) info.GetValue("SystemVariables", typeof(SCSystemVariable[]));
                } catch (Exception ) {
                    this.SystemVariables = new SCSystemVariable[0];
                }                
                try {
                    this.Design = (SCProjectDesign) info.GetValue("Design", typeof(SCProjectDesign));
                } catch (Exception ) {
                    this.Design = null;
                }
                try {
                    // Keys grouped in one try are read in order: if the first is missing the later
                    // ones are skipped, and if a later one is missing the earlier assignments
                    // stay.
                    this.ShowCalendar = (bool) info.GetValue("ShowCalendar", typeof(bool));
                    this.ShowScheduledOperationsInCalendar = (bool)info.GetValue("ShowScheduledOperationsInCalendar", typeof(bool));
                } catch (Exception ) {                    
                }
                try {
                    this.ShowPlaylistEditor = (bool) info.GetValue("ShowPlaylistEditor", typeof(bool));
                } catch (Exception ) {
                }
                try {
                    this.ShowPlaybackViewer = (bool) info.GetValue("ShowPlaybackViewer", typeof(bool));
                    // The enum is read as an int and cast; "CalendarTriggerEnd" is the stored name
                    // of the CalendarTriggerStop field, so renaming either side breaks loading.
                    this.CalendarStartEndAction = (CalendarStartEndAction) info.GetValue("CalendarStartEndAction", typeof(int));
                    this.CalendarTriggerStop = (Byte) info.GetValue("CalendarTriggerEnd", typeof(Byte));
                } catch (Exception ) {
                }
                try {
                    // Defaults back to true when the key is missing, matching the field
                    // initializer.
                    this.CompressImages = (bool) info.GetValue("CompressImages", typeof(bool));
                } catch (Exception ) {
                    this.CompressImages = true;
                }
                try {
                    this.WingsPlatinumConnectionIndex = (int) info.GetValue("WingsPlatinumConnectionIndex", typeof(int));
                } catch (Exception ) {
                }                
                try {
                    // If one of the three colour keys is missing, colours already read stay and
                    // the rest keep their field initializers (white, black, light grey).
                    this.ListBackground = (Color) info.GetValue("ListBackground", typeof(Color));
                    this.ListText = (Color) info.GetValue("ListText", typeof(Color));
                    this.ListTextInactive = (Color) info.GetValue("ListTextInactive", typeof(Color));
                } catch (Exception ) {                    
                }
                try {
                    // A missing font leaves the initializer's 10 pt Trebuchet MS font in place.
                    this.ListFont = (Font) info.GetValue("ListFont", typeof(Font));
                } catch (Exception ) {                    
                }
                try {
                    this.AllowPlaybackViewerListNavigation = (bool) info.GetValue("AllowPlaybackViewerListNavigation", typeof(bool));
                    // Read after AllowPlaybackViewerListNavigation, so it is only restored when
                    // that key is present as well.
                    this.WaitTimeBetweenTLs = (int)info.GetValue("WaitTimeBetweenTLs", typeof(int));
                } catch (Exception ) {
                }
                try {
                    this.CalendarTriggerStopDuration = (int)info.GetValue("CalendarTriggerStopDuration", typeof(int));
                } catch (Exception ) {
                    this.CalendarTriggerStopDuration = 0;
                }
                try {
                    // Image and operation are treated as a pair: any failure resets both, even if
                    // the image itself was read.
                    this.DefaultImage = (Image)info.GetValue("DefaultImage", typeof(Image));
                    this.NoImageOperation = (NoImageOperation)info.GetValue("NoImageOperation", typeof(int));
                } catch (Exception ) {
                    this.DefaultImage = null;
                    this.NoImageOperation = scdesigner.NoImageOperation.Text;
                }
                try {
                    this.MacroFunctions =(SCMacroFunction[])info.GetValue("MacroFunctions", typeof(SCMacroFunction[]));
                } catch (Exception ) {
                    this.MacroFunctions = new SCMacroFunction[0];
                }
                try {
                    this.PleaseStandByImage = (Image)info.GetValue("PleaseStandByImage", typeof(Image));
                    this.PleaseStandByOperation = (PleaseStandByOperation)info.GetValue("PleaseStandByOperation", typeof(int));
                } catch (Exception ) {
                    this.PleaseStandByImage = null;
                    this.PleaseStandByOperation = scdesigner.PleaseStandByOperation.Text;
                }
                try {
                    // All four settings fall back together when any of them is missing: empty
                    // License and OS, Jukebox and Direct3D off.
                    this.License = (String)info.GetValue("License", typeof(String));
                    this.OS = (String)info.GetValue("OS", typeof(String));
                    this.Jukebox = (bool)info.GetValue("Jukebox", typeof(bool));
                    this.Direct3D = (bool)info.GetValue("Direct3D", typeof(bool));
                } catch (Exception ) {
                    this.License = "";
                    this.OS = "";
                    this.Jukebox = false;
                    this.Direct3D = false;
                }
                try {
                    // A missing "MediaLogEnable" also resets the already-read format to "CSV".
                    this.MediaLogFormat = (String)info.GetValue("MediaLogFormat", typeof(String));
                    this.MediaLogEnable = (bool)info.GetValue("MediaLogEnable", typeof(bool));
                } catch (Exception ) {
                    this.MediaLogFormat = "CSV";
                    this.MediaLogEnable = false;
                }
                try {
                    // If JukeboxStartMarker is missing, PlaylistEndMacroFunction is reset to -1
                    // even though it was read, and the marker keeps its initializer value.
                    this.PlaylistEndMacroFunction = (int)info.GetValue("PlaylistEndMacroFunction", typeof(int));
                    this.JukeboxStartMarker = (int)info.GetValue("JukeboxStartMarker", typeof(int));
                } catch (Exception) {
                    this.PlaylistEndMacroFunction = -1;
                }
                try {
                    // GetBoolean reads the flag directly; a missing structure resets both the flag
                    // and the floor list to empty.
                    this.IsAppleDevice = info.GetBoolean("IsAppleDevice");
                    this.IPhoneStructure = (List<scdesigner.IPhone.Floor>)info.GetValue("IPhoneStructure", typeof(List<scdesigner.IPhone.Floor>));
                } catch (Exception ) {
                    this.IsAppleDevice = false;
                    this.IPhoneStructure = new List<scdesigner.IPhone.Floor>();
                }
                try {
                    // No fallback here: JukeboxTimeout stays 0 and Password stays "" when the keys
                    // are missing.
                    this.JukeboxTimeout = (Int32)info.GetValue("JukeboxTimeout", typeof(Int32));
                    this.Password = (String)info.GetValue("Password", typeof(String));
                } catch(Exception) {}
            } catch (Exception ex) {
                // Pages may be the empty initializer array, a partly read array or null if the
                // stream held null, hence the null check before disposing each page.
                if (this.Pages != null) {
                    for (int i = 0; i < this.Pages.Length; i++) {
                        this.Pages[i].Dispose();
                    }
                }
                throw ex;
            }
            // Delegates are not part of the stream, so they are rewired here exactly as in the
            // default constructor.
            this.ProcessMIX16x4ParameterDelegate = new ProcessMIX16x4Parameter(this.ProcessMIX16x4ParameterMethod);
            this.ABBIPGatewayEventDelegate = new ABBIPGatewayEvent(this.ABBIPGatewayEventMethod);
            this.ButtonClickDelegate = new ButtonClick(this.ButtonClickMethod);
            this.ButtonClickObjectIndexDelegate = new ButtonClick(this.ButtonClickObjectIndexMethod);
            this.PageJumpDelegate = new PageJump(this.PageJumpMethod);
            this.UpdateJukeboxDelegate = new UpdateJukebox(this.UpdateJukeboxMethod);
            this.UpdatePlaybackViewerDelegate = new UpdatePlaybackViewer(this.UpdatePlaybackViewerMethod);
            this.MacroFunctionDelegate = new MacroFunctionExecute(this.MacroFunctionMethod);
            this.EventExecutionDelegate = new EventExecution(this.EventExecutionMethod);
        }

        /// <summary>
        /// Writes every persisted key; the version keys come from the SCDesigner statics, so saving
        /// always stamps the running designer's versions rather than those the project was loaded
        /// with.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
            info.AddValue("DesignerVersionString", SCDesigner.DesignerVersionString);
            info.AddValue("DesignerVersionNumber", SCDesigner.DesignerVersionNumber); 
            info.AddValue("EngineVersionNumber", SCDesigner.EngineVersionNumber);         
            // PageCount, ObjectCount, ResolutionX and ResolutionY are written for readers of the
            // stream; the deserialization constructor reads none of them.
            info.AddValue("PageCount", this.PageCount);            
            info.AddValue("ObjectCount", this.ObjectCount);            
            info.AddValue("Active", this.ActivePageIndex);
            info.AddValue("Name", this.Name);
            // Resolution is taken from the first page, or written as 800 x 600 when the project
            // has no pages.
            if (this.PageCount > 0) {
                info.AddValue("ResolutionX", this.Pages[0].Size.Width);
                info.AddValue("ResolutionY", this.Pages[0].Size.Height);
            } else {
                info.AddValue("ResolutionX", 800);
                info.AddValue("ResolutionY", 600);
            }
            info.AddValue("Connections", this.Connections);
            info.AddValue("Templates", this.Templates);
            info.AddValue("GridSize", this.GridSize);
            info.AddValue("Pages", this.Pages);
            info.AddValue("StartPage", this.StartPage);
            info.AddValue("Events", this.events);
            info.AddValue("Audio", this.Audio);
            info.AddValue("Timers", this.Timers);            
            info.AddValue("Comment", this.Comment);
            info.AddValue("ScheduledOperations", this.ScheduledOperations);
            info.AddValue("SystemVariables", this.SystemVariables);
            // Design may be null; the constructor's catch turns a missing or unreadable value back
            // into null.
            info.AddValue("Design", this.Design);
            info.AddValue("ShowCalendar", this.ShowCalendar);
            info.AddValue("ShowScheduledOperationsInCalendar", this.ShowScheduledOperationsInCalendar);
            info.AddValue("ShowPlaylistEditor", this.ShowPlaylistEditor);
            info.AddValue("CompressImages", this.CompressImages); 
            info.AddValue("WingsPlatinumConnectionIndex", this.WingsPlatinumConnectionIndex);  
            info.AddValue("ListBackground", this.ListBackground);
            info.AddValue("ListText", this.ListText); 
            info.AddValue("ListTextInactive", this.ListTextInactive);
            info.AddValue("ListFont", this.ListFont);
            info.AddValue("ShowPlaybackViewer", this.ShowPlaybackViewer);
            // Stored under the names the deserialization constructor expects; note
            // "CalendarTriggerEnd" for the CalendarTriggerStop field.
            info.AddValue("CalendarStartEndAction", this.CalendarStartEndAction);
            info.AddValue("CalendarTriggerEnd", this.CalendarTriggerStop);
            info.AddValue("AllowPlaybackViewerListNavigation", this.AllowPlaybackViewerListNavigation);
            info.AddValue("WaitTimeBetweenTLs", this.WaitTimeBetweenTLs);
            info.AddValue("CalendarTriggerStopDuration", this.CalendarTriggerStopDuration);
            info.AddValue("NoImageOperation", this.NoImageOperation);
            info.AddValue("DefaultImage", this.DefaultImage);
            info.AddValue("MacroFunctions", this.MacroFunctions);
            info.AddValue("PleaseStandByImage", this.PleaseStandByImage);            
            info.AddValue("PleaseStandByOperation", this.PleaseStandByOperation);            
            info.AddValue("License", this.License);
            info.AddValue("OS", this.OS);
            info.AddValue("Jukebox", this.Jukebox);
            info.AddValue("Direct3D", this.Direct3D);
            info.AddValue("MediaLogFormat", this.MediaLogFormat);
            info.AddValue("MediaLogEnable", this.MediaLogEnable);            
            info.AddValue("PlaylistEndMacroFunction", this.PlaylistEndMacroFunction);
            info.AddValue("JukeboxStartMarker", this.JukeboxStartMarker);
            info.AddValue("IsAppleDevice", this.IsAppleDevice);
            info.AddValue("IPhoneStructure", this.IPhoneStructure);
            info.AddValue("JukeboxTimeout", this.JukeboxTimeout);
            info.AddValue("Password", this.Password);
        }

        /// <summary>
        /// Returns the protocol of the connection at WingsPlatinumConnectionIndex, or null when the
        /// index is -1 or out of range, a connection is null, or the protocol is of another type;
        /// every such failure is an exception swallowed here.
        /// </summary>
        public SCDeviceProtocolWingsPlatinum ParentWP {
            get {
                try {
                    return (SCDeviceProtocolWingsPlatinum) this.Connections[this.WingsPlatinumConnectionIndex].Connection.DeviceProtocol;
                } catch (Exception ) {
                }
                return null;
            }
        }

        /// <summary>
        /// Returns every connection index whose DeviceType is WingsPlatinum, in order; for types
        /// [Logic, WingsPlatinum, other, WingsPlatinum] the result is {1, 3}, and an empty array
        /// when there are none.
        /// </summary>
        public int[] FindWingsPlatinumConnectionIndex() {
            int[] l = new int[0];
            for (int i = 0; i < this.Connections.Length; i++) {
                if (((SCDeviceConnectionController)this.Connections[i]).DeviceType == DeviceProtocolType.WingsPlatinum) {
                    l = SCDesigner.add(l, i);
                }
            }
            return l;
        }

        /// <summary>
        /// Brings the special pages in line with ShowCalendar, ShowPlaylistEditor and
        /// ShowPlaybackViewer; when several are added at once they are appended to Pages in this
        /// order.
        /// </summary>
        public void UpdateSpecialPages() {
            this.UpdateCalendarPage();
            this.UpdatePlaylistEditorPage();
            this.UpdatePlaybackViewerPage();
        }

        /// <summary>
        /// Adds a playback viewer page sized like Pages[0] when ShowPlaybackViewer is set and none
        /// exists, so the project needs at least one page; otherwise removes the first viewer page
        /// and shifts PageJump references past its index.
        /// </summary>
        private void UpdatePlaybackViewerPage() {
            if (this.ShowPlaybackViewer) {
                if (!this.HasPlaybackViewer) {
                    SCPagePlaybackViewer o = new SCPagePlaybackViewer("PlaybackViewer", this.Pages[0].Size);
                    // The page is appended before UpdateListColors runs, because that method finds
                    // the viewer through the PlaybackViewer property, which scans Pages.
                    this.Pages = SCDesigner.add(this.Pages, (SCPage)o);
                    o.InitializeComponent();
                    o.ApplyDesign(this.Design);
                    this.UpdateListColors();
                }
            } else {
                for (int i = 0; i < Pages.Length; i++) {                    
                    if (Pages[i].GetType() == typeof(SCPagePlaybackViewer)) {
                        // Pages[i] is evaluated before the assignment, so the removed page is the
                        // one found; the loop breaks at once because the array has just been
                        // replaced.
                        this.Pages = SCDesigner.remove(this.Pages, Pages[i]);
                        this.UpdateEventsAfterPageRemoval(i);
                        break;
                    }
                }
            }            
        }        

        /// <summary>
        /// Same add-or-remove logic as the playback viewer page, for the playlist editor; new
        /// editor lists receive the project's list colours and font.
        /// </summary>
        private void UpdatePlaylistEditorPage() {
            if (this.ShowPlaylistEditor) {
                if (!this.HasPlaylistEditor) {
                    SCPagePlaylistEditor o = new SCPagePlaylistEditor("PlaylistEditor", this.Pages[0].Size);
                    this.Pages = SCDesigner.add(this.Pages, (SCPage)o);
                    o.InitializeComponent();
                    o.ApplyDesign(this.Design);
                    this.UpdateListColors();
                }
            } else {
                for (int i = 0; i < Pages.Length; i++) {                    
                    if (Pages[i].GetType() == typeof(SCPagePlaylistEditor)) {
                        this.Pages = SCDesigner.remove(this.Pages, Pages[i]);
                        this.UpdateEventsAfterPageRemoval(i);
                        break;
                    }
                }
            }            
        }

        /// <summary>
        /// Requires a playlist editor page; PlaylistEditor returns null when there is none, so this
        /// getter then throws.
        /// </summary>
        public SCWingsPlatinumPlaylist[] Playlists {
            get {
                return this.PlaylistEditor.Playlists;
            }
        }

        /// <summary>
        /// Adds or removes the calendar page like the other special pages; a newly created calendar
        /// is handed the renderer remembered in innerCalendarRenderer.
        /// </summary>
        private void UpdateCalendarPage() {
            if (this.ShowCalendar) {
                if (!this.HasCalendar) {
                    SCPageCalendar o = new SCPageCalendar("Calendar", this.Pages[0].Size);
                    this.Pages = SCDesigner.add(this.Pages, (SCPage)o);             
                    o.InitializeComponent();
                    o.ApplyDesign(this.Design);                    
                    // If a renderer was stored while no calendar existed it is pushed into the new
                    // page; otherwise the getter returns the new page's own renderer and the
                    // setter writes it back, which also records it in innerCalendarRenderer.
                    this.CalendarRenderer = this.innerCalendarRenderer != null ? this.innerCalendarRenderer : this.CalendarRenderer;
                }
            } else {
                for (int i = 0; i < Pages.Length; i++) {                    
                    if (Pages[i].GetType() == typeof(SCPageCalendar)) {
                        this.Pages = SCDesigner.remove(this.Pages, Pages[i]);
                        this.UpdateEventsAfterPageRemoval(i);
                        break;
                    }
                }  
            }            
        }

        /// <summary>
        /// Finds the first page whose exact runtime type is SCPageCalendar (subclasses are not
        /// matched); any exception while scanning yields null.
        /// </summary>
        public SCPageCalendar Calendar {
            get {
                try {
                    for (int i = 0; i < Pages.Length; i++) {
                        if (Pages[i].GetType() == typeof(SCPageCalendar)) {
                            return (SCPageCalendar)Pages[i];
                        }
                    }
                } catch (Exception ) {
                }
                return null;
            }
        }

        /// <summary>
        /// Exact type match, like the other special-page lookups; UpdatePlaybackViewerPage relies
        /// on it to avoid adding a second viewer.
        /// </summary>
        public bool HasPlaybackViewer {
            get {
                for (int i = 0; i < Pages.Length; i++) {
                    if (Pages[i].GetType() == typeof(SCPagePlaybackViewer)) {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool HasCalendar {
            get {
                for (int i = 0; i < Pages.Length; i++) {
                    if (Pages[i].GetType() == typeof(SCPageCalendar)) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// First page of exact type SCPagePlaylistEditor, or null; UpdateListColors, Playlists,
        /// LoadPlaylists and Save all go through it.
        /// </summary>
        public SCPagePlaylistEditor PlaylistEditor {
            get {
                try {
                    for (int i = 0; i < Pages.Length; i++) {
                        if (Pages[i].GetType() == typeof(SCPagePlaylistEditor)) {
                            return (SCPagePlaylistEditor)Pages[i];
                        }
                    }
                } catch (Exception) {
                }
                return null;
            }
        }

        /// <summary>
        /// Maps the License string to a new license model instance on each call; matching is exact
        /// and case-sensitive, so an empty string or any other spelling returns null.
        /// </summary>
        public SCLicenseModel LicenseParsed {
            get {
                if (License != null) {
                    switch (License) {
                        case "Lite":
                            return new SCLicenseModelLite();
                        case "Lite DS":
                            return new SCLicenseModelLiteDS();
                        case "Advanced":
                            return new SCLicenseModelAdvanced();
                        case "Pro":
                            return new SCLicenseModelPro();
                        case "Premium":
                            return new SCLicenseModelPremium();
                    }      
                }
                return null;
            }
        }

        public SCPagePlaybackViewer PlaybackViewer {
            get {
                try {
                    for (int i = 0; i < Pages.Length; i++) {
                        if (Pages[i].GetType() == typeof(SCPagePlaybackViewer)) {
                            return (SCPagePlaybackViewer)Pages[i];
                        }
                    }
                } catch (Exception ) {
                }
                return null;
            }
        }

        public bool HasPlaylistEditor {
            get {
                for (int i = 0; i < Pages.Length; i++) {
                    if (Pages[i].GetType() == typeof(SCPagePlaylistEditor)) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Called with a value received from the gateway: for each toggle-mode SCButton on every
        /// page, each event whose Value bytes equal the received bytes sets the button's
        /// Properties[1] to MouseDown for an OnPositive trigger or Normal for an OnNegative
        /// trigger, then repaints it. Other triggers are ignored, and when several events match,
        /// the last one decides.
        /// </summary>
        private void ABBIPGatewayEventMethod(byte[] val) {
            try {
                for (int p = 0; p < this.Pages.Length; p++) {
                    for (int i = 0; i < Pages[p].Controls.Count; i++) {
                        try {
                            // The exact-type comparison skips subclasses of SCButton; the inner
                            // try also skips controls that are not SCObject at all.
                            if (typeof(SCButton) == ((SCObject)Pages[p].Controls[i]).GetType() && ((SCButton)(SCObject)Pages[p].Controls[i]).ButtonMode == ButtonMode.Toggle) {
                                for (int t = 0; t < ((SCButton)Pages[p].Controls[i]).events.Length; t++) {
                                    SCEvent evt = ((SCButton)Pages[p].Controls[i]).events[t];
                                    // Matching needs equal length and equal bytes, so a stored
                                    // value of {1, 2} never matches a received {1, 2, 0}.
                                    if (CompareByteArrays(evt.Value, val)) {
                                        switch (evt.Trigger) {
                                            case (int)EventTrigger.OnPositive:
                                                ((SCButton)Pages[p].Controls[i]).Properties[1].Value = ObjectStatus.MouseDown;
                                                ((SCButton)Pages[p].Controls[i]).Invalidate();
                                                break;
                                            case (int)EventTrigger.OnNegative:
                                                ((SCButton)Pages[p].Controls[i]).Properties[1].Value = ObjectStatus.Normal;
                                                ((SCButton)Pages[p].Controls[i]).Invalidate();
                                                break;
                                        }
                                    }
                                }
                            }
                        } catch (Exception) {
                        }
                    }
                }
            } catch(Exception ex) {
                String s = ex.Message;
            }
        }

        /// <summary>
        /// Byte-wise equality: false when either array is null or the lengths differ, true for two
        /// empty arrays, and false at the first differing byte, so {1,2,3} against {1,2,4} stops at
        /// index 2.
        /// </summary>
        private Boolean CompareByteArrays(byte[] bytes1, byte[] bytes2) {
            if (bytes1 != null && bytes2 != null && bytes1.Length == bytes2.Length) {
                for (int i = 0; i < bytes1.Length; i++) {
                    if (bytes1[i] != bytes2[i])
                        return false;
                }
                return true;
            }
            return false;        
        }

        /// <summary>
        /// Moves every page back to the origin of its container.
        /// </summary>
        public void ResetAllPageLocations() {
            for (int p = 0; p < this.Pages.Length; p++) {
                this.Pages[p].Location = new Point(0, 0);
            }
        }

        /// <summary>
        /// Rescales every page and control to a new resolution using the ratio between the first
        /// page's current size and the target. Example: 800 x 600 to 400 x 300 gives ratios 2 and
        /// 2, so a control at (100, 50) sized 200 x 40 becomes (50, 25) sized 100 x 20 and a 12 pt
        /// font becomes 6 pt. Zero or negative sizes, or a project without pages, change nothing
        /// but still reset the progress display.
        /// </summary>
        public void ScaleProject(int width, int height) {
            // Switches the application to edit mode first; progress is then reported to the UI
            // synchronously through Invoke.
            SCDesigner.App.Mode = DesignerMode.Edit;                        
            SCDesigner.App.Invoke(SCDesigner.App.UpdateProgressDelegate, new Object[] { (int) 0 });
            if ((width > 0) && (height > 0) && (this.Pages.Length > 0)) {
                // The ratios are computed once, before page 0 is resized inside the loop, so every
                // page and control is scaled by the same factor.
                double neww = ((double) this.Pages[0].Width) / ((double) width);
                double newh = ((double) this.Pages[0].Height) / ((double) height);
                Size newsize = new Size(width, height);
                double doneobjects = 0;
                double allobjectssum = this.ObjectCount;
                for (int p = 0; p < this.Pages.Length; p++) {                    
                    this.Pages[p].BitmapMode = 1;
                    this.Pages[p].Size = newsize;
                    for (int o = 0; o < this.Pages[p].Controls.Count; o++) {
                        doneobjects++;
                        // Progress is the share of all controls handled so far; the 3rd of 12
                        // controls reports 25.
                        SCDesigner.App.Invoke(SCDesigner.App.UpdateProgressDelegate, new Object[] { (int) Math.Round(doneobjects/allobjectssum*100) });
                        try {
                            // Font size is divided by the vertical ratio only, and SCDesignBed
                            // controls keep their font; location and size use both ratios with
                            // rounding.
                            if (((SCObject)this.Pages[p].Controls[o]).GetType() != typeof(SCDesignBed)) {
                                ((SCObject)this.Pages[p].Controls[o]).Font = new Font(((SCObject)this.Pages[p].Controls[o]).Font.Name, ((float)((SCObject)this.Pages[p].Controls[o]).Font.SizeInPoints) / ((float)newh), ((SCObject)this.Pages[p].Controls[o]).Font.Style, GraphicsUnit.Point);
                            }
                            ((SCObject)this.Pages[p].Controls[o]).Location = new Point((int) Math.Round(((SCObject)this.Pages[p].Controls[o]).Location.X / neww), (int) Math.Round(((SCObject)this.Pages[p].Controls[o]).Location.Y / newh));
                            ((SCObject)this.Pages[p].Controls[o]).Size = new Size((int) Math.Round(((SCObject)this.Pages[p].Controls[o]).Size.Width / neww), (int) Math.Round(((SCObject)this.Pages[p].Controls[o]).Size.Height / newh));
                            ((SCObject)this.Pages[p].Controls[o]).ForceImageRegeneration = true;
                            ((SCObject)this.Pages[p].Controls[o]).Update();
                        } catch (Exception ) {
                        }
                    }
                }
            }
            // Resets the progress display to 0 once scaling has finished or been skipped.
            SCDesigner.App.Invoke(SCDesigner.App.UpdateProgressDelegate, new Object[] { (int) 0 });
        }

        /// <summary>
        /// Returns the smallest positive remote index not used by any page or control. Each
        /// collision bumps the candidate and sets p to -1, so the loop restarts at page 0 to
        /// recheck everything against the new value. Example: a page with 1 and a control with 2
        /// yield 3.
        /// </summary>
        public int GetFirstAvailableRemoteIndex() {
            int index = 1;
            for (int p = 0; p < Pages.Length; p++) {
                if (Pages[p].RemoteIndex == index) {
                    index++;
                    p = -1;
                } else {
                    for (int o = 0; o < Pages[p].Controls.Count; o++) {
                        try {
                            if (((SCObject)Pages[p].Controls[o]).RemoteIndex == index) {
                                index++;
                                p = -1;
                                break;
                            }
                        } catch (Exception) {
                        }
                    }
                }
            }            
            // Valid results lie between 1 and 255; 0 signals that every index up to 255 is taken.
            if (index <= 255) {
                return index;
            } else {
                return 0;
            }
        }

        public bool HasOutlookConnections {
            get {
                for (int i = 0; i < this.Connections.Length; i++) {
                    if (this.Connections[i].DeviceType == DeviceProtocolType.OutlookCalendar) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True as soon as one connection has DeviceType WingsPlatinum; compare
        /// FindWingsPlatinumConnectionIndex, which returns all of them.
        /// </summary>
        public bool HasWingsPlatinumConnections {
            get {
                for (int i = 0; i < this.Connections.Length; i++) {
                    if (this.Connections[i].DeviceType == DeviceProtocolType.WingsPlatinum) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Handles a parameter frame from connection Conn, which must be a valid index. Buttons are
        /// handled only for 7-byte frames; faders accept 6- or 7-byte frames and pass the bytes to
        /// UpdateMix16x4Event. Each control is processed in its own try, so one bad control does
        /// not stop the rest.
        /// </summary>
        private void ProcessMIX16x4ParameterMethod(int Conn, byte[] val) {
            if ((Conn > -1) && (Conn < this.Connections.Length)) {
                for (int p = 0; p < this.Pages.Length; p++) {
                    for (int i = 0; i < Pages[p].Controls.Count; i++) {
                        try {
                            if (((SCObject)Pages[p].Controls[i]).Type == ObjectType.Button) {
                                // For a button, only events on this connection whose Value[2] is 0
                                // are considered; the button is first reset to Normal and then set
                                // to MouseDown if Parameter[1] matches the frame.
                                if (val.Length == 7) {
                                    for (int c = 0; c < ((SCButton)this.Pages[p].Controls[i]).events.Length; c++) {
                                        if ((((SCButton)this.Pages[p].Controls[i]).events[c].ConnectionIndex == Conn) && (((SCButton)Pages[p].Controls[i]).events[c].Value[2] == 0)) {
                                            ((SCButton)this.Pages[p].Controls[i]).Properties[1].Value = ObjectStatus.Normal;
                                            byte ZON = val[4];
                                            byte CHA = val[5];
                                            byte ParamTyp = val[6];
                                            // Parameter[1] is compared with val[4], val[5] + 4 or
                                            // val[6] + 12; for example val[5] = 2 makes a button
                                            // whose Parameter[1] is 6 show MouseDown.
                                            if ((int)((SCButton)this.Pages[p].Controls[i]).events[c].Parameter[1].Value == ZON) {
                                                ((SCButton)this.Pages[p].Controls[i]).Properties[1].Value = ObjectStatus.MouseDown;
                                                ((SCButton)this.Pages[p].Controls[i]).Invalidate();
                                            } else if ((int)((SCButton)this.Pages[p].Controls[i]).events[c].Parameter[1].Value == CHA + 4) {
                                                ((SCButton)this.Pages[p].Controls[i]).Properties[1].Value = ObjectStatus.MouseDown;
                                                ((SCButton)this.Pages[p].Controls[i]).Invalidate();
                                            } else if ((int)((SCButton)this.Pages[p].Controls[i]).events[c].Parameter[1].Value == ParamTyp + 12) {
                                                ((SCButton)this.Pages[p].Controls[i]).Properties[1].Value = ObjectStatus.MouseDown;
                                                ((SCButton)this.Pages[p].Controls[i]).Invalidate();
                                            }
                                        }
                                    }
                                }
                            } else if ((((SCObject)Pages[p].Controls[i]).Type == ObjectType.FaderHorizontal) || (((SCObject)Pages[p].Controls[i]).Type == ObjectType.FaderVertical)) {
                                for (int c = 0; c < ((SCFaderBase)Pages[p].Controls[i]).events.Length; c++) {
                                    if (((SCFaderBase)this.Pages[p].Controls[i]).events[c].ConnectionIndex == Conn) {
                                        // Six-byte layout: zone, channel, gain, fader, bass,
                                        // treble, with the last three UpdateMix16x4Event arguments
                                        // passed as 0.
                                        if (val.Length == 6) {
                                            byte ZON = val[0];
                                            byte CHA = val[1];
                                            byte GAIN = val[2];
                                            byte FADER = val[3];
                                            byte BASS = val[4];
                                            byte TREBLE = val[5];
                                            UpdateMix16x4Event((SCFaderBase)(SCFaderBase)Pages[p].Controls[i], ((SCFaderBase)this.Pages[p].Controls[i]).events[c], ZON, CHA, GAIN, FADER, BASS, TREBLE, 0x00, 0x00, 0x00);
                                        } else if (val.Length == 7) {
                                            byte ZON = val[0];
                                            byte GAIN = val[1];
                                            byte FADER = val[2];
                                            byte BASS = val[3];
                                            byte TREBLE = val[4];
                                            byte LINCS = val[5];
                                            byte BALCS = val[6];
                                            UpdateMix16x4Event((SCFaderBase)(SCFaderBase)Pages[p].Controls[i], ((SCFaderBase)this.Pages[p].Controls[i]).events[c], ZON, 0x10, 0x00, GAIN, FADER, BASS, TREBLE, LINCS, BALCS);
                                        }
                                    }
                                }
                            }
                        } catch (Exception ) {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the zone/channel table for connection Conn: rows 0 to 2 are emptied, then for
        /// every fader event on that connection Value[1] is added to the row given by Value[0]
        /// unless already present. Example: events (0,3), (0,3), (1,5) give row 0 = {3} and row 1 =
        /// {5}.
        /// </summary>
        public void UpdateMIX16x4ZonesAndChannelsInUse(int Conn) {
            MIX16x4ZonChas[0] = new int[0];
            MIX16x4ZonChas[1] = new int[0];
            MIX16x4ZonChas[2] = new int[0];
            if ((Conn > -1) && (Conn < this.Connections.Length)) {
                for (int p = 0; p < this.Pages.Length; p++) {
                    for (int i = 0; i < Pages[p].Controls.Count; i++) { 
                        try {
                            if ((((SCObject)Pages[p].Controls[i]).Type == ObjectType.FaderHorizontal) || (((SCObject)Pages[p].Controls[i]).Type == ObjectType.FaderVertical)) {
                                for (int c = 0; c < ((SCFaderBase)Pages[p].Controls[i]).events.Length; c++) {
                                    // A Value[0] outside 0 to 2 throws; the per-control catch then
                                    // skips the rest of that control's events.
                                    if ((((SCFaderBase)Pages[p].Controls[i]).events[c].ConnectionIndex == Conn) && (Array.IndexOf(MIX16x4ZonChas[((SCFaderBase)Pages[p].Controls[i]).events[c].Value[0]], (int)((SCFaderBase)Pages[p].Controls[i]).events[c].Value[1]) == -1)) {
                                        MIX16x4ZonChas[((SCFaderBase)Pages[p].Controls[i]).events[c].Value[0]] = SCDesigner.add(((int[])MIX16x4ZonChas[((SCFaderBase)Pages[p].Controls[i]).events[c].Value[0]]), (int)((SCFaderBase)Pages[p].Controls[i]).events[c].Value[1]);
                                    }
                                }
                            }
                        } catch (Exception ) {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the renderer from the calendar page when one exists, else the remembered value;
        /// setting it always stores the value and also forwards it to the calendar page if present.
        /// </summary>
        public TCRenderer CalendarRenderer {
            get {
                if (this.Calendar != null) {
                    return this.Calendar.CalendarRenderer;
                }
                return this.innerCalendarRenderer;
            }
            set {
                this.innerCalendarRenderer = value;
                if (this.Calendar != null) {
                    this.Calendar.CalendarRenderer = value;
                }
            }
        }

        /// <summary>
        /// Applies ListBackground, ListText and ListFont to the playlist editor's three lists and
        /// the playback viewer's playlist, skipping pages that do not exist.
        /// </summary>
        public void UpdateListColors() {
            if (this.PlaylistEditor != null) {
                this.PlaylistEditor.playlist.BackColor = this.ListBackground;
                this.PlaylistEditor.playlist.ForeColor = this.ListText;
                this.PlaylistEditor.playlist.Font = this.ListFont;
                this.PlaylistEditor.playlists.BackColor = this.ListBackground;
                this.PlaylistEditor.playlists.ForeColor = this.ListText;
                this.PlaylistEditor.playlists.Font = this.ListFont;
                this.PlaylistEditor.timelines.BackColor = this.ListBackground;
                this.PlaylistEditor.timelines.ForeColor = this.ListText;
                this.PlaylistEditor.timelines.Font = this.ListFont;
            }
            if (this.PlaybackViewer != null) {
                this.PlaybackViewer.playlist.BackColor = this.ListBackground;
                this.PlaybackViewer.playlist.ForeColor = this.ListText;
                this.PlaybackViewer.playlist.Font = this.ListFont;
            }
        }

        /// <summary>
        /// Sets a fader from MIX16x4 values. When the event's zone (Value[0]) equals ZON and CHA is
        /// 0x10, Value[2] picks FADER (0x02), BASS (0x04) or TREBLE (0x06) and the method returns
        /// even for other codes. Otherwise, when zone and channel (Value[1]) both match, Value[2]
        /// picks GAIN (0x01), BASS (0x03), TREBLE (0x05) or FADER (0x07); even codes do nothing.
        /// </summary>
        private void UpdateMix16x4Event(SCFaderBase fader, SCEvent evt, byte ZON, byte CHA, byte GAIN, byte FADER, byte BASS, byte TREBLE, byte LINCS, byte BALCS, byte EXPCS) {
            if ((evt.Value != null) && (evt.Value.Length > 1)) {
                if ((evt.Value[0] == ZON) && (CHA == 0x10)) {
                    byte ParamType = evt.Value[2];
                    switch (ParamType) {
                        case 0x02:
                            // A FADER byte of 0xF8 moves the fader to its MinValue instead of
                            // using the byte as a position.
                            if (FADER == 0xF8) {
                                fader.Properties[0].Value = fader.MinValue;
                            } else {
                                fader.Properties[0].Value = (int)FADER;
                            }
                            fader.Invalidate();
                            return;
                        case 0x04:
                            fader.Properties[0].Value = (int)BASS;
                            fader.Invalidate();
                            return;
                        case 0x06:
                            fader.Properties[0].Value = (int)TREBLE;
                            fader.Invalidate();
                            return;
                        case 0x03:
                        case 0x05:
                        default:
                            return;
                    }
                }
                // Example: an event with Value {3, 2, 0x05} and a frame with ZON 3, CHA 2 sets the
                // fader to TREBLE and repaints it.
                if ((evt.Value[0] == ZON) && (evt.Value[1] == CHA)) {
                    switch (evt.Value[2]) {
                        case 0x01:
                            fader.Properties[0].Value = (int)GAIN;
                            fader.Invalidate();
                            return;
                        case 0x02:
                            return;
                        case 0x03:
                            fader.Properties[0].Value = (int)BASS;
                            fader.Invalidate();
                            return;
                        case 0x04:
                            return;
                        case 0x05:
                            fader.Properties[0].Value = (int)TREBLE;
                            fader.Invalidate();
                            return;
                        case 0x06:
                            return;
                        case 0x07:
                            fader.Properties[0].Value = (int)FADER;
                            fader.Invalidate();
                            return;
                    }                    
                }
            }
        }

        private SCDeviceConnectionController[] add(SCDeviceConnectionController[] src, SCDeviceConnectionController ins) {
            SCDeviceConnectionController[] dst = new SCDeviceConnectionController[src.Length + 1];
            Array.Copy(src, 0, dst, 0, src.Length);
            Array.Copy(new SCDeviceConnectionController[] { ins }, 0, dst, src.Length, 1);
            return dst;
        }

        /// <summary>
        /// Clears each page's SelectedObjects and calls UnSelect on every control; the reset
        /// happens inside the control loop, and controls that throw are skipped.
        /// </summary>
        public void UnselectAllObjects() {
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {       
                    this.Pages[p].SelectedObjects = new SCObject[0];
                    try {
                        ((SCObject)this.Pages[p].Controls[i]).UnSelect();
                    } catch (Exception) {
                    }
                }
            }
        }

        /// <summary>
        /// Space-separated list with a leading space, for example " Button1 Fader2"; controls that
        /// are not SCObject are skipped by the catch.
        /// </summary>
        public String getAllObjectNames() {
            String objectname_list = "";
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                    try {
                        objectname_list = objectname_list + " " + ((SCObject)this.Pages[p].Controls[i]).Name;
                    } catch (Exception) {
                    }
                }
            }
            return objectname_list;
        }

        /// <summary>
        /// Same format as getAllObjectNames but with each control's Id.
        /// </summary>
        public String getAllObjectIds() {
            String objectname_list = "";
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                    try {
                        objectname_list = objectname_list + " " + ((SCObject)this.Pages[p].Controls[i]).Id;
                    } catch (Exception) {
                    }
                }
            }
            return objectname_list;
        }

        /// <summary>
        /// Index of the first connection whose DeviceType is Logic, or -1 when there is none.
        /// </summary>
        public int FindLogicIndex() {
            for (int i = 0; i < this.Connections.Length; i++) {
                if (this.Connections[i].DeviceType == DeviceProtocolType.Logic) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Each system variable becomes "%Name%" with the variable icon; TemporarySystemVariable is
        /// appended the same way only when it is not empty and no variable has exactly that name.
        /// Example: variables A and B with temporary C give %A%, %B%, %C%.
        /// </summary>
        public ImageComboItem[] getAllSystemVariableComboItems() {
            ImageComboItem[] list = new ImageComboItem[0];
            bool has_temporary_var = false;
            for (int i = 0; i < this.SystemVariables.Length; i++) {
                list = SCDesigner.add(list, new ImageComboItem("%" + this.SystemVariables[i].Name + "%", (int)Images.IT_SVAR));
                if (this.SystemVariables[i].Name.Equals(this.TemporarySystemVariable)) {
                    has_temporary_var = true;
                }
            }
            if (!has_temporary_var && this.TemporarySystemVariable.Length > 0) {
                list = SCDesigner.add(list, new ImageComboItem("%" + this.TemporarySystemVariable + "%", (int)Images.IT_SVAR));
            }
            return list;
        }

        /// <summary>
        /// Emits a header item per page that has controls, followed by "Id:Name" items for its
        /// controls; with only_with_setable_properties set, controls without a settable property
        /// are left out, but the page header is still added.
        /// </summary>
        public ImageComboItem[] getAllObjectImageComboItems(bool only_with_setable_properties) {            
            ImageComboItem[] list = new ImageComboItem[0];
            for (int p = 0; p < this.Pages.Length; p++) {
                if (this.Pages[p].Controls.Count > 0) {
                    list = SCDesigner.add(list, new ImageComboItem(this.Pages[p].Name, this.Pages[p].tabPage.ImageIndex));
                    for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                        try {
                            if (!only_with_setable_properties || HasSetableProperties((SCObject)this.Pages[p].Controls[i])) {
                                list = SCDesigner.add(list, new ImageComboItem(((SCObject)this.Pages[p].Controls[i]).Id + ":" + ((SCObject)this.Pages[p].Controls[i]).Name, ((SCObject)this.Pages[p].Controls[i]).ListViewItem.ImageIndex));
                            }
                        } catch (Exception) {
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The typed lists below share one pattern: scan all pages, keep controls of one ObjectType
        /// and label them "Id:Name" with their list-view icon; controls that throw are skipped.
        /// </summary>
        public ImageComboItem[] getAllImageImageComboItems() {
            ImageComboItem[] list = new ImageComboItem[0];
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                    try {
                        if (((SCObject)this.Pages[p].Controls[i]).Type == ObjectType.Image) {
                            list = SCDesigner.add(list, new ImageComboItem(((SCObject)this.Pages[p].Controls[i]).Id + ":" + ((SCObject)this.Pages[p].Controls[i]).Name, ((SCObject)this.Pages[p].Controls[i]).ListViewItem.ImageIndex));
                        }
                    } catch (Exception) {
                    }
                }
            }
            return list;
        }

        public ImageComboItem[] getAllButtonImageComboItems() {
            ImageComboItem[] list = new ImageComboItem[0];
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                    try {
                        if (((SCObject)this.Pages[p].Controls[i]).Type == ObjectType.Button) {
                            list = SCDesigner.add(list, new ImageComboItem(((SCObject)this.Pages[p].Controls[i]).Id + ":" + ((SCObject)this.Pages[p].Controls[i]).Name, ((SCObject)this.Pages[p].Controls[i]).ListViewItem.ImageIndex));
                        }
                    } catch (Exception) {
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Labels are "index:file name", so "0:intro.wav" for the first path; the index is the
        /// Audio array position.
        /// </summary>
        public ImageComboItem[] getAllAudioImageComboItems() {
            ImageComboItem[] list = new ImageComboItem[0];
            for (int i = 0; i < this.Audio.Length; i++) {
                list = SCDesigner.add(list, new ImageComboItem(i + ":" + System.IO.Path.GetFileName(this.Audio[i]), (int)Images.IT_AUDIO));
            }
            return list;
        }

        public ImageComboItem[] getAllTextfieldComboItems() {
            ImageComboItem[] list = new ImageComboItem[0];
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                    try {
                        if (((SCObject)this.Pages[p].Controls[i]).Type == ObjectType.Textfield) {
                            list = SCDesigner.add(list, new ImageComboItem(((SCObject)this.Pages[p].Controls[i]).Id + ":" + ((SCObject)this.Pages[p].Controls[i]).Name, ((SCObject)this.Pages[p].Controls[i]).ListViewItem.ImageIndex));
                        }
                    } catch (Exception) {
                    }
                }
            }
            return list;
        }

        public ImageComboItem[] getAllWebBrowserImageComboItems() {
            ImageComboItem[] list = new ImageComboItem[0];
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                    try {
                        if (((SCObject)this.Pages[p].Controls[i]).Type == ObjectType.WebBrowser) {
                            list = SCDesigner.add(list, new ImageComboItem(((SCObject)this.Pages[p].Controls[i]).Id + ":" + ((SCObject)this.Pages[p].Controls[i]).Name, ((SCObject)this.Pages[p].Controls[i]).ListViewItem.ImageIndex));
                        }
                    } catch (Exception) {
                    }
                }
            }
            return list;
        }

        internal object[] getAllChartImageComboItems() {
            ImageComboItem[] list = new ImageComboItem[0];
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                    try {
                        if (((SCObject)this.Pages[p].Controls[i]).Type == ObjectType.Chart) {
                            list = SCDesigner.add(list, new ImageComboItem(((SCObject)this.Pages[p].Controls[i]).Id + ":" + ((SCObject)this.Pages[p].Controls[i]).Name, ((SCObject)this.Pages[p].Controls[i]).ListViewItem.ImageIndex));
                        }
                    } catch (Exception) {
                    }
                }
            }
            return list;
        }

        public ImageComboItem[] getAllFaderImageComboItems() {
            ImageComboItem[] list = new ImageComboItem[0];
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                    try {
                        if ((((SCObject)this.Pages[p].Controls[i]).Type == ObjectType.FaderVertical) || (((SCObject)this.Pages[p].Controls[i]).Type == ObjectType.FaderHorizontal)) {
                            list = SCDesigner.add(list, new ImageComboItem(((SCObject)this.Pages[p].Controls[i]).Id + ":" + ((SCObject)this.Pages[p].Controls[i]).Name, ((SCObject)this.Pages[p].Controls[i]).ListViewItem.ImageIndex));
                        }
                    } catch (Exception) {
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Collects custom select, slider and switch controls in floor, room, switch order and
        /// numbers the labels from 1, whereas GetIndexOfCustomControlAt takes a zero-based count
        /// over the same order.
        /// </summary>
        public List<ImageComboItem> GetAllIPhoneCustomControlComboItems() {
            List<scdesigner.IPhone.iLabel> AllCustomControls = new List<scdesigner.IPhone.iLabel>();
            foreach (scdesigner.IPhone.Floor floor in IPhoneStructure) {
                foreach (scdesigner.IPhone.Room room in floor.Rooms) {
                    foreach (scdesigner.IPhone.iLabel control in room.Switches) {
                        if (control is scdesigner.IPhone.iCustomSelect || control is scdesigner.IPhone.iCustomSlider || control is scdesigner.IPhone.iCustomSwitch) {
                            AllCustomControls.Add(control);
                        }
                    }
                }
            }
            List<ImageComboItem> comboItems = new List<ImageComboItem>();
            for (int i = 0; i < AllCustomControls.Count; i++) {
                comboItems.Add(new ImageComboItem((i + 1) + ":" + AllCustomControls[i].Name));
            }
            return comboItems;
        }

        /// <summary>
        /// Converts the position of a custom control among custom controls (zero-based) into its
        /// position among all switches in the same traversal. Example: switches [plain, customA,
        /// plain, customB] with countIndex 1 return 3. Returns -1 when there are not that many
        /// custom controls.
        /// </summary>
        public int GetIndexOfCustomControlAt(int countIndex) {
            int ii = -1;
            int cc = -1;
            foreach (scdesigner.IPhone.Floor floor in IPhoneStructure) {
                foreach (scdesigner.IPhone.Room room in floor.Rooms) {
                    foreach (scdesigner.IPhone.iLabel control in room.Switches) {
                        ii++;
                        if (control is scdesigner.IPhone.iCustomSelect || control is scdesigner.IPhone.iCustomSlider || control is scdesigner.IPhone.iCustomSwitch) {
                            cc++;
                        }
                        if (countIndex == cc) {
                            return ii;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// True when the object has at least one property marked IsSetable; null objects or
        /// property arrays give false.
        /// </summary>
        private bool HasSetableProperties(SCObject obj) {
            if (obj != null && obj.Properties != null) {
                for (int p = 0; p < obj.Properties.Length; p++) {
                    if (obj.Properties[p].IsSetable) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Starts at index 1, so the first connection is never listed, and also skips connections
        /// named "Logik" or "Logic"; labels keep the real array index, for example "2:Mixer".
        /// </summary>
        public ImageComboItem[] getAllConnectionImageComboItems() {
            ImageComboItem[] list = new ImageComboItem[0];
            for (int i = 1; i < this.Connections.Length; i++) {
                if (!(this.Connections[i].Name.Equals("Logik") || this.Connections[i].Name.Equals("Logic"))) {
                    try {
                        list = SCDesigner.add(list, new ImageComboItem(i + ":" + this.Connections[i].Name, this.Connections[i].ListViewItem.ImageIndex));
                    } catch (Exception ) {
                    }                       
                }
            }
            return list;
        }

        /// <summary>
        /// Page items with or without an "index:" prefix; pages that throw, for instance without a
        /// tabPage, are skipped.
        /// </summary>
        internal object[] getAllPagesImageComboItems(bool include_id) {
            ImageComboItem[] list = new ImageComboItem[0];
            for (int i = 0; i < this.Pages.Length; i++) {
                try {
                    if (include_id) {
                        list = SCDesigner.add(list, new ImageComboItem(i + ":" + this.Pages[i].Name, this.Pages[i].tabPage.ImageIndex));
                    } else {
                        list = SCDesigner.add(list, new ImageComboItem(this.Pages[i].Name, this.Pages[i].tabPage.ImageIndex));
                    }                    
                } catch (Exception ) {
                }                 
            }
            return list;
        }

        /// <summary>
        /// Labels each project timer "index:name" with the timer icon.
        /// </summary>
        internal object[] getAllTimerImageComboItems() {
            ImageComboItem[] list = new ImageComboItem[0];
            for (int i = 0; i < this.Timers.Length; i++) {
                try {
                    list = SCDesigner.add(list, new ImageComboItem(i + ":" + this.Timers[i].Name, (int)Images.IT_TIME));
                } catch (Exception ) {
                }
            }
            return list;
        }

        /// <summary>
        /// Space-separated template names with a leading space, as in the other name-list methods.
        /// </summary>
        public String getAllTemplateNames() {
            String template_list = "";
            for (int i = 0; i < this.Templates.Length; i++) {
                template_list = template_list + " " + this.Templates[i].Name;
            }
            return template_list;
        }

        /// <summary>
        /// Runs only while either toolbar connection button is enabled. Every connection is started
        /// with a 100 ms pause and failures ignored; unless silent, the runtime parts follow:
        /// object timers, scheduler, linkage tables, list refresh, conditioned-control caches, the
        /// check thread, OnLoad events and, after one second, the EIB caches.
        /// </summary>
        public void ConnectionsStart(bool silent) {
            if (SCDesigner.App.tb_button_connection_start.Enabled || SCDesigner.App.tb_button_connection_stop.Enabled) {
                for (int i = 0; i < this.Connections.Length; i++) {
                    try {
                        this.Connections[i].Start();
                        Thread.Sleep(100);
                    } catch (Exception ) {
                    }
                }
                if (!silent) {
                    this.EnableAllObjectTimers();                          
                    this.SchedulerStart();
                    this.AssignIncomingEvents();
                    this.OnPageChanged();
                    // The conditioned-control caches are built before CreateBackgroundThreads
                    // starts the thread that reads ActivePage.ConditionedControls.
                    this.CreateAllConditionedCache();
                    this.CreateBackgroundThreads();
                    this.ExecuteOnLoadEvents();
                    Thread.Sleep(1000);
                    this.CreateAllEIBCache();
                }
            }
        }

        /// <summary>
        /// Rebuilds the group-address caches of every ABBIPGateway, EIBN146 and EIBN148 connection.
        /// Their lists are emptied first, then every object event on such a connection whose
        /// Value[0] is 2 contributes its address: an existing entry gets the object appended, its
        /// Value cleared and its Type replaced by the latest event's, otherwise a new entry is
        /// added. The three branches differ only in the driver type.
        /// </summary>
        public void CreateAllEIBCache() {
            try {
                for (int q = 0; q < this.Connections.Length; q++) {
                    if (this.Connections[q].DeviceType == DeviceProtocolType.ABBIPGateway) {
                        ((SCDeviceProtocolABBIPGateway)this.Connections[q].Connection.DeviceProtocol).GroupAddresses = new SCEIBGroupAddress[0];
                    } else if (this.Connections[q].DeviceType == DeviceProtocolType.EIBN146) {
                        ((SCDeviceProtocolSiemensN146)this.Connections[q].Connection.DeviceProtocol).GroupAddresses = new SCEIBGroupAddress[0];
                    } else if (this.Connections[q].DeviceType == DeviceProtocolType.EIBN148) {
                        ((SCDeviceProtocolSiemensN148)this.Connections[q].Connection.DeviceProtocol).GroupAddresses = new SCEIBGroupAddress[0];
                    }
                }

                for (int p = 0; p < this.Pages.Length; p++) {
                    for (int o = 0; o < Pages[p].Controls.Count; o++) {
                        try {
                            for (int i = 0; i < ((SCObject)this.Pages[p].Controls[o]).events.Length; i++) {
                                // ConnectionIndex indexes Connections directly; an out-of-range
                                // index throws into the per-object catch, skipping that object's
                                // remaining events.
                                if (this.Connections[((SCObject)this.Pages[p].Controls[o]).events[i].ConnectionIndex].DeviceType == DeviceProtocolType.ABBIPGateway) {
                                    if (((SCObject)this.Pages[p].Controls[o]).events[i].Value[0] == 2) {
                                        SCDeviceProtocolABBIPGateway driver = (SCDeviceProtocolABBIPGateway)this.Connections[((SCObject)this.Pages[p].Controls[o]).events[i].ConnectionIndex].Connection.DeviceProtocol;
                                        String obj_address_string = "" + ((SCObject)this.Pages[p].Controls[o]).events[i].Parameter[0].Value;
                                        EIB_Address addr = new EIB_Address(obj_address_string);
                                        addr.isGroup = true;
                                        // Parameter[0] is parsed as an EIB_Address, marked as a
                                        // group address and rewritten as "main/middle/sub", so
                                        // lookups through FindGroupAddress use one canonical text
                                        // form.
                                        obj_address_string = addr.getMainGroup() + "/" + addr.getMiddleGroup() + "/" + addr.getSubGroup8();
                                        // Parameter[1] becomes the entry's type; when several
                                        // objects share an address, the type from the last object
                                        // processed wins.
                                        SCEIBGroupAddress tmp = new SCEIBGroupAddress((int)((SCObject)this.Pages[p].Controls[o]).events[i].Parameter[1].Value, obj_address_string, "");
                                        SCEIBGroupAddress addr_tmp = driver.FindGroupAddress(tmp.Address);
                                        if (addr_tmp != null) {
                                            addr_tmp.Address = tmp.Address;
                                            addr_tmp.Value = "";
                                            addr_tmp.LinkedObjects = SCDesigner.add(addr_tmp.LinkedObjects, (SCObject)this.Pages[p].Controls[o]);
                                            addr_tmp.Type = tmp.Type;
                                        } else {
                                            tmp.LinkedObjects = SCDesigner.add(tmp.LinkedObjects, (SCObject)this.Pages[p].Controls[o]);
                                            driver.GroupAddresses = SCDesigner.add(driver.GroupAddresses, tmp);
                                        }
                                    }
                                } else if (this.Connections[((SCObject)this.Pages[p].Controls[o]).events[i].ConnectionIndex].DeviceType == DeviceProtocolType.EIBN146) {
                                    if (((SCObject)this.Pages[p].Controls[o]).events[i].Value[0] == 2) {
                                        SCDeviceProtocolSiemensN146 driver = (SCDeviceProtocolSiemensN146)this.Connections[((SCObject)this.Pages[p].Controls[o]).events[i].ConnectionIndex].Connection.DeviceProtocol;
                                        String obj_address_string = "" + ((SCObject)this.Pages[p].Controls[o]).events[i].Parameter[0].Value;
                                        EIB_Address addr = new EIB_Address(obj_address_string);
                                        addr.isGroup = true;
                                        obj_address_string = addr.getMainGroup() + "/" + addr.getMiddleGroup() + "/" + addr.getSubGroup8();
                                        SCEIBGroupAddress tmp = new SCEIBGroupAddress((int)((SCObject)this.Pages[p].Controls[o]).events[i].Parameter[1].Value, obj_address_string, "");
                                        SCEIBGroupAddress addr_tmp = driver.FindGroupAddress(tmp.Address);
                                        if (addr_tmp != null) {
                                            addr_tmp.Address = tmp.Address;
                                            addr_tmp.Value = "";
                                            addr_tmp.LinkedObjects = SCDesigner.add(addr_tmp.LinkedObjects, (SCObject)this.Pages[p].Controls[o]);
                                            addr_tmp.Type = tmp.Type;
                                        } else {
                                            tmp.LinkedObjects = SCDesigner.add(tmp.LinkedObjects, (SCObject)this.Pages[p].Controls[o]);
                                            driver.GroupAddresses = SCDesigner.add(driver.GroupAddresses, tmp);
                                        }
                                    }
                                } else if (this.Connections[((SCObject)this.Pages[p].Controls[o]).events[i].ConnectionIndex].DeviceType == DeviceProtocolType.EIBN148) {
                                    if (((SCObject)this.Pages[p].Controls[o]).events[i].Value[0] == 2) {
                                        SCDeviceProtocolSiemensN148 driver = (SCDeviceProtocolSiemensN148)this.Connections[((SCObject)this.Pages[p].Controls[o]).events[i].ConnectionIndex].Connection.DeviceProtocol;
                                        String obj_address_string = "" + ((SCObject)this.Pages[p].Controls[o]).events[i].Parameter[0].Value;
                                        EIB_Address addr = new EIB_Address(obj_address_string);
                                        addr.isGroup = true;
                                        obj_address_string = addr.getMainGroup() + "/" + addr.getMiddleGroup() + "/" + addr.getSubGroup8();
                                        SCEIBGroupAddress tmp = new SCEIBGroupAddress((int)((SCObject)this.Pages[p].Controls[o]).events[i].Parameter[1].Value, obj_address_string, "");
                                        SCEIBGroupAddress addr_tmp = driver.FindGroupAddress(tmp.Address);
                                        if (addr_tmp != null) {
                                            addr_tmp.Address = tmp.Address;
                                            addr_tmp.Value = "";
                                            addr_tmp.LinkedObjects = SCDesigner.add(addr_tmp.LinkedObjects, (SCObject)this.Pages[p].Controls[o]);
                                            addr_tmp.Type = tmp.Type;
                                        } else {
                                            tmp.LinkedObjects = SCDesigner.add(tmp.LinkedObjects, (SCObject)this.Pages[p].Controls[o]);
                                            driver.GroupAddresses = SCDesigner.add(driver.GroupAddresses, tmp);
                                        }
                                    }
                                }
                            }
                        } catch(Exception) {}
                    }
                }
            } catch(Exception) {}
        }

        /// <summary>
        /// Runs the project-level events whose trigger is OnLoad.
        /// </summary>
        private void ExecuteOnLoadEvents() {
            SCEventExecutor executor = new SCEventExecutor(this.events, new EventTrigger[] { EventTrigger.OnLoad });
            executor.Start(true);
        }

        /// <summary>
        /// Unless silent, stops the check thread, project timers, object timers and scheduler with
        /// short pauses, closes LAN listeners and saves calendar and playlist XML; the connections
        /// are stopped in every case, one at a time with a 10 ms pause and errors ignored.
        /// </summary>
        public void ConnectionsStop(bool silent) {
            if (!silent) {
                this.DisposeBackgroundThreads();
                Thread.Sleep(100);
                this.DisableProjectTimers();
                Thread.Sleep(100);
                this.DisableAllObjectTimers();
                Thread.Sleep(100);
                this.SchedulerStop();
                Thread.Sleep(100);
                this.CloseAndClearAllLanListeners();
                this.Save();
                Thread.Sleep(100);
            }            
            for (int i = 0; i < this.Connections.Length; i++) {
                try {
                    this.Connections[i].Stop();                    
                    Thread.Sleep(10);
                } catch (Exception ) {
                }
            }            
        }

        /// <summary>
        /// Aborts the check thread if one exists; an exception from Abort is ignored and the
        /// reference is cleared either way, so CreateBackgroundThreads can start a fresh thread.
        /// </summary>
        private void DisposeBackgroundThreads() {
            if (this.CheckThread != null) {
                try {
                    this.CheckThread.Abort();
                } catch (Exception ) {
                }
                this.CheckThread = null;
            }
        }

        /// <summary>
        /// Aborts and clears the scheduler thread; if Abort throws, the reference is not cleared
        /// because both statements share the try.
        /// </summary>
        private void SchedulerStop() {
            try {
                if (this.Scheduler != null) {
                    this.Scheduler.Abort();
                    this.Scheduler = null;
                }
            } catch(Exception ) {            
            }
        }

        /// <summary>
        /// Stops any earlier scheduler first, so repeated starts through this method keep one
        /// scheduler thread.
        /// </summary>
        private void SchedulerStart() {
            this.SchedulerStop();
            try {
                this.Scheduler = new Thread(new ThreadStart(this.SchedulerCheck));
                this.Scheduler.Start();
            } catch(Exception ) {
            }
        }

        /// <summary>
        /// Waits ten seconds, then loops forever until aborted: checks operations, single
        /// appointments and series every ten seconds, or sleeps five seconds while SchedulerPaused
        /// is set. Triggers compare only the current minute, so each minute is seen several times;
        /// the Executed flags stop repeats and are reset once the minute has passed. Example: an
        /// 08:30 operation runs at 08:30:05, is skipped at 08:30:15 and rearms at 08:31:05.
        /// </summary>
        private void SchedulerCheck() {
            Thread.Sleep(10000);
            while (true) {
                if (!this.SchedulerPaused) {
                    this.SchedulerCheckOperations();
                    this.SchedulerCheckAppointments();
                    this.SchedulerCheckAppointmentsSeries();
                    Thread.Sleep(10000);
                } else {
                    Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// Fires end and start events for single appointments whose end or start matches the
        /// current year, month, day, hour and minute. End events are handled in a first pass, so
        /// when one appointment ends and another starts in the same minute, CurrentStartAppointment
        /// ends up holding the new one.
        /// </summary>
        private void SchedulerCheckAppointments() {
            try {
                if (this.HasCalendar && this.CalendarExecutionEnabled) {
                    int minutes = DateTime.Now.Minute;
                    int hours = DateTime.Now.Hour;
                    int day = DateTime.Now.Day;
                    int month = DateTime.Now.Month;
                    int year = DateTime.Now.Year;
                    foreach (Appointment appointment in this.Calendar.Appointments) {
                        if ((appointment.EndDate.Hour == hours) && (appointment.EndDate.Minute == minutes) && appointment.EndDate.Day == day && appointment.EndDate.Month == month && appointment.EndDate.Year == year) {
                            if (!appointment.EndEventsExecuted) {
                                this.CurrentStartAppointment = null;                                
                                appointment.ExecuteEndEvents();
                                appointment.EndEventsExecuted = true;
                            }
                        } else {
                            // Any appointment not at its end minute has its flag cleared, so it
                            // can fire again if its end time is moved to a later minute.
                            appointment.EndEventsExecuted = false;
                        }
                    }
                    foreach (Appointment appointment in this.Calendar.Appointments) {
                        if ((appointment.StartDate.Hour == hours) && (appointment.StartDate.Minute == minutes) && (appointment.StartDate.Day == day) && (appointment.StartDate.Month == month) && appointment.StartDate.Year == year) {
                            if (!appointment.StartEventsExecuted) {
                                // Before starting, the stop trigger is sent when the selected
                                // connection reports ApplicationStatus 1;
                                // ExecuteWingsStopTriggerIfSet repeats this check itself.
                                if (this.ParentWP != null && this.ParentWP.ApplicationStatus == 1) {
                                    this.ExecuteWingsStopTriggerIfSet();
                                }
                                this.CurrentStartAppointment = appointment;                                
                                appointment.ExecuteStartEvents();
                                appointment.StartEventsExecuted = true;
                            }
                        } else {
                            appointment.StartEventsExecuted = false;
                        }
                    }
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Handles repeating appointments: a series is active once its StartDate has passed and
        /// fires on days whose DayOfWeek digit (Sunday is 0) appears in the Weekdays string, so
        /// "135" covers Monday, Wednesday and Friday. Days listed in ExcludedDays as short date
        /// strings are skipped, and an expired series is skipped through continue, leaving its
        /// flags unchanged.
        /// </summary>
        private void SchedulerCheckAppointmentsSeries() {
            try {
                if (this.HasCalendar && this.CalendarExecutionEnabled) {
                    int minutes = DateTime.Now.Minute;
                    int hours = DateTime.Now.Hour;
                    int weekday = (int)DateTime.Now.DayOfWeek;
                    foreach (Appointment appointment in this.Calendar.AppointmentsSeries) {
                        // Before a series' start date nothing is evaluated, not even the flag
                        // resets.
                        if (DateTime.Now.CompareTo(appointment.StartDate) >= 0) {
                            if ((appointment.EndDate.Hour == hours) && (appointment.EndDate.Minute == minutes) && (appointment.Weekdays.IndexOf(weekday + "") > -1)) {
                                if (!appointment.ExcludedDays.Contains(DateTime.Now.ToShortDateString())) {
                                    // Expiration compares whole days: on the expiration date
                                    // itself the series no longer fires.
                                    if (appointment.ExpirationDateUsed && DateTime.Today.CompareTo(appointment.ExpirationDate) >= 0) {
                                        continue;
                                    }                                
                                    if (!appointment.EndEventsExecuted) {
                                        this.CurrentStartAppointment = null;                                        
                                        appointment.ExecuteEndEvents();
                                        appointment.EndEventsExecuted = true;
                                    }
                                } else {
                                    appointment.EndEventsExecuted = false;
                                }
                            } else {
                                appointment.EndEventsExecuted = false;
                            }
                        }
                    }
                    foreach (Appointment appointment in this.Calendar.AppointmentsSeries) {
                        if (DateTime.Now.CompareTo(appointment.StartDate) >= 0) {
                            if ((appointment.StartDate.Hour == hours) && (appointment.StartDate.Minute == minutes) && (appointment.Weekdays.IndexOf(weekday + "") > -1)) {
                                if (!appointment.ExcludedDays.Contains(DateTime.Now.ToShortDateString())) {
                                    if (appointment.ExpirationDateUsed && DateTime.Today.CompareTo(appointment.ExpirationDate) >= 0) {
                                        continue;
                                    }
                                    if (!appointment.StartEventsExecuted) {
                                        if (this.ParentWP != null && this.ParentWP.ApplicationStatus == 1) {
                                            this.ExecuteWingsStopTriggerIfSet();
                                        }
                                        this.CurrentStartAppointment = appointment;                                        
                                        appointment.ExecuteStartEvents();
                                        appointment.StartEventsExecuted = true;
                                    }
                                } else {
                                    appointment.StartEventsExecuted = false;
                                }
                            } else {
                                appointment.StartEventsExecuted = false;
                            }
                        }
                    }
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Only acts when the selected protocol reports ApplicationStatus 1 and
        /// CalendarStartEndAction is Trigger: a copy of the trigger template gets
        /// CalendarTriggerStop in Value[2] and is sent. A positive CalendarTriggerStopDuration then
        /// blocks the calling thread for that many milliseconds, so start events on the scheduler
        /// thread run only after the pause.
        /// </summary>
        public void ExecuteWingsStopTriggerIfSet() {
            if (this.ParentWP != null && this.ParentWP.ApplicationStatus == 1) {
                switch (this.CalendarStartEndAction) {
                    case scdesigner.CalendarStartEndAction.Trigger:
                        SCEvent evt = SCEvent.copyTemplate(SCWings.TriggerExecute);
                        evt.Value[2] = this.CalendarTriggerStop;
                        this.ParentWP.Connection.Send(evt.Value, true);
                        if (this.CalendarTriggerStopDuration > 0) {
                            Thread.Sleep(this.CalendarTriggerStopDuration);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the events of each scheduled operation whose hour, minute and weekday match now,
        /// once per matching minute, with the OnTimer trigger; the executor is disposed even if
        /// Start throws, though the exception still leaves the method.
        /// </summary>
        private void SchedulerCheckOperations() {
            for (int i = 0; i < this.ScheduledOperations.Length; i++) {
                int minutes = DateTime.Now.Minute;
                int hours = DateTime.Now.Hour;
                int weekday = (int)DateTime.Now.DayOfWeek;
                if ((this.ScheduledOperations[i].Hours == hours) && (this.ScheduledOperations[i].Minutes == minutes) && (this.ScheduledOperations[i].Weekdays.IndexOf(weekday + "") > -1)) {
                    if (!this.ScheduledOperations[i].Executed ) {
                        SCEventExecutor executor = new SCEventExecutor(this.ScheduledOperations[i].Events, new EventTrigger[] { EventTrigger.OnTimer });
                        try {
                            executor.Start(false);
                        } finally {
                            if (executor != null) ((IDisposable)executor).Dispose();
                        }                        
                        this.ScheduledOperations[i].Executed = true;
                    }
                } else {
                    this.ScheduledOperations[i].Executed = false;
                }
            }
        }

        /// <summary>
        /// Only while the start button is enabled: each connection is stopped and restarted without
        /// a catch, so an exception ends the loop early; the EIB caches are rebuilt after one
        /// second.
        /// </summary>
        public void ConnectionsRestart() {
            if (SCDesigner.App.tb_button_connection_start.Enabled) {
                for (int i = 0; i < this.Connections.Length; i++) {
                    this.Connections[i].Stop();
                    this.Connections[i].Start();
                }
                Thread.Sleep(1000);
                this.CreateAllEIBCache();
            }
        }
                
        public Size GridSize {
            get {
                return this.innerGridSize;
            }
            set {
                this.innerGridSize = value;
            }
        }

        /// <summary>
        /// Taken from the first page, or 240 x 320 when there are none; setting it resizes and
        /// invalidates every page and does nothing when the project is empty.
        /// </summary>
        public Size Resolution {
            get {
                if (this.Pages.Length > 0) {
                    return this.Pages[0].Size;
                }
                return new Size(240, 320);
            }
            set {
                for (int i = 0; i < this.Pages.Length; i++) {
                    this.Pages[i].Size = value;
                    this.Pages[i].InvalidateObjects();
                }
            }
        }

        /// <summary>
        /// Calls OnConnectionStart on every control, skipping controls that are not SCObject or
        /// that throw.
        /// </summary>
        public void EnableAllObjectTimers() {
            for (int o = 0; o < this.Pages.Length; o++) {
                for (int i = 0; i < this.Pages[o].Controls.Count; i++) {
                    try {
                        ((SCObject)this.Pages[o].Controls[i]).OnConnectionStart();
                    } catch (Exception ) {
                    }
                }
            }
        }

        public void EnableAllSystemVariables() {
            for (int i = 0; i < this.SystemVariables.Length; i++) {
                this.SystemVariables[i].Enable();
            }
        }

        public void DisableAllSystemVariables() {
            for (int i = 0; i < this.SystemVariables.Length; i++) {
                this.SystemVariables[i].Disable();
            }
        }

        public void DisableAllObjectTimers() {
            for (int o = 0; o < this.Pages.Length; o++) {
                for (int i = 0; i < this.Pages[o].Controls.Count; i++) {
                    try {
                        ((SCObject)this.Pages[o].Controls[i]).OnConnectionStop();
                    } catch (Exception ) {
                    }
                }
            }
        }

        /// <summary>
        /// Disables each project timer with the argument true; unlike the object loops, an
        /// exception here stops the remaining timers.
        /// </summary>
        private void DisableProjectTimers() {
            for (int i = 0; i < this.Timers.Length; i++) {
                this.Timers[i].Disable(true);
            }
        }

        /// <summary>
        /// Restores initial values: system variables first, so that Textfield initial texts passed
        /// through ParseString already see the initial variable values. Faders and status bars take
        /// InitialValue as an int, indicators as IndicatorStatus, and every control is made
        /// visible.
        /// </summary>
        public void SetAllInitialValues() {
            for (int i = 0; i < this.SystemVariables.Length; i++) {
                this.SystemVariables[i].Value = this.SystemVariables[i].InitialValue;
            }
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int o = 0; o < this.Pages[p].Controls.Count; o++) {
                    try {
                        if ((SCObject)this.Pages[p].Controls[o] != null) {
                            ((SCObject)this.Pages[p].Controls[o]).Visible = true;
                            switch (((SCObject)this.Pages[p].Controls[o]).Type) {
                                case ObjectType.FaderVertical:
                                case ObjectType.FaderHorizontal:
                                case ObjectType.Statusbar:
                                    ((SCObject)this.Pages[p].Controls[o]).Value = (int)((SCObject)this.Pages[p].Controls[o]).InitialValue;
                                    break;
                                case ObjectType.Textfield:
                                    ((SCObject)this.Pages[p].Controls[o]).Text = this.ParseString((string)((SCObject)this.Pages[p].Controls[o]).InitialValue);
                                    break;
                                case ObjectType.Indicator:
                                    ((SCIndicator)this.Pages[p].Controls[o]).IndicatorStatus = (int)((SCObject)this.Pages[p].Controls[o]).InitialValue;
                                    break;
                            }
                        }
                    } catch (Exception ) {
                    }
                }
            }
        }

        /// <summary>
        /// For every control, RepeatTimer and Timer are stopped and disposed in separate try blocks
        /// so one failing does not skip the other; each page is disposed after its controls.
        /// </summary>
        public void DisposeAll() {
            for (int i = 0; i < this.Pages.Length; i++) {
                for (int t = 0; t < this.Pages[i].Controls.Count; t++) {
                    try {
                        ((SCObject)this.Pages[i].Controls[t]).RepeatTimer.Stop();
                        ((SCObject)this.Pages[i].Controls[t]).RepeatTimer.Dispose();
                    } catch (Exception) {
                    }
                    try {
                        ((SCObject)this.Pages[i].Controls[t]).Timer.Stop();
                        ((SCObject)this.Pages[i].Controls[t]).Timer.Dispose();
                    } catch (Exception) {
                    }
                }
                this.Pages[i].Dispose();
            }
        }

        public int PageCount {
            get {
                return this.Pages.Length;
            }
        }

        /// <summary>
        /// Counts every control on every page, including controls that are not SCObject;
        /// ScaleProject uses this total for progress.
        /// </summary>
        public int ObjectCount {
            get {
                int sum = 0;
                for (int i = 0; i < this.Pages.Length; i++) {
                    sum += this.Pages[i].Controls.Count;
                }
                return sum;
            }
        }

        public int ResolutionX {
            get {
                return this.Resolution.Width;
            }
        }

        public int ResolutionY {
            get {
                return this.Resolution.Height;
            }
        }

        /// <summary>
        /// Searches SCDesigner.Project.Connections, not this instance's array, for the connection
        /// whose ListViewItem equals the given item.
        /// </summary>
        internal SCDeviceConnectionController FindConnection(ListViewItem li) {
            foreach (SCDeviceConnectionController connection in SCDesigner.Project.Connections) {
                if (connection.ListViewItem.Equals(li)) {
                    return connection;
                }
            }
            return null;
        }

        /// <summary>
        /// Posts UpdateJukeboxDelegate asynchronously to the UI thread so the special pages' lists
        /// are refreshed without blocking the caller.
        /// </summary>
        public void OnPageChanged() {
            SCDesigner.App.BeginInvoke(this.UpdateJukeboxDelegate);
        }

        /// <summary>
        /// Refreshes the playback view when there is an active page and a viewer page; exceptions
        /// are ignored.
        /// </summary>
        private void UpdatePlaybackViewerMethod() {
            if (this.ActivePage != null) {
                try {
                    if (this.PlaybackViewer != null) {
                        this.PlaybackViewer.UpdatePlaybackView();
                    }
                } catch (Exception ) {
                }
            }
        }

        /// <summary>
        /// Refreshes the lists of the calendar, playlist editor and playback viewer in that order;
        /// an exception stops the remaining refreshes.
        /// </summary>
        private void UpdateJukeboxMethod() {
            if (this.ActivePage != null) {
                try {
                    if (this.Calendar != null) {
                        this.Calendar.UpdateAllLists();
                    }
                    if (this.PlaylistEditor != null) {
                        this.PlaylistEditor.UpdateAllLists();
                    }
                    if (this.PlaybackViewer != null) {
                        this.PlaybackViewer.UpdatePlaylistsAndTimelines();
                    }
                } catch (Exception) {
                }
            }
        }

        /// <summary>
        /// Case-sensitive name lookup in SCDesigner.Project.Connections; returns -1 when no name
        /// matches.
        /// </summary>
        internal int FindConnectionIndex(string li) {
            for (int i = 0; i < SCDesigner.Project.Connections.Length; i++) {
                if (SCDesigner.Project.Connections[i].Name.Equals(li)) {
                    return i;
                }
            }
            return -1;
        }

        internal int FindConnectionIndex(ListViewItem li) {
            for (int i = 0; i < SCDesigner.Project.Connections.Length; i++) {
                if (SCDesigner.Project.Connections[i].ListViewItem.Equals(li)) {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Reports whether any event refers to conn's position in SCDesigner.Project.Connections:
        /// project events, system-variable events and control events are searched, including their
        /// nested MakroEvents.
        /// </summary>
        internal bool IsUsed(SCDeviceConnectionController conn) {
            for (int o = 0; o < this.events.Length; o++) {
                if (this.events[o].MakroEvents != null) {
                    for (int i = 0; i < this.events[o].MakroEvents.Length; i++) {
                        if (this.events[o].MakroEvents[i].ConnectionIndex == Array.IndexOf(SCDesigner.Project.Connections, conn)) {
                            return true;
                        }
                    }
                }
                if (this.events[o].ConnectionIndex == Array.IndexOf(SCDesigner.Project.Connections, conn)) {
                    return true;
                }
            }
            for (int q = 0; q < this.SystemVariables.Length; q++) {
                for (int o = 0; o < this.SystemVariables[q].Events.Length; o++) {
                    if (this.SystemVariables[q].Events[o].MakroEvents != null) {
                        for (int i = 0; i < this.SystemVariables[q].Events[o].MakroEvents.Length; i++) {
                            if (this.SystemVariables[q].Events[o].MakroEvents[i].ConnectionIndex == Array.IndexOf(SCDesigner.Project.Connections, conn)) {
                                return true;
                            }
                        }
                    }
                    if (this.SystemVariables[q].Events[o].ConnectionIndex == Array.IndexOf(SCDesigner.Project.Connections, conn)) {
                        return true;
                    }
                }
            }
            for (int p = 0; p < SCDesigner.Project.Pages.Length; p++) {
                for (int i = 0; i < SCDesigner.Project.Pages[p].Controls.Count; i++) {
                    try {
                        for (int o = 0; o < ((SCObject)SCDesigner.Project.Pages[p].Controls[i]).events.Length; o++) {
                            if (((SCObject)SCDesigner.Project.Pages[p].Controls[i]).events[o].MakroEvents != null) {
                                for (int t = 0; t < ((SCObject)SCDesigner.Project.Pages[p].Controls[i]).events[o].MakroEvents.Length; t++) {
                                    if (((SCObject)SCDesigner.Project.Pages[p].Controls[i]).events[o].MakroEvents[t].ConnectionIndex == Array.IndexOf(SCDesigner.Project.Connections, conn)) {
                                        return true;
                                    }
                                }
                            }
                            if (((SCObject)SCDesigner.Project.Pages[p].Controls[i]).events[o].ConnectionIndex == Array.IndexOf(SCDesigner.Project.Connections, conn)) {
                                return true;
                            }
                        }
                    } catch (Exception ) {
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Resets the shared linkage tables: 12 audio channel slots, 250 fader slots, 250 switch
        /// slots and fresh SCWingsData; link numbers used by events must fall inside these ranges.
        /// </summary>
        private void InitLinkages() {
            SCDesigner.AudioChannelValues = new SCAudioChannelLinkage[12];
            SCDesigner.FaderValues = new SCFaderLinkage[250];
            SCDesigner.SwitchValues = new SCSwitchLinkage[250];
            SCDesigner.WingsData = new SCWingsData();
        }

        /// <summary>
        /// Null when ActivePageIndex is not below PageCount.
        /// </summary>
        public SCPage ActivePage {
            get {
                if (this.ActivePageIndex < this.PageCount) {
                    return this.Pages[this.ActivePageIndex];
                }
                return null;
            }
        }

        /// <summary>
        /// Renumbers TimerEnable and TimerDisable references after a timer is removed, across
        /// project events, system variables, macro functions, timers and all controls; each list is
        /// reassigned because the subroutine may return a shorter array.
        /// </summary>
        internal void UpdateEventsAfterTimerRemoval(int FormerTimerIndex) {
            this.events = this.UpdateEventsAfterTimerRemovalSubroutine(this.events, FormerTimerIndex);              
            for (int q = 0; q < this.SystemVariables.Length; q++) {
                this.SystemVariables[q].Events = this.UpdateEventsAfterTimerRemovalSubroutine(this.SystemVariables[q].Events, FormerTimerIndex);
            }
            for (int p = 0; p < this.MacroFunctions.Length; p++) {
                this.MacroFunctions[p].Events = this.UpdateEventsAfterTimerRemovalSubroutine(this.MacroFunctions[p].Events, FormerTimerIndex);
            }
            for (int x = 0; x < this.Timers.Length; x++) {
                this.Timers[x].Events = this.UpdateEventsAfterTimerRemovalSubroutine(this.Timers[x].Events, FormerTimerIndex);
            }
            for (int i = 0; i < this.Pages.Length; i++) {
                for (int o = 0; o < this.Pages[i].Controls.Count; o++) {
                    try {
                        ((SCObject)this.Pages[i].Controls[o]).events = this.UpdateEventsAfterTimerRemovalSubroutine(((SCObject)this.Pages[i].Controls[o]).events, FormerTimerIndex);
                    } catch (Exception) {
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as for timers, renumbering MacroFunctionExecute references after a macro
        /// function is removed.
        /// </summary>
        internal void UpdateEventsAfterMacroRemoval(int FormerMacroIndex) {
            this.events = this.UpdateEventsAfterMacroRemovalSubroutine(this.events, FormerMacroIndex);
            for (int q = 0; q < this.SystemVariables.Length; q++) {
                this.SystemVariables[q].Events = this.UpdateEventsAfterMacroRemovalSubroutine(this.SystemVariables[q].Events, FormerMacroIndex);
            }
            for (int p = 0; p < this.MacroFunctions.Length; p++) {
                this.MacroFunctions[p].Events = this.UpdateEventsAfterMacroRemovalSubroutine(this.MacroFunctions[p].Events, FormerMacroIndex);
            }
            for (int x = 0; x < this.Timers.Length; x++) {
                this.Timers[x].Events = this.UpdateEventsAfterMacroRemovalSubroutine(this.Timers[x].Events, FormerMacroIndex);
            }
            for (int i = 0; i < this.Pages.Length; i++) {
                for (int o = 0; o < this.Pages[i].Controls.Count; o++) {
                    try {
                        ((SCObject)this.Pages[i].Controls[o]).events = this.UpdateEventsAfterMacroRemovalSubroutine(((SCObject)this.Pages[i].Controls[o]).events, FormerMacroIndex);
                    } catch (Exception) {
                    }
                }
            }

        }

        /// <summary>
        /// Called after a page has been removed. StartPage moves down when it was at or above the
        /// removed index and never drops below 0: StartPage 3 with page 1 removed becomes 2, and
        /// StartPage 0 with page 0 removed stays 0. PageJump references are then renumbered in
        /// every event list.
        /// </summary>
        public void UpdateEventsAfterPageRemoval(int FormerPageIndex) {
            if (this.StartPage >= FormerPageIndex) {
                this.StartPage--;
                if (this.StartPage < 0) {
                    this.StartPage = 0;
                }
            }            
            this.events = this.UpdateEventsAfterPageRemovalSubroutine(this.events, FormerPageIndex);
            for (int q = 0; q < this.SystemVariables.Length; q++) {
                this.SystemVariables[q].Events = this.UpdateEventsAfterPageRemovalSubroutine(this.SystemVariables[q].Events, FormerPageIndex);
            }
            for (int p = 0; p < this.MacroFunctions.Length; p++) {
                this.MacroFunctions[p].Events = this.UpdateEventsAfterPageRemovalSubroutine(this.MacroFunctions[p].Events, FormerPageIndex);
            }
            for (int x = 0; x < this.Timers.Length; x++) {
                this.Timers[x].Events = this.UpdateEventsAfterPageRemovalSubroutine(this.Timers[x].Events, FormerPageIndex);
            }
            for (int i = 0; i < this.Pages.Length; i++) {
                for (int o = 0; o < this.Pages[i].Controls.Count; o++) {
                    try {
                        ((SCObject)this.Pages[i].Controls[o]).events = this.UpdateEventsAfterPageRemovalSubroutine(((SCObject)this.Pages[i].Controls[o]).events, FormerPageIndex);
                    } catch (Exception) {
                    }
                }
            }
        }

        /// <summary>
        /// Deletes PageJump events, nested or top-level, that target the removed page and
        /// decrements those targeting a later page; removing page 2 deletes jumps to 2, turns a
        /// jump to 5 into 4 and leaves a jump to 1 alone. Parameters are changed on the existing
        /// event objects, and the caller must keep the returned array.
        /// </summary>
        private SCEvent[] UpdateEventsAfterPageRemovalSubroutine(SCEvent[] events, int FormerPageIndex) {
            for (int o = 0; o < events.Length; o++) {
                if (events[o].MakroEvents != null) {
                    for (int i = 0; i < events[o].MakroEvents.Length; i++) {
                        if (events[o].MakroEvents[i].Name.Equals("PageJump")) {
                            if ((int)events[o].MakroEvents[i].Parameter[0].Value == FormerPageIndex) {
                                events[o].MakroEvents = SCDesigner.remove(events[o].MakroEvents, events[o].MakroEvents[i]);
                                // Stepping the index back compensates for the removal so the
                                // element that moved into this slot is still checked.
                                i--;
                            } else if ((int)events[o].MakroEvents[i].Parameter[0].Value > FormerPageIndex) {
                                events[o].MakroEvents[i].Parameter[0].Value = ((int)events[o].MakroEvents[i].Parameter[0].Value) - 1;
                            }
                        }
                    }
                }
                if (events[o].Name.Equals("PageJump")) {
                    if ((int)events[o].Parameter[0].Value == FormerPageIndex) {
                        events = SCDesigner.remove(events, events[o]);
                        o--;
                    } else if ((int)events[o].Parameter[0].Value > FormerPageIndex) {
                        events[o].Parameter[0].Value = ((int)events[o].Parameter[0].Value) - 1;
                    }
                }
            }
            return events;
        }

        /// <summary>
        /// Same delete-or-decrement pattern as for pages, applied to events named TimerEnable or
        /// TimerDisable whose Parameter[0] is a timer index.
        /// </summary>
        private SCEvent[] UpdateEventsAfterTimerRemovalSubroutine(SCEvent[] events, int FormerIndex) {
            for (int o = 0; o < events.Length; o++) {
                if (events[o].MakroEvents != null) {
                    for (int i = 0; i < events[o].MakroEvents.Length; i++) {
                        if (events[o].MakroEvents[i].Name.Equals(SCDesigner.TimerEnable) || events[o].MakroEvents[i].Name.Equals(SCDesigner.TimerDisable)) {
                            if ((int)events[o].MakroEvents[i].Parameter[0].Value == FormerIndex) {
                                events[o].MakroEvents = SCDesigner.remove(events[o].MakroEvents, events[o].MakroEvents[i]);
                                i--;
                            } else if ((int)events[o].MakroEvents[i].Parameter[0].Value > FormerIndex) {
                                events[o].MakroEvents[i].Parameter[0].Value = ((int)events[o].MakroEvents[i].Parameter[0].Value) - 1;
                            }
                        }
                    }
                }
                if (events[o].Name.Equals(SCDesigner.TimerEnable) || events[o].Name.Equals(SCDesigner.TimerDisable)) {
                    if ((int)events[o].Parameter[0].Value == FormerIndex) {
                        events = SCDesigner.remove(events, events[o]);
                        o--;
                    } else if ((int)events[o].Parameter[0].Value > FormerIndex) {
                        events[o].Parameter[0].Value = ((int)events[o].Parameter[0].Value) - 1;
                    }
                }
            }
            return events;
        }

        /// <summary>
        /// Same pattern for MacroFunctionExecute events, whose Parameter[0] is a macro function
        /// index.
        /// </summary>
        private SCEvent[] UpdateEventsAfterMacroRemovalSubroutine(SCEvent[] events, int FormerIndex) {
            for (int o = 0; o < events.Length; o++) {
                if (events[o].MakroEvents != null) {
                    for (int i = 0; i < events[o].MakroEvents.Length; i++) {
                        if (events[o].MakroEvents[i].Name.Equals(SCDesigner.MacroFunctionExecute)) {
                            if ((int)events[o].MakroEvents[i].Parameter[0].Value == FormerIndex) {
                                events[o].MakroEvents = SCDesigner.remove(events[o].MakroEvents, events[o].MakroEvents[i]);
                                i--;
                            } else if ((int)events[o].MakroEvents[i].Parameter[0].Value > FormerIndex) {
                                events[o].MakroEvents[i].Parameter[0].Value = ((int)events[o].MakroEvents[i].Parameter[0].Value) - 1;
                            }
                        }
                    }
                }
                if (events[o].Name.Equals(SCDesigner.MacroFunctionExecute)) {
                    if ((int)events[o].Parameter[0].Value == FormerIndex) {
                        events = SCDesigner.remove(events, events[o]);
                        o--;
                    } else if ((int)events[o].Parameter[0].Value > FormerIndex) {
                        events[o].Parameter[0].Value = ((int)events[o].Parameter[0].Value) - 1;
                    }
                }
            }
            return events;
        }

        /// <summary>
        /// Rebuilds the linkage tables from scratch, so repeated calls do not duplicate entries.
        /// Faders with AudioChannelLink or FaderLink events and buttons with SwitchLink events are
        /// appended to the slot given by Parameter[0], which is parsed as an int from its text
        /// form; a slot is created the first time it is used.
        /// </summary>
        public void AssignIncomingEvents() {
            InitLinkages();
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int o = 0; o < this.Pages[p].Controls.Count; o++) {
                    try {
                        if ((((SCObject)this.Pages[p].Controls[o]).Type == ObjectType.FaderHorizontal) || (((SCObject)this.Pages[p].Controls[o]).Type == ObjectType.FaderVertical)) {
                            for (int i = 0; i < ((SCObject)this.Pages[p].Controls[o]).events.Length; i++) {
                                if (((SCObject)this.Pages[p].Controls[o]).events[i].Name.Equals("AudioChannelLink")) {
                                    // A non-numeric or out-of-range link number throws into the
                                    // per-control catch, which skips the control's remaining
                                    // events.
                                    int audio_no = int.Parse("" + ((SCObject)this.Pages[p].Controls[o]).events[i].Parameter[0].Value);
                                    if (SCDesigner.AudioChannelValues[audio_no] == null) {
                                        SCDesigner.AudioChannelValues[audio_no] = new SCAudioChannelLinkage(audio_no);
                                    }                                    
                                    SCDesigner.AudioChannelValues[audio_no].AssociatedFaders = SCDesigner.add(SCDesigner.AudioChannelValues[audio_no].AssociatedFaders, ((SCFaderBase)this.Pages[p].Controls[o]));
                                } else if (((SCObject)this.Pages[p].Controls[o]).events[i].Name.Equals("FaderLink")) {
                                    int linkage_no = int.Parse("" + ((SCObject)this.Pages[p].Controls[o]).events[i].Parameter[0].Value);
                                    if (SCDesigner.FaderValues[linkage_no] == null) {
                                        SCDesigner.FaderValues[linkage_no] = new SCFaderLinkage(linkage_no);
                                    }
                                    SCDesigner.FaderValues[linkage_no].AssociatedFaders = SCDesigner.add(SCDesigner.FaderValues[linkage_no].AssociatedFaders, ((SCFaderBase)this.Pages[p].Controls[o]));
                                }
                            }
                        }
                        if (((SCObject)this.Pages[p].Controls[o]).Type == ObjectType.Button) {
                            for (int i = 0; i < ((SCObject)this.Pages[p].Controls[o]).events.Length; i++) {
                                if (((SCObject)this.Pages[p].Controls[o]).events[i].Name.Equals("SwitchLink")) {
                                    int linkage_no = int.Parse("" + ((SCObject)this.Pages[p].Controls[o]).events[i].Parameter[0].Value);
                                    if (SCDesigner.SwitchValues[linkage_no] == null) {
                                        SCDesigner.SwitchValues[linkage_no] = new SCSwitchLinkage(linkage_no);
                                    }
                                    SCDesigner.SwitchValues[linkage_no].AssociatedButtons = SCDesigner.add(SCDesigner.SwitchValues[linkage_no].AssociatedButtons, ((SCButton)this.Pages[p].Controls[o]));
                                }
                            }
                        }
                    } catch (Exception ) {
                    }
                }
            }
        }

        /// <summary>
        /// Called after removing the connection at index: every ConnectionIndex above it, top-level
        /// or nested, is decremented in project events, system variables, macro functions, timers
        /// and controls, so 3 becomes 2 and 5 becomes 4. Indices equal to or below the removed one
        /// are not changed and no events are deleted.
        /// </summary>
        internal void UpdateEventsAfterDeviceRemoval(int index) {
            for (int i = 0; i < this.events.Length; i++) {
                if (this.events[i].MakroEvents != null) {
                    for (int t = 0; t < this.events[i].MakroEvents.Length; t++) {
                        if (this.events[i].MakroEvents[t].ConnectionIndex > index) {
                            this.events[i].MakroEvents[t].ConnectionIndex--;
                        }
                    }
                }
                if (this.events[i].ConnectionIndex > index) {
                    this.events[i].ConnectionIndex--;
                }
            }
            for (int q = 0; q < this.SystemVariables.Length; q++) {
                for (int i = 0; i < this.SystemVariables[q].Events.Length; i++) {
                    if (this.SystemVariables[q].Events[i].MakroEvents != null) {
                        for (int t = 0; t < this.SystemVariables[q].Events[i].MakroEvents.Length; t++) {
                            if (this.SystemVariables[q].Events[i].MakroEvents[t].ConnectionIndex > index) {
                                this.SystemVariables[q].Events[i].MakroEvents[t].ConnectionIndex--;
                            }
                        }
                    }
                    if (this.SystemVariables[q].Events[i].ConnectionIndex > index) {
                        this.SystemVariables[q].Events[i].ConnectionIndex--;
                    }
                }
            }
            for (int p = 0; p < this.MacroFunctions.Length; p++) {
                for (int i = 0; i < this.MacroFunctions[p].Events.Length; i++) {
                    if (this.MacroFunctions[p].Events[i].MakroEvents != null) {
                        for (int t = 0; t < this.MacroFunctions[p].Events[i].MakroEvents.Length; t++) {
                            if (this.MacroFunctions[p].Events[i].MakroEvents[t].ConnectionIndex > index) {
                                this.MacroFunctions[p].Events[i].MakroEvents[t].ConnectionIndex--;
                            }
                        }
                    }
                    if (this.MacroFunctions[p].Events[i].ConnectionIndex > index) {
                        this.MacroFunctions[p].Events[i].ConnectionIndex--;
                    }
                }
            }
            for (int x = 0; x < this.Timers.Length; x++) {
                for (int i = 0; i < this.Timers[x].Events.Length; i++) {
                    if (this.Timers[x].Events[i].MakroEvents != null) {
                        for (int t = 0; t < this.Timers[x].Events[i].MakroEvents.Length; t++) {
                            if (this.Timers[x].Events[i].MakroEvents[t].ConnectionIndex > index) {
                                this.Timers[x].Events[i].MakroEvents[t].ConnectionIndex--;
                            }
                        }
                    }
                    if (this.Timers[x].Events[i].ConnectionIndex > index) {
                        this.Timers[x].Events[i].ConnectionIndex--;
                    }
                }
            }
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                    try {
                        for (int o = 0; o < ((SCObject)this.Pages[p].Controls[i]).events.Length; o++) {
                            if (((SCObject)this.Pages[p].Controls[i]).events[o].MakroEvents != null) {
                                for (int t = 0; t < ((SCObject)this.Pages[p].Controls[i]).events[o].MakroEvents.Length; t++) {
                                    if (((SCObject)this.Pages[p].Controls[i]).events[o].MakroEvents[t].ConnectionIndex > index) {
                                        ((SCObject)this.Pages[p].Controls[i]).events[o].MakroEvents[t].ConnectionIndex--;
                                    }
                                }
                            }
                            if (((SCObject)this.Pages[p].Controls[i]).events[o].ConnectionIndex > index) {
                                ((SCObject)this.Pages[p].Controls[i]).events[o].ConnectionIndex--;
                            }
                        }
                    } catch (Exception ) {
                    }
                }
            }
        }

        /// <summary>
        /// Detaches both menu kinds from every control.
        /// </summary>
        internal void RemoveAllContextMenus() {
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                    try {
                        ((SCObject)this.Pages[p].Controls[i]).ContextMenu = null;
                        ((SCObject)this.Pages[p].Controls[i]).ContextMenuStrip = null;
                    } catch (Exception ) {
                    }
                }
            }
        }

        /// <summary>
        /// Puts every control back to Normal status and makes it visible.
        /// </summary>
        internal void SetAllObjectStatusNormal() {
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                    try {
                        ((SCObject)this.Pages[p].Controls[i]).Status = ObjectStatus.Normal;
                        ((SCObject)this.Pages[p].Controls[i]).Visible = true;
                    } catch (Exception ) {
                    }
                }
            }
        }

        /// <summary>
        /// Runs the macro function with this RemoteIndex using the OnChange trigger; unknown
        /// indices do nothing.
        /// </summary>
        private void MacroFunctionMethod(int remote_index) {
            SCMacroFunction macro = this.FindMacroFunction(remote_index);
            if (macro != null) {
                SCEventExecutor executor = new SCEventExecutor(macro.Events, new EventTrigger[] { EventTrigger.OnChange });
                executor.Start(true);
            }
        }

        /// <summary>
        /// Remote indices start at 1, so 0 or less is ignored; the true flag passed to
        /// FindObjectInProject is the only difference from ButtonClickObjectIndexMethod, which
        /// passes false.
        /// </summary>
        private void ButtonClickMethod(int remote_index) {
            if (remote_index > 0) {
                SCObject obj = SCDesigner.FindObjectInProject(remote_index, true);
                if (obj != null) {
                    obj.ExecuteEvents(EventTrigger.OnClick);
                }
                obj = null;
            }
        }

        private void ButtonClickObjectIndexMethod(int index) {
            SCObject obj = SCDesigner.FindObjectInProject(index, false);
            if (obj != null) {
                obj.ExecuteEvents(EventTrigger.OnClick);
            }
            obj = null;
        }

        /// <summary>
        /// Maps a page's RemoteIndex to its array index; 0, negative or unknown values give -1.
        /// </summary>
        public int GetPageIndexFromRemoteIndex(int remote_index) {
            if (remote_index > 0) {
                for (int i = 0; i < this.Pages.Length; i++) {
                    if (this.Pages[i].RemoteIndex == remote_index) {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Jumps to a page by array index or, when is_remote_index is set, by RemoteIndex.
        /// Out-of-range targets and the page already active are ignored; otherwise the UI either
        /// switches pages or, when the target has a password and access is not forced, shows that
        /// page's password prompt with the current and target indices, both posted asynchronously.
        /// </summary>
        public void PageJumpMethod(int index, bool ForceAllowAccess, bool is_remote_index) {
            if (is_remote_index) {
                index = this.GetPageIndexFromRemoteIndex(index);
            }
            if ((index > -1) && (index < this.Pages.Length) && !this.Pages[index].Equals(this.ActivePage)) {
                if (ForceAllowAccess || SCDesigner.Project.Pages[index].Password == null) {
                    SCDesigner.App.BeginInvoke(SCDesigner.App.ChangePageSelectorIndexDelegate, new object[] { index });
                } else {
                    SCDesigner.App.BeginInvoke(SCDesigner.Project.Pages[index].ShowPasswordInputDelegate, new object[] { SCDesigner.Project.ActivePageIndex, index });
                }
            }                
        }

        /// <summary>
        /// Fires Timer_Tick on each control of the active page that has a timer, except obj itself;
        /// passing null refreshes them all.
        /// </summary>
        public void UpdateCurrentPage(SCObject obj) {
            if (this.ActivePage != null) {
                for (int i = 0; i < this.ActivePage.Controls.Count; i++) {
                    try {
                        if (((SCObject)this.ActivePage.Controls[i]).Timer != null) {
                            if ((obj == null) || !((SCObject)this.ActivePage.Controls[i]).Equals(obj)) {
                                ((SCObject)this.ActivePage.Controls[i]).Timer_Tick(null, null);
                            }
                        }
                    } catch (Exception ) {
                    }
                }
            }
        }

        /// <summary>
        /// Flags every control so its image is regenerated on the next paint.
        /// </summary>
        internal void ForceAllObjectRegeneration() {
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int i = 0; i < this.Pages[p].Controls.Count; i++) {
                    try {
                        ((SCObject)this.Pages[p].Controls[i]).ForceImageRegeneration = true;
                    } catch (Exception ) {
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each "%Name%" with that system variable's current value, one variable at a time
        /// in array order and case-sensitively; with T = 21, "Temp %T%" becomes "Temp 21". A
        /// substituted value that itself contains a later variable's placeholder is replaced too.
        /// </summary>
        internal string ParseString(string s) {
            if (s != null) {
                try {
                    for (int i = 0; i < this.SystemVariables.Length; i++) {
                        s = s.Replace("%" + this.SystemVariables[i].Name + "%", this.SystemVariables[i].Value + "");
                    }
                } catch (Exception ) {
                }
            }
            return s;
        }

        /// <summary>
        /// After the system variables, "%Value%" becomes the control's Text for Keyboard and
        /// Textfield controls and its numeric Value for all others; a null object leaves "%Value%"
        /// in place.
        /// </summary>
        internal string ParseString(string s, SCObject obj) {
            if (s != null) {
                s = this.ParseString(s);
                if (obj != null) {
                    if (obj.Type == ObjectType.Keyboard || obj.Type == ObjectType.Textfield) {
                        s = s.Replace("%Value%", obj.Text);
                    } else {
                        s = s.Replace("%Value%", obj.Value + "");
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Like the object overload, but "%Value%" takes the given variable's value.
        /// </summary>
        internal string ParseString(string s, SCSystemVariable sysvar) {
            if (s != null) {
                s = this.ParseString(s);
                if (sysvar != null) {
                    s = s.Replace("%Value%", sysvar.Value + "");
                }
            }
            return s;
        }

        /// <summary>
        /// The lock on this instance serializes concurrent lookups through this method. Every "%"
        /// is stripped and names are compared case-insensitively, so "%temp%" finds "Temp". A name
        /// that parses as an int or, failing that, a double yields a new detached variable holding
        /// that number as text, so "42" gives a Value of "42"; anything else returns null.
        /// </summary>
        internal SCSystemVariable FindSystemVariable(string var_name) {
            lock (this) {
                if (var_name != null) {
                    var_name = var_name.Replace("%", "");
                    for (int i = 0; i < this.SystemVariables.Length; i++) {
                        if (this.SystemVariables[i].Name.ToLower().Equals(var_name.ToLower())) {
                            return this.SystemVariables[i];
                        }
                    }
                    try {
                        int i_val = int.Parse(var_name);
                        return new SCSystemVariable() { Value = "" + i_val };
                    } catch (Exception ) {
                    }
                    try {
                        double d_val = double.Parse(var_name);
                        return new SCSystemVariable() { Value = "" + d_val };
                    } catch (Exception ) {
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Concatenates connection names with no separator, unlike the other name-list methods.
        /// </summary>
        internal string getAllConnectionNames() {
            String device_list = "";
            for (int i = 0; i < this.Connections.Length; i++) {
                device_list += this.Connections[i].Name;
            }
            return device_list;
        }

        /// <summary>
        /// Loading and saving of calendar and playlist data is delegated to the pages' XML methods
        /// and does nothing when the page is absent.
        /// </summary>
        public void LoadCalendar() {            
            if (this.Calendar != null) {
                this.Calendar.LoadXML();
            }
        }

        public void LoadPlaylists() {
            if (this.PlaylistEditor != null) {
                this.PlaylistEditor.LoadXML();
            }
        }

        /// <summary>
        /// Called from ConnectionsStop before the connections are stopped.
        /// </summary>
        internal void Save() {
            if (this.Calendar != null) {
                this.Calendar.SaveXML();
            }
            if (this.PlaylistEditor != null) {
                this.PlaylistEditor.SaveXML();
            }
        }

        /// <summary>
        /// Aborts any earlier check thread and starts a new one at lowest priority running Check.
        /// </summary>
        internal void CreateBackgroundThreads() {
            if (this.CheckThread != null) {
                this.CheckThread.Abort();
                this.CheckThread = null;
            }
            this.CheckThread = new Thread(new ThreadStart(this.Check));
            this.CheckThread.Priority = ThreadPriority.Lowest;
            this.CheckThread.Start();
        }

        internal void CreateAllConditionedCache() {
            for (int p = 0; p < this.Pages.Length; p++) {         
                this.Pages[p].UpdateConditionedControls();
            }
        }

        /// <summary>
        /// After one second, every 250 ms calls Check on each conditioned control of the active
        /// page, each in its own try, then refreshes the page if asked. The flag is cleared before
        /// Refresh, so a request made during the refresh is kept for the next round.
        /// </summary>
        private void Check() {
            Thread.Sleep(1000);
            while (true) { 
                try {
                    Thread.Sleep(250);
                    try {
                        for (int i = 0; i < this.ActivePage.ConditionedControls.Length; i++) {
                            try {
                                this.ActivePage.ConditionedControls[i].Check();
                            } catch (Exception ) {
                            }
                        }
                    } catch (Exception ) { 
                    }
                    if (this.ShouldRefreshActivePage) {
                        this.ShouldRefreshActivePage = false;
                        this.ActivePage.Refresh();
                    }
                } catch (Exception ) {
                }
            }            
        }

        internal object[] getAllMacroFunctionComboItems() {
            ImageComboItem[] list = new ImageComboItem[0];
            for (int i = 0; i < this.MacroFunctions.Length; i++) {
                list = SCDesigner.add(list, new ImageComboItem(i + ":" + this.MacroFunctions[i].Name, (int)Images.IT_MACRO));
            }
            return list;
        }

        /// <summary>
        /// First macro function with this RemoteIndex, or null.
        /// </summary>
        internal SCMacroFunction FindMacroFunction(int ri) {
            for (int i = 0; i < this.MacroFunctions.Length; i++) {
                if (this.MacroFunctions[i].RemoteIndex == ri) {
                    return this.MacroFunctions[i];
                }
            }
            return null;
        }

        /// <summary>
        /// First macro function whose name matches exactly (case-sensitive), or null.
        /// </summary>
        internal SCMacroFunction FindMacroFunction(string p) {
            for (int i = 0; i < this.MacroFunctions.Length; i++) {
                if (this.MacroFunctions[i].Name.Equals(p)) {
                    return this.MacroFunctions[i];
                }
            }
            return null;
        }

        internal string getAllSystemVariableNames() {
            String list = "";
            for (int i = 0; i < this.SystemVariables.Length; i++) {
                list = list + " " + this.SystemVariables[i].Name;
            }
            return list;
        }

        internal string getAllTimerNames() {
            String list = "";
            for (int i = 0; i < this.Timers.Length; i++) {
                list = list + " " + this.Timers[i].Name;
            }
            return list;
        }

        internal string getAllMacroFunctionNames() {
            String list = "";
            for (int i = 0; i < this.MacroFunctions.Length; i++) {
                list = list + " " + this.MacroFunctions[i].Name;
            }
            return list;
        }

        /// <summary>
        /// After a driver changes, regenerates its event templates and refreshes every event on
        /// connection conn that has a template of the same name, in project events, system
        /// variables, timers, macro functions and controls.
        /// </summary>
        internal void UpdateEventsFromDriver(int conn, SCSerialDriver tmp_Driver) {
            SCEvent[] generated = tmp_Driver.GenerateEvents();
            this.events = UpdateEventsFromDriverSubroutine(conn, tmp_Driver, this.events, generated);
            for (int i = 0; i < this.SystemVariables.Length; i++) {
                this.SystemVariables[i].Events = UpdateEventsFromDriverSubroutine(conn, tmp_Driver, this.SystemVariables[i].Events, generated);
            }
            for (int i = 0; i < this.Timers.Length; i++) {
                this.Timers[i].Events = UpdateEventsFromDriverSubroutine(conn, tmp_Driver, this.Timers[i].Events, generated);
            }
            for (int i = 0; i < this.MacroFunctions.Length; i++) {
                this.MacroFunctions[i].Events = UpdateEventsFromDriverSubroutine(conn, tmp_Driver, this.MacroFunctions[i].Events, generated);
            }
            for (int p = 0; p < this.Pages.Length; p++) {
                for (int o = 0; o < this.Pages[p].Controls.Count; o++) {
                    try {
                        ((SCObject)this.Pages[p].Controls[o]).events = UpdateEventsFromDriverSubroutine(conn, tmp_Driver, ((SCObject)this.Pages[p].Controls[o]).events, generated);
                    } catch (Exception ) {
                    }
                }
            }
        }

        /// <summary>
        /// Each matching event is replaced by a fresh template copy that keeps the old
        /// ConnectionIndex and Trigger; parameter values are copied over only when the old and new
        /// parameter counts are equal. Example: an event whose two parameters hold 3 and 40 keeps
        /// them when the template also has two, but takes the template's defaults when it has
        /// three.
        /// </summary>
        private SCEvent[] UpdateEventsFromDriverSubroutine(int conn, SCSerialDriver tmp_Driver, SCEvent[] events, SCEvent[] generated) {
            for (int g = 0; g < generated.Length; g++) {
                for (int i = 0; i < events.Length; i++) {
                    if ((generated[g].Name.Equals(events[i].Name)) && (events[i].ConnectionIndex == conn)) {
                        SCParameter[] tmp_param = events[i].Parameter;
                        bool same_length = events[i].Parameter.Length == generated[g].Parameter.Length;
                        int trigger = events[i].Trigger;
                        events[i] = SCEvent.copyTemplate(generated[g]);
                        events[i].ConnectionIndex = conn;
                        events[i].Trigger = trigger;
                        if (same_length && events[i].Parameter != null && tmp_param != null) {
                            for (int p = 0; p < events[i].Parameter.Length; p++) {
                                events[i].Parameter[p].Value = tmp_param[p].Value;
                            }
                        }
                    }
                }
            }
            return events;
        }

        /// <summary>
        /// Posts EventExecutionDelegate asynchronously to the UI thread, so the events run there
        /// and the caller does not wait.
        /// </summary>
        internal void ExecuteEventsInvoked(SCEvent[] Events, EventTrigger[] Triggers, object Parent) {
            SCDesigner.App.BeginInvoke(this.EventExecutionDelegate, new object[] { Events, Triggers, Parent });
        }

        /// <summary>
        /// Finds the first UPnP connection and caches its index; later calls use the cache
        /// directly. If that use throws (for example after the connection list changed), the cache
        /// is reset so the next call scans again; without a UPnP connection every call scans and
        /// returns null.
        /// </summary>
        public SCDeviceProtocolUPnP UPnPDeviceConnection {
            get {
                try {
                    if (this.UPnPDeviceConnectionIndex == -1) {
                        for (int i = 0; i < this.Connections.Length; i++) {
                            if (this.Connections[i].DeviceType == DeviceProtocolType.UPnP) {
                                this.UPnPDeviceConnectionIndex = i;
                                return (SCDeviceProtocolUPnP)this.Connections[this.UPnPDeviceConnectionIndex].Connection.DeviceProtocol;
                            }
                        }
                    } else {
                        return (SCDeviceProtocolUPnP)this.Connections[this.UPnPDeviceConnectionIndex].Connection.DeviceProtocol;
                    }
                } catch (Exception ) {
                    this.UPnPDeviceConnectionIndex = -1;
                }
                return null;
            }
        }

        /// <summary>
        /// These delegate fields are rewired in both constructors because they are not serialized;
        /// callers invoke them through SCDesigner.App to reach the matching private handlers.
        /// </summary>
        public ProcessMIX16x4Parameter ProcessMIX16x4ParameterDelegate;
        public ABBIPGatewayEvent ABBIPGatewayEventDelegate;
        public PageJump PageJumpDelegate;
        public ButtonClick ButtonClickDelegate;
        public MacroFunctionExecute MacroFunctionDelegate;
        public ButtonClick ButtonClickObjectIndexDelegate;
        public UpdateJukebox UpdateJukeboxDelegate;
        public UpdatePlaybackViewer UpdatePlaybackViewerDelegate;
        public EventExecution EventExecutionDelegate;
        /// <summary>
        /// Selects what ExecuteWingsStopTriggerIfSet does; only Trigger sends anything.
        /// </summary>
        public CalendarStartEndAction CalendarStartEndAction;
        /// <summary>
        /// Stored in Value[2] of the trigger command that ExecuteWingsStopTriggerIfSet sends.
        /// </summary>
        public Byte CalendarTriggerStop;
        public int WaitTimeBetweenTLs = 0;
        /// <summary>
        /// Milliseconds the scheduler thread sleeps after sending the stop trigger; 0 or less means
        /// no wait.
        /// </summary>
        public int CalendarTriggerStopDuration = 0;
        /// <summary>
        /// Read by the scheduler thread on each pass; while true, no checks run and the loop polls
        /// every five seconds.
        /// </summary>
        public bool SchedulerPaused = false;
        public bool MediaLogEnable = false;

        /// <summary>
        /// Thread running Check; replaced by CreateBackgroundThreads and aborted by
        /// DisposeBackgroundThreads.
        /// </summary>
        private Thread CheckThread;        
        public delegate void EventExecution(SCEvent[] events, EventTrigger[] Triggers, object Parent);
        public delegate void ProcessMIX16x4Parameter(int Conn, byte[] val);
        public delegate void ABBIPGatewayEvent(byte[] val);
        public delegate void PageJump(int index, bool ForceAllowAccess, bool is_remote_index);
        public delegate void ButtonClick(int index);
        public delegate void MacroFunctionExecute(int index);
        public delegate void ButtonClickObjectIndex(int index);
        public delegate void UpdateJukebox();
        public delegate void UpdatePlaybackViewer();
        /// <summary>
        /// Persisted under "JukeboxTimeout"; stays 0 when a stream lacks the key.
        /// </summary>
        public int JukeboxTimeout;
    }
}
