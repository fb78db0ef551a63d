using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using BCGSoft.ControlBars;
using SharedLibrary.Code.Properties;
using SCDesigner.IPhone;

namespace SCDesigner.App.TCForms
{
    public partial class Main2005 : System.Windows.Forms.Form
    {
        #region Components (created in InitializeComponent)
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PictureBox btnShowHide;
        private System.Windows.Forms.ToolStrip toolStripAddControls;
        private System.Windows.Forms.ToolStripButton tbBtnAddButton;
        private System.Windows.Forms.ToolStripButton tbBtnAddFader;
        private System.Windows.Forms.ToolStripButton tbBtnAddTextfield;
        private System.Windows.Forms.ToolStripButton tbBtnAddKeyboard;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbBtnAddLabel;
        private System.Windows.Forms.ToolStripButton tbBtnAddIndicator;
        private System.Windows.Forms.ToolStripButton tbBtnAddStatusbar;
        private System.Windows.Forms.ToolStripButton tbBtnAddMedia;
        private System.Windows.Forms.ToolStripButton tbBtnAddChart;
        private System.Windows.Forms.ToolStripButton tbBtnAddWebbrowser;
        private SCDesigner.App.TCControls.NonFlickeringPanel nonFlickeringPanel1;
        private SCDesigner.App.TCControls.NonFlickeringPanel panelActivePage;
        private System.Windows.Forms.PictureBox pictureLogo;
        private System.Windows.Forms.Label labelPageName;
        private System.Windows.Forms.PictureBox btnNextPage;
        private System.Windows.Forms.PictureBox btnPreviousPage;
        private System.Windows.Forms.Panel panelMain;
        private BCGSoft.Controls.Shared.PanelEx panelProperties;
        private BCGSoft.ControlBars.CommandBarManager commandBarManager1;
        private BCGSoft.ControlBars.Ribbon.RibbonStatusBar statusBarMain;
        private BCGSoft.ControlBars.Ribbon.RibbonStatusBarPane statusBarPaneSize;
        private BCGSoft.ControlBars.ToolbarTrackBarButton trackBarZoom;
        private BCGSoft.ControlBars.ToolbarButtonGroup toolbarButtonGroup1;
        private BCGSoft.ControlBars.ToolbarButton btnFitToSize;
        private BCGSoft.ControlBars.Toolbar toolbarStandard;
        private BCGSoft.ControlBars.ToolbarButton tbBtnNew;
        private BCGSoft.ControlBars.ToolbarButton tbBtnOpen;
        private BCGSoft.ControlBars.ToolbarButton tbBtnSave;
        private BCGSoft.ControlBars.ToolbarButton toolbarSeperator1;
        private BCGSoft.ControlBars.ToolbarButton tbBtnCut;
        private BCGSoft.ControlBars.ToolbarButton tbBtnCopy;
        private BCGSoft.ControlBars.ToolbarButton tbBtnPaste;
        private BCGSoft.ControlBars.ToolbarButton toolbarSeperator2;
        private BCGSoft.ControlBars.ToolbarMenuButton undoBtn;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarMenuButton6;
        private BCGSoft.ControlBars.ToolbarMenuButton redoBtn;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarMenuButton7;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton14;
        private BCGSoft.ControlBars.ToolbarButton tbBtnPrint;
        private BCGSoft.ControlBars.ToolbarButton toolbarSeperator3;
        private BCGSoft.ControlBars.ToolbarButton tbBtnHelp;
        private BCGSoft.ControlBars.ToolbarButton toolbarButtonSnapToGrid;
        private BCGSoft.ControlBars.MenuBar menuBarTop;
        private BCGSoft.ControlBars.ToolbarMenuButton menuFile;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnNewProject;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnOpenProject;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnLoadBackup;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnSaveProject;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnSaveProjectAs;
        private BCGSoft.ControlBars.ToolbarMenuButton fileSeperator1;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnLastProjects;
        private BCGSoft.ControlBars.ToolbarMenuButton fileSeperator3;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnExportFiles;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnExportPagesAsImages;
        private BCGSoft.ControlBars.ToolbarMenuButton fileSeperator2;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnClose;
        private BCGSoft.ControlBars.ToolbarMenuButton menuEdit;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnUndo;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnRedo;
        private BCGSoft.ControlBars.ToolbarMenuButton editSeperator1;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnCut;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnCopy;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnPaste;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnDelete;
        private BCGSoft.ControlBars.ToolbarMenuButton editSeperator2;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnSelectAll;
        private BCGSoft.ControlBars.ToolbarMenuButton menuView;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnSnapToGrid;
        private BCGSoft.ControlBars.ColorGalleryButton menuBtnGridColor;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarMenuButton1;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnChangeView;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnRibbonDesign;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnStandardDesign;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarMenuButton2;
        private BCGSoft.ControlBars.ToolbarMenuButton btnCarbon;
        private BCGSoft.ControlBars.ToolbarMenuButton btnObsidian;
        private BCGSoft.ControlBars.ToolbarMenuButton menuProject;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnProjectProperties;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnJukeboxModule;
        private BCGSoft.ControlBars.ToolbarMenuButton projectSeperator2;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnAddDevice;
        private BCGSoft.ControlBars.ToolbarMenuButton projectSeperator3;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnAddVariable;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnAddTimer;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnAddMacro;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnAddOnLoadCmd;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnAddScheduledOp;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnAddHardwareCmd;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnAddAudio;
        private BCGSoft.ControlBars.ToolbarMenuButton menuExtras;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnOptions;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarBtnSwitchToIPhoneView;
        private BCGSoft.ControlBars.ToolbarMenuButton extrasSeperator1;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnDeviceConnectionManager;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnSendToDevice;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnStartOnDevice;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnStopOnDevice;
        private BCGSoft.ControlBars.ToolbarMenuButton extrasSeperator2;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnPrintIndices;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnPrintNetworkConfig;
        private BCGSoft.ControlBars.ToolbarMenuButton extrasSeperator3;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnDrivers;
        private BCGSoft.ControlBars.ToolbarMenuButton extrasSeperator4;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnPrograms;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnStartViewerXP;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnStartLicenseManager;
        private BCGSoft.ControlBars.ToolbarMenuButton programSeperator1;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnWings;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnWings4;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnWings3;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnWings2;
        private BCGSoft.ControlBars.ToolbarMenuButton menuWindows;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnShowElementsWindow;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnShowTemplatesWindow;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnShowPagesWindow;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnShowPropertiesWindow;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnShowDesignWindow;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnShowCommandsWindow;
        private BCGSoft.ControlBars.ToolbarMenuButton seperator8;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnAutoAllignWindows;
        private BCGSoft.ControlBars.ToolbarMenuButton menuHelp;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnHelpContent;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnWeb;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnWebHomepage;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnNews;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnSeminars;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnWebTC;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnTCDownloads;
        private BCGSoft.ControlBars.ToolbarMenuButton helpSeperator1;
        private BCGSoft.ControlBars.ToolbarMenuButton helpSeperator2;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnUpdates;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnSuggestion;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnReportBug;
        private BCGSoft.ControlBars.ToolbarMenuButton helpSeperator3;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnAbout;
        private BCGSoft.ControlBars.DockManager dockManager1;
        private BCGSoft.ControlBars.DockingPane panePages;
        private BCGSoft.ControlBars.Toolbar toolBarPages;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnAddPage;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnRemovePage;
        private BCGSoft.Controls.Shared.PanelEx panelPages;
        private SCDesigner.App.TCControls.PageSelector pageSelector;
        private BCGSoft.ControlBars.DockingPane paneDesigns;
        private BCGSoft.ControlBars.Toolbar toolbarDesigns;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnEditTemplate;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnDeleteTemplate;
        private BCGSoft.ControlBars.ToolbarButton seperator7;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnImportTemplates;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnExportTemplates;
        private BCGSoft.ControlBars.ToolbarButton seperator9;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarBtnFilterTemplates;
        private BCGSoft.ControlBars.ToolbarMenuButton btnFilterButton;
        private BCGSoft.ControlBars.ToolbarMenuButton btnFilterFader;
        private BCGSoft.ControlBars.ToolbarMenuButton btnFilterTextfield;
        private BCGSoft.ControlBars.ToolbarMenuButton btnFilterKeyboard;
        private BCGSoft.ControlBars.ToolbarMenuButton btnFilterLabel;
        private BCGSoft.ControlBars.ToolbarMenuButton btnFilterIndicator;
        private BCGSoft.ControlBars.ToolbarMenuButton btnFilterStatusbar;
        private BCGSoft.ControlBars.ToolbarMenuButton btnFilterMedia;
        private BCGSoft.ControlBars.ToolbarMenuButton btnFilterChart;
        private BCGSoft.Controls.Shared.PanelEx panelDesigns;
        private SCDesigner.App.TCControls.TemplateSelector templateSelector;
        private BCGSoft.ControlBars.DockingPane paneProjectElements;
        private BCGSoft.ControlBars.Toolbar toolbarElements;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarBtnAddElement;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarBtnAddDevice;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarBtnAddVariable;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarBtnAddTimer;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarBtnAddMacro;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarBtnAddOnLoadCommand;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarBtnAddScheduledOperation;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarBtnAddHardwareCommand;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarBtnAddAudioFile;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnRemoveElement;
        private BCGSoft.Controls.Shared.PanelEx panelElements;
        private System.Windows.Forms.SplitContainer splitContainerElements;
        private System.Windows.Forms.TreeView treeViewElements;
        private System.Windows.Forms.ImageList elementIcons;
        private SCDesigner.App.TCControls.MyCheckboxTreeView treeViewControls;
        private BCGSoft.ControlBars.DockingPane paneCommands;
        private BCGSoft.ControlBars.Toolbar toolbarCommands;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnAddCommand;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnRemoveCommand;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton15;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnUp;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnDown;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton17;
        private BCGSoft.ControlBars.ToolbarButton toolbarButtonCutCommands;
        private BCGSoft.ControlBars.ToolbarButton toolbarButtonCopyCommands;
        private BCGSoft.ControlBars.ToolbarButton toolbarButtonPasteCommands;
        private BCGSoft.Controls.Shared.PanelEx panelCommands;
        private SCDesigner.App.TCControls.MyCheckboxListView listViewCommands;
        private System.Windows.Forms.ColumnHeader headerCommand;
        private System.Windows.Forms.ColumnHeader headerDevice;
        private System.Windows.Forms.ColumnHeader headerTrigger;
        private System.Windows.Forms.ColumnHeader headerParameter1;
        private BCGSoft.ControlBars.DockingPane paneProperties;
        private BCGSoft.ControlBars.DockingPane paneObjectDesign;
        private BCGSoft.Controls.Shared.PanelEx panelObjectDesign;
        private System.Windows.Forms.Panel panelTemplateProperties;
        private System.Windows.Forms.Panel panelTemplateSelect;
        private System.Windows.Forms.CheckBox chkEditTemplate;
        private System.Windows.Forms.ComboBox comboTemplates;
        private System.Windows.Forms.Panel panelTemplateUsage;
        private System.Windows.Forms.RadioButton radioUseTemplate;
        private System.Windows.Forms.RadioButton radioNoTemplate;
        private BCGSoft.ControlBars.StatusBarControl statusBarControl1;
        private System.Windows.Forms.ImageList imageList1;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton4;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton8;
        private System.Windows.Forms.OpenFileDialog openFileDialogProject;
        private BCGSoft.ControlBars.Toolbar toolbarPlay;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnPlay;
        private BCGSoft.ControlBars.ToolbarButton seperaturPlay;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnDeviceConnectionManager;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnSendToDevice;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnStartOnDevice;
        private BCGSoft.ControlBars.ToolbarButton toolbarBtnStopOnDevice;
        private BCGSoft.ControlBars.ToolbarLabelButton toolbarLabelConnectedDevice;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel1;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel3;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel2;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel5;
        private BCGSoft.Controls.TabStrip.TabbedPanel tabbedPanel7;
        private BCGSoft.ControlBars.Toolbar toolbarEditControl;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton11;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton12;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton13;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SaveFileDialog saveFileDialogProject;
        private System.Windows.Forms.ImageList deviceIcons;
        private BCGSoft.ControlBars.ContextMenuManager contextMenuManager1;
        private BCGSoft.ControlBars.ContextMenuButton contextMenuElements;
        private BCGSoft.ControlBars.ToolbarMenuButton itemDeviceNew;
        private BCGSoft.ControlBars.ToolbarMenuButton itemDeviceRemove;
        private BCGSoft.ControlBars.ToolbarMenuButton itemDeviceSeperator;
        private BCGSoft.ControlBars.ToolbarMenuButton itemDeviceCommandToObject;
        private BCGSoft.ControlBars.ToolbarMenuButton itemDeviceProperties;
        private BCGSoft.ControlBars.ToolbarMenuButton itemVariableNew;
        private BCGSoft.ControlBars.ToolbarMenuButton itemVariableRemove;
        private BCGSoft.ControlBars.ToolbarMenuButton itemVariableSeperator;
        private BCGSoft.ControlBars.ToolbarMenuButton itemVariableProperties;
        private BCGSoft.ControlBars.ToolbarMenuButton itemTimerNew;
        private BCGSoft.ControlBars.ToolbarMenuButton itemTimerRemove;
        private BCGSoft.ControlBars.ToolbarMenuButton itemTimerSeperator;
        private BCGSoft.ControlBars.ToolbarMenuButton itemTimerProperties;
        private BCGSoft.ControlBars.ToolbarMenuButton itemMacroNew;
        private BCGSoft.ControlBars.ToolbarMenuButton itemMacroRemove;
        private BCGSoft.ControlBars.ToolbarMenuButton itemMacroSeperator;
        private BCGSoft.ControlBars.ToolbarMenuButton itemMacroProperties;
        private BCGSoft.ControlBars.ToolbarMenuButton itemOnLoadNew;
        private BCGSoft.ControlBars.ToolbarMenuButton itemOnLoadRemove;
        private BCGSoft.ControlBars.ToolbarMenuButton itemOnLoadSeperator;
        private BCGSoft.ControlBars.ToolbarMenuButton itemOnLoadProperties;
        private BCGSoft.ControlBars.ToolbarMenuButton itemScheduledNew;
        private BCGSoft.ControlBars.ToolbarMenuButton itemScheduledRemove;
        private BCGSoft.ControlBars.ToolbarMenuButton itemScheduledSeperator;
        private BCGSoft.ControlBars.ToolbarMenuButton itemScheduledProperties;
        private BCGSoft.ControlBars.ToolbarMenuButton itemHardwareNew;
        private BCGSoft.ControlBars.ToolbarMenuButton itemHardwareRemove;
        private BCGSoft.ControlBars.ToolbarMenuButton itemHardwareSeperator;
        private BCGSoft.ControlBars.ToolbarMenuButton itemHardwareProperties;
        private BCGSoft.ControlBars.ToolbarMenuButton itemAudioNew;
        private BCGSoft.ControlBars.ToolbarMenuButton itemAudioRemove;
        private BCGSoft.ControlBars.ToolbarMenuButton itemAudioSeperator;
        private BCGSoft.ControlBars.ToolbarMenuButton itemAudioProperties;
        private BCGSoft.ControlBars.ToolbarMenuButton itemShowUsage;
        private BCGSoft.ControlBars.ContextMenuButton contextMenuCommands;
        private BCGSoft.ControlBars.ToolbarMenuButton cmiCommandAdd;
        private BCGSoft.ControlBars.ToolbarMenuButton cmiCommandRemove;
        private BCGSoft.ControlBars.ToolbarMenuButton toolbarMenuButton3;
        private BCGSoft.ControlBars.ToolbarMenuButton cmiCommandCut;
        private BCGSoft.ControlBars.ToolbarMenuButton cmiCommandCopy;
        private BCGSoft.ControlBars.ToolbarMenuButton cmiCommandPaste;
        private BCGSoft.Localization.Localizer localizer1;
        private System.Windows.Forms.OpenFileDialog openFileDialogAudio;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialogTemplates;
        private System.Windows.Forms.OpenFileDialog openFileDialogTemplates;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton1;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton2;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton3;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton5;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton6;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton7;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton9;
        private BCGSoft.ControlBars.ToolbarButton toolbarButton10;
        private SCDesigner.Helper.MyPrintDocument printDocumentRemoteIndices;
        private SCDesigner.Helper.MyPrintDocument printDocumentNetworkConfig;
        private BCGSoft.ControlBars.ToolbarMenuButton menuBtnShowControlNames;
        /// <summary>Device icons by device kind; Program builds the device catalogue with them.</summary>
        public System.Windows.Forms.ImageList Icons16Devices;
        #endregion

