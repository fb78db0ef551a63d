namespace scdesigner.IPhone
{
    partial class IPhoneEditForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPhoneEditForm));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.treeViewStructure = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelValueDisplay = new System.Windows.Forms.Panel();
            this.numericUpDownPrecision = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.txtUnitString = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelCustomSlider = new System.Windows.Forms.Panel();
            this.sliderStepCount = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.sliderMaxVal = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.sliderMinVal = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.panelRoom = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panelButton = new System.Windows.Forms.Panel();
            this.listBoxButtonEvents = new System.Windows.Forms.ListBox();
            this.ctxMenuEvents = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelEmpty = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.panelOnOffValue = new System.Windows.Forms.Panel();
            this.labelOnOffEvent = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panelSnapperCategory = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.panelSliderChanges = new System.Windows.Forms.Panel();
            this.numericUpDownSliderMax = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDownSliderMin = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.listBoxSliderChangeEvents = new System.Windows.Forms.ListBox();
            this.label11 = new System.Windows.Forms.Label();
            this.panelBlindsControl = new System.Windows.Forms.Panel();
            this.listBoxRightDownEvents = new System.Windows.Forms.ListBox();
            this.label18 = new System.Windows.Forms.Label();
            this.listBoxRightClickEvents = new System.Windows.Forms.ListBox();
            this.label17 = new System.Windows.Forms.Label();
            this.listBoxLeftDownEvents = new System.Windows.Forms.ListBox();
            this.label16 = new System.Windows.Forms.Label();
            this.listBoxLeftClickEvents = new System.Windows.Forms.ListBox();
            this.label15 = new System.Windows.Forms.Label();
            this.panelSnapper = new System.Windows.Forms.Panel();
            this.listBoxShiftRightEvents = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.listBoxShiftLeftEvents = new System.Windows.Forms.ListBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panelFloatValue = new System.Windows.Forms.Panel();
            this.labelFloatEvent = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.panelCustomSelectTool = new System.Windows.Forms.Panel();
            this.valueTitleList = new SharedLibrary.Controls.ValueTitleList();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageListDrag = new System.Windows.Forms.ImageList(this.components);
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnEditOnOffCommand = new System.Windows.Forms.Button();
            this.radioBtnOnOffValue = new System.Windows.Forms.RadioButton();
            this.btnEditCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRemoveCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMoveUpCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMoveDownCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCutCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCopyCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPasteCommands = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddWaitCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEditFloatCommand = new System.Windows.Forms.Button();
            this.radioBtnFloatValue = new System.Windows.Forms.RadioButton();
            this.comboRoomCategory = new SharedLibrary.Controls.ImageCombo();
            this.comboSnapperCategory = new SharedLibrary.Controls.ImageCombo();
            this.btnAddFloor = new System.Windows.Forms.ToolStripButton();
            this.btnFloorRemove = new System.Windows.Forms.ToolStripButton();
            this.btnRoomAdd = new System.Windows.Forms.ToolStripButton();
            this.btnRoomRemove = new System.Windows.Forms.ToolStripButton();
            this.btnSwitchAdd = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnAddLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddValuedisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddButton = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddSwitch = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddBlindscontrol = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAddSlider = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddSnapper = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.parameterElementeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddCustomSwitch = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddCustomSlider = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddCustomSelectTool = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSwitchRemove = new System.Windows.Forms.ToolStripButton();
            this.btnMoveUp = new System.Windows.Forms.ToolStripButton();
            this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
            this.btnSendToIPod = new System.Windows.Forms.ToolStripButton();
            this.btnSaveXml = new System.Windows.Forms.ToolStripButton();
            this.toolStrip.SuspendLayout();
            this.panelValueDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecision)).BeginInit();
            this.panelCustomSlider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderStepCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderMaxVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderMinVal)).BeginInit();
            this.panelRoom.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.ctxMenuEvents.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelEmpty.SuspendLayout();
            this.panelOnOffValue.SuspendLayout();
            this.panelSnapperCategory.SuspendLayout();
            this.panelSliderChanges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliderMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliderMin)).BeginInit();
            this.panelBlindsControl.SuspendLayout();
            this.panelSnapper.SuspendLayout();
            this.panelFloatValue.SuspendLayout();
            this.panelCustomSelectTool.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddFloor,
            this.btnFloorRemove,
            this.toolStripSeparator1,
            this.btnRoomAdd,
            this.btnRoomRemove,
            this.toolStripSeparator2,
            this.btnSwitchAdd,
            this.btnSwitchRemove,
            this.toolStripSeparator3,
            this.btnMoveUp,
            this.btnMoveDown,
            this.toolStripSeparator4,
            this.btnSendToIPod,
            this.btnSaveXml});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // treeViewStructure
            // 
            this.treeViewStructure.AllowDrop = true;
            resources.ApplyResources(this.treeViewStructure, "treeViewStructure");
            this.treeViewStructure.FullRowSelect = true;
            this.treeViewStructure.HideSelection = false;
            this.treeViewStructure.ImageList = this.imageList1;
            this.treeViewStructure.LabelEdit = true;
            this.treeViewStructure.Name = "treeViewStructure";
            this.treeViewStructure.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.treeViewStructure_GiveFeedback);
            this.treeViewStructure.DragLeave += new System.EventHandler(this.treeViewStructure_DragLeave);
            this.treeViewStructure.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewStructure_AfterLabelEdit);
            this.treeViewStructure.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewStructure_DragDrop);
            this.treeViewStructure.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewStructure_AfterSelect);
            this.treeViewStructure.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewStructure_DragEnter);
            this.treeViewStructure.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewStructure_ItemDrag);
            this.treeViewStructure.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewStructure_DragOver);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "cubes_yellow.png");
            this.imageList1.Images.SetKeyName(1, "cube_yellow.png");
            this.imageList1.Images.SetKeyName(2, "remotecontrol3.png");
            this.imageList1.Images.SetKeyName(3, "lightbulb_on.png");
            this.imageList1.Images.SetKeyName(4, "sort_up_down.png");
            this.imageList1.Images.SetKeyName(5, "font.png");
            this.imageList1.Images.SetKeyName(6, "flash_yellow_add.png");
            this.imageList1.Images.SetKeyName(7, "flash_yellow_delete.png");
            this.imageList1.Images.SetKeyName(8, "preferences.png");
            // 
            // panelValueDisplay
            // 
            this.panelValueDisplay.Controls.Add(this.numericUpDownPrecision);
            this.panelValueDisplay.Controls.Add(this.label5);
            this.panelValueDisplay.Controls.Add(this.txtUnitString);
            this.panelValueDisplay.Controls.Add(this.label4);
            this.panelValueDisplay.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panelValueDisplay, "panelValueDisplay");
            this.panelValueDisplay.Name = "panelValueDisplay";
            // 
            // numericUpDownPrecision
            // 
            resources.ApplyResources(this.numericUpDownPrecision, "numericUpDownPrecision");
            this.numericUpDownPrecision.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownPrecision.Name = "numericUpDownPrecision";
            this.numericUpDownPrecision.ValueChanged += new System.EventHandler(this.numericUpDownPrecision_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtUnitString
            // 
            resources.ApplyResources(this.txtUnitString, "txtUnitString");
            this.txtUnitString.Name = "txtUnitString";
            this.toolTip1.SetToolTip(this.txtUnitString, resources.GetString("txtUnitString.ToolTip"));
            this.txtUnitString.TextChanged += new System.EventHandler(this.txtUnitString_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // panelCustomSlider
            // 
            this.panelCustomSlider.Controls.Add(this.sliderStepCount);
            this.panelCustomSlider.Controls.Add(this.label3);
            this.panelCustomSlider.Controls.Add(this.sliderMaxVal);
            this.panelCustomSlider.Controls.Add(this.label2);
            this.panelCustomSlider.Controls.Add(this.sliderMinVal);
            this.panelCustomSlider.Controls.Add(this.label1);
            resources.ApplyResources(this.panelCustomSlider, "panelCustomSlider");
            this.panelCustomSlider.Name = "panelCustomSlider";
            // 
            // sliderStepCount
            // 
            resources.ApplyResources(this.sliderStepCount, "sliderStepCount");
            this.sliderStepCount.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.sliderStepCount.Name = "sliderStepCount";
            this.sliderStepCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.sliderStepCount.ValueChanged += new System.EventHandler(this.sliderStepCount_ValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // sliderMaxVal
            // 
            resources.ApplyResources(this.sliderMaxVal, "sliderMaxVal");
            this.sliderMaxVal.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.sliderMaxVal.Name = "sliderMaxVal";
            this.sliderMaxVal.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.sliderMaxVal.ValueChanged += new System.EventHandler(this.sliderMaxVal_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // sliderMinVal
            // 
            resources.ApplyResources(this.sliderMinVal, "sliderMinVal");
            this.sliderMinVal.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.sliderMinVal.Name = "sliderMinVal";
            this.sliderMinVal.ValueChanged += new System.EventHandler(this.sliderMinVal_ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // panelRoom
            // 
            this.panelRoom.Controls.Add(this.label12);
            this.panelRoom.Controls.Add(this.comboRoomCategory);
            resources.ApplyResources(this.panelRoom, "panelRoom");
            this.panelRoom.Name = "panelRoom";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Name = "label12";
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.listBoxButtonEvents);
            this.panelButton.Controls.Add(this.label7);
            resources.ApplyResources(this.panelButton, "panelButton");
            this.panelButton.Name = "panelButton";
            // 
            // listBoxButtonEvents
            // 
            this.listBoxButtonEvents.ContextMenuStrip = this.ctxMenuEvents;
            this.listBoxButtonEvents.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxButtonEvents, "listBoxButtonEvents");
            this.listBoxButtonEvents.Name = "listBoxButtonEvents";
            this.listBoxButtonEvents.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.toolTip1.SetToolTip(this.listBoxButtonEvents, resources.GetString("listBoxButtonEvents.ToolTip"));
            this.listBoxButtonEvents.DoubleClick += new System.EventHandler(this.listBoxAny_DoubleClick);
            this.listBoxButtonEvents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxButtonEvents_MouseDown);
            // 
            // ctxMenuEvents
            // 
            this.ctxMenuEvents.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnEditCommand,
            this.btnRemoveCommands,
            this.btnMoveUpCommands,
            this.btnMoveDownCommands,
            this.toolStripSeparator9,
            this.btnCutCommands,
            this.btnCopyCommands,
            this.btnPasteCommands,
            this.toolStripSeparator5,
            this.btnAddCommand,
            this.btnAddWaitCommand});
            this.ctxMenuEvents.Name = "ctxMenuEvents";
            resources.ApplyResources(this.ctxMenuEvents, "ctxMenuEvents");
            this.ctxMenuEvents.Opening += new System.ComponentModel.CancelEventHandler(this.ctxMenuEvents_Opening);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.panelEmpty);
            this.panel1.Controls.Add(this.panelCustomSlider);
            this.panel1.Controls.Add(this.panelRoom);
            this.panel1.Controls.Add(this.panelValueDisplay);
            this.panel1.Controls.Add(this.panelOnOffValue);
            this.panel1.Controls.Add(this.panelButton);
            this.panel1.Controls.Add(this.panelSnapperCategory);
            this.panel1.Controls.Add(this.panelSliderChanges);
            this.panel1.Controls.Add(this.panelBlindsControl);
            this.panel1.Controls.Add(this.panelSnapper);
            this.panel1.Controls.Add(this.panelFloatValue);
            this.panel1.Controls.Add(this.panelCustomSelectTool);
            this.panel1.Name = "panel1";
            // 
            // panelEmpty
            // 
            this.panelEmpty.Controls.Add(this.label10);
            resources.ApplyResources(this.panelEmpty, "panelEmpty");
            this.panelEmpty.Name = "panelEmpty";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Name = "label10";
            // 
            // panelOnOffValue
            // 
            this.panelOnOffValue.Controls.Add(this.btnEditOnOffCommand);
            this.panelOnOffValue.Controls.Add(this.labelOnOffEvent);
            this.panelOnOffValue.Controls.Add(this.radioBtnOnOffValue);
            this.panelOnOffValue.Controls.Add(this.label13);
            resources.ApplyResources(this.panelOnOffValue, "panelOnOffValue");
            this.panelOnOffValue.Name = "panelOnOffValue";
            // 
            // labelOnOffEvent
            // 
            resources.ApplyResources(this.labelOnOffEvent, "labelOnOffEvent");
            this.labelOnOffEvent.ForeColor = System.Drawing.Color.White;
            this.labelOnOffEvent.Name = "labelOnOffEvent";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Name = "label13";
            // 
            // panelSnapperCategory
            // 
            this.panelSnapperCategory.Controls.Add(this.label6);
            this.panelSnapperCategory.Controls.Add(this.comboSnapperCategory);
            resources.ApplyResources(this.panelSnapperCategory, "panelSnapperCategory");
            this.panelSnapperCategory.Name = "panelSnapperCategory";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Name = "label6";
            // 
            // panelSliderChanges
            // 
            this.panelSliderChanges.Controls.Add(this.numericUpDownSliderMax);
            this.panelSliderChanges.Controls.Add(this.label14);
            this.panelSliderChanges.Controls.Add(this.numericUpDownSliderMin);
            this.panelSliderChanges.Controls.Add(this.label20);
            this.panelSliderChanges.Controls.Add(this.listBoxSliderChangeEvents);
            this.panelSliderChanges.Controls.Add(this.label11);
            resources.ApplyResources(this.panelSliderChanges, "panelSliderChanges");
            this.panelSliderChanges.Name = "panelSliderChanges";
            // 
            // numericUpDownSliderMax
            // 
            resources.ApplyResources(this.numericUpDownSliderMax, "numericUpDownSliderMax");
            this.numericUpDownSliderMax.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownSliderMax.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.numericUpDownSliderMax.Name = "numericUpDownSliderMax";
            this.numericUpDownSliderMax.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownSliderMax.ValueChanged += new System.EventHandler(this.numericUpDownSliderMax_ValueChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.White;
            this.label14.Name = "label14";
            // 
            // numericUpDownSliderMin
            // 
            resources.ApplyResources(this.numericUpDownSliderMin, "numericUpDownSliderMin");
            this.numericUpDownSliderMin.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownSliderMin.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.numericUpDownSliderMin.Name = "numericUpDownSliderMin";
            this.numericUpDownSliderMin.ValueChanged += new System.EventHandler(this.numericUpDownSliderMin_ValueChanged);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Name = "label20";
            // 
            // listBoxSliderChangeEvents
            // 
            this.listBoxSliderChangeEvents.ContextMenuStrip = this.ctxMenuEvents;
            this.listBoxSliderChangeEvents.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxSliderChangeEvents, "listBoxSliderChangeEvents");
            this.listBoxSliderChangeEvents.Name = "listBoxSliderChangeEvents";
            this.toolTip1.SetToolTip(this.listBoxSliderChangeEvents, resources.GetString("listBoxSliderChangeEvents.ToolTip"));
            this.listBoxSliderChangeEvents.DoubleClick += new System.EventHandler(this.listBoxAny_DoubleClick);
            this.listBoxSliderChangeEvents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxSliderChangeEvents_MouseDown);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Name = "label11";
            // 
            // panelBlindsControl
            // 
            this.panelBlindsControl.Controls.Add(this.listBoxRightDownEvents);
            this.panelBlindsControl.Controls.Add(this.label18);
            this.panelBlindsControl.Controls.Add(this.listBoxRightClickEvents);
            this.panelBlindsControl.Controls.Add(this.label17);
            this.panelBlindsControl.Controls.Add(this.listBoxLeftDownEvents);
            this.panelBlindsControl.Controls.Add(this.label16);
            this.panelBlindsControl.Controls.Add(this.listBoxLeftClickEvents);
            this.panelBlindsControl.Controls.Add(this.label15);
            resources.ApplyResources(this.panelBlindsControl, "panelBlindsControl");
            this.panelBlindsControl.Name = "panelBlindsControl";
            // 
            // listBoxRightDownEvents
            // 
            this.listBoxRightDownEvents.ContextMenuStrip = this.ctxMenuEvents;
            this.listBoxRightDownEvents.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxRightDownEvents, "listBoxRightDownEvents");
            this.listBoxRightDownEvents.Name = "listBoxRightDownEvents";
            this.toolTip1.SetToolTip(this.listBoxRightDownEvents, resources.GetString("listBoxRightDownEvents.ToolTip"));
            this.listBoxRightDownEvents.DoubleClick += new System.EventHandler(this.listBoxAny_DoubleClick);
            this.listBoxRightDownEvents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxRightDownEvents_MouseDown);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Name = "label18";
            // 
            // listBoxRightClickEvents
            // 
            this.listBoxRightClickEvents.ContextMenuStrip = this.ctxMenuEvents;
            this.listBoxRightClickEvents.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxRightClickEvents, "listBoxRightClickEvents");
            this.listBoxRightClickEvents.Name = "listBoxRightClickEvents";
            this.toolTip1.SetToolTip(this.listBoxRightClickEvents, resources.GetString("listBoxRightClickEvents.ToolTip"));
            this.listBoxRightClickEvents.DoubleClick += new System.EventHandler(this.listBoxAny_DoubleClick);
            this.listBoxRightClickEvents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxRightClickEvents_MouseDown);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.Color.White;
            this.label17.Name = "label17";
            // 
            // listBoxLeftDownEvents
            // 
            this.listBoxLeftDownEvents.ContextMenuStrip = this.ctxMenuEvents;
            this.listBoxLeftDownEvents.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxLeftDownEvents, "listBoxLeftDownEvents");
            this.listBoxLeftDownEvents.Name = "listBoxLeftDownEvents";
            this.toolTip1.SetToolTip(this.listBoxLeftDownEvents, resources.GetString("listBoxLeftDownEvents.ToolTip"));
            this.listBoxLeftDownEvents.DoubleClick += new System.EventHandler(this.listBoxAny_DoubleClick);
            this.listBoxLeftDownEvents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxLeftDownEvents_MouseDown);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.ForeColor = System.Drawing.Color.White;
            this.label16.Name = "label16";
            // 
            // listBoxLeftClickEvents
            // 
            this.listBoxLeftClickEvents.ContextMenuStrip = this.ctxMenuEvents;
            this.listBoxLeftClickEvents.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxLeftClickEvents, "listBoxLeftClickEvents");
            this.listBoxLeftClickEvents.Name = "listBoxLeftClickEvents";
            this.toolTip1.SetToolTip(this.listBoxLeftClickEvents, resources.GetString("listBoxLeftClickEvents.ToolTip"));
            this.listBoxLeftClickEvents.DoubleClick += new System.EventHandler(this.listBoxAny_DoubleClick);
            this.listBoxLeftClickEvents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxLeftClickEvents_MouseDown);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.White;
            this.label15.Name = "label15";
            // 
            // panelSnapper
            // 
            this.panelSnapper.Controls.Add(this.listBoxShiftRightEvents);
            this.panelSnapper.Controls.Add(this.label8);
            this.panelSnapper.Controls.Add(this.listBoxShiftLeftEvents);
            this.panelSnapper.Controls.Add(this.label9);
            resources.ApplyResources(this.panelSnapper, "panelSnapper");
            this.panelSnapper.Name = "panelSnapper";
            // 
            // listBoxShiftRightEvents
            // 
            this.listBoxShiftRightEvents.ContextMenuStrip = this.ctxMenuEvents;
            this.listBoxShiftRightEvents.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxShiftRightEvents, "listBoxShiftRightEvents");
            this.listBoxShiftRightEvents.Name = "listBoxShiftRightEvents";
            this.toolTip1.SetToolTip(this.listBoxShiftRightEvents, resources.GetString("listBoxShiftRightEvents.ToolTip"));
            this.listBoxShiftRightEvents.DoubleClick += new System.EventHandler(this.listBoxAny_DoubleClick);
            this.listBoxShiftRightEvents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxShiftRightEvents_MouseDown);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Name = "label8";
            // 
            // listBoxShiftLeftEvents
            // 
            this.listBoxShiftLeftEvents.ContextMenuStrip = this.ctxMenuEvents;
            this.listBoxShiftLeftEvents.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxShiftLeftEvents, "listBoxShiftLeftEvents");
            this.listBoxShiftLeftEvents.Name = "listBoxShiftLeftEvents";
            this.toolTip1.SetToolTip(this.listBoxShiftLeftEvents, resources.GetString("listBoxShiftLeftEvents.ToolTip"));
            this.listBoxShiftLeftEvents.DoubleClick += new System.EventHandler(this.listBoxAny_DoubleClick);
            this.listBoxShiftLeftEvents.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxShiftLeftEvents_MouseDown);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Name = "label9";
            // 
            // panelFloatValue
            // 
            this.panelFloatValue.Controls.Add(this.btnEditFloatCommand);
            this.panelFloatValue.Controls.Add(this.labelFloatEvent);
            this.panelFloatValue.Controls.Add(this.radioBtnFloatValue);
            this.panelFloatValue.Controls.Add(this.label19);
            resources.ApplyResources(this.panelFloatValue, "panelFloatValue");
            this.panelFloatValue.Name = "panelFloatValue";
            // 
            // labelFloatEvent
            // 
            resources.ApplyResources(this.labelFloatEvent, "labelFloatEvent");
            this.labelFloatEvent.ForeColor = System.Drawing.Color.White;
            this.labelFloatEvent.Name = "labelFloatEvent";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.Color.White;
            this.label19.Name = "label19";
            // 
            // panelCustomSelectTool
            // 
            this.panelCustomSelectTool.Controls.Add(this.valueTitleList);
            resources.ApplyResources(this.panelCustomSelectTool, "panelCustomSelectTool");
            this.panelCustomSelectTool.Name = "panelCustomSelectTool";
            // 
            // valueTitleList
            // 
            resources.ApplyResources(this.valueTitleList, "valueTitleList");
            this.valueTitleList.BackColor = System.Drawing.Color.DimGray;
            this.valueTitleList.Entries = ((System.Collections.Generic.Dictionary<int, string>)(resources.GetObject("valueTitleList.Entries")));
            this.valueTitleList.ForeColor = System.Drawing.Color.White;
            this.valueTitleList.Name = "valueTitleList";
            // 
            // imageListDrag
            // 
            this.imageListDrag.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageListDrag, "imageListDrag");
            this.imageListDrag.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // btnEditOnOffCommand
            // 
            this.btnEditOnOffCommand.Image = global::scdesigner.Properties.Resources.preferences;
            resources.ApplyResources(this.btnEditOnOffCommand, "btnEditOnOffCommand");
            this.btnEditOnOffCommand.Name = "btnEditOnOffCommand";
            this.btnEditOnOffCommand.UseVisualStyleBackColor = true;
            this.btnEditOnOffCommand.Click += new System.EventHandler(this.btnEditOnOffCommand_Click);
            // 
            // radioBtnOnOffValue
            // 
            resources.ApplyResources(this.radioBtnOnOffValue, "radioBtnOnOffValue");
            this.radioBtnOnOffValue.AutoCheck = false;
            this.radioBtnOnOffValue.ForeColor = System.Drawing.Color.White;
            this.radioBtnOnOffValue.ImageList = this.imageList1;
            this.radioBtnOnOffValue.Name = "radioBtnOnOffValue";
            this.toolTip1.SetToolTip(this.radioBtnOnOffValue, resources.GetString("radioBtnOnOffValue.ToolTip"));
            this.radioBtnOnOffValue.UseVisualStyleBackColor = true;
            this.radioBtnOnOffValue.Click += new System.EventHandler(this.radioBtnOnOffValue_Click);
            // 
            // btnEditCommand
            // 
            this.btnEditCommand.Image = global::scdesigner.Properties.Resources.preferences;
            this.btnEditCommand.Name = "btnEditCommand";
            resources.ApplyResources(this.btnEditCommand, "btnEditCommand");
            this.btnEditCommand.Click += new System.EventHandler(this.btnEditCommand_Click);
            // 
            // btnRemoveCommands
            // 
            this.btnRemoveCommands.Image = global::scdesigner.Properties.Resources.flash_yellow_delete3;
            this.btnRemoveCommands.Name = "btnRemoveCommands";
            resources.ApplyResources(this.btnRemoveCommands, "btnRemoveCommands");
            this.btnRemoveCommands.Click += new System.EventHandler(this.btnRemoveCommands_Click);
            // 
            // btnMoveUpCommands
            // 
            this.btnMoveUpCommands.Image = global::scdesigner.Properties.Resources.arrow_up_blue;
            this.btnMoveUpCommands.Name = "btnMoveUpCommands";
            resources.ApplyResources(this.btnMoveUpCommands, "btnMoveUpCommands");
            this.btnMoveUpCommands.Click += new System.EventHandler(this.btnMoveUpCommands_Click);
            // 
            // btnMoveDownCommands
            // 
            this.btnMoveDownCommands.Image = global::scdesigner.Properties.Resources.arrow_down_blue;
            this.btnMoveDownCommands.Name = "btnMoveDownCommands";
            resources.ApplyResources(this.btnMoveDownCommands, "btnMoveDownCommands");
            this.btnMoveDownCommands.Click += new System.EventHandler(this.btnMoveDownCommands_Click);
            // 
            // btnCutCommands
            // 
            this.btnCutCommands.Image = global::scdesigner.Properties.Resources.cut;
            this.btnCutCommands.Name = "btnCutCommands";
            resources.ApplyResources(this.btnCutCommands, "btnCutCommands");
            this.btnCutCommands.Click += new System.EventHandler(this.btnCutCommands_Click);
            // 
            // btnCopyCommands
            // 
            this.btnCopyCommands.Image = global::scdesigner.Properties.Resources.copy;
            this.btnCopyCommands.Name = "btnCopyCommands";
            resources.ApplyResources(this.btnCopyCommands, "btnCopyCommands");
            this.btnCopyCommands.Click += new System.EventHandler(this.btnCopyCommands_Click);
            // 
            // btnPasteCommands
            // 
            this.btnPasteCommands.Image = global::scdesigner.Properties.Resources.paste;
            this.btnPasteCommands.Name = "btnPasteCommands";
            resources.ApplyResources(this.btnPasteCommands, "btnPasteCommands");
            this.btnPasteCommands.Click += new System.EventHandler(this.btnPasteCommands_Click);
            // 
            // btnAddCommand
            // 
            this.btnAddCommand.Image = global::scdesigner.Properties.Resources.flash_yellow_add1;
            this.btnAddCommand.Name = "btnAddCommand";
            resources.ApplyResources(this.btnAddCommand, "btnAddCommand");
            this.btnAddCommand.Click += new System.EventHandler(this.btnAddCommand_Click);
            // 
            // btnAddWaitCommand
            // 
            this.btnAddWaitCommand.Image = global::scdesigner.Properties.Resources.timer;
            this.btnAddWaitCommand.Name = "btnAddWaitCommand";
            resources.ApplyResources(this.btnAddWaitCommand, "btnAddWaitCommand");
            this.btnAddWaitCommand.Click += new System.EventHandler(this.btnAddWaitCommand_Click);
            // 
            // btnEditFloatCommand
            // 
            this.btnEditFloatCommand.Image = global::scdesigner.Properties.Resources.preferences;
            resources.ApplyResources(this.btnEditFloatCommand, "btnEditFloatCommand");
            this.btnEditFloatCommand.Name = "btnEditFloatCommand";
            this.btnEditFloatCommand.UseVisualStyleBackColor = true;
            this.btnEditFloatCommand.Click += new System.EventHandler(this.btnEditFloatCommand_Click);
            // 
            // radioBtnFloatValue
            // 
            resources.ApplyResources(this.radioBtnFloatValue, "radioBtnFloatValue");
            this.radioBtnFloatValue.AutoCheck = false;
            this.radioBtnFloatValue.ForeColor = System.Drawing.Color.White;
            this.radioBtnFloatValue.ImageList = this.imageList1;
            this.radioBtnFloatValue.Name = "radioBtnFloatValue";
            this.toolTip1.SetToolTip(this.radioBtnFloatValue, resources.GetString("radioBtnFloatValue.ToolTip"));
            this.radioBtnFloatValue.UseVisualStyleBackColor = true;
            this.radioBtnFloatValue.Click += new System.EventHandler(this.radioBtnFloatValue_Click);
            // 
            // comboRoomCategory
            // 
            this.comboRoomCategory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboRoomCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRoomCategory.FormattingEnabled = true;
            resources.ApplyResources(this.comboRoomCategory, "comboRoomCategory");
            this.comboRoomCategory.Name = "comboRoomCategory";
            this.comboRoomCategory.SelectedIndexChanged += new System.EventHandler(this.comboRoomCategory_SelectedIndexChanged);
            // 
            // comboSnapperCategory
            // 
            this.comboSnapperCategory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboSnapperCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSnapperCategory.FormattingEnabled = true;
            resources.ApplyResources(this.comboSnapperCategory, "comboSnapperCategory");
            this.comboSnapperCategory.Name = "comboSnapperCategory";
            this.comboSnapperCategory.SelectedIndexChanged += new System.EventHandler(this.comboSnapperCategory_SelectedIndexChanged);
            // 
            // btnAddFloor
            // 
            this.btnAddFloor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddFloor.Image = global::scdesigner.Properties.Resources.cubes_yellow_add;
            this.btnAddFloor.Name = "btnAddFloor";
            resources.ApplyResources(this.btnAddFloor, "btnAddFloor");
            this.btnAddFloor.Click += new System.EventHandler(this.btnAddFloor_Click);
            // 
            // btnFloorRemove
            // 
            this.btnFloorRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFloorRemove.Image = global::scdesigner.Properties.Resources.cubes_yellow_delete;
            this.btnFloorRemove.Name = "btnFloorRemove";
            resources.ApplyResources(this.btnFloorRemove, "btnFloorRemove");
            this.btnFloorRemove.Click += new System.EventHandler(this.btnFloorRemove_Click);
            // 
            // btnRoomAdd
            // 
            this.btnRoomAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRoomAdd.Image = global::scdesigner.Properties.Resources.cube_yellow_add;
            this.btnRoomAdd.Name = "btnRoomAdd";
            resources.ApplyResources(this.btnRoomAdd, "btnRoomAdd");
            this.btnRoomAdd.Click += new System.EventHandler(this.btnRoomAdd_Click);
            // 
            // btnRoomRemove
            // 
            this.btnRoomRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRoomRemove.Image = global::scdesigner.Properties.Resources.cube_yellow_delete;
            this.btnRoomRemove.Name = "btnRoomRemove";
            resources.ApplyResources(this.btnRoomRemove, "btnRoomRemove");
            this.btnRoomRemove.Click += new System.EventHandler(this.btnRoomRemove_Click);
            // 
            // btnSwitchAdd
            // 
            this.btnSwitchAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSwitchAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddLabel,
            this.btnAddValuedisplay,
            this.toolStripSeparator6,
            this.btnAddButton,
            this.btnAddSwitch,
            this.btnAddBlindscontrol,
            this.toolStripSeparator8,
            this.btnAddSlider,
            this.btnAddSnapper,
            this.toolStripSeparator7,
            this.parameterElementeToolStripMenuItem});
            this.btnSwitchAdd.Image = global::scdesigner.Properties.Resources.remotecontrol3_add;
            this.btnSwitchAdd.Name = "btnSwitchAdd";
            resources.ApplyResources(this.btnSwitchAdd, "btnSwitchAdd");
            // 
            // btnAddLabel
            // 
            this.btnAddLabel.Name = "btnAddLabel";
            resources.ApplyResources(this.btnAddLabel, "btnAddLabel");
            this.btnAddLabel.Click += new System.EventHandler(this.btnAddLabel_Click);
            // 
            // btnAddValuedisplay
            // 
            this.btnAddValuedisplay.Name = "btnAddValuedisplay";
            resources.ApplyResources(this.btnAddValuedisplay, "btnAddValuedisplay");
            this.btnAddValuedisplay.Click += new System.EventHandler(this.btnAddValuedisplay_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // btnAddButton
            // 
            this.btnAddButton.Name = "btnAddButton";
            resources.ApplyResources(this.btnAddButton, "btnAddButton");
            this.btnAddButton.Click += new System.EventHandler(this.btnAddButton_Click);
            // 
            // btnAddSwitch
            // 
            this.btnAddSwitch.Name = "btnAddSwitch";
            resources.ApplyResources(this.btnAddSwitch, "btnAddSwitch");
            this.btnAddSwitch.Click += new System.EventHandler(this.btnAddSwitch_Click);
            // 
            // btnAddBlindscontrol
            // 
            this.btnAddBlindscontrol.Name = "btnAddBlindscontrol";
            resources.ApplyResources(this.btnAddBlindscontrol, "btnAddBlindscontrol");
            this.btnAddBlindscontrol.Click += new System.EventHandler(this.btnAddBlindscontrol_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // btnAddSlider
            // 
            this.btnAddSlider.Name = "btnAddSlider";
            resources.ApplyResources(this.btnAddSlider, "btnAddSlider");
            this.btnAddSlider.Click += new System.EventHandler(this.btnAddSlider_Click);
            // 
            // btnAddSnapper
            // 
            this.btnAddSnapper.Name = "btnAddSnapper";
            resources.ApplyResources(this.btnAddSnapper, "btnAddSnapper");
            this.btnAddSnapper.Click += new System.EventHandler(this.btnAddSnapper_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // parameterElementeToolStripMenuItem
            // 
            this.parameterElementeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddCustomSwitch,
            this.btnAddCustomSlider,
            this.btnAddCustomSelectTool});
            this.parameterElementeToolStripMenuItem.Name = "parameterElementeToolStripMenuItem";
            resources.ApplyResources(this.parameterElementeToolStripMenuItem, "parameterElementeToolStripMenuItem");
            // 
            // btnAddCustomSwitch
            // 
            this.btnAddCustomSwitch.Name = "btnAddCustomSwitch";
            resources.ApplyResources(this.btnAddCustomSwitch, "btnAddCustomSwitch");
            this.btnAddCustomSwitch.Click += new System.EventHandler(this.btnAddCustomSwitch_Click);
            // 
            // btnAddCustomSlider
            // 
            this.btnAddCustomSlider.Name = "btnAddCustomSlider";
            resources.ApplyResources(this.btnAddCustomSlider, "btnAddCustomSlider");
            this.btnAddCustomSlider.Click += new System.EventHandler(this.btnAddCustomSlider_Click);
            // 
            // btnAddCustomSelectTool
            // 
            this.btnAddCustomSelectTool.Name = "btnAddCustomSelectTool";
            resources.ApplyResources(this.btnAddCustomSelectTool, "btnAddCustomSelectTool");
            this.btnAddCustomSelectTool.Click += new System.EventHandler(this.btnAddCustomSelectTool_Click);
            // 
            // btnSwitchRemove
            // 
            this.btnSwitchRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSwitchRemove.Image = global::scdesigner.Properties.Resources.remotecontrol3_delete;
            this.btnSwitchRemove.Name = "btnSwitchRemove";
            resources.ApplyResources(this.btnSwitchRemove, "btnSwitchRemove");
            this.btnSwitchRemove.Click += new System.EventHandler(this.btnSwitchRemove_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveUp.Image = global::scdesigner.Properties.Resources.arrow_up_blue1;
            this.btnMoveUp.Name = "btnMoveUp";
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveDown.Image = global::scdesigner.Properties.Resources.arrow_down_blue1;
            this.btnMoveDown.Name = "btnMoveDown";
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnSendToIPod
            // 
            this.btnSendToIPod.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSendToIPod.Image = global::scdesigner.Properties.Resources.iPod_into;
            this.btnSendToIPod.Name = "btnSendToIPod";
            resources.ApplyResources(this.btnSendToIPod, "btnSendToIPod");
            this.btnSendToIPod.Click += new System.EventHandler(this.btnSendToIPod_Click);
            // 
            // btnSaveXml
            // 
            this.btnSaveXml.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveXml.Image = global::scdesigner.Properties.Resources.floppy_disk;
            this.btnSaveXml.Name = "btnSaveXml";
            resources.ApplyResources(this.btnSaveXml, "btnSaveXml");
            this.btnSaveXml.Click += new System.EventHandler(this.btnSaveXml_Click);
            // 
            // IPhoneEditForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeViewStructure);
            this.Controls.Add(this.toolStrip);
            this.Name = "IPhoneEditForm";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panelValueDisplay.ResumeLayout(false);
            this.panelValueDisplay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecision)).EndInit();
            this.panelCustomSlider.ResumeLayout(false);
            this.panelCustomSlider.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderStepCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderMaxVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderMinVal)).EndInit();
            this.panelRoom.ResumeLayout(false);
            this.panelRoom.PerformLayout();
            this.panelButton.ResumeLayout(false);
            this.ctxMenuEvents.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelEmpty.ResumeLayout(false);
            this.panelEmpty.PerformLayout();
            this.panelOnOffValue.ResumeLayout(false);
            this.panelOnOffValue.PerformLayout();
            this.panelSnapperCategory.ResumeLayout(false);
            this.panelSnapperCategory.PerformLayout();
            this.panelSliderChanges.ResumeLayout(false);
            this.panelSliderChanges.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliderMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliderMin)).EndInit();
            this.panelBlindsControl.ResumeLayout(false);
            this.panelBlindsControl.PerformLayout();
            this.panelSnapper.ResumeLayout(false);
            this.panelSnapper.PerformLayout();
            this.panelFloatValue.ResumeLayout(false);
            this.panelFloatValue.PerformLayout();
            this.panelCustomSelectTool.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeNode dragNode = null;
        private System.Windows.Forms.TreeNode tempDropNode = null;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnAddFloor;
        private System.Windows.Forms.ToolStripButton btnFloorRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnRoomAdd;
        private System.Windows.Forms.ToolStripButton btnRoomRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnSwitchRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnMoveUp;
        private System.Windows.Forms.ToolStripButton btnMoveDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnSaveXml;
        private System.Windows.Forms.TreeView treeViewStructure;
        private System.Windows.Forms.Panel panelCustomSlider;
        private System.Windows.Forms.NumericUpDown sliderStepCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown sliderMaxVal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown sliderMinVal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel panelValueDisplay;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDownPrecision;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtUnitString;
        private System.Windows.Forms.Panel panelRoom;
        private System.Windows.Forms.Label label12;
        private SharedLibrary.Controls.ImageCombo comboRoomCategory;
        private System.Windows.Forms.ToolStripButton btnSendToIPod;
        private System.Windows.Forms.ToolStripDropDownButton btnSwitchAdd;
        private System.Windows.Forms.ToolStripMenuItem btnAddLabel;
        private System.Windows.Forms.ToolStripMenuItem btnAddButton;
        private System.Windows.Forms.ToolStripMenuItem btnAddSwitch;
        private System.Windows.Forms.ToolStripMenuItem btnAddBlindscontrol;
        private System.Windows.Forms.ToolStripMenuItem btnAddSlider;
        private System.Windows.Forms.ToolStripMenuItem btnAddSnapper;
        private System.Windows.Forms.ToolStripMenuItem btnAddValuedisplay;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem parameterElementeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem btnAddCustomSwitch;
        private System.Windows.Forms.ToolStripMenuItem btnAddCustomSlider;
        private System.Windows.Forms.ToolStripMenuItem btnAddCustomSelectTool;
        private System.Windows.Forms.Panel panelButton;
        private System.Windows.Forms.ListBox listBoxButtonEvents;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ContextMenuStrip ctxMenuEvents;
        private System.Windows.Forms.ToolStripMenuItem btnAddCommand;
        private System.Windows.Forms.ToolStripMenuItem btnRemoveCommands;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem btnMoveUpCommands;
        private System.Windows.Forms.ToolStripMenuItem btnMoveDownCommands;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelOnOffValue;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label labelOnOffEvent;
        private System.Windows.Forms.RadioButton radioBtnOnOffValue;
        private System.Windows.Forms.Panel panelBlindsControl;
        private System.Windows.Forms.ListBox listBoxRightDownEvents;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ListBox listBoxRightClickEvents;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ListBox listBoxLeftDownEvents;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ListBox listBoxLeftClickEvents;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panelFloatValue;
        private System.Windows.Forms.Label labelFloatEvent;
        private System.Windows.Forms.RadioButton radioBtnFloatValue;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panelSnapper;
        private System.Windows.Forms.ListBox listBoxShiftRightEvents;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ListBox listBoxShiftLeftEvents;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panelCustomSelectTool;
        private SharedLibrary.Controls.ValueTitleList valueTitleList;
        private System.Windows.Forms.Panel panelSnapperCategory;
        private System.Windows.Forms.Label label6;
        private SharedLibrary.Controls.ImageCombo comboSnapperCategory;
        private System.Windows.Forms.Panel panelEmpty;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panelSliderChanges;
        private System.Windows.Forms.ListBox listBoxSliderChangeEvents;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numericUpDownSliderMax;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numericUpDownSliderMin;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ToolStripMenuItem btnEditCommand;
        private System.Windows.Forms.ImageList imageListDrag;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem btnAddWaitCommand;
        private System.Windows.Forms.Button btnEditOnOffCommand;
        private System.Windows.Forms.Button btnEditFloatCommand;
        private System.Windows.Forms.ToolStripMenuItem btnCutCommands;
        private System.Windows.Forms.ToolStripMenuItem btnCopyCommands;
        private System.Windows.Forms.ToolStripMenuItem btnPasteCommands;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;

    }
}
