using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;

using SCDesigner.IPhone;

using SCDesigner.App.Dialogs;
using SCDesigner.App.Wizards;
using SCDesigner.App.SCControls;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Components;

namespace SCDesigner.App.AppCode
{
    [Serializable]
    public partial class DesignerProject:ISerializable, IDisposable
    {
        #region Members
        public const int DIST = 10;

        #region private

        #region SerializedMembers
        private SharedLibrary.Code.Properties.ProjectProperties props;
        #endregion

        #region NotSerializedMembers

        private bool invalidated;
        private object focusedItem;

        private Image gridImage;
        private bool alreadyPasted;

        private SCPage activePage = null;

        private bool disposed;

        private int zoomValue = 100;
        private int cutOrCopyPageIndex = -1;

        #region Events
        //Event listeners
        private ZoomFactorChanged zoomValueChanged = null;
        private SelectionOfPageChanged selectionOfPageChanged = null;
        private PageAmountChanged pageAmountChanged = null;
        private FocusedItemChanged focusedItemChanged = null;
        private DevicesChanged devicesChanged = null;
        private MacrosChanged macrosChanged = null;
        private SystemVariablesChanged systemVariablesChanged = null;
        private TimersChanged timersChanged = null;
        private TemplatesChanged templatesChanged = null;
        private HardwareCommandsChanged hardwareCommandsChanged = null;
        private OnLoadCommandsChanged onLoadCommandsChanged = null;
        private AudioFilesChanged audioFilesChanged = null;
        private ScheduledCommandsChanged scheduledCommandsChanged = null;
        private ProjectNameChanged projectNameChanged = null;
        private ProjectInvalidated projectInvalidated = null;
        private ProjectLoadFinished projectLoadFinished = null;
        #endregion
        #endregion
        #endregion

        #region public

        #region NotSerializedMembers
        public int DesignerVersionNumber;
        public int EngineVersionNumber;

        public bool ShowCalendar;
        public bool ShowPlaybackViewer;
        public bool ShowPlaylistEditor;
        public bool UseJukebox;

        public bool IsAppleDevice;
        #endregion

        #endregion

        #endregion

        #region Eigenschaften

        #region Grid
        private bool showGrid = Program.Settings.DefaultShowGrid;

        private Size gridSize = Program.Settings.DefaultGridSize;

        private Color gridColor = Program.Settings.DefaultGridColor;
        #endregion

        private int[] customColors = new int[0];

        [XmlArray("IPhoneStructure")]
        [XmlArrayItem("Floor")]
        public List<Floor> IPhoneStructure
        {
            get
            {
                return iPhoneStructure;
            }
            set
            {
                iPhoneStructure = value;
            }
        }
        private List<Floor> iPhoneStructure = new List<Floor>();

        public string Name
        {
            get
            {
                return props.Name;
            }
            set
            {
                props.Name = value;

                if (null != projectNameChanged)
                    projectNameChanged();                
            }
        }

