namespace SCDesigner.App.TCForms
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;


	public partial class Main2005 : System.Windows.Forms.Form
	{
        private void InitializeComponentPart8()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main2005));
            // 
            // toolbarBtnPlay
            // 
            this.toolbarBtnPlay.ID = 289;
            this.toolbarBtnPlay.CommandDescription = "";
            this.toolbarBtnPlay.CommandName = "Ausführen";
            this.toolbarBtnPlay.CommandText = "Ausführen";
            this.toolbarBtnPlay.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnPlay.DisabledImage")));
            this.toolbarBtnPlay.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnPlay.DisabledMenuImage")));
            this.toolbarBtnPlay.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.toolbarBtnPlay.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnPlay.HiColorImage")));
            this.toolbarBtnPlay.IgnoreLargeIconsMode = false;
            this.toolbarBtnPlay.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.toolbarBtnPlay.LargeImageMode = false;
            this.toolbarBtnPlay.ShowTooltipAlways = false;
            this.toolbarBtnPlay.Text = "Testen";
            this.toolbarBtnPlay.ToolTipText = "Startet den Testviewer";
            this.toolbarBtnPlay.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnPlay.Visible = true;
            this.toolbarBtnPlay.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Normal;
            this.toolbarBtnPlay.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarBtnPlay_ExecuteCommand);
            this.toolbarBtnPlay.AddShortcut(System.Windows.Forms.Shortcut.F5);
            // 
            // seperaturPlay
            // 
            this.seperaturPlay.CmdBarManager = this.commandBarManager1;
            this.seperaturPlay.ID = 523;
            this.seperaturPlay.CommandDescription = "";
            this.seperaturPlay.CommandName = "bcgBtn523";
            this.seperaturPlay.CommandText = "bcgBtn523";
            this.seperaturPlay.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.seperaturPlay.IgnoreLargeIconsMode = false;
            this.seperaturPlay.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.seperaturPlay.IsSeparator = true;
            this.seperaturPlay.LargeImageMode = true;
            this.seperaturPlay.ShowTooltipAlways = false;
            this.seperaturPlay.Text = "bcgBtn523";
            this.seperaturPlay.TransparentColor = System.Drawing.Color.Magenta;
            this.seperaturPlay.Visible = true;
            this.seperaturPlay.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Normal;
            // 
            // toolbarBtnDeviceConnectionManager
            // 
            this.toolbarBtnDeviceConnectionManager.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnDeviceConnectionManager.ID = 518;
            this.toolbarBtnDeviceConnectionManager.CommandDescription = "";
            this.toolbarBtnDeviceConnectionManager.CommandName = "DeviceConnectionManager";
            this.toolbarBtnDeviceConnectionManager.CommandText = "bcgBtn518";
            this.toolbarBtnDeviceConnectionManager.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnDeviceConnectionManager.DisabledImage")));
            this.toolbarBtnDeviceConnectionManager.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnDeviceConnectionManager.DisabledMenuImage")));
            this.toolbarBtnDeviceConnectionManager.Group = "Extras";
            this.toolbarBtnDeviceConnectionManager.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.toolbarBtnDeviceConnectionManager.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnDeviceConnectionManager.HiColorImage")));
            this.toolbarBtnDeviceConnectionManager.IgnoreLargeIconsMode = false;
            this.toolbarBtnDeviceConnectionManager.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.toolbarBtnDeviceConnectionManager.LargeImageMode = false;
            this.toolbarBtnDeviceConnectionManager.ShowTooltipAlways = false;
            this.toolbarBtnDeviceConnectionManager.Text = "Ixvara-Gerätemanager";
            this.toolbarBtnDeviceConnectionManager.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnDeviceConnectionManager.Visible = true;
            this.toolbarBtnDeviceConnectionManager.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Normal;
            this.toolbarBtnDeviceConnectionManager.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnDeviceConnectionManager_OnExecuteCommand);
            this.toolbarBtnDeviceConnectionManager.AddShortcut(System.Windows.Forms.Shortcut.F10);
            // 
            // toolbarBtnSendToDevice
            // 
            this.toolbarBtnSendToDevice.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnSendToDevice.ID = 206;
            this.toolbarBtnSendToDevice.BasicCommand = false;
            this.toolbarBtnSendToDevice.CommandDescription = "";
            this.toolbarBtnSendToDevice.CommandName = "SendToDevice";
            this.toolbarBtnSendToDevice.CommandText = "SendToDevice";
            this.toolbarBtnSendToDevice.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnSendToDevice.DisabledImage")));
            this.toolbarBtnSendToDevice.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnSendToDevice.DisabledMenuImage")));
            this.toolbarBtnSendToDevice.Enabled = false;
            this.toolbarBtnSendToDevice.Group = "Extras";
            this.toolbarBtnSendToDevice.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.toolbarBtnSendToDevice.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnSendToDevice.HiColorImage")));
            this.toolbarBtnSendToDevice.IgnoreLargeIconsMode = false;
            this.toolbarBtnSendToDevice.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.toolbarBtnSendToDevice.LargeImageMode = false;
            this.toolbarBtnSendToDevice.ShowTooltipAlways = false;
            this.toolbarBtnSendToDevice.Text = "Auf das Gerät übertragen";
            this.toolbarBtnSendToDevice.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnSendToDevice.Visible = true;
            this.toolbarBtnSendToDevice.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Normal;
            this.toolbarBtnSendToDevice.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnSendToDevice_ExecuteCommand);
            this.toolbarBtnSendToDevice.AddShortcut(System.Windows.Forms.Shortcut.F6);
            // 
            // toolbarBtnStartOnDevice
            // 
            this.toolbarBtnStartOnDevice.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnStartOnDevice.ID = 207;
            this.toolbarBtnStartOnDevice.CommandDescription = "";
            this.toolbarBtnStartOnDevice.CommandName = "StartOnDevice";
            this.toolbarBtnStartOnDevice.CommandText = "StartOnDevice";
            this.toolbarBtnStartOnDevice.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnStartOnDevice.DisabledImage")));
            this.toolbarBtnStartOnDevice.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnStartOnDevice.DisabledMenuImage")));
            this.toolbarBtnStartOnDevice.Enabled = false;
            this.toolbarBtnStartOnDevice.Group = "Extras";
            this.toolbarBtnStartOnDevice.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.toolbarBtnStartOnDevice.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnStartOnDevice.HiColorImage")));
            this.toolbarBtnStartOnDevice.IgnoreLargeIconsMode = false;
            this.toolbarBtnStartOnDevice.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.toolbarBtnStartOnDevice.LargeImageMode = false;
            this.toolbarBtnStartOnDevice.ShowTooltipAlways = false;
            this.toolbarBtnStartOnDevice.Text = "Auf dem Gerät starten";
            this.toolbarBtnStartOnDevice.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnStartOnDevice.Visible = true;
            this.toolbarBtnStartOnDevice.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Normal;
            this.toolbarBtnStartOnDevice.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnStartOnDevice_ExecuteCommand);
            this.toolbarBtnStartOnDevice.AddShortcut(System.Windows.Forms.Shortcut.F7);
            // 
            // toolbarBtnStopOnDevice
            // 
            this.toolbarBtnStopOnDevice.CmdBarManager = this.commandBarManager1;
            this.toolbarBtnStopOnDevice.ID = 208;
            this.toolbarBtnStopOnDevice.CommandDescription = "";
            this.toolbarBtnStopOnDevice.CommandName = "StopOnDevice";
            this.toolbarBtnStopOnDevice.CommandText = "StopOnDevice";
            this.toolbarBtnStopOnDevice.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnStopOnDevice.DisabledImage")));
            this.toolbarBtnStopOnDevice.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnStopOnDevice.DisabledMenuImage")));
            this.toolbarBtnStopOnDevice.Enabled = false;
            this.toolbarBtnStopOnDevice.Group = "Extras";
            this.toolbarBtnStopOnDevice.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.toolbarBtnStopOnDevice.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnStopOnDevice.HiColorImage")));
            this.toolbarBtnStopOnDevice.IgnoreLargeIconsMode = false;
            this.toolbarBtnStopOnDevice.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.toolbarBtnStopOnDevice.LargeImageMode = false;
            this.toolbarBtnStopOnDevice.ShowTooltipAlways = false;
            this.toolbarBtnStopOnDevice.Text = "Auf dem Gerät beenden";
            this.toolbarBtnStopOnDevice.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnStopOnDevice.Visible = true;
            this.toolbarBtnStopOnDevice.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Normal;
            this.toolbarBtnStopOnDevice.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnStopOnDevice_ExecuteCommand);
            this.toolbarBtnStopOnDevice.AddShortcut(System.Windows.Forms.Shortcut.F8);
            // 
            // toolbarLabelConnectedDevice
            // 
            this.toolbarLabelConnectedDevice.CmdBarManager = this.commandBarManager1;
            this.toolbarLabelConnectedDevice.ID = -1;
            this.toolbarLabelConnectedDevice.BoldText = true;
            this.toolbarLabelConnectedDevice.IgnoreLargeIconsMode = false;
            this.toolbarLabelConnectedDevice.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.toolbarLabelConnectedDevice.KeyTip = "";
            this.toolbarLabelConnectedDevice.ShowTooltipAlways = false;
            this.toolbarLabelConnectedDevice.Text = "[connected device]";
            this.toolbarLabelConnectedDevice.Visible = true;
            // 
            // tabbedPanel1
            // 
            resources.ApplyResources(this.tabbedPanel1, "tabbedPanel1");
            this.tabbedPanel1.Name = "tabbedPanel1";
            // 
            // tabbedPanel3
            // 
            resources.ApplyResources(this.tabbedPanel3, "tabbedPanel3");
            this.tabbedPanel3.Name = "tabbedPanel3";
            // 
            // tabbedPanel2
            // 
            resources.ApplyResources(this.tabbedPanel2, "tabbedPanel2");
            this.tabbedPanel2.Name = "tabbedPanel2";
            // 
            // tabbedPanel5
            // 
            resources.ApplyResources(this.tabbedPanel5, "tabbedPanel5");
            this.tabbedPanel5.Name = "tabbedPanel5";
            // 
            // tabbedPanel7
            // 
            resources.ApplyResources(this.tabbedPanel7, "tabbedPanel7");
            this.tabbedPanel7.Name = "tabbedPanel7";
            // 
            // toolbarEditControl
            // 
            this.toolbarEditControl.CanBeClosed = false;
            this.toolbarEditControl.ForceIgnoreRowHeight = false;
            this.toolbarEditControl.HasCustomizeButton = false;
            this.toolbarEditControl.ID = 23;
            this.toolbarEditControl.IgnoreRowHeight = true;
            this.toolbarEditControl.InternalOffset = 282;
            this.toolbarEditControl.ItemCollection.Add(this.toolbarButton11);
            this.toolbarEditControl.ItemCollection.Add(this.toolbarButton12);
            this.toolbarEditControl.ItemCollection.Add(this.toolbarButton13);
            this.toolbarEditControl.LayoutInfo = new BCGSoft.Design.Shared.CommandBarInfo(false, 1, BCGSoft.Shared.DockEdge.DE_TOP);
            resources.ApplyResources(this.toolbarEditControl, "toolbarEditControl");
            this.toolbarEditControl.Name = "toolbarEditControl";
            this.toolbarEditControl.NeedUpdateCommonState = true;
            this.toolbarEditControl.ObjectArea = new System.Drawing.Rectangle(0, 0, 81, 26);
            this.toolbarEditControl.ParentCommandBarManager = this.commandBarManager1;
            this.toolbarEditControl.ShowAllCommands = false;
            // 
            // toolbarButton11
            // 
            this.toolbarButton11.CmdBarManager = this.commandBarManager1;
            this.toolbarButton11.ID = 198;
            this.toolbarButton11.CommandDescription = "";
            this.toolbarButton11.CommandName = "ProjectObjectForeground";
            this.toolbarButton11.CommandText = "ProjectObjectBackground";
            this.toolbarButton11.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton11.DisabledImage")));
            this.toolbarButton11.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton11.DisabledLargeImage")));
            this.toolbarButton11.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton11.DisabledMenuImage")));
            this.toolbarButton11.Group = "Projekt";
            this.toolbarButton11.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.toolbarButton11.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton11.HiColorImage")));
            this.toolbarButton11.IgnoreLargeIconsMode = false;
            this.toolbarButton11.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.toolbarButton11.LargeImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton11.LargeImage")));
            this.toolbarButton11.LargeImageMode = false;
            this.toolbarButton11.ShowTooltipAlways = false;
            this.toolbarButton11.Text = "In den Vordergrund";
            this.toolbarButton11.ToolTipText = "Bewegt die markierten Objekte in den Vordergrund";
            this.toolbarButton11.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarButton11.Visible = true;
            this.toolbarButton11.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Normal;
            this.toolbarButton11.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnToForeground_OnExecuteCommand);
            // 
            // toolbarButton12
            // 
            this.toolbarButton12.CmdBarManager = this.commandBarManager1;
            this.toolbarButton12.ID = 351;
            this.toolbarButton12.CommandDescription = "";
            this.toolbarButton12.CommandName = "ProjectObjectBackground";
            this.toolbarButton12.CommandText = "ProjectObjectBackground";
            this.toolbarButton12.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton12.DisabledImage")));
            this.toolbarButton12.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton12.DisabledMenuImage")));
            this.toolbarButton12.Group = "Projekt";
            this.toolbarButton12.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.toolbarButton12.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton12.HiColorImage")));
            this.toolbarButton12.IgnoreLargeIconsMode = false;
            this.toolbarButton12.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.toolbarButton12.LargeImageMode = false;
            this.toolbarButton12.ShowTooltipAlways = false;
            this.toolbarButton12.Text = "In den Hintergrund";
            this.toolbarButton12.ToolTipText = "Bewegt die markierten Objekte in den Hintergrund";
            this.toolbarButton12.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarButton12.Visible = true;
            this.toolbarButton12.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Normal;
            this.toolbarButton12.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnToBackground_ExecuteCommand);
            // 
            // toolbarButton13
            // 
            this.toolbarButton13.CmdBarManager = this.commandBarManager1;
            this.toolbarButton13.ID = 184;
            this.toolbarButton13.CommandDescription = "";
            this.toolbarButton13.CommandName = "EditDelete";
            this.toolbarButton13.CommandText = "EditDelete";
            this.toolbarButton13.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton13.DisabledImage")));
            this.toolbarButton13.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton13.DisabledMenuImage")));
            this.toolbarButton13.Group = "Bearbeiten";
            this.toolbarButton13.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.toolbarButton13.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton13.HiColorImage")));
            this.toolbarButton13.IgnoreLargeIconsMode = false;
            this.toolbarButton13.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.toolbarButton13.LargeImageMode = false;
            this.toolbarButton13.ShowTooltipAlways = false;
            this.toolbarButton13.Text = "Entfernen";
            this.toolbarButton13.ToolTipText = "Löscht alle markierten Objekte";
            this.toolbarButton13.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarButton13.Visible = true;
            this.toolbarButton13.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Normal;
            this.toolbarButton13.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnDelete_ExecuteCommand);
            // 
            // saveFileDialogProject
            // 
            resources.ApplyResources(this.saveFileDialogProject, "saveFileDialogProject");
            // 
            // deviceIcons
            // 
            this.deviceIcons.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("deviceIcons.ImageStream"));
            this.deviceIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.deviceIcons.Images.SetKeyName(0, "");
            this.deviceIcons.Images.SetKeyName(1, "icon_ixvara_pc.ico");
            this.deviceIcons.Images.SetKeyName(2, "");
            this.deviceIcons.Images.SetKeyName(3, "");
            this.deviceIcons.Images.SetKeyName(4, "");
            this.deviceIcons.Images.SetKeyName(5, "");
            this.deviceIcons.Images.SetKeyName(6, "");
            this.deviceIcons.Images.SetKeyName(7, "");
            this.deviceIcons.Images.SetKeyName(8, "");
            this.deviceIcons.Images.SetKeyName(9, "");
            this.deviceIcons.Images.SetKeyName(10, "");
            this.deviceIcons.Images.SetKeyName(11, "");
            this.deviceIcons.Images.SetKeyName(12, "");
            this.deviceIcons.Images.SetKeyName(13, "");
            this.deviceIcons.Images.SetKeyName(14, "");
            this.deviceIcons.Images.SetKeyName(15, "");
            this.deviceIcons.Images.SetKeyName(16, "");
            this.deviceIcons.Images.SetKeyName(17, "");
            this.deviceIcons.Images.SetKeyName(18, "");
            this.deviceIcons.Images.SetKeyName(19, "");
            this.deviceIcons.Images.SetKeyName(20, "Mail");
            this.deviceIcons.Images.SetKeyName(21, "iTach");
            this.deviceIcons.Images.SetKeyName(22, "iTachRelay");
            this.deviceIcons.Images.SetKeyName(23, "iTachIR");
            // 
            // contextMenuManager1.PopupMenuItems
            // 
            this.contextMenuManager1.PopupMenuItems.Add(this.contextMenuElements);
            this.contextMenuManager1.PopupMenuItems.Add(this.contextMenuCommands);
            // 
            // contextMenuElements
            // 
            this.contextMenuElements.CmdBarManager = this.commandBarManager1;
            this.contextMenuElements.ID = -1;
            this.contextMenuElements.CommandBarManager = this.commandBarManager1;
            this.contextMenuElements.CommandDescription = "";
            this.contextMenuElements.CommandName = "PopupMenuElements";
            this.contextMenuElements.CommandText = "PopupMenuElements";
            this.contextMenuElements.FixedPopupMenuTop = -1;
            this.contextMenuElements.GroupIndexInCategoryList = -1;
            this.contextMenuElements.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.contextMenuElements.IgnoreLargeIconsMode = false;
            this.contextMenuElements.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.contextMenuElements.KeyTip = "";
            this.contextMenuElements.LargeImageMode = false;
            this.contextMenuElements.MaxItemListDisplayedItems = 0;
            this.contextMenuElements.MaxItemListItems = 0;
            this.contextMenuElements.MenuAlwaysBelow = false;
            this.contextMenuElements.NumberItemList = false;
            this.contextMenuElements.PopupMenuButtons.Add(this.itemDeviceNew);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemDeviceRemove);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemDeviceSeperator);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemDeviceCommandToObject);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemDeviceProperties);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemVariableNew);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemVariableRemove);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemVariableSeperator);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemVariableProperties);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemTimerNew);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemTimerRemove);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemTimerSeperator);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemTimerProperties);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemMacroNew);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemMacroRemove);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemMacroSeperator);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemMacroProperties);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemOnLoadNew);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemOnLoadRemove);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemOnLoadSeperator);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemOnLoadProperties);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemScheduledNew);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemScheduledRemove);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemScheduledSeperator);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemScheduledProperties);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemHardwareNew);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemHardwareRemove);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemHardwareSeperator);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemHardwareProperties);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemAudioNew);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemAudioRemove);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemAudioSeperator);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemAudioProperties);
            this.contextMenuElements.PopupMenuButtons.Add(this.itemShowUsage);
            this.contextMenuElements.ShowTooltipAlways = false;
            this.contextMenuElements.Text = "PopupMenuElements";
            this.contextMenuElements.TransparentColor = System.Drawing.Color.Empty;
            this.contextMenuElements.Visible = true;
            this.contextMenuElements.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Toolbar;
            // 
            // itemDeviceNew
            // 
            this.itemDeviceNew.CmdBarManager = this.commandBarManager1;
            this.itemDeviceNew.ID = 201;
            this.itemDeviceNew.CanExecuteDefaultCommand = true;
            this.itemDeviceNew.CommandDescription = "";
            this.itemDeviceNew.CommandName = "AddDevices";
            this.itemDeviceNew.CommandText = "Add Devices";
            this.itemDeviceNew.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceNew.DisabledImage")));
            this.itemDeviceNew.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceNew.DisabledLargeImage")));
            this.itemDeviceNew.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceNew.DisabledMenuImage")));
            this.itemDeviceNew.FixedPopupMenuTop = -1;
            this.itemDeviceNew.Group = "Projekt";
            this.itemDeviceNew.GroupIndexInCategoryList = -1;
            this.itemDeviceNew.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.itemDeviceNew.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceNew.HiColorImage")));
            this.itemDeviceNew.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.itemDeviceNew.LargeImageMode = false;
            this.itemDeviceNew.MenuAlwaysBelow = false;
            this.itemDeviceNew.ShowTooltipAlways = false;
            this.itemDeviceNew.Text = "Neues Gerät ...";
            this.itemDeviceNew.TransparentColor = System.Drawing.Color.Magenta;
            this.itemDeviceNew.Visible = true;
            this.itemDeviceNew.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.MenuItem;
            this.itemDeviceNew.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddDevice_ExecuteCommand);
            // 
            // itemDeviceRemove
            // 
            this.itemDeviceRemove.CmdBarManager = this.commandBarManager1;
            this.itemDeviceRemove.ID = 461;
            this.itemDeviceRemove.CanExecuteDefaultCommand = true;
            this.itemDeviceRemove.CommandDescription = "";
            this.itemDeviceRemove.CommandName = "RemoveDevice";
            this.itemDeviceRemove.CommandText = "bcgBtn461";
            this.itemDeviceRemove.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceRemove.DisabledImage")));
            this.itemDeviceRemove.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceRemove.DisabledLargeImage")));
            this.itemDeviceRemove.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceRemove.DisabledMenuImage")));
            this.itemDeviceRemove.FixedPopupMenuTop = -1;
            this.itemDeviceRemove.GroupIndexInCategoryList = -1;
            this.itemDeviceRemove.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.itemDeviceRemove.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceRemove.HiColorImage")));
            this.itemDeviceRemove.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.itemDeviceRemove.LargeImageMode = false;
            this.itemDeviceRemove.MenuAlwaysBelow = false;
            this.itemDeviceRemove.ShowTooltipAlways = false;
            this.itemDeviceRemove.Text = "Gerät entfernen";
            this.itemDeviceRemove.TransparentColor = System.Drawing.Color.Magenta;
            this.itemDeviceRemove.Visible = true;
            this.itemDeviceRemove.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.MenuItem;
            this.itemDeviceRemove.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.RemoveDevice_OnExecuteCommand);
            // 
            // itemDeviceSeperator
            // 
            this.itemDeviceSeperator.CmdBarManager = this.commandBarManager1;
            this.itemDeviceSeperator.ID = 464;
            this.itemDeviceSeperator.CommandDescription = "";
            this.itemDeviceSeperator.CommandName = "bcgBtn464";
            this.itemDeviceSeperator.CommandText = "bcgBtn464";
            this.itemDeviceSeperator.FixedPopupMenuTop = -1;
            this.itemDeviceSeperator.GroupIndexInCategoryList = -1;
            this.itemDeviceSeperator.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.itemDeviceSeperator.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.itemDeviceSeperator.IsSeparator = true;
            this.itemDeviceSeperator.LargeImageMode = true;
            this.itemDeviceSeperator.MenuAlwaysBelow = false;
            this.itemDeviceSeperator.ShowTooltipAlways = false;
            this.itemDeviceSeperator.Text = "bcgBtn464";
            this.itemDeviceSeperator.TransparentColor = System.Drawing.Color.Magenta;
            this.itemDeviceSeperator.Visible = true;
            this.itemDeviceSeperator.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.MenuItem;
            // 
            // itemDeviceCommandToObject
            // 
            this.itemDeviceCommandToObject.CmdBarManager = this.commandBarManager1;
            this.itemDeviceCommandToObject.ID = 475;
            this.itemDeviceCommandToObject.CanExecuteDefaultCommand = true;
            this.itemDeviceCommandToObject.CommandDescription = "";
            this.itemDeviceCommandToObject.CommandName = "AddCommand";
            this.itemDeviceCommandToObject.CommandText = "DeviceCommandToObject";
            this.itemDeviceCommandToObject.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceCommandToObject.DisabledImage")));
            this.itemDeviceCommandToObject.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceCommandToObject.DisabledLargeImage")));
            this.itemDeviceCommandToObject.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceCommandToObject.DisabledMenuImage")));
            this.itemDeviceCommandToObject.FixedPopupMenuTop = -1;
            this.itemDeviceCommandToObject.GroupIndexInCategoryList = -1;
            this.itemDeviceCommandToObject.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.itemDeviceCommandToObject.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceCommandToObject.HiColorImage")));
            this.itemDeviceCommandToObject.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.itemDeviceCommandToObject.LargeImageMode = false;
            this.itemDeviceCommandToObject.MenuAlwaysBelow = false;
            this.itemDeviceCommandToObject.ShowTooltipAlways = false;
            this.itemDeviceCommandToObject.Text = "Befehl zu Objekt hinzufügen ...";
            this.itemDeviceCommandToObject.TransparentColor = System.Drawing.Color.Magenta;
            this.itemDeviceCommandToObject.Visible = true;
            this.itemDeviceCommandToObject.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.MenuItem;
            this.itemDeviceCommandToObject.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.AddCommand_OnExecuteCommand);
            // 
            // itemDeviceProperties
            // 
            this.itemDeviceProperties.CmdBarManager = this.commandBarManager1;
            this.itemDeviceProperties.ID = 462;
            this.itemDeviceProperties.CanExecuteDefaultCommand = true;
            this.itemDeviceProperties.CommandDescription = "";
            this.itemDeviceProperties.CommandName = "DeviceProperties";
            this.itemDeviceProperties.CommandText = "bcgBtn462";
            this.itemDeviceProperties.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceProperties.DisabledImage")));
            this.itemDeviceProperties.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceProperties.DisabledLargeImage")));
            this.itemDeviceProperties.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceProperties.DisabledMenuImage")));
            this.itemDeviceProperties.FixedPopupMenuTop = -1;
            this.itemDeviceProperties.GroupIndexInCategoryList = -1;
            this.itemDeviceProperties.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.itemDeviceProperties.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("itemDeviceProperties.HiColorImage")));
            this.itemDeviceProperties.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.itemDeviceProperties.LargeImageMode = false;
            this.itemDeviceProperties.MenuAlwaysBelow = false;
            this.itemDeviceProperties.ShowTooltipAlways = false;
            this.itemDeviceProperties.Text = "Eigenschaften ...";
            this.itemDeviceProperties.TransparentColor = System.Drawing.Color.Magenta;
            this.itemDeviceProperties.Visible = true;
            this.itemDeviceProperties.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.MenuItem;
            this.itemDeviceProperties.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.DeviceProperties_OnExecuteCommand);
            // 
            // itemVariableNew
            // 
            this.itemVariableNew.CmdBarManager = this.commandBarManager1;
            this.itemVariableNew.ID = 221;
            this.itemVariableNew.CanExecuteDefaultCommand = true;
            this.itemVariableNew.CommandDescription = "";
            this.itemVariableNew.CommandName = "AddVariables";
            this.itemVariableNew.CommandText = "Add Variables";
            this.itemVariableNew.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("itemVariableNew.DisabledImage")));
            this.itemVariableNew.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("itemVariableNew.DisabledLargeImage")));
            this.itemVariableNew.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("itemVariableNew.DisabledMenuImage")));
            this.itemVariableNew.FixedPopupMenuTop = -1;
            this.itemVariableNew.Group = "Projekt";
            this.itemVariableNew.GroupIndexInCategoryList = -1;
            this.itemVariableNew.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.itemVariableNew.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("itemVariableNew.HiColorImage")));
            this.itemVariableNew.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.itemVariableNew.LargeImageMode = false;
            this.itemVariableNew.MenuAlwaysBelow = false;
            this.itemVariableNew.ShowTooltipAlways = false;
            this.itemVariableNew.Text = "Neue Variable ...";
            this.itemVariableNew.TransparentColor = System.Drawing.Color.Magenta;
            this.itemVariableNew.Visible = true;
            this.itemVariableNew.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.MenuItem;
            this.itemVariableNew.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddVariable_ExecuteCommand);
            // 
            // itemVariableRemove
            // 
            this.itemVariableRemove.CmdBarManager = this.commandBarManager1;
            this.itemVariableRemove.ID = 466;
            this.itemVariableRemove.CanExecuteDefaultCommand = true;
            this.itemVariableRemove.CommandDescription = "";
            this.itemVariableRemove.CommandName = "RemoveVariables";
            this.itemVariableRemove.CommandText = "bcgBtn466";
            this.itemVariableRemove.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("itemVariableRemove.DisabledImage")));
            this.itemVariableRemove.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("itemVariableRemove.DisabledLargeImage")));
            this.itemVariableRemove.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("itemVariableRemove.DisabledMenuImage")));
            this.itemVariableRemove.FixedPopupMenuTop = -1;
            this.itemVariableRemove.GroupIndexInCategoryList = -1;
            this.itemVariableRemove.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.itemVariableRemove.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("itemVariableRemove.HiColorImage")));
            this.itemVariableRemove.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.itemVariableRemove.LargeImageMode = false;
            this.itemVariableRemove.MenuAlwaysBelow = false;
            this.itemVariableRemove.ShowTooltipAlways = false;
            this.itemVariableRemove.Text = "Variable entfernen";
            this.itemVariableRemove.TransparentColor = System.Drawing.Color.Magenta;
            this.itemVariableRemove.Visible = true;
            this.itemVariableRemove.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.MenuItem;
            this.itemVariableRemove.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.RemoveVariables_OnExecuteCommand);
            // 
            // itemVariableSeperator
            // 
            this.itemVariableSeperator.CmdBarManager = this.commandBarManager1;
            this.itemVariableSeperator.ID = 467;
            this.itemVariableSeperator.CommandDescription = "";
            this.itemVariableSeperator.CommandName = "bcgBtn467";
            this.itemVariableSeperator.CommandText = "bcgBtn467";
            this.itemVariableSeperator.FixedPopupMenuTop = -1;
            this.itemVariableSeperator.GroupIndexInCategoryList = -1;
            this.itemVariableSeperator.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.itemVariableSeperator.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.itemVariableSeperator.IsSeparator = true;
            this.itemVariableSeperator.LargeImageMode = true;
            this.itemVariableSeperator.MenuAlwaysBelow = false;
            this.itemVariableSeperator.ShowTooltipAlways = false;
            this.itemVariableSeperator.Text = "bcgBtn467";
            this.itemVariableSeperator.TransparentColor = System.Drawing.Color.Magenta;
            this.itemVariableSeperator.Visible = true;
            this.itemVariableSeperator.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.MenuItem;
            // 
            // itemVariableProperties
            // 
            this.itemVariableProperties.CmdBarManager = this.commandBarManager1;
            this.itemVariableProperties.ID = 468;
            this.itemVariableProperties.CanExecuteDefaultCommand = true;
            this.itemVariableProperties.CommandDescription = "";
            this.itemVariableProperties.CommandName = "VariableProperties";
            this.itemVariableProperties.CommandText = "bcgBtn468";
            this.itemVariableProperties.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("itemVariableProperties.DisabledImage")));
            this.itemVariableProperties.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("itemVariableProperties.DisabledLargeImage")));
            this.itemVariableProperties.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("itemVariableProperties.DisabledMenuImage")));
            this.itemVariableProperties.FixedPopupMenuTop = -1;
            this.itemVariableProperties.GroupIndexInCategoryList = -1;
            this.itemVariableProperties.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.itemVariableProperties.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("itemVariableProperties.HiColorImage")));
            this.itemVariableProperties.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.itemVariableProperties.LargeImageMode = false;
            this.itemVariableProperties.MenuAlwaysBelow = false;
            this.itemVariableProperties.ShowTooltipAlways = false;
            this.itemVariableProperties.Text = "Eigenschaften ...";
            this.itemVariableProperties.TransparentColor = System.Drawing.Color.Magenta;
            this.itemVariableProperties.Visible = true;
            this.itemVariableProperties.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.MenuItem;
            this.itemVariableProperties.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.VariableProperties_OnExecuteCommand);
            // 
            // itemTimerNew
            // 
            this.itemTimerNew.CmdBarManager = this.commandBarManager1;
            this.itemTimerNew.ID = 390;
            this.itemTimerNew.CanExecuteDefaultCommand = true;
            this.itemTimerNew.CommandDescription = "";
            this.itemTimerNew.CommandName = "AddTimers";
            this.itemTimerNew.CommandText = "Add Timers";
            this.itemTimerNew.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("itemTimerNew.DisabledImage")));
            this.itemTimerNew.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("itemTimerNew.DisabledLargeImage")));
            this.itemTimerNew.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("itemTimerNew.DisabledMenuImage")));
            this.itemTimerNew.FixedPopupMenuTop = -1;
            this.itemTimerNew.Group = "Projekt";
            this.itemTimerNew.GroupIndexInCategoryList = -1;
            this.itemTimerNew.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.itemTimerNew.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("itemTimerNew.HiColorImage")));
            this.itemTimerNew.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.itemTimerNew.LargeImageMode = false;
            this.itemTimerNew.MenuAlwaysBelow = false;
            this.itemTimerNew.ShowTooltipAlways = false;
            this.itemTimerNew.Text = "Neuer Zeitgeber ...";
            this.itemTimerNew.TransparentColor = System.Drawing.Color.Magenta;
            this.itemTimerNew.Visible = true;
            this.itemTimerNew.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.MenuItem;
            this.itemTimerNew.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddTimer_ExecuteCommand);
            // 
            // itemTimerRemove
            // 
            this.itemTimerRemove.CmdBarManager = this.commandBarManager1;
            this.itemTimerRemove.ID = 479;
            this.itemTimerRemove.CanExecuteDefaultCommand = true;
            this.itemTimerRemove.CommandDescription = "";
            this.itemTimerRemove.CommandName = "TimerRemove";
            this.itemTimerRemove.CommandText = "Zeitgeberentfernen";
            this.itemTimerRemove.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("itemTimerRemove.DisabledImage")));
            this.itemTimerRemove.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("itemTimerRemove.DisabledLargeImage")));
            this.itemTimerRemove.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("itemTimerRemove.DisabledMenuImage")));
            this.itemTimerRemove.FixedPopupMenuTop = -1;
            this.itemTimerRemove.GroupIndexInCategoryList = -1;
            this.itemTimerRemove.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.itemTimerRemove.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("itemTimerRemove.HiColorImage")));
            this.itemTimerRemove.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.itemTimerRemove.LargeImageMode = false;
            this.itemTimerRemove.MenuAlwaysBelow = false;
            this.itemTimerRemove.ShowTooltipAlways = false;
            this.itemTimerRemove.Text = "Zeitgeber entfernen";
            this.itemTimerRemove.TransparentColor = System.Drawing.Color.Magenta;
            this.itemTimerRemove.Visible = true;
            this.itemTimerRemove.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.MenuItem;
            this.itemTimerRemove.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.TimerRemove_OnExecuteCommand);
            // 
            // itemTimerSeperator
            // 
            this.itemTimerSeperator.CmdBarManager = this.commandBarManager1;
            this.itemTimerSeperator.ID = 477;
            this.itemTimerSeperator.CommandDescription = "";
            this.itemTimerSeperator.CommandName = "bcgBtn477";
            this.itemTimerSeperator.CommandText = "bcgBtn477";
            this.itemTimerSeperator.FixedPopupMenuTop = -1;
            this.itemTimerSeperator.GroupIndexInCategoryList = -1;
            this.itemTimerSeperator.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.NoHDPI;
            this.itemTimerSeperator.InternalImageID = BCGSoft.Shared.IMAGES_IDS.IMAGES_IDS_NONE;
            this.itemTimerSeperator.IsSeparator = true;
        }
	}
}
