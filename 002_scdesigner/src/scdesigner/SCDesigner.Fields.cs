/*
 * Declares the state of the SCDesigner main window: Win32 imports for shell notification and
 * window focus, key-message constants for the form's IMessageFilter role, static slots that hold
 * the loaded project, undo buffer, settings and one instance per script generator, and the Windows
 * Forms controls, timers, dialogs and print documents that make up the window. Static fields are
 * shared by every SCDesigner instance, while instance fields belong to the one form object.
 * Reference-typed fields without an initializer start as null, so each must be assigned before its
 * members are used.
 */
using System;

namespace scdesigner {
    public partial class SCDesigner : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        /// <summary>
        /// Calling SHChangeNotify with SHCNE_ASSOCCHANGED and SHCNF_IDLIST, passing IntPtr.Zero for
        /// both items, tells the Windows shell that file associations changed, so Explorer
        /// refreshes icons and open handlers for registered file types.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll")]
        private static extern void SHChangeNotify(int wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);
        /// <summary>
        /// Shell event id for an association change; with this event the two item arguments carry
        /// nothing and are passed as zero.
        /// </summary>
        private const int SHCNE_ASSOCCHANGED = 0x8000000;
        /// <summary>
        /// Zero selects the ID-list interpretation of the item arguments, which is irrelevant here
        /// because both items are zero for an association change.
        /// </summary>
        private const int SHCNF_IDLIST = 0;
        /// <summary>
        /// Public and static, so any class can call it with a window handle; it returns nonzero on
        /// success, and Windows may refuse the switch and return zero when the calling process does
        /// not own the current foreground window.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Declared to return int rather than IntPtr, so comparing its result with Control.Handle,
        /// which is an IntPtr, requires converting one side first.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int GetForegroundWindow();


        /// <summary>
        /// Per-instance flag that starts false and changes only when assigned.
        /// </summary>
        private bool DongleFound = false;

        /// <summary>
        /// One static slot shared by the whole process; it stays null until assigned, so static
        /// code that reaches the form through it can run only after that assignment.
        /// </summary>
        public static SCDesigner App = null;
        /// <summary>
        /// Instance field with no initializer, so it is null until assigned.
        /// </summary>
        public SCValueProcessor ValueProcessor;

        // -- MESSAGE FILTER ---------------------------------------------------------------

        private const int WM_KEYDOWN = 0x0100;
        /// <summary>
        /// Win32 message ids for key press and release. An IMessageFilter added with
        /// Application.AddMessageFilter sees messages for every window on the UI thread before
        /// dispatch, so comparing Message.Msg with these catches keystrokes whichever control has
        /// focus; returning true from PreFilterMessage swallows the message.
        /// </summary>
        private const int WM_KEYUP = 0x0101;

        // -- INSERTING AND COPY/PASTING OF OBJECTS/PAGES ----------------------------------

        private SCObject insert = null;
        /// <summary>
        /// Point is a struct, so this position is (0,0) by default and can never be null; whether
        /// an insert is pending can only be told from the insert field being null, not from this
        /// value.
        /// </summary>
        private System.Drawing.Point insert_pos1;

        // -- IMMUTABLE PROPERTIES ---------------------------------------------------------

        public static System.Resources.ResourceManager RM;                  // public resource manager
        /// <summary>
        /// ResourceManager.GetString returns null for a name that is not in the resources, so a
        /// missing key yields null text rather than an exception.
        /// </summary>
        public static string AvailableProjects;                             // string of available projects
        /// <summary>
        /// Both project strings are static and have no initializer, so they read as null until
        /// assigned.
        /// </summary>
        public static string ActiveProject;                                 // name of opened project

        /// <summary>
        /// Private and static with a starting value of 0; other classes cannot write it directly.
        /// </summary>
        private static int innerWirelessStrength = 0;                           // designer wireless signal strength
        /// <summary>
        /// No initializer, so it is null until assigned, unlike the MAC address below.
        /// </summary>
        public static string WirelessStatusText;                            // designer wireless status text
        /// <summary>
        /// Starts as string.Empty rather than null, so it is non-null unless null is assigned to it
        /// explicitly.
        /// </summary>
        public static string WirelessMacAddress = string.Empty;             // designer wireless mac address