        //Defines the design set
        public SharedLibrary.Code.Templates.ProjectDesign Design
        {
            get
            {
                return props.Design;
            }
            set
            {
                // Assigning the same design again does nothing: no templates are reapplied and no
                // page change is raised.
                if (props.Design != value)
                {
                    // The new design is stored before the loop, so Design.TemplateX below already
                    // reads from the new design, not the old one.
                    props.Design = value;

                    //Apply design for each page, control, ...
                    foreach (PageProperties page in props.Pages)
                    {
                        foreach (ControlProperties control in page.Controls)
                        {
                            if (control.Template != null)
                            {
                                // Only controls still on the stock template are restyled; a
                                // control given its own template keeps it. The name is compared
                                // against the localized resource and both literal spellings,
                                // because a project saved under another UI language stores the
                                // name in that language.
                                if (control.Template.Name == RM.GetString("DEFAULT_TEMPLATE") || control.Template.Name == "Standardvorlage" || control.Template.Name == "Default template")  //These might depend on the input language so check all possible names
                                {
                                    // The type tests map each properties class to the matching
                                    // template of the new design. A properties type not listed
                                    // leaves tmpl null, and the control keeps its current
                                    // template.
                                    SharedLibrary.Code.Templates.ControlTemplate tmpl = null;
                                    if (control is ControlPropertiesButton) tmpl = Design.TemplateButton;
                                    else if (control is ControlPropertiesChart) tmpl = Design.TemplateChart;
                                    else if (control is ControlPropertiesFader) tmpl = Design.TemplateFader;
                                    else if (control is ControlPropertiesIndicator) tmpl = Design.TemplateIndicator;
                                    else if (control is ControlPropertiesKeyboard) tmpl = Design.TemplateKeyboard;
                                    else if (control is ControlPropertiesLabel) tmpl = Design.TemplateLabel;
                                    else if (control is ControlPropertiesMedia) tmpl = Design.TemplateMedia;
                                    else if (control is ControlPropertiesStatusbar) tmpl = Design.TemplateStatusbar;
                                    else if (control is ControlPropertiesTextfield) tmpl = Design.TemplateTextfield;

                                    if (tmpl != null)
                                        control.Template = tmpl;
                                }
                            }
                        }

                        // The page template is checked after its controls, and page.Template is
                        // read without a null check, unlike control.Template. A page in this list
                        // is therefore expected to always carry a template.
                        if (page.Template.Name == RM.GetString("DEFAULT_TEMPLATE") || page.Template.Name == "Standardvorlage" || page.Template.Name == "Default template")   //These might depend on the input language so check all possible names
                        {
                            page.Template = props.Design.TemplatePage;

                            //Apply design to the active page
                            if (page == ActivePage.Properties)
                            {
                                ActivePage.Template = page.Template;

                                // The live SCObject controls on the active page are restyled with
                                // the same rule as their properties above, so the canvas shows the
                                // new design at once and does not wait for a reload.
                                foreach (Control c in ActivePage.Controls)
                                {
                                    if (c is SCObject)
                                    {
                                        SCObject control = c as SCObject;

                                        if (control.Template != null)
                                        {
                                            if (control.Template.Name == RM.GetString("DEFAULT_TEMPLATE") || control.Template.Name == "Standardvorlage" || control.Template.Name == "Default template")
                                            {
                                                SharedLibrary.Code.Templates.ControlTemplate tmpl = null;
                                                if (control is SCButton) tmpl = Design.TemplateButton;
                                                else if (control is SCChart) tmpl = Design.TemplateChart;
                                                else if (control is SCFader) tmpl = Design.TemplateFader;
                                                else if (control is SCIndicator) tmpl = Design.TemplateIndicator;
                                                else if (control is SCKeyboard) tmpl = Design.TemplateKeyboard;
                                                else if (control is SCLabel) tmpl = Design.TemplateLabel;
                                                else if (control is SCMedia) tmpl = Design.TemplateMedia;
                                                else if (control is SCStatusBar) tmpl = Design.TemplateStatusbar;
                                                else if (control is SCTextfield) tmpl = Design.TemplateTextfield;

                                                if (tmpl != null)
                                                    control.Template = tmpl;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    
                    // The page-amount notification is raised after a design change as well, so
                    // listeners redraw the page list with the new templates. It is raised only
                    // when the design really changed.
                    if (null != pageAmountChanged) 
                        pageAmountChanged();
                }
            }
        }

        [XmlArray("Devices")]
        [XmlArrayItem("Device")]
        public List<SharedLibrary.Devices.IxvaraDevice> Devices
        {
            get
            {
                return props.Devices;
            }
        }

        //PAGES
        [XmlArray("Pages")]
        [XmlArrayItem("PageProperties")]
        public List<PageProperties> Pages
        {
            get
            {
                return props.Pages;
            }
        }

        public bool Invalidated
        {
            get
            {
                return invalidated;
            }
            set
            {
                if (invalidated != value)
                {
                    invalidated = value;
                    if (null != projectInvalidated)
                        projectInvalidated();
                }
            }
        }


        public string DesignerVersionString = "";
        public bool CompressImages = true;

        public int PasteDistance = DIST; //Mouse is moved when using CTRL+V

        // for remembering the choice of the device in the Commands_... dialogs when clicking
        // menu Extras/Commands/... again
        public string Commands_LastSelectedDevice = RM.GetString("STRING_APPLICATION_SELF");
        public bool Commands_FilterOn = true;
        public bool Commands_SortAscending = true;

        public string ErrorOnSave = "";
        #endregion

        #region Events
        #region Zoom
        public event ZoomFactorChanged ZoomValueChangedEvent
        {
            add
            {
                // Each add and remove accessor uses a lock-free compare-and-swap loop. It builds
                // the new invocation list from a snapshot and retries when another thread changed
                // the field in between, so no concurrent subscription is lost. The same pattern
                // repeats for every event below.
                ZoomFactorChanged LocalDelegate2;
                ZoomFactorChanged LocalDelegate1 = zoomValueChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    ZoomFactorChanged NewDelegate = (ZoomFactorChanged)Delegate.Combine(LocalDelegate2, value);
                    // CompareExchange returns the value the field held before the call. If that
                    // differs from the snapshot, the swap did not happen and the loop runs again
                    // with the fresh value.
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref zoomValueChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                ZoomFactorChanged LocalDelegate2;
                ZoomFactorChanged LocalDelegate1 = zoomValueChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    ZoomFactorChanged NewDelegate = (ZoomFactorChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref zoomValueChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event SelectionOfPageChanged SelectionOfPageChangedEvent
        {
            add
            {
                SelectionOfPageChanged LocalDelegate2;
                SelectionOfPageChanged LocalDelegate1 = selectionOfPageChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    SelectionOfPageChanged NewDelegate = (SelectionOfPageChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref selectionOfPageChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                SelectionOfPageChanged LocalDelegate2;
                SelectionOfPageChanged LocalDelegate1 = selectionOfPageChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    SelectionOfPageChanged NewDelegate = (SelectionOfPageChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref selectionOfPageChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event PageAmountChanged PageAmountChangedEvent
        {
            add
            {
                PageAmountChanged LocalDelegate2;
                PageAmountChanged LocalDelegate1 = pageAmountChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    PageAmountChanged NewDelegate = (PageAmountChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref pageAmountChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                PageAmountChanged LocalDelegate2;
                PageAmountChanged LocalDelegate1 = pageAmountChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    PageAmountChanged NewDelegate = (PageAmountChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref pageAmountChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event FocusedItemChanged FocusedItemChangedEvent
        {
            add
            {
                FocusedItemChanged LocalDelegate2;
                FocusedItemChanged LocalDelegate1 = focusedItemChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    FocusedItemChanged NewDelegate = (FocusedItemChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref focusedItemChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                FocusedItemChanged LocalDelegate2;
                FocusedItemChanged LocalDelegate1 = focusedItemChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    FocusedItemChanged NewDelegate = (FocusedItemChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref focusedItemChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }
        #endregion

        #region Updaters
        public event DevicesChanged DevicesChangedEvent
        {
            add
            {
                DevicesChanged LocalDelegate2;
                DevicesChanged LocalDelegate1 = devicesChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    DevicesChanged NewDelegate = (DevicesChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref devicesChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                DevicesChanged LocalDelegate2;
                DevicesChanged LocalDelegate1 = devicesChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    DevicesChanged NewDelegate = (DevicesChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref devicesChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event MacrosChanged MacrosChangedEvent
        {
            add
            {
                MacrosChanged LocalDelegate2;
                MacrosChanged LocalDelegate1 = macrosChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    MacrosChanged NewDelegate = (MacrosChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref macrosChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                MacrosChanged LocalDelegate2;
                MacrosChanged LocalDelegate1 = macrosChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    MacrosChanged NewDelegate = (MacrosChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref macrosChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event SystemVariablesChanged SystemVariablesChangedEvent
        {
            add
            {
                SystemVariablesChanged LocalDelegate2;
                SystemVariablesChanged LocalDelegate1 = systemVariablesChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    SystemVariablesChanged NewDelegate = (SystemVariablesChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref systemVariablesChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                SystemVariablesChanged LocalDelegate2;
                SystemVariablesChanged LocalDelegate1 = systemVariablesChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    SystemVariablesChanged NewDelegate = (SystemVariablesChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref systemVariablesChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event TimersChanged TimersChangedEvent
        {
            add
            {
                TimersChanged LocalDelegate2;
                TimersChanged LocalDelegate1 = timersChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    TimersChanged NewDelegate = (TimersChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref timersChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                TimersChanged LocalDelegate2;
                TimersChanged LocalDelegate1 = timersChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    TimersChanged NewDelegate = (TimersChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref timersChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event TemplatesChanged TemplatesChangedEvent
        {
            add
            {
                TemplatesChanged LocalDelegate2;
                TemplatesChanged LocalDelegate1 = templatesChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    TemplatesChanged NewDelegate = (TemplatesChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref templatesChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                TemplatesChanged LocalDelegate2;
                TemplatesChanged LocalDelegate1 = templatesChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    TemplatesChanged NewDelegate = (TemplatesChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref templatesChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event HardwareCommandsChanged HardwareCommandsChangedEvent
        {
            add
            {
                HardwareCommandsChanged LocalDelegate2;
                HardwareCommandsChanged LocalDelegate1 = hardwareCommandsChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    HardwareCommandsChanged NewDelegate = (HardwareCommandsChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref hardwareCommandsChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                HardwareCommandsChanged LocalDelegate2;
                HardwareCommandsChanged LocalDelegate1 = hardwareCommandsChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    HardwareCommandsChanged NewDelegate = (HardwareCommandsChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref hardwareCommandsChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event OnLoadCommandsChanged OnLoadCommandsChangedEvent
        {
            add
            {
                OnLoadCommandsChanged LocalDelegate2;
                OnLoadCommandsChanged LocalDelegate1 = onLoadCommandsChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    OnLoadCommandsChanged NewDelegate = (OnLoadCommandsChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref onLoadCommandsChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                OnLoadCommandsChanged LocalDelegate2;
                OnLoadCommandsChanged LocalDelegate1 = onLoadCommandsChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    OnLoadCommandsChanged NewDelegate = (OnLoadCommandsChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref onLoadCommandsChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event AudioFilesChanged AudioFilesChangedEvent
        {
            add
            {
                AudioFilesChanged LocalDelegate2;
                AudioFilesChanged LocalDelegate1 = audioFilesChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    AudioFilesChanged NewDelegate = (AudioFilesChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref audioFilesChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                AudioFilesChanged LocalDelegate2;
                AudioFilesChanged LocalDelegate1 = audioFilesChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    AudioFilesChanged NewDelegate = (AudioFilesChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref audioFilesChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event ScheduledCommandsChanged ScheduledCommandsChangedEvent
        {
            add
            {
                ScheduledCommandsChanged LocalDelegate2;
                ScheduledCommandsChanged LocalDelegate1 = scheduledCommandsChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    ScheduledCommandsChanged NewDelegate = (ScheduledCommandsChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref scheduledCommandsChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                ScheduledCommandsChanged LocalDelegate2;
                ScheduledCommandsChanged LocalDelegate1 = scheduledCommandsChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    ScheduledCommandsChanged NewDelegate = (ScheduledCommandsChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref scheduledCommandsChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event ProjectNameChanged ProjectNameChangedEvent
        {
            add
            {
                ProjectNameChanged LocalDelegate2;
                ProjectNameChanged LocalDelegate1 = projectNameChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    ProjectNameChanged NewDelegate = (ProjectNameChanged)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref projectNameChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                ProjectNameChanged LocalDelegate2;
                ProjectNameChanged LocalDelegate1 = projectNameChanged;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    ProjectNameChanged NewDelegate = (ProjectNameChanged)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref projectNameChanged, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }
        #endregion

        public event ProjectInvalidated ProjectInvalidatedEvent
        {
            add
            {
                ProjectInvalidated LocalDelegate2;
                ProjectInvalidated LocalDelegate1 = projectInvalidated;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    ProjectInvalidated NewDelegate = (ProjectInvalidated)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref projectInvalidated, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                ProjectInvalidated LocalDelegate2;
                ProjectInvalidated LocalDelegate1 = projectInvalidated;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    ProjectInvalidated NewDelegate = (ProjectInvalidated)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref projectInvalidated, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        public event ProjectLoadFinished ProjectLoadFinishedEvent
        {
            add
            {
                ProjectLoadFinished LocalDelegate2;
                ProjectLoadFinished LocalDelegate1 = projectLoadFinished;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    ProjectLoadFinished NewDelegate = (ProjectLoadFinished)Delegate.Combine(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref projectLoadFinished, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
            remove
            {
                ProjectLoadFinished LocalDelegate2;
                ProjectLoadFinished LocalDelegate1 = projectLoadFinished;
                do
                {
                    LocalDelegate2 = LocalDelegate1;
                    ProjectLoadFinished NewDelegate = (ProjectLoadFinished)Delegate.Remove(LocalDelegate2, value);
                    LocalDelegate1 = System.Threading.Interlocked.CompareExchange(ref projectLoadFinished, NewDelegate, LocalDelegate2);
                } while (LocalDelegate1 != LocalDelegate2);
            }
        }

        #endregion

        #region Konstruktoren
        /// <summary>
        /// A new project takes its grid, resolution and name from the program settings, and it is
        /// given a copy of each base device in list order.
        /// </summary>
        public DesignerProject()
        {
            props = new ProjectProperties();
            props.IxvaraVersion = Application.ProductVersion;


            //Grid and resolution
            GridColor = Program.Settings.DefaultGridColor;
            GridSize = Program.Settings.DefaultGridSize;
            ShowGrid = Program.Settings.DefaultShowGrid;

            props.Resolution = Program.Settings.DefaultResolution;

            //Set a name for the new project
            Name = RM.GetString("NEW_PROJECT");


            //Set designer version number
            DesignerVersionString = Application.ProductVersion;

            // Each base device is appended at the end of the list, so the list keeps the order of
            // Program.BaseDevices.
            foreach (SharedLibrary.Devices.IxvaraDevice d in Program.BaseDevices)
                InsertDevice(d, Devices.Count, false);

            // Setup ends by clearing the invalidated flag, so a freshly created project does not
            // count as changed even though the setters above ran.
            Invalidated = false;
        }

        /// <summary>
        /// This is the deserialization constructor for ISerializable. The keys it reads must match
        /// those written in GetObjectData, and a key that is missing throws, except for
        /// CustomColors.
        /// </summary>
        protected DesignerProject(SerializationInfo info, StreamingContext ctxt)
        {
            try
            {
                props = (ProjectProperties)info.GetValue("ProjectProperties", typeof(ProjectProperties));
                DesignerVersionNumber = info.GetInt32("DesignerVersionNumber");
                DesignerVersionString = info.GetString("DesignerVersionString");

                GridColor = (Color)info.GetValue("GridColor", typeof(System.Drawing.Color));
                GridSize = (Size)info.GetValue("GridSize", typeof(System.Drawing.Size));

                // Name writes into props, so props has to be restored first; the order of these
                // lines matters.
                Name = info.GetString("Name");

                ShowCalendar = info.GetBoolean("ShowCalendar");
                ShowPlaybackViewer = info.GetBoolean("ShowPlaybackViewer");
                ShowPlaylistEditor = info.GetBoolean("ShowPlaylistEditor");
                ShowGrid = info.GetBoolean("ShowGrid");
                UseJukebox = info.GetBoolean("UseJukebox");

                IPhoneStructure = (List<Floor>)info.GetValue("iPhoneStructure", typeof(List<Floor>));

                IsAppleDevice = info.GetBoolean("IsAppleDevice");

                // When the object is restored this way, activePage is never assigned here, so it
                // is still null at this point and the focus is not set from it.
                if (!IsAppleDevice && null != activePage)
                {
                    FocusedItem = activePage;
                }

                // CustomColors is read separately and falls back to an empty array, so a file
                // without this key still loads.
                try { CustomColors = (int[])info.GetValue("CustomColors", typeof(int[])); }
                catch { CustomColors = new int[0]; }
            }
            catch (Exception ex) { throw ex; }

            // Restoring values through the setters may mark the project as changed, so the flag is
            // cleared last.
            Invalidated = false;
        }
        #endregion

        #region Serializing

        /// <summary>
        /// The keys written here are the contract with the deserialization constructor. Renaming or
        /// removing one breaks the loading of files that are already saved.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("ProjectProperties", props);
            info.AddValue("DesignerVersionNumber", DesignerVersionNumber);
            info.AddValue("DesignerVersionString", DesignerVersionString);

            info.AddValue("GridColor", GridColor);
            info.AddValue("GridSize", GridSize);

            info.AddValue("Name", Name);

            info.AddValue("ShowCalendar", ShowCalendar);
            info.AddValue("ShowPlaybackViewer", ShowPlaybackViewer);
            info.AddValue("ShowPlaylistEditor", ShowPlaylistEditor);
            info.AddValue("ShowGrid", ShowGrid);
            info.AddValue("UseJukebox", UseJukebox);

            info.AddValue("iPhoneStructure", IPhoneStructure);

            info.AddValue("IsAppleDevice", IsAppleDevice);
            // CustomColors is written last, and it is the only value the reader treats as
            // optional.
            info.AddValue("CustomColors", CustomColors);
        }
        #endregion

        /// <summary>
        /// This returns null after showing an error message when the file does not exist, so
        /// callers must check for null.
        /// </summary>
        public static DesignerProject Load(string path)
        {
            if (File.Exists(path))
                return Deserialize(path);
            else MessageBox.Show(RM.GetString("ERROR_OPEN"));

            return null;
        }

        /// <summary>
        /// The new project's own props, set up by the parameterless constructor, including its base
        /// devices, are replaced wholesale by the given props. The default name and device list are
        /// therefore dropped.
        /// </summary>
        public static DesignerProject CreateFromProjectProperties(ProjectProperties props)
        {
            //Create associated project
            DesignerProject prj = new DesignerProject();

            prj.props = props;

            // Icons and display names are not part of the given data, so they are filled in again
            // from the reference device lists.
            ApplyDeviceIconsAndDisplaynames(prj);

            // StartPageIndex must be a valid index into props.Pages; an empty page list throws
            // here.
            prj.activePage = new SCPage(props.Pages[props.StartPageIndex]);

            prj.UseJukebox = false;
            prj.ShowCalendar = false;
            prj.ShowPlaybackViewer = false;
            prj.ShowPlaylistEditor = false;

            return prj;
        }

        private static void ApplyDeviceIconsAndDisplaynames(DesignerProject project)
        {
            foreach (SharedLibrary.Devices.IxvaraDevice device in project.Devices)
            {
                SetIconAndDisplayname(device);
            }
        }

        /// <summary>
        /// This function set the icon and display name according to XML schema data in 
        /// Program.BaseDevice[x]
        /// </summary>
        /// <param name="device"></param>
        private static void SetIconAndDisplayname(SharedLibrary.Devices.IxvaraDevice device)
        {
            // A DeviceOwnApplication always takes its icon and name from Program.BaseDevices[1],
            // whatever its type, so that list needs at least two entries. Any other device takes
            // them from the first base device with the same DeviceType.
            foreach (SharedLibrary.Devices.IxvaraDevice refDevice in Program.BaseDevices)
            {
                if (device is SharedLibrary.Devices.DeviceOwnApplication)
                {
                    // This branch does not depend on refDevice, so it runs on the first pass
                    // through the loop.
                    device.ImageIndex = Program.BaseDevices[1].ImageIndex;
                    device.Icon = Program.BaseDevices[1].Icon;
                    device.DisplayName = Program.BaseDevices[1].DisplayName;
                    return;
                }
                else if (refDevice.DeviceType == device.DeviceType) // Pass a reference of both objects into these lines if we found the right device.
                {
                    device.ImageIndex = refDevice.ImageIndex;
                    device.Icon = refDevice.Icon;
                    device.DisplayName = refDevice.DisplayName;
                    return;
                }
            }

            // When no base device matches, the additional devices are searched as well. Only the
            // icon and image index are copied from them, and the display name is left unchanged. A
            // device with no match in either list keeps its current values.
            foreach (SharedLibrary.Devices.IxvaraDevice extDevice in Program.AdditionalDevices) // If it's not in the schema, it may be a more special one...
            {
                if (extDevice.DeviceType == device.DeviceType)
                {
                    device.Icon = extDevice.Icon;
                    device.ImageIndex = extDevice.ImageIndex;

                    break;
                }
            }
        }
    }
}
