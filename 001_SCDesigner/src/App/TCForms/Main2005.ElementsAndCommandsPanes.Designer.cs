using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ProjectElement = SCDesigner.App.TCForms.ProjectStructure.Element;

namespace SCDesigner.App.TCForms
{
    public partial class Main2005 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Resources are looked up by control name plus property, so renaming a control means
        /// renaming its Main2005 resource keys too.
        /// </summary>
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main2005));
            toolbarBtnAddVariable.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddVariable.DisabledMenuImage")));
            toolbarBtnAddVariable.FixedPopupMenuTop = -1;
            toolbarBtnAddVariable.Group = "Projekt";
            toolbarBtnAddVariable.GroupIndexInCategoryList = -1;
            toolbarBtnAddVariable.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            toolbarBtnAddVariable.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddVariable.HiColorImage")));
            toolbarBtnAddVariable.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            toolbarBtnAddVariable.LargeImageMode = false;
            toolbarBtnAddVariable.MenuAlwaysBelow = false;
            toolbarBtnAddVariable.ShowTooltipAlways = false;
            toolbarBtnAddVariable.Text = "Neue Variable ...";
            toolbarBtnAddVariable.TransparentColor = System.Drawing.Color.Magenta;
            toolbarBtnAddVariable.Visible = true;
            toolbarBtnAddVariable.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState;
            toolbarBtnAddVariable.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddVariable_ExecuteCommand);
            // 
            // toolbarBtnAddTimer
            // 
            this.toolbarBtnAddTimer.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnAddTimer.ID = 390;
            this.toolbarBtnAddTimer.CanExecuteDefaultCommand = true;
            this.toolbarBtnAddTimer.CommandDescription = "";
            this.toolbarBtnAddTimer.CommandName = "AddTimers";
            this.toolbarBtnAddTimer.CommandText = "Add Timers";
            this.toolbarBtnAddTimer.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddTimer.DisabledImage")));
            this.toolbarBtnAddTimer.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddTimer.DisabledLargeImage")));
            this.toolbarBtnAddTimer.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddTimer.DisabledMenuImage")));
            this.toolbarBtnAddTimer.FixedPopupMenuTop = -1;
            this.toolbarBtnAddTimer.Group = "Projekt";
            this.toolbarBtnAddTimer.GroupIndexInCategoryList = -1;
            this.toolbarBtnAddTimer.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarBtnAddTimer.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddTimer.HiColorImage")));
            this.toolbarBtnAddTimer.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarBtnAddTimer.LargeImageMode = false;
            this.toolbarBtnAddTimer.MenuAlwaysBelow = false;
            this.toolbarBtnAddTimer.ShowTooltipAlways = false;
            this.toolbarBtnAddTimer.Text = "Neuer Zeitgeber ...";
            this.toolbarBtnAddTimer.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnAddTimer.Visible = true;
            this.toolbarBtnAddTimer.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState;
            this.toolbarBtnAddTimer.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddTimer_ExecuteCommand);
            // 
            // toolbarBtnAddMacro
            // 
            this.toolbarBtnAddMacro.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnAddMacro.ID = 167;
            this.toolbarBtnAddMacro.CanExecuteDefaultCommand = true;
            this.toolbarBtnAddMacro.CommandDescription = "";
            this.toolbarBtnAddMacro.CommandName = "AddMacros";
            this.toolbarBtnAddMacro.CommandText = "Add Macros";
            this.toolbarBtnAddMacro.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddMacro.DisabledImage")));
            this.toolbarBtnAddMacro.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddMacro.DisabledLargeImage")));
            this.toolbarBtnAddMacro.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddMacro.DisabledMenuImage")));
            this.toolbarBtnAddMacro.FixedPopupMenuTop = -1;
            this.toolbarBtnAddMacro.Group = "Projekt";
            this.toolbarBtnAddMacro.GroupIndexInCategoryList = -1;
            this.toolbarBtnAddMacro.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarBtnAddMacro.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddMacro.HiColorImage")));
            this.toolbarBtnAddMacro.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarBtnAddMacro.LargeImageMode = false;
            this.toolbarBtnAddMacro.MenuAlwaysBelow = false;
            this.toolbarBtnAddMacro.ShowTooltipAlways = false;
            this.toolbarBtnAddMacro.Text = "Neues Makro ...";
            this.toolbarBtnAddMacro.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnAddMacro.Visible = true;
            this.toolbarBtnAddMacro.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState;
            this.toolbarBtnAddMacro.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddMacro_ExecuteCommand);
            // 
            // toolbarBtnAddOnLoadCommand
            // 
            this.toolbarBtnAddOnLoadCommand.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnAddOnLoadCommand.ID = 529;
            this.toolbarBtnAddOnLoadCommand.CanExecuteDefaultCommand = true;
            this.toolbarBtnAddOnLoadCommand.CommandDescription = "";
            this.toolbarBtnAddOnLoadCommand.CommandName = "AddOnLoadCommand";
            this.toolbarBtnAddOnLoadCommand.CommandText = "Add OnLoad Command";
            this.toolbarBtnAddOnLoadCommand.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddOnLoadCommand.DisabledImage")));
            this.toolbarBtnAddOnLoadCommand.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddOnLoadCommand.DisabledLargeImage")));
            this.toolbarBtnAddOnLoadCommand.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddOnLoadCommand.DisabledMenuImage")));
            this.toolbarBtnAddOnLoadCommand.FixedPopupMenuTop = -1;
            this.toolbarBtnAddOnLoadCommand.Group = "Project";
            this.toolbarBtnAddOnLoadCommand.GroupIndexInCategoryList = -1;
            this.toolbarBtnAddOnLoadCommand.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarBtnAddOnLoadCommand.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddOnLoadCommand.HiColorImage")));
            this.toolbarBtnAddOnLoadCommand.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarBtnAddOnLoadCommand.LargeImageMode = false;
            this.toolbarBtnAddOnLoadCommand.MenuAlwaysBelow = false;
            this.toolbarBtnAddOnLoadCommand.ShowTooltipAlways = false;
            this.toolbarBtnAddOnLoadCommand.Text = "Neuer Startbefehl ...";
            this.toolbarBtnAddOnLoadCommand.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnAddOnLoadCommand.Visible = true;
            this.toolbarBtnAddOnLoadCommand.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState;
            this.toolbarBtnAddOnLoadCommand.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddOnLoadCmd_ExecuteCommand);
            // 
            // toolbarBtnAddScheduledOperation
            // 
            this.toolbarBtnAddScheduledOperation.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnAddScheduledOperation.ID = 530;
            this.toolbarBtnAddScheduledOperation.CanExecuteDefaultCommand = true;
            this.toolbarBtnAddScheduledOperation.CommandDescription = "";
            this.toolbarBtnAddScheduledOperation.CommandName = "AddScheduledOperation";
            this.toolbarBtnAddScheduledOperation.CommandText = "Neues geplantes Ereignis ...";
            this.toolbarBtnAddScheduledOperation.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddScheduledOperation.DisabledImage")));
            this.toolbarBtnAddScheduledOperation.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddScheduledOperation.DisabledLargeImage")));
            this.toolbarBtnAddScheduledOperation.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddScheduledOperation.DisabledMenuImage")));
            this.toolbarBtnAddScheduledOperation.FixedPopupMenuTop = -1;
            this.toolbarBtnAddScheduledOperation.Group = "Projekt";
            this.toolbarBtnAddScheduledOperation.GroupIndexInCategoryList = -1;
            this.toolbarBtnAddScheduledOperation.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarBtnAddScheduledOperation.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddScheduledOperation.HiColorImage")));
            this.toolbarBtnAddScheduledOperation.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarBtnAddScheduledOperation.LargeImageMode = false;
            this.toolbarBtnAddScheduledOperation.MenuAlwaysBelow = false;
            this.toolbarBtnAddScheduledOperation.ShowTooltipAlways = false;
            this.toolbarBtnAddScheduledOperation.Text = "Neues geplantes Ereignis ...";
            this.toolbarBtnAddScheduledOperation.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnAddScheduledOperation.Visible = true;
            this.toolbarBtnAddScheduledOperation.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState;
            this.toolbarBtnAddScheduledOperation.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddScheduledOp_ExecuteCommand);
            // 
            // toolbarBtnAddHardwareCommand
            // 
            this.toolbarBtnAddHardwareCommand.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnAddHardwareCommand.ID = 527;
            this.toolbarBtnAddHardwareCommand.CanExecuteDefaultCommand = true;
            this.toolbarBtnAddHardwareCommand.CommandDescription = "";
            this.toolbarBtnAddHardwareCommand.CommandName = "AddHardwareCommand";
            this.toolbarBtnAddHardwareCommand.CommandText = "bcgBtn527";
            this.toolbarBtnAddHardwareCommand.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddHardwareCommand.DisabledImage")));
            this.toolbarBtnAddHardwareCommand.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddHardwareCommand.DisabledLargeImage")));
            this.toolbarBtnAddHardwareCommand.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddHardwareCommand.DisabledMenuImage")));
            this.toolbarBtnAddHardwareCommand.FixedPopupMenuTop = -1;
            this.toolbarBtnAddHardwareCommand.Group = "Projekt";
            this.toolbarBtnAddHardwareCommand.GroupIndexInCategoryList = -1;
            this.toolbarBtnAddHardwareCommand.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarBtnAddHardwareCommand.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddHardwareCommand.HiColorImage")));
            this.toolbarBtnAddHardwareCommand.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarBtnAddHardwareCommand.LargeImageMode = false;
            this.toolbarBtnAddHardwareCommand.MenuAlwaysBelow = false;
            this.toolbarBtnAddHardwareCommand.ShowTooltipAlways = false;
            this.toolbarBtnAddHardwareCommand.Text = "Neuer Hardware-Befehl ...";
            this.toolbarBtnAddHardwareCommand.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnAddHardwareCommand.Visible = true;
            this.toolbarBtnAddHardwareCommand.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState;
            this.toolbarBtnAddHardwareCommand.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddHardwareCmd_ExecuteCommand);
            // 
            // toolbarBtnAddAudioFile
            // 
            this.toolbarBtnAddAudioFile.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnAddAudioFile.ID = 531;
            this.toolbarBtnAddAudioFile.CanExecuteDefaultCommand = true;
            this.toolbarBtnAddAudioFile.CommandDescription = "";
            this.toolbarBtnAddAudioFile.CommandName = "AddAudioFile";
            this.toolbarBtnAddAudioFile.CommandText = "Neue Audio-Datei ...";
            this.toolbarBtnAddAudioFile.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddAudioFile.DisabledImage")));
            this.toolbarBtnAddAudioFile.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddAudioFile.DisabledLargeImage")));
            this.toolbarBtnAddAudioFile.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddAudioFile.DisabledMenuImage")));
            this.toolbarBtnAddAudioFile.FixedPopupMenuTop = -1;
            this.toolbarBtnAddAudioFile.Group = "Projekt";
            this.toolbarBtnAddAudioFile.GroupIndexInCategoryList = -1;
            this.toolbarBtnAddAudioFile.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarBtnAddAudioFile.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddAudioFile.HiColorImage")));
            this.toolbarBtnAddAudioFile.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarBtnAddAudioFile.LargeImageMode = false;
            this.toolbarBtnAddAudioFile.MenuAlwaysBelow = false;
            this.toolbarBtnAddAudioFile.ShowTooltipAlways = false;
            this.toolbarBtnAddAudioFile.Text = "Neue Audio-Datei ...";
            this.toolbarBtnAddAudioFile.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnAddAudioFile.Visible = true;
            this.toolbarBtnAddAudioFile.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState;
            this.toolbarBtnAddAudioFile.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddAudio_ExecuteCommand);
            // 
            // toolbarBtnRemoveElement
            // 
            this.toolbarBtnRemoveElement.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnRemoveElement.ID = 264;
            this.toolbarBtnRemoveElement.CommandDescription = "";
            this.toolbarBtnRemoveElement.CommandName = "toolbarBtnRemoveElement";
            this.toolbarBtnRemoveElement.CommandText = "toolbarBtnRemoveElement";
            this.toolbarBtnRemoveElement.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnRemoveElement.DisabledImage")));
            this.toolbarBtnRemoveElement.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnRemoveElement.DisabledMenuImage")));
            this.toolbarBtnRemoveElement.Enabled = false;
            this.toolbarBtnRemoveElement.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarBtnRemoveElement.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnRemoveElement.HiColorImage")));
            this.toolbarBtnRemoveElement.IgnoreLargeIconsMode = false;
            this.toolbarBtnRemoveElement.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarBtnRemoveElement.LargeImageMode = false;
            this.toolbarBtnRemoveElement.ShowTooltipAlways = false;
            this.toolbarBtnRemoveElement.Text = "Lösche Element";
            this.toolbarBtnRemoveElement.ToolTipText = "Löscht das markierte Element aus dem Projekt";
            this.toolbarBtnRemoveElement.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnRemoveElement.Visible = true;
            this.toolbarBtnRemoveElement.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState_0;
            this.toolbarBtnRemoveElement.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarBtnRemoveElement_ExecuteCommand);
            // panelElements
            //
            this.panelElements.BackColor = System.Drawing.Color.Transparent;
            this.panelElements.Controls.Add(this.splitContainerElements);
            resources.ApplyResources(this.panelElements, "panelElements");
            this.panelElements.Name = "panelElements";
            // splitContainerElements
            //
            resources.ApplyResources(this.splitContainerElements, "splitContainerElements");
            this.splitContainerElements.Name = "splitContainerElements";
            this.splitContainerElements.Panel1.Controls.Add(this.treeViewElements);
            this.splitContainerElements.Panel2.Controls.Add(this.treeViewControls);
            // treeViewElements
            //
            this.treeViewElements.BackColor = System.Drawing.Color.FromArgb(50, 55, 66);
            this.treeViewElements.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.treeViewElements, "treeViewElements");
            this.treeViewElements.ForeColor = System.Drawing.Color.White;
            this.treeViewElements.FullRowSelect = true;
            this.treeViewElements.HideSelection = false;
            this.treeViewElements.ImageList = this.elementIcons;
            this.treeViewElements.ItemHeight = 18;
            this.treeViewElements.LineColor = System.Drawing.Color.White;
            this.treeViewElements.Name = "treeViewElements";
            this.treeViewElements.DoubleClick += new System.EventHandler(this.treeViewElements_DoubleClick);
            this.treeViewElements.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewElements_MouseUp);
            this.treeViewElements.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewElements_AfterSelect);
            this.treeViewElements.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewElements_ItemDrag);
            // elementIcons
            //
            this.elementIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("elementIcons.ImageStream")));
            this.elementIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.elementIcons.Images.SetKeyName(0, "plug.png");
            this.elementIcons.Images.SetKeyName(1, "component_blue.png");
            this.elementIcons.Images.SetKeyName(2, "clock.png");
            this.elementIcons.Images.SetKeyName(3, "cubes.png");
            this.elementIcons.Images.SetKeyName(4, "flash_yellow.png");
            this.elementIcons.Images.SetKeyName(5, "calendar_7.png");
            this.elementIcons.Images.SetKeyName(6, "keyboard_key.png");
            this.elementIcons.Images.SetKeyName(7, "document_music.png");
            this.elementIcons.Images.SetKeyName(8, "window_dialog.png");
            this.elementIcons.Images.SetKeyName(9, "shape_rectangle.png");
            this.elementIcons.Images.SetKeyName(10, "element.png");
            this.elementIcons.Images.SetKeyName(11, "sort_up_down.png");
            this.elementIcons.Images.SetKeyName(12, "text.png");
            this.elementIcons.Images.SetKeyName(13, "keyboard.png");
            this.elementIcons.Images.SetKeyName(14, "font.png");
            this.elementIcons.Images.SetKeyName(15, "bullet_ball_glass_blue.png");
            this.elementIcons.Images.SetKeyName(16, "battery_yellow_33.png");
            this.elementIcons.Images.SetKeyName(17, "photo_landscape.png");
            this.elementIcons.Images.SetKeyName(18, "chart_line.png");
            this.elementIcons.Images.SetKeyName(19, "window_earth.png");
            // treeViewControls
            //
            this.treeViewControls.BackColor = System.Drawing.Color.FromArgb(50, 55, 66);
            this.treeViewControls.CheckBoxes = true;
            this.treeViewControls.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.treeViewControls, "treeViewControls");
            this.treeViewControls.ForeColor = System.Drawing.Color.White;
            this.treeViewControls.FullRowSelect = true;
            this.treeViewControls.HideSelection = false;
            this.treeViewControls.ImageList = this.elementIcons;
            this.treeViewControls.ItemHeight = 18;
            this.treeViewControls.LabelEdit = true;
            this.treeViewControls.LineColor = System.Drawing.Color.White;
            this.treeViewControls.Name = "treeViewControls";
            this.treeViewControls.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("treeViewControls.SelectedNodes")));
            this.treeViewControls.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewControls_AfterCheck);
            this.treeViewControls.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewControls_AfterLabelEdit);
            this.treeViewControls.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewControls_MouseUp);
            this.treeViewControls.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewControls_BeforeCheck);
            // paneCommands
            //
            this.paneCommands.DockManager = this.dockManager1;
            this.paneCommands.EmbeddedControlBorder = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.paneCommands.EmbeddedControlPadding = new System.Windows.Forms.Padding(0);
            resources.ApplyResources(this.paneCommands, "paneCommands");
            this.paneCommands.Name = "paneCommands";
            this.paneCommands.PaneBorder = new System.Windows.Forms.Padding(1);
            this.paneCommands.PaneImage = null;
            this.paneCommands.Parent = this;
            this.paneCommands.TabStop = false;
            this.paneCommands.Toolbar = this.toolbarCommands;
            this.paneCommands.TransparentColor = System.Drawing.Color.Magenta;
            this.paneCommands.VisibleState = BCGSoft.Shared.PendingVisibleState.Visible;
            this.paneCommands.VisibleChanged += new System.EventHandler(this.paneCommands_VisibleChanged);
            this.paneCommands.AddControl(this.panelCommands);
            // toolbarCommands
            //
            this.toolbarCommands.CanBeClosed = false;
            this.toolbarCommands.CanFloat = false;
            this.toolbarCommands.CanTrack = false;
            this.toolbarCommands.ForceIgnoreRowHeight = false;
            this.toolbarCommands.HasCustomizeButton = false;
            this.toolbarCommands.ID = 8;
            this.toolbarCommands.IgnoreLargeIconsMode = true;
            this.toolbarCommands.IgnoreRowHeight = true;
            this.toolbarCommands.InternalOffset = 1;
            this.toolbarCommands.IsCustomizable = false;
            this.toolbarCommands.IsStandAloneMode = true;
            this.toolbarCommands.ItemCollection.Add(this.toolbarBtnAddCommand);
            this.toolbarCommands.ItemCollection.Add(this.toolbarBtnRemoveCommand);
            this.toolbarCommands.ItemCollection.Add(this.toolbarButton15);
            this.toolbarCommands.ItemCollection.Add(this.toolbarBtnUp);
            this.toolbarCommands.ItemCollection.Add(this.toolbarBtnDown);
            this.toolbarCommands.ItemCollection.Add(this.toolbarButton17);
            this.toolbarCommands.ItemCollection.Add(this.toolbarButtonCutCommands);
            this.toolbarCommands.ItemCollection.Add(this.toolbarButtonCopyCommands);
            this.toolbarCommands.ItemCollection.Add(this.toolbarButtonPasteCommands);
            this.toolbarCommands.LayoutInfo = new BCGSoft.Design.Shared.CommandBarInfo(false, -1, BCGSoft.Shared.DockEdge.Top);
            resources.ApplyResources(this.toolbarCommands, "toolbarCommands");
            this.toolbarCommands.Name = "toolbarCommands";
            this.toolbarCommands.NeedUpdateCommonState = true;
            this.toolbarCommands.ObjectArea = new System.Drawing.Rectangle(0, 0, 177, 26);
            this.toolbarCommands.ParentCommandBarManager = this.commandBarManager1;
            this.toolbarCommands.ShowAllCommands = false;
            // toolbarBtnAddCommand
            //
            this.toolbarBtnAddCommand.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnAddCommand.ID = 364;
            this.toolbarBtnAddCommand.CommandDescription = "";
            this.toolbarBtnAddCommand.CommandName = "toolbarBtnAddCommand";
            this.toolbarBtnAddCommand.CommandText = "toolbarBtnAddCommand";
            this.toolbarBtnAddCommand.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddCommand.DisabledImage")));
            this.toolbarBtnAddCommand.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddCommand.DisabledMenuImage")));
            this.toolbarBtnAddCommand.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarBtnAddCommand.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnAddCommand.HiColorImage")));
            this.toolbarBtnAddCommand.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarBtnAddCommand.LargeImageMode = false;
            this.toolbarBtnAddCommand.ShowTooltipAlways = false;
            this.toolbarBtnAddCommand.Text = "Befehl hinzufügen";
            this.toolbarBtnAddCommand.ToolTipText = "Fügt einen Befehl zum markierten Objekt hinzu";
            this.toolbarBtnAddCommand.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnAddCommand.Visible = true;
            this.toolbarBtnAddCommand.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState_0;
            this.toolbarBtnAddCommand.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarBtnAddCommand_ExecuteCommand);
            // toolbarBtnRemoveCommand
            //
            this.toolbarBtnRemoveCommand.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnRemoveCommand.ID = 271;
            this.toolbarBtnRemoveCommand.CommandDescription = "";
            this.toolbarBtnRemoveCommand.CommandName = "toolbarBtnRemoveControl";
            this.toolbarBtnRemoveCommand.CommandText = "toolbarBtnRemoveControl";
            this.toolbarBtnRemoveCommand.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnRemoveCommand.DisabledImage")));
            this.toolbarBtnRemoveCommand.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnRemoveCommand.DisabledMenuImage")));
            this.toolbarBtnRemoveCommand.Enabled = false;
            this.toolbarBtnRemoveCommand.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarBtnRemoveCommand.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnRemoveCommand.HiColorImage")));
            this.toolbarBtnRemoveCommand.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarBtnRemoveCommand.LargeImageMode = false;
            this.toolbarBtnRemoveCommand.ShowTooltipAlways = false;
            this.toolbarBtnRemoveCommand.Text = "Befehl(e) löschen";
            this.toolbarBtnRemoveCommand.ToolTipText = "Löscht die markierten Befehle";
            this.toolbarBtnRemoveCommand.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnRemoveCommand.Visible = true;
            this.toolbarBtnRemoveCommand.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState_0;
            this.toolbarBtnRemoveCommand.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarBtnRemoveCommand_ExecuteCommand);
            this.toolbarBtnRemoveCommand.AddShortcut(System.Windows.Forms.Shortcut.Del);
            // toolbarButton15 (separator)
            //
            this.toolbarButton15.CmdBarManager = this.commandBarManager1;
            this.toolbarButton15.ID = 586;
            this.toolbarButton15.CommandDescription = "";
            this.toolbarButton15.CommandName = "bcgBtn586";
            this.toolbarButton15.CommandText = "bcgBtn586";
            this.toolbarButton15.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton15.DisabledImage")));
            this.toolbarButton15.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton15.DisabledMenuImage")));
            this.toolbarButton15.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarButton15.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton15.HiColorImage")));
            this.toolbarButton15.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarButton15.IsSeparator = true;
            this.toolbarButton15.LargeImageMode = true;
            this.toolbarButton15.ShowTooltipAlways = false;
            this.toolbarButton15.Text = "bcgBtn586";
            this.toolbarButton15.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarButton15.Visible = true;
            this.toolbarButton15.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState_0;
            // toolbarBtnUp
            //
            this.toolbarBtnUp.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnUp.ID = 394;
            this.toolbarBtnUp.CommandDescription = "";
            this.toolbarBtnUp.CommandName = "MoveCommandUp";
            this.toolbarBtnUp.CommandText = "Move Command Up";
            this.toolbarBtnUp.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnUp.DisabledImage")));
            this.toolbarBtnUp.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnUp.DisabledMenuImage")));
            this.toolbarBtnUp.Enabled = false;
            this.toolbarBtnUp.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarBtnUp.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnUp.HiColorImage")));
            this.toolbarBtnUp.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarBtnUp.LargeImageMode = false;
            this.toolbarBtnUp.ShowTooltipAlways = false;
            this.toolbarBtnUp.Text = "Befehl(e) nach oben schieben";
            this.toolbarBtnUp.ToolTipText = "Schiebt die markierten Befehle um eine Stelle nach oben";
            this.toolbarBtnUp.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnUp.Visible = true;
            this.toolbarBtnUp.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState_0;
            this.toolbarBtnUp.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarBtnUp_ExecuteCommand);
            // toolbarBtnDown
            //
            this.toolbarBtnDown.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnDown.ID = 395;
            this.toolbarBtnDown.CommandDescription = "";
            this.toolbarBtnDown.CommandName = "MoveCommandDown";
            this.toolbarBtnDown.CommandText = "Move Command Down";
            this.toolbarBtnDown.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnDown.DisabledImage")));
            this.toolbarBtnDown.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnDown.DisabledMenuImage")));
            this.toolbarBtnDown.Enabled = false;
            this.toolbarBtnDown.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarBtnDown.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnDown.HiColorImage")));
            this.toolbarBtnDown.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarBtnDown.LargeImageMode = false;
            this.toolbarBtnDown.ShowTooltipAlways = false;
            this.toolbarBtnDown.Text = "Befehl(e) nach unten schieben";
            this.toolbarBtnDown.ToolTipText = "Schiebt die markierten Befehle um eine Stelle nach unten";
            this.toolbarBtnDown.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnDown.Visible = true;
            this.toolbarBtnDown.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState_0;
            this.toolbarBtnDown.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarBtnDown_ExecuteCommand);
            // toolbarButton17 (separator)
            //
            this.toolbarButton17.CmdBarManager = this.commandBarManager1;
            this.toolbarButton17.ID = 587;
            this.toolbarButton17.CommandDescription = "";
            this.toolbarButton17.CommandName = "bcgBtn587";
            this.toolbarButton17.CommandText = "bcgBtn587";
            this.toolbarButton17.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton17.DisabledImage")));
            this.toolbarButton17.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton17.DisabledMenuImage")));
            this.toolbarButton17.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarButton17.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton17.HiColorImage")));
            this.toolbarButton17.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarButton17.IsSeparator = true;
            this.toolbarButton17.LargeImageMode = true;
            this.toolbarButton17.ShowTooltipAlways = false;
            this.toolbarButton17.Text = "bcgBtn587";
            this.toolbarButton17.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarButton17.Visible = true;
            this.toolbarButton17.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState_0;
            // toolbarButtonCutCommands
            //
            this.toolbarButtonCutCommands.CmdBarManager = this.commandBarManager1;
            this.toolbarButtonCutCommands.ID = 583;
            this.toolbarButtonCutCommands.CommandDescription = "";
            this.toolbarButtonCutCommands.CommandName = "Ausschneiden";
            this.toolbarButtonCutCommands.CommandText = "Ausschneiden";
            this.toolbarButtonCutCommands.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButtonCutCommands.DisabledImage")));
            this.toolbarButtonCutCommands.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButtonCutCommands.DisabledMenuImage")));
            this.toolbarButtonCutCommands.Enabled = false;
            this.toolbarButtonCutCommands.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarButtonCutCommands.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButtonCutCommands.HiColorImage")));
            this.toolbarButtonCutCommands.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarButtonCutCommands.LargeImageMode = false;
            this.toolbarButtonCutCommands.ShowTooltipAlways = false;
            this.toolbarButtonCutCommands.Text = "Ausschneiden";
            this.toolbarButtonCutCommands.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarButtonCutCommands.Visible = true;
            this.toolbarButtonCutCommands.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState_0;
            this.toolbarButtonCutCommands.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarButtonCutCommands_ExecuteCommand);
            this.toolbarButtonCutCommands.AddShortcut(System.Windows.Forms.Shortcut.CtrlX);
            // toolbarButtonCopyCommands
            //
            this.toolbarButtonCopyCommands.CmdBarManager = this.commandBarManager1;
            this.toolbarButtonCopyCommands.ID = 584;
            this.toolbarButtonCopyCommands.CommandDescription = "";
            this.toolbarButtonCopyCommands.CommandName = "Kopieren";
            this.toolbarButtonCopyCommands.CommandText = "Kopieren";
            this.toolbarButtonCopyCommands.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButtonCopyCommands.DisabledImage")));
            this.toolbarButtonCopyCommands.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButtonCopyCommands.DisabledMenuImage")));
            this.toolbarButtonCopyCommands.Enabled = false;
            this.toolbarButtonCopyCommands.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarButtonCopyCommands.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButtonCopyCommands.HiColorImage")));
            this.toolbarButtonCopyCommands.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarButtonCopyCommands.LargeImageMode = false;
            this.toolbarButtonCopyCommands.ShowTooltipAlways = false;
            this.toolbarButtonCopyCommands.Text = "Kopieren";
            this.toolbarButtonCopyCommands.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarButtonCopyCommands.Visible = true;
            this.toolbarButtonCopyCommands.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState_0;
            this.toolbarButtonCopyCommands.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarButtonCopyCommands_ExecuteCommand);
            this.toolbarButtonCopyCommands.AddShortcut(System.Windows.Forms.Shortcut.CtrlC);
            // toolbarButtonPasteCommands
            //
            this.toolbarButtonPasteCommands.CmdBarManager = this.commandBarManager1;
            this.toolbarButtonPasteCommands.ID = 581;
            this.toolbarButtonPasteCommands.CommandDescription = "";
            this.toolbarButtonPasteCommands.CommandName = "Einfügen";
            this.toolbarButtonPasteCommands.CommandText = "Einfügen";
            this.toolbarButtonPasteCommands.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButtonPasteCommands.DisabledImage")));
            this.toolbarButtonPasteCommands.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButtonPasteCommands.DisabledMenuImage")));
            this.toolbarButtonPasteCommands.Enabled = false;
            this.toolbarButtonPasteCommands.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarButtonPasteCommands.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButtonPasteCommands.HiColorImage")));
            this.toolbarButtonPasteCommands.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarButtonPasteCommands.LargeImageMode = false;
            this.toolbarButtonPasteCommands.ShowTooltipAlways = false;
            this.toolbarButtonPasteCommands.Text = "Einfügen";
            this.toolbarButtonPasteCommands.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarButtonPasteCommands.Visible = true;
            this.toolbarButtonPasteCommands.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState_0;
            this.toolbarButtonPasteCommands.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarButtonPasteCommands_ExecuteCommand);
            this.toolbarButtonPasteCommands.AddShortcut(System.Windows.Forms.Shortcut.CtrlV);
            // panelCommands
            //
            this.panelCommands.Controls.Add(this.listViewCommands);
            resources.ApplyResources(this.panelCommands, "panelCommands");
            this.panelCommands.Name = "panelCommands";
            // listViewCommands
            //
            this.listViewCommands.CheckBoxes = true;
            this.listViewCommands.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.headerCommand,
            this.headerDevice,
            this.headerTrigger,
            this.headerParameter1});
            resources.ApplyResources(this.listViewCommands, "listViewCommands");
            this.listViewCommands.FullRowSelect = true;
            this.listViewCommands.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewCommands.HideSelection = false;
            this.listViewCommands.Name = "listViewCommands";
            this.listViewCommands.ShowItemToolTips = true;
            this.listViewCommands.UseCompatibleStateImageBehavior = false;
            this.listViewCommands.View = System.Windows.Forms.View.Details;
            this.listViewCommands.MyDoubleClick += new System.EventHandler(this.listViewCommands_DoubleClick);
            this.listViewCommands.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewCommands_ItemChecked);
            this.listViewCommands.SelectedIndexChanged += new System.EventHandler(this.listViewCommands_SelectedIndexChanged);
            this.listViewCommands.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewCommands_MouseUp);
            resources.ApplyResources(this.headerCommand, "headerCommand");
            resources.ApplyResources(this.headerDevice, "headerDevice");
            resources.ApplyResources(this.headerTrigger, "headerTrigger");
            resources.ApplyResources(this.headerParameter1, "headerParameter1");
            // paneProperties
            //
            this.paneProperties.DockManager = this.dockManager1;
            this.paneProperties.EmbeddedControlBorder = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.paneProperties.EmbeddedControlPadding = new System.Windows.Forms.Padding(0);
            resources.ApplyResources(this.paneProperties, "paneProperties");
            this.paneProperties.Name = "paneProperties";
            this.paneProperties.PaneBorder = new System.Windows.Forms.Padding(1);
            this.paneProperties.PaneImage = null;
            this.paneProperties.TabStop = false;
            this.paneProperties.TransparentColor = System.Drawing.Color.Magenta;
            this.paneProperties.VisibleState = BCGSoft.Shared.PendingVisibleState.Visible;
            this.paneProperties.VisibleTab = false;
            this.paneProperties.VisibleChanged += new System.EventHandler(this.paneProperties_VisibleChanged);
            this.paneProperties.AddControl(this.panelProperties);
            // paneObjectDesign
            //
            this.paneObjectDesign.DockManager = this.dockManager1;
            this.paneObjectDesign.EmbeddedControlBorder = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.paneObjectDesign.EmbeddedControlPadding = new System.Windows.Forms.Padding(0);
            resources.ApplyResources(this.paneObjectDesign, "paneObjectDesign");
            this.paneObjectDesign.Name = "paneObjectDesign";
            this.paneObjectDesign.PaneBorder = new System.Windows.Forms.Padding(1);
            this.paneObjectDesign.PaneImage = null;
            this.paneObjectDesign.TabStop = false;
            this.paneObjectDesign.TransparentColor = System.Drawing.Color.Magenta;
            this.paneObjectDesign.VisibleState = BCGSoft.Shared.PendingVisibleState.Visible;
            this.paneObjectDesign.VisibleTab = false;
            this.paneObjectDesign.VisibleChanged += new System.EventHandler(this.paneObjectDesign_VisibleChanged);
            this.paneObjectDesign.AddControl(this.panelObjectDesign);
            // panelObjectDesign
            //
            this.panelObjectDesign.BackColor = System.Drawing.Color.Transparent;
            this.panelObjectDesign.Controls.Add(this.panelTemplateProperties);
            this.panelObjectDesign.Controls.Add(this.panelTemplateSelect);
            this.panelObjectDesign.Controls.Add(this.panelTemplateUsage);
            this.panelObjectDesign.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panelObjectDesign, "panelObjectDesign");
            this.panelObjectDesign.Name = "panelObjectDesign";
            // panelTemplateProperties
            //
            this.panelTemplateProperties.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panelTemplateProperties, "panelTemplateProperties");
            this.panelTemplateProperties.Name = "panelTemplateProperties";
            // panelTemplateSelect
            //
            this.panelTemplateSelect.BackColor = System.Drawing.Color.Transparent;
            this.panelTemplateSelect.Controls.Add(this.chkEditTemplate);
            this.panelTemplateSelect.Controls.Add(this.comboTemplates);
            resources.ApplyResources(this.panelTemplateSelect, "panelTemplateSelect");
            this.panelTemplateSelect.Name = "panelTemplateSelect";
            // chkEditTemplate
            //
            resources.ApplyResources(this.chkEditTemplate, "chkEditTemplate");
            this.chkEditTemplate.Name = "chkEditTemplate";
            this.chkEditTemplate.UseVisualStyleBackColor = true;
            this.chkEditTemplate.CheckedChanged += new System.EventHandler(this.chkEditTemplate_CheckedChanged);
            // comboTemplates
            //
            this.comboTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTemplates.FormattingEnabled = true;
            resources.ApplyResources(this.comboTemplates, "comboTemplates");
            this.comboTemplates.Name = "comboTemplates";
            this.comboTemplates.SelectedIndexChanged += new System.EventHandler(this.comboTemplates_SelectedIndexChanged);
            // panelTemplateUsage
            //
            this.panelTemplateUsage.BackColor = System.Drawing.Color.Transparent;
            this.panelTemplateUsage.Controls.Add(this.radioUseTemplate);
            this.panelTemplateUsage.Controls.Add(this.radioNoTemplate);
            resources.ApplyResources(this.panelTemplateUsage, "panelTemplateUsage");
            this.panelTemplateUsage.Name = "panelTemplateUsage";
            // radioUseTemplate
            //
            resources.ApplyResources(this.radioUseTemplate, "radioUseTemplate");
            this.radioUseTemplate.Name = "radioUseTemplate";
            this.radioUseTemplate.TabStop = true;
            this.radioUseTemplate.UseVisualStyleBackColor = true;
            this.radioUseTemplate.Click += new System.EventHandler(this.radioUseTemplate_Click);
            // radioNoTemplate
            //
            resources.ApplyResources(this.radioNoTemplate, "radioNoTemplate");
            this.radioNoTemplate.Name = "radioNoTemplate";
            this.radioNoTemplate.TabStop = true;
            this.radioNoTemplate.UseVisualStyleBackColor = true;
            this.radioNoTemplate.Click += new System.EventHandler(this.radioNoTemplate_Click);
            // statusBarControl1
            //
            resources.ApplyResources(this.statusBarControl1, "statusBarControl1");
            this.statusBarControl1.Name = "statusBarControl1";
            this.statusBarControl1.NextPaneID = 0;
            this.statusBarControl1.Parent = null;
            // imageList1
            //
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "miniView.png");
            // toolbarButton4 (separator)
            //
            this.toolbarButton4.CmdBarManager = this.commandBarManager1;
            this.toolbarButton4.ID = 253;
            this.toolbarButton4.CommandDescription = "";
            this.toolbarButton4.CommandName = "bcgBtn253";
            this.toolbarButton4.CommandText = "bcgBtn253";
            this.toolbarButton4.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarButton4.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarButton4.IsSeparator = true;
            this.toolbarButton4.LargeImageMode = true;
            this.toolbarButton4.ShowTooltipAlways = false;
            this.toolbarButton4.Text = "bcgBtn253";
            this.toolbarButton4.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarButton4.Visible = true;
            this.toolbarButton4.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState_0;
            // toolbarButton8 (separator)
            //
            this.toolbarButton8.CmdBarManager = this.commandBarManager1;
            this.toolbarButton8.ID = 257;
            this.toolbarButton8.CommandDescription = "";
            this.toolbarButton8.CommandName = "bcgBtn257";
            this.toolbarButton8.CommandText = "bcgBtn257";
            this.toolbarButton8.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarButton8.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarButton8.IsSeparator = true;
            this.toolbarButton8.LargeImageMode = true;
            this.toolbarButton8.ShowTooltipAlways = false;
            this.toolbarButton8.Text = "bcgBtn257";
            this.toolbarButton8.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarButton8.Visible = true;
            this.toolbarButton8.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.VisualState_0;
            // openFileDialogProject
            //
            resources.ApplyResources(this.openFileDialogProject, "openFileDialogProject");
            // toolbarPlay
            //
            this.toolbarPlay.ForceIgnoreRowHeight = false;
            this.toolbarPlay.HasCustomizeButton = false;
            this.toolbarPlay.ID = 14;
            this.toolbarPlay.IgnoreRowHeight = true;
            this.toolbarPlay.InternalOffset = 363;
            this.toolbarPlay.ItemCollection.Add(this.toolbarBtnPlay);
            this.toolbarPlay.ItemCollection.Add(this.seperaturPlay);
            this.toolbarPlay.ItemCollection.Add(this.toolbarBtnDeviceConnectionManager);
            this.toolbarPlay.ItemCollection.Add(this.toolbarBtnSendToDevice);
            this.toolbarPlay.ItemCollection.Add(this.toolbarBtnStartOnDevice);
            this.toolbarPlay.ItemCollection.Add(this.toolbarBtnStopOnDevice);
            this.toolbarPlay.ItemCollection.Add(this.toolbarLabelConnectedDevice);
            this.toolbarPlay.LayoutInfo = new BCGSoft.Design.Shared.CommandBarInfo(false, 1, BCGSoft.Shared.DockEdge.Right);
            resources.ApplyResources(this.toolbarPlay, "toolbarPlay");
            this.toolbarPlay.Name = "toolbarPlay";
            this.toolbarPlay.NeedUpdateCommonState = true;
            this.toolbarPlay.ObjectArea = new System.Drawing.Rectangle(0, 0, 133, 26);
            this.toolbarPlay.ParentCommandBarManager = this.commandBarManager1;
            this.toolbarPlay.ShowAllCommands = false;
            // toolbarBtnPlay
            //
            this.toolbarBtnPlay.CmdBarManager = this.commandBarManager1;
        }
    }
}
