namespace SCDesigner.App.TCForms
{
	partial class Main2005
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private	System.ComponentModel.IContainer    components;

		#region Vom Windows Form-Designer generierter Code

		// --------------------------------------------------------------------
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components										= new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources
																= new System.ComponentModel.ComponentResourceManager( typeof( Main2005 ) );
			this.splitContainer1								= new System.Windows.Forms.SplitContainer();
			this.btnShowHide									= new System.Windows.Forms.PictureBox();
			this.toolStripAddControls							= new System.Windows.Forms.ToolStrip();
			this.tbBtnAddButton									= new System.Windows.Forms.ToolStripButton();
			this.tbBtnAddFader									= new System.Windows.Forms.ToolStripButton();
			this.tbBtnAddTextfield								= new System.Windows.Forms.ToolStripButton();
			this.tbBtnAddKeyboard								= new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1							= new System.Windows.Forms.ToolStripSeparator();
			this.tbBtnAddLabel									= new System.Windows.Forms.ToolStripButton();
			this.tbBtnAddIndicator								= new System.Windows.Forms.ToolStripButton();
			this.tbBtnAddStatusbar								= new System.Windows.Forms.ToolStripButton();
			this.tbBtnAddMedia									= new System.Windows.Forms.ToolStripButton();
			this.tbBtnAddChart									= new System.Windows.Forms.ToolStripButton();
			this.tbBtnAddWebbrowser								= new System.Windows.Forms.ToolStripButton();
			this.nonFlickeringPanel1							= new SCDesigner.App.TCControls.NonFlickeringPanel();
			this.panelActivePage								= new SCDesigner.App.TCControls.NonFlickeringPanel();
			this.pictureLogo									= new System.Windows.Forms.PictureBox();
			this.labelPageName									= new System.Windows.Forms.Label();
			this.btnNextPage									= new System.Windows.Forms.PictureBox();
			this.btnPreviousPage								= new System.Windows.Forms.PictureBox();
			this.panelMain										= new System.Windows.Forms.Panel();
			this.panelProperties								= new BCGSoft.Controls.Shared.PanelEx();
			this.commandBarManager1								= new BCGSoft.ControlBars.CommandBarManager();
			this.statusBarMain									= new BCGSoft.ControlBars.Ribbon.RibbonStatusBar();
			this.statusBarPaneSize								= new BCGSoft.ControlBars.Ribbon.RibbonStatusBarPane();
			this.trackBarZoom									= new BCGSoft.ControlBars.ToolbarTrackBarButton();
			this.toolbarButtonGroup1							= new BCGSoft.ControlBars.ToolbarButtonGroup();
			this.btnFitToSize									= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarStandard								= new BCGSoft.ControlBars.Toolbar();
			this.tbBtnNew										= new BCGSoft.ControlBars.ToolbarButton();
			this.tbBtnOpen										= new BCGSoft.ControlBars.ToolbarButton();
			this.tbBtnSave										= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarSeperator1								= new BCGSoft.ControlBars.ToolbarButton();
			this.tbBtnCut										= new BCGSoft.ControlBars.ToolbarButton();
			this.tbBtnCopy										= new BCGSoft.ControlBars.ToolbarButton();
			this.tbBtnPaste										= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarSeperator2								= new BCGSoft.ControlBars.ToolbarButton();
			this.undoBtn										= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarMenuButton6								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.redoBtn										= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarMenuButton7								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarButton14								= new BCGSoft.ControlBars.ToolbarButton();
			this.tbBtnPrint										= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarSeperator3								= new BCGSoft.ControlBars.ToolbarButton();
			this.tbBtnHelp										= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButtonSnapToGrid						= new BCGSoft.ControlBars.ToolbarButton();
			this.menuBarTop										= new BCGSoft.ControlBars.MenuBar();
			this.menuFile										= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnNewProject								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnOpenProject								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnLoadBackup								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnSaveProject								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnSaveProjectAs							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.fileSeperator1									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnLastProjects							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.fileSeperator3									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnExportFiles								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnExportPagesAsImages						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.fileSeperator2									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnClose									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuEdit										= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnUndo									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnRedo									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.editSeperator1									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnCut										= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnCopy									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnPaste									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnDelete									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.editSeperator2									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnSelectAll								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuView										= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnSnapToGrid								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnGridColor								= new BCGSoft.ControlBars.ColorGalleryButton();
			this.toolbarMenuButton1								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnChangeView								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnRibbonDesign							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnStandardDesign							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarMenuButton2								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.btnCarbon										= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.btnObsidian									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuProject									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnProjectProperties						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnJukeboxModule							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.projectSeperator2								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnAddDevice								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.projectSeperator3								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnAddVariable								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnAddTimer								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnAddMacro								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnAddOnLoadCmd							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnAddScheduledOp							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnAddHardwareCmd							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnAddAudio								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuExtras										= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnOptions									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarBtnSwitchToIPhoneView					= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.extrasSeperator1								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnDeviceConnectionManager					= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnSendToDevice							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnStartOnDevice							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnStopOnDevice							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.extrasSeperator2								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnPrintIndices							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnPrintNetworkConfig						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.extrasSeperator3								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnDrivers									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.extrasSeperator4								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnPrograms								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnStartViewerXP							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnStartLicenseManager						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.programSeperator1								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnWings									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnWings4									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnWings3									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnWings2									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuWindows									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnShowElementsWindow						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnShowTemplatesWindow						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnShowPagesWindow							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnShowPropertiesWindow					= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnShowDesignWindow						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnShowCommandsWindow						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.seperator8										= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnAutoAllignWindows						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuHelp										= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnHelpContent								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnWeb										= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnWebHomepage								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnNews									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnSeminars								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnWebTC									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnTCDownloads								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.helpSeperator1									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.helpSeperator2									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnUpdates									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnSuggestion								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnReportBug								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.helpSeperator3									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.menuBtnAbout									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.dockManager1									= new BCGSoft.ControlBars.DockManager();
			this.panePages										= new BCGSoft.ControlBars.DockingPane();
			this.toolBarPages									= new BCGSoft.ControlBars.Toolbar();
			this.toolbarBtnAddPage								= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarBtnRemovePage							= new BCGSoft.ControlBars.ToolbarButton();
			this.panelPages										= new BCGSoft.Controls.Shared.PanelEx();
			this.pageSelector									= new SCDesigner.App.TCControls.PageSelector();
			this.paneDesigns									= new BCGSoft.ControlBars.DockingPane();
			this.toolbarDesigns									= new BCGSoft.ControlBars.Toolbar();
			this.toolbarBtnEditTemplate							= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarBtnDeleteTemplate						= new BCGSoft.ControlBars.ToolbarButton();
			this.seperator7										= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarBtnImportTemplates						= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarBtnExportTemplates						= new BCGSoft.ControlBars.ToolbarButton();
			this.seperator9										= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarBtnFilterTemplates						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.btnFilterButton								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.btnFilterFader									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.btnFilterTextfield								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.btnFilterKeyboard								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.btnFilterLabel									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.btnFilterIndicator								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.btnFilterStatusbar								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.btnFilterMedia									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.btnFilterChart									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.panelDesigns									= new BCGSoft.Controls.Shared.PanelEx();
			this.templateSelector								= new SCDesigner.App.TCControls.TemplateSelector();
			this.paneProjectElements							= new BCGSoft.ControlBars.DockingPane();
			this.toolbarElements								= new BCGSoft.ControlBars.Toolbar();
			this.toolbarBtnAddElement							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarBtnAddDevice							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarBtnAddVariable							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarBtnAddTimer								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarBtnAddMacro								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarBtnAddOnLoadCommand						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarBtnAddScheduledOperation				= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarBtnAddHardwareCommand					= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarBtnAddAudioFile							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarBtnRemoveElement						= new BCGSoft.ControlBars.ToolbarButton();
			this.panelElements									= new BCGSoft.Controls.Shared.PanelEx();
			this.splitContainerElements							= new System.Windows.Forms.SplitContainer();
			this.treeViewElements								= new System.Windows.Forms.TreeView();
			this.elementIcons									= new System.Windows.Forms.ImageList( this.components );
			this.treeViewControls								= new SCDesigner.App.TCControls.MyCheckboxTreeView();
			this.paneCommands									= new BCGSoft.ControlBars.DockingPane();
			this.toolbarCommands								= new BCGSoft.ControlBars.Toolbar();
			this.toolbarBtnAddCommand							= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarBtnRemoveCommand						= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButton15								= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarBtnUp									= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarBtnDown									= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButton17								= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButtonCutCommands						= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButtonCopyCommands						= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButtonPasteCommands						= new BCGSoft.ControlBars.ToolbarButton();
			this.panelCommands									= new BCGSoft.Controls.Shared.PanelEx();
			this.listViewCommands								= new SCDesigner.App.TCControls.MyCheckboxListView();
			this.headerCommand									= new System.Windows.Forms.ColumnHeader();
			this.headerDevice									= new System.Windows.Forms.ColumnHeader();
			this.headerTrigger									= new System.Windows.Forms.ColumnHeader();
			this.headerParameter1								= new System.Windows.Forms.ColumnHeader();
			this.paneProperties									= new BCGSoft.ControlBars.DockingPane();
			this.paneObjectDesign								= new BCGSoft.ControlBars.DockingPane();
			this.panelObjectDesign								= new BCGSoft.Controls.Shared.PanelEx();
			this.panelTemplateProperties						= new System.Windows.Forms.Panel();
			this.panelTemplateSelect							= new System.Windows.Forms.Panel();
			this.chkEditTemplate								= new System.Windows.Forms.CheckBox();
			this.comboTemplates									= new System.Windows.Forms.ComboBox();
			this.panelTemplateUsage								= new System.Windows.Forms.Panel();
			this.radioUseTemplate								= new System.Windows.Forms.RadioButton();
			this.radioNoTemplate								= new System.Windows.Forms.RadioButton();
			this.statusBarControl1								= new BCGSoft.ControlBars.StatusBarControl();
			this.imageList1										= new System.Windows.Forms.ImageList( this.components );
			this.toolbarButton4									= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButton8									= new BCGSoft.ControlBars.ToolbarButton();
			this.openFileDialogProject							= new System.Windows.Forms.OpenFileDialog();
			this.toolbarPlay									= new BCGSoft.ControlBars.Toolbar();
			this.toolbarBtnPlay									= new BCGSoft.ControlBars.ToolbarButton();
			this.seperaturPlay									= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarBtnDeviceConnectionManager				= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarBtnSendToDevice							= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarBtnStartOnDevice						= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarBtnStopOnDevice							= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarLabelConnectedDevice					= new BCGSoft.ControlBars.ToolbarLabelButton();
			this.tabbedPanel1									= new BCGSoft.Controls.TabStrip.TabbedPanel();
			this.tabbedPanel3									= new BCGSoft.Controls.TabStrip.TabbedPanel();
			this.tabbedPanel2									= new BCGSoft.Controls.TabStrip.TabbedPanel();
			this.tabbedPanel5									= new BCGSoft.Controls.TabStrip.TabbedPanel();
			this.tabbedPanel7									= new BCGSoft.Controls.TabStrip.TabbedPanel();
			this.toolbarEditControl								= new BCGSoft.ControlBars.Toolbar();
			this.toolbarButton11								= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButton12								= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButton13								= new BCGSoft.ControlBars.ToolbarButton();
			this.toolTip1										= new System.Windows.Forms.ToolTip( this.components );
			this.saveFileDialogProject							= new System.Windows.Forms.SaveFileDialog();
			this.deviceIcons									= new System.Windows.Forms.ImageList( this.components );
			this.contextMenuManager1							= new BCGSoft.ControlBars.ContextMenuManager();
			this.contextMenuElements							= new BCGSoft.ControlBars.ContextMenuButton();
			this.itemDeviceNew									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemDeviceRemove								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemDeviceSeperator							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemDeviceCommandToObject						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemDeviceProperties							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemVariableNew								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemVariableRemove								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemVariableSeperator							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemVariableProperties							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemTimerNew									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemTimerRemove								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemTimerSeperator								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemTimerProperties							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemMacroNew									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemMacroRemove								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemMacroSeperator								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemMacroProperties							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemOnLoadNew									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemOnLoadRemove								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemOnLoadSeperator								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemOnLoadProperties							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemScheduledNew								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemScheduledRemove							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemScheduledSeperator							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemScheduledProperties						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemHardwareNew								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemHardwareRemove								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemHardwareSeperator							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemHardwareProperties							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemAudioNew									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemAudioRemove								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemAudioSeperator								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemAudioProperties							= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.itemShowUsage									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.contextMenuCommands							= new BCGSoft.ControlBars.ContextMenuButton();
			this.cmiCommandAdd									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.cmiCommandRemove								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.toolbarMenuButton3								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.cmiCommandCut									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.cmiCommandCopy									= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.cmiCommandPaste								= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.localizer1										= new BCGSoft.Localization.Localizer();
			this.openFileDialogAudio							= new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog							= new System.Windows.Forms.FolderBrowserDialog();
			this.printDialog									= new System.Windows.Forms.PrintDialog();
			this.saveFileDialogTemplates						= new System.Windows.Forms.SaveFileDialog();
			this.openFileDialogTemplates						= new System.Windows.Forms.OpenFileDialog();
			this.toolbarButton1									= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButton2									= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButton3									= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButton5									= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButton6									= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButton7									= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButton9									= new BCGSoft.ControlBars.ToolbarButton();
			this.toolbarButton10								= new BCGSoft.ControlBars.ToolbarButton();
			this.printDocumentRemoteIndices						= new SCDesigner.Helper.MyPrintDocument();
			this.printDocumentNetworkConfig						= new SCDesigner.Helper.MyPrintDocument();
			this.menuBtnShowControlNames						= new BCGSoft.ControlBars.ToolbarMenuButton();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.btnShowHide ) ).BeginInit();
			this.toolStripAddControls.SuspendLayout();
			this.nonFlickeringPanel1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.pictureLogo ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.btnNextPage ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.btnPreviousPage ) ).BeginInit();
			this.panelMain.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.commandBarManager1 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.statusBarMain ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.toolbarButtonGroup1 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.dockManager1 ) ).BeginInit();
			this.panePages.SuspendLayout();
			this.panelPages.SuspendLayout();
			this.paneDesigns.SuspendLayout();
			this.panelDesigns.SuspendLayout();
			this.paneProjectElements.SuspendLayout();
			this.panelElements.SuspendLayout();
			this.splitContainerElements.Panel1.SuspendLayout();
			this.splitContainerElements.Panel2.SuspendLayout();
			this.splitContainerElements.SuspendLayout();
			this.paneCommands.SuspendLayout();
			this.panelCommands.SuspendLayout();
			this.paneProperties.SuspendLayout();
			this.paneObjectDesign.SuspendLayout();
			this.panelObjectDesign.SuspendLayout();
			this.panelTemplateSelect.SuspendLayout();
			this.panelTemplateUsage.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources( this.splitContainer1, "splitContainer1" );
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 50 ) ) ) ), ( (int)( ( (byte)( 55 ) ) ) ), ( (int)( ( (byte)( 66 ) ) ) ) );
			this.splitContainer1.Panel1.Controls.Add( this.btnShowHide );
			this.splitContainer1.Panel1.Controls.Add( this.toolStripAddControls );
			resources.ApplyResources( this.splitContainer1.Panel2, "splitContainer1.Panel2" );
			this.splitContainer1.Panel2.Controls.Add( this.nonFlickeringPanel1 );
			// 
			// btnShowHide
			// 
			this.btnShowHide.BackColor = System.Drawing.Color.Transparent;
			this.btnShowHide.Image = global::SCDesigner.Properties.Resources.navigate_left2;
			resources.ApplyResources( this.btnShowHide, "btnShowHide" );
			this.btnShowHide.Name = "btnShowHide";
			this.btnShowHide.TabStop = false;
			this.btnShowHide.Click += new System.EventHandler( this.btnShowHide_Click );
			// 
			// toolStripAddControls
			// 
			this.toolStripAddControls.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources( this.toolStripAddControls, "toolStripAddControls" );
			this.toolStripAddControls.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripAddControls.ImageScalingSize = new System.Drawing.Size( 32, 32 );
			this.toolStripAddControls.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.tbBtnAddButton,
            this.tbBtnAddFader,
            this.tbBtnAddTextfield,
            this.tbBtnAddKeyboard,
            this.toolStripSeparator1,
            this.tbBtnAddLabel,
            this.tbBtnAddIndicator,
            this.tbBtnAddStatusbar,
            this.tbBtnAddMedia,
            this.tbBtnAddChart,
            this.tbBtnAddWebbrowser} );
			this.toolStripAddControls.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.toolStripAddControls.Name = "toolStripAddControls";
			this.toolStripAddControls.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			// 
			// tbBtnAddButton
			// 
			this.tbBtnAddButton.BackColor = System.Drawing.Color.Transparent;
			this.tbBtnAddButton.ForeColor = System.Drawing.Color.White;
			this.tbBtnAddButton.Image = global::SCDesigner.Properties.Resources.element1;
			resources.ApplyResources( this.tbBtnAddButton, "tbBtnAddButton" );
			this.tbBtnAddButton.Name = "tbBtnAddButton";
			this.tbBtnAddButton.MouseDown += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddButton_MouseDown );
			this.tbBtnAddButton.MouseMove += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddButton_MouseMove );
			// 
			// tbBtnAddFader
			// 
			this.tbBtnAddFader.ForeColor = System.Drawing.Color.White;
			this.tbBtnAddFader.Image = global::SCDesigner.Properties.Resources.sort_up_down;
			resources.ApplyResources( this.tbBtnAddFader, "tbBtnAddFader" );
			this.tbBtnAddFader.Name = "tbBtnAddFader";
			this.tbBtnAddFader.MouseDown += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddFader_MouseDown );
			this.tbBtnAddFader.MouseMove += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddFader_MouseMove );
			// 
			// tbBtnAddTextfield
			// 
			this.tbBtnAddTextfield.ForeColor = System.Drawing.Color.White;
			this.tbBtnAddTextfield.Image = global::SCDesigner.Properties.Resources.text2;
			resources.ApplyResources( this.tbBtnAddTextfield, "tbBtnAddTextfield" );
			this.tbBtnAddTextfield.Name = "tbBtnAddTextfield";
			this.tbBtnAddTextfield.MouseDown += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddTextfield_MouseDown );
			this.tbBtnAddTextfield.MouseMove += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddTextfield_MouseMove );
			// 
			// tbBtnAddKeyboard
			// 
			this.tbBtnAddKeyboard.ForeColor = System.Drawing.Color.White;
			this.tbBtnAddKeyboard.Image = global::SCDesigner.Properties.Resources.keyboard1;
			resources.ApplyResources( this.tbBtnAddKeyboard, "tbBtnAddKeyboard" );
			this.tbBtnAddKeyboard.Name = "tbBtnAddKeyboard";
			this.tbBtnAddKeyboard.MouseDown += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddKeyboard_MouseDown );
			this.tbBtnAddKeyboard.MouseMove += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddKeyboard_MouseMove );
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources( this.toolStripSeparator1, "toolStripSeparator1" );
			// 
			// tbBtnAddLabel
			// 
			this.tbBtnAddLabel.ForeColor = System.Drawing.Color.White;
			this.tbBtnAddLabel.Image = global::SCDesigner.Properties.Resources.font1;
			resources.ApplyResources( this.tbBtnAddLabel, "tbBtnAddLabel" );
			this.tbBtnAddLabel.Name = "tbBtnAddLabel";
			this.tbBtnAddLabel.MouseDown += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddLabel_MouseDown );
			this.tbBtnAddLabel.MouseMove += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddLabel_MouseMove );
			// 
			// tbBtnAddIndicator
			// 
			this.tbBtnAddIndicator.ForeColor = System.Drawing.Color.White;
			this.tbBtnAddIndicator.Image = global::SCDesigner.Properties.Resources.bullet_ball_blue;
			resources.ApplyResources( this.tbBtnAddIndicator, "tbBtnAddIndicator" );
			this.tbBtnAddIndicator.Name = "tbBtnAddIndicator";
			this.tbBtnAddIndicator.MouseDown += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddIndicator_MouseDown );
			this.tbBtnAddIndicator.MouseMove += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddIndicator_MouseMove );
			// 
			// tbBtnAddStatusbar
			// 
			this.tbBtnAddStatusbar.ForeColor = System.Drawing.Color.White;
			this.tbBtnAddStatusbar.Image = global::SCDesigner.Properties.Resources.battery_yellow_331;
			resources.ApplyResources( this.tbBtnAddStatusbar, "tbBtnAddStatusbar" );
			this.tbBtnAddStatusbar.Name = "tbBtnAddStatusbar";
			this.tbBtnAddStatusbar.MouseDown += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddStatusbar_MouseDown );
			this.tbBtnAddStatusbar.MouseMove += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddStatusbar_MouseMove );
			// 
			// tbBtnAddMedia
			// 
			this.tbBtnAddMedia.ForeColor = System.Drawing.Color.White;
			this.tbBtnAddMedia.Image = global::SCDesigner.Properties.Resources.photo_landscape;
			resources.ApplyResources( this.tbBtnAddMedia, "tbBtnAddMedia" );
			this.tbBtnAddMedia.Name = "tbBtnAddMedia";
			this.tbBtnAddMedia.MouseDown += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddMedia_MouseDown );
			this.tbBtnAddMedia.MouseMove += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddMedia_MouseMove );
			// 
			// tbBtnAddChart
			// 
			this.tbBtnAddChart.ForeColor = System.Drawing.Color.White;
			this.tbBtnAddChart.Image = global::SCDesigner.Properties.Resources.chart_line;
			resources.ApplyResources( this.tbBtnAddChart, "tbBtnAddChart" );
			this.tbBtnAddChart.Name = "tbBtnAddChart";
			this.tbBtnAddChart.MouseDown += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddChart_MouseDown );
			this.tbBtnAddChart.MouseMove += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddChart_MouseMove );
			// 
			// tbBtnAddWebbrowser
			// 
			this.tbBtnAddWebbrowser.BackColor = System.Drawing.Color.Transparent;
			this.tbBtnAddWebbrowser.ForeColor = System.Drawing.Color.White;
			this.tbBtnAddWebbrowser.Image = global::SCDesigner.Properties.Resources.window_earth1;
			resources.ApplyResources( this.tbBtnAddWebbrowser, "tbBtnAddWebbrowser" );
			this.tbBtnAddWebbrowser.Name = "tbBtnAddWebbrowser";
			this.tbBtnAddWebbrowser.MouseDown += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddWebbrowser_MouseDown );
			this.tbBtnAddWebbrowser.MouseMove += new System.Windows.Forms.MouseEventHandler( this.tbBtnAddWebbrowser_MouseMove );
			// 
			// nonFlickeringPanel1
			// 
			resources.ApplyResources( this.nonFlickeringPanel1, "nonFlickeringPanel1" );
			this.nonFlickeringPanel1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 30 ) ) ) ), ( (int)( ( (byte)( 35 ) ) ) ), ( (int)( ( (byte)( 46 ) ) ) ) );
			this.nonFlickeringPanel1.Controls.Add( this.panelActivePage );
			this.nonFlickeringPanel1.Controls.Add( this.pictureLogo );
			this.nonFlickeringPanel1.Controls.Add( this.labelPageName );
			this.nonFlickeringPanel1.Controls.Add( this.btnNextPage );
			this.nonFlickeringPanel1.Controls.Add( this.btnPreviousPage );
			this.nonFlickeringPanel1.Name = "nonFlickeringPanel1";
			this.nonFlickeringPanel1.DoubleClick += new System.EventHandler( this.nonFlickeringPanel1_DoubleClick );
			// 
			// panelActivePage
			// 
			resources.ApplyResources( this.panelActivePage, "panelActivePage" );
			this.panelActivePage.Name = "panelActivePage";
			// 
			// pictureLogo
			// 
			resources.ApplyResources( this.pictureLogo, "pictureLogo" );
			this.pictureLogo.BackColor = System.Drawing.Color.Transparent;
			this.pictureLogo.Image = global::SCDesigner.Properties.Resources.AV_Logo2005_small;
			this.pictureLogo.Name = "pictureLogo";
			this.pictureLogo.TabStop = false;
			// 
			// labelPageName
			// 
			resources.ApplyResources( this.labelPageName, "labelPageName" );
			this.labelPageName.ForeColor = System.Drawing.Color.White;
			this.labelPageName.Name = "labelPageName";
			// 
			// btnNextPage
			// 
			resources.ApplyResources( this.btnNextPage, "btnNextPage" );
			this.btnNextPage.Image = global::SCDesigner.Properties.Resources.navigate_right;
			this.btnNextPage.InitialImage = global::SCDesigner.Properties.Resources.navigate_right;
			this.btnNextPage.Name = "btnNextPage";
			this.btnNextPage.TabStop = false;
			this.btnNextPage.Click += new System.EventHandler( this.btnNextPage_Click );
			// 
			// btnPreviousPage
			// 
			resources.ApplyResources( this.btnPreviousPage, "btnPreviousPage" );
			this.btnPreviousPage.Image = global::SCDesigner.Properties.Resources.navigate_left;
			this.btnPreviousPage.InitialImage = global::SCDesigner.Properties.Resources.navigate_left;
			this.btnPreviousPage.Name = "btnPreviousPage";
			this.btnPreviousPage.TabStop = false;
			this.btnPreviousPage.Click += new System.EventHandler( this.btnPreviousPage_Click );
			// 
			// panelMain
			// 
			resources.ApplyResources( this.panelMain, "panelMain" );
			this.panelMain.BackColor = System.Drawing.Color.Transparent;
			this.panelMain.Controls.Add( this.splitContainer1 );
			this.panelMain.Name = "panelMain";
			this.panelMain.SizeChanged += new System.EventHandler( this.panelMain_SizeChanged );
			// 
			// panelProperties
			// 
			this.panelProperties.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources( this.panelProperties, "panelProperties" );
			this.panelProperties.Name = "panelProperties";
			// 
			// commandBarManager1
			// 
			this.commandBarManager1.AddAllCommandsEntryToCategories = false;
			this.commandBarManager1.AddCustomizeButton = false;
			this.commandBarManager1.AlwaysSortCategoryList = true;
			this.commandBarManager1.AlwaysSortCommandList = true;
			this.commandBarManager1.CommandBarEdges = BCGSoft.Shared.DockEdge.Bottom | BCGSoft.Shared.DockEdge.Left | BCGSoft.Shared.DockEdge.Right | BCGSoft.Shared.DockEdge.Top;
			this.commandBarManager1.CustomizeButtonID = -1;
			this.commandBarManager1.FillControl = this.panelMain;
			this.commandBarManager1.FirstUserToolbarID = 65280;
			this.commandBarManager1.NextButtonID = 743;
			this.commandBarManager1.NextToolBarID = 25;
			this.commandBarManager1.ParentForm = this;
			this.commandBarManager1.RecentDocumentCommandID = 0;
			this.commandBarManager1.VisualStyle = BCGSoft.Visualization.VisualStyle.OfficeBlue;
			this.commandBarManager1.WindowListButtonID = -1;
			this.commandBarManager1.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler( this.OnExecuteCommand );
			this.commandBarManager1.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler( this.OnUpdateCmdUIHandler );
			// 
			// statusBarMain
			// 
			this.statusBarMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.statusBarMain.DefaultObjectPadding = new System.Windows.Forms.Padding( 0, 0, 0, 0 );
			this.statusBarMain.ExtendedItemCollection.Add( this.statusBarPaneSize );
			this.statusBarMain.ExtendedItemCollection.Add( this.trackBarZoom );
			this.statusBarMain.ExtendedItemCollection.Add( this.toolbarButtonGroup1 );
			resources.ApplyResources( this.statusBarMain, "statusBarMain" );
			this.statusBarMain.ForceIgnoreRowHeight = false;
			this.statusBarMain.ID = 19;
			this.statusBarMain.LeftBorder = 1;
			this.statusBarMain.Name = "statusBarMain";
			this.statusBarMain.NeedUpdateCommonState = true;
			this.statusBarMain.ObjectArea = new System.Drawing.Rectangle( 0, 0, 1185, 29 );
			this.statusBarMain.ObjectAreaPadding = new System.Windows.Forms.Padding( 0, 0, 0, 0 );
			this.statusBarMain.ParentCommandBarManager = this.commandBarManager1;
			this.statusBarMain.PreferredObjectSize = new System.Drawing.Size( 18, 18 );
			this.statusBarMain.RightBorder = 1;
			this.statusBarMain.ShowAllCommands = false;
			this.statusBarMain.SmartMode = true;
			this.statusBarMain.WrapButtonsOffset = 0;
			// 
			// statusBarPaneSize
			// 
			this.statusBarPaneSize.CmdBarManager = this.commandBarManager1;
			this.statusBarPaneSize.ID = 335;
			this.statusBarPaneSize.AnimationImages = null;
			this.statusBarPaneSize.CommandDescription = "";
			this.statusBarPaneSize.CommandName = "100%";
			this.statusBarPaneSize.CommandText = "100%";
			this.statusBarPaneSize.DisplayAnimation = false;
			this.statusBarPaneSize.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
			this.statusBarPaneSize.IgnoreLargeIconsMode = false;
			this.statusBarPaneSize.InternalImageID = (BCGSoft.Shared.IMAGES_IDS)( -1 );
			this.statusBarPaneSize.IsExtendedElement = true;
			this.statusBarPaneSize.LargeImageMode = false;
			this.statusBarPaneSize.ShowTooltipAlways = false;
			this.statusBarPaneSize.Text = "100%";
			this.statusBarPaneSize.ToolTipText = "Auf 100% zurücksetzen";
			this.statusBarPaneSize.TransparentColor = System.Drawing.Color.Magenta;
			this.statusBarPaneSize.Value = null;
			this.statusBarPaneSize.Visible = true;
			this.statusBarPaneSize.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
			this.statusBarPaneSize.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler( this.statusBarPaneSize_ExecuteCommand );
			// 
			// trackBarZoom
			// 
			this.trackBarZoom.CmdBarManager = this.commandBarManager1;
			this.trackBarZoom.ID = 336;
			this.trackBarZoom.CanExecuteDefaultCommand = true;
			this.trackBarZoom.ClosePopupMenuOnClick = false;
			this.trackBarZoom.CommandDescription = "";
			this.trackBarZoom.CommandName = "zoom";
			this.trackBarZoom.CommandText = "zoom";
			this.trackBarZoom.ExtraTextToControlSpacing = 0;
			this.trackBarZoom.FixedPopupMenuTop = -1;
			this.trackBarZoom.GroupIndexInCategoryList = -1;
			this.trackBarZoom.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
			this.trackBarZoom.IgnoreLargeIconsMode = false;
			this.trackBarZoom.InternalImageID = (BCGSoft.Shared.IMAGES_IDS)( -1 );
			this.trackBarZoom.LargeImageMode = false;
			this.trackBarZoom.Maximum = 200;
			this.trackBarZoom.MenuAlwaysBelow = false;
			this.trackBarZoom.Minimum = 10;
			this.trackBarZoom.ShowTooltipAlways = false;
			this.trackBarZoom.Text = "Zoom";
			this.trackBarZoom.ToolTipText = "Manuelle Einstellung des Zoomwertes";
			this.trackBarZoom.TransparentColor = System.Drawing.Color.Magenta;
			this.trackBarZoom.Value = 100;
			this.trackBarZoom.Visible = true;
			this.trackBarZoom.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
			this.trackBarZoom.Width = 150;
			this.trackBarZoom.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler( this.zoom_OnExecuteCommand );
			// 
			// toolbarButtonGroup1
			// 
			this.toolbarButtonGroup1.Bounds = new System.Drawing.Rectangle( 1139, 3, 22, 22 );
			this.toolbarButtonGroup1.CanAddToCustomizeList = false;
			this.toolbarButtonGroup1.ExtraTextToControlSpacing = 0;
			this.toolbarButtonGroup1.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
			this.toolbarButtonGroup1.Items.Add( this.btnFitToSize );
			this.toolbarButtonGroup1.KeyTip = "";
			this.toolbarButtonGroup1.MaxItemListDisplayedItems = 0;
			this.toolbarButtonGroup1.MaxItemListItems = 0;
			this.toolbarButtonGroup1.NumberItemList = false;
			this.toolbarButtonGroup1.ShowTooltipAlways = false;
			this.toolbarButtonGroup1.Text = "bcgBtn348";
			// 
			// btnFitToSize
			// 
			this.btnFitToSize.CmdBarManager = this.commandBarManager1;
			this.btnFitToSize.ID = 349;
			this.btnFitToSize.CommandDescription = "";
			this.btnFitToSize.CommandName = "Fittosize";
			this.btnFitToSize.CommandText = "Fit to size";
			this.btnFitToSize.DisabledImage = ( (System.Drawing.Bitmap)( resources.GetObject( "btnFitToSize.DisabledImage" ) ) );
			this.btnFitToSize.DisabledMenuImage = ( (System.Drawing.Bitmap)( resources.GetObject( "btnFitToSize.DisabledMenuImage" ) ) );
			this.btnFitToSize.FirstInGroup = true;
			this.btnFitToSize.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
			this.btnFitToSize.HiColorImage = ( (System.Drawing.Bitmap)( resources.GetObject( "btnFitToSize.HiColorImage" ) ) );
			this.btnFitToSize.IgnoreLargeIconsMode = false;
			this.btnFitToSize.InternalImageID = (BCGSoft.Shared.IMAGES_IDS)( -1 );
			this.btnFitToSize.LargeImageMode = false;
			this.btnFitToSize.LastInGroup = true;
			this.btnFitToSize.ShowTooltipAlways = false;
			this.btnFitToSize.Text = "Fit to size";
			this.btnFitToSize.ToolTipText = "Seite an die aktuelle Fenstergröße anpassen";
			this.btnFitToSize.TransparentColor = System.Drawing.Color.Magenta;
			this.btnFitToSize.Visible = true;
			this.btnFitToSize.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
			this.btnFitToSize.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler( this.btnFitToSize_ExecuteCommand );
			// 
			// toolbarStandard
			// 
			this.toolbarStandard.CanBeClosed = false;
			this.toolbarStandard.ForceIgnoreRowHeight = false;
			this.toolbarStandard.HasCustomizeButton = false;
			this.toolbarStandard.ID = 0;
			this.toolbarStandard.IgnoreRowHeight = true;
			this.toolbarStandard.InternalOffset = 0;
			this.toolbarStandard.ItemCollection.Add( this.tbBtnNew );
			this.toolbarStandard.ItemCollection.Add( this.tbBtnOpen );
			this.toolbarStandard.ItemCollection.Add( this.tbBtnSave );
			this.toolbarStandard.ItemCollection.Add( this.toolbarSeperator1 );
			this.toolbarStandard.ItemCollection.Add( this.tbBtnCut );
			this.toolbarStandard.ItemCollection.Add( this.tbBtnCopy );
			this.toolbarStandard.ItemCollection.Add( this.tbBtnPaste );
			this.toolbarStandard.ItemCollection.Add( this.toolbarSeperator2 );
			this.toolbarStandard.ItemCollection.Add( this.undoBtn );
			this.toolbarStandard.ItemCollection.Add( this.redoBtn );
			this.toolbarStandard.ItemCollection.Add( this.toolbarButton14 );
			this.toolbarStandard.ItemCollection.Add( this.tbBtnPrint );
			this.toolbarStandard.ItemCollection.Add( this.toolbarSeperator3 );
			this.toolbarStandard.ItemCollection.Add( this.tbBtnHelp );
			this.toolbarStandard.ItemCollection.Add( this.toolbarButtonSnapToGrid );
			this.toolbarStandard.LayoutInfo = new BCGSoft.Design.Shared.CommandBarInfo( false, 1, BCGSoft.Shared.DockEdge.Top );
			resources.ApplyResources( this.toolbarStandard, "toolbarStandard" );
			this.toolbarStandard.Name = "toolbarStandard";
			this.toolbarStandard.NeedUpdateCommonState = true;
			this.toolbarStandard.ObjectArea = new System.Drawing.Rectangle( 0, 0, 220, 26 );
			this.toolbarStandard.ParentCommandBarManager = this.commandBarManager1;
			this.toolbarStandard.ShowAllCommands = false;
			// 
			// tbBtnNew
			// 
			this.tbBtnNew.CmdBarManager = this.commandBarManager1;
			this.tbBtnNew.ID = 173;
			this.tbBtnNew.CommandDescription = "";
			this.tbBtnNew.CommandName = "NewFile";
			this.tbBtnNew.CommandText = "NewFile";
			this.tbBtnNew.DisabledImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnNew.DisabledImage" ) ) );
			this.tbBtnNew.DisabledLargeImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnNew.DisabledLargeImage" ) ) );
			this.tbBtnNew.DisabledMenuImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnNew.DisabledMenuImage" ) ) );
			this.tbBtnNew.Group = "Datei";
			this.tbBtnNew.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
			this.tbBtnNew.HiColorImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnNew.HiColorImage" ) ) );
			this.tbBtnNew.IgnoreLargeIconsMode = false;
			this.tbBtnNew.InternalImageID = (BCGSoft.Shared.IMAGES_IDS)( -1 );
			this.tbBtnNew.LargeImageMode = false;
			this.tbBtnNew.ShowTooltipAlways = false;
			this.tbBtnNew.Text = "&Neu";
			this.tbBtnNew.ToolTipText = "Erstellt ein neues Projekt";
			this.tbBtnNew.TransparentColor = System.Drawing.Color.Magenta;
			this.tbBtnNew.Visible = true;
			this.tbBtnNew.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
			this.tbBtnNew.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler( this.menuBtnNewProject_ExecuteCommand );
			this.tbBtnNew.AddShortcut( System.Windows.Forms.Shortcut.CtrlN );
			// 
			// tbBtnOpen
			// 
			this.tbBtnOpen.CmdBarManager = this.commandBarManager1;
			this.tbBtnOpen.ID = 174;
			this.tbBtnOpen.CommandDescription = "";
			this.tbBtnOpen.CommandName = "FileOpen";
			this.tbBtnOpen.CommandText = "FileOpen";
			this.tbBtnOpen.DisabledImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnOpen.DisabledImage" ) ) );
			this.tbBtnOpen.DisabledLargeImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnOpen.DisabledLargeImage" ) ) );
			this.tbBtnOpen.DisabledMenuImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnOpen.DisabledMenuImage" ) ) );
			this.tbBtnOpen.Group = "Datei";
			this.tbBtnOpen.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
			this.tbBtnOpen.HiColorImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnOpen.HiColorImage" ) ) );
			this.tbBtnOpen.IgnoreLargeIconsMode = false;
			this.tbBtnOpen.InternalImageID = (BCGSoft.Shared.IMAGES_IDS)( -1 );
			this.tbBtnOpen.LargeImageMode = false;
			this.tbBtnOpen.ShowTooltipAlways = false;
			this.tbBtnOpen.Text = "Öffnen ...";
			this.tbBtnOpen.ToolTipText = "Öffnet ein vorhandenes Projekt";
			this.tbBtnOpen.TransparentColor = System.Drawing.Color.Magenta;
			this.tbBtnOpen.Visible = true;
			this.tbBtnOpen.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
			this.tbBtnOpen.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler( this.menuBtnOpenProject_ExecuteCommand );
			this.tbBtnOpen.AddShortcut( System.Windows.Forms.Shortcut.CtrlO );
			// 
			// tbBtnSave
			// 
			this.tbBtnSave.CmdBarManager = this.commandBarManager1;
			this.tbBtnSave.ID = 175;
			this.tbBtnSave.CommandDescription = "";
			this.tbBtnSave.CommandName = "FileSave";
			this.tbBtnSave.CommandText = "FileSave";
			this.tbBtnSave.DisabledImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnSave.DisabledImage" ) ) );
			this.tbBtnSave.DisabledLargeImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnSave.DisabledLargeImage" ) ) );
			this.tbBtnSave.DisabledMenuImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnSave.DisabledMenuImage" ) ) );
			this.tbBtnSave.Group = "Datei";
			this.tbBtnSave.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
			this.tbBtnSave.HiColorImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnSave.HiColorImage" ) ) );
			this.tbBtnSave.IgnoreLargeIconsMode = false;
			this.tbBtnSave.InternalImageID = (BCGSoft.Shared.IMAGES_IDS)( -1 );
			this.tbBtnSave.LargeImageMode = false;
			this.tbBtnSave.ShowTooltipAlways = false;
			this.tbBtnSave.Text = "Speichern";
			this.tbBtnSave.ToolTipText = "Speichert das aktuelle Projekt";
			this.tbBtnSave.TransparentColor = System.Drawing.Color.Magenta;
			this.tbBtnSave.Visible = true;
			this.tbBtnSave.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
			this.tbBtnSave.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler( this.menuBtnSaveProject_ExecuteCommand );
			this.tbBtnSave.AddShortcut( System.Windows.Forms.Shortcut.CtrlS );
			// 
			// toolbarSeperator1
			// 
			this.toolbarSeperator1.CmdBarManager = this.commandBarManager1;
			this.toolbarSeperator1.ID = 275;
			this.toolbarSeperator1.CommandDescription = "";
			this.toolbarSeperator1.CommandName = "bcgBtn275";
			this.toolbarSeperator1.CommandText = "bcgBtn275";
			this.toolbarSeperator1.DisabledImage = ( (System.Drawing.Bitmap)( resources.GetObject( "toolbarSeperator1.DisabledImage" ) ) );
			this.toolbarSeperator1.DisabledMenuImage = ( (System.Drawing.Bitmap)( resources.GetObject( "toolbarSeperator1.DisabledMenuImage" ) ) );
			this.toolbarSeperator1.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
			this.toolbarSeperator1.HiColorImage = ( (System.Drawing.Bitmap)( resources.GetObject( "toolbarSeperator1.HiColorImage" ) ) );
			this.toolbarSeperator1.IgnoreLargeIconsMode = false;
			this.toolbarSeperator1.InternalImageID = (BCGSoft.Shared.IMAGES_IDS)( -1 );
			this.toolbarSeperator1.IsSeparator = true;
			this.toolbarSeperator1.LargeImageMode = true;
			this.toolbarSeperator1.ShowTooltipAlways = false;
			this.toolbarSeperator1.Text = "bcgBtn275";
			this.toolbarSeperator1.TransparentColor = System.Drawing.Color.Magenta;
			this.toolbarSeperator1.Visible = true;
			this.toolbarSeperator1.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Inactive;
			// 
			// tbBtnCut
			// 
			this.tbBtnCut.CmdBarManager = this.commandBarManager1;
			this.tbBtnCut.ID = 181;
			this.tbBtnCut.CommandDescription = "";
			this.tbBtnCut.CommandName = "EditCut";
			this.tbBtnCut.CommandText = "EditCut";
			this.tbBtnCut.DisabledImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnCut.DisabledImage" ) ) );
			this.tbBtnCut.DisabledMenuImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnCut.DisabledMenuImage" ) ) );
			this.tbBtnCut.Group = "Bearbeiten";
			this.tbBtnCut.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Auto;
			this.tbBtnCut.HiColorImage = ( (System.Drawing.Bitmap)( resources.GetObject( "tbBtnCut.HiColorImage" ) ) );
			this.tbBtnCut.IgnoreLargeIconsMode = false;
			this.tbBtnCut.InternalImageID = (BCGSoft.Shared.IMAGES_IDS)( -1 );
			this.tbBtnCut.LargeImageMode = false;
			this.tbBtnCut.ShowTooltipAlways = false;
			this.tbBtnCut.Text = "Ausschneiden";
			this.tbBtnCut.ToolTipText = "Schneidet das markierte Objekt aus und kopiert es in den Zwischenspeicher";
			InitializeComponentPart2();
			InitializeComponentPart3();
			InitializeComponentPart4();
			InitializeComponentPart5();
			InitializeComponentPart6();
			InitializeComponentPart7();
			InitializeComponentPart8();
			InitializeComponentPart9();
			InitializeComponentPart10();
		}

		#endregion
	}
}