        #region State
        /// <summary>Width of the add-control bar when it shows icons and text.</summary>
        private const int SPLITTER_EXTENDED_SIZE = 120;
        /// <summary>Kind of element that a click on the page draws; Pointer selects.</summary>
        private ObjectType selectedDrawObjectType = ObjectType.Pointer;
        /// <summary>Set by a double click on an add-control button: the draw tool stays after drawing.</summary>
        private bool selectForRepeatOperation = false;
        private bool mouseClickedInToolstripAddControls = false;
        private Point mouseStartPosition;
        /// <summary>The add entry of the elements menu that the elements toolbar button repeats.</summary>
        private ToolbarMenuButton lastSelectedAddBtn;
        private bool showFullControlBar = true;
        /// <summary>Property editor of the focused page or element.</summary>
        private UserControl propertyControl;
        /// <summary>Design (template) editor of the focused page or element.</summary>
        private UserControl designControl;
        /// <summary>True while a project loads, so that the change listeners do nothing.</summary>
        private bool disableEventExecution = false;
        private string lastUsedPathProjects = "";
        private string lastUsedPathTemplates = "";
        private bool trackBarZoomChangedByProgram = false;
        private System.Windows.Forms.Timer backupTimer;
        private WebClient updateWebClient;
        private Thread checkActiveIxvaraEntityThread;
        /// <summary>Shows the preview image of a page over the page view (double click in the page selector).</summary>
        private Panel previewPanel;
        /// <summary>Project file given on the command line, or "".</summary>
        private string ProgramFileOnStartup = "";
        /// <summary>Input and result of the background import of an old project.</summary>
        private static string[] importArgs;
        private static ProjectProperties importedProject;

