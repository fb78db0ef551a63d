using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace SCDesigner.App.TCForms {
	public partial class Main2005 : Form {
        /// <summary>
        /// Bitmaps load by "field.Property" resource keys, so renaming a button needs matching
        /// keys; PopupMenuButtons are added in menu order.
        /// </summary>
        private void InitializeComponentPart4(){
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCDesigner.App.TCForms.Main2005));
            this.menuBtnAddVariable.CommandText = "Add Variables";
            this.menuBtnAddVariable.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddVariable.DisabledImage")));
            this.menuBtnAddVariable.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddVariable.DisabledLargeImage")));
            this.menuBtnAddVariable.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddVariable.DisabledMenuImage")));
            this.menuBtnAddVariable.FixedPopupMenuTop = -1;
            this.menuBtnAddVariable.Group = "Projekt";
            this.menuBtnAddVariable.GroupIndexInCategoryList = -1;
            this.menuBtnAddVariable.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnAddVariable.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddVariable.HiColorImage")));
            this.menuBtnAddVariable.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnAddVariable.LargeImageMode = false;
            this.menuBtnAddVariable.MenuAlwaysBelow = false;
            this.menuBtnAddVariable.ShowTooltipAlways = false;
            this.menuBtnAddVariable.Text = "Neue Variable ...";
            this.menuBtnAddVariable.ToolTipText = "Fügt eine neue Variable zum Projekt hinzu";
            this.menuBtnAddVariable.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnAddVariable.Visible = true;
            this.menuBtnAddVariable.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnAddVariable.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddVariable_ExecuteCommand);
            // 
            // menuBtnAddTimer
            // 
            this.menuBtnAddTimer.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnAddTimer)).ID = 390;
            this.menuBtnAddTimer.CanExecuteDefaultCommand = true;
            this.menuBtnAddTimer.CommandDescription = "";
            this.menuBtnAddTimer.CommandName = "AddTimers";
            this.menuBtnAddTimer.CommandText = "Add Timers";
            this.menuBtnAddTimer.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddTimer.DisabledImage")));
            this.menuBtnAddTimer.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddTimer.DisabledLargeImage")));
            this.menuBtnAddTimer.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddTimer.DisabledMenuImage")));
            this.menuBtnAddTimer.FixedPopupMenuTop = -1;
            this.menuBtnAddTimer.Group = "Projekt";
            this.menuBtnAddTimer.GroupIndexInCategoryList = -1;
            this.menuBtnAddTimer.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnAddTimer.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddTimer.HiColorImage")));
            this.menuBtnAddTimer.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnAddTimer.LargeImageMode = false;
            this.menuBtnAddTimer.MenuAlwaysBelow = false;
            this.menuBtnAddTimer.ShowTooltipAlways = false;
            this.menuBtnAddTimer.Text = "Neuer Zeitgeber ...";
            this.menuBtnAddTimer.ToolTipText = "Fügt einen neuen Zeitgeber zum Projekt hinzu";
            this.menuBtnAddTimer.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnAddTimer.Visible = true;
            this.menuBtnAddTimer.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnAddTimer.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddTimer_ExecuteCommand);
            // 
            // menuBtnAddMacro
            // 
            this.menuBtnAddMacro.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnAddMacro)).ID = 167;
            this.menuBtnAddMacro.CanExecuteDefaultCommand = true;
            this.menuBtnAddMacro.CommandDescription = "";
            this.menuBtnAddMacro.CommandName = "AddMacros";
            this.menuBtnAddMacro.CommandText = "Add Macros";
            this.menuBtnAddMacro.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddMacro.DisabledImage")));
            this.menuBtnAddMacro.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddMacro.DisabledLargeImage")));
            this.menuBtnAddMacro.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddMacro.DisabledMenuImage")));
            this.menuBtnAddMacro.FixedPopupMenuTop = -1;
            this.menuBtnAddMacro.Group = "Projekt";
            this.menuBtnAddMacro.GroupIndexInCategoryList = -1;
            this.menuBtnAddMacro.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnAddMacro.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddMacro.HiColorImage")));
            this.menuBtnAddMacro.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnAddMacro.LargeImageMode = false;
            this.menuBtnAddMacro.MenuAlwaysBelow = false;
            this.menuBtnAddMacro.ShowTooltipAlways = false;
            this.menuBtnAddMacro.Text = "Neues Makro ...";
            this.menuBtnAddMacro.ToolTipText = "Fügt ein neues Makro zum Projekt hinzu";
            this.menuBtnAddMacro.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnAddMacro.Visible = true;
            this.menuBtnAddMacro.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnAddMacro.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddMacro_ExecuteCommand);
            // 
            // menuBtnAddOnLoadCmd
            // 
            this.menuBtnAddOnLoadCmd.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnAddOnLoadCmd)).ID = 529;
            this.menuBtnAddOnLoadCmd.CanExecuteDefaultCommand = true;
            this.menuBtnAddOnLoadCmd.CommandDescription = "";
            this.menuBtnAddOnLoadCmd.CommandName = "AddOnLoadCommand";
            this.menuBtnAddOnLoadCmd.CommandText = "Add OnLoad Command";
            this.menuBtnAddOnLoadCmd.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddOnLoadCmd.DisabledImage")));
            this.menuBtnAddOnLoadCmd.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddOnLoadCmd.DisabledLargeImage")));
            this.menuBtnAddOnLoadCmd.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddOnLoadCmd.DisabledMenuImage")));
            this.menuBtnAddOnLoadCmd.FixedPopupMenuTop = -1;
            this.menuBtnAddOnLoadCmd.Group = "Project";
            this.menuBtnAddOnLoadCmd.GroupIndexInCategoryList = -1;
            this.menuBtnAddOnLoadCmd.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnAddOnLoadCmd.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddOnLoadCmd.HiColorImage")));
            this.menuBtnAddOnLoadCmd.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnAddOnLoadCmd.LargeImageMode = false;
            this.menuBtnAddOnLoadCmd.MenuAlwaysBelow = false;
            this.menuBtnAddOnLoadCmd.ShowTooltipAlways = false;
            this.menuBtnAddOnLoadCmd.Text = "Neuer Startbefehl ...";
            this.menuBtnAddOnLoadCmd.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnAddOnLoadCmd.Visible = true;
            this.menuBtnAddOnLoadCmd.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnAddOnLoadCmd.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddOnLoadCmd_ExecuteCommand);
            // 
            // menuBtnAddScheduledOp
            // 
            this.menuBtnAddScheduledOp.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnAddScheduledOp)).ID = 530;
            this.menuBtnAddScheduledOp.CanExecuteDefaultCommand = true;
            this.menuBtnAddScheduledOp.CommandDescription = "";
            this.menuBtnAddScheduledOp.CommandName = "AddScheduledOperation";
            this.menuBtnAddScheduledOp.CommandText = "Neues geplantes Ereignis ...";
            this.menuBtnAddScheduledOp.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddScheduledOp.DisabledImage")));
            this.menuBtnAddScheduledOp.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddScheduledOp.DisabledLargeImage")));
            this.menuBtnAddScheduledOp.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddScheduledOp.DisabledMenuImage")));
            this.menuBtnAddScheduledOp.FixedPopupMenuTop = -1;
            this.menuBtnAddScheduledOp.Group = "Projekt";
            this.menuBtnAddScheduledOp.GroupIndexInCategoryList = -1;
            this.menuBtnAddScheduledOp.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnAddScheduledOp.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddScheduledOp.HiColorImage")));
            this.menuBtnAddScheduledOp.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnAddScheduledOp.LargeImageMode = false;
            this.menuBtnAddScheduledOp.MenuAlwaysBelow = false;
            this.menuBtnAddScheduledOp.ShowTooltipAlways = false;
            this.menuBtnAddScheduledOp.Text = "Neues geplantes Ereignis ...";
            this.menuBtnAddScheduledOp.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnAddScheduledOp.Visible = true;
            this.menuBtnAddScheduledOp.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnAddScheduledOp.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddScheduledOp_ExecuteCommand);
            // 
            // menuBtnAddHardwareCmd
            // 
            this.menuBtnAddHardwareCmd.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnAddHardwareCmd)).ID = 527;
            this.menuBtnAddHardwareCmd.CanExecuteDefaultCommand = true;
            this.menuBtnAddHardwareCmd.CommandDescription = "";
            this.menuBtnAddHardwareCmd.CommandName = "AddHardwareCommand";
            this.menuBtnAddHardwareCmd.CommandText = "bcgBtn527";
            this.menuBtnAddHardwareCmd.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddHardwareCmd.DisabledImage")));
            this.menuBtnAddHardwareCmd.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddHardwareCmd.DisabledLargeImage")));
            this.menuBtnAddHardwareCmd.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddHardwareCmd.DisabledMenuImage")));
            this.menuBtnAddHardwareCmd.FixedPopupMenuTop = -1;
            this.menuBtnAddHardwareCmd.Group = "Projekt";
            this.menuBtnAddHardwareCmd.GroupIndexInCategoryList = -1;
            this.menuBtnAddHardwareCmd.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnAddHardwareCmd.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddHardwareCmd.HiColorImage")));
            this.menuBtnAddHardwareCmd.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnAddHardwareCmd.LargeImageMode = false;
            this.menuBtnAddHardwareCmd.MenuAlwaysBelow = false;
            this.menuBtnAddHardwareCmd.ShowTooltipAlways = false;
            this.menuBtnAddHardwareCmd.Text = "Neuer Hardware-Befehl ...";
            this.menuBtnAddHardwareCmd.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnAddHardwareCmd.Visible = true;
            this.menuBtnAddHardwareCmd.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnAddHardwareCmd.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddHardwareCmd_ExecuteCommand);
            // 
            // menuBtnAddAudio
            // 
            this.menuBtnAddAudio.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnAddAudio)).ID = 531;
            this.menuBtnAddAudio.CanExecuteDefaultCommand = true;
            this.menuBtnAddAudio.CommandDescription = "";
            this.menuBtnAddAudio.CommandName = "AddAudioFile";
            this.menuBtnAddAudio.CommandText = "Neue Audio-Datei ...";
            this.menuBtnAddAudio.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddAudio.DisabledImage")));
            this.menuBtnAddAudio.DisabledLargeImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddAudio.DisabledLargeImage")));
            this.menuBtnAddAudio.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddAudio.DisabledMenuImage")));
            this.menuBtnAddAudio.FixedPopupMenuTop = -1;
            this.menuBtnAddAudio.Group = "Projekt";
            this.menuBtnAddAudio.GroupIndexInCategoryList = -1;
            this.menuBtnAddAudio.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnAddAudio.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnAddAudio.HiColorImage")));
            this.menuBtnAddAudio.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnAddAudio.LargeImageMode = false;
            this.menuBtnAddAudio.MenuAlwaysBelow = false;
            this.menuBtnAddAudio.ShowTooltipAlways = false;
            this.menuBtnAddAudio.Text = "Neue Audio-Datei ...";
            this.menuBtnAddAudio.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnAddAudio.Visible = true;
            this.menuBtnAddAudio.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnAddAudio.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAddAudio_ExecuteCommand);
            // 
            // menuExtras
            // 
            this.menuExtras.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuExtras)).ID = 132;
            this.menuExtras.CommandDescription = "";
            this.menuExtras.CommandName = "Extras";
            this.menuExtras.CommandText = "Extras";
            this.menuExtras.FixedPopupMenuTop = -1;
            this.menuExtras.Group = "Extras";
            this.menuExtras.GroupIndexInCategoryList = -1;
            this.menuExtras.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuExtras.IgnoreLargeIconsMode = false;
            this.menuExtras.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuExtras.LargeImageMode = false;
            this.menuExtras.MenuAlwaysBelow = false;
            this.menuExtras.PopupMenuButtons.Add(this.menuBtnOptions);
            this.menuExtras.PopupMenuButtons.Add(this.toolbarBtnSwitchToIPhoneView);
            this.menuExtras.PopupMenuButtons.Add(this.extrasSeperator1);
            this.menuExtras.PopupMenuButtons.Add(this.menuBtnDeviceConnectionManager);
            this.menuExtras.PopupMenuButtons.Add(this.menuBtnSendToDevice);
            this.menuExtras.PopupMenuButtons.Add(this.menuBtnStartOnDevice);
            this.menuExtras.PopupMenuButtons.Add(this.menuBtnStopOnDevice);
            this.menuExtras.PopupMenuButtons.Add(this.extrasSeperator2);
            this.menuExtras.PopupMenuButtons.Add(this.menuBtnPrintIndices);
            this.menuExtras.PopupMenuButtons.Add(this.menuBtnPrintNetworkConfig);
            this.menuExtras.PopupMenuButtons.Add(this.extrasSeperator3);
            this.menuExtras.PopupMenuButtons.Add(this.menuBtnDrivers);
            this.menuExtras.PopupMenuButtons.Add(this.extrasSeperator4);
            this.menuExtras.PopupMenuButtons.Add(this.menuBtnPrograms);
            this.menuExtras.ShowTooltipAlways = false;
            this.menuExtras.Text = "Extras";
            this.menuExtras.TransparentColor = System.Drawing.Color.Magenta;
            this.menuExtras.Visible = true;
            this.menuExtras.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            // 
            // menuBtnOptions
            // 
            this.menuBtnOptions.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnOptions)).ID = 205;
            this.menuBtnOptions.CommandDescription = "";
            this.menuBtnOptions.CommandName = "Options";
            this.menuBtnOptions.CommandText = "Options";
            this.menuBtnOptions.FixedPopupMenuTop = -1;
            this.menuBtnOptions.Group = "Extras";
            this.menuBtnOptions.GroupIndexInCategoryList = -1;
            this.menuBtnOptions.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnOptions.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnOptions.LargeImageMode = false;
            this.menuBtnOptions.MenuAlwaysBelow = false;
            this.menuBtnOptions.ShowTooltipAlways = false;
            this.menuBtnOptions.Text = "Optionen ...";
            this.menuBtnOptions.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnOptions.Visible = true;
            this.menuBtnOptions.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnOptions.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnOptions_ExecuteCommand);
            // 
            // toolbarBtnSwitchToIPhoneView
            // 
            this.toolbarBtnSwitchToIPhoneView.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.toolbarBtnSwitchToIPhoneView)).ID = 524;
            this.toolbarBtnSwitchToIPhoneView.CanExecuteDefaultCommand = true;
            this.toolbarBtnSwitchToIPhoneView.CommandDescription = "";
            this.toolbarBtnSwitchToIPhoneView.CommandName = "SwitchToIPhoneView";
            this.toolbarBtnSwitchToIPhoneView.CommandText = "bcgBtn524";
            this.toolbarBtnSwitchToIPhoneView.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnSwitchToIPhoneView.DisabledImage")));
            this.toolbarBtnSwitchToIPhoneView.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnSwitchToIPhoneView.DisabledMenuImage")));
            this.toolbarBtnSwitchToIPhoneView.Enabled = false;
            this.toolbarBtnSwitchToIPhoneView.FixedPopupMenuTop = -1;
            this.toolbarBtnSwitchToIPhoneView.Group = "Extras";
            this.toolbarBtnSwitchToIPhoneView.GroupIndexInCategoryList = -1;
            this.toolbarBtnSwitchToIPhoneView.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.toolbarBtnSwitchToIPhoneView.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarBtnSwitchToIPhoneView.HiColorImage")));
            this.toolbarBtnSwitchToIPhoneView.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.toolbarBtnSwitchToIPhoneView.LargeImageMode = false;
            this.toolbarBtnSwitchToIPhoneView.MenuAlwaysBelow = false;
            this.toolbarBtnSwitchToIPhoneView.ShowTooltipAlways = false;
            this.toolbarBtnSwitchToIPhoneView.Text = "IPhone-Projektansicht";
            this.toolbarBtnSwitchToIPhoneView.TransparentColor = System.Drawing.Color.Magenta;
            this.toolbarBtnSwitchToIPhoneView.Visible = false;
            this.toolbarBtnSwitchToIPhoneView.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.toolbarBtnSwitchToIPhoneView.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarBtnSwitchToIPhoneView_ExecuteCommand);
            // 
            // extrasSeperator1
            // 
            this.extrasSeperator1.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.extrasSeperator1)).ID = 134;
            this.extrasSeperator1.CommandDescription = "";
            this.extrasSeperator1.CommandName = "bcgBtn134";
            this.extrasSeperator1.CommandText = "bcgBtn134";
            this.extrasSeperator1.FixedPopupMenuTop = -1;
            this.extrasSeperator1.Group = "Extras";
            this.extrasSeperator1.GroupIndexInCategoryList = -1;
            this.extrasSeperator1.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.extrasSeperator1.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.extrasSeperator1.IsSeparator = true;
            this.extrasSeperator1.LargeImageMode = true;
            this.extrasSeperator1.MenuAlwaysBelow = false;
            this.extrasSeperator1.ShowTooltipAlways = false;
            this.extrasSeperator1.Text = "bcgBtn134";
            this.extrasSeperator1.TransparentColor = System.Drawing.Color.Magenta;
            this.extrasSeperator1.Visible = true;
            this.extrasSeperator1.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            // 
            // menuBtnDeviceConnectionManager
            // 
            this.menuBtnDeviceConnectionManager.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnDeviceConnectionManager)).ID = 518;
            this.menuBtnDeviceConnectionManager.CanExecuteDefaultCommand = true;
            this.menuBtnDeviceConnectionManager.CommandDescription = "";
            this.menuBtnDeviceConnectionManager.CommandName = "DeviceConnectionManager";
            this.menuBtnDeviceConnectionManager.CommandText = "bcgBtn518";
            this.menuBtnDeviceConnectionManager.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnDeviceConnectionManager.DisabledImage")));
            this.menuBtnDeviceConnectionManager.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnDeviceConnectionManager.DisabledMenuImage")));
            this.menuBtnDeviceConnectionManager.FixedPopupMenuTop = -1;
            this.menuBtnDeviceConnectionManager.Group = "Extras";
            this.menuBtnDeviceConnectionManager.GroupIndexInCategoryList = -1;
            this.menuBtnDeviceConnectionManager.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnDeviceConnectionManager.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnDeviceConnectionManager.HiColorImage")));
            this.menuBtnDeviceConnectionManager.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnDeviceConnectionManager.LargeImageMode = false;
            this.menuBtnDeviceConnectionManager.MenuAlwaysBelow = false;
            this.menuBtnDeviceConnectionManager.ShowTooltipAlways = false;
            this.menuBtnDeviceConnectionManager.Text = "Ixvara-Gerätemanager ...";
            this.menuBtnDeviceConnectionManager.ToolTipText = "Öffnet den Ixvara-Gerätemanager zur Verwaltung von Ixvara-Geräten";
            this.menuBtnDeviceConnectionManager.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnDeviceConnectionManager.Visible = true;
            this.menuBtnDeviceConnectionManager.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnDeviceConnectionManager.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnDeviceConnectionManager_OnExecuteCommand);
            this.menuBtnDeviceConnectionManager.AddShortcut(System.Windows.Forms.Shortcut.F10);
            // 
            // menuBtnSendToDevice
            // 
            this.menuBtnSendToDevice.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnSendToDevice)).ID = 206;
            this.menuBtnSendToDevice.CanExecuteDefaultCommand = true;
            this.menuBtnSendToDevice.CommandDescription = "";
            this.menuBtnSendToDevice.CommandName = "SendToDevice";
            this.menuBtnSendToDevice.CommandText = "SendToDevice";
            this.menuBtnSendToDevice.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnSendToDevice.DisabledImage")));
            this.menuBtnSendToDevice.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnSendToDevice.DisabledMenuImage")));
            this.menuBtnSendToDevice.Enabled = false;
            this.menuBtnSendToDevice.FixedPopupMenuTop = -1;
            this.menuBtnSendToDevice.Group = "Extras";
            this.menuBtnSendToDevice.GroupIndexInCategoryList = -1;
            this.menuBtnSendToDevice.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnSendToDevice.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnSendToDevice.HiColorImage")));
            this.menuBtnSendToDevice.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnSendToDevice.LargeImageMode = false;
            this.menuBtnSendToDevice.MenuAlwaysBelow = false;
            this.menuBtnSendToDevice.ShowTooltipAlways = false;
            this.menuBtnSendToDevice.Text = "Auf das Gerät übertragen";
            this.menuBtnSendToDevice.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnSendToDevice.Visible = true;
            this.menuBtnSendToDevice.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnSendToDevice.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnSendToDevice_ExecuteCommand);
            this.menuBtnSendToDevice.AddShortcut(System.Windows.Forms.Shortcut.F6);
            // 
            // menuBtnStartOnDevice
            // 
            this.menuBtnStartOnDevice.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnStartOnDevice)).ID = 207;
            this.menuBtnStartOnDevice.CanExecuteDefaultCommand = true;
            this.menuBtnStartOnDevice.CommandDescription = "";
            this.menuBtnStartOnDevice.CommandName = "StartOnDevice";
            this.menuBtnStartOnDevice.CommandText = "StartOnDevice";
            this.menuBtnStartOnDevice.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnStartOnDevice.DisabledImage")));
            this.menuBtnStartOnDevice.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnStartOnDevice.DisabledMenuImage")));
            this.menuBtnStartOnDevice.Enabled = false;
            this.menuBtnStartOnDevice.FixedPopupMenuTop = -1;
            this.menuBtnStartOnDevice.Group = "Extras";
            this.menuBtnStartOnDevice.GroupIndexInCategoryList = -1;
            this.menuBtnStartOnDevice.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnStartOnDevice.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnStartOnDevice.HiColorImage")));
            this.menuBtnStartOnDevice.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnStartOnDevice.LargeImageMode = false;
            this.menuBtnStartOnDevice.MenuAlwaysBelow = false;
            this.menuBtnStartOnDevice.ShowTooltipAlways = false;
            this.menuBtnStartOnDevice.Text = "Auf dem Gerät starten";
            this.menuBtnStartOnDevice.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnStartOnDevice.Visible = true;
            this.menuBtnStartOnDevice.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnStartOnDevice.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnStartOnDevice_ExecuteCommand);
            this.menuBtnStartOnDevice.AddShortcut(System.Windows.Forms.Shortcut.F7);
            // 
            // menuBtnStopOnDevice
            // 
            this.menuBtnStopOnDevice.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnStopOnDevice)).ID = 208;
            this.menuBtnStopOnDevice.CanExecuteDefaultCommand = true;
            this.menuBtnStopOnDevice.CommandDescription = "";
            this.menuBtnStopOnDevice.CommandName = "StopOnDevice";
            this.menuBtnStopOnDevice.CommandText = "StopOnDevice";
            this.menuBtnStopOnDevice.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnStopOnDevice.DisabledImage")));
            this.menuBtnStopOnDevice.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnStopOnDevice.DisabledMenuImage")));
            this.menuBtnStopOnDevice.Enabled = false;
            this.menuBtnStopOnDevice.FixedPopupMenuTop = -1;
            this.menuBtnStopOnDevice.Group = "Extras";
            this.menuBtnStopOnDevice.GroupIndexInCategoryList = -1;
            this.menuBtnStopOnDevice.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnStopOnDevice.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnStopOnDevice.HiColorImage")));
            this.menuBtnStopOnDevice.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnStopOnDevice.LargeImageMode = false;
            this.menuBtnStopOnDevice.MenuAlwaysBelow = false;
            this.menuBtnStopOnDevice.ShowTooltipAlways = false;
            this.menuBtnStopOnDevice.Text = "Auf dem Gerät beenden";
            this.menuBtnStopOnDevice.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnStopOnDevice.Visible = true;
            this.menuBtnStopOnDevice.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnStopOnDevice.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnStopOnDevice_ExecuteCommand);
            this.menuBtnStopOnDevice.AddShortcut(System.Windows.Forms.Shortcut.F8);
            // 
            // extrasSeperator2
            // 
            this.extrasSeperator2.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.extrasSeperator2)).ID = 138;
            this.extrasSeperator2.CommandDescription = "";
            this.extrasSeperator2.CommandName = "bcgBtn138";
            this.extrasSeperator2.CommandText = "bcgBtn138";
            this.extrasSeperator2.FixedPopupMenuTop = -1;
            this.extrasSeperator2.Group = "Extras";
            this.extrasSeperator2.GroupIndexInCategoryList = -1;
            this.extrasSeperator2.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.extrasSeperator2.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.extrasSeperator2.IsSeparator = true;
            this.extrasSeperator2.LargeImageMode = true;
            this.extrasSeperator2.MenuAlwaysBelow = false;
            this.extrasSeperator2.ShowTooltipAlways = false;
            this.extrasSeperator2.Text = "bcgBtn138";
            this.extrasSeperator2.TransparentColor = System.Drawing.Color.Magenta;
            this.extrasSeperator2.Visible = true;
            this.extrasSeperator2.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            // 
            // menuBtnPrintIndices
            // 
            this.menuBtnPrintIndices.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnPrintIndices)).ID = 209;
            this.menuBtnPrintIndices.CommandDescription = "";
            this.menuBtnPrintIndices.CommandName = "PrintRemoteIndices";
            this.menuBtnPrintIndices.CommandText = "PrintRemoteIndices";
            this.menuBtnPrintIndices.FixedPopupMenuTop = -1;
            this.menuBtnPrintIndices.Group = "Extras";
            this.menuBtnPrintIndices.GroupIndexInCategoryList = -1;
            this.menuBtnPrintIndices.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnPrintIndices.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnPrintIndices.LargeImageMode = false;
            this.menuBtnPrintIndices.MenuAlwaysBelow = false;
            this.menuBtnPrintIndices.ShowTooltipAlways = false;
            this.menuBtnPrintIndices.Text = "Liste der Remote-Indizes drucken";
            this.menuBtnPrintIndices.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnPrintIndices.Visible = true;
            this.menuBtnPrintIndices.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnPrintIndices.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnPrintIndices_ExecuteCommand);
            // 
            // menuBtnPrintNetworkConfig
            // 
            this.menuBtnPrintNetworkConfig.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnPrintNetworkConfig)).ID = 210;
            this.menuBtnPrintNetworkConfig.CommandDescription = "";
            this.menuBtnPrintNetworkConfig.CommandName = "PrintNetworkConfig";
            this.menuBtnPrintNetworkConfig.CommandText = "PrintNetworkConfig";
            this.menuBtnPrintNetworkConfig.FixedPopupMenuTop = -1;
            this.menuBtnPrintNetworkConfig.Group = "Extras";
            this.menuBtnPrintNetworkConfig.GroupIndexInCategoryList = -1;
            this.menuBtnPrintNetworkConfig.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnPrintNetworkConfig.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnPrintNetworkConfig.LargeImageMode = false;
            this.menuBtnPrintNetworkConfig.MenuAlwaysBelow = false;
            this.menuBtnPrintNetworkConfig.ShowTooltipAlways = false;
            this.menuBtnPrintNetworkConfig.Text = "Netzwerk-Konfiguration drucken";
            this.menuBtnPrintNetworkConfig.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnPrintNetworkConfig.Visible = true;
            this.menuBtnPrintNetworkConfig.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnPrintNetworkConfig.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnPrintNetworkConfig_ExecuteCommand);
            // 
            // extrasSeperator3
            // 
            this.extrasSeperator3.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.extrasSeperator3)).ID = 142;
            this.extrasSeperator3.CommandDescription = "";
            this.extrasSeperator3.CommandName = "bcgBtn142";
            this.extrasSeperator3.CommandText = "bcgBtn142";
            this.extrasSeperator3.FixedPopupMenuTop = -1;
            this.extrasSeperator3.Group = "Extras";
            this.extrasSeperator3.GroupIndexInCategoryList = -1;
            this.extrasSeperator3.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.extrasSeperator3.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.extrasSeperator3.IsSeparator = true;
            this.extrasSeperator3.LargeImageMode = true;
            this.extrasSeperator3.MenuAlwaysBelow = false;
            this.extrasSeperator3.ShowTooltipAlways = false;
            this.extrasSeperator3.Text = "bcgBtn142";
            this.extrasSeperator3.TransparentColor = System.Drawing.Color.Magenta;
            this.extrasSeperator3.Visible = true;
            this.extrasSeperator3.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            // 
            // menuBtnDrivers
            // 
            this.menuBtnDrivers.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnDrivers)).ID = 219;
            this.menuBtnDrivers.CanExecuteDefaultCommand = true;
            this.menuBtnDrivers.CommandDescription = "";
            this.menuBtnDrivers.CommandName = "DriversOverview";
            this.menuBtnDrivers.CommandText = "DriversOverview";
            this.menuBtnDrivers.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnDrivers.DisabledImage")));
            this.menuBtnDrivers.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnDrivers.DisabledMenuImage")));
            this.menuBtnDrivers.FixedPopupMenuTop = -1;
            this.menuBtnDrivers.Group = "Extras";
            this.menuBtnDrivers.GroupIndexInCategoryList = -1;
            this.menuBtnDrivers.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnDrivers.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("menuBtnDrivers.HiColorImage")));
            this.menuBtnDrivers.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnDrivers.LargeImageMode = false;
            this.menuBtnDrivers.MenuAlwaysBelow = false;
            this.menuBtnDrivers.ShowTooltipAlways = false;
            this.menuBtnDrivers.Text = "Treiberübersicht ...";
            this.menuBtnDrivers.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnDrivers.Visible = true;
            this.menuBtnDrivers.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnDrivers.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnDrivers_OnExecuteCommand);
            // 
            // extrasSeperator4
            // 
            this.extrasSeperator4.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.extrasSeperator4)).ID = 144;
            this.extrasSeperator4.CommandDescription = "";
            this.extrasSeperator4.CommandName = "bcgBtn144";
            this.extrasSeperator4.CommandText = "bcgBtn144";
            this.extrasSeperator4.FixedPopupMenuTop = -1;
            this.extrasSeperator4.Group = "Extras";
            this.extrasSeperator4.GroupIndexInCategoryList = -1;
            this.extrasSeperator4.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.extrasSeperator4.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.extrasSeperator4.IsSeparator = true;
            this.extrasSeperator4.LargeImageMode = true;
            this.extrasSeperator4.MenuAlwaysBelow = false;
            this.extrasSeperator4.ShowTooltipAlways = false;
            this.extrasSeperator4.Text = "bcgBtn144";
            this.extrasSeperator4.TransparentColor = System.Drawing.Color.Magenta;
            this.extrasSeperator4.Visible = true;
            this.extrasSeperator4.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            // 
            // menuBtnPrograms
            // 
            this.menuBtnPrograms.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnPrograms)).ID = 212;
            this.menuBtnPrograms.CommandDescription = "";
            this.menuBtnPrograms.CommandName = "Programs";
            this.menuBtnPrograms.CommandText = "Programs";
            this.menuBtnPrograms.FixedPopupMenuTop = -1;
            this.menuBtnPrograms.Group = "Extras";
            this.menuBtnPrograms.GroupIndexInCategoryList = -1;
            this.menuBtnPrograms.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnPrograms.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnPrograms.LargeImageMode = false;
            this.menuBtnPrograms.MenuAlwaysBelow = false;
            this.menuBtnPrograms.PopupMenuButtons.Add(this.menuBtnStartViewerXP);
            this.menuBtnPrograms.PopupMenuButtons.Add(this.menuBtnStartLicenseManager);
            this.menuBtnPrograms.PopupMenuButtons.Add(this.programSeperator1);
            this.menuBtnPrograms.PopupMenuButtons.Add(this.menuBtnWings);
            this.menuBtnPrograms.ShowTooltipAlways = false;
            this.menuBtnPrograms.Text = "Programme";
            this.menuBtnPrograms.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnPrograms.Visible = true;
            this.menuBtnPrograms.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            // 
            // menuBtnStartViewerXP
            // 
            this.menuBtnStartViewerXP.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnStartViewerXP)).ID = 213;
            this.menuBtnStartViewerXP.CommandDescription = "";
            this.menuBtnStartViewerXP.CommandName = "StartViewerXP";
            this.menuBtnStartViewerXP.CommandText = "StartViewerXP";
            this.menuBtnStartViewerXP.Enabled = false;
            this.menuBtnStartViewerXP.FixedPopupMenuTop = -1;
            this.menuBtnStartViewerXP.Group = "Extras";
            this.menuBtnStartViewerXP.GroupIndexInCategoryList = -1;
            this.menuBtnStartViewerXP.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnStartViewerXP.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnStartViewerXP.LargeImageMode = false;
            this.menuBtnStartViewerXP.MenuAlwaysBelow = false;
            this.menuBtnStartViewerXP.ShowTooltipAlways = false;
            this.menuBtnStartViewerXP.Text = "Ixvara PC starten";
            this.menuBtnStartViewerXP.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnStartViewerXP.Visible = true;
            this.menuBtnStartViewerXP.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            // 
            // menuBtnStartLicenseManager
            // 
            this.menuBtnStartLicenseManager.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnStartLicenseManager)).ID = 215;
            this.menuBtnStartLicenseManager.CommandDescription = "";
            this.menuBtnStartLicenseManager.CommandName = "StartLicenseManager";
            this.menuBtnStartLicenseManager.CommandText = "StartLicenseManager";
            this.menuBtnStartLicenseManager.Enabled = false;
            this.menuBtnStartLicenseManager.FixedPopupMenuTop = -1;
            this.menuBtnStartLicenseManager.Group = "Extras";
            this.menuBtnStartLicenseManager.GroupIndexInCategoryList = -1;
            this.menuBtnStartLicenseManager.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.menuBtnStartLicenseManager.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            this.menuBtnStartLicenseManager.LargeImageMode = false;
            this.menuBtnStartLicenseManager.MenuAlwaysBelow = false;
            this.menuBtnStartLicenseManager.ShowTooltipAlways = false;
            this.menuBtnStartLicenseManager.Text = "License Manager starten";
            this.menuBtnStartLicenseManager.TransparentColor = System.Drawing.Color.Magenta;
            this.menuBtnStartLicenseManager.Visible = true;
            this.menuBtnStartLicenseManager.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.Standard;
            this.menuBtnStartLicenseManager.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnStartLicenseManager_ExecuteCommand);
            // 
            // programSeperator1
            // 
            this.programSeperator1.CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.programSeperator1)).ID = 149;
            this.programSeperator1.CommandDescription = "";
            this.programSeperator1.CommandName = "bcgBtn149";
            this.programSeperator1.CommandText = "bcgBtn149";
            this.programSeperator1.FixedPopupMenuTop = -1;
            this.programSeperator1.Group = "Extras";
            this.programSeperator1.GroupIndexInCategoryList = -1;
            this.programSeperator1.HdpiImageMode = BCGSoft.ControlBars.HDPIImageMode.Default;
            this.programSeperator1.InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
        }
	}
}