        // -- SYSTEM INFORMATION -----------------------------------------------------------

        public SCMachineInfo MachineInfo;

        // -- DELEGATES --------------------------------------------------------------------

        public UpdateNetworkServerControlButtons UpdateNetworkServerControlButtonsDelegate;
        /// <summary>
        /// These public fields hold delegate instances and are null until assigned; invoking one
        /// while it is null throws NullReferenceException. Assigning with = replaces the whole
        /// invocation list, while += appends a handler.
        /// </summary>
        public UpdateProgress UpdateProgressDelegate;
        public UpdateStatus UpdateStatusDelegate;
        /// <summary>
        /// A delegate held in a field like this can be passed to Control.Invoke or BeginInvoke,
        /// which run it on the thread that owns the control's handle; code on another thread has to
        /// take that route before touching any control.
        /// </summary>
        public ProcessMulticastMessage MulticastMessageDelegate;
        public ChangePageSelectorIndex ChangePageSelectorIndexDelegate;

        // -- IMAGES -----------------------------------------------------------------------

        public static System.Drawing.Image edit_rb;

        // -- STATIC MEMBER VARIABLES ------------------------------------------------------

        public static SCProject Project;                                    // loaded project
        /// <summary>
        /// Static like Project but a separate slot, so the two can refer to different SCProject
        /// objects at the same time.
        /// </summary>
        public static SCProject project_preview;
        /// <summary>
        /// Static, so every SCDesigner instance shares this one manager reference.
        /// </summary>
        public static SCTouchControlManager TouchControlManager;

        /// <summary>
        /// Static, so there is one undo buffer for the process however many forms exist.
        /// </summary>
        public static SCUndoBuffer UndoBuffer;                              // designer undo buffer

        /// <summary>
        /// Arrays are null until allocated and their length is fixed at allocation; an index
        /// outside that length throws IndexOutOfRangeException.
        /// </summary>
        public static SCAudioChannelLinkage[] AudioChannelValues;    // temporary channel input values

        /// <summary>
        /// Same rules as the channel array: null until allocated, fixed length afterwards.
        /// </summary>
        public static SCFaderLinkage[] FaderValues;                  // temporary fader values

        /// <summary>
        /// Same rules as the fader array: null until allocated, fixed length afterwards.
        /// </summary>
        public static SCSwitchLinkage[] SwitchValues;                // temporary switch values

        /// <summary>
        /// The explicit null equals the default value; static field initializers run once, when the
        /// type is initialized.
        /// </summary>
        public static SCWingsData WingsData = null;                         // collects wings data


        /// <summary>
        /// Private instance flag that starts false.
        /// </summary>
        private bool ShowPoolsAgain = false;                                         // for easy reopening of device and properties window (for bugfix)

        // -- TEMPORARY PROPERTIES ---------------------------------------------------------

        public static string DeviceID;                                      // temporary device identification string

        // -- LICENSE CODES ----------------------------------------------------------------


        // -- EVENTS -----------------------------------------------------------------------









        // -- SCRIPT GENERATORS ------------------------------------------------------------

        public static SCWings Wings;
        /// <summary>
        /// Each generator slot is static, holds one reference shared process-wide, and is null
        /// until assigned.
        /// </summary>
        public static SCLANDMX5125inout LANDMX5125inout;
        public static SCLANRelay8out LANRelay8out;
        public static SCLANSwitch8in LANSwitch8in;
        public static SCMaster16 Master16;
        public static SCMaster4 Master4;
        public static SCMasterLite MasterLite;
        public static SCUserDevice UserDevice;
        public static SCEIB EIB;
        public static SCMIX16x4 MIX16x4;
        public static SCIRTrans IRTrans;
        public static SCWebResource WebResource;
        /// <summary>
        /// The field has the same name as its type. Inside this class C# resolves SCNetModule.X to
        /// the static field when X is an instance member of the type, and to the type itself when X
        /// is static, so both readings are legal here.
        /// </summary>
        public static SCNetModule SCNetModule;
        /// <summary>
        /// The field shares its name with its type, so the same field-or-type resolution by member
        /// kind applies to SCPCControl.X.
        /// </summary>
        public static SCPCControl SCPCControl;
        public static SCMediaEnginePlayer MediaEnginePlayer;
        public static SCLogic Logic;
        public static SCOutlookCalendar OutlookCalendar;
        public static SCABBGateway ABBGateway;
        public static SCSiemensN146 SiemensN146;
        public static SCSiemensN148 SiemensN148;
        public static SCTC TC;
        public static SCRSSFeed RSSFeed;


