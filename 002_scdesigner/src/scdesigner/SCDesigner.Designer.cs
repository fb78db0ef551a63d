using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Design;
using System.Resources;
using System.Data;
using System.ComponentModel.Design;
using System.Management;

namespace scdesigner
{
    /// <summary>
    /// Die Hauptfenster Klasse des SCDesigners.
    /// </summary>
    public partial class SCDesigner : System.Windows.Forms.Form, IMessageFilter
    {
        /// <summary>
        /// Designer-generated layout; most text, sizes and positions come from the resource file
        /// via ApplyResources, so edit them there rather than here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCDesigner));
            this.ControlContainer = new System.Windows.Forms.ToolStripContainer();
            this.tb_bottom = new System.Windows.Forms.ToolStrip();
            this.tb_network_manager = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
            this.label_device_info = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_send_to_device = new System.Windows.Forms.ToolStripButton();
            this.tb_run_on_device = new System.Windows.Forms.ToolStripButton();
            this.tb_close_on_device = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
            this.label_license_minimum = new System.Windows.Forms.ToolStripLabel();
            this.Status = new System.Windows.Forms.StatusStrip();
            this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.split = new System.Windows.Forms.SplitContainer();
            this.tabControl_left = new System.Windows.Forms.TabControl();
            this.tp_objects = new System.Windows.Forms.TabPage();
            this.project_pool = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader(((int)(resources.GetObject("project_pool.Columns"))));
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader36 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader37 = new System.Windows.Forms.ColumnHeader();
            this.context_menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmi_to_front = new System.Windows.Forms.ToolStripMenuItem();
            this.cmi_to_back = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_object_lock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_cut = new System.Windows.Forms.ToolStripMenuItem();
            this.cmi_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_del = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_props = new System.Windows.Forms.ToolStripMenuItem();
            this.icons16 = new System.Windows.Forms.ImageList(this.components);
            this.tp_devices = new System.Windows.Forms.TabPage();
            this.device_pool = new System.Windows.Forms.ListView();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader(((int)(resources.GetObject("device_pool.Columns"))));
            this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.context_menu_device = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmi_new_device = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_remove_device = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_connection_log = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_device_props = new System.Windows.Forms.ToolStripMenuItem();
            this.tp_templates = new System.Windows.Forms.TabPage();
            this.tabControl_templates = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.template_pool = new System.Windows.Forms.ListView();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader(((int)(resources.GetObject("template_pool.Columns"))));
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.context_menu_template = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmi_template_new = new System.Windows.Forms.ToolStripMenuItem();
            this.cmi_template_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_template_duplicate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_template_save_to_default = new System.Windows.Forms.ToolStripMenuItem();
            this.cmi_template_properties = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbar_templates = new System.Windows.Forms.ToolBar();
            this.tb_button_template_add = new System.Windows.Forms.ToolBarButton();
            this.tb_button_template_rem = new System.Windows.Forms.ToolBarButton();
            this.tb_button_template_props = new System.Windows.Forms.ToolBarButton();
            this.tb_button_template_load = new System.Windows.Forms.ToolBarButton();
            this.tb_button_template_save = new System.Windows.Forms.ToolBarButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.template_standard_pool = new System.Windows.Forms.ListView();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader(((int)(resources.GetObject("template_standard_pool.Columns"))));
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.gb_preview_template = new System.Windows.Forms.GroupBox();
            this.tp_comment = new System.Windows.Forms.TabPage();
            this.comment = new System.Windows.Forms.RichTextBox();
            this.project_pageselector = new System.Windows.Forms.TabControl();
            this.properties_panel = new System.Windows.Forms.Panel();
            this.panel_events = new System.Windows.Forms.Panel();
            this.properties_events = new System.Windows.Forms.ListView();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.context_menu_event = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmi_event_new = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator48 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_event_del = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator46 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_event_cut = new System.Windows.Forms.ToolStripMenuItem();
            this.cmi_event_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.cmi_event_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator47 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_event_properties = new System.Windows.Forms.ToolStripMenuItem();
            this.DriverIcons = new System.Windows.Forms.ImageList(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel_connections = new System.Windows.Forms.Panel();
            this.tc_pools_right = new System.Windows.Forms.TabControl();
            this.tp_history = new System.Windows.Forms.TabPage();
            this.project_history = new System.Windows.Forms.ListView();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader(((int)(resources.GetObject("project_history.Columns"))));
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.tp_device_status = new System.Windows.Forms.TabPage();
            this.project_connections = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader(((int)(resources.GetObject("project_connections.Columns"))));
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.tp_sysvars = new System.Windows.Forms.TabPage();
            this.system_variables = new System.Windows.Forms.ListView();
            this.columnHeader32 = new System.Windows.Forms.ColumnHeader(((int)(resources.GetObject("system_variables.Columns"))));
            this.columnHeader31 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.context_menu_variables = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmi_variables_new = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_variables_del = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_duplicate_var = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator52 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_variables_properties = new System.Windows.Forms.ToolStripMenuItem();
            this.tp_timer = new System.Windows.Forms.TabPage();
            this.project_timer = new System.Windows.Forms.ListView();
            this.columnHeader29 = new System.Windows.Forms.ColumnHeader(((int)(resources.GetObject("project_timer.Columns"))));
            this.columnHeader30 = new System.Windows.Forms.ColumnHeader();
            this.context_menu_timer = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmi_timer_new = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_timer_del = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator53 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_duplicate_timer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_timer_properties = new System.Windows.Forms.ToolStripMenuItem();
            this.tp_macros = new System.Windows.Forms.TabPage();
            this.macro_functions = new System.Windows.Forms.ListView();
            this.columnHeader39 = new System.Windows.Forms.ColumnHeader(((int)(resources.GetObject("macro_functions.Columns"))));
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader38 = new System.Windows.Forms.ColumnHeader();
            this.context_menu_macros = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmi_macro_functions_new = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator49 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_macro_functions_del = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator54 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_duplicate_macro = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator50 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_macro_functions_props = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel_properties = new System.Windows.Forms.Panel();
            this.properties_tree = new System.Windows.Forms.ListView();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label_properties = new System.Windows.Forms.Label();
            this.menu = new System.Windows.Forms.MenuStrip();
            this.menu_entry_file = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_new = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_open = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_save = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_saveas = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_save_as_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_page_setup = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_print_preview = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_print = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_export_image = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_platinum3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_viewer = new System.Windows.Forms.ToolStripMenuItem();
            this.ext_program_separator = new System.Windows.Forms.ToolStripSeparator();
            this.mi_mru = new System.Windows.Forms.ToolStripMenuItem();
            this.mru_separator = new System.Windows.Forms.ToolStripSeparator();
            this.mi_exit = new System.Windows.Forms.ToolStripMenuItem();
            this.bearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_undo = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_redo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_cut = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_selectall = new System.Windows.Forms.ToolStripMenuItem();
            this.projektToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verbindungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_create_device = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_connections_start = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_connections_stop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_print_network_configuration = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_page_remove = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_page_new = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_page_del = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_page_props = new System.Windows.Forms.ToolStripMenuItem();
            this.objektToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_object_to_front = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_object_to_back = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_object_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_object_props = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_jukebox = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_digital_signage = new System.Windows.Forms.ToolStripMenuItem();
            this.cmi_logfile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_print_ri = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator51 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_password = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator56 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_project_props = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_entry_extras = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_network_manager = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_manage_driver = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_send_to_device = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_run_on_device = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_close_on_device = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_export_files_for_device = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_export_to_ixvara = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator55 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ixvaraDesignerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projekteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treiberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vorlagenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_options = new System.Windows.Forms.ToolStripMenuItem();
            this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_help_content = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_internet = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_internet_home = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_internet_news = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_internet_workshop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_internet_tc = new System.Windows.Forms.ToolStripMenuItem();
            this.mi_internet_tc_download = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_driver_overview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_updates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.mi_help_info = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.tb_button_new = new System.Windows.Forms.ToolStripButton();
            this.tb_button_open = new System.Windows.Forms.ToolStripButton();
            this.tb_button_save = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_button_edit = new System.Windows.Forms.ToolStripButton();
            this.tb_button_snap2grid = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_button_button = new System.Windows.Forms.ToolStripButton();
            this.tb_button_fader_vert = new System.Windows.Forms.ToolStripButton();
            this.tb_button_fader_horz = new System.Windows.Forms.ToolStripButton();
            this.tb_button_text = new System.Windows.Forms.ToolStripButton();
            this.tb_button_textfield = new System.Windows.Forms.ToolStripButton();
            this.tb_button_image = new System.Windows.Forms.ToolStripButton();
            this.tb_button_indicator = new System.Windows.Forms.ToolStripButton();
            this.tb_button_statusbar = new System.Windows.Forms.ToolStripButton();
            this.tb_button_keyboard = new System.Windows.Forms.ToolStripButton();
            this.tb_button_webbrowser = new System.Windows.Forms.ToolStripButton();
            this.tb_button_chart = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_button_connection_start = new System.Windows.Forms.ToolStripButton();
            this.tb_button_connection_stop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.tb_button_pools = new System.Windows.Forms.ToolStripButton();
            this.tb_button_props = new System.Windows.Forms.ToolStripButton();
            this.DialogSave = new System.Windows.Forms.SaveFileDialog();
            this.DialogOpen = new System.Windows.Forms.OpenFileDialog();
            this.connection_state_timer = new System.Windows.Forms.Timer(this.components);
            this.timer_finalize_objectadd = new System.Windows.Forms.Timer(this.components);
            this.timer_control_add = new System.Windows.Forms.Timer(this.components);
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.project_bg = new System.Windows.Forms.Panel();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.context_menu_page = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmi_page_next = new System.Windows.Forms.ToolStripMenuItem();
            this.cmi_page_prev = new System.Windows.Forms.ToolStripMenuItem();
            this.cmi_page_jump = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_page_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.cmi_page_remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_page_new = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.cmi_page_props = new System.Windows.Forms.ToolStripMenuItem();
            this.DialogFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.ConnectionTimeout = new System.Windows.Forms.Timer(this.components);
            this.ReconnectTimeout = new System.Windows.Forms.Timer(this.components);
            this.CloseSplashTimer = new System.Windows.Forms.Timer(this.components);
            this.timer_backup = new System.Windows.Forms.Timer(this.components);
            this.ResetStatusLabel = new System.Windows.Forms.Timer(this.components);
            this.PrintDocument = new System.Drawing.Printing.PrintDocument();
            this.DialogPageSetup = new System.Windows.Forms.PageSetupDialog();
            this.DialogPrintPreview = new System.Windows.Forms.PrintPreviewDialog();
            this.DialogPrint = new System.Windows.Forms.PrintDialog();
            this.timer_update_object_property_list = new System.Windows.Forms.Timer(this.components);
            this.multicast_check_timer = new System.Windows.Forms.Timer(this.components);
            this.multicast_devices = new System.Windows.Forms.ListView();
            this.columnHeader33 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader34 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader35 = new System.Windows.Forms.ColumnHeader();
            this.timer_reset_show_pools = new System.Windows.Forms.Timer(this.components);
            this.PrintNetwork = new System.Drawing.Printing.PrintDocument();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.timer_update_wireless_strength = new System.Windows.Forms.Timer(this.components);
            this.PrintRI = new System.Drawing.Printing.PrintDocument();
            this.btnExport = new System.Windows.Forms.ToolStripMenuItem();
            this.ControlContainer.BottomToolStripPanel.SuspendLayout();
            this.ControlContainer.ContentPanel.SuspendLayout();
            this.ControlContainer.TopToolStripPanel.SuspendLayout();
            this.ControlContainer.SuspendLayout();
            this.tb_bottom.SuspendLayout();
            this.Status.SuspendLayout();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            this.tabControl_left.SuspendLayout();
            this.tp_objects.SuspendLayout();
            this.context_menu.SuspendLayout();
            this.tp_devices.SuspendLayout();
            this.context_menu_device.SuspendLayout();
            this.tp_templates.SuspendLayout();
            this.tabControl_templates.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.context_menu_template.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tp_comment.SuspendLayout();
            this.properties_panel.SuspendLayout();
            this.panel_events.SuspendLayout();
            this.context_menu_event.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel_connections.SuspendLayout();
            this.tc_pools_right.SuspendLayout();
            this.tp_history.SuspendLayout();
            this.tp_device_status.SuspendLayout();
            this.tp_sysvars.SuspendLayout();
            this.context_menu_variables.SuspendLayout();
            this.tp_timer.SuspendLayout();
            this.context_menu_timer.SuspendLayout();
            this.tp_macros.SuspendLayout();
            this.context_menu_macros.SuspendLayout();
            this.panel_properties.SuspendLayout();
            this.panel2.SuspendLayout();
            this.menu.SuspendLayout();
            this.toolBar.SuspendLayout();
            this.context_menu_page.SuspendLayout();
            this.SuspendLayout();
            // 
            // ControlContainer
            // 
            // 
            // ControlContainer.BottomToolStripPanel
            // 
            this.ControlContainer.BottomToolStripPanel.Controls.Add(this.Status);
            this.ControlContainer.BottomToolStripPanel.Controls.Add(this.tb_bottom);
            this.helpProvider.SetShowHelp(this.ControlContainer.BottomToolStripPanel, ((bool)(resources.GetObject("ControlContainer.BottomToolStripPanel.ShowHelp"))));
            // 
            // ControlContainer.ContentPanel
            // 
            this.ControlContainer.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.ControlContainer.ContentPanel.Controls.Add(this.split);
            this.ControlContainer.ContentPanel.Controls.Add(this.properties_panel);
            this.helpProvider.SetShowHelp(this.ControlContainer.ContentPanel, ((bool)(resources.GetObject("ControlContainer.ContentPanel.ShowHelp"))));
            resources.ApplyResources(this.ControlContainer.ContentPanel, "ControlContainer.ContentPanel");
            resources.ApplyResources(this.ControlContainer, "ControlContainer");
            this.helpProvider.SetShowHelp(this.ControlContainer.LeftToolStripPanel, ((bool)(resources.GetObject("ControlContainer.LeftToolStripPanel.ShowHelp"))));
            this.ControlContainer.LeftToolStripPanelVisible = false;
            this.ControlContainer.Name = "ControlContainer";
            this.helpProvider.SetShowHelp(this.ControlContainer.RightToolStripPanel, ((bool)(resources.GetObject("ControlContainer.RightToolStripPanel.ShowHelp"))));
            this.ControlContainer.RightToolStripPanelVisible = false;
            this.helpProvider.SetShowHelp(this.ControlContainer, ((bool)(resources.GetObject("ControlContainer.ShowHelp"))));
            // 
            // ControlContainer.TopToolStripPanel
            // 
            this.ControlContainer.TopToolStripPanel.Controls.Add(this.menu);
            this.ControlContainer.TopToolStripPanel.Controls.Add(this.toolBar);
            this.helpProvider.SetShowHelp(this.ControlContainer.TopToolStripPanel, ((bool)(resources.GetObject("ControlContainer.TopToolStripPanel.ShowHelp"))));
            // 
            // tb_bottom
            // 
            resources.ApplyResources(this.tb_bottom, "tb_bottom");
            this.tb_bottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tb_network_manager,
            this.toolStripSeparator41,
            this.label_device_info,
            this.toolStripSeparator43,
            this.tb_send_to_device,
            this.tb_run_on_device,
            this.tb_close_on_device,
            this.toolStripSeparator42,
            this.label_license_minimum});
            this.tb_bottom.Name = "tb_bottom";
            this.helpProvider.SetShowHelp(this.tb_bottom, ((bool)(resources.GetObject("tb_bottom.ShowHelp"))));
            // 
            // tb_network_manager
            // 
            resources.ApplyResources(this.tb_network_manager, "tb_network_manager");
            this.tb_network_manager.Name = "tb_network_manager";
            this.tb_network_manager.Click += new System.EventHandler(this.tb_network_manager_Click);
            // 
            // toolStripSeparator41
            // 
            this.toolStripSeparator41.Name = "toolStripSeparator41";
            resources.ApplyResources(this.toolStripSeparator41, "toolStripSeparator41");
            // 
            // label_device_info
            // 
            this.label_device_info.Image = global::scdesigner.Properties.Resources.Ixvara;
            resources.ApplyResources(this.label_device_info, "label_device_info");
            this.label_device_info.Name = "label_device_info";
            // 
            // toolStripSeparator43
            // 
            this.toolStripSeparator43.Name = "toolStripSeparator43";
            resources.ApplyResources(this.toolStripSeparator43, "toolStripSeparator43");
            // 
            // tb_send_to_device
            // 
            resources.ApplyResources(this.tb_send_to_device, "tb_send_to_device");
            this.tb_send_to_device.Name = "tb_send_to_device";
            this.tb_send_to_device.Click += new System.EventHandler(this.tb_send_to_device_Click);
            // 
            // tb_run_on_device
            // 
            resources.ApplyResources(this.tb_run_on_device, "tb_run_on_device");
            this.tb_run_on_device.Name = "tb_run_on_device";
            this.tb_run_on_device.Click += new System.EventHandler(this.tb_run_on_device_Click);
            // 
            // tb_close_on_device
            // 
            this.tb_close_on_device.Image = global::scdesigner.Properties.Resources.stop;
            resources.ApplyResources(this.tb_close_on_device, "tb_close_on_device");
            this.tb_close_on_device.Name = "tb_close_on_device";
            this.tb_close_on_device.Click += new System.EventHandler(this.tb_close_on_device_Click);
            // 
            // toolStripSeparator42
            // 
            this.toolStripSeparator42.Name = "toolStripSeparator42";
            resources.ApplyResources(this.toolStripSeparator42, "toolStripSeparator42");
            // 
            // label_license_minimum
            // 
            this.label_license_minimum.Image = global::scdesigner.Properties.Resources.keys;
            resources.ApplyResources(this.label_license_minimum, "label_license_minimum");
            this.label_license_minimum.Name = "label_license_minimum";
            // 
            // Status
            // 
            resources.ApplyResources(this.Status, "Status");
            this.Status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ProgressBar,
            this.StatusLabel});
            this.Status.Name = "Status";
            this.helpProvider.SetShowHelp(this.Status, ((bool)(resources.GetObject("Status.ShowHelp"))));
            // 
            // ProgressBar
            // 
            this.ProgressBar.Name = "ProgressBar";
            resources.ApplyResources(this.ProgressBar, "ProgressBar");
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            resources.ApplyResources(this.StatusLabel, "StatusLabel");
            this.StatusLabel.TextChanged += new System.EventHandler(this.StatusLabel_TextChanged);
            // 
            // split
            // 
            resources.ApplyResources(this.split, "split");
            this.split.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.split.Name = "split";
            // 
            // split.Panel1
            // 
            this.split.Panel1.Controls.Add(this.tabControl_left);
            this.helpProvider.SetShowHelp(this.split.Panel1, ((bool)(resources.GetObject("split.Panel1.ShowHelp"))));
            // 
            // split.Panel2
            // 
            this.split.Panel2.Controls.Add(this.project_pageselector);
            this.helpProvider.SetShowHelp(this.split.Panel2, ((bool)(resources.GetObject("split.Panel2.ShowHelp"))));
            this.helpProvider.SetShowHelp(this.split, ((bool)(resources.GetObject("split.ShowHelp"))));
            // 
            // tabControl_left
            // 
            this.tabControl_left.Controls.Add(this.tp_objects);
            this.tabControl_left.Controls.Add(this.tp_devices);
            this.tabControl_left.Controls.Add(this.tp_templates);
            this.tabControl_left.Controls.Add(this.tp_comment);
            resources.ApplyResources(this.tabControl_left, "tabControl_left");
            this.tabControl_left.ImageList = this.icons16;
            this.tabControl_left.Multiline = true;
            this.tabControl_left.Name = "tabControl_left";
            this.tabControl_left.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl_left, ((bool)(resources.GetObject("tabControl_left.ShowHelp"))));
            // 
            // tp_objects
            // 
            this.tp_objects.Controls.Add(this.project_pool);
            resources.ApplyResources(this.tp_objects, "tp_objects");
            this.tp_objects.Name = "tp_objects";
            this.helpProvider.SetShowHelp(this.tp_objects, ((bool)(resources.GetObject("tp_objects.ShowHelp"))));
            this.tp_objects.UseVisualStyleBackColor = true;
            // 
            // project_pool
            // 
            this.project_pool.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader12,
            this.columnHeader36,
            this.columnHeader37});
            this.project_pool.ContextMenuStrip = this.context_menu;
            resources.ApplyResources(this.project_pool, "project_pool");
            this.project_pool.FullRowSelect = true;
            this.project_pool.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("project_pool.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("project_pool.Groups1"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("project_pool.Groups2"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("project_pool.Groups3"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("project_pool.Groups4"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("project_pool.Groups5"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("project_pool.Groups6"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("project_pool.Groups7"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("project_pool.Groups8"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("project_pool.Groups9"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("project_pool.Groups10")))});
            this.project_pool.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.project_pool.HideSelection = false;
            this.project_pool.LabelEdit = true;
            this.project_pool.Name = "project_pool";
            this.helpProvider.SetShowHelp(this.project_pool, ((bool)(resources.GetObject("project_pool.ShowHelp"))));
            this.project_pool.SmallImageList = this.icons16;
            this.project_pool.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.project_pool.UseCompatibleStateImageBehavior = false;
            this.project_pool.View = System.Windows.Forms.View.Details;
            this.project_pool.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.project_pool_AfterLabelEdit);
            this.project_pool.SelectedIndexChanged += new System.EventHandler(this.project_pool_SelectedIndexChanged);
            this.project_pool.DoubleClick += new System.EventHandler(this.project_pool_DoubleClick);
            this.project_pool.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.project_pool_BeforeLabelEdit);
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // columnHeader12
            // 
            resources.ApplyResources(this.columnHeader12, "columnHeader12");
            // 
            // columnHeader36
            // 
            resources.ApplyResources(this.columnHeader36, "columnHeader36");
            // 
            // columnHeader37
            // 
            resources.ApplyResources(this.columnHeader37, "columnHeader37");
            // 
            // context_menu
            // 
            this.context_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmi_to_front,
            this.cmi_to_back,
            this.toolStripSeparator39,
            this.cmi_object_lock,
            this.toolStripSeparator13,
            this.cmi_cut,
            this.cmi_copy,
            this.toolStripSeparator18,
            this.cmi_del,
            this.toolStripSeparator14,
            this.cmi_props});
            this.context_menu.Name = "context_menu";
            this.helpProvider.SetShowHelp(this.context_menu, ((bool)(resources.GetObject("context_menu.ShowHelp"))));
            resources.ApplyResources(this.context_menu, "context_menu");
            this.context_menu.Opening += new System.ComponentModel.CancelEventHandler(this.context_menu_Opening);
            // 
            // cmi_to_front
            // 
            this.cmi_to_front.Name = "cmi_to_front";
            resources.ApplyResources(this.cmi_to_front, "cmi_to_front");
            this.cmi_to_front.Click += new System.EventHandler(this.mi_object_to_front_Click);
            // 
            // cmi_to_back
            // 
            this.cmi_to_back.Name = "cmi_to_back";
            resources.ApplyResources(this.cmi_to_back, "cmi_to_back");
            this.cmi_to_back.Click += new System.EventHandler(this.mi_object_to_back_Click);
            // 
            // toolStripSeparator39
            // 
            this.toolStripSeparator39.Name = "toolStripSeparator39";
            resources.ApplyResources(this.toolStripSeparator39, "toolStripSeparator39");
            // 
            // cmi_object_lock
            // 
            this.cmi_object_lock.CheckOnClick = true;
            this.cmi_object_lock.Name = "cmi_object_lock";
            resources.ApplyResources(this.cmi_object_lock, "cmi_object_lock");
            this.cmi_object_lock.Click += new System.EventHandler(this.cmi_object_lock_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // cmi_cut
            // 
            this.cmi_cut.Name = "cmi_cut";
            resources.ApplyResources(this.cmi_cut, "cmi_cut");
            this.cmi_cut.Click += new System.EventHandler(this.mi_cut_Click);
            // 
            // cmi_copy
            // 
            this.cmi_copy.Name = "cmi_copy";
            resources.ApplyResources(this.cmi_copy, "cmi_copy");
            this.cmi_copy.Click += new System.EventHandler(this.mi_copy_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // cmi_del
            // 
            this.cmi_del.Name = "cmi_del";
            resources.ApplyResources(this.cmi_del, "cmi_del");
            this.cmi_del.Click += new System.EventHandler(this.mi_object_remove_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // cmi_props
            // 
            this.cmi_props.Name = "cmi_props";
            resources.ApplyResources(this.cmi_props, "cmi_props");
            this.cmi_props.Click += new System.EventHandler(this.mi_object_props_Click);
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
            this.icons16.Images.SetKeyName(44, "Ixvara.bmp");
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
            this.icons16.Images.SetKeyName(68, "eib.bmp");
            this.icons16.Images.SetKeyName(69, "eib.bmp");
            this.icons16.Images.SetKeyName(70, "");
            this.icons16.Images.SetKeyName(71, "module.bmp");
            this.icons16.Images.SetKeyName(72, "");
            this.icons16.Images.SetKeyName(73, "");
            this.icons16.Images.SetKeyName(74, "");
            this.icons16.Images.SetKeyName(75, "");
            this.icons16.Images.SetKeyName(76, "");
            this.icons16.Images.SetKeyName(77, "document_plain.bmp");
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
            this.icons16.Images.SetKeyName(90, "webbrowser.bmp");
            this.icons16.Images.SetKeyName(91, "timeline.bmp");
            this.icons16.Images.SetKeyName(92, "calendar.bmp");
            this.icons16.Images.SetKeyName(93, "ga_1.bmp");
            this.icons16.Images.SetKeyName(94, "ga_2.bmp");
            this.icons16.Images.SetKeyName(95, "ga_3.bmp");
            this.icons16.Images.SetKeyName(96, "chart.bmp");
            this.icons16.Images.SetKeyName(97, "Ixvara.bmp");
            this.icons16.Images.SetKeyName(98, "method.bmp");
            this.icons16.Images.SetKeyName(99, "module.bmp");
            this.icons16.Images.SetKeyName(100, "module.bmp");
            this.icons16.Images.SetKeyName(101, "module.bmp");
            this.icons16.Images.SetKeyName(102, "module.bmp");
            this.icons16.Images.SetKeyName(103, "StumpflMirror.ico");
            this.icons16.Images.SetKeyName(104, "upnp.bmp");
            this.icons16.Images.SetKeyName(105, "rss.bmp");
            this.icons16.Images.SetKeyName(106, "eib.bmp");
            this.icons16.Images.SetKeyName(107, "homelogo.bmp");
            // 
            // tp_devices
            // 
            this.tp_devices.Controls.Add(this.device_pool);
            resources.ApplyResources(this.tp_devices, "tp_devices");
            this.tp_devices.Name = "tp_devices";
            this.helpProvider.SetShowHelp(this.tp_devices, ((bool)(resources.GetObject("tp_devices.ShowHelp"))));
            this.tp_devices.UseVisualStyleBackColor = true;
            // 
            // device_pool
            // 
            this.device_pool.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader25,
            this.columnHeader26,
            this.columnHeader27});
            this.device_pool.ContextMenuStrip = this.context_menu_device;
            resources.ApplyResources(this.device_pool, "device_pool");
            this.device_pool.FullRowSelect = true;
            this.device_pool.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups1"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups2"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups3"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups4"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups5"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups6"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups7"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups8"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups9"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups10"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups11"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups12"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups13"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups14"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups15"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("device_pool.Groups16")))});
            this.device_pool.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.device_pool.HideSelection = false;
            this.device_pool.LabelEdit = true;
            this.device_pool.MultiSelect = false;
            this.device_pool.Name = "device_pool";
            this.helpProvider.SetShowHelp(this.device_pool, ((bool)(resources.GetObject("device_pool.ShowHelp"))));
            this.device_pool.SmallImageList = this.icons16;
            this.device_pool.UseCompatibleStateImageBehavior = false;
            this.device_pool.View = System.Windows.Forms.View.Details;
            this.device_pool.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.device_pool_AfterLabelEdit);
            this.device_pool.SelectedIndexChanged += new System.EventHandler(this.device_pool_SelectedIndexChanged);
            this.device_pool.DoubleClick += new System.EventHandler(this.device_pool_DoubleClick);
            this.device_pool.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.device_pool_BeforeLabelEdit);
            this.device_pool.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.device_pool_ItemDrag);
            this.device_pool.Click += new System.EventHandler(this.pool_Enter);
            // 
            // columnHeader25
            // 
            resources.ApplyResources(this.columnHeader25, "columnHeader25");
            // 
            // columnHeader26
            // 
            resources.ApplyResources(this.columnHeader26, "columnHeader26");
            // 
            // columnHeader27
            // 
            resources.ApplyResources(this.columnHeader27, "columnHeader27");
            // 
            // context_menu_device
            // 
            this.context_menu_device.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmi_new_device,
            this.toolStripSeparator23,
            this.cmi_remove_device,
            this.toolStripSeparator24,
            this.cmi_connection_log,
            this.toolStripSeparator33,
            this.cmi_device_props});
            this.context_menu_device.Name = "context_menu_device";
            this.helpProvider.SetShowHelp(this.context_menu_device, ((bool)(resources.GetObject("context_menu_device.ShowHelp"))));
            resources.ApplyResources(this.context_menu_device, "context_menu_device");
            this.context_menu_device.Opening += new System.ComponentModel.CancelEventHandler(this.context_menu_device_Opening);
            // 
            // cmi_new_device
            // 
            this.cmi_new_device.Name = "cmi_new_device";
            resources.ApplyResources(this.cmi_new_device, "cmi_new_device");
            this.cmi_new_device.Click += new System.EventHandler(this.cmi_new_device_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
            // 
            // cmi_remove_device
            // 
            this.cmi_remove_device.Name = "cmi_remove_device";
            resources.ApplyResources(this.cmi_remove_device, "cmi_remove_device");
            this.cmi_remove_device.Click += new System.EventHandler(this.cmi_remove_device_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
            // 
            // cmi_connection_log
            // 
            resources.ApplyResources(this.cmi_connection_log, "cmi_connection_log");
            this.cmi_connection_log.Name = "cmi_connection_log";
            this.cmi_connection_log.Click += new System.EventHandler(this.cmi_connection_log_Click);
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            resources.ApplyResources(this.toolStripSeparator33, "toolStripSeparator33");
            // 
            // cmi_device_props
            // 
            this.cmi_device_props.Name = "cmi_device_props";
            resources.ApplyResources(this.cmi_device_props, "cmi_device_props");
            this.cmi_device_props.Click += new System.EventHandler(this.cmi_device_props_Click);
            // 
            // tp_templates
            // 
            this.tp_templates.Controls.Add(this.tabControl_templates);
            this.tp_templates.Controls.Add(this.gb_preview_template);
            resources.ApplyResources(this.tp_templates, "tp_templates");
            this.tp_templates.Name = "tp_templates";
            this.helpProvider.SetShowHelp(this.tp_templates, ((bool)(resources.GetObject("tp_templates.ShowHelp"))));
            this.tp_templates.UseVisualStyleBackColor = true;
            // 
            // tabControl_templates
            // 
            this.tabControl_templates.Controls.Add(this.tabPage1);
            this.tabControl_templates.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl_templates, "tabControl_templates");
            this.tabControl_templates.ImageList = this.icons16;
            this.tabControl_templates.Name = "tabControl_templates";
            this.tabControl_templates.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tabControl_templates, ((bool)(resources.GetObject("tabControl_templates.ShowHelp"))));
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.template_pool);
            this.tabPage1.Controls.Add(this.toolbar_templates);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, ((bool)(resources.GetObject("tabPage1.ShowHelp"))));
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // template_pool
            // 
            this.template_pool.AllowDrop = true;
            this.template_pool.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader15,
            this.columnHeader16});
            this.template_pool.ContextMenuStrip = this.context_menu_template;
            resources.ApplyResources(this.template_pool, "template_pool");
            this.template_pool.FullRowSelect = true;
            this.template_pool.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.template_pool.HideSelection = false;
            this.template_pool.LabelEdit = true;
            this.template_pool.MultiSelect = false;
            this.template_pool.Name = "template_pool";
            this.helpProvider.SetShowHelp(this.template_pool, ((bool)(resources.GetObject("template_pool.ShowHelp"))));
            this.template_pool.SmallImageList = this.icons16;
            this.template_pool.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.template_pool.UseCompatibleStateImageBehavior = false;
            this.template_pool.View = System.Windows.Forms.View.Details;
            this.template_pool.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.template_pool_AfterLabelEdit);
            this.template_pool.SelectedIndexChanged += new System.EventHandler(this.template_pool_SelectedIndexChanged);
            this.template_pool.DoubleClick += new System.EventHandler(this.template_pool_DoubleClick);
            this.template_pool.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.template_pool_ItemDrag);
            // 
            // columnHeader15
            // 
            resources.ApplyResources(this.columnHeader15, "columnHeader15");
            // 
            // columnHeader16
            // 
            resources.ApplyResources(this.columnHeader16, "columnHeader16");
            // 
            // context_menu_template
            // 
            this.context_menu_template.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmi_template_new,
            this.cmi_template_delete,
            this.toolStripSeparator11,
            this.cmi_template_duplicate,
            this.toolStripSeparator25,
            this.cmi_template_save_to_default,
            this.cmi_template_properties});
            this.context_menu_template.Name = "context_menu_template";
            this.helpProvider.SetShowHelp(this.context_menu_template, ((bool)(resources.GetObject("context_menu_template.ShowHelp"))));
            resources.ApplyResources(this.context_menu_template, "context_menu_template");
            // 
            // cmi_template_new
            // 
            this.cmi_template_new.Name = "cmi_template_new";
            resources.ApplyResources(this.cmi_template_new, "cmi_template_new");
            this.cmi_template_new.Click += new System.EventHandler(this.cmi_template_new_Click);
            // 
            // cmi_template_delete
            // 
            resources.ApplyResources(this.cmi_template_delete, "cmi_template_delete");
            this.cmi_template_delete.Name = "cmi_template_delete";
            this.cmi_template_delete.Click += new System.EventHandler(this.cmi_template_delete_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // cmi_template_duplicate
            // 
            resources.ApplyResources(this.cmi_template_duplicate, "cmi_template_duplicate");
            this.cmi_template_duplicate.Name = "cmi_template_duplicate";
            this.cmi_template_duplicate.Click += new System.EventHandler(this.cmi_template_duplicate_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            resources.ApplyResources(this.toolStripSeparator25, "toolStripSeparator25");
            // 
            // cmi_template_save_to_default
            // 
            resources.ApplyResources(this.cmi_template_save_to_default, "cmi_template_save_to_default");
            this.cmi_template_save_to_default.Name = "cmi_template_save_to_default";
            this.cmi_template_save_to_default.Click += new System.EventHandler(this.cmi_template_save_to_default_Click);
            // 
            // cmi_template_properties
            // 
            resources.ApplyResources(this.cmi_template_properties, "cmi_template_properties");
            this.cmi_template_properties.Name = "cmi_template_properties";
            this.cmi_template_properties.Click += new System.EventHandler(this.cmi_template_properties_Click);
            // 
            // toolbar_templates
            // 
            resources.ApplyResources(this.toolbar_templates, "toolbar_templates");
            this.toolbar_templates.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tb_button_template_add,
            this.tb_button_template_rem,
            this.tb_button_template_props,
            this.tb_button_template_load,
            this.tb_button_template_save});
            this.toolbar_templates.ImageList = this.icons16;
            this.toolbar_templates.Name = "toolbar_templates";
            this.helpProvider.SetShowHelp(this.toolbar_templates, ((bool)(resources.GetObject("toolbar_templates.ShowHelp"))));
            this.toolbar_templates.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolbar_templates_ButtonClick);
            // 
            // tb_button_template_add
            // 
            resources.ApplyResources(this.tb_button_template_add, "tb_button_template_add");
            this.tb_button_template_add.Name = "tb_button_template_add";
            // 
            // tb_button_template_rem
            // 
            resources.ApplyResources(this.tb_button_template_rem, "tb_button_template_rem");
            this.tb_button_template_rem.Name = "tb_button_template_rem";
            // 
            // tb_button_template_props
            // 
            resources.ApplyResources(this.tb_button_template_props, "tb_button_template_props");
            this.tb_button_template_props.Name = "tb_button_template_props";
            // 
            // tb_button_template_load
            // 
            resources.ApplyResources(this.tb_button_template_load, "tb_button_template_load");
            this.tb_button_template_load.Name = "tb_button_template_load";
            // 
            // tb_button_template_save
            // 
            resources.ApplyResources(this.tb_button_template_save, "tb_button_template_save");
            this.tb_button_template_save.Name = "tb_button_template_save";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.template_standard_pool);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, ((bool)(resources.GetObject("tabPage2.ShowHelp"))));
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // template_standard_pool
            // 
            this.template_standard_pool.AllowDrop = true;
            this.template_standard_pool.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader19,
            this.columnHeader20});
            resources.ApplyResources(this.template_standard_pool, "template_standard_pool");
            this.template_standard_pool.FullRowSelect = true;
            this.template_standard_pool.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.template_standard_pool.HideSelection = false;
            this.template_standard_pool.MultiSelect = false;
            this.template_standard_pool.Name = "template_standard_pool";
            this.helpProvider.SetShowHelp(this.template_standard_pool, ((bool)(resources.GetObject("template_standard_pool.ShowHelp"))));
            this.template_standard_pool.SmallImageList = this.icons16;
            this.template_standard_pool.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.template_standard_pool.UseCompatibleStateImageBehavior = false;
            this.template_standard_pool.View = System.Windows.Forms.View.Details;
            this.template_standard_pool.SelectedIndexChanged += new System.EventHandler(this.template_standard_pool_SelectedIndexChanged);
            this.template_standard_pool.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.template_standard_pool_ItemDrag);
            // 
            // columnHeader19
            // 
            resources.ApplyResources(this.columnHeader19, "columnHeader19");
            // 
            // columnHeader20
            // 
            resources.ApplyResources(this.columnHeader20, "columnHeader20");
            // 
            // gb_preview_template
            // 
            resources.ApplyResources(this.gb_preview_template, "gb_preview_template");
            this.gb_preview_template.Name = "gb_preview_template";
            this.helpProvider.SetShowHelp(this.gb_preview_template, ((bool)(resources.GetObject("gb_preview_template.ShowHelp"))));
            this.gb_preview_template.TabStop = false;
            // 
            // tp_comment
            // 
            this.tp_comment.Controls.Add(this.comment);
            resources.ApplyResources(this.tp_comment, "tp_comment");
            this.tp_comment.Name = "tp_comment";
            this.helpProvider.SetShowHelp(this.tp_comment, ((bool)(resources.GetObject("tp_comment.ShowHelp"))));
            this.tp_comment.UseVisualStyleBackColor = true;
            // 
            // comment
            // 
            this.comment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.comment, "comment");
            this.comment.Name = "comment";
            this.helpProvider.SetShowHelp(this.comment, ((bool)(resources.GetObject("comment.ShowHelp"))));
            // 
            // project_pageselector
            // 
            resources.ApplyResources(this.project_pageselector, "project_pageselector");
            this.project_pageselector.ImageList = this.icons16;
            this.project_pageselector.Name = "project_pageselector";
            this.project_pageselector.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.project_pageselector, ((bool)(resources.GetObject("project_pageselector.ShowHelp"))));
            this.project_pageselector.MouseDown += new System.Windows.Forms.MouseEventHandler(this.project_pageselector_MouseDown);
            this.project_pageselector.SelectedIndexChanged += new System.EventHandler(this.project_pageselector_SelectedIndexChanged);
            // 
            // properties_panel
            // 
            this.properties_panel.AllowDrop = true;
            this.properties_panel.BackColor = System.Drawing.Color.Transparent;
            this.properties_panel.Controls.Add(this.panel_events);
            this.properties_panel.Controls.Add(this.splitter2);
            this.properties_panel.Controls.Add(this.panel_connections);
            this.properties_panel.Controls.Add(this.splitter1);
            this.properties_panel.Controls.Add(this.panel_properties);
            resources.ApplyResources(this.properties_panel, "properties_panel");
            this.properties_panel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.properties_panel.Name = "properties_panel";
            this.helpProvider.SetShowHelp(this.properties_panel, ((bool)(resources.GetObject("properties_panel.ShowHelp"))));
            // 
            // panel_events
            // 
            this.panel_events.Controls.Add(this.properties_events);
            this.panel_events.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel_events, "panel_events");
            this.panel_events.Name = "panel_events";
            this.helpProvider.SetShowHelp(this.panel_events, ((bool)(resources.GetObject("panel_events.ShowHelp"))));
            // 
            // properties_events
            // 
            this.properties_events.CheckBoxes = true;
            this.properties_events.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader18,
            this.columnHeader23});
            this.properties_events.ContextMenuStrip = this.context_menu_event;
            resources.ApplyResources(this.properties_events, "properties_events");
            this.properties_events.FullRowSelect = true;
            this.properties_events.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.properties_events.Name = "properties_events";
            this.helpProvider.SetShowHelp(this.properties_events, ((bool)(resources.GetObject("properties_events.ShowHelp"))));
            this.properties_events.ShowItemToolTips = true;
            this.properties_events.SmallImageList = this.DriverIcons;
            this.properties_events.UseCompatibleStateImageBehavior = false;
            this.properties_events.View = System.Windows.Forms.View.Details;
            this.properties_events.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.properties_events_ItemChecked);
            this.properties_events.SelectedIndexChanged += new System.EventHandler(this.properties_events_SelectedIndexChanged);
            this.properties_events.DoubleClick += new System.EventHandler(this.properties_events_DoubleClick);
            // 
            // columnHeader18
            // 
            resources.ApplyResources(this.columnHeader18, "columnHeader18");
            // 
            // columnHeader23
            // 
            resources.ApplyResources(this.columnHeader23, "columnHeader23");
            // 
            // context_menu_event
            // 
            this.context_menu_event.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmi_event_new,
            this.toolStripSeparator48,
            this.cmi_event_del,
            this.toolStripSeparator46,
            this.cmi_event_cut,
            this.cmi_event_copy,
            this.cmi_event_paste,
            this.toolStripSeparator47,
            this.cmi_event_properties});
            this.context_menu_event.Name = "context_menu_event";
            this.helpProvider.SetShowHelp(this.context_menu_event, ((bool)(resources.GetObject("context_menu_event.ShowHelp"))));
            resources.ApplyResources(this.context_menu_event, "context_menu_event");
            this.context_menu_event.Opening += new System.ComponentModel.CancelEventHandler(this.context_menu_event_Opening);
            // 
            // cmi_event_new
            // 
            this.cmi_event_new.Name = "cmi_event_new";
            resources.ApplyResources(this.cmi_event_new, "cmi_event_new");
            this.cmi_event_new.Click += new System.EventHandler(this.cmi_event_new_Click);
            // 
            // toolStripSeparator48
            // 
            this.toolStripSeparator48.Name = "toolStripSeparator48";
            resources.ApplyResources(this.toolStripSeparator48, "toolStripSeparator48");
            // 
            // cmi_event_del
            // 
            this.cmi_event_del.Name = "cmi_event_del";
            resources.ApplyResources(this.cmi_event_del, "cmi_event_del");
            this.cmi_event_del.Click += new System.EventHandler(this.cmi_events_del_Click);
            // 
            // toolStripSeparator46
            // 
            this.toolStripSeparator46.Name = "toolStripSeparator46";
            resources.ApplyResources(this.toolStripSeparator46, "toolStripSeparator46");
            // 
            // cmi_event_cut
            // 
            this.cmi_event_cut.Name = "cmi_event_cut";
            resources.ApplyResources(this.cmi_event_cut, "cmi_event_cut");
            this.cmi_event_cut.Click += new System.EventHandler(this.cmi_event_cut_Click);
            // 
            // cmi_event_copy
            // 
            this.cmi_event_copy.Name = "cmi_event_copy";
            resources.ApplyResources(this.cmi_event_copy, "cmi_event_copy");
            this.cmi_event_copy.Click += new System.EventHandler(this.cmi_event_copy_Click);
            // 
            // cmi_event_paste
            // 
            this.cmi_event_paste.Name = "cmi_event_paste";
            resources.ApplyResources(this.cmi_event_paste, "cmi_event_paste");
            this.cmi_event_paste.Click += new System.EventHandler(this.cmi_event_paste_Click);
            // 
            // toolStripSeparator47
            // 
            this.toolStripSeparator47.Name = "toolStripSeparator47";
            resources.ApplyResources(this.toolStripSeparator47, "toolStripSeparator47");
            // 
            // cmi_event_properties
            // 
            this.cmi_event_properties.Name = "cmi_event_properties";
            resources.ApplyResources(this.cmi_event_properties, "cmi_event_properties");
            this.cmi_event_properties.Click += new System.EventHandler(this.cmi_event_properties_Click);
            // 
            // DriverIcons
            // 
            this.DriverIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DriverIcons.ImageStream")));
            this.DriverIcons.TransparentColor = System.Drawing.Color.Magenta;
            this.DriverIcons.Images.SetKeyName(0, "sendvalue.bmp");
            this.DriverIcons.Images.SetKeyName(1, "1.bmp");
            this.DriverIcons.Images.SetKeyName(2, "2.bmp");
            this.DriverIcons.Images.SetKeyName(3, "3.bmp");
            this.DriverIcons.Images.SetKeyName(4, "4.bmp");
            this.DriverIcons.Images.SetKeyName(5, "5.bmp");
            this.DriverIcons.Images.SetKeyName(6, "6.bmp");
            this.DriverIcons.Images.SetKeyName(7, "7.bmp");
            this.DriverIcons.Images.SetKeyName(8, "8.bmp");
            this.DriverIcons.Images.SetKeyName(9, "9.bmp");
            this.DriverIcons.Images.SetKeyName(10, "10.bmp");
            this.DriverIcons.Images.SetKeyName(11, "11.bmp");
            this.DriverIcons.Images.SetKeyName(12, "12.bmp");
            this.DriverIcons.Images.SetKeyName(13, "13.bmp");
            this.DriverIcons.Images.SetKeyName(14, "14.bmp");
            this.DriverIcons.Images.SetKeyName(15, "15.bmp");
            this.DriverIcons.Images.SetKeyName(16, "16.bmp");
            this.DriverIcons.Images.SetKeyName(17, "17.bmp");
            this.DriverIcons.Images.SetKeyName(18, "18.bmp");
            this.DriverIcons.Images.SetKeyName(19, "19.bmp");
            this.DriverIcons.Images.SetKeyName(20, "20.bmp");
            this.DriverIcons.Images.SetKeyName(21, "21.bmp");
            this.DriverIcons.Images.SetKeyName(22, "22.bmp");
            this.DriverIcons.Images.SetKeyName(23, "23.bmp");
            this.DriverIcons.Images.SetKeyName(24, "24.bmp");
            this.DriverIcons.Images.SetKeyName(25, "25.bmp");
            this.DriverIcons.Images.SetKeyName(26, "26.bmp");
            this.DriverIcons.Images.SetKeyName(27, "27.bmp");
            this.DriverIcons.Images.SetKeyName(28, "28.bmp");
            this.DriverIcons.Images.SetKeyName(29, "29.bmp");
            this.DriverIcons.Images.SetKeyName(30, "30.bmp");
            this.DriverIcons.Images.SetKeyName(31, "31.bmp");
            this.DriverIcons.Images.SetKeyName(32, "32.bmp");
            this.DriverIcons.Images.SetKeyName(33, "33.bmp");
            this.DriverIcons.Images.SetKeyName(34, "34.bmp");
            this.DriverIcons.Images.SetKeyName(35, "35.bmp");
            this.DriverIcons.Images.SetKeyName(36, "36.bmp");
            this.DriverIcons.Images.SetKeyName(37, "37.bmp");
            this.DriverIcons.Images.SetKeyName(38, "38.bmp");
            this.DriverIcons.Images.SetKeyName(39, "39.bmp");
            this.DriverIcons.Images.SetKeyName(40, "linkvalue.bmp");
            this.DriverIcons.Images.SetKeyName(41, "getvalue.bmp");
            this.DriverIcons.Images.SetKeyName(42, "sendvalue.bmp");
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // splitter2
            // 
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.helpProvider.SetShowHelp(this.splitter2, ((bool)(resources.GetObject("splitter2.ShowHelp"))));
            this.splitter2.TabStop = false;
            // 
            // panel_connections
            // 
            this.panel_connections.BackColor = System.Drawing.Color.Transparent;
            this.panel_connections.Controls.Add(this.tc_pools_right);
            resources.ApplyResources(this.panel_connections, "panel_connections");
            this.panel_connections.Name = "panel_connections";
            this.helpProvider.SetShowHelp(this.panel_connections, ((bool)(resources.GetObject("panel_connections.ShowHelp"))));
            // 
            // tc_pools_right
            // 
            this.tc_pools_right.Controls.Add(this.tp_history);
            this.tc_pools_right.Controls.Add(this.tp_device_status);
            this.tc_pools_right.Controls.Add(this.tp_sysvars);
            this.tc_pools_right.Controls.Add(this.tp_timer);
            this.tc_pools_right.Controls.Add(this.tp_macros);
            resources.ApplyResources(this.tc_pools_right, "tc_pools_right");
            this.tc_pools_right.ImageList = this.icons16;
            this.tc_pools_right.Name = "tc_pools_right";
            this.tc_pools_right.SelectedIndex = 0;
            this.helpProvider.SetShowHelp(this.tc_pools_right, ((bool)(resources.GetObject("tc_pools_right.ShowHelp"))));
            // 
            // tp_history
            // 
            this.tp_history.Controls.Add(this.project_history);
            resources.ApplyResources(this.tp_history, "tp_history");
            this.tp_history.Name = "tp_history";
            this.helpProvider.SetShowHelp(this.tp_history, ((bool)(resources.GetObject("tp_history.ShowHelp"))));
            this.tp_history.UseVisualStyleBackColor = true;
            // 
            // project_history
            // 
            this.project_history.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader21,
            this.columnHeader22});
            resources.ApplyResources(this.project_history, "project_history");
            this.project_history.FullRowSelect = true;
            this.project_history.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.project_history.MultiSelect = false;
            this.project_history.Name = "project_history";
            this.helpProvider.SetShowHelp(this.project_history, ((bool)(resources.GetObject("project_history.ShowHelp"))));
            this.project_history.SmallImageList = this.icons16;
            this.project_history.UseCompatibleStateImageBehavior = false;
            this.project_history.View = System.Windows.Forms.View.Details;
            this.project_history.Click += new System.EventHandler(this.project_history_Click);
            // 
            // columnHeader21
            // 
            resources.ApplyResources(this.columnHeader21, "columnHeader21");
            // 
            // columnHeader22
            // 
            resources.ApplyResources(this.columnHeader22, "columnHeader22");
            // 
            // tp_device_status
            // 
            this.tp_device_status.Controls.Add(this.project_connections);
            resources.ApplyResources(this.tp_device_status, "tp_device_status");
            this.tp_device_status.Name = "tp_device_status";
            this.helpProvider.SetShowHelp(this.tp_device_status, ((bool)(resources.GetObject("tp_device_status.ShowHelp"))));
            this.tp_device_status.UseVisualStyleBackColor = true;
            // 
            // project_connections
            // 
            this.project_connections.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader17});
            resources.ApplyResources(this.project_connections, "project_connections");
            this.project_connections.FullRowSelect = true;
            this.project_connections.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.project_connections.MultiSelect = false;
            this.project_connections.Name = "project_connections";
            this.helpProvider.SetShowHelp(this.project_connections, ((bool)(resources.GetObject("project_connections.ShowHelp"))));
            this.project_connections.ShowItemToolTips = true;
            this.project_connections.SmallImageList = this.icons16;
            this.project_connections.UseCompatibleStateImageBehavior = false;
            this.project_connections.View = System.Windows.Forms.View.Details;
            this.project_connections.DoubleClick += new System.EventHandler(this.project_connections_DoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader17
            // 
            resources.ApplyResources(this.columnHeader17, "columnHeader17");
            // 
            // tp_sysvars
            // 
            this.tp_sysvars.Controls.Add(this.system_variables);
            resources.ApplyResources(this.tp_sysvars, "tp_sysvars");
            this.tp_sysvars.Name = "tp_sysvars";
            this.helpProvider.SetShowHelp(this.tp_sysvars, ((bool)(resources.GetObject("tp_sysvars.ShowHelp"))));
            this.tp_sysvars.UseVisualStyleBackColor = true;
            // 
            // system_variables
            // 
            this.system_variables.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader32,
            this.columnHeader31,
            this.columnHeader13});
            this.system_variables.ContextMenuStrip = this.context_menu_variables;
            resources.ApplyResources(this.system_variables, "system_variables");
            this.system_variables.FullRowSelect = true;
            this.system_variables.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.system_variables.MultiSelect = false;
            this.system_variables.Name = "system_variables";
            this.helpProvider.SetShowHelp(this.system_variables, ((bool)(resources.GetObject("system_variables.ShowHelp"))));
            this.system_variables.ShowItemToolTips = true;
            this.system_variables.SmallImageList = this.icons16;
            this.system_variables.UseCompatibleStateImageBehavior = false;
            this.system_variables.View = System.Windows.Forms.View.Details;
            this.system_variables.DoubleClick += new System.EventHandler(this.system_variables_DoubleClick);
            // 
            // columnHeader32
            // 
            resources.ApplyResources(this.columnHeader32, "columnHeader32");
            // 
            // columnHeader31
            // 
            resources.ApplyResources(this.columnHeader31, "columnHeader31");
            // 
            // columnHeader13
            // 
            resources.ApplyResources(this.columnHeader13, "columnHeader13");
            // 
            // context_menu_variables
            // 
            this.context_menu_variables.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmi_variables_new,
            this.toolStripSeparator34,
            this.cmi_variables_del,
            this.toolStripSeparator37,
            this.cmi_duplicate_var,
            this.toolStripSeparator52,
            this.cmi_variables_properties});
            this.context_menu_variables.Name = "context_menu_template";
            this.helpProvider.SetShowHelp(this.context_menu_variables, ((bool)(resources.GetObject("context_menu_variables.ShowHelp"))));
            resources.ApplyResources(this.context_menu_variables, "context_menu_variables");
            this.context_menu_variables.Opening += new System.ComponentModel.CancelEventHandler(this.context_menu_variables_Opening);
            // 
            // cmi_variables_new
            // 
            this.cmi_variables_new.Name = "cmi_variables_new";
            resources.ApplyResources(this.cmi_variables_new, "cmi_variables_new");
            this.cmi_variables_new.Click += new System.EventHandler(this.cmi_variables_new_Click);
            // 
            // toolStripSeparator34
            // 
            this.toolStripSeparator34.Name = "toolStripSeparator34";
            resources.ApplyResources(this.toolStripSeparator34, "toolStripSeparator34");
            // 
            // cmi_variables_del
            // 
            this.cmi_variables_del.Name = "cmi_variables_del";
            resources.ApplyResources(this.cmi_variables_del, "cmi_variables_del");
            this.cmi_variables_del.Click += new System.EventHandler(this.cmi_variables_del_Click);
            // 
            // toolStripSeparator37
            // 
            this.toolStripSeparator37.Name = "toolStripSeparator37";
            resources.ApplyResources(this.toolStripSeparator37, "toolStripSeparator37");
            // 
            // cmi_duplicate_var
            // 
            this.cmi_duplicate_var.Name = "cmi_duplicate_var";
            resources.ApplyResources(this.cmi_duplicate_var, "cmi_duplicate_var");
            this.cmi_duplicate_var.Click += new System.EventHandler(this.cmi_duplicate_var_Click);
            // 
            // toolStripSeparator52
            // 
            this.toolStripSeparator52.Name = "toolStripSeparator52";
            resources.ApplyResources(this.toolStripSeparator52, "toolStripSeparator52");
            // 
            // cmi_variables_properties
            // 
            this.cmi_variables_properties.Name = "cmi_variables_properties";
            resources.ApplyResources(this.cmi_variables_properties, "cmi_variables_properties");
            this.cmi_variables_properties.Click += new System.EventHandler(this.cmi_variables_properties_Click);
            // 
            // tp_timer
            // 
            this.tp_timer.Controls.Add(this.project_timer);
            resources.ApplyResources(this.tp_timer, "tp_timer");
            this.tp_timer.Name = "tp_timer";
            this.helpProvider.SetShowHelp(this.tp_timer, ((bool)(resources.GetObject("tp_timer.ShowHelp"))));
            this.tp_timer.UseVisualStyleBackColor = true;
            // 
            // project_timer
            // 
            this.project_timer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader29,
            this.columnHeader30});
            this.project_timer.ContextMenuStrip = this.context_menu_timer;
            resources.ApplyResources(this.project_timer, "project_timer");
            this.project_timer.FullRowSelect = true;
            this.project_timer.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.project_timer.MultiSelect = false;
            this.project_timer.Name = "project_timer";
            this.helpProvider.SetShowHelp(this.project_timer, ((bool)(resources.GetObject("project_timer.ShowHelp"))));
            this.project_timer.ShowItemToolTips = true;
            this.project_timer.SmallImageList = this.icons16;
            this.project_timer.UseCompatibleStateImageBehavior = false;
            this.project_timer.View = System.Windows.Forms.View.Details;
            this.project_timer.DoubleClick += new System.EventHandler(this.project_timer_DoubleClick);
            // 
            // columnHeader29
            // 
            resources.ApplyResources(this.columnHeader29, "columnHeader29");
            // 
            // columnHeader30
            // 
            resources.ApplyResources(this.columnHeader30, "columnHeader30");
            // 
            // context_menu_timer
            // 
            this.context_menu_timer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmi_timer_new,
            this.toolStripSeparator35,
            this.cmi_timer_del,
            this.toolStripSeparator53,
            this.cmi_duplicate_timer,
            this.toolStripSeparator36,
            this.cmi_timer_properties});
            this.context_menu_timer.Name = "context_menu_template";
            this.helpProvider.SetShowHelp(this.context_menu_timer, ((bool)(resources.GetObject("context_menu_timer.ShowHelp"))));
            resources.ApplyResources(this.context_menu_timer, "context_menu_timer");
            this.context_menu_timer.Opening += new System.ComponentModel.CancelEventHandler(this.context_menu_timer_Opening);
            // 
            // cmi_timer_new
            // 
            this.cmi_timer_new.Name = "cmi_timer_new";
            resources.ApplyResources(this.cmi_timer_new, "cmi_timer_new");
            this.cmi_timer_new.Click += new System.EventHandler(this.cmi_timer_new_Click);
            // 
            // toolStripSeparator35
            // 
            this.toolStripSeparator35.Name = "toolStripSeparator35";
            resources.ApplyResources(this.toolStripSeparator35, "toolStripSeparator35");
            // 
            // cmi_timer_del
            // 
            this.cmi_timer_del.Name = "cmi_timer_del";
            resources.ApplyResources(this.cmi_timer_del, "cmi_timer_del");
            this.cmi_timer_del.Click += new System.EventHandler(this.cmi_timer_del_Click);
            // 
            // toolStripSeparator53
            // 
            this.toolStripSeparator53.Name = "toolStripSeparator53";
            resources.ApplyResources(this.toolStripSeparator53, "toolStripSeparator53");
            // 
            // cmi_duplicate_timer
            // 
            this.cmi_duplicate_timer.Name = "cmi_duplicate_timer";
            resources.ApplyResources(this.cmi_duplicate_timer, "cmi_duplicate_timer");
            this.cmi_duplicate_timer.Click += new System.EventHandler(this.cmi_duplicate_timer_Click);
            // 
            // toolStripSeparator36
            // 
            this.toolStripSeparator36.Name = "toolStripSeparator36";
            resources.ApplyResources(this.toolStripSeparator36, "toolStripSeparator36");
            // 
            // cmi_timer_properties
            // 
            this.cmi_timer_properties.Name = "cmi_timer_properties";
            resources.ApplyResources(this.cmi_timer_properties, "cmi_timer_properties");
            this.cmi_timer_properties.Click += new System.EventHandler(this.cmi_timer_properties_Click);
            // 
            // tp_macros
            // 
            this.tp_macros.Controls.Add(this.macro_functions);
            resources.ApplyResources(this.tp_macros, "tp_macros");
            this.tp_macros.Name = "tp_macros";
            this.helpProvider.SetShowHelp(this.tp_macros, ((bool)(resources.GetObject("tp_macros.ShowHelp"))));
            this.tp_macros.UseVisualStyleBackColor = true;
            // 
            // macro_functions
            // 
            this.macro_functions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader39,
            this.columnHeader14,
            this.columnHeader38});
            this.macro_functions.ContextMenuStrip = this.context_menu_macros;
            resources.ApplyResources(this.macro_functions, "macro_functions");
            this.macro_functions.FullRowSelect = true;
            this.macro_functions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.macro_functions.MultiSelect = false;
            this.macro_functions.Name = "macro_functions";
            this.helpProvider.SetShowHelp(this.macro_functions, ((bool)(resources.GetObject("macro_functions.ShowHelp"))));
            this.macro_functions.ShowItemToolTips = true;
            this.macro_functions.SmallImageList = this.icons16;
            this.macro_functions.UseCompatibleStateImageBehavior = false;
            this.macro_functions.View = System.Windows.Forms.View.Details;
            this.macro_functions.DoubleClick += new System.EventHandler(this.macro_functions_DoubleClick);
            // 
            // columnHeader39
            // 
            resources.ApplyResources(this.columnHeader39, "columnHeader39");
            // 
            // columnHeader14
            // 
            resources.ApplyResources(this.columnHeader14, "columnHeader14");
            // 
            // columnHeader38
            // 
            resources.ApplyResources(this.columnHeader38, "columnHeader38");
            // 
            // context_menu_macros
            // 
            this.context_menu_macros.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmi_macro_functions_new,
            this.toolStripSeparator49,
            this.cmi_macro_functions_del,
            this.toolStripSeparator54,
            this.cmi_duplicate_macro,
            this.toolStripSeparator50,
            this.cmi_macro_functions_props});
            this.context_menu_macros.Name = "context_menu_macros";
            this.helpProvider.SetShowHelp(this.context_menu_macros, ((bool)(resources.GetObject("context_menu_macros.ShowHelp"))));
            resources.ApplyResources(this.context_menu_macros, "context_menu_macros");
            this.context_menu_macros.Opening += new System.ComponentModel.CancelEventHandler(this.context_menu_macros_Opening);
            // 
            // cmi_macro_functions_new
            // 
            this.cmi_macro_functions_new.Name = "cmi_macro_functions_new";
            resources.ApplyResources(this.cmi_macro_functions_new, "cmi_macro_functions_new");
            this.cmi_macro_functions_new.Click += new System.EventHandler(this.cmi_macro_functions_new_Click);
            // 
            // toolStripSeparator49
            // 
            this.toolStripSeparator49.Name = "toolStripSeparator49";
            resources.ApplyResources(this.toolStripSeparator49, "toolStripSeparator49");
            // 
            // cmi_macro_functions_del
            // 
            this.cmi_macro_functions_del.Name = "cmi_macro_functions_del";
            resources.ApplyResources(this.cmi_macro_functions_del, "cmi_macro_functions_del");
            this.cmi_macro_functions_del.Click += new System.EventHandler(this.cmi_macro_functions_del_Click);
            // 
            // toolStripSeparator54
            // 
            this.toolStripSeparator54.Name = "toolStripSeparator54";
            resources.ApplyResources(this.toolStripSeparator54, "toolStripSeparator54");
            // 
            // cmi_duplicate_macro
            // 
            this.cmi_duplicate_macro.Name = "cmi_duplicate_macro";
            resources.ApplyResources(this.cmi_duplicate_macro, "cmi_duplicate_macro");
            this.cmi_duplicate_macro.Click += new System.EventHandler(this.cmi_duplicate_macro_Click);
            // 
            // toolStripSeparator50
            // 
            this.toolStripSeparator50.Name = "toolStripSeparator50";
            resources.ApplyResources(this.toolStripSeparator50, "toolStripSeparator50");
            // 
            // cmi_macro_functions_props
            // 
            this.cmi_macro_functions_props.Name = "cmi_macro_functions_props";
            resources.ApplyResources(this.cmi_macro_functions_props, "cmi_macro_functions_props");
            this.cmi_macro_functions_props.Click += new System.EventHandler(this.cmi_macro_functions_props_Click);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.helpProvider.SetShowHelp(this.splitter1, ((bool)(resources.GetObject("splitter1.ShowHelp"))));
            this.splitter1.TabStop = false;
            // 
            // panel_properties
            // 
            this.panel_properties.Controls.Add(this.properties_tree);
            this.panel_properties.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel_properties, "panel_properties");
            this.panel_properties.Name = "panel_properties";
            this.helpProvider.SetShowHelp(this.panel_properties, ((bool)(resources.GetObject("panel_properties.ShowHelp"))));
            // 
            // properties_tree
            // 
            this.properties_tree.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader24,
            this.columnHeader28});
            resources.ApplyResources(this.properties_tree, "properties_tree");
            this.properties_tree.FullRowSelect = true;
            this.properties_tree.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.properties_tree.MultiSelect = false;
            this.properties_tree.Name = "properties_tree";
            this.helpProvider.SetShowHelp(this.properties_tree, ((bool)(resources.GetObject("properties_tree.ShowHelp"))));
            this.properties_tree.SmallImageList = this.icons16;
            this.properties_tree.UseCompatibleStateImageBehavior = false;
            this.properties_tree.View = System.Windows.Forms.View.Details;
            this.properties_tree.DoubleClick += new System.EventHandler(this.properties_tree_DoubleClick);
            // 
            // columnHeader24
            // 
            resources.ApplyResources(this.columnHeader24, "columnHeader24");
            // 
            // columnHeader28
            // 
            resources.ApplyResources(this.columnHeader28, "columnHeader28");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label_properties);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            // 
            // label_properties
            // 
            resources.ApplyResources(this.label_properties, "label_properties");
            this.label_properties.Name = "label_properties";
            this.helpProvider.SetShowHelp(this.label_properties, ((bool)(resources.GetObject("label_properties.ShowHelp"))));
            // 
            // menu
            // 
            resources.ApplyResources(this.menu, "menu");
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_entry_file,
            this.bearbeitenToolStripMenuItem,
            this.projektToolStripMenuItem,
            this.menu_entry_extras,
            this.hilfeToolStripMenuItem});
            this.menu.Name = "menu";
            this.helpProvider.SetShowHelp(this.menu, ((bool)(resources.GetObject("menu.ShowHelp"))));
            // 
            // menu_entry_file
            // 
            this.menu_entry_file.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_new,
            this.mi_open,
            this.toolStripSeparator45,
            this.mi_save,
            this.mi_saveas,
            this.mi_save_as_copy,
            this.btnExport,
            this.toolStripSeparator20,
            this.mi_page_setup,
            this.mi_print_preview,
            this.mi_print,
            this.toolStripSeparator31,
            this.mi_export_image,
            this.toolStripSeparator30,
            this.mi_platinum3,
            this.mi_viewer,
            this.ext_program_separator,
            this.mi_mru,
            this.mru_separator,
            this.mi_exit});
            this.menu_entry_file.Name = "menu_entry_file";
            resources.ApplyResources(this.menu_entry_file, "menu_entry_file");
            // 
            // mi_new
            // 
            this.mi_new.Name = "mi_new";
            resources.ApplyResources(this.mi_new, "mi_new");
            this.mi_new.Click += new System.EventHandler(this.mi_new_Click);
            // 
            // mi_open
            // 
            this.mi_open.Name = "mi_open";
            resources.ApplyResources(this.mi_open, "mi_open");
            this.mi_open.Click += new System.EventHandler(this.mi_open_Click);
            // 
            // toolStripSeparator45
            // 
            this.toolStripSeparator45.Name = "toolStripSeparator45";
            resources.ApplyResources(this.toolStripSeparator45, "toolStripSeparator45");
            // 
            // mi_save
            // 
            this.mi_save.Name = "mi_save";
            resources.ApplyResources(this.mi_save, "mi_save");
            this.mi_save.Click += new System.EventHandler(this.mi_save_Click);
            // 
            // mi_saveas
            // 
            this.mi_saveas.Name = "mi_saveas";
            resources.ApplyResources(this.mi_saveas, "mi_saveas");
            this.mi_saveas.Click += new System.EventHandler(this.mi_saveas_Click);
            // 
            // mi_save_as_copy
            // 
            this.mi_save_as_copy.Name = "mi_save_as_copy";
            resources.ApplyResources(this.mi_save_as_copy, "mi_save_as_copy");
            this.mi_save_as_copy.Click += new System.EventHandler(this.mi_save_as_copy_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            // 
            // mi_page_setup
            // 
            this.mi_page_setup.Name = "mi_page_setup";
            resources.ApplyResources(this.mi_page_setup, "mi_page_setup");
            this.mi_page_setup.Click += new System.EventHandler(this.mi_page_setup_Click);
            // 
            // mi_print_preview
            // 
            this.mi_print_preview.Name = "mi_print_preview";
            resources.ApplyResources(this.mi_print_preview, "mi_print_preview");
            this.mi_print_preview.Click += new System.EventHandler(this.mi_print_preview_Click);
            // 
            // mi_print
            // 
            this.mi_print.Name = "mi_print";
            resources.ApplyResources(this.mi_print, "mi_print");
            this.mi_print.Click += new System.EventHandler(this.mi_print_Click);
            // 
            // toolStripSeparator31
            // 
            this.toolStripSeparator31.Name = "toolStripSeparator31";
            resources.ApplyResources(this.toolStripSeparator31, "toolStripSeparator31");
            // 
            // mi_export_image
            // 
            this.mi_export_image.Name = "mi_export_image";
            resources.ApplyResources(this.mi_export_image, "mi_export_image");
            this.mi_export_image.Click += new System.EventHandler(this.mi_export_image_Click);
            // 
            // toolStripSeparator30
            // 
            this.toolStripSeparator30.Name = "toolStripSeparator30";
            resources.ApplyResources(this.toolStripSeparator30, "toolStripSeparator30");
            // 
            // mi_platinum3
            // 
            this.mi_platinum3.Name = "mi_platinum3";
            resources.ApplyResources(this.mi_platinum3, "mi_platinum3");
            this.mi_platinum3.Click += new System.EventHandler(this.mi_platinum3_Click);
            // 
            // mi_viewer
            // 
            this.mi_viewer.Name = "mi_viewer";
            resources.ApplyResources(this.mi_viewer, "mi_viewer");
            this.mi_viewer.Click += new System.EventHandler(this.mi_viewer_Click);
            // 
            // ext_program_separator
            // 
            this.ext_program_separator.Name = "ext_program_separator";
            resources.ApplyResources(this.ext_program_separator, "ext_program_separator");
            // 
            // mi_mru
            // 
            this.mi_mru.Name = "mi_mru";
            resources.ApplyResources(this.mi_mru, "mi_mru");
            // 
            // mru_separator
            // 
            this.mru_separator.Name = "mru_separator";
            resources.ApplyResources(this.mru_separator, "mru_separator");
            // 
            // mi_exit
            // 
            this.mi_exit.Name = "mi_exit";
            resources.ApplyResources(this.mi_exit, "mi_exit");
            this.mi_exit.Click += new System.EventHandler(this.mi_exit_Click);
            // 
            // bearbeitenToolStripMenuItem
            // 
            this.bearbeitenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_undo,
            this.mi_redo,
            this.toolStripSeparator15,
            this.mi_cut,
            this.mi_copy,
            this.mi_paste,
            this.mi_delete,
            this.toolStripSeparator17,
            this.mi_selectall});
            this.bearbeitenToolStripMenuItem.Name = "bearbeitenToolStripMenuItem";
            resources.ApplyResources(this.bearbeitenToolStripMenuItem, "bearbeitenToolStripMenuItem");
            // 
            // mi_undo
            // 
            this.mi_undo.Name = "mi_undo";
            resources.ApplyResources(this.mi_undo, "mi_undo");
            this.mi_undo.Click += new System.EventHandler(this.mi_undo_Click);
            // 
            // mi_redo
            // 
            this.mi_redo.Name = "mi_redo";
            resources.ApplyResources(this.mi_redo, "mi_redo");
            this.mi_redo.Click += new System.EventHandler(this.mi_redo_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // mi_cut
            // 
            this.mi_cut.Name = "mi_cut";
            resources.ApplyResources(this.mi_cut, "mi_cut");
            this.mi_cut.Click += new System.EventHandler(this.mi_cut_Click);
            // 
            // mi_copy
            // 
            this.mi_copy.Name = "mi_copy";
            resources.ApplyResources(this.mi_copy, "mi_copy");
            this.mi_copy.Click += new System.EventHandler(this.mi_copy_Click);
            // 
            // mi_paste
            // 
            this.mi_paste.Name = "mi_paste";
            resources.ApplyResources(this.mi_paste, "mi_paste");
            this.mi_paste.Click += new System.EventHandler(this.mi_paste_Click);
            // 
            // mi_delete
            // 
            this.mi_delete.Name = "mi_delete";
            resources.ApplyResources(this.mi_delete, "mi_delete");
            this.mi_delete.Click += new System.EventHandler(this.mi_delete_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // mi_selectall
            // 
            this.mi_selectall.Name = "mi_selectall";
            resources.ApplyResources(this.mi_selectall, "mi_selectall");
            this.mi_selectall.Click += new System.EventHandler(this.mi_selectall_Click);
            // 
            // projektToolStripMenuItem
            // 
            this.projektToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verbindungenToolStripMenuItem,
            this.toolStripSeparator3,
            this.mi_page_remove,
            this.objektToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolStripSeparator5,
            this.mi_print_ri,
            this.toolStripSeparator51,
            this.mi_password,
            this.toolStripSeparator56,
            this.mi_project_props});
            this.projektToolStripMenuItem.Name = "projektToolStripMenuItem";
            resources.ApplyResources(this.projektToolStripMenuItem, "projektToolStripMenuItem");
            // 
            // verbindungenToolStripMenuItem
            // 
            this.verbindungenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_create_device,
            this.toolStripSeparator12,
            this.mi_connections_start,
            this.mi_connections_stop,
            this.toolStripSeparator38,
            this.mi_print_network_configuration});
            this.verbindungenToolStripMenuItem.Name = "verbindungenToolStripMenuItem";
            resources.ApplyResources(this.verbindungenToolStripMenuItem, "verbindungenToolStripMenuItem");
            // 
            // mi_create_device
            // 
            this.mi_create_device.Name = "mi_create_device";
            resources.ApplyResources(this.mi_create_device, "mi_create_device");
            this.mi_create_device.Click += new System.EventHandler(this.mi_create_device_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // mi_connections_start
            // 
            this.mi_connections_start.Name = "mi_connections_start";
            resources.ApplyResources(this.mi_connections_start, "mi_connections_start");
            this.mi_connections_start.Click += new System.EventHandler(this.mi_connections_start_Click);
            // 
            // mi_connections_stop
            // 
            resources.ApplyResources(this.mi_connections_stop, "mi_connections_stop");
            this.mi_connections_stop.Name = "mi_connections_stop";
            this.mi_connections_stop.Click += new System.EventHandler(this.tb_button_connection_stop_Click);
            // 
            // toolStripSeparator38
            // 
            this.toolStripSeparator38.Name = "toolStripSeparator38";
            resources.ApplyResources(this.toolStripSeparator38, "toolStripSeparator38");
            // 
            // mi_print_network_configuration
            // 
            this.mi_print_network_configuration.Name = "mi_print_network_configuration";
            resources.ApplyResources(this.mi_print_network_configuration, "mi_print_network_configuration");
            this.mi_print_network_configuration.Click += new System.EventHandler(this.mi_print_network_configuration_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // mi_page_remove
            // 
            this.mi_page_remove.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_page_new,
            this.mi_page_del,
            this.toolStripSeparator6,
            this.mi_page_props});
            this.mi_page_remove.Name = "mi_page_remove";
            resources.ApplyResources(this.mi_page_remove, "mi_page_remove");
            // 
            // mi_page_new
            // 
            this.mi_page_new.Name = "mi_page_new";
            resources.ApplyResources(this.mi_page_new, "mi_page_new");
            this.mi_page_new.Click += new System.EventHandler(this.mi_page_new_Click);
            // 
            // mi_page_del
            // 
            this.mi_page_del.Name = "mi_page_del";
            resources.ApplyResources(this.mi_page_del, "mi_page_del");
            this.mi_page_del.Click += new System.EventHandler(this.mi_page_del_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // mi_page_props
            // 
            this.mi_page_props.Name = "mi_page_props";
            resources.ApplyResources(this.mi_page_props, "mi_page_props");
            this.mi_page_props.Click += new System.EventHandler(this.mi_page_props_Click);
            // 
            // objektToolStripMenuItem
            // 
            this.objektToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_object_to_front,
            this.mi_object_to_back,
            this.toolStripSeparator10,
            this.mi_object_delete,
            this.toolStripSeparator2,
            this.mi_object_props});
            this.objektToolStripMenuItem.Name = "objektToolStripMenuItem";
            resources.ApplyResources(this.objektToolStripMenuItem, "objektToolStripMenuItem");
            // 
            // mi_object_to_front
            // 
            this.mi_object_to_front.Name = "mi_object_to_front";
            resources.ApplyResources(this.mi_object_to_front, "mi_object_to_front");
            this.mi_object_to_front.Click += new System.EventHandler(this.mi_object_to_front_Click);
            // 
            // mi_object_to_back
            // 
            this.mi_object_to_back.Name = "mi_object_to_back";
            resources.ApplyResources(this.mi_object_to_back, "mi_object_to_back");
            this.mi_object_to_back.Click += new System.EventHandler(this.mi_object_to_back_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // mi_object_delete
            // 
            this.mi_object_delete.Name = "mi_object_delete";
            resources.ApplyResources(this.mi_object_delete, "mi_object_delete");
            this.mi_object_delete.Click += new System.EventHandler(this.mi_object_delete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mi_object_props
            // 
            this.mi_object_props.Name = "mi_object_props";
            resources.ApplyResources(this.mi_object_props, "mi_object_props");
            this.mi_object_props.Click += new System.EventHandler(this.mi_object_props_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_jukebox,
            this.mi_digital_signage,
            this.cmi_logfile});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // mi_jukebox
            // 
            this.mi_jukebox.Name = "mi_jukebox";
            resources.ApplyResources(this.mi_jukebox, "mi_jukebox");
            this.mi_jukebox.Click += new System.EventHandler(this.mi_jukebox_Click);
            // 
            // mi_digital_signage
            // 
            this.mi_digital_signage.Name = "mi_digital_signage";
            resources.ApplyResources(this.mi_digital_signage, "mi_digital_signage");
            // 
            // cmi_logfile
            // 
            this.cmi_logfile.Name = "cmi_logfile";
            resources.ApplyResources(this.cmi_logfile, "cmi_logfile");
            this.cmi_logfile.Click += new System.EventHandler(this.cmi_logfile_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // mi_print_ri
            // 
            this.mi_print_ri.Name = "mi_print_ri";
            resources.ApplyResources(this.mi_print_ri, "mi_print_ri");
            this.mi_print_ri.Click += new System.EventHandler(this.mi_print_ri_Click);
            // 
            // toolStripSeparator51
            // 
            this.toolStripSeparator51.Name = "toolStripSeparator51";
            resources.ApplyResources(this.toolStripSeparator51, "toolStripSeparator51");
            // 
            // mi_password
            // 
            this.mi_password.Name = "mi_password";
            resources.ApplyResources(this.mi_password, "mi_password");
            this.mi_password.Click += new System.EventHandler(this.mi_password_Click);
            // 
            // toolStripSeparator56
            // 
            this.toolStripSeparator56.Name = "toolStripSeparator56";
            resources.ApplyResources(this.toolStripSeparator56, "toolStripSeparator56");
            // 
            // mi_project_props
            // 
            this.mi_project_props.Name = "mi_project_props";
            resources.ApplyResources(this.mi_project_props, "mi_project_props");
            this.mi_project_props.Click += new System.EventHandler(this.mi_project_props_Click);
            // 
            // menu_entry_extras
            // 
            this.menu_entry_extras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_network_manager,
            this.mi_manage_driver,
            this.toolStripSeparator7,
            this.mi_send_to_device,
            this.mi_run_on_device,
            this.mi_close_on_device,
            this.toolStripSeparator44,
            this.mi_export_files_for_device,
            this.mi_export_to_ixvara,
            this.toolStripSeparator55,
            this.toolStripMenuItem3,
            this.toolStripSeparator29,
            this.mi_options});
            this.menu_entry_extras.Name = "menu_entry_extras";
            resources.ApplyResources(this.menu_entry_extras, "menu_entry_extras");
            // 
            // mi_network_manager
            // 
            this.mi_network_manager.Name = "mi_network_manager";
            resources.ApplyResources(this.mi_network_manager, "mi_network_manager");
            this.mi_network_manager.Click += new System.EventHandler(this.mi_network_manager_Click);
            // 
            // mi_manage_driver
            // 
            this.mi_manage_driver.Name = "mi_manage_driver";
            resources.ApplyResources(this.mi_manage_driver, "mi_manage_driver");
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // mi_send_to_device
            // 
            resources.ApplyResources(this.mi_send_to_device, "mi_send_to_device");
            this.mi_send_to_device.Name = "mi_send_to_device";
            this.mi_send_to_device.Click += new System.EventHandler(this.mi_send_to_device_Click);
            // 
            // mi_run_on_device
            // 
            resources.ApplyResources(this.mi_run_on_device, "mi_run_on_device");
            this.mi_run_on_device.Name = "mi_run_on_device";
            this.mi_run_on_device.Click += new System.EventHandler(this.mi_run_on_device_Click);
            // 
            // mi_close_on_device
            // 
            resources.ApplyResources(this.mi_close_on_device, "mi_close_on_device");
            this.mi_close_on_device.Name = "mi_close_on_device";
            this.mi_close_on_device.Click += new System.EventHandler(this.mi_close_on_device_Click);
            // 
            // toolStripSeparator44
            // 
            this.toolStripSeparator44.Name = "toolStripSeparator44";
            resources.ApplyResources(this.toolStripSeparator44, "toolStripSeparator44");
            // 
            // mi_export_files_for_device
            // 
            this.mi_export_files_for_device.Name = "mi_export_files_for_device";
            resources.ApplyResources(this.mi_export_files_for_device, "mi_export_files_for_device");
            this.mi_export_files_for_device.Click += new System.EventHandler(this.mi_export_files_for_device_Click);
            // 
            // mi_export_to_ixvara
            // 
            this.mi_export_to_ixvara.Name = "mi_export_to_ixvara";
            resources.ApplyResources(this.mi_export_to_ixvara, "mi_export_to_ixvara");
            this.mi_export_to_ixvara.Click += new System.EventHandler(this.mi_export_to_ixvara_Click);
            // 
            // toolStripSeparator55
            // 
            this.toolStripSeparator55.Name = "toolStripSeparator55";
            resources.ApplyResources(this.toolStripSeparator55, "toolStripSeparator55");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ixvaraDesignerToolStripMenuItem,
            this.projekteToolStripMenuItem,
            this.treiberToolStripMenuItem,
            this.vorlagenToolStripMenuItem,
            this.updatesToolStripMenuItem});
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // ixvaraDesignerToolStripMenuItem
            // 
            this.ixvaraDesignerToolStripMenuItem.Name = "ixvaraDesignerToolStripMenuItem";
            resources.ApplyResources(this.ixvaraDesignerToolStripMenuItem, "ixvaraDesignerToolStripMenuItem");
            this.ixvaraDesignerToolStripMenuItem.Click += new System.EventHandler(this.ixvaraDesignerToolStripMenuItem_Click);
            // 
            // projekteToolStripMenuItem
            // 
            this.projekteToolStripMenuItem.Name = "projekteToolStripMenuItem";
            resources.ApplyResources(this.projekteToolStripMenuItem, "projekteToolStripMenuItem");
            this.projekteToolStripMenuItem.Click += new System.EventHandler(this.projekteToolStripMenuItem_Click);
            // 
            // treiberToolStripMenuItem
            // 
            this.treiberToolStripMenuItem.Name = "treiberToolStripMenuItem";
            resources.ApplyResources(this.treiberToolStripMenuItem, "treiberToolStripMenuItem");
            this.treiberToolStripMenuItem.Click += new System.EventHandler(this.treiberToolStripMenuItem_Click);
            // 
            // vorlagenToolStripMenuItem
            // 
            this.vorlagenToolStripMenuItem.Name = "vorlagenToolStripMenuItem";
            resources.ApplyResources(this.vorlagenToolStripMenuItem, "vorlagenToolStripMenuItem");
            this.vorlagenToolStripMenuItem.Click += new System.EventHandler(this.vorlagenToolStripMenuItem_Click);
            // 
            // updatesToolStripMenuItem
            // 
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            resources.ApplyResources(this.updatesToolStripMenuItem, "updatesToolStripMenuItem");
            this.updatesToolStripMenuItem.Click += new System.EventHandler(this.updatesToolStripMenuItem_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            resources.ApplyResources(this.toolStripSeparator29, "toolStripSeparator29");
            // 
            // mi_options
            // 
            this.mi_options.Name = "mi_options";
            resources.ApplyResources(this.mi_options, "mi_options");
            this.mi_options.Click += new System.EventHandler(this.mi_options_Click);
            // 
            // hilfeToolStripMenuItem
            // 
            this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_help_content,
            this.mi_internet,
            this.toolStripSeparator40,
            this.mi_driver_overview,
            this.toolStripSeparator16,
            this.toolStripMenuItem1,
            this.toolStripSeparator26,
            this.mi_updates,
            this.toolStripSeparator32,
            this.mi_help_info});
            this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            resources.ApplyResources(this.hilfeToolStripMenuItem, "hilfeToolStripMenuItem");
            // 
            // mi_help_content
            // 
            this.mi_help_content.Name = "mi_help_content";
            resources.ApplyResources(this.mi_help_content, "mi_help_content");
            this.mi_help_content.Click += new System.EventHandler(this.mi_help_content_Click);
            // 
            // mi_internet
            // 
            this.mi_internet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_internet_home,
            this.toolStripSeparator9,
            this.mi_internet_news,
            this.mi_internet_workshop,
            this.toolStripSeparator8,
            this.mi_internet_tc,
            this.mi_internet_tc_download});
            this.mi_internet.Name = "mi_internet";
            resources.ApplyResources(this.mi_internet, "mi_internet");
            // 
            // mi_internet_home
            // 
            this.mi_internet_home.Name = "mi_internet_home";
            resources.ApplyResources(this.mi_internet_home, "mi_internet_home");
            this.mi_internet_home.Click += new System.EventHandler(this.mi_internet_home_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // mi_internet_news
            // 
            this.mi_internet_news.Name = "mi_internet_news";
            resources.ApplyResources(this.mi_internet_news, "mi_internet_news");
            this.mi_internet_news.Click += new System.EventHandler(this.mi_internet_news_Click);
            // 
            // mi_internet_workshop
            // 
            this.mi_internet_workshop.Name = "mi_internet_workshop";
            resources.ApplyResources(this.mi_internet_workshop, "mi_internet_workshop");
            this.mi_internet_workshop.Click += new System.EventHandler(this.mi_internet_workshop_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // mi_internet_tc
            // 
            this.mi_internet_tc.Name = "mi_internet_tc";
            resources.ApplyResources(this.mi_internet_tc, "mi_internet_tc");
            this.mi_internet_tc.Click += new System.EventHandler(this.mi_internet_tc_Click);
            // 
            // mi_internet_tc_download
            // 
            this.mi_internet_tc_download.Name = "mi_internet_tc_download";
            resources.ApplyResources(this.mi_internet_tc_download, "mi_internet_tc_download");
            this.mi_internet_tc_download.Click += new System.EventHandler(this.mi_internet_tc_download_Click);
            // 
            // toolStripSeparator40
            // 
            this.toolStripSeparator40.Name = "toolStripSeparator40";
            resources.ApplyResources(this.toolStripSeparator40, "toolStripSeparator40");
            // 
            // mi_driver_overview
            // 
            this.mi_driver_overview.Name = "mi_driver_overview";
            resources.ApplyResources(this.mi_driver_overview, "mi_driver_overview");
            this.mi_driver_overview.Click += new System.EventHandler(this.mi_driver_overview_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            resources.ApplyResources(this.toolStripSeparator26, "toolStripSeparator26");
            // 
            // mi_updates
            // 
            this.mi_updates.Name = "mi_updates";
            resources.ApplyResources(this.mi_updates, "mi_updates");
            this.mi_updates.Click += new System.EventHandler(this.mi_updates_Click);
            // 
            // toolStripSeparator32
            // 
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            resources.ApplyResources(this.toolStripSeparator32, "toolStripSeparator32");
            // 
            // mi_help_info
            // 
            this.mi_help_info.Name = "mi_help_info";
            resources.ApplyResources(this.mi_help_info, "mi_help_info");
            this.mi_help_info.Click += new System.EventHandler(this.mi_help_info_Click);
            // 
            // toolBar
            // 
            resources.ApplyResources(this.toolBar, "toolBar");
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tb_button_new,
            this.tb_button_open,
            this.tb_button_save,
            this.toolStripSeparator1,
            this.tb_button_edit,
            this.tb_button_snap2grid,
            this.toolStripSeparator4,
            this.tb_button_button,
            this.tb_button_fader_vert,
            this.tb_button_fader_horz,
            this.tb_button_text,
            this.tb_button_textfield,
            this.tb_button_image,
            this.tb_button_indicator,
            this.tb_button_statusbar,
            this.tb_button_keyboard,
            this.tb_button_webbrowser,
            this.tb_button_chart,
            this.toolStripSeparator27,
            this.tb_button_connection_start,
            this.tb_button_connection_stop,
            this.toolStripSeparator28,
            this.tb_button_pools,
            this.tb_button_props});
            this.toolBar.Name = "toolBar";
            this.helpProvider.SetShowHelp(this.toolBar, ((bool)(resources.GetObject("toolBar.ShowHelp"))));
            // 
            // tb_button_new
            // 
            resources.ApplyResources(this.tb_button_new, "tb_button_new");
            this.tb_button_new.Name = "tb_button_new";
            this.tb_button_new.Click += new System.EventHandler(this.tb_button_new_Click);
            // 
            // tb_button_open
            // 
            resources.ApplyResources(this.tb_button_open, "tb_button_open");
            this.tb_button_open.Name = "tb_button_open";
            this.tb_button_open.Click += new System.EventHandler(this.tb_button_open_Click);
            // 
            // tb_button_save
            // 
            resources.ApplyResources(this.tb_button_save, "tb_button_save");
            this.tb_button_save.Name = "tb_button_save";
            this.tb_button_save.Click += new System.EventHandler(this.tb_button_save_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tb_button_edit
            // 
            resources.ApplyResources(this.tb_button_edit, "tb_button_edit");
            this.tb_button_edit.Name = "tb_button_edit";
            this.tb_button_edit.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // tb_button_snap2grid
            // 
            resources.ApplyResources(this.tb_button_snap2grid, "tb_button_snap2grid");
            this.tb_button_snap2grid.Name = "tb_button_snap2grid";
            this.tb_button_snap2grid.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tb_button_button
            // 
            resources.ApplyResources(this.tb_button_button, "tb_button_button");
            this.tb_button_button.Name = "tb_button_button";
            this.tb_button_button.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // tb_button_fader_vert
            // 
            resources.ApplyResources(this.tb_button_fader_vert, "tb_button_fader_vert");
            this.tb_button_fader_vert.Name = "tb_button_fader_vert";
            this.tb_button_fader_vert.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // tb_button_fader_horz
            // 
            resources.ApplyResources(this.tb_button_fader_horz, "tb_button_fader_horz");
            this.tb_button_fader_horz.Name = "tb_button_fader_horz";
            this.tb_button_fader_horz.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // tb_button_text
            // 
            resources.ApplyResources(this.tb_button_text, "tb_button_text");
            this.tb_button_text.Name = "tb_button_text";
            this.tb_button_text.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // tb_button_textfield
            // 
            resources.ApplyResources(this.tb_button_textfield, "tb_button_textfield");
            this.tb_button_textfield.Name = "tb_button_textfield";
            this.tb_button_textfield.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // tb_button_image
            // 
            resources.ApplyResources(this.tb_button_image, "tb_button_image");
            this.tb_button_image.Name = "tb_button_image";
            this.tb_button_image.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // tb_button_indicator
            // 
            resources.ApplyResources(this.tb_button_indicator, "tb_button_indicator");
            this.tb_button_indicator.Name = "tb_button_indicator";
            this.tb_button_indicator.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // tb_button_statusbar
            // 
            resources.ApplyResources(this.tb_button_statusbar, "tb_button_statusbar");
            this.tb_button_statusbar.Name = "tb_button_statusbar";
            this.tb_button_statusbar.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // tb_button_keyboard
            // 
            resources.ApplyResources(this.tb_button_keyboard, "tb_button_keyboard");
            this.tb_button_keyboard.Name = "tb_button_keyboard";
            this.tb_button_keyboard.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // tb_button_webbrowser
            // 
            resources.ApplyResources(this.tb_button_webbrowser, "tb_button_webbrowser");
            this.tb_button_webbrowser.Name = "tb_button_webbrowser";
            this.tb_button_webbrowser.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // tb_button_chart
            // 
            resources.ApplyResources(this.tb_button_chart, "tb_button_chart");
            this.tb_button_chart.Name = "tb_button_chart";
            this.tb_button_chart.Click += new System.EventHandler(this.toolBar_ItemClick);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            resources.ApplyResources(this.toolStripSeparator27, "toolStripSeparator27");
            // 
            // tb_button_connection_start
            // 
            resources.ApplyResources(this.tb_button_connection_start, "tb_button_connection_start");
            this.tb_button_connection_start.Name = "tb_button_connection_start";
            this.tb_button_connection_start.EnabledChanged += new System.EventHandler(this.tb_button_connection_start_EnabledChanged);
            this.tb_button_connection_start.Click += new System.EventHandler(this.tb_button_connection_start_Click);
            // 
            // tb_button_connection_stop
            // 
            resources.ApplyResources(this.tb_button_connection_stop, "tb_button_connection_stop");
            this.tb_button_connection_stop.Name = "tb_button_connection_stop";
            this.tb_button_connection_stop.EnabledChanged += new System.EventHandler(this.tb_button_connection_stop_EnabledChanged);
            this.tb_button_connection_stop.Click += new System.EventHandler(this.tb_button_connection_stop_Click);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            resources.ApplyResources(this.toolStripSeparator28, "toolStripSeparator28");
            // 
            // tb_button_pools
            // 
            this.tb_button_pools.Checked = true;
            this.tb_button_pools.CheckOnClick = true;
            this.tb_button_pools.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.tb_button_pools, "tb_button_pools");
            this.tb_button_pools.Name = "tb_button_pools";
            this.tb_button_pools.CheckedChanged += new System.EventHandler(this.tb_button_windows_pools_CheckedChanged_1);
            // 
            // tb_button_props
            // 
            this.tb_button_props.Checked = true;
            this.tb_button_props.CheckOnClick = true;
            this.tb_button_props.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tb_button_props.Image = global::scdesigner.Properties.Resources.props;
            resources.ApplyResources(this.tb_button_props, "tb_button_props");
            this.tb_button_props.Name = "tb_button_props";
            this.tb_button_props.CheckedChanged += new System.EventHandler(this.tb_button_windows_props_CheckedChanged_1);
            // 
            // DialogSave
            // 
            resources.ApplyResources(this.DialogSave, "DialogSave");
            // 
            // DialogOpen
            // 
            resources.ApplyResources(this.DialogOpen, "DialogOpen");
            // 
            // connection_state_timer
            // 
            this.connection_state_timer.Interval = 1000;
            this.connection_state_timer.Tick += new System.EventHandler(this.connection_state_timer_Tick);
            // 
            // timer_finalize_objectadd
            // 
            this.timer_finalize_objectadd.Interval = 10;
            this.timer_finalize_objectadd.Tick += new System.EventHandler(this.timer_timer_finalize_objectadd_Tick);
            // 
            // timer_control_add
            // 
            this.timer_control_add.Interval = 10;
            this.timer_control_add.Tick += new System.EventHandler(this.timer_control_add_Tick);
            // 
            // columnHeader10
            // 
            resources.ApplyResources(this.columnHeader10, "columnHeader10");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader11
            // 
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // project_bg
            // 
            resources.ApplyResources(this.project_bg, "project_bg");
            this.project_bg.Name = "project_bg";
            this.helpProvider.SetShowHelp(this.project_bg, ((bool)(resources.GetObject("project_bg.ShowHelp"))));
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Name = "toolBarButton1";
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Name = "toolBarButton2";
            // 
            // context_menu_page
            // 
            this.context_menu_page.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmi_page_next,
            this.cmi_page_prev,
            this.cmi_page_jump,
            this.toolStripSeparator21,
            this.cmi_page_paste,
            this.cmi_page_remove,
            this.toolStripSeparator19,
            this.cmi_page_new,
            this.toolStripSeparator22,
            this.cmi_page_props});
            this.context_menu_page.Name = "context_menu_page";
            this.helpProvider.SetShowHelp(this.context_menu_page, ((bool)(resources.GetObject("context_menu_page.ShowHelp"))));
            resources.ApplyResources(this.context_menu_page, "context_menu_page");
            // 
            // cmi_page_next
            // 
            this.cmi_page_next.Name = "cmi_page_next";
            resources.ApplyResources(this.cmi_page_next, "cmi_page_next");
            this.cmi_page_next.Click += new System.EventHandler(this.cmi_page_next_Click);
            // 
            // cmi_page_prev
            // 
            this.cmi_page_prev.Name = "cmi_page_prev";
            resources.ApplyResources(this.cmi_page_prev, "cmi_page_prev");
            this.cmi_page_prev.Click += new System.EventHandler(this.cmi_page_prev_Click);
            // 
            // cmi_page_jump
            // 
            this.cmi_page_jump.Name = "cmi_page_jump";
            resources.ApplyResources(this.cmi_page_jump, "cmi_page_jump");
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            // 
            // cmi_page_paste
            // 
            this.cmi_page_paste.Name = "cmi_page_paste";
            resources.ApplyResources(this.cmi_page_paste, "cmi_page_paste");
            this.cmi_page_paste.Click += new System.EventHandler(this.mi_paste_Click);
            // 
            // cmi_page_remove
            // 
            this.cmi_page_remove.Name = "cmi_page_remove";
            resources.ApplyResources(this.cmi_page_remove, "cmi_page_remove");
            this.cmi_page_remove.Click += new System.EventHandler(this.mi_page_del_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // cmi_page_new
            // 
            this.cmi_page_new.Name = "cmi_page_new";
            resources.ApplyResources(this.cmi_page_new, "cmi_page_new");
            this.cmi_page_new.Click += new System.EventHandler(this.mi_page_new_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
            // 
            // cmi_page_props
            // 
            this.cmi_page_props.Name = "cmi_page_props";
            resources.ApplyResources(this.cmi_page_props, "cmi_page_props");
            this.cmi_page_props.Click += new System.EventHandler(this.mi_page_props_Click);
            // 
            // ConnectionTimeout
            // 
            this.ConnectionTimeout.Interval = 600000;
            this.ConnectionTimeout.Tick += new System.EventHandler(this.ConnectionTimeout_Tick);
            // 
            // ReconnectTimeout
            // 
            this.ReconnectTimeout.Interval = 10000;
            this.ReconnectTimeout.Tick += new System.EventHandler(this.ReconnectTimeout_Tick);
            // 
            // CloseSplashTimer
            // 
            this.CloseSplashTimer.Interval = 500;
            this.CloseSplashTimer.Tick += new System.EventHandler(this.CloseSplashTimer_Tick);
            // 
            // timer_backup
            // 
            this.timer_backup.Interval = 1000000;
            this.timer_backup.Tick += new System.EventHandler(this.timer_backup_Tick);
            // 
            // ResetStatusLabel
            // 
            this.ResetStatusLabel.Interval = 20000;
            this.ResetStatusLabel.Tick += new System.EventHandler(this.ResetStatusLabel_Tick);
            // 
            // PrintDocument
            // 
            this.PrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument_PrintPage);
            // 
            // DialogPageSetup
            // 
            this.DialogPageSetup.Document = this.PrintDocument;
            // 
            // DialogPrintPreview
            // 
            resources.ApplyResources(this.DialogPrintPreview, "DialogPrintPreview");
            this.DialogPrintPreview.Document = this.PrintDocument;
            this.DialogPrintPreview.Name = "DialogPrintPreview";
            this.helpProvider.SetShowHelp(this.DialogPrintPreview, ((bool)(resources.GetObject("DialogPrintPreview.ShowHelp"))));
            this.DialogPrintPreview.ShowIcon = false;
            // 
            // DialogPrint
            // 
            this.DialogPrint.AllowCurrentPage = true;
            this.DialogPrint.AllowSomePages = true;
            this.DialogPrint.Document = this.PrintDocument;
            this.DialogPrint.UseEXDialog = true;
            // 
            // timer_update_object_property_list
            // 
            this.timer_update_object_property_list.Tick += new System.EventHandler(this.timer_update_object_property_list_Tick);
            // 
            // multicast_check_timer
            // 
            this.multicast_check_timer.Enabled = true;
            this.multicast_check_timer.Interval = 2000;
            this.multicast_check_timer.Tick += new System.EventHandler(this.multicast_check_timer_Tick);
            // 
            // multicast_devices
            // 
            this.multicast_devices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader33,
            this.columnHeader34,
            this.columnHeader35});
            this.multicast_devices.FullRowSelect = true;
            this.multicast_devices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.multicast_devices.HideSelection = false;
            resources.ApplyResources(this.multicast_devices, "multicast_devices");
            this.multicast_devices.MultiSelect = false;
            this.multicast_devices.Name = "multicast_devices";
            this.helpProvider.SetShowHelp(this.multicast_devices, ((bool)(resources.GetObject("multicast_devices.ShowHelp"))));
            this.multicast_devices.SmallImageList = this.icons16;
            this.multicast_devices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.multicast_devices.UseCompatibleStateImageBehavior = false;
            this.multicast_devices.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader33
            // 
            resources.ApplyResources(this.columnHeader33, "columnHeader33");
            // 
            // columnHeader34
            // 
            resources.ApplyResources(this.columnHeader34, "columnHeader34");
            // 
            // columnHeader35
            // 
            resources.ApplyResources(this.columnHeader35, "columnHeader35");
            // 
            // timer_reset_show_pools
            // 
            this.timer_reset_show_pools.Tick += new System.EventHandler(this.timer_reset_show_pools_Tick);
            // 
            // PrintNetwork
            // 
            this.PrintNetwork.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintNetwork_PrintPage);
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // timer_update_wireless_strength
            // 
            this.timer_update_wireless_strength.Enabled = true;
            this.timer_update_wireless_strength.Interval = 5000;
            this.timer_update_wireless_strength.Tick += new System.EventHandler(this.timer_update_wireless_strength_Tick);
            // 
            // PrintRI
            // 
            this.PrintRI.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintRI_PrintPage);
            // 
            // btnExport
            // 
            this.btnExport.Name = "btnExport";
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // SCDesigner
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ControlContainer);
            this.Controls.Add(this.project_bg);
            this.Controls.Add(this.multicast_devices);
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "SCDesigner";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.SCDesigner_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.SCDesigner_DragDrop);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SCDesigner_FormClosed);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.SCDesigner_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SCDesigner_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SCDesigner_HelpRequested);
            this.ControlContainer.BottomToolStripPanel.ResumeLayout(false);
            this.ControlContainer.BottomToolStripPanel.PerformLayout();
            this.ControlContainer.ContentPanel.ResumeLayout(false);
            this.ControlContainer.TopToolStripPanel.ResumeLayout(false);
            this.ControlContainer.TopToolStripPanel.PerformLayout();
            this.ControlContainer.ResumeLayout(false);
            this.ControlContainer.PerformLayout();
            this.tb_bottom.ResumeLayout(false);
            this.tb_bottom.PerformLayout();
            this.Status.ResumeLayout(false);
            this.Status.PerformLayout();
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel2.ResumeLayout(false);
            this.split.ResumeLayout(false);
            this.tabControl_left.ResumeLayout(false);
            this.tp_objects.ResumeLayout(false);
            this.context_menu.ResumeLayout(false);
            this.tp_devices.ResumeLayout(false);
            this.context_menu_device.ResumeLayout(false);
            this.tp_templates.ResumeLayout(false);
            this.tabControl_templates.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.context_menu_template.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tp_comment.ResumeLayout(false);
            this.properties_panel.ResumeLayout(false);
            this.panel_events.ResumeLayout(false);
            this.context_menu_event.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel_connections.ResumeLayout(false);
            this.tc_pools_right.ResumeLayout(false);
            this.tp_history.ResumeLayout(false);
            this.tp_device_status.ResumeLayout(false);
            this.tp_sysvars.ResumeLayout(false);
            this.context_menu_variables.ResumeLayout(false);
            this.tp_timer.ResumeLayout(false);
            this.context_menu_timer.ResumeLayout(false);
            this.tp_macros.ResumeLayout(false);
            this.context_menu_macros.ResumeLayout(false);
            this.panel_properties.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.menu.ResumeLayout(false);
            this.menu.PerformLayout();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.context_menu_page.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