        /// <summary>Editor of the iPhone/iPad view of the project.</summary>
        public IPhoneEditForm IPhoneForm;

        public ObjectType SelectedDrawObjectType
        {
            get { return selectedDrawObjectType; }
            set { selectedDrawObjectType = value; }
        }

        public bool SelectedForRepeatOperation
        {
            get { return selectForRepeatOperation; }
        }
        #endregion

        /// <summary>
        /// Main window. startArgument is the project file given on the command line, or "".
        /// </summary>
        public Main2005(string startArgument)
        {
            InitializeComponent();
            ProgramFileOnStartup = startArgument;
            lastUsedPathProjects = Program.Settings.PathProjects;
            lastUsedPathTemplates = Program.Settings.PathTemplates;
            lastSelectedAddBtn = menuBtnAddDevice;
            toolStripAddControls.Renderer = new MyToolStripRenderer();

            previewPanel = new Panel();
            previewPanel.Visible = false;

            IPhoneForm = new IPhoneEditForm();
            IPhoneForm.Dock = DockStyle.Fill;
            IPhoneForm.Visible = false;
            panelMain.Controls.Add(IPhoneForm);
        }


        /// <summary>
        /// Standard toolbar from Cut on, the menu bar with the File menu, the head of the Edit menu,
        /// the file dialogs, tool tips and the device icons. InitializeComponent calls it after Part1.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.tbBtnCut.TransparentColor = System.Drawing.Color.Magenta;
            this.tbBtnCut.Visible = true;
            this.tbBtnCut.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
            this.tbBtnCut.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnCut_ExecuteCommand);
            this.tbBtnCut.AddShortcut(System.Windows.Forms.Shortcut.CtrlX);
            // 
            // tbBtnCopy
            // 
            this.tbBtnCopy.CmdBarManager = this.commandBarManager1;
            this.tbBtnCopy.ID = 182;
            this.tbBtnCopy.CommandDescription = "";
            this.tbBtnCopy.CommandName = "EditCopy";
            this.tbBtnCopy.CommandText = "EditCopy";
            this.tbBtnCopy.Group = "Bearbeiten";
            this.tbBtnCopy.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
            this.tbBtnCopy.HiColorImage = global::SCDesigner.Properties.Resources.copy1;
            this.tbBtnCopy.IgnoreLargeIconsMode = false;
            this.tbBtnCopy.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.tbBtnCopy.LargeImageMode = false;
            this.tbBtnCopy.ShowTooltipAlways = false;
            this.tbBtnCopy.Text = "Kopieren";
            this.tbBtnCopy.ToolTipText = "Kopiert das markierte Objekt in den Zwischenspeicher";
            this.tbBtnCopy.TransparentColor = System.Drawing.Color.Magenta;
            this.tbBtnCopy.Visible = true;
            this.tbBtnCopy.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
            this.tbBtnCopy.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnCopy_ExecuteCommand);
            this.tbBtnCopy.AddShortcut(System.Windows.Forms.Shortcut.CtrlC);
            // 
            // tbBtnPaste
            // 
            this.tbBtnPaste.CmdBarManager = this.commandBarManager1;
            this.tbBtnPaste.ID = 183;
            this.tbBtnPaste.CommandDescription = "";
            this.tbBtnPaste.CommandName = "EditPaste";
            this.tbBtnPaste.CommandText = "EditPaste";
            this.tbBtnPaste.Group = "Bearbeiten";
            this.tbBtnPaste.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
            this.tbBtnPaste.HiColorImage = global::SCDesigner.Properties.Resources.paste1;
            this.tbBtnPaste.IgnoreLargeIconsMode = false;
            this.tbBtnPaste.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.tbBtnPaste.LargeImageMode = false;
            this.tbBtnPaste.ShowTooltipAlways = false;
            this.tbBtnPaste.Text = "Einfügen";
            this.tbBtnPaste.ToolTipText = "Fügt den Inhalt des Zwischenspeichers ein";
            this.tbBtnPaste.TransparentColor = System.Drawing.Color.Magenta;
            this.tbBtnPaste.Visible = true;
            this.tbBtnPaste.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
            this.tbBtnPaste.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnPaste_ExecuteCommand);
            this.tbBtnPaste.AddShortcut(System.Windows.Forms.Shortcut.CtrlV);
            // 
            // toolbarSeperator2
            // 
            this.toolbarSeperator2.CmdBarManager = this.commandBarManager1;
            this.toolbarSeperator2.ID = 276;
            this.toolbarSeperator2.CommandDescription = "";
            this.toolbarSeperator2.CommandName = "bcgBtn276";
            this.toolbarSeperator2.CommandText = "bcgBtn276";
            this.toolbarSeperator2.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
            this.toolbarSeperator2.IgnoreLargeIconsMode = false;
            this.toolbarSeperator2.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarSeperator2.IsSeparator = true;
            this.toolbarSeperator2.LargeImageMode = true;
            this.toolbarSeperator2.ShowTooltipAlways = false;
            this.toolbarSeperator2.Text = "bcgBtn276";
            this.toolbarSeperator2.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSeperator2.Visible = true;
            this.toolbarSeperator2.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
            // 
            // toolbarButton14
            // 
            this.toolbarButton14.CmdBarManager = this.commandBarManager1;
            this.toolbarButton14.ID = 279;
            this.toolbarButton14.CommandDescription = "";
            this.toolbarButton14.CommandName = "bcgBtn279";
            this.toolbarButton14.CommandText = "bcgBtn279";
            this.toolbarButton14.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
            this.toolbarButton14.IgnoreLargeIconsMode = false;
            this.toolbarButton14.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarButton14.IsSeparator = true;
            this.toolbarButton14.LargeImageMode = true;
            this.toolbarButton14.ShowTooltipAlways = false;
            this.toolbarButton14.Text = "bcgBtn279";
            this.toolbarButton14.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarButton14.Visible = true;
            this.toolbarButton14.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
            // 
            // toolbarSeperator3
            // 
            this.toolbarSeperator3.CmdBarManager = this.commandBarManager1;
            this.toolbarSeperator3.ID = 280;
            this.toolbarSeperator3.CommandDescription = "";
            this.toolbarSeperator3.CommandName = "bcgBtn280";
            this.toolbarSeperator3.CommandText = "bcgBtn280";
            this.toolbarSeperator3.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
            this.toolbarSeperator3.IgnoreLargeIconsMode = false;
            this.toolbarSeperator3.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarSeperator3.IsSeparator = true;
            this.toolbarSeperator3.LargeImageMode = true;
            this.toolbarSeperator3.ShowTooltipAlways = false;
            this.toolbarSeperator3.Text = "bcgBtn280";
            this.toolbarSeperator3.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarSeperator3.Visible = true;
            this.toolbarSeperator3.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
            // 
            // undoBtn
            // 
            this.undoBtn.CmdBarManager = this.commandBarManager1;
            this.undoBtn.ID = 237;
            this.undoBtn.CommandDescription = "";
            this.undoBtn.CommandName = "Undo";
            this.undoBtn.CommandText = "Undo";
            this.undoBtn.FixedPopupMenuTop = -1;
            this.undoBtn.Group = "Bearbeiten";
            this.undoBtn.GroupIndexInCategoryList = -1;
            this.undoBtn.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.undoBtn.HiColorImage = global::SCDesigner.Properties.Resources.arrow2_left_blue;
            this.undoBtn.IgnoreLargeIconsMode = false;
            this.undoBtn.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.undoBtn.LargeImageMode = false;
            this.undoBtn.MenuAlwaysBelow = false;
            this.undoBtn.PopupMenuButtons.Add(this.toolbarMenuButton6);
            this.undoBtn.ShowTooltipAlways = false;
            this.undoBtn.Text = "Rückgängig";
            this.undoBtn.ToolTipText = "Macht den letzten Schritt rückgängig";
            this.undoBtn.TransparentColor = System.Drawing.Color.Magenta;
            this.undoBtn.Visible = true;
            this.undoBtn.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            this.undoBtn.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnUndo_ExecuteCommand);
            // 
            // toolbarMenuButton6
            // 
            this.toolbarMenuButton6.CmdBarManager = this.commandBarManager1;
            this.toolbarMenuButton6.ID = 277;
            this.toolbarMenuButton6.CommandDescription = "";
            this.toolbarMenuButton6.CommandName = "bcgBtn277";
            this.toolbarMenuButton6.CommandText = "bcgBtn277";
            this.toolbarMenuButton6.FixedPopupMenuTop = -1;
            this.toolbarMenuButton6.GroupIndexInCategoryList = -1;
            this.toolbarMenuButton6.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.toolbarMenuButton6.IgnoreLargeIconsMode = false;
            this.toolbarMenuButton6.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarMenuButton6.LargeImageMode = false;
            this.toolbarMenuButton6.MenuAlwaysBelow = false;
            this.toolbarMenuButton6.ShowTooltipAlways = false;
            this.toolbarMenuButton6.Text = "Rückgängig";
            this.toolbarMenuButton6.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMenuButton6.Visible = true;
            this.toolbarMenuButton6.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            // 
            // redoBtn
            // 
            this.redoBtn.CmdBarManager = this.commandBarManager1;
            this.redoBtn.ID = 236;
            this.redoBtn.CommandDescription = "";
            this.redoBtn.CommandName = "Redo";
            this.redoBtn.CommandText = "Redo";
            this.redoBtn.FixedPopupMenuTop = -1;
            this.redoBtn.Group = "Bearbeiten";
            this.redoBtn.GroupIndexInCategoryList = -1;
            this.redoBtn.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.redoBtn.HiColorImage = global::SCDesigner.Properties.Resources.arrow2_right_blue;
            this.redoBtn.IgnoreLargeIconsMode = false;
            this.redoBtn.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.redoBtn.LargeImageMode = false;
            this.redoBtn.MenuAlwaysBelow = false;
            this.redoBtn.PopupMenuButtons.Add(this.toolbarMenuButton7);
            this.redoBtn.ShowTooltipAlways = false;
            this.redoBtn.Text = "Wiederherstellen";
            this.redoBtn.ToolTipText = "Stellt den zuletzt rückgängig gemachten Schritt wieder her";
            this.redoBtn.TransparentColor = System.Drawing.Color.Magenta;
            this.redoBtn.Visible = true;
            this.redoBtn.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            this.redoBtn.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnRedo_ExecuteCommand);
            // 
            // toolbarMenuButton7
            // 
            this.toolbarMenuButton7.CmdBarManager = this.commandBarManager1;
            this.toolbarMenuButton7.ID = 278;
            this.toolbarMenuButton7.CommandDescription = "";
            this.toolbarMenuButton7.CommandName = "bcgBtn278";
            this.toolbarMenuButton7.CommandText = "bcgBtn278";
            this.toolbarMenuButton7.FixedPopupMenuTop = -1;
            this.toolbarMenuButton7.GroupIndexInCategoryList = -1;
            this.toolbarMenuButton7.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.toolbarMenuButton7.IgnoreLargeIconsMode = false;
            this.toolbarMenuButton7.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarMenuButton7.LargeImageMode = false;
            this.toolbarMenuButton7.MenuAlwaysBelow = false;
            this.toolbarMenuButton7.ShowTooltipAlways = false;
            this.toolbarMenuButton7.Text = "Wiederherstellen";
            this.toolbarMenuButton7.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarMenuButton7.Visible = true;
            this.toolbarMenuButton7.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            // 
            // tbBtnPrint
            // 
            this.tbBtnPrint.CmdBarManager = this.commandBarManager1;
            this.tbBtnPrint.ID = 209;
            this.tbBtnPrint.CommandDescription = "";
            this.tbBtnPrint.CommandName = "PrintRemoteIndices";
            this.tbBtnPrint.CommandText = "PrintRemoteIndices";
            this.tbBtnPrint.Group = "Extras";
            this.tbBtnPrint.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
            this.tbBtnPrint.HiColorImage = global::SCDesigner.Properties.Resources.document_down;
            this.tbBtnPrint.IgnoreLargeIconsMode = false;
            this.tbBtnPrint.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.tbBtnPrint.LargeImageMode = false;
            this.tbBtnPrint.ShowTooltipAlways = false;
            this.tbBtnPrint.Text = "Drucken";
            this.tbBtnPrint.ToolTipText = "Druckt die Liste der Remote-Indizes";
            this.tbBtnPrint.TransparentColor = System.Drawing.Color.Magenta;
            this.tbBtnPrint.Visible = true;
            this.tbBtnPrint.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
            this.tbBtnPrint.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnPrintIndices_ExecuteCommand);
            // 
            // tbBtnHelp
            // 
            this.tbBtnHelp.CmdBarManager = this.commandBarManager1;
            this.tbBtnHelp.ID = 155;
            this.tbBtnHelp.CommandDescription = "";
            this.tbBtnHelp.CommandName = "HelpContent";
            this.tbBtnHelp.CommandText = "HelpContent";
            this.tbBtnHelp.Group = "Hilfe";
            this.tbBtnHelp.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
            this.tbBtnHelp.HiColorImage = global::SCDesigner.Properties.Resources.help;
            this.tbBtnHelp.IgnoreLargeIconsMode = false;
            this.tbBtnHelp.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.tbBtnHelp.LargeImageMode = false;
            this.tbBtnHelp.ShowTooltipAlways = false;
            this.tbBtnHelp.Text = "Hilfe";
            this.tbBtnHelp.ToolTipText = "Zeigt die Hilfe an";
            this.tbBtnHelp.TransparentColor = System.Drawing.Color.Magenta;
            this.tbBtnHelp.Visible = true;
            this.tbBtnHelp.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
            this.tbBtnHelp.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnHelpContent_ExecuteCommand);
            this.tbBtnHelp.AddShortcut(System.Windows.Forms.Shortcut.F1);
            // 
            // toolbarButtonSnapToGrid
            // 
            this.toolbarButtonSnapToGrid.CmdBarManager = this.commandBarManager1;
            this.toolbarButtonSnapToGrid.ID = 187;
            this.toolbarButtonSnapToGrid.CommandDescription = "";
            this.toolbarButtonSnapToGrid.CommandName = "ViewLock";
            this.toolbarButtonSnapToGrid.CommandText = "ViewLock";
            this.toolbarButtonSnapToGrid.Group = "Ansicht";
            this.toolbarButtonSnapToGrid.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
            this.toolbarButtonSnapToGrid.HiColorImage = global::SCDesigner.Properties.Resources.lock2_16;
            this.toolbarButtonSnapToGrid.IgnoreLargeIconsMode = false;
            this.toolbarButtonSnapToGrid.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarButtonSnapToGrid.LargeImageMode = false;
            this.toolbarButtonSnapToGrid.ShowTooltipAlways = false;
            this.toolbarButtonSnapToGrid.Text = "Einrasten";
            this.toolbarButtonSnapToGrid.ToolTipText = "Objekte am Raster ausrichten";
            this.toolbarButtonSnapToGrid.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarButtonSnapToGrid.Visible = true;
            this.toolbarButtonSnapToGrid.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
            this.toolbarButtonSnapToGrid.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnSnapToGrid_ExecuteCommand);
            // 
            // menuBarTop
            // 
            this.menuBarTop.CanBeClosed = false;
            this.menuBarTop.ForceIgnoreRowHeight = false;
            this.menuBarTop.HasCustomizeButton = false;
            this.menuBarTop.ID = 1;
            this.menuBarTop.IgnoreRowHeight = true;
            this.menuBarTop.InternalOffset = 0;
            this.menuBarTop.ItemCollection.Add(this.menuFile);
            this.menuBarTop.ItemCollection.Add(this.menuEdit);
            this.menuBarTop.ItemCollection.Add(this.menuView);
            this.menuBarTop.ItemCollection.Add(this.menuProject);
            this.menuBarTop.ItemCollection.Add(this.menuExtras);
            this.menuBarTop.ItemCollection.Add(this.menuWindows);
            this.menuBarTop.ItemCollection.Add(this.menuHelp);
            this.menuBarTop.LayoutInfo = new BCGSoft.Design.Shared.CommandBarInfo(false, 0, BCGSoft.Shared.DockEdge.Top);
            this.menuBarTop.Name = "menuBarTop";
            this.menuBarTop.NeedUpdateCommonState = true;
            this.menuBarTop.ParentCommandBarManager = this.commandBarManager1;
            this.menuBarTop.ShowAllCommands = true;
            this.menuBarTop.Text = "Menü";
            // 
            // menuBtnNewProject
            // 
            this.menuBtnNewProject.CmdBarManager = this.commandBarManager1;
            this.menuBtnNewProject.ID = 173;
            this.menuBtnNewProject.CommandDescription = "";
            this.menuBtnNewProject.CommandName = "NewFile";
            this.menuBtnNewProject.CommandText = "NewFile";
            this.menuBtnNewProject.FixedPopupMenuTop = -1;
            this.menuBtnNewProject.Group = "Datei";
            this.menuBtnNewProject.GroupIndexInCategoryList = -1;
            this.menuBtnNewProject.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.menuBtnNewProject.HiColorImage = global::SCDesigner.Properties.Resources.window_new;
            this.menuBtnNewProject.IgnoreLargeIconsMode = false;
            this.menuBtnNewProject.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnNewProject.LargeImageMode = false;
            this.menuBtnNewProject.MenuAlwaysBelow = false;
            this.menuBtnNewProject.ShowTooltipAlways = false;
            this.menuBtnNewProject.Text = "&Neu ...";
            this.menuBtnNewProject.ToolTipText = "Erstellt ein neues Projekt";
            this.menuBtnNewProject.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnNewProject.Visible = true;
            this.menuBtnNewProject.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            this.menuBtnNewProject.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnNewProject_ExecuteCommand);
            // 
            // menuBtnOpenProject
            // 
            this.menuBtnOpenProject.CmdBarManager = this.commandBarManager1;
            this.menuBtnOpenProject.ID = 174;
            this.menuBtnOpenProject.CommandDescription = "";
            this.menuBtnOpenProject.CommandName = "FileOpen";
            this.menuBtnOpenProject.CommandText = "FileOpen";
            this.menuBtnOpenProject.FixedPopupMenuTop = -1;
            this.menuBtnOpenProject.Group = "Datei";
            this.menuBtnOpenProject.GroupIndexInCategoryList = -1;
            this.menuBtnOpenProject.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.menuBtnOpenProject.HiColorImage = global::SCDesigner.Properties.Resources.folder1;
            this.menuBtnOpenProject.IgnoreLargeIconsMode = false;
            this.menuBtnOpenProject.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnOpenProject.LargeImageMode = false;
            this.menuBtnOpenProject.MenuAlwaysBelow = false;
            this.menuBtnOpenProject.ShowTooltipAlways = false;
            this.menuBtnOpenProject.Text = "Öffnen ...";
            this.menuBtnOpenProject.ToolTipText = "Öffnet ein vorhandenes Projekt";
            this.menuBtnOpenProject.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnOpenProject.Visible = true;
            this.menuBtnOpenProject.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            this.menuBtnOpenProject.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnOpenProject_ExecuteCommand);
            // 
            // menuBtnLoadBackup
            // 
            this.menuBtnLoadBackup.CmdBarManager = this.commandBarManager1;
            this.menuBtnLoadBackup.ID = 281;
            this.menuBtnLoadBackup.CommandDescription = "";
            this.menuBtnLoadBackup.CommandName = "LoadBackup";
            this.menuBtnLoadBackup.CommandText = "LoadBackup";
            this.menuBtnLoadBackup.FixedPopupMenuTop = -1;
            this.menuBtnLoadBackup.Group = "Datei";
            this.menuBtnLoadBackup.GroupIndexInCategoryList = -1;
            this.menuBtnLoadBackup.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.menuBtnLoadBackup.HiColorImage = global::SCDesigner.Properties.Resources.refresh1;
            this.menuBtnLoadBackup.IgnoreLargeIconsMode = false;
            this.menuBtnLoadBackup.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnLoadBackup.LargeImageMode = false;
            this.menuBtnLoadBackup.MenuAlwaysBelow = false;
            this.menuBtnLoadBackup.ShowTooltipAlways = false;
            this.menuBtnLoadBackup.Text = "Sicherung laden ...";
            this.menuBtnLoadBackup.ToolTipText = "Öffnet eine automatisch angelegte Sicherung";
            this.menuBtnLoadBackup.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnLoadBackup.Visible = true;
            this.menuBtnLoadBackup.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            this.menuBtnLoadBackup.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnLoadBackup_ExecuteCommand);
            // 
            // menuBtnSaveProject
            // 
            this.menuBtnSaveProject.CmdBarManager = this.commandBarManager1;
            this.menuBtnSaveProject.ID = 175;
            this.menuBtnSaveProject.CommandDescription = "";
            this.menuBtnSaveProject.CommandName = "FileSave";
            this.menuBtnSaveProject.CommandText = "FileSave";
            this.menuBtnSaveProject.FixedPopupMenuTop = -1;
            this.menuBtnSaveProject.Group = "Datei";
            this.menuBtnSaveProject.GroupIndexInCategoryList = -1;
            this.menuBtnSaveProject.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.menuBtnSaveProject.HiColorImage = global::SCDesigner.Properties.Resources.floppy_disk;
            this.menuBtnSaveProject.IgnoreLargeIconsMode = false;
            this.menuBtnSaveProject.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnSaveProject.LargeImageMode = false;
            this.menuBtnSaveProject.MenuAlwaysBelow = false;
            this.menuBtnSaveProject.ShowTooltipAlways = false;
            this.menuBtnSaveProject.Text = "Speichern";
            this.menuBtnSaveProject.ToolTipText = "Speichert das aktuelle Projekt";
            this.menuBtnSaveProject.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnSaveProject.Visible = true;
            this.menuBtnSaveProject.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            this.menuBtnSaveProject.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnSaveProject_ExecuteCommand);
            // 
            // menuBtnSaveProjectAs
            // 
            this.menuBtnSaveProjectAs.CmdBarManager = this.commandBarManager1;
            this.menuBtnSaveProjectAs.ID = 176;
            this.menuBtnSaveProjectAs.CommandDescription = "";
            this.menuBtnSaveProjectAs.CommandName = "FileSaveAs";
            this.menuBtnSaveProjectAs.CommandText = "FileSaveAs";
            this.menuBtnSaveProjectAs.FixedPopupMenuTop = -1;
            this.menuBtnSaveProjectAs.Group = "Datei";
            this.menuBtnSaveProjectAs.GroupIndexInCategoryList = -1;
            this.menuBtnSaveProjectAs.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.menuBtnSaveProjectAs.HiColorImage = global::SCDesigner.Properties.Resources.floppy_disk1;
            this.menuBtnSaveProjectAs.IgnoreLargeIconsMode = false;
            this.menuBtnSaveProjectAs.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnSaveProjectAs.LargeImageMode = false;
            this.menuBtnSaveProjectAs.MenuAlwaysBelow = false;
            this.menuBtnSaveProjectAs.ShowTooltipAlways = false;
            this.menuBtnSaveProjectAs.Text = "Speichern unter ...";
            this.menuBtnSaveProjectAs.ToolTipText = "Speichert das aktuelle Projekt unter einem neuen Namen";
            this.menuBtnSaveProjectAs.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnSaveProjectAs.Visible = true;
            this.menuBtnSaveProjectAs.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            this.menuBtnSaveProjectAs.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnSaveProjectAs_ExecuteCommand);
            // 
            // fileSeperator1
            // 
            this.fileSeperator1.CmdBarManager = this.commandBarManager1;
            this.fileSeperator1.ID = 282;
            this.fileSeperator1.CommandDescription = "";
            this.fileSeperator1.CommandName = "bcgBtn282";
            this.fileSeperator1.CommandText = "bcgBtn282";
            this.fileSeperator1.FixedPopupMenuTop = -1;
            this.fileSeperator1.Group = "Datei";
            this.fileSeperator1.GroupIndexInCategoryList = -1;
            this.fileSeperator1.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.fileSeperator1.IgnoreLargeIconsMode = false;
            this.fileSeperator1.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.fileSeperator1.IsSeparator = true;
            this.fileSeperator1.LargeImageMode = true;
            this.fileSeperator1.MenuAlwaysBelow = false;
            this.fileSeperator1.ShowTooltipAlways = false;
            this.fileSeperator1.Text = "bcgBtn282";
            this.fileSeperator1.TransparentColor = System.Drawing.Color.Magenta;
            this.fileSeperator1.Visible = true;
            this.fileSeperator1.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            // 
            // menuBtnLastProjects
            // 
            this.menuBtnLastProjects.CmdBarManager = this.commandBarManager1;
            this.menuBtnLastProjects.ID = 283;
            this.menuBtnLastProjects.CommandDescription = "";
            this.menuBtnLastProjects.CommandName = "RecentProjects";
            this.menuBtnLastProjects.CommandText = "RecentProjects";
            this.menuBtnLastProjects.FixedPopupMenuTop = -1;
            this.menuBtnLastProjects.Group = "Datei";
            this.menuBtnLastProjects.GroupIndexInCategoryList = -1;
            this.menuBtnLastProjects.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.menuBtnLastProjects.IgnoreLargeIconsMode = false;
            this.menuBtnLastProjects.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnLastProjects.LargeImageMode = false;
            this.menuBtnLastProjects.MenuAlwaysBelow = false;
            this.menuBtnLastProjects.ShowTooltipAlways = false;
            this.menuBtnLastProjects.Text = "Zuletzt geöffnete Projekte";
            this.menuBtnLastProjects.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnLastProjects.Visible = true;
            this.menuBtnLastProjects.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            // 
            // fileSeperator3
            // 
            this.fileSeperator3.CmdBarManager = this.commandBarManager1;
            this.fileSeperator3.ID = 284;
            this.fileSeperator3.CommandDescription = "";
            this.fileSeperator3.CommandName = "bcgBtn284";
            this.fileSeperator3.CommandText = "bcgBtn284";
            this.fileSeperator3.FixedPopupMenuTop = -1;
            this.fileSeperator3.Group = "Datei";
            this.fileSeperator3.GroupIndexInCategoryList = -1;
            this.fileSeperator3.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.fileSeperator3.IgnoreLargeIconsMode = false;
            this.fileSeperator3.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.fileSeperator3.IsSeparator = true;
            this.fileSeperator3.LargeImageMode = true;
            this.fileSeperator3.MenuAlwaysBelow = false;
            this.fileSeperator3.ShowTooltipAlways = false;
            this.fileSeperator3.Text = "bcgBtn284";
            this.fileSeperator3.TransparentColor = System.Drawing.Color.Magenta;
            this.fileSeperator3.Visible = true;
            this.fileSeperator3.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            // 
            // menuBtnExportFiles
            // 
            this.menuBtnExportFiles.CmdBarManager = this.commandBarManager1;
            this.menuBtnExportFiles.ID = 285;
            this.menuBtnExportFiles.CommandDescription = "";
            this.menuBtnExportFiles.CommandName = "ExportFiles";
            this.menuBtnExportFiles.CommandText = "ExportFiles";
            this.menuBtnExportFiles.FixedPopupMenuTop = -1;
            this.menuBtnExportFiles.Group = "Datei";
            this.menuBtnExportFiles.GroupIndexInCategoryList = -1;
            this.menuBtnExportFiles.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.menuBtnExportFiles.HiColorImage = global::SCDesigner.Properties.Resources.folder_add;
            this.menuBtnExportFiles.IgnoreLargeIconsMode = false;
            this.menuBtnExportFiles.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnExportFiles.LargeImageMode = false;
            this.menuBtnExportFiles.MenuAlwaysBelow = false;
            this.menuBtnExportFiles.ShowTooltipAlways = false;
            this.menuBtnExportFiles.Text = "Projektdateien exportieren ...";
            this.menuBtnExportFiles.ToolTipText = "Speichert das Projekt mit allen verwendeten Dateien in einen Ordner";
            this.menuBtnExportFiles.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnExportFiles.Visible = true;
            this.menuBtnExportFiles.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            this.menuBtnExportFiles.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnExportFiles_ExecuteCommand);
            // 
            // menuBtnExportPagesAsImages
            // 
            this.menuBtnExportPagesAsImages.CmdBarManager = this.commandBarManager1;
            this.menuBtnExportPagesAsImages.ID = 286;
            this.menuBtnExportPagesAsImages.CommandDescription = "";
            this.menuBtnExportPagesAsImages.CommandName = "ExportPagesAsImages";
            this.menuBtnExportPagesAsImages.CommandText = "ExportPagesAsImages";
            this.menuBtnExportPagesAsImages.FixedPopupMenuTop = -1;
            this.menuBtnExportPagesAsImages.Group = "Datei";
            this.menuBtnExportPagesAsImages.GroupIndexInCategoryList = -1;
            this.menuBtnExportPagesAsImages.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.menuBtnExportPagesAsImages.HiColorImage = global::SCDesigner.Properties.Resources.photo_landscape;
            this.menuBtnExportPagesAsImages.IgnoreLargeIconsMode = false;
            this.menuBtnExportPagesAsImages.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnExportPagesAsImages.LargeImageMode = false;
            this.menuBtnExportPagesAsImages.MenuAlwaysBelow = false;
            this.menuBtnExportPagesAsImages.ShowTooltipAlways = false;
            this.menuBtnExportPagesAsImages.Text = "Seiten als Bilder exportieren ...";
            this.menuBtnExportPagesAsImages.ToolTipText = "Speichert jede Seite als Bild in einen Ordner";
            this.menuBtnExportPagesAsImages.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnExportPagesAsImages.Visible = true;
            this.menuBtnExportPagesAsImages.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            this.menuBtnExportPagesAsImages.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnExportPagesAsImages_ExecuteCommand);
            // 
            // fileSeperator2
            // 
            this.fileSeperator2.CmdBarManager = this.commandBarManager1;
            this.fileSeperator2.ID = 287;
            this.fileSeperator2.CommandDescription = "";
            this.fileSeperator2.CommandName = "bcgBtn287";
            this.fileSeperator2.CommandText = "bcgBtn287";
            this.fileSeperator2.FixedPopupMenuTop = -1;
            this.fileSeperator2.Group = "Datei";
            this.fileSeperator2.GroupIndexInCategoryList = -1;
            this.fileSeperator2.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.fileSeperator2.IgnoreLargeIconsMode = false;
            this.fileSeperator2.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.fileSeperator2.IsSeparator = true;
            this.fileSeperator2.LargeImageMode = true;
            this.fileSeperator2.MenuAlwaysBelow = false;
            this.fileSeperator2.ShowTooltipAlways = false;
            this.fileSeperator2.Text = "bcgBtn287";
            this.fileSeperator2.TransparentColor = System.Drawing.Color.Magenta;
            this.fileSeperator2.Visible = true;
            this.fileSeperator2.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            // 
            // menuBtnClose
            // 
            this.menuBtnClose.CmdBarManager = this.commandBarManager1;
            this.menuBtnClose.ID = 177;
            this.menuBtnClose.CommandDescription = "";
            this.menuBtnClose.CommandName = "FileClose";
            this.menuBtnClose.CommandText = "FileClose";
            this.menuBtnClose.FixedPopupMenuTop = -1;
            this.menuBtnClose.Group = "Datei";
            this.menuBtnClose.GroupIndexInCategoryList = -1;
            this.menuBtnClose.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.menuBtnClose.HiColorImage = global::SCDesigner.Properties.Resources.window_delete;
            this.menuBtnClose.IgnoreLargeIconsMode = false;
            this.menuBtnClose.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnClose.LargeImageMode = false;
            this.menuBtnClose.MenuAlwaysBelow = false;
            this.menuBtnClose.ShowTooltipAlways = false;
            this.menuBtnClose.Text = "Beenden";
            this.menuBtnClose.ToolTipText = "Beendet das Programm";
            this.menuBtnClose.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnClose.Visible = true;
            this.menuBtnClose.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            this.menuBtnClose.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnClose_ExecuteCommand);
            this.menuBtnClose.AddShortcut(System.Windows.Forms.Shortcut.AltF4);
            // 
            // menuFile
            // 
            this.menuFile.CmdBarManager = this.commandBarManager1;
            this.menuFile.ID = 172;
            this.menuFile.CommandDescription = "";
            this.menuFile.CommandName = "File";
            this.menuFile.CommandText = "File";
            this.menuFile.FixedPopupMenuTop = -1;
            this.menuFile.Group = "Datei";
            this.menuFile.GroupIndexInCategoryList = -1;
            this.menuFile.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.menuFile.IgnoreLargeIconsMode = false;
            this.menuFile.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuFile.LargeImageMode = false;
            this.menuFile.MenuAlwaysBelow = false;
            this.menuFile.PopupMenuButtons.Add(this.menuBtnNewProject);
            this.menuFile.PopupMenuButtons.Add(this.menuBtnOpenProject);
            this.menuFile.PopupMenuButtons.Add(this.menuBtnLoadBackup);
            this.menuFile.PopupMenuButtons.Add(this.menuBtnSaveProject);
            this.menuFile.PopupMenuButtons.Add(this.menuBtnSaveProjectAs);
            this.menuFile.PopupMenuButtons.Add(this.fileSeperator1);
            this.menuFile.PopupMenuButtons.Add(this.menuBtnLastProjects);
            this.menuFile.PopupMenuButtons.Add(this.fileSeperator3);
            this.menuFile.PopupMenuButtons.Add(this.menuBtnExportFiles);
            this.menuFile.PopupMenuButtons.Add(this.menuBtnExportPagesAsImages);
            this.menuFile.PopupMenuButtons.Add(this.fileSeperator2);
            this.menuFile.PopupMenuButtons.Add(this.menuBtnClose);
            this.menuFile.ShowTooltipAlways = false;
            this.menuFile.Text = "Datei";
            this.menuFile.TransparentColor = System.Drawing.Color.Magenta;
            this.menuFile.Visible = true;
            this.menuFile.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Icon;
            // 
            // menuEdit
            // 
            this.menuEdit.CmdBarManager = this.commandBarManager1;
            this.menuEdit.ID = 180;
            this.menuEdit.CommandDescription = "";
            this.menuEdit.CommandName = "Edit";
            this.menuEdit.CommandText = "Edit";
            this.menuEdit.FixedPopupMenuTop = -1;
            this.menuEdit.Group = "Bearbeiten";
            this.menuEdit.GroupIndexInCategoryList = -1;
            this.menuEdit.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.ScaleAlways;
            this.menuEdit.IgnoreLargeIconsMode = false;
            this.menuEdit.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuEdit.LargeImageMode = false;
            this.menuEdit.MenuAlwaysBelow = false;
            this.menuEdit.PopupMenuButtons.Add(this.menuBtnUndo);
            this.menuEdit.PopupMenuButtons.Add(this.menuBtnRedo);
            this.menuEdit.PopupMenuButtons.Add(this.editSeperator1);
            this.menuEdit.PopupMenuButtons.Add(this.menuBtnCut);
            this.menuEdit.PopupMenuButtons.Add(this.menuBtnCopy);
            this.menuEdit.PopupMenuButtons.Add(this.menuBtnPaste);
            this.menuEdit.PopupMenuButtons.Add(this.menuBtnDelete);
            this.menuEdit.PopupMenuButtons.Add(this.editSeperator2);
            this.menuEdit.PopupMenuButtons.Add(this.menuBtnSelectAll);
            this.menuEdit.ShowTooltipAlways = false;
            this.menuEdit.Text = "Bearbeiten";
            // 
            // openFileDialogProject / saveFileDialogProject
            // 
            this.openFileDialogProject.DefaultExt = "tcp";
            this.openFileDialogProject.Filter = "Projekte (*.tcp)|*.tcp|Alte Projekte (*.tpd)|*.tpd";
            this.saveFileDialogProject.DefaultExt = "tcp";
            this.saveFileDialogProject.Filter = "Projekte (*.tcp)|*.tcp";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = true;
            // 
            // toolTip1
            // 
            this.toolTip1.SetToolTip(this.btnShowHide, "Leiste verbreitern oder verschmälern");
            this.toolTip1.SetToolTip(this.btnNextPage, "Nächste Seite");
            this.toolTip1.SetToolTip(this.btnPreviousPage, "Vorherige Seite");
            // 
            // Icons16Devices
            // 
            this.Icons16Devices = new System.Windows.Forms.ImageList(this.components);
            this.Icons16Devices.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.Icons16Devices.ImageSize = new System.Drawing.Size(16, 16);
            this.Icons16Devices.TransparentColor = System.Drawing.Color.Transparent;
            this.Icons16Devices.Images.Add("OwnDevice", global::SCDesigner.Properties.Resources.window);
            this.Icons16Devices.Images.Add("OwnApplication", global::SCDesigner.Properties.Resources.window_play);
            this.Icons16Devices.Images.Add("Logic", global::SCDesigner.Properties.Resources.logic_and);
            this.Icons16Devices.Images.Add("TouchControlRemote", global::SCDesigner.Properties.Resources.server_to_client1);
            this.Icons16Devices.Images.Add("Wings", global::SCDesigner.Properties.Resources.media_play);
            this.Icons16Devices.Images.Add("HDPlayer", global::SCDesigner.Properties.Resources.media_play);
            this.Icons16Devices.Images.Add("IRTrans", global::SCDesigner.Properties.Resources.flash_yellow_16);
            this.Icons16Devices.Images.Add("SCLAN", global::SCDesigner.Properties.Resources.server_to_client1);
            this.Icons16Devices.Images.Add("SCMaster", global::SCDesigner.Properties.Resources.server_to_client1);
            this.Icons16Devices.Images.Add("SCNET", global::SCDesigner.Properties.Resources.server_to_client1);
            this.Icons16Devices.Images.Add("PCControl", global::SCDesigner.Properties.Resources.window);
            this.Icons16Devices.Images.Add("Keyboard", global::SCDesigner.Properties.Resources.keyboard1);
            this.Icons16Devices.Images.Add("UserDevice", global::SCDesigner.Properties.Resources.edit1);
            this.Icons16Devices.Images.Add("EIB", global::SCDesigner.Properties.Resources.flash_yellow_16);
            this.Icons16Devices.Images.Add("Mix16x4", global::SCDesigner.Properties.Resources.sort_up_down);
            this.Icons16Devices.Images.Add("OutlookCalendar", global::SCDesigner.Properties.Resources.clock);
            this.Icons16Devices.Images.Add("RSSFeed", global::SCDesigner.Properties.Resources.window_earth1);
            this.Icons16Devices.Images.Add("Webbrowser", global::SCDesigner.Properties.Resources.window_earth1);
            this.Icons16Devices.Images.Add("UPnP", global::SCDesigner.Properties.Resources.server_to_client1);
            this.Icons16Devices.Images.Add("Mail", global::SCDesigner.Properties.Resources.document_down);
            this.Icons16Devices.Images.Add("iTach", global::SCDesigner.Properties.Resources.flash_yellow_16);
        }
    }
}