        // -- PROPERTIES -------------------------------------------------------------------



        public static SCDesignerSettings Settings;



        // -- WINDOWS FORM DESIGNER VARIABLES ----------------------------------------------
        private System.Windows.Forms.SaveFileDialog DialogSave;
        /// <summary>
        /// ShowDialog returns a DialogResult; FileName holds the user's choice only when that
        /// result is OK.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog DialogOpen;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread through the message loop, so
        /// handlers may touch controls directly. Ticks never overlap, but a slow handler delays
        /// every other UI message. It keeps firing until Stop is called or Enabled is set false.
        /// </summary>
        private System.Windows.Forms.Timer connection_state_timer;
        private System.Windows.Forms.Timer timer_control_add;
        /// <summary>
        /// Container for components that are not controls; disposing the container disposes each
        /// component added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer_finalize_objectadd;
        /// <summary>
        /// ToolStripContainer provides four edge panels that host tool strips and a central content
        /// panel for the rest of the layout.
        /// </summary>
        private System.Windows.Forms.ToolStripContainer ControlContainer;
        /// <summary>
        /// A ListView in Details view shows one column per ColumnHeader, and the order in its
        /// Columns collection decides which SubItems index each column displays.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        /// <summary>
        /// Public, unlike most control fields here, so other classes can reach the status strip,
        /// for example through the static App reference, as long as they run on the UI thread.
        /// </summary>
        public System.Windows.Forms.StatusStrip Status;
        private System.Windows.Forms.Panel properties_panel;
        private System.Windows.Forms.Panel project_bg;
        /// <summary>
        /// Public so that code outside the form can reach the main tool strip; like all controls it
        /// must be touched only on its owning thread.
        /// </summary>
        public System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton tb_button_new;
        private System.Windows.Forms.ToolStripButton tb_button_open;
        private System.Windows.Forms.ToolStripButton tb_button_save;
        /// <summary>
        /// ToolBarButton belongs to the older ToolBar control, not to ToolStrip; its clicks arrive
        /// through the owning ToolBar's ButtonClick event, with the button in the event arguments,
        /// not through a per-button Click event.
        /// </summary>
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        /// <summary>
        /// MenuStrip that hosts the top-level menus whose ToolStripMenuItem fields follow.
        /// </summary>
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem menu_entry_file;
        private System.Windows.Forms.ToolStripMenuItem mi_new;
        private System.Windows.Forms.ToolStripMenuItem mi_open;
        private System.Windows.Forms.ToolStripMenuItem mi_save;
        private System.Windows.Forms.ToolStripMenuItem mi_saveas;
        /// <summary>
        /// Menu item for a recent-files list, with its own separator beside it so that the list can
        /// be shown or hidden as a group.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mi_mru;
        private System.Windows.Forms.ToolStripSeparator mru_separator;
        private System.Windows.Forms.ToolStripMenuItem mi_exit;
        private System.Windows.Forms.ToolStripMenuItem projektToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verbindungenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mi_connections_start;
        private System.Windows.Forms.ToolStripMenuItem mi_connections_stop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mi_page_remove;
        private System.Windows.Forms.ToolStripMenuItem mi_page_new;
        private System.Windows.Forms.ToolStripMenuItem mi_page_del;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mi_page_props;
        private System.Windows.Forms.ToolStripMenuItem objektToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mi_object_props;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mi_project_props;
        private System.Windows.Forms.ToolStripMenuItem menu_entry_extras;
        private System.Windows.Forms.ToolStripMenuItem mi_network_manager;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem mi_options;
        private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mi_help_content;
        private System.Windows.Forms.ToolStripMenuItem mi_internet;
        private System.Windows.Forms.ToolStripMenuItem mi_internet_home;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mi_internet_news;
        private System.Windows.Forms.ToolStripMenuItem mi_internet_workshop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mi_help_info;
        private System.Windows.Forms.ToolStripMenuItem mi_object_to_front;
        private System.Windows.Forms.ToolStripMenuItem mi_object_to_back;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        /// <summary>
        /// Public context menu; a ContextMenuStrip can be opened for any control by calling Show
        /// with a position.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip context_menu;
        private System.Windows.Forms.ToolStripMenuItem cmi_to_front;
        private System.Windows.Forms.ToolStripMenuItem cmi_to_back;
        private System.Windows.Forms.ToolStripMenuItem cmi_props;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem cmi_del;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem bearbeitenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mi_undo;
        private System.Windows.Forms.ToolStripMenuItem mi_redo;
        private System.Windows.Forms.ToolStripMenuItem mi_cut;
        private System.Windows.Forms.ToolStripMenuItem mi_copy;
        private System.Windows.Forms.ToolStripMenuItem mi_paste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem cmi_cut;
        private System.Windows.Forms.ToolStripMenuItem cmi_copy;
        private System.Windows.Forms.Panel panel_connections;
        /// <summary>
        /// A TabControl's SelectedIndex is -1 when it has no tab pages.
        /// </summary>
        private System.Windows.Forms.TabControl tc_pools_right;
        private System.Windows.Forms.TabPage tp_device_status;
        private System.Windows.Forms.ListView project_connections;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.TabPage tp_history;
        private System.Windows.Forms.Panel panel_properties;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label_properties;
        private System.Windows.Forms.ListView project_history;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        /// <summary>
        /// SplitContainer holds two panels, and SplitterDistance gives the size of the first one in
        /// pixels.
        /// </summary>
        private System.Windows.Forms.SplitContainer split;
        private System.Windows.Forms.TabControl tabControl_left;
        private System.Windows.Forms.TabPage tp_objects;
        /// <summary>
        /// Public ListView, so code outside the form can fill or read the object pool.
        /// </summary>
        public System.Windows.Forms.ListView project_pool;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.TabPage tp_templates;
        private System.Windows.Forms.TabControl tabControl_templates;
        private System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.ListView template_pool;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        /// <summary>
        /// Legacy ToolBar, so the template buttons below report clicks only through its ButtonClick
        /// event.
        /// </summary>
        private System.Windows.Forms.ToolBar toolbar_templates;
        private System.Windows.Forms.ToolBarButton tb_button_template_add;
        private System.Windows.Forms.ToolBarButton tb_button_template_rem;
        private System.Windows.Forms.ToolBarButton tb_button_template_props;
        private System.Windows.Forms.ToolBarButton tb_button_template_load;
        private System.Windows.Forms.ToolBarButton tb_button_template_save;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView template_standard_pool;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        /// <summary>
        /// Public TabControl used as a page selector; with no tabs its SelectedIndex is -1 and
        /// SelectedTab is null.
        /// </summary>
        public System.Windows.Forms.TabControl project_pageselector;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem mi_selectall;
        private System.Windows.Forms.ToolStripMenuItem mi_delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        /// <summary>
        /// Public context menu, reachable from outside the form like the object context menu above.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip context_menu_page;
        private System.Windows.Forms.ToolStripMenuItem cmi_page_next;
        private System.Windows.Forms.ToolStripMenuItem cmi_page_prev;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem cmi_page_paste;
        private System.Windows.Forms.ToolStripMenuItem cmi_page_props;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem cmi_page_new;
        private System.Windows.Forms.ToolStripMenuItem cmi_page_remove;
        private System.Windows.Forms.TabPage tp_devices;
        private System.Windows.Forms.ListView device_pool;
        private System.Windows.Forms.ColumnHeader columnHeader25;
        private System.Windows.Forms.ColumnHeader columnHeader26;
        private System.Windows.Forms.ColumnHeader columnHeader27;
        private System.Windows.Forms.ToolStripSeparator ext_program_separator;
        private System.Windows.Forms.ToolStripMenuItem mi_create_device;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ContextMenuStrip context_menu_device;
        private System.Windows.Forms.ToolStripMenuItem cmi_new_device;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripMenuItem cmi_remove_device;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        /// <summary>
        /// SelectedPath holds the chosen folder only after ShowDialog returns OK.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog DialogFolder;
        private System.Windows.Forms.ContextMenuStrip context_menu_template;
        private System.Windows.Forms.ToolStripMenuItem cmi_template_delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem cmi_template_duplicate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripMenuItem cmi_template_properties;
        private System.Windows.Forms.ToolStripMenuItem cmi_template_save_to_default;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        /// <summary>
        /// A Forms timer repeats until stopped, so using it as a one-shot timeout requires the Tick
        /// handler or the caller to stop it.
        /// </summary>
        private System.Windows.Forms.Timer ConnectionTimeout;
        private System.Windows.Forms.ToolStrip tb_bottom;
        private System.Windows.Forms.ToolStripButton tb_network_manager;
        private System.Windows.Forms.ToolStripButton tb_send_to_device;
        private System.Windows.Forms.ToolStripButton tb_run_on_device;
        private System.Windows.Forms.ToolStripButton tb_close_on_device;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ToolStripButton tb_button_edit;
        public System.Windows.Forms.ToolStripButton tb_button_snap2grid;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tb_button_button;
        private System.Windows.Forms.ToolStripButton tb_button_fader_vert;
        private System.Windows.Forms.ToolStripButton tb_button_fader_horz;
        private System.Windows.Forms.ToolStripButton tb_button_image;
        private System.Windows.Forms.ToolStripButton tb_button_text;
        private System.Windows.Forms.ToolStripButton tb_button_textfield;
        private System.Windows.Forms.ToolStripButton tb_button_indicator;
        private System.Windows.Forms.ToolStripButton tb_button_keyboard;
        private System.Windows.Forms.ToolStripButton tb_button_statusbar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
        public System.Windows.Forms.ToolStripButton tb_button_connection_start;
        public System.Windows.Forms.ToolStripButton tb_button_connection_stop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
        private System.Windows.Forms.ToolStripMenuItem mi_send_to_device;
        private System.Windows.Forms.ToolStripMenuItem mi_run_on_device;
        private System.Windows.Forms.ToolStripMenuItem mi_close_on_device;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
        private System.Windows.Forms.ToolStripMenuItem mi_internet_tc;
        private System.Windows.Forms.ToolStripMenuItem mi_internet_tc_download;
        /// <summary>
        /// ProgressBar.Value must stay between Minimum and Maximum; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public System.Windows.Forms.ToolStripProgressBar ProgressBar;
        /// <summary>
        /// Public, so text can be set on the status label from other classes when running on the UI
        /// thread.
        /// </summary>
        public System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator30;
        /// <summary>
        /// Repeats like every Forms timer until it is stopped or disabled.
        /// </summary>
        private System.Windows.Forms.Timer ReconnectTimeout;
        private System.Windows.Forms.ToolStripMenuItem cmi_template_new;
        /// <summary>
        /// Public ImageList; all of its images share one ImageSize, and controls refer to them by
        /// index or key.
        /// </summary>
        public System.Windows.Forms.ImageList icons16;
        /// <summary>
        /// Runs only while the message loop pumps, so it cannot fire before Application.Run or
        /// ShowDialog is running the loop.
        /// </summary>
        private System.Windows.Forms.Timer CloseSplashTimer;
        private System.Windows.Forms.ToolStripMenuItem mi_object_delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mi_manage_driver;
        private System.Windows.Forms.ImageList DriverIcons;
        private System.Windows.Forms.Panel panel_events;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView properties_events;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader23;
        private System.Windows.Forms.ListView properties_tree;
        private System.Windows.Forms.ColumnHeader columnHeader24;
        private System.Windows.Forms.ColumnHeader columnHeader28;
        private System.Windows.Forms.ToolStripMenuItem cmi_device_props;
        private System.Windows.Forms.ToolStripMenuItem mi_viewer;
        private System.Windows.Forms.ToolStripMenuItem cmi_page_jump;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.GroupBox gb_preview_template;
        /// <summary>
        /// Fires on the UI thread, so any work started from its Tick handler blocks the window
        /// while it runs.
        /// </summary>
        private System.Windows.Forms.Timer timer_backup;
        private System.Windows.Forms.Timer ResetStatusLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem mi_page_setup;
        /// <summary>
        /// PrintDocument raises PrintPage once per page for as long as the handler sets
        /// HasMorePages to true, and Print or a preview starts that sequence.
        /// </summary>
        private System.Drawing.Printing.PrintDocument PrintDocument;
        /// <summary>
        /// The page setup, print preview and print dialogs all act on whichever PrintDocument is
        /// assigned to their Document property.
        /// </summary>
        private System.Windows.Forms.PageSetupDialog DialogPageSetup;
        private System.Windows.Forms.PrintPreviewDialog DialogPrintPreview;
        private System.Windows.Forms.PrintDialog DialogPrint;
        private System.Windows.Forms.ToolStripMenuItem mi_print_preview;
        private System.Windows.Forms.ToolStripMenuItem mi_print;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator31;
        private System.Windows.Forms.ToolStripMenuItem mi_export_image;
        private System.Windows.Forms.TabPage tp_timer;
        private System.Windows.Forms.ListView project_timer;
        private System.Windows.Forms.ColumnHeader columnHeader29;
        private System.Windows.Forms.ColumnHeader columnHeader30;
        /// <summary>
        /// A legacy Splitter resizes the control docked to the same edge just before it in the
        /// docking order.
        /// </summary>
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.ToolStripMenuItem mi_updates;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator32;
        private System.Windows.Forms.Timer timer_update_object_property_list;
        private System.Windows.Forms.ToolStripMenuItem cmi_connection_log;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator33;
        private System.Windows.Forms.TabPage tp_comment;
        /// <summary>
        /// RichTextBox that holds free text; its Text property gives plain text and its Rtf
        /// property gives the formatted form.
        /// </summary>
        private System.Windows.Forms.RichTextBox comment;
        /// <summary>
        /// Forms timer; its Tick runs on the UI thread between other window messages.
        /// </summary>
        private System.Windows.Forms.Timer multicast_check_timer;
        private System.Windows.Forms.TabPage tp_sysvars;
        private System.Windows.Forms.ListView system_variables;
        private System.Windows.Forms.ColumnHeader columnHeader32;
        private System.Windows.Forms.ColumnHeader columnHeader31;
        /// <summary>
        /// Public ListView, so code outside the form can add or read device rows on the UI thread.
        /// </summary>
        public System.Windows.Forms.ListView multicast_devices;
        private System.Windows.Forms.ColumnHeader columnHeader33;
        private System.Windows.Forms.ColumnHeader columnHeader34;
        private System.Windows.Forms.ColumnHeader columnHeader35;
        public System.Windows.Forms.ToolStripButton tb_button_pools;
        public System.Windows.Forms.ToolStripButton tb_button_props;
        private System.Windows.Forms.Timer timer_reset_show_pools;
        private System.Windows.Forms.ContextMenuStrip context_menu_variables;
        private System.Windows.Forms.ContextMenuStrip context_menu_timer;
        private System.Windows.Forms.ToolStripMenuItem cmi_timer_new;
        private System.Windows.Forms.ToolStripMenuItem cmi_variables_new;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator34;
        private System.Windows.Forms.ToolStripMenuItem cmi_variables_properties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator36;
        private System.Windows.Forms.ToolStripMenuItem cmi_timer_properties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator35;
        private System.Windows.Forms.ToolStripMenuItem cmi_timer_del;
        private System.Windows.Forms.ToolStripMenuItem cmi_variables_del;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator37;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator38;
        private System.Windows.Forms.ToolStripMenuItem mi_print_network_configuration;
        /// <summary>
        /// A second PrintDocument with its own PrintPage sequence, separate from the project print
        /// document.
        /// </summary>
        private System.Drawing.Printing.PrintDocument PrintNetwork;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator39;
        private System.Windows.Forms.ToolStripMenuItem cmi_object_lock;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator41;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator42;
        private System.Windows.Forms.ToolStripLabel label_license_minimum;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator43;
        private System.Windows.Forms.ToolStripLabel label_device_info;
        /// <summary>
        /// Public HelpProvider; it gives F1 help to the controls that have a help keyword or string
        /// set through it.
        /// </summary>
        public System.Windows.Forms.HelpProvider helpProvider;
        /// <summary>
        /// Forms timer; like the others it repeats until stopped.
        /// </summary>
        private System.Windows.Forms.Timer timer_update_wireless_strength;
        private System.Windows.Forms.ToolStripButton tb_button_webbrowser;
        private System.Windows.Forms.ColumnHeader columnHeader36;
        private System.Windows.Forms.ColumnHeader columnHeader37;
        private System.Windows.Forms.ToolStripMenuItem mi_driver_overview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator40;
        /// <summary>
        /// Plain public bool that starts false; being a field, changing it raises no event and no
        /// other state is updated.
        /// </summary>
        public bool ConnectionsEnabled = false;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator44;
        private System.Windows.Forms.ToolStripMenuItem mi_export_files_for_device;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator45;
        private System.Windows.Forms.ToolStripMenuItem mi_save_as_copy;
        private System.Windows.Forms.ToolStripButton tb_button_chart;
        private System.Windows.Forms.ContextMenuStrip context_menu_event;
        private System.Windows.Forms.ToolStripMenuItem cmi_event_new;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator46;
        private System.Windows.Forms.ToolStripMenuItem cmi_event_cut;
        private System.Windows.Forms.ToolStripMenuItem cmi_event_copy;
        private System.Windows.Forms.ToolStripMenuItem cmi_event_paste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator47;
        private System.Windows.Forms.ToolStripMenuItem cmi_event_properties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator48;
        private System.Windows.Forms.ToolStripMenuItem cmi_event_del;
        private System.Windows.Forms.TabPage tp_macros;
        private System.Windows.Forms.ListView macro_functions;
        private System.Windows.Forms.ColumnHeader columnHeader39;
        private System.Windows.Forms.ColumnHeader columnHeader38;
        private System.Windows.Forms.ContextMenuStrip context_menu_macros;
        private System.Windows.Forms.ToolStripMenuItem cmi_macro_functions_new;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator49;
        private System.Windows.Forms.ToolStripMenuItem cmi_macro_functions_del;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator50;
        private System.Windows.Forms.ToolStripMenuItem cmi_macro_functions_props;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ToolStripMenuItem mi_print_ri;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator51;
        /// <summary>
        /// A third PrintDocument, each of which keeps its own page sequence and handlers.
        /// </summary>
        private System.Drawing.Printing.PrintDocument PrintRI;
        /// <summary>
        /// No access modifier, so the field is private despite its name; it is null until assigned.
        /// </summary>
        string[] public_args;
        private System.Windows.Forms.ToolStripMenuItem cmi_duplicate_var;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator52;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator53;
        private System.Windows.Forms.ToolStripMenuItem cmi_duplicate_timer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator54;
        private System.Windows.Forms.ToolStripMenuItem cmi_duplicate_macro;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mi_jukebox;
        private System.Windows.Forms.ToolStripMenuItem mi_digital_signage;

