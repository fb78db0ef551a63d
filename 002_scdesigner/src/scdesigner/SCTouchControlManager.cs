/*
 * A fixed dialog that manages display devices on the network from the designer. It runs a
 * listening network server and a multicast discovery loop on their own threads, drives a module
 * scanner through SCLanApi, and mirrors all three into list views. Two UI timers poll shared
 * state: every 2 seconds timer_Tick prunes dead connections from the static
 * SCDesigner.TouchControls array, fits the device tab's controls to the active device's status,
 * rebuilds the log view from the static LogItems array and refreshes the module list, while a
 * 5-second timer repeats only the pruning. AdminTouchControl makes the selected pool entry the
 * ActiveTouchControl, which every later send, run, end, delete, update, download, save and reset
 * action then targets. Multicast messages are handled in MulticastMessageMethod, which fills the
 * discovered-device list that invitations are sent from. On closing, the port, server name and
 * multicast address and port fields are written back to SCDesigner.Settings.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using SharedLibrary.Helper;

namespace scdesigner
{
    public class SCTouchControlManager : Form
    {
        /// <summary>
        /// Signature of MulticastMessageMethod; the constructor binds an instance of this delegate
        /// to that method and stores it in MulticastMessageDelegate.
        /// </summary>
        public delegate void ProcessMulticastMessage(SCNetworkMessage val);

        /// <summary>
        /// Its StartListening runs on NetworkServerThread, created in ServerStart, and its Stop is
        /// called from ServerStop before that thread is aborted.
        /// </summary>
        public SCNetworkServer NetworkServer = new SCNetworkServer();
        /// <summary>
        /// Static, so every instance shares it; server_name_TextChanged copies the text box into it
        /// on every edit. MulticastDisconnect sends it as the body of the Quit message, and
        /// MulticastMessageMethod compares it with body[0] of each incoming message to recognise
        /// messages aimed at this server.
        /// </summary>
        public static string ServerName;
        /// <summary>
        /// Cache for ServerIP: null means the host addresses must be looked up again;
        /// SCTouchControlManager_Load sets it back to null each time the form loads.
        /// </summary>
        private static string innerIP = null;
        /// <summary>
        /// Name of the last project started with button_exec_Click, kept only so the log entry can
        /// name it after RunProject has been called.
        /// </summary>
        private string Project2Run = "";
        // Update Stuff
        private string UpdateFile = null;
        /// <summary>
        /// Created in SCLanConnect and set back to null in SCLanDisconnect; UpdateSCLanModuleList
        /// treats null as "clear the module list".
        /// </summary>
        public SCLanApi SCLan = null;
        /// <summary>
        /// True only between a successful SCLan.Start and the next SCLanDisconnect; timer_Tick
        /// refreshes the module list only while it is set.
        /// </summary>
        private bool SCLanConnected = false;
        public SCDesigner parent = null;
        private Button button_ok;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private System.Windows.Forms.Timer timer;
        public SCMulticast Multicast;
        private Thread MulticastThread;
        public Thread NetworkServerThread;
        /// <summary>
        /// Backing field of ActiveTouchControl; assign through the property so that the main
        /// window's server buttons get updated too.
        /// </summary>
        private SCTouchControl innerActiveTouchControl;
        private ListView touchcontrol_pool;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader5;
        private GroupBox groupBox2;
        private Label label_status;
        private Button button_server_stop;
        private Button button_server_start;
        public TextBox server_port;
        private Label label1;
        private Button button_sendproject;
        private TabPage tp_touchcontrol;
        private Button button_admin;
        private Button button_exec;
        private ListView project_pool;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private Button button_refresh_projects;
        private TabPage tp_log;
        public ListView log;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        /// <summary>
        /// Text that SetStatus puts on the status label and passes to the main window; callers
        /// assign it first and then call SetStatus, as button_sendproject_Click does.
        /// </summary>
        public string innerStatus;
        private Button button_end;
        private System.Windows.Forms.Timer status_send_timer;
        private Button button_disconnect_device;
        private Label label2;
        public ProgressBar progress_project_transfer;
        private Label label_error_message;
        private IContainer components;
        /// <summary>
        /// Value that SetProgress puts into progress_project_transfer and passes to the main
        /// window; it must lie within the progress bar's range when SetProgress runs.
        /// </summary>
        public int innerProgress;
        private TabControl tc_touch_control;
        public TabPage tp_tc_projects;
        private TabPage tp_tc_license;
        private TextBox device_id;
        private Label label3;
        private Button button_copy_unlock_code;
        private TextBox unlock_key;
        private Label label4;
        private Label license_type;
        private TabPage tp_multicast;
        public ListView multicast_devices;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private Button button_invite_device;
        private GroupBox groupBox1;
        private Button button_multicast_disconnect;
        private Button button_multicast_connect;
        public TextBox multicast_port;
        private Label label6;
        private Label label7;
        public TextBox multicast_ip;
        public TextBox server_name;
        private Label label8;
        private System.Windows.Forms.Timer multicast_check_timer;
        private TabPage tp_tc_update;
        private Button button_update;
        private OpenFileDialog DialogOpen;
        private Button button_delete;
        public CheckBox check_send_time;
        private Label label9;
        private System.Windows.Forms.Timer ResetStatusLabel;
        private Label label10;
        /// <summary>
        /// Static log shared by every instance; it is read and written only through LogItems, which
        /// caps its length, and timer_Tick copies it into the log list view.
        /// </summary>
        private static ListViewItem[] innerLogItems = new ListViewItem[0];
        private ListView available_update_files;
        private ColumnHeader columnHeader13;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader17;
        private ColumnHeader columnHeader18;
        private ColumnHeader columnHeader19;
        private LinkLabel linkLabel1;
        private CheckBox check_launch_on_startup;
        /// <summary>
        /// Module table shown on the SC LAN tab; within this class it is only reset to empty by
        /// SCLanDisconnect, and UpdateSCLanModuleList builds its rows from whatever it holds.
        /// </summary>
        public SCLanModuleStruct[] Modules = new SCLanModuleStruct[0];
        private TabPage tp_tc_files;
        private ListView available_files_on_device;
        private ColumnHeader columnHeader20;
        private Button button_download_file;
        private ColumnHeader columnHeader22;
        private Button button_save_settings;
        private Button button_reset;
        private Label label11;
        public ImageList icons16;
        private TabPage tp_sclan;
        public ListView sclan_devices;
        private ColumnHeader columnHeader15;
        private ColumnHeader columnHeader16;
        private ColumnHeader columnHeader21;
        private Button button_sc_lan_mode;
        private GroupBox groupBox3;
        public TextBox sclan_address_base;
        private Button button_sc_lan_stop;
        private Button button_sc_lan_start;
        private Label license_type_jukebox;
        private TextBox unlock_key_jukebox;
        private Label label5;
        private Button button_refresh_sclan_view;
        private ColumnHeader columnHeader23;
        private ColumnHeader columnHeader24;
        private Button button_sc_lan_ip;
        private ContextMenuStrip ContextMenuSCLAN;
        private ToolStripMenuItem cmi_mode;
        private ToolStripMenuItem cmi_ip;
        private Button button_sclan_firmware;
        private ToolStripMenuItem cmi_firmware;
        private Button button_sclan_mode2;
        private Button button_doMultipleSoftwareUpdate;

        /// <summary>
        /// Keeps the owning designer for ProjectZIPXML calls, builds the controls and then removes
        /// the device tab, so that tab appears only after AdminTouchControl puts it back. The
        /// delegate is created here so it exists before any multicast connection is opened.
        /// </summary>
        public SCTouchControlManager(SCDesigner parent)
        {
            this.parent = parent;
            InitializeComponent();
            this.tabControl1.TabPages.Remove(this.tp_touchcontrol);
            this.MulticastMessageDelegate = new ProcessMulticastMessage(MulticastMessageMethod);
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the timers, the icon list and
        /// the context menu, before the base Form disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ListViewItem[] tc_collection = new ListViewItem[0];

        
        /// <summary>
        /// Designer-built layout and event wiring. Notable links: double-clicking an update or a
        /// device file runs the same handler as its button; the SC LAN mode button and the cmi_mode
        /// menu item share button_sc_lan_connect_Click; the refresh button on the SC LAN tab runs
        /// button1_Click. The timers tick every 2 s (timer), 5 s (status_send_timer), 2 s
        /// (multicast_check_timer) and 20 s (ResetStatusLabel); none of them is started here.
        /// </summary>
        private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCTouchControlManager));
            this.button_ok = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.touchcontrol_pool = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.icons16 = new System.Windows.Forms.ImageList(this.components);
            this.button_admin = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.server_name = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label_status = new System.Windows.Forms.Label();
            this.button_server_stop = new System.Windows.Forms.Button();
            this.button_server_start = new System.Windows.Forms.Button();
            this.server_port = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tp_multicast = new System.Windows.Forms.TabPage();
            this.button_doMultipleSoftwareUpdate = new System.Windows.Forms.Button();
            this.check_send_time = new System.Windows.Forms.CheckBox();
            this.multicast_devices = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.button_invite_device = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.multicast_ip = new System.Windows.Forms.TextBox();
            this.button_multicast_disconnect = new System.Windows.Forms.Button();
            this.button_multicast_connect = new System.Windows.Forms.Button();
            this.multicast_port = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tp_sclan = new System.Windows.Forms.TabPage();
            this.button_sclan_mode2 = new System.Windows.Forms.Button();
            this.button_sclan_firmware = new System.Windows.Forms.Button();
            this.button_sc_lan_ip = new System.Windows.Forms.Button();
            this.button_refresh_sclan_view = new System.Windows.Forms.Button();
            this.sclan_devices = new System.Windows.Forms.ListView();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.ContextMenuSCLAN = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmi_mode = new System.Windows.Forms.ToolStripMenuItem();
            this.cmi_ip = new System.Windows.Forms.ToolStripMenuItem();
            this.cmi_firmware = new System.Windows.Forms.ToolStripMenuItem();
            this.button_sc_lan_mode = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.sclan_address_base = new System.Windows.Forms.TextBox();
            this.button_sc_lan_stop = new System.Windows.Forms.Button();
            this.button_sc_lan_start = new System.Windows.Forms.Button();
            this.tp_touchcontrol = new System.Windows.Forms.TabPage();
            this.button_reset = new System.Windows.Forms.Button();
            this.button_save_settings = new System.Windows.Forms.Button();
            this.tc_touch_control = new System.Windows.Forms.TabControl();
            this.tp_tc_projects = new System.Windows.Forms.TabPage();
            this.check_launch_on_startup = new System.Windows.Forms.CheckBox();
            this.button_delete = new System.Windows.Forms.Button();
            this.project_pool = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.button_sendproject = new System.Windows.Forms.Button();
            this.button_exec = new System.Windows.Forms.Button();
            this.tp_tc_license = new System.Windows.Forms.TabPage();
            this.license_type_jukebox = new System.Windows.Forms.Label();
            this.unlock_key_jukebox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.license_type = new System.Windows.Forms.Label();
            this.button_copy_unlock_code = new System.Windows.Forms.Button();
            this.unlock_key = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.device_id = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tp_tc_update = new System.Windows.Forms.TabPage();
            this.available_update_files = new System.Windows.Forms.ListView();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.button_update = new System.Windows.Forms.Button();
            this.tp_tc_files = new System.Windows.Forms.TabPage();
            this.button_download_file = new System.Windows.Forms.Button();
            this.available_files_on_device = new System.Windows.Forms.ListView();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.button_refresh_projects = new System.Windows.Forms.Button();
            this.button_disconnect_device = new System.Windows.Forms.Button();
            this.button_end = new System.Windows.Forms.Button();
            this.tp_log = new System.Windows.Forms.TabPage();
            this.log = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.progress_project_transfer = new System.Windows.Forms.ProgressBar();
            this.label11 = new System.Windows.Forms.Label();
            this.label_error_message = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.status_send_timer = new System.Windows.Forms.Timer(this.components);
            this.multicast_check_timer = new System.Windows.Forms.Timer(this.components);
            this.DialogOpen = new System.Windows.Forms.OpenFileDialog();
            this.ResetStatusLabel = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tp_multicast.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tp_sclan.SuspendLayout();
            this.ContextMenuSCLAN.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tp_touchcontrol.SuspendLayout();
            this.tc_touch_control.SuspendLayout();
            this.tp_tc_projects.SuspendLayout();
            this.tp_tc_license.SuspendLayout();
            this.tp_tc_update.SuspendLayout();
            this.tp_tc_files.SuspendLayout();
            this.tp_log.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            this.button_ok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.button_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.button_ok, "button_ok");
            this.button_ok.Name = "button_ok";
            this.button_ok.UseVisualStyleBackColor = false;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tp_multicast);
            this.tabControl1.Controls.Add(this.tp_sclan);
            this.tabControl1.Controls.Add(this.tp_touchcontrol);
            this.tabControl1.Controls.Add(this.tp_log);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.ImageList = this.icons16;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.touchcontrol_pool);
            this.tabPage1.Controls.Add(this.button_admin);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.label2);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // touchcontrol_pool
            // 
            this.touchcontrol_pool.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader5,
            this.columnHeader10});
            this.touchcontrol_pool.FullRowSelect = true;
            this.touchcontrol_pool.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.touchcontrol_pool.HideSelection = false;
            resources.ApplyResources(this.touchcontrol_pool, "touchcontrol_pool");
            this.touchcontrol_pool.MultiSelect = false;
            this.touchcontrol_pool.Name = "touchcontrol_pool";
            this.touchcontrol_pool.SmallImageList = this.icons16;
            this.touchcontrol_pool.UseCompatibleStateImageBehavior = false;
            this.touchcontrol_pool.View = System.Windows.Forms.View.Details;
            this.touchcontrol_pool.SelectedIndexChanged += new System.EventHandler(this.touchcontrol_pool_SelectedIndexChanged);
            this.touchcontrol_pool.DoubleClick += new System.EventHandler(this.touchcontrol_pool_DoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(this.columnHeader10, "columnHeader10");
            // 
            // icons16
            // 
            this.icons16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("icons16.ImageStream")));
            this.icons16.TransparentColor = System.Drawing.Color.Magenta;
            this.icons16.Images.SetKeyName(0, "");
            this.icons16.Images.SetKeyName(1, "");
            this.icons16.Images.SetKeyName(2, "");
            this.icons16.Images.SetKeyName(3, "");
            this.icons16.Images.SetKeyName(4, "");
            this.icons16.Images.SetKeyName(5, "");
            this.icons16.Images.SetKeyName(6, "");
            this.icons16.Images.SetKeyName(7, "");
            this.icons16.Images.SetKeyName(8, "");
            this.icons16.Images.SetKeyName(9, "");
            this.icons16.Images.SetKeyName(10, "");
            this.icons16.Images.SetKeyName(11, "");
            this.icons16.Images.SetKeyName(12, "");
            this.icons16.Images.SetKeyName(13, "");
            this.icons16.Images.SetKeyName(14, "");
            this.icons16.Images.SetKeyName(15, "");
            this.icons16.Images.SetKeyName(16, "");
            this.icons16.Images.SetKeyName(17, "");
            this.icons16.Images.SetKeyName(18, "");
            this.icons16.Images.SetKeyName(19, "");
            this.icons16.Images.SetKeyName(20, "");
            this.icons16.Images.SetKeyName(21, "");
            this.icons16.Images.SetKeyName(22, "");
            this.icons16.Images.SetKeyName(23, "");
            this.icons16.Images.SetKeyName(24, "");
            this.icons16.Images.SetKeyName(25, "");
            this.icons16.Images.SetKeyName(26, "");
            this.icons16.Images.SetKeyName(27, "");
            this.icons16.Images.SetKeyName(28, "");
            this.icons16.Images.SetKeyName(29, "");
            this.icons16.Images.SetKeyName(30, "");
            this.icons16.Images.SetKeyName(31, "");
            this.icons16.Images.SetKeyName(32, "");
            this.icons16.Images.SetKeyName(33, "");
            this.icons16.Images.SetKeyName(34, "");
            this.icons16.Images.SetKeyName(35, "");
            this.icons16.Images.SetKeyName(36, "");
            this.icons16.Images.SetKeyName(37, "");
            this.icons16.Images.SetKeyName(38, "");
            this.icons16.Images.SetKeyName(39, "");
            this.icons16.Images.SetKeyName(40, "");
            this.icons16.Images.SetKeyName(41, "");
            this.icons16.Images.SetKeyName(42, "");
            this.icons16.Images.SetKeyName(43, "");
            this.icons16.Images.SetKeyName(44, "");
            this.icons16.Images.SetKeyName(45, "");
            this.icons16.Images.SetKeyName(46, "");
            this.icons16.Images.SetKeyName(47, "");
            this.icons16.Images.SetKeyName(48, "");
            this.icons16.Images.SetKeyName(49, "");
            this.icons16.Images.SetKeyName(50, "");
            this.icons16.Images.SetKeyName(51, "");
            this.icons16.Images.SetKeyName(52, "");
            this.icons16.Images.SetKeyName(53, "list.bmp");
            this.icons16.Images.SetKeyName(54, "");
            this.icons16.Images.SetKeyName(55, "");
            this.icons16.Images.SetKeyName(56, "");
            this.icons16.Images.SetKeyName(57, "");
            this.icons16.Images.SetKeyName(58, "");
            this.icons16.Images.SetKeyName(59, "");
            this.icons16.Images.SetKeyName(60, "");
            this.icons16.Images.SetKeyName(61, "");
            this.icons16.Images.SetKeyName(62, "");
            this.icons16.Images.SetKeyName(63, "");
            this.icons16.Images.SetKeyName(64, "");
            this.icons16.Images.SetKeyName(65, "");
            this.icons16.Images.SetKeyName(66, "");
            this.icons16.Images.SetKeyName(67, "");
            this.icons16.Images.SetKeyName(68, "");
            this.icons16.Images.SetKeyName(69, "");
            this.icons16.Images.SetKeyName(70, "");
            this.icons16.Images.SetKeyName(71, "");
            this.icons16.Images.SetKeyName(72, "");
            this.icons16.Images.SetKeyName(73, "");
            this.icons16.Images.SetKeyName(74, "");
            this.icons16.Images.SetKeyName(75, "");
            this.icons16.Images.SetKeyName(76, "");
            this.icons16.Images.SetKeyName(77, "");
            this.icons16.Images.SetKeyName(78, "");
            this.icons16.Images.SetKeyName(79, "");
            this.icons16.Images.SetKeyName(80, "");
            this.icons16.Images.SetKeyName(81, "");
            this.icons16.Images.SetKeyName(82, "");
            this.icons16.Images.SetKeyName(83, "");
            this.icons16.Images.SetKeyName(84, "");
            this.icons16.Images.SetKeyName(85, "");
            this.icons16.Images.SetKeyName(86, "");
            this.icons16.Images.SetKeyName(87, "logic.bmp");
            this.icons16.Images.SetKeyName(88, "");
            this.icons16.Images.SetKeyName(89, "");
            this.icons16.Images.SetKeyName(90, "");
            this.icons16.Images.SetKeyName(91, "");
            this.icons16.Images.SetKeyName(92, "");
            this.icons16.Images.SetKeyName(93, "");
            this.icons16.Images.SetKeyName(94, "");
            this.icons16.Images.SetKeyName(95, "");
            this.icons16.Images.SetKeyName(96, "");
            this.icons16.Images.SetKeyName(97, "");
            this.icons16.Images.SetKeyName(98, "");
            this.icons16.Images.SetKeyName(99, "");
            this.icons16.Images.SetKeyName(100, "");
            this.icons16.Images.SetKeyName(101, "");
            this.icons16.Images.SetKeyName(102, "");
            this.icons16.Images.SetKeyName(103, "");
            this.icons16.Images.SetKeyName(104, "");
            this.icons16.Images.SetKeyName(105, "");
            this.icons16.Images.SetKeyName(106, "");
            this.icons16.Images.SetKeyName(107, "");
            // 
            // button_admin
            // 
            this.button_admin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_admin, "button_admin");
            this.button_admin.Name = "button_admin";
            this.button_admin.UseVisualStyleBackColor = false;
            this.button_admin.Click += new System.EventHandler(this.button_admin_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.server_name);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label_status);
            this.groupBox2.Controls.Add(this.button_server_stop);
            this.groupBox2.Controls.Add(this.button_server_start);
            this.groupBox2.Controls.Add(this.server_port);
            this.groupBox2.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // server_name
            // 
            resources.ApplyResources(this.server_name, "server_name");
            this.server_name.Name = "server_name";
            this.server_name.TextChanged += new System.EventHandler(this.server_name_TextChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label_status
            // 
            resources.ApplyResources(this.label_status, "label_status");
            this.label_status.Name = "label_status";
            // 
            // button_server_stop
            // 
            this.button_server_stop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_server_stop, "button_server_stop");
            this.button_server_stop.Name = "button_server_stop";
            this.button_server_stop.UseVisualStyleBackColor = false;
            this.button_server_stop.Click += new System.EventHandler(this.button_server_stop_Click);
            // 
            // button_server_start
            // 
            this.button_server_start.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_server_start, "button_server_start");
            this.button_server_start.Name = "button_server_start";
            this.button_server_start.UseVisualStyleBackColor = false;
            this.button_server_start.Click += new System.EventHandler(this.button_server_start_Click);
            // 
            // server_port
            // 
            resources.ApplyResources(this.server_port, "server_port");
            this.server_port.Name = "server_port";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tp_multicast
            // 
            this.tp_multicast.Controls.Add(this.button_doMultipleSoftwareUpdate);
            this.tp_multicast.Controls.Add(this.check_send_time);
            this.tp_multicast.Controls.Add(this.multicast_devices);
            this.tp_multicast.Controls.Add(this.button_invite_device);
            this.tp_multicast.Controls.Add(this.groupBox1);
            this.tp_multicast.Controls.Add(this.label7);
            resources.ApplyResources(this.tp_multicast, "tp_multicast");
            this.tp_multicast.Name = "tp_multicast";
            this.tp_multicast.UseVisualStyleBackColor = true;
            // 
            // button_doMultipleSoftwareUpdate
            // 
            this.button_doMultipleSoftwareUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_doMultipleSoftwareUpdate, "button_doMultipleSoftwareUpdate");
            this.button_doMultipleSoftwareUpdate.Name = "button_doMultipleSoftwareUpdate";
            this.button_doMultipleSoftwareUpdate.UseVisualStyleBackColor = false;
            this.button_doMultipleSoftwareUpdate.Click += new System.EventHandler(this.button_doMultipleSoftwareUpdate_Click);
            // 
            // check_send_time
            // 
            resources.ApplyResources(this.check_send_time, "check_send_time");
            this.check_send_time.Name = "check_send_time";
            this.check_send_time.UseVisualStyleBackColor = true;
            // 
            // multicast_devices
            // 
            this.multicast_devices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader11,
            this.columnHeader12});
            this.multicast_devices.FullRowSelect = true;
            this.multicast_devices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.multicast_devices.HideSelection = false;
            resources.ApplyResources(this.multicast_devices, "multicast_devices");
            this.multicast_devices.MultiSelect = false;
            this.multicast_devices.Name = "multicast_devices";
            this.multicast_devices.SmallImageList = this.icons16;
            this.multicast_devices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.multicast_devices.UseCompatibleStateImageBehavior = false;
            this.multicast_devices.View = System.Windows.Forms.View.Details;
            this.multicast_devices.SelectedIndexChanged += new System.EventHandler(this.multicast_devices_SelectedIndexChanged);
            this.multicast_devices.DoubleClick += new System.EventHandler(this.multicast_devices_DoubleClick);
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader11
            // 
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // 
            // columnHeader12
            // 
            resources.ApplyResources(this.columnHeader12, "columnHeader12");
            // 
            // button_invite_device
            // 
            this.button_invite_device.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_invite_device, "button_invite_device");
            this.button_invite_device.Name = "button_invite_device";
            this.button_invite_device.UseVisualStyleBackColor = false;
            this.button_invite_device.Click += new System.EventHandler(this.button_invite_device_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.multicast_ip);
            this.groupBox1.Controls.Add(this.button_multicast_disconnect);
            this.groupBox1.Controls.Add(this.button_multicast_connect);
            this.groupBox1.Controls.Add(this.multicast_port);
            this.groupBox1.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // multicast_ip
            // 
            resources.ApplyResources(this.multicast_ip, "multicast_ip");
            this.multicast_ip.Name = "multicast_ip";
            // 
            // button_multicast_disconnect
            // 
            this.button_multicast_disconnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_multicast_disconnect, "button_multicast_disconnect");
            this.button_multicast_disconnect.Name = "button_multicast_disconnect";
            this.button_multicast_disconnect.UseVisualStyleBackColor = false;
            this.button_multicast_disconnect.Click += new System.EventHandler(this.button_multicast_disconnect_Click);
            // 
            // button_multicast_connect
            // 
            this.button_multicast_connect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_multicast_connect, "button_multicast_connect");
            this.button_multicast_connect.Name = "button_multicast_connect";
            this.button_multicast_connect.UseVisualStyleBackColor = false;
            this.button_multicast_connect.Click += new System.EventHandler(this.button_multicast_connect_Click);
            // 
            // multicast_port
            // 
            resources.ApplyResources(this.multicast_port, "multicast_port");
            this.multicast_port.Name = "multicast_port";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tp_sclan
            // 
            this.tp_sclan.Controls.Add(this.button_sclan_mode2);
            this.tp_sclan.Controls.Add(this.button_sclan_firmware);
            this.tp_sclan.Controls.Add(this.button_sc_lan_ip);
            this.tp_sclan.Controls.Add(this.button_refresh_sclan_view);
            this.tp_sclan.Controls.Add(this.sclan_devices);
            this.tp_sclan.Controls.Add(this.button_sc_lan_mode);
            this.tp_sclan.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.tp_sclan, "tp_sclan");
            this.tp_sclan.Name = "tp_sclan";
            this.tp_sclan.UseVisualStyleBackColor = true;
            // 
            // button_sclan_mode2
            // 
            this.button_sclan_mode2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_sclan_mode2, "button_sclan_mode2");
            this.button_sclan_mode2.Name = "button_sclan_mode2";
            this.button_sclan_mode2.UseVisualStyleBackColor = false;
            this.button_sclan_mode2.Click += new System.EventHandler(this.button_sclan_mode2_Click);
            // 
            // button_sclan_firmware
            // 
            this.button_sclan_firmware.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_sclan_firmware, "button_sclan_firmware");
            this.button_sclan_firmware.Name = "button_sclan_firmware";
            this.button_sclan_firmware.UseVisualStyleBackColor = false;
            this.button_sclan_firmware.Click += new System.EventHandler(this.button_sclan_firmware_Click);
            // 
            // button_sc_lan_ip
            // 
            this.button_sc_lan_ip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_sc_lan_ip, "button_sc_lan_ip");
            this.button_sc_lan_ip.Name = "button_sc_lan_ip";
            this.button_sc_lan_ip.UseVisualStyleBackColor = false;
            this.button_sc_lan_ip.Click += new System.EventHandler(this.button_sc_lan_ip_Click);
            // 
            // button_refresh_sclan_view
            // 
            resources.ApplyResources(this.button_refresh_sclan_view, "button_refresh_sclan_view");
            this.button_refresh_sclan_view.Name = "button_refresh_sclan_view";
            this.button_refresh_sclan_view.UseVisualStyleBackColor = true;
            this.button_refresh_sclan_view.Click += new System.EventHandler(this.button1_Click);
            // 
            // sclan_devices
            // 
            this.sclan_devices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader15,
            this.columnHeader16,
            this.columnHeader21,
            this.columnHeader23,
            this.columnHeader24});
            this.sclan_devices.ContextMenuStrip = this.ContextMenuSCLAN;
            this.sclan_devices.FullRowSelect = true;
            this.sclan_devices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.sclan_devices.HideSelection = false;
            resources.ApplyResources(this.sclan_devices, "sclan_devices");
            this.sclan_devices.MultiSelect = false;
            this.sclan_devices.Name = "sclan_devices";
            this.sclan_devices.SmallImageList = this.icons16;
            this.sclan_devices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.sclan_devices.UseCompatibleStateImageBehavior = false;
            this.sclan_devices.View = System.Windows.Forms.View.Details;
            this.sclan_devices.SelectedIndexChanged += new System.EventHandler(this.sclan_devices_SelectedIndexChanged);
            this.sclan_devices.DoubleClick += new System.EventHandler(this.sclan_devices_DoubleClick);
            // 
            // columnHeader15
            // 
            resources.ApplyResources(this.columnHeader15, "columnHeader15");
            // 
            // columnHeader16
            // 
            resources.ApplyResources(this.columnHeader16, "columnHeader16");
            // 
            // columnHeader21
            // 
            resources.ApplyResources(this.columnHeader21, "columnHeader21");
            // 
            // columnHeader23
            // 
            resources.ApplyResources(this.columnHeader23, "columnHeader23");
            // 
            // columnHeader24
            // 
            resources.ApplyResources(this.columnHeader24, "columnHeader24");
            // 
            // ContextMenuSCLAN
            // 
            this.ContextMenuSCLAN.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmi_mode,
            this.cmi_ip,
            this.cmi_firmware});
            this.ContextMenuSCLAN.Name = "ContextMenuSCLAN";
            resources.ApplyResources(this.ContextMenuSCLAN, "ContextMenuSCLAN");
            // 
            // cmi_mode
            // 
            resources.ApplyResources(this.cmi_mode, "cmi_mode");
            this.cmi_mode.Name = "cmi_mode";
            this.cmi_mode.Click += new System.EventHandler(this.button_sc_lan_connect_Click);
            // 
            // cmi_ip
            // 
            resources.ApplyResources(this.cmi_ip, "cmi_ip");
            this.cmi_ip.Name = "cmi_ip";
            this.cmi_ip.Click += new System.EventHandler(this.button_sc_lan_ip_Click);
            // 
            // cmi_firmware
            // 
            resources.ApplyResources(this.cmi_firmware, "cmi_firmware");
            this.cmi_firmware.Name = "cmi_firmware";
            this.cmi_firmware.Click += new System.EventHandler(this.cmi_firmware_Click);
            // 
            // button_sc_lan_mode
            // 
            this.button_sc_lan_mode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_sc_lan_mode, "button_sc_lan_mode");
            this.button_sc_lan_mode.Name = "button_sc_lan_mode";
            this.button_sc_lan_mode.UseVisualStyleBackColor = false;
            this.button_sc_lan_mode.Click += new System.EventHandler(this.button_sc_lan_connect_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.sclan_address_base);
            this.groupBox3.Controls.Add(this.button_sc_lan_stop);
            this.groupBox3.Controls.Add(this.button_sc_lan_start);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // sclan_address_base
            // 
            resources.ApplyResources(this.sclan_address_base, "sclan_address_base");
            this.sclan_address_base.Name = "sclan_address_base";
            // 
            // button_sc_lan_stop
            // 
            this.button_sc_lan_stop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_sc_lan_stop, "button_sc_lan_stop");
            this.button_sc_lan_stop.Name = "button_sc_lan_stop";
            this.button_sc_lan_stop.UseVisualStyleBackColor = false;
            this.button_sc_lan_stop.Click += new System.EventHandler(this.button_sc_lan_stop_Click);
            // 
            // button_sc_lan_start
            // 
            this.button_sc_lan_start.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_sc_lan_start, "button_sc_lan_start");
            this.button_sc_lan_start.Name = "button_sc_lan_start";
            this.button_sc_lan_start.UseVisualStyleBackColor = false;
            this.button_sc_lan_start.Click += new System.EventHandler(this.button_sc_lan_start_Click);
            // 
            // tp_touchcontrol
            // 
            this.tp_touchcontrol.Controls.Add(this.button_reset);
            this.tp_touchcontrol.Controls.Add(this.button_save_settings);
            this.tp_touchcontrol.Controls.Add(this.tc_touch_control);
            this.tp_touchcontrol.Controls.Add(this.button_refresh_projects);
            this.tp_touchcontrol.Controls.Add(this.button_disconnect_device);
            this.tp_touchcontrol.Controls.Add(this.button_end);
            resources.ApplyResources(this.tp_touchcontrol, "tp_touchcontrol");
            this.tp_touchcontrol.Name = "tp_touchcontrol";
            this.tp_touchcontrol.UseVisualStyleBackColor = true;
            // 
            // button_reset
            // 
            this.button_reset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_reset, "button_reset");
            this.button_reset.Name = "button_reset";
            this.button_reset.UseVisualStyleBackColor = false;
            this.button_reset.Click += new System.EventHandler(this.button_reset_Click);
            // 
            // button_save_settings
            // 
            this.button_save_settings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_save_settings, "button_save_settings");
            this.button_save_settings.Name = "button_save_settings";
            this.button_save_settings.UseVisualStyleBackColor = false;
            this.button_save_settings.Click += new System.EventHandler(this.button_save_settings_Click);
            // 
            // tc_touch_control
            // 
            this.tc_touch_control.Controls.Add(this.tp_tc_projects);
            this.tc_touch_control.Controls.Add(this.tp_tc_license);
            this.tc_touch_control.Controls.Add(this.tp_tc_update);
            this.tc_touch_control.Controls.Add(this.tp_tc_files);
            resources.ApplyResources(this.tc_touch_control, "tc_touch_control");
            this.tc_touch_control.ImageList = this.icons16;
            this.tc_touch_control.Name = "tc_touch_control";
            this.tc_touch_control.SelectedIndex = 0;
            // 
            // tp_tc_projects
            // 
            this.tp_tc_projects.Controls.Add(this.check_launch_on_startup);
            this.tp_tc_projects.Controls.Add(this.button_delete);
            this.tp_tc_projects.Controls.Add(this.project_pool);
            this.tp_tc_projects.Controls.Add(this.button_sendproject);
            this.tp_tc_projects.Controls.Add(this.button_exec);
            resources.ApplyResources(this.tp_tc_projects, "tp_tc_projects");
            this.tp_tc_projects.Name = "tp_tc_projects";
            this.tp_tc_projects.UseVisualStyleBackColor = true;
            // 
            // check_launch_on_startup
            // 
            resources.ApplyResources(this.check_launch_on_startup, "check_launch_on_startup");
            this.check_launch_on_startup.Name = "check_launch_on_startup";
            this.check_launch_on_startup.UseVisualStyleBackColor = true;
            this.check_launch_on_startup.Click += new System.EventHandler(this.check_launch_on_startup_Click);
            // 
            // button_delete
            // 
            this.button_delete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_delete, "button_delete");
            this.button_delete.Name = "button_delete";
            this.button_delete.UseVisualStyleBackColor = false;
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // project_pool
            // 
            this.project_pool.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7});
            this.project_pool.FullRowSelect = true;
            this.project_pool.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.project_pool.HideSelection = false;
            resources.ApplyResources(this.project_pool, "project_pool");
            this.project_pool.MultiSelect = false;
            this.project_pool.Name = "project_pool";
            this.project_pool.SmallImageList = this.icons16;
            this.project_pool.UseCompatibleStateImageBehavior = false;
            this.project_pool.View = System.Windows.Forms.View.Details;
            this.project_pool.SelectedIndexChanged += new System.EventHandler(this.project_pool_SelectedIndexChanged);
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // button_sendproject
            // 
            this.button_sendproject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_sendproject, "button_sendproject");
            this.button_sendproject.Name = "button_sendproject";
            this.button_sendproject.UseVisualStyleBackColor = false;
            this.button_sendproject.Click += new System.EventHandler(this.button_sendproject_Click);
            // 
            // button_exec
            // 
            this.button_exec.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_exec, "button_exec");
            this.button_exec.Name = "button_exec";
            this.button_exec.UseVisualStyleBackColor = false;
            this.button_exec.Click += new System.EventHandler(this.button_exec_Click);
            // 
            // tp_tc_license
            // 
            this.tp_tc_license.Controls.Add(this.license_type_jukebox);
            this.tp_tc_license.Controls.Add(this.unlock_key_jukebox);
            this.tp_tc_license.Controls.Add(this.label5);
            this.tp_tc_license.Controls.Add(this.license_type);
            this.tp_tc_license.Controls.Add(this.button_copy_unlock_code);
            this.tp_tc_license.Controls.Add(this.unlock_key);
            this.tp_tc_license.Controls.Add(this.label4);
            this.tp_tc_license.Controls.Add(this.device_id);
            this.tp_tc_license.Controls.Add(this.label3);
            resources.ApplyResources(this.tp_tc_license, "tp_tc_license");
            this.tp_tc_license.Name = "tp_tc_license";
            this.tp_tc_license.UseVisualStyleBackColor = true;
            // 
            // license_type_jukebox
            // 
            resources.ApplyResources(this.license_type_jukebox, "license_type_jukebox");
            this.license_type_jukebox.Name = "license_type_jukebox";
            // 
            // unlock_key_jukebox
            // 
            resources.ApplyResources(this.unlock_key_jukebox, "unlock_key_jukebox");
            this.unlock_key_jukebox.Name = "unlock_key_jukebox";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // license_type
            // 
            resources.ApplyResources(this.license_type, "license_type");
            this.license_type.Name = "license_type";
            // 
            // button_copy_unlock_code
            // 
            resources.ApplyResources(this.button_copy_unlock_code, "button_copy_unlock_code");
            this.button_copy_unlock_code.Name = "button_copy_unlock_code";
            this.button_copy_unlock_code.UseVisualStyleBackColor = true;
            this.button_copy_unlock_code.Click += new System.EventHandler(this.button_copy_unlock_code_Click);
            // 
            // unlock_key
            // 
            resources.ApplyResources(this.unlock_key, "unlock_key");
            this.unlock_key.Name = "unlock_key";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // device_id
            // 
            resources.ApplyResources(this.device_id, "device_id");
            this.device_id.Name = "device_id";
            this.device_id.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tp_tc_update
            // 
            this.tp_tc_update.Controls.Add(this.available_update_files);
            this.tp_tc_update.Controls.Add(this.linkLabel1);
            this.tp_tc_update.Controls.Add(this.label10);
            this.tp_tc_update.Controls.Add(this.label9);
            this.tp_tc_update.Controls.Add(this.button_update);
            resources.ApplyResources(this.tp_tc_update, "tp_tc_update");
            this.tp_tc_update.Name = "tp_tc_update";
            this.tp_tc_update.UseVisualStyleBackColor = true;
            // 
            // available_update_files
            // 
            this.available_update_files.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader13,
            this.columnHeader14,
            this.columnHeader17,
            this.columnHeader18,
            this.columnHeader19});
            this.available_update_files.FullRowSelect = true;
            this.available_update_files.HideSelection = false;
            resources.ApplyResources(this.available_update_files, "available_update_files");
            this.available_update_files.MultiSelect = false;
            this.available_update_files.Name = "available_update_files";
            this.available_update_files.SmallImageList = this.icons16;
            this.available_update_files.UseCompatibleStateImageBehavior = false;
            this.available_update_files.View = System.Windows.Forms.View.Details;
            this.available_update_files.SelectedIndexChanged += new System.EventHandler(this.available_update_files_SelectedIndexChanged);
            this.available_update_files.DoubleClick += new System.EventHandler(this.button_update_Click);
            // 
            // columnHeader13
            // 
            resources.ApplyResources(this.columnHeader13, "columnHeader13");
            // 
            // columnHeader14
            // 
            resources.ApplyResources(this.columnHeader14, "columnHeader14");
            // 
            // columnHeader17
            // 
            resources.ApplyResources(this.columnHeader17, "columnHeader17");
            // 
            // columnHeader18
            // 
            resources.ApplyResources(this.columnHeader18, "columnHeader18");
            // 
            // columnHeader19
            // 
            resources.ApplyResources(this.columnHeader19, "columnHeader19");
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // button_update
            // 
            resources.ApplyResources(this.button_update, "button_update");
            this.button_update.Name = "button_update";
            this.button_update.UseVisualStyleBackColor = true;
            this.button_update.Click += new System.EventHandler(this.button_update_Click);
            // 
            // tp_tc_files
            // 
            this.tp_tc_files.Controls.Add(this.button_download_file);
            this.tp_tc_files.Controls.Add(this.available_files_on_device);
            resources.ApplyResources(this.tp_tc_files, "tp_tc_files");
            this.tp_tc_files.Name = "tp_tc_files";
            this.tp_tc_files.UseVisualStyleBackColor = true;
            // 
            // button_download_file
            // 
            resources.ApplyResources(this.button_download_file, "button_download_file");
            this.button_download_file.Name = "button_download_file";
            this.button_download_file.UseVisualStyleBackColor = true;
            this.button_download_file.Click += new System.EventHandler(this.button_download_file_Click);
            // 
            // available_files_on_device
            // 
            this.available_files_on_device.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader20,
            this.columnHeader22});
            this.available_files_on_device.FullRowSelect = true;
            this.available_files_on_device.HideSelection = false;
            resources.ApplyResources(this.available_files_on_device, "available_files_on_device");
            this.available_files_on_device.MultiSelect = false;
            this.available_files_on_device.Name = "available_files_on_device";
            this.available_files_on_device.SmallImageList = this.icons16;
            this.available_files_on_device.UseCompatibleStateImageBehavior = false;
            this.available_files_on_device.View = System.Windows.Forms.View.Details;
            this.available_files_on_device.SelectedIndexChanged += new System.EventHandler(this.available_files_on_device_SelectedIndexChanged);
            this.available_files_on_device.DoubleClick += new System.EventHandler(this.button_download_file_Click);
            // 
            // columnHeader20
            // 
            resources.ApplyResources(this.columnHeader20, "columnHeader20");
            // 
            // columnHeader22
            // 
            resources.ApplyResources(this.columnHeader22, "columnHeader22");
            // 
            // button_refresh_projects
            // 
            this.button_refresh_projects.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_refresh_projects, "button_refresh_projects");
            this.button_refresh_projects.Name = "button_refresh_projects";
            this.button_refresh_projects.UseVisualStyleBackColor = false;
            this.button_refresh_projects.Click += new System.EventHandler(this.button_refresh_projects_Click);
            // 
            // button_disconnect_device
            // 
            this.button_disconnect_device.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_disconnect_device, "button_disconnect_device");
            this.button_disconnect_device.Name = "button_disconnect_device";
            this.button_disconnect_device.UseVisualStyleBackColor = false;
            this.button_disconnect_device.Click += new System.EventHandler(this.button_disconnect_device_Click);
            // 
            // button_end
            // 
            this.button_end.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            resources.ApplyResources(this.button_end, "button_end");
            this.button_end.Name = "button_end";
            this.button_end.UseVisualStyleBackColor = false;
            this.button_end.Click += new System.EventHandler(this.button_end_Click);
            // 
            // tp_log
            // 
            this.tp_log.Controls.Add(this.log);
            resources.ApplyResources(this.tp_log, "tp_log");
            this.tp_log.Name = "tp_log";
            this.tp_log.UseVisualStyleBackColor = true;
            // 
            // log
            // 
            this.log.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader9});
            resources.ApplyResources(this.log, "log");
            this.log.FullRowSelect = true;
            this.log.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.log.MultiSelect = false;
            this.log.Name = "log";
            this.log.SmallImageList = this.icons16;
            this.log.UseCompatibleStateImageBehavior = false;
            this.log.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // progress_project_transfer
            // 
            resources.ApplyResources(this.progress_project_transfer, "progress_project_transfer");
            this.progress_project_transfer.Name = "progress_project_transfer";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label_error_message
            // 
            resources.ApplyResources(this.label_error_message, "label_error_message");
            this.label_error_message.Name = "label_error_message";
            this.label_error_message.TextChanged += new System.EventHandler(this.label_error_message_TextChanged);
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // timer
            // 
            this.timer.Interval = 2000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // status_send_timer
            // 
            this.status_send_timer.Interval = 5000;
            this.status_send_timer.Tick += new System.EventHandler(this.status_send_timer_Tick);
            // 
            // multicast_check_timer
            // 
            this.multicast_check_timer.Interval = 2000;
            this.multicast_check_timer.Tick += new System.EventHandler(this.multicast_check_timer_Tick);
            // 
            // ResetStatusLabel
            // 
            this.ResetStatusLabel.Interval = 20000;
            this.ResetStatusLabel.Tick += new System.EventHandler(this.ResetStatusLabel_Tick);
            // 
            // SCTouchControlManager
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.progress_project_transfer);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.label_error_message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SCTouchControlManager";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SCTouchControlManager_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SCTouchControlManager_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tp_multicast.ResumeLayout(false);
            this.tp_multicast.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tp_sclan.ResumeLayout(false);
            this.ContextMenuSCLAN.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tp_touchcontrol.ResumeLayout(false);
            this.tc_touch_control.ResumeLayout(false);
            this.tp_tc_projects.ResumeLayout(false);
            this.tp_tc_projects.PerformLayout();
            this.tp_tc_license.ResumeLayout(false);
            this.tp_tc_license.PerformLayout();
            this.tp_tc_update.ResumeLayout(false);
            this.tp_tc_update.PerformLayout();
            this.tp_tc_files.ResumeLayout(false);
            this.tp_log.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Setting DialogResult closes the dialog when it was opened modally; the designer also
        /// gives the button DialogResult.OK.
        /// </summary>
        private void button_ok_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
		}

        /// <summary>
        /// Static accessor for the shared log. The setter drops only the first, oldest entry when
        /// the new array is longer than MaxNetworkLogEntries, so the cap holds only while callers
        /// add one entry per set, as every caller here does via SCDesigner.add.
        /// </summary>
        public static ListViewItem[] LogItems
        {
            get{
                return innerLogItems;
            }
            set{
                innerLogItems = value;
                // Example with a limit of 100: the 101st add gives a length of 101, the first item
                // is removed and the length goes back to 100.
                if (innerLogItems.Length > SCDesigner.Settings.MaxNetworkLogEntries){
                    innerLogItems = SCDesigner.remove(innerLogItems,innerLogItems[0]);
                }
            }
        }

        /// <summary>
        /// Starts both polling timers, sets the static server port and runs
        /// NetworkServer.StartListening on a new lowest-priority thread, then swaps the enabled
        /// state of the start and stop buttons.
        /// </summary>
        public void ServerStart(){
			timer.Start();
            status_send_timer.Start();
            // int.Parse runs before the thread is created, so text in server_port that isn't a
            // number throws here and no listening thread is started.
            SCNetworkServer.Port = int.Parse(server_port.Text);
            this.NetworkServerThread = new Thread(new ThreadStart(NetworkServer.StartListening));
            this.NetworkServerThread.Priority = System.Threading.ThreadPriority.Lowest;
            // The new thread takes this thread's UI culture, so resource strings looked up on it
            // match the language of the dialog.
            this.NetworkServerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            this.NetworkServerThread.Start();
            button_server_start.Enabled = false;
			button_server_stop.Enabled = true;
		}

		public void button_server_start_Click(object sender, System.EventArgs e){
            ServerStart();
		}

		public void button_server_stop_Click(object sender, System.EventArgs e){
            ServerStop();
		}

		/// <summary>
		/// Stops the polling timers, sends Quit to every connection whose handler passes Test(),
		/// stops the server and aborts its thread, then empties both the device array and the pool
		/// view and hides the device tab.
		/// </summary>
		public void ServerStop(){
			timer.Stop();
            status_send_timer.Stop();
            label_status.Text = SCDesigner.RM.GetString("DISCONNECTED");
            SCNetworkMessage msg = new SCNetworkMessage(new string[]{}, NetworkMessageFlag.Quit);
            // Runs before TouchControls is replaced by an empty array further down, so every
            // device known at this point is offered the Quit message.
            for (int i = 0; i <= SCDesigner.TouchControls.Length - 1; i++){
                if (SCDesigner.TouchControls[i].Handler.Test()){
                    // Blocking is turned off before each send, on the handler that the Quit
                    // message then goes out on.
                    SCDesigner.TouchControls[i].Handler.Blocking = false;
                    SCDesigner.TouchControls[i].Send(msg);
                }
            }
            msg = null;
			NetworkServer.Stop();
			// Only NetworkServer.Stop runs first; this abort assumes ServerStart has created
			// NetworkServerThread.
			NetworkServerThread.Abort();
			button_server_start.Enabled = true;
			button_server_stop.Enabled = false;
            SCDesigner.TouchControls = new SCTouchControl[0];
            touchcontrol_pool.Items.Clear();
            this.tabControl1.TabPages.Remove(this.tp_touchcontrol);
            // Invoke runs the update on the main window's thread; three false flags are the same
            // state the ActiveTouchControl setter sends when no device is active.
            SCDesigner.App.Invoke(SCDesigner.App.UpdateNetworkServerControlButtonsDelegate, new Object[]{false,false,false});
        }

        /// <summary>
        /// Runs every 2 seconds while the server is up. It adds live devices to the pool view and
        /// logs and drops dead ones, then sets the device tab's controls from the active device's
        /// status, syncs its license keys, reloads its projects when it is marked invalidated,
        /// redraws the log view when it has changed and refreshes SC LAN modules.
        /// </summary>
        private void timer_Tick(object sender, System.EventArgs e){
			label_status.Text = SCNetworkServer.StatusText;
			for (int i = 0; i < SCDesigner.TouchControls.Length; i++){
				if (SCDesigner.TouchControls[i].Handler.Alive){
					// Each device object is itself the list item, so Contains compares references
					// and a device already in the view is not added twice.
					if (!touchcontrol_pool.Items.Contains((ListViewItem)SCDesigner.TouchControls[i])){
						touchcontrol_pool.Items.Add((ListViewItem)SCDesigner.TouchControls[i]);
					}
				}else {
					LogItems = SCDesigner.add(LogItems,new ListViewItem(new string[]{DateTime.Now.ToLongTimeString(),"Disconnected: " + SCDesigner.TouchControls[i].IP},23));
					touchcontrol_pool.Items.Remove((ListViewItem)SCDesigner.TouchControls[i]);
                    SCDesigner.TouchControls = SCDesigner.remove(SCDesigner.TouchControls,SCDesigner.TouchControls[i]);
					// remove returns a shorter array, so the index steps back to look at the entry
					// that moved into this slot. Example: with 3 devices and index 1 dead, the
					// array becomes 2 long, i goes to 0, the loop brings it to 1 and the former
					// third device is checked next.
					i--;
				}
			}
            if (ActiveTouchControl != null){
                if (ActiveTouchControl.Handler.Alive){
                    String name = ActiveTouchControl.Name.ToLower();
                    // Devices whose name contains "ipod" or "iphone" skip the status-driven button
                    // states and the license sync; the else branch only enables the projects page
                    // for them.
                    if (!name.Contains("ipod") && !name.Contains("iphone")){
                        // Ready enables project, update and file work and disables End; Execute
                        // allows only End, Reset and Refresh; Progress and every other status
                        // disable all of these. The three flags sent to the main window change
                        // along with it.
                        switch(ActiveTouchControl.Status){
                            case TouchControlStatus.Ready:
                                this.tp_tc_projects.Enabled = true;
                                this.tp_tc_update.Enabled = true;
                                button_end.Enabled = false;
                                button_reset.Enabled = true;
                                button_refresh_projects.Enabled = true;
                                button_save_settings.Enabled = true;
                                tp_tc_files.Enabled = true;
                                SCDesigner.App.Invoke(SCDesigner.App.UpdateNetworkServerControlButtonsDelegate, new Object[]{true,true,false});
                                break;
                            case TouchControlStatus.Execute:
                                this.tp_tc_projects.Enabled = false;
                                this.tp_tc_update.Enabled = false;
                                button_end.Enabled = true;
                                button_reset.Enabled = true;
                                button_save_settings.Enabled = false;
                                tp_tc_files.Enabled = false;
                                button_refresh_projects.Enabled = true;
                                SCDesigner.App.Invoke(SCDesigner.App.UpdateNetworkServerControlButtonsDelegate, new Object[]{false,false,true});
                                break;
                            case TouchControlStatus.Progress:
                                this.tp_tc_projects.Enabled = false;
                                this.tp_tc_update.Enabled = false;
                                button_end.Enabled = false;
                                button_reset.Enabled = false;
                                button_save_settings.Enabled = false;
                                tp_tc_files.Enabled = false;
                                button_refresh_projects.Enabled = false;
                                SCDesigner.App.Invoke(SCDesigner.App.UpdateNetworkServerControlButtonsDelegate, new Object[]{false,false,false});
                                break;
                            default:
                                this.tp_tc_projects.Enabled = false;
                                this.tp_tc_update.Enabled = false;
                                button_end.Enabled = false;
                                button_reset.Enabled = false;
                                button_save_settings.Enabled = false;
                                tp_tc_files.Enabled = false;
                                button_refresh_projects.Enabled = false;
                                SCDesigner.App.Invoke(SCDesigner.App.UpdateNetworkServerControlButtonsDelegate, new Object[]{false,false,false});
                                break;
                        }
                        // device_id is filled only while it is empty, so the value
                        // AdminTouchControl set is not overwritten on every tick.
                        if (device_id.Text.Length == 0){
                            device_id.Text = ActiveTouchControl.DeviceID;
                        }
                        // The box takes the device's key only when both are non-empty, they differ
                        // and the box has no focus, so a key the user is typing isn't replaced
                        // while they type; an empty box is never filled here.
                        if (unlock_key.Text != null && unlock_key.Text != "" && ActiveTouchControl.UnlockKey != null && ActiveTouchControl.UnlockKey != "" && !ActiveTouchControl.UnlockKey.Equals(unlock_key.Text) && !unlock_key.Focused){
                            unlock_key.Text = ActiveTouchControl.UnlockKey;
                        }
                        if (unlock_key_jukebox.Text != null && unlock_key_jukebox.Text != "" && ActiveTouchControl.UnlockKeyJukebox != null && ActiveTouchControl.UnlockKeyJukebox != "" && !ActiveTouchControl.UnlockKeyJukebox.Equals(unlock_key_jukebox.Text) && !unlock_key_jukebox.Focused) {
                            unlock_key_jukebox.Text = ActiveTouchControl.UnlockKeyJukebox;
                        }
                    }else{
                        this.tp_tc_projects.Enabled = true;
                    }
                    tp_touchcontrol.Text = ActiveTouchControl.Name;
                    // Invalidated is cleared only after RefreshClientProjects has reloaded the
                    // list, so each invalidation causes one reload.
                    if (ActiveTouchControl.Invalidated){
                        RefreshClientProjects();
                        ActiveTouchControl.Invalidated = false;
                    }
                }else{
                    // The active device has dropped: the main window's three server buttons are
                    // disabled and the device tab is hidden, but ActiveTouchControl keeps pointing
                    // at the dead device.
                    SCDesigner.App.Invoke(SCDesigner.App.UpdateNetworkServerControlButtonsDelegate, new Object[]{false, false, false});
                    tabControl1.TabPages.Remove(tp_touchcontrol);
                    this.tp_tc_projects.Enabled = false;
                    this.tp_tc_update.Enabled = false;
                }
            }                
            // The view is rebuilt when the counts differ or when the newest entry is not in it;
            // the second test catches a full log where trimming and adding keep the count equal,
            // e.g. 100 items before and after one add.
            if (log.Items.Count != LogItems.Length || (LogItems.Length > 0 && !log.Items.Contains(LogItems[LogItems.Length - 1]))){
				log.Items.Clear();
				log.Items.AddRange(LogItems);
				LogItems[LogItems.Length - 1].Selected = true;
				LogItems[LogItems.Length - 1].EnsureVisible();
			}
            // Running the module refresh on this timer means a new BoxNames value from SCLan
            // reaches the view within about 2 seconds.
            if (SCLanConnected){
                UpdateSCLanModuleList();
            }
		}

        /// <summary>
        /// Decides which license the unlock key gives by comparing the key, parsed as a long, with
        /// each license model's Key for the shown device ID, in the order Lite, Advanced, Pro,
        /// Premium, LiteDS; the first match wins. The jukebox key is checked on its own against the
        /// jukebox model. The result goes to the labels and to the active device's LicenseName, and
        /// a key that doesn't match is cleared from its box.
        /// </summary>
        private void CheckUnlockCode(){
            SCLicenseModel selected_license_jukebox = null;
            SCLicenseModel selected_license = null;
            try{
                // unlock_key.Text is parsed again for each comparison; text that is empty, not a
                // number or outside the long range throws here and the catch below ends the
                // search.
                if (long.Parse(unlock_key.Text) == new SCLicenseModelLite().Key(this.device_id.Text)){
                    selected_license = new SCLicenseModelLite();
                }else if (long.Parse(unlock_key.Text) == new SCLicenseModelAdvanced().Key(this.device_id.Text)){
                    selected_license = new SCLicenseModelAdvanced();
                } else if (long.Parse(unlock_key.Text) == new SCLicenseModelPro().Key(this.device_id.Text)){
                    selected_license = new SCLicenseModelPro();
                } else if (long.Parse(unlock_key.Text) == new SCLicenseModelPremium().Key(this.device_id.Text)){
                    selected_license = new SCLicenseModelPremium();
                } else if (long.Parse(unlock_key.Text) == new SCLicenseModelLiteDS().Key(this.device_id.Text)){
                    selected_license = new SCLicenseModelLiteDS();
                }
            }catch(Exception){
                selected_license = null;
            }
            // Separate try so that a bad jukebox key doesn't affect the main license found above.
            try{
                if (long.Parse(unlock_key_jukebox.Text) == new SCLicenseModelJukebox().Key(this.device_id.Text)){
                    selected_license_jukebox = new SCLicenseModelJukebox();                    
                }
            }catch (Exception){
                selected_license_jukebox = null;
            }

            // When no model matched, the device is marked "Demo" and the key box is emptied;
            // SaveUnlockCode depends on that empty box to reject the key.
            if (selected_license != null){
                if (ActiveTouchControl != null){
                    ActiveTouchControl.LicenseName = selected_license.Name;
                }
                license_type.Text = SCDesigner.RM.GetString("LICENSE") + ": " + selected_license.Name;
            }else{
                if (ActiveTouchControl != null){
                    ActiveTouchControl.LicenseName = "Demo";
                }
                license_type.Text = SCDesigner.RM.GetString("UNLICENSED") + " Version";
                unlock_key.Text = "";
            }
            if (selected_license_jukebox != null){
                license_type_jukebox.Text = SCDesigner.RM.GetString("LICENSE") + ": " + selected_license_jukebox.Name;
            }else{
                license_type_jukebox.Text = SCDesigner.RM.GetString("UNLICENSED") + " Version";
                unlock_key_jukebox.Text = "";
            }

        }

        /// <summary>
        /// Same pruning as the first loop of timer_Tick, on a 5-second period; it touches only the
        /// pool view, the device array and the log, not the device tab.
        /// </summary>
        private void status_send_timer_Tick(object sender, System.EventArgs e){
			for (int i = 0; i < SCDesigner.TouchControls.Length; i++){
				if (SCDesigner.TouchControls[i].Handler.Alive){
					if (!touchcontrol_pool.Items.Contains((ListViewItem)SCDesigner.TouchControls[i])){
						touchcontrol_pool.Items.Add((ListViewItem)SCDesigner.TouchControls[i]);
					}
				}else {
					LogItems = SCDesigner.add(LogItems,new ListViewItem(new string[]{DateTime.Now.ToLongTimeString(),"Disconnected: " + SCDesigner.TouchControls[i].IP},23));
					touchcontrol_pool.Items.Remove((ListViewItem)SCDesigner.TouchControls[i]);
                    SCDesigner.TouchControls = SCDesigner.remove(SCDesigner.TouchControls,SCDesigner.TouchControls[i]);
					// Steps back after removal so the entry shifted into slot i is checked next;
					// see the example in timer_Tick.
					i--;
				}
			}
        }

		/// <summary>
		/// The admin button is usable only while a pool entry is selected, since AdminTouchControl
		/// needs a selection to choose a device.
		/// </summary>
		private void touchcontrol_pool_SelectedIndexChanged(object sender, System.EventArgs e){
			if (touchcontrol_pool.SelectedItems.Count > 0){
				button_admin.Enabled = true;
			}else{
				button_admin.Enabled = false;
			}
		}

        /// <summary>
        /// Sends the open designer project to the active device after
        /// SCDesigner.App.ValidateProject accepts it. The project is written into a fresh folder
        /// under PathProjectExport by ProjectZIPXML and handed to BeginProjectTransfer; the
        /// projects and update pages are disabled until timer_Tick sees the device Ready again.
        /// </summary>
        private void button_sendproject_Click(object sender, System.EventArgs e){
            if (SCDesigner.App.ValidateProject(SCDesigner.Project)){
                bool answer = false;
                
                
                if (touchcontrol_pool.SelectedItems.Count > 0){
                    bool noxmlexport = false;
                    // Concatenating with "" turns a null name into an empty string, so ToLower
                    // cannot fail on it.
                    string tcname = ("" + ActiveTouchControl.Name).ToLower();
                    // For ipod/iphone devices no overwrite question is asked and noxmlexport is
                    // set, which is passed to ProjectZIPXML as its third argument.
                    if (tcname.Contains("ipod") || tcname.Contains("iphone")){
                        answer = noxmlexport = true;
                    }else if (((SCTouchControl)ActiveTouchControl).GetAllProjectNames().IndexOf(SCDesigner.Project.Name) > -1){
                        if (MessageBox.Show(SCDesigner.RM.GetString("QUESTION_OVERWRITE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes){
                            answer = true;
                        }
                    }else{
                        answer = true;
                    }
                    if (answer){
                        innerStatus = SCDesigner.RM.GetString("PREPARING_DATA");
                        this.SetStatus(null,null);
                        label_error_message.Update();
                        SCDesigner.App.ProgressBar.Visible = true;
                        SCDesigner.App.StatusLabel.Text = this.innerStatus;
                        SCDesigner.App.Status.Update();
                        // The folder is named after the project, so each send replaces the
                        // previous export of the same project.
                        string p = SCDesigner.PathProjectExport + "\\" + SCDesigner.Project.Name;
                        try{
                            // Deletion fails when the folder doesn't exist yet, which is expected
                            // on the first send, so the error is ignored and CreateDirectory
                            // follows either way.
                            System.IO.Directory.Delete(p,true);
                        }catch (Exception){}
                        System.IO.Directory.CreateDirectory(p);
						this.tp_tc_projects.Enabled = false;
						this.tp_tc_update.Enabled = false;
                        // A false result from ProjectZIPXML shows the cache error and starts no
                        // transfer; the projects and update pages stay disabled until timer_Tick
                        // sets them again.
                        if(parent.ProjectZIPXML(p, "transfer", noxmlexport)){
                            LogItems = SCDesigner.add(LogItems, new ListViewItem(new string[] { DateTime.Now.ToLongTimeString(), "Beginn Übertragung: " + ((SCTouchControl)ActiveTouchControl).IP }, 42));
                            ((SCTouchControl)ActiveTouchControl).BeginProjectTransfer(SCDesigner.Project,p);
                        }else{
                            MessageBox.Show(SCDesigner.RM.GetString("ERROR_CACHE_PROJECT"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the selected pool entry the active device and shows its tab. Phones get only the
        /// projects page with its controls disabled; other devices get license, update and files
        /// pages and trigger requests for projects and files, fill the license boxes and list
        /// matching updates.
        /// </summary>
        public void AdminTouchControl(){
			if (touchcontrol_pool.SelectedItems.Count > 0){
                // An entry whose third column reads "Pending" is refused with a message and
                // doesn't become active.
                if (!touchcontrol_pool.SelectedItems[0].SubItems[2].Text.Equals("Pending")){
                    this.label_error_message.Text = "";
                    ActiveTouchControl = (SCTouchControl)touchcontrol_pool.SelectedItems[0];
					tp_touchcontrol.Text = ((SCTouchControl)ActiveTouchControl).Name;
					// The log tab is removed and added again after the device tab, so the log
					// stays the last tab.
					if (!tabControl1.TabPages.Contains(tp_touchcontrol)){
						tabControl1.TabPages.Remove(tp_log);
						tabControl1.TabPages.Add(tp_touchcontrol);
						tabControl1.TabPages.Add(tp_log);
					}
					tabControl1.SelectedTab = tp_touchcontrol;
                    string tcname = touchcontrol_pool.SelectedItems[0].Text.ToLower();
                    if (tcname.Contains("ipod") || tcname.Contains("iphone")){
                        // The files page serves as the marker for all three extra pages: they are
                        // removed together and added back together, so checking one is enough.
                        if (tc_touch_control.TabPages.Contains(tp_tc_files)){
                            tc_touch_control.TabPages.Remove(tp_tc_files);
                            tc_touch_control.TabPages.Remove(tp_tc_license);
                            tc_touch_control.TabPages.Remove(tp_tc_update);
                        }
                        project_pool.Enabled = button_delete.Enabled = button_exec.Enabled = check_launch_on_startup.Enabled = button_end.Enabled = button_reset.Enabled = button_refresh_projects.Enabled = button_save_settings.Enabled = false;
                    }else{
                        if (!tc_touch_control.TabPages.Contains(tp_tc_files)){
                            tc_touch_control.TabPages.Add(tp_tc_license);
                            tc_touch_control.TabPages.Add(tp_tc_update);
                            tc_touch_control.TabPages.Add(tp_tc_files);
                        }
                        project_pool.Enabled = button_delete.Enabled = button_exec.Enabled = check_launch_on_startup.Enabled = button_end.Enabled = button_reset.Enabled = button_refresh_projects.Enabled = button_save_settings.Enabled = true;
                        // Both pages stay disabled until the next timer_Tick finds the device
                        // Ready and enables them.
                        this.tp_tc_projects.Enabled = false;
                        this.tp_tc_update.Enabled = false;
                        RefreshClientProjects();
                        device_id.Text = ActiveTouchControl.DeviceID;
                        unlock_key.Text = ActiveTouchControl.UnlockKey;
                        unlock_key_jukebox.Text = ActiveTouchControl.UnlockKeyJukebox;
                        // Runs after the boxes are filled from the device, so the license labels
                        // describe this device and a key that doesn't match is cleared at once.
                        CheckUnlockCode();
                        button_update.Enabled = false;
                        UpdateFile = null;
                        // The fifth and sixth sub-items of the pool entry give the display version
                        // and the numeric version; the second must be an integer or int.Parse
                        // throws here.
                        ListAvailableUpdates(touchcontrol_pool.SelectedItems[0].SubItems[4].Text, int.Parse(touchcontrol_pool.SelectedItems[0].SubItems[5].Text));
                        RefreshClientFiles();
                    }
                }else{
                    MessageBox.Show(SCDesigner.RM.GetString("TC_NOT_YET_READY_TO_ADMIN"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
			}
		} 

        /// <summary>
        /// Lists each *.upd file in PathUpdates whose display version starts with the same two
        /// characters as the device's and whose numeric version is higher than the device's. A
        /// display version of exactly three characters accepts any family. Example: device "XP1.5"
        /// with version 15, a file reading "XP1.6" and 16 is listed, and one reading "CE1.6" is
        /// not.
        /// </summary>
        private void ListAvailableUpdates(string display_version, int version){
            this.available_update_files.Items.Clear();
            try{
                string[] files = System.IO.Directory.GetFiles(SCDesigner.PathUpdates,"*.upd");
                for(int i=0;i<files.Length;i++){
                    string[] readen = UntarAndReadVersionInformation(files[i]);
                    // A file whose version info couldn't be read returns nulls, and the exception
                    // this raises ends the scan with only the files listed so far; a display
                    // version shorter than two characters ends it the same way.
                    if (readen[2].StartsWith(display_version.Substring(0,2)) || display_version.Length == 3){
                        if (int.Parse(readen[1]) > version){
                            // The size is shown in MB with two decimals: 1572864 bytes / 1048576 =
                            // 1.5MB.
                            ListViewItem item = new ListViewItem(new string[]{System.IO.Path.GetFileName(files[i]), display_version, readen[2], Math.Round(((float)new System.IO.FileInfo(files[i]).Length / (float)(1024 * 1024)), 2) + "MB", readen[3]});
                            item.ImageIndex = 77;
                            this.available_update_files.Items.Add(item);
                        }                    
                    }
                }
            }catch(Exception){}
        }

        /// <summary>
        /// Unpacks one update archive into an emptied PathTemp and reads Name, Version,
        /// DisplayVersion and the date for the current language from the Global section of
        /// FileInfo.ini, returned in that order at indexes 0 to 3. PathTemp is deleted afterwards,
        /// and any failure returns four nulls.
        /// </summary>
        private String[] UntarAndReadVersionInformation(string p){
            System.IO.Stream inStream = null;
            TarArchive tarArchive = null;
            String[] result = new String[4];
            try{
                // PathTemp is emptied first so that a FileInfo.ini left over from an earlier
                // archive can't be read for this one.
                if (!System.IO.Directory.Exists(SCDesigner.PathTemp)){
                    System.IO.Directory.CreateDirectory(SCDesigner.PathTemp);
                }else{
                    try{
                        System.IO.Directory.Delete(SCDesigner.PathTemp, true);
                    }catch(Exception){}
                    System.IO.Directory.CreateDirectory(SCDesigner.PathTemp);
                }
                inStream = System.IO.File.OpenRead(p);
                tarArchive = TarArchive.CreateInputTarArchive(inStream);
                tarArchive.ExtractContents(SCDesigner.PathTemp);
                tarArchive.CloseArchive();
                SCIniFile iniFile = new SCIniFile(SCDesigner.PathTemp + "\\FileInfo.ini");
                result[0] = iniFile.IniReadValue("Global","Name");
                result[1] = iniFile.IniReadValue("Global", "Version");
                result[2] = iniFile.IniReadValue("Global", "DisplayVersion");
                // The key name gets the upper-cased language setting appended, e.g. language "de"
                // reads the key "DateDE".
                result[3] = iniFile.IniReadValue("Global", "Date" + SCDesigner.Settings.Language.ToUpper());
                System.IO.Directory.Delete(SCDesigner.PathTemp, true);
            }catch(Exception){
                // A new array throws away values already read before the failure, so callers see
                // either four values or four nulls.
                result = new String[4];
            }
            return result;
        }

		private void button_admin_Click(object sender, System.EventArgs e){
			AdminTouchControl();
		}

		private void touchcontrol_pool_DoubleClick(object sender, System.EventArgs e){
            AdminTouchControl();
		}

		/// <summary>
		/// Asks the device for its status and at once fills the list from the projects the device
		/// object already holds; the reply's projects appear on a later call, for example when
		/// timer_Tick finds the device invalidated.
		/// </summary>
		public void RefreshClientProjects(){
			if (ActiveTouchControl != null){
				project_pool.Items.Clear();
                ActiveTouchControl.Send(new SCNetworkMessage(new string[]{},NetworkMessageFlag.RequestStatus));
				// AddRange is given the device's own items, so the list shows what it held at the
				// moment of the call.
				project_pool.Items.AddRange(ActiveTouchControl.AvailableProjects);
			}
		}

		private void button_refresh_projects_Click(object sender, System.EventArgs e){
            RefreshClientProjects();
            RefreshClientFiles();
		}

        /// <summary>
        /// Event-handler shaped, so other code can call it once the device's file list has arrived.
        /// It rebuilds the file view with name, size in KB, MD5 and size in bytes;
        /// button_download_file_Click reads those back by index 0, 3 and 2.
        /// </summary>
        public void UpdateDeviceFileList(object o, EventArgs e){
            if (this.ActiveTouchControl.DeviceFiles != null){
                available_files_on_device.Items.Clear();
                for (int i = 0; i < this.ActiveTouchControl.DeviceFiles.Length; i++){
                    int imageindex = 62;
                    if (this.ActiveTouchControl.DeviceFiles[i].FileName.ToLower().EndsWith(".log") || this.ActiveTouchControl.DeviceFiles[i].FileName.ToLower().EndsWith(".txt")){
                        imageindex = 53;
                    }else if (this.ActiveTouchControl.DeviceFiles[i].FileName.ToLower().EndsWith(".xml")){
                        imageindex = 31;
                    }
                    // decimal Math.Round with no mode rounds halves to even: 1536 bytes gives 1.5,
                    // shown as 2KB, and 2560 bytes gives 2.5, shown as 2KB.
                    available_files_on_device.Items.Add(new ListViewItem(new string[]{this.ActiveTouchControl.DeviceFiles[i].FileName, Math.Round((decimal)this.ActiveTouchControl.DeviceFiles[i].FileSize / 1024, 0) + "KB", this.ActiveTouchControl.DeviceFiles[i].MD5, "" + this.ActiveTouchControl.DeviceFiles[i].FileSize}, imageindex));
                }
            }
        }

        /// <summary>
        /// Empties the view and only sends the request; the list is filled again by
        /// UpdateDeviceFileList.
        /// </summary>
        private void RefreshClientFiles(){
            if (this.ActiveTouchControl != null){
                this.available_files_on_device.Items.Clear();
                this.ActiveTouchControl.Send(new SCNetworkMessage(new string[] { }, NetworkMessageFlag.RequestDeviceFileList));
            }
        }

		/// <summary>
		/// Run and delete need a selected project. The startup checkbox is enabled only when the
		/// device has reported a startup project, and it is ticked only when that name is the
		/// selected project's.
		/// </summary>
		private void project_pool_SelectedIndexChanged(object sender, System.EventArgs e){
			if (project_pool.SelectedItems.Count > 0){
				button_exec.Enabled = true;
                button_delete.Enabled = true;
                check_launch_on_startup.Enabled = this.ActiveTouchControl.StartupProject != null;
                check_launch_on_startup.Checked = this.ActiveTouchControl.StartupProject != null && this.ActiveTouchControl.StartupProject.Equals(project_pool.SelectedItems[0].Text);
			}else{
				button_exec.Enabled = false;
                button_delete.Enabled = false;
                check_launch_on_startup.Enabled = false;
			}
		}

		/// <summary>
		/// Starts the selected project only when the device is Ready, then logs the device IP and
		/// project name.
		/// </summary>
		private void button_exec_Click(object sender, System.EventArgs e){
            if (project_pool.SelectedItems.Count == 0){
                MessageBox.Show(SCDesigner.RM.GetString("NO_PROJECT_SELECTED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
			if (ActiveTouchControl.Status == TouchControlStatus.Ready){
				Project2Run = project_pool.SelectedItems[0].Text;
                ActiveTouchControl.RunProject(project_pool.SelectedItems[0].Text);
                LogItems = SCDesigner.add(LogItems, new ListViewItem(new string[] { DateTime.Now.ToLongTimeString(), "Ausführen: " + ((SCTouchControl)ActiveTouchControl).IP + "->" + Project2Run }, 38));
			}else{
				MessageBox.Show(SCDesigner.RM.GetString("CLIENT_NOT_READY"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Sends the end command without checking status; in timer_Tick only the Execute status
		/// leaves this button enabled.
		/// </summary>
		private void button_end_Click(object sender, System.EventArgs e){
			ActiveTouchControl.EndProject();
            LogItems = SCDesigner.add(LogItems, new ListViewItem(new string[] { DateTime.Now.ToLongTimeString(), "Beenden: " + ((SCTouchControl)ActiveTouchControl).IP + "->" + ((SCTouchControl)ActiveTouchControl).Project }, 45));
		}

		/// <summary>
		/// Saves the four connection fields as typed, unchecked, into the shared settings each time
		/// the form closes.
		/// </summary>
		private void SCTouchControlManager_FormClosing(object sender, FormClosingEventArgs e){
            SCDesigner.Settings.NetworkServerPort = server_port.Text;
            SCDesigner.Settings.ServerName = server_name.Text;
            SCDesigner.Settings.MulticastAddress = multicast_ip.Text;
            SCDesigner.Settings.MulticastPort = multicast_port.Text;
        }

		private void button_disconnect_device_Click(object sender, System.EventArgs e){
            DisconnectActiveTouchcontrol();        
		}

		/// <summary>
		/// Only stops the active device's handler; the next timer poll sees it no longer alive,
		/// logs it and removes it from the pool.
		/// </summary>
		private void DisconnectActiveTouchcontrol(){
            if (ActiveTouchControl != null){
                ActiveTouchControl.Handler.Stop();
            }
		}	
	
		/// <summary>
		/// Shows innerProgress on the dialog and on the main window.
		/// </summary>
		internal void SetProgress(object o,EventArgs e){
			progress_project_transfer.Value = this.innerProgress;
            // Disabling and re-enabling restarts the 20-second countdown, so the status label
            // clears 20 s after the last progress update rather than the first.
            this.ResetStatusLabel.Enabled = false;
            this.ResetStatusLabel.Enabled = true;
            SCDesigner.App.Invoke(SCDesigner.App.UpdateProgressDelegate, this.innerProgress);
            progress_project_transfer.Update();	
		}

		/// <summary>
		/// Shows innerStatus on the label and on the main window and forces a repaint so it appears
		/// before the long work that follows.
		/// </summary>
		internal void SetStatus(object o,EventArgs e){
			label_error_message.Text = this.innerStatus;
            SCDesigner.App.Invoke(SCDesigner.App.UpdateStatusDelegate, this.innerStatus);
			label_error_message.Update();
			// The 100 ms pause blocks the calling thread, which is the UI thread when a button
			// handler calls it.
			System.Threading.Thread.Sleep(100);
		}

		private void button_copy_unlock_code_Click(object sender, System.EventArgs e){
            SaveUnlockCode();		
		}

        /// <summary>
        /// Validates both keys first, then, if the main key survived, stores both on the device
        /// object and sends each in its own message.
        /// </summary>
        private void SaveUnlockCode(){
            // CheckUnlockCode empties a key that matches no license, so the length test below
            // rejects it; a jukebox key that fails is emptied too and is sent as an empty string.
            this.CheckUnlockCode();
            if (unlock_key.Text.Length > 0){
                ActiveTouchControl.UnlockKey = unlock_key.Text;
                ActiveTouchControl.UnlockKeyJukebox = unlock_key_jukebox.Text;
                ActiveTouchControl.Send(new SCNetworkMessage(new string[] { unlock_key.Text }, NetworkMessageFlag.UnlockKey));
                // 100 ms gap between the two key messages to the same device.
                System.Threading.Thread.Sleep(100);
                ActiveTouchControl.Send(new SCNetworkMessage(new string[] { unlock_key_jukebox.Text }, NetworkMessageFlag.UnlockKeyJukebox));
            }else{
                MessageBox.Show(SCDesigner.RM.GetString("INVALID_UNLOCK_CODE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		
		private void button_multicast_connect_Click(object sender, System.EventArgs e){
			MulticastConnect();
		}

        /// <summary>
        /// Created in the constructor and bound to MulticastMessageMethod.
        /// </summary>
        public ProcessMulticastMessage MulticastMessageDelegate;
        /// <summary>
        /// Set to false on each connect and true at the start of each disconnect.
        /// </summary>
        public bool MulticastClosingOK = false;

		/// <summary>
		/// Opens a multicast connection on the typed address and port, with the send-time option,
		/// and runs its Main on a below-normal priority thread before locking the settings and
		/// starting the 2-second device check.
		/// </summary>
		public void MulticastConnect(){
            try{
                this.MulticastClosingOK = false;
                // A port that isn't a number, or a failing constructor, throws before any button
                // changes; the catch below then leaves the dialog as it was without a message.
                Multicast = new SCMulticast(multicast_ip.Text, int.Parse(multicast_port.Text), check_send_time.Checked);
                MulticastThread = new Thread(new ThreadStart(Multicast.Main));
                MulticastThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                MulticastThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                MulticastThread.Start();
                button_multicast_connect.Enabled = false;
                multicast_ip.Enabled = false;
                multicast_port.Enabled = false;
                button_multicast_disconnect.Enabled = true;
                multicast_check_timer.Enabled = true;
                check_send_time.Enabled = false;
            }catch(Exception){
                
            }
		}

		private void button_multicast_disconnect_Click(object sender, System.EventArgs e){
			MulticastDisconnect();
		}

		/// <summary>
		/// Sends Quit with this server's name, closes the connection and clears the device list;
		/// errors while sending or closing are ignored so the controls are always unlocked.
		/// </summary>
		public void MulticastDisconnect()
		{
            this.MulticastClosingOK = true;
			multicast_check_timer.Enabled = false;
			if (Multicast != null){
                try
                {
                    // The body carries ServerName, the same value other servers compare against
                    // body[0] in their own MulticastMessageMethod.
                    SCNetworkMessage msg = new SCNetworkMessage(new string[] { ServerName }, NetworkMessageFlag.Quit);
                    Multicast.Send(msg.GetBytes());
                    msg = null;
                    Multicast.Close();
                    Multicast = null;
                }catch (Exception){}
			}
			multicast_ip.Enabled = true;
			multicast_port.Enabled = true;
			button_multicast_connect.Enabled = true;
			button_multicast_disconnect.Enabled = false;
            multicast_devices.Items.Clear();
            check_send_time.Enabled = true;
		}

        /// <summary>
        /// Handles one decoded multicast message. A Status message with name, IP and type adds an
        /// unknown device or refreshes LastTick and IP of a known one. A message addressed to this
        /// server by name can ask for an invitation; other messages can report a device leaving or
        /// ask for an alive reply. Every exception is swallowed, so bad input drops only that
        /// message.
        /// </summary>
        public void MulticastMessageMethod(SCNetworkMessage msg){
            try{
                // At least three body parts are needed for a Status row: name, IP and a type
                // number that int.Parse must accept.
                if (msg.Body.Length >= 3){
                    if (msg.Body[0].Length > 0){
                        if (msg.Type == NetworkMessageFlag.Status){
                            // Rows are matched by exact name at column 0, without prefix matching,
                            // so each device name appears once.
                            if (multicast_devices.Items.Count == 0 || multicast_devices.FindItemWithText(msg.Body[0], false, 0, false) == null){
                                multicast_devices.Items.Add(new SCMulticastDevice(msg.Body[0], msg.Body[1], (MulticastDeviceType)int.Parse(msg.Body[2])));
                                // MulticastDeviceString holds each known name followed by "\r\n";
                                // IndexOf keeps a name from being added twice.
                                if (SCDesigner.MulticastDeviceString.IndexOf(msg.Body[0]) == -1){
                                    SCDesigner.MulticastDeviceString = SCDesigner.MulticastDeviceString + msg.Body[0] + "\r\n";
                                }
                            }else{
                                ((SCMulticastDevice)multicast_devices.FindItemWithText(msg.Body[0], false, 0, false)).LastTick = DateTime.Now.Ticks;
                                ((SCMulticastDevice)multicast_devices.FindItemWithText(msg.Body[0], false, 0, false)).IP = msg.Body[1];
                            }
                        }
                    }
                }
                // Messages whose first part names this server go to the first switch; all others,
                // including Status messages already handled above, go to the second.
                if (msg.Body.Length > 0 && msg.Body[0].Equals(ServerName)){
                    switch (msg.Type){
                        case NetworkMessageFlag.RequestInvitation:
                            if (msg.Body.Length > 1){
                                // body[1] names the device to invite; it must already be in the
                                // list, otherwise FindItemWithText returns null and the catch ends
                                // handling. Passing true lets the invitation through on a host
                                // with several addresses.
                                this.multicast_devices.FindItemWithText(msg.Body[1],false,0,false).Selected = true;
                                this.InviteSelectedMulticastDevice(true);
                            }
                            break;
                    }
                }else{
                    switch (msg.Type)
                    {
                        case NetworkMessageFlag.Status:
                            break;
                        case NetworkMessageFlag.Quit:
                            try
                            {
                                // Sets the fourth column of the leaving device's row to "0" and
                                // runs the check at once instead of waiting for the next 2-second
                                // tick.
                                this.multicast_devices.FindItemWithText(msg.Body[0]).SubItems[3].Text = "0";
                                this.multicast_check_timer_Tick(null, null);
                            }
                            catch (Exception) { }
                            break;
                        // Replies to a network scan with an alive message, only while a multicast
                        // connection exists.
                        case NetworkMessageFlag.NetworkScan:
                            if (Multicast != null)
                            {
                                this.Multicast.SendAliveMessage();
                            }
                            break;
                    }
                }
            }catch (Exception){}
        }

        private void server_name_TextChanged(object sender, System.EventArgs e){
			ServerName = server_name.Text;
		}

		/// <summary>
		/// Every 2 seconds drops a device not heard from for 20 seconds, since DateTime ticks are
		/// 100 ns and 200000000 ticks make 20 s, and removes its name from MulticastDeviceString.
		/// </summary>
		public void multicast_check_timer_Tick(object sender, System.EventArgs e)
		{
            try{
                for (int i = 0; i < multicast_devices.Items.Count; i++){
                    try{
                        // Both a stale row and a row that isn't an SCMulticastDevice reach the
                        // catch below, which removes it.
                        if (((SCMulticastDevice)multicast_devices.Items[i]).LastTick < (DateTime.Now.Ticks - 200000000)){
                            throw new Exception("");
                        }
                    }catch (Exception){
                        string devicename = multicast_devices.Items[i].Text;
                        multicast_devices.Items.Remove(multicast_devices.Items[i]);
                        SCDesigner.MulticastDeviceString = SCDesigner.MulticastDeviceString.Replace(devicename + "\r\n", "");
                        // The loop stops after one removal, so three stale devices disappear one
                        // per tick over three ticks.
                        break;
                    }
                }
            }catch (Exception){}
		}

		/// <summary>
		/// Static, cached list of this host's addresses, comma-separated in the order DNS returns
		/// them, with no trailing comma. Example: two addresses give "a,b"; none gives "", whose
		/// Split still yields one element.
		/// </summary>
		public static string ServerIP
		{
			get{
				if (innerIP != null){
					return innerIP;
				}
                string localhostname = System.Net.Dns.GetHostName();
                System.Net.IPAddress[] remote = System.Net.Dns.GetHostAddresses(localhostname);
                // The cache is filled before the loop, so later reads return it even when it is
                // empty.
                innerIP = "";
				for (int i=0;i<remote.Length;i++){
					innerIP += remote[i] + ",";
				}
                if (innerIP.Length > 0){
                    innerIP = innerIP.Substring(0, innerIP.Length - 1);
                }
                return innerIP;
			}
		}

		/// <summary>
		/// Invitations are allowed only for one selected device whose type column reads exactly
		/// "Ixvara", "iPodTouch" or "iPhone".
		/// </summary>
		private void multicast_devices_SelectedIndexChanged(object sender, System.EventArgs e){
			if (multicast_devices.SelectedItems.Count == 1){
				string typename = multicast_devices.SelectedItems[0].SubItems[1].Text;
                if (typename.Equals("Ixvara") || typename.Equals("iPodTouch") || typename.Equals("iPhone")){
					button_invite_device.Enabled = true;
				}else{
					button_invite_device.Enabled = false;
				}
			}else{
				button_invite_device.Enabled = false;
			}
		}

		private void button_invite_device_Click(object sender, System.EventArgs e){
            this.InviteSelectedMulticastDevice(false);
		}

		/// <summary>
		/// Sends an Invitation with the selected device's name, the server port and an address of
		/// this host, then shows the first tab. With several local addresses a manual invite sends
		/// nothing; a forced one picks the last used address if it is still present and otherwise
		/// the first.
		/// </summary>
		public void InviteSelectedMulticastDevice(bool ForceUseDefaultIP){
            if (multicast_devices.SelectedItems.Count == 1 && Multicast != null){
                string typename = this.multicast_devices.SelectedItems[0].SubItems[1].Text;
                if (typename.Equals("Ixvara") || typename.Equals("iPodTouch") || typename.Equals("iPhone")){
                    // Several addresses mean the device could be told one it can't reach, so the
                    // choice below is made only on a forced invitation.
                    if (ServerIP.Split(',').Length > 1){
                        if (!ForceUseDefaultIP){
                            return;
                        }
                        //IP wählen
                        string[] ips = ServerIP.Split(',');
                        bool isValidIP = false;
                        // Example: the last used address is among the current ones and is sent
                        // again; if it is missing or null, ips[0] is stored and sent instead.
                        string lastip = SCDesigner.Settings.LastConnectToIP;
                        for (int i = 0; i < ips.Length; i++){
                            if (lastip != null){
                                if (lastip.Trim().Equals(ips[i].Trim())){
                                    isValidIP = true;
                                    break;
                                }
                            }
                        }                                               
                        if (lastip != null && lastip.Length > 0 && isValidIP != false){
                            SCDesigner.Settings.LastConnectToIP = lastip;
                        }else if(ips.Length > 0){
                            SCDesigner.Settings.LastConnectToIP = ips[0];
                        }
                        // The address sent is the one just stored, so the next forced invitation
                        // reuses it.
                        SCNetworkMessage msg = new SCNetworkMessage(new string[] { multicast_devices.SelectedItems[0].Text, server_port.Text, SCDesigner.Settings.LastConnectToIP }, NetworkMessageFlag.Invitation);
                        Multicast.Send(msg.GetBytes());
                        tabControl1.SelectedIndex = 0;
                    }else{
                        // With a single address ServerIP is that address, and it is stored as the
                        // last used one.
                        SCNetworkMessage msg = new SCNetworkMessage(new string[] { multicast_devices.SelectedItems[0].Text, server_port.Text, ServerIP }, NetworkMessageFlag.Invitation);
                        Multicast.Send(msg.GetBytes());
                        SCDesigner.Settings.LastConnectToIP = ServerIP;
                        tabControl1.SelectedIndex = 0;
                    }
                }else{
                    return;
                }
            }
        }

        /// <summary>
        /// Copies the chosen update into PathTemp under a fixed name that depends on its platform
        /// prefix and starts the transfer to the active device. With no selection it only disables
        /// the update button.
        /// </summary>
        private void button_update_Click(object sender, System.EventArgs e){
            if (available_update_files.SelectedItems.Count > 0){
                this.UpdateFile = SCDesigner.PathUpdates + "\\" + available_update_files.SelectedItems[0].Text;
                if (UpdateFile != null && System.IO.File.Exists(UpdateFile) && ActiveTouchControl != null){
                    String xptextension = "";
                    // "CE" keeps its prefix, "XP" and "PC" both map to "XP", and any other prefix
                    // leaves the extension empty, giving SCViewerUpdate.upd.
                    if (this.available_update_files.SelectedItems[0].SubItems[2].Text.StartsWith("CE")){
                        xptextension = "CE";
                    }else if (this.available_update_files.SelectedItems[0].SubItems[2].Text.StartsWith("XP") || this.available_update_files.SelectedItems[0].SubItems[2].Text.StartsWith("PC")){
                        xptextension = "XP";
                    }

                    try
                    {
                        // File.Copy refuses to overwrite an existing target, so a copy left from
                        // an earlier update is deleted first; a missing file or folder is ignored.
                        System.IO.File.Delete(SCDesigner.PathTemp + "\\SCViewer" + xptextension + "Update.upd");
                    }catch(Exception){}
                    
                    // The update list removes PathTemp after reading the archives, so it is made again.
                    System.IO.Directory.CreateDirectory(SCDesigner.PathTemp);
                    System.IO.File.Copy(UpdateFile, SCDesigner.PathTemp + "\\SCViewer" + xptextension + "Update.upd");
                    this.UpdateFile = SCDesigner.PathTemp + "\\SCViewer" + xptextension + "Update.upd";

                    // Index 0 is the projects page, the first page the designer adds to
                    // tc_touch_control.
                    this.tc_touch_control.SelectedIndex = 0;
                    this.ActiveTouchControl.BeginUpdate(UpdateFile);
                }else{
                    return;
                }
            }else{
                this.button_update.Enabled = false;
            }			
		}

        /// <summary>
        /// The setter informs the main window's server buttons: null gives all off, a device
        /// executing a named project gives {false,false,true}, and any other device gives
        /// {true,true,false}.
        /// </summary>
        public SCTouchControl ActiveTouchControl{
            get{
                return innerActiveTouchControl;
            }
            set{
                innerActiveTouchControl = value;
                if (innerActiveTouchControl == null){
                    SCDesigner.App.Invoke(SCDesigner.App.UpdateNetworkServerControlButtonsDelegate, new Object[] { false, false, false });
                    return;
                }
                if (innerActiveTouchControl.Project != null && innerActiveTouchControl.Project.Length > 0 && innerActiveTouchControl.Status == TouchControlStatus.Execute){
                    SCDesigner.App.Invoke(SCDesigner.App.UpdateNetworkServerControlButtonsDelegate, new Object[] { false, false, true });
                }else{
                    SCDesigner.App.Invoke(SCDesigner.App.UpdateNetworkServerControlButtonsDelegate, new Object[] { true, true, false });
                }
            }
        }

		/// <summary>
		/// Resets the IP cache so address changes since the last opening are picked up, sets help
		/// topic, asks a connected multicast link to scan and loads the SC LAN address range from
		/// settings.
		/// </summary>
		private void SCTouchControlManager_Load(object sender, System.EventArgs e){
            innerIP = null;
            SCDesigner.App.helpProvider.SetHelpKeyword(this, "100017");
            SCDesigner.App.helpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
			if (Multicast != null){
				if (Multicast.Connected){
					Multicast.ScanNetwork();
				}
			}this.sclan_address_base.Text = SCDesigner.Settings.SCLANNetworkRange;
        }

        private void multicast_devices_DoubleClick(object sender, EventArgs e){
            this.InviteSelectedMulticastDevice(false);
        }

        /// <summary>
        /// Deletes only when the device is Ready and a project is selected and the user confirms;
        /// with no selection it shows an error, and with a selection on a device that isn't Ready
        /// nothing happens.
        /// </summary>
        private void button_delete_Click(object sender, EventArgs e){
            if (ActiveTouchControl.Status == TouchControlStatus.Ready && project_pool.SelectedItems.Count > 0){
                if (MessageBox.Show(SCDesigner.RM.GetString("QUESTION_DELETE_PROJECT"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes){
                    ActiveTouchControl.DeleteProject(project_pool.SelectedItems[0].Text);
                }
            }else if (project_pool.SelectedItems.Count == 0){
                MessageBox.Show(SCDesigner.RM.GetString("NO_PROJECT_SELECTED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// One-shot: the timer disables itself and clears the status label, 20 s after the last
        /// restart.
        /// </summary>
        private void ResetStatusLabel_Tick(object sender, EventArgs e){
            ResetStatusLabel.Enabled = false;
            label_error_message.Text = "";
        }

        /// <summary>
        /// Any non-empty status restarts the 20-second countdown, so a message stays for 20 s after
        /// it was last changed; clearing the label doesn't restart it.
        /// </summary>
        private void label_error_message_TextChanged(object sender, EventArgs e){
            if (label_error_message.Text.Length > 0){
                ResetStatusLabel.Enabled = false;
                ResetStatusLabel.Enabled = true;
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e){
            
        }

        /// <summary>
        /// The update can be started only with a file selected.
        /// </summary>
        private void available_update_files_SelectedIndexChanged(object sender, EventArgs e){
            if (this.available_update_files.SelectedItems.Count > 0){
                this.button_update.Enabled = true;
            }else{
                this.button_update.Enabled = false;
            }
        }

        private void available_files_on_device_SelectedIndexChanged(object sender, EventArgs e){
            this.button_download_file.Enabled = (this.available_files_on_device.SelectedIndices.Count > 0);
        }

        /// <summary>
        /// Checks and sends the unlock keys before asking the device to save its settings, so that
        /// the save follows the key messages.
        /// </summary>
        private void button_save_settings_Click(object sender, EventArgs e){
            SaveUnlockCode();
            SaveSettings();
        }

        private void SaveSettings(){
            if (this.ActiveTouchControl != null){
                this.ActiveTouchControl.Send(new SCNetworkMessage(new string[] { }, NetworkMessageFlag.SaveSettings));
            }
        }

        /// <summary>
        /// Sends the reset only after the user confirms.
        /// </summary>
        private void button_reset_Click(object sender, EventArgs e){
            if (MessageBox.Show(SCDesigner.RM.GetString("QUESTION_SURE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes){
                ResetDevice();
            }
        }

        private void ResetDevice(){
            if (this.ActiveTouchControl != null){
                this.ActiveTouchControl.Send(new SCNetworkMessage(new string[] { }, NetworkMessageFlag.ResetDevice));
            }
        }

        /// <summary>
        /// Passes file name, size in bytes and MD5 from sub-items 0, 3 and 2 as written by
        /// UpdateDeviceFileList.
        /// </summary>
        private void button_download_file_Click(object sender, EventArgs e){
            if (this.available_files_on_device.SelectedItems.Count > 0){
                ActiveTouchControl.DownloadFile(this.available_files_on_device.SelectedItems[0].SubItems[0].Text, this.available_files_on_device.SelectedItems[0].SubItems[3].Text, this.available_files_on_device.SelectedItems[0].SubItems[2].Text);
            }            
        }

        /// <summary>
        /// Records the startup project on the device object before sending it, so the next
        /// selection change checks the box for that project.
        /// </summary>
        private void check_launch_on_startup_Click(object sender, EventArgs e){
            if (project_pool.SelectedItems.Count > 0){
                ActiveTouchControl.StartupProject = project_pool.SelectedItems[0].Text;
                this.ActiveTouchControl.Send(new SCNetworkMessage(new string[] { this.project_pool.SelectedItems[0].Text }, NetworkMessageFlag.SetStartupProject));
            }
        }

        private void button_sc_lan_start_Click(object sender, EventArgs e){
            SCLanConnect();
        }

        /// <summary>
        /// Locks the range box and start button before connecting; if creating or starting SCLanApi
        /// throws, the error is shown and SCLanDisconnect unlocks them again.
        /// </summary>
        public void SCLanConnect(){
            this.sclan_address_base.Enabled = false;
            this.button_sc_lan_start.Enabled = false;
            this.button_sc_lan_stop.Enabled = true;
            try{
                SCLan = new SCLanApi(this.sclan_address_base.Text);
                SCLan.Start();
                this.SCLanConnected = true;
            }catch (Exception ex){
                MessageBox.Show("SC LAN Error:\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Runs in the failure path even when SCLan was never assigned; SCLanDisconnect
                // swallows errors from Stop for that case.
                this.SCLanDisconnect();
            }
        }

        private void button_sc_lan_stop_Click(object sender, EventArgs e){
            SCLanDisconnect();
        }

        /// <summary>
        /// Clears the connected flag first so timer_Tick stops refreshing, restores the controls,
        /// stops the API and resets Modules.
        /// </summary>
        public void SCLanDisconnect(){
            SCLanConnected = false;
            this.sclan_address_base.Enabled = true;
            this.button_sc_lan_start.Enabled = true;
            this.button_sc_lan_stop.Enabled = false;
            try
            {
                SCLan.Stop();
                SCLan = null;
            }catch(Exception){
            }
            // With Modules empty and SCLan set to null, the update call below clears the device
            // view.
            this.Modules = new SCLanModuleStruct[0];
            this.UpdateSCLanModuleList();
        }

        /// <summary>
        /// Every module action needs a selected row; the second mode action is allowed only for
        /// rows whose type name starts with "Relay".
        /// </summary>
        private void sclan_devices_SelectedIndexChanged(object sender, EventArgs e){
            this.button_sc_lan_mode.Enabled = this.sclan_devices.SelectedItems.Count > 0;
            this.button_sclan_mode2.Enabled = this.sclan_devices.SelectedItems.Count > 0 && this.sclan_devices.SelectedItems[0].Text.StartsWith("Relay");
            this.button_sc_lan_ip.Enabled = this.sclan_devices.SelectedItems.Count > 0;
            this.cmi_mode.Enabled = this.sclan_devices.SelectedItems.Count > 0;
            this.cmi_ip.Enabled = this.sclan_devices.SelectedItems.Count > 0;
            this.cmi_firmware.Enabled = this.sclan_devices.SelectedItems.Count > 0;
            this.button_sclan_firmware.Enabled = this.sclan_devices.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Refresh restarts the module scan by disconnecting and then connecting with the current
        /// address range.
        /// </summary>
        private void button1_Click(object sender, EventArgs e){
            this.SCLanDisconnect();
            this.SCLanConnect();
        }

        /// <summary>
        /// Last BoxNames value shown; UpdateSCLanModuleList redraws only when SCLan reports a
        /// different one.
        /// </summary>
        public string SCLanNames = "";

        /// <summary>
        /// Rebuilds the module view from Modules whenever SCLan's BoxNames text changes, and clears
        /// it when SCLan is null.
        /// </summary>
        private void UpdateSCLanModuleList(){
            if (this.SCLan != null){
                // Comparing strings avoids redrawing the list, and losing the selection, every 2
                // seconds when nothing has changed.
                if (!this.SCLanNames.Equals(this.SCLan.BoxNames)){
                    this.SCLanNames = this.SCLan.BoxNames;
                    this.sclan_devices.Items.Clear();
                    for (int i = 0; i < this.Modules.Length; i++){
                        this.sclan_devices.Items.Add(new ListViewItem(new string[] { SCLanApi.BoxType2Name(this.Modules[i].BoxType,this.Modules[i].IOSlotInfo[0].IOType) ?? "", this.Modules[i].IPAddr[3] + "." + this.Modules[i].IPAddr[2] + "." + this.Modules[i].IPAddr[1] + "." + this.Modules[i].IPAddr[0], HexEncoding.ToString(this.Modules[i].MACAddr[0]) + ":" + HexEncoding.ToString(this.Modules[i].MACAddr[1]) + ":" + HexEncoding.ToString(this.Modules[i].MACAddr[2]) + ":" + HexEncoding.ToString(this.Modules[i].MACAddr[3]) + ":" + HexEncoding.ToString(this.Modules[i].MACAddr[4]) + ":" + HexEncoding.ToString(this.Modules[i].MACAddr[5]), "" + BitConverter.ToInt16(this.Modules[i].TCPUserPort, 0), "" + BitConverter.ToInt16(this.Modules[i].UDPUserPort, 0), "" + BitConverter.ToUInt32(new byte[]{this.Modules[i].IPAddr[0],this.Modules[i].IPAddr[1],this.Modules[i].IPAddr[2],this.Modules[i].IPAddr[3]},0)},82));
                    }
                }
            }else{
                // Without an API instance there are no modules to show.
                this.sclan_devices.Items.Clear();
            }
        }

        /// <summary>
        /// Double-clicking a module opens its IP configuration, as the IP button does.
        /// </summary>
        private void sclan_devices_DoubleClick(object sender, EventArgs e){
            if (this.sclan_devices.SelectedIndices.Count > 0){
                this.ConnectModuleIPConfig(this.sclan_devices.Items[this.sclan_devices.SelectedIndices[0]].SubItems[0].Text, uint.Parse(this.sclan_devices.Items[this.sclan_devices.SelectedIndices[0]].SubItems[5].Text));
            }
        }

        /// <summary>
        /// Picks the ConnectModule arguments from the type text in column 0. Each call passes the
        /// row's key first; master mode gives uint.MaxValue as the second argument and slave mode
        /// gives 0, while DMX has one setting for both.
        /// </summary>
        private void ConnectModule(string type, uint p, bool master){
            switch(type){
                case "DMX512 in/out":
                    this.SCLan.ConnectModule(p, 0, 1, 0);
                    return;
                case "Relay 8 out":
                    if (master){
                        // The third and fourth arguments are fixed per type, the same in both
                        // modes, and only the second argument changes.
                        this.SCLan.ConnectModule(p, uint.MaxValue, 6, 146);
                        return;
                    }else{
                        this.SCLan.ConnectModule(p, 0, 6, 146);
                        return;
                    }
                case "Remote 8 in":
                    if (master){
                        this.SCLan.ConnectModule(p, uint.MaxValue, 6, 129);
                        return;
                    }else{
                        this.SCLan.ConnectModule(p, 0, 6, 129);
                        return;
                    }
                // Unknown types, including the empty text used when BoxType2Name gives null, do
                // nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Starts IP configuration of the module with key p through SCLanApi.
        /// </summary>
        private void ConnectModuleIPConfig(string type, uint p){
            this.SCLan.ConnectModuleIPConfig(p);
            return;
        }

        /// <summary>
        /// Shared by the mode button and the cmi_mode menu item; it always connects in master mode.
        /// </summary>
        private void button_sc_lan_connect_Click(object sender, EventArgs e){
            if (this.sclan_devices.SelectedIndices.Count > 0){                
                this.ConnectModule(this.sclan_devices.Items[this.sclan_devices.SelectedIndices[0]].SubItems[0].Text, uint.Parse(this.sclan_devices.Items[this.sclan_devices.SelectedIndices[0]].SubItems[5].Text), true);
            }
        }

        private void button_sc_lan_ip_Click(object sender, EventArgs e){
            if (this.sclan_devices.SelectedIndices.Count > 0){
                this.ConnectModuleIPConfig(this.sclan_devices.Items[this.sclan_devices.SelectedIndices[0]].SubItems[0].Text, uint.Parse(this.sclan_devices.Items[this.sclan_devices.SelectedIndices[0]].SubItems[5].Text));
            }
        }

        private void button_sclan_firmware_Click(object sender, EventArgs e){
            if (this.sclan_devices.SelectedIndices.Count > 0){
                this.ConnectModuleFirmwareUpdate(uint.Parse(this.sclan_devices.Items[this.sclan_devices.SelectedIndices[0]].SubItems[5].Text));
            }
        }

        /// <summary>
        /// Firmware update uses ConnectModule with the key and three zeros.
        /// </summary>
        private void ConnectModuleFirmwareUpdate(uint p){
            this.SCLan.ConnectModule(p, 0, 0, 0);
            return;
        }

        private void cmi_firmware_Click(object sender, EventArgs e){
            if (this.sclan_devices.SelectedIndices.Count > 0){
                this.ConnectModuleFirmwareUpdate(uint.Parse(this.sclan_devices.Items[this.sclan_devices.SelectedIndices[0]].SubItems[5].Text));
            }
        }

        private void button_sclan_mode2_Click(object sender, EventArgs e){
            if (this.sclan_devices.SelectedIndices.Count > 0){
                this.ConnectModule(this.sclan_devices.Items[this.sclan_devices.SelectedIndices[0]].SubItems[0].Text, uint.Parse(this.sclan_devices.Items[this.sclan_devices.SelectedIndices[0]].SubItems[5].Text), false);
            }
        }

        private void button_doMultipleSoftwareUpdate_Click(object sender, EventArgs e){
            
        }
    }
}