        /// <summary>
        /// Public delegate field, null until assigned, so calling it before then throws.
        /// </summary>
        public PlayMedia PlayMediaDelegate;

        /// <summary>
        /// Menu item for the logfile entry of a context menu.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem cmi_logfile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator55;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem ixvaraDesignerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projekteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem treiberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vorlagenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mi_platinum3;
        private System.Windows.Forms.ToolStripMenuItem mi_export_to_ixvara;
        private System.Windows.Forms.ToolStripMenuItem mi_password;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator56;
        private System.Windows.Forms.ToolStripMenuItem btnExport;

        /// <summary>
        /// Same rules as PlayMediaDelegate: null until assigned, and = replaces any handler held
        /// before.
        /// </summary>
        public StopMedia StopMediaDelegate;

        /// <summary>
        /// Point struct that defaults to (0,0) until set.
        /// </summary>
        private System.Drawing.Point controlAddPoint;
        /// <summary>
        /// No initializer, so it starts at the default value of DesignerMode.
        /// </summary>
        private DesignerMode TempMode;
        /// <summary>
        /// Starts at 0. PrintPage is raised once per page, so a page position used by the print
        /// handlers has to persist between those calls in a field like this one.
        /// </summary>
        private int CurrentPagePrintIndex;
    }
}
