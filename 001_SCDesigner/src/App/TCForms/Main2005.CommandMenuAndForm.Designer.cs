using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using SCDesigner.App.TCForms;
using SCDesigner.App.TCControls;

namespace SCDesigner.App.TCForms
{
	public partial class Main2005 : System.Windows.Forms.Form
	{
		private void InitializeComponentPart10()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCDesigner.App.TCForms.Main2005));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandAdd).ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarBtnAddCommand_ExecuteCommand);
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.cmiCommandRemove)).ID = 271;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).CanExecuteDefaultCommand = true;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).CommandDescription = "";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).CommandName = "toolbarBtnRemoveControl";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).CommandText = "toolbarBtnRemoveControl";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("cmiCommandRemove.DisabledImage")));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("cmiCommandRemove.DisabledMenuImage")));
            this.cmiCommandRemove.FixedPopupMenuTop = -1;
            this.cmiCommandRemove.GroupIndexInCategoryList = -1;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("cmiCommandRemove.HiColorImage")));
            ((BCGSoft.Controls.Shared.CommandButton)this.cmiCommandRemove).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).LargeImageMode = false;
            this.cmiCommandRemove.MenuAlwaysBelow = false;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).ShowTooltipAlways = false;
            ((BCGSoft.Controls.Shared.CommandButton)this.cmiCommandRemove).Text = "Befehl(e) löschen";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).TransparentColor = System.Drawing.Color.Magenta;
            ((BCGSoft.Controls.Shared.CommandObject)(this.cmiCommandRemove)).Visible = true;
            ((BCGSoft.Controls.Shared.CommandButton)this.cmiCommandRemove).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.AllVisualStates;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarBtnRemoveCommand_ExecuteCommand);
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandRemove).AddShortcut(System.Windows.Forms.Shortcut.Del);
            ((BCGSoft.ControlBars.ToolbarButton)this.toolbarMenuButton3).CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.toolbarMenuButton3)).ID = 578;
            ((BCGSoft.ControlBars.ToolbarButton)this.toolbarMenuButton3).CommandDescription = "";
            ((BCGSoft.ControlBars.ToolbarButton)this.toolbarMenuButton3).CommandName = "bcgBtn578";
            ((BCGSoft.ControlBars.ToolbarButton)this.toolbarMenuButton3).CommandText = "bcgBtn578";
            this.toolbarMenuButton3.FixedPopupMenuTop = -1;
            this.toolbarMenuButton3.GroupIndexInCategoryList = -1;
            ((BCGSoft.ControlBars.ToolbarButton)this.toolbarMenuButton3).HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
            ((BCGSoft.Controls.Shared.CommandButton)this.toolbarMenuButton3).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            ((BCGSoft.Controls.Shared.CommandObject)(this.toolbarMenuButton3)).IsSeparator = true;
            ((BCGSoft.ControlBars.ToolbarButton)this.toolbarMenuButton3).LargeImageMode = true;
            this.toolbarMenuButton3.MenuAlwaysBelow = false;
            ((BCGSoft.ControlBars.ToolbarButton)this.toolbarMenuButton3).ShowTooltipAlways = false;
            ((BCGSoft.Controls.Shared.CommandButton)this.toolbarMenuButton3).Text = "bcgBtn578";
            ((BCGSoft.ControlBars.ToolbarButton)this.toolbarMenuButton3).TransparentColor = System.Drawing.Color.Magenta;
            ((BCGSoft.Controls.Shared.CommandObject)(this.toolbarMenuButton3)).Visible = true;
            ((BCGSoft.Controls.Shared.CommandButton)this.toolbarMenuButton3).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.AllVisualStates;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.cmiCommandCut)).ID = 583;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).CanExecuteDefaultCommand = true;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).CommandDescription = "";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).CommandName = "Ausschneiden";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).CommandText = "Ausschneiden";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("cmiCommandCut.DisabledImage")));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("cmiCommandCut.DisabledMenuImage")));
            this.cmiCommandCut.FixedPopupMenuTop = -1;
            this.cmiCommandCut.GroupIndexInCategoryList = -1;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("cmiCommandCut.HiColorImage")));
            ((BCGSoft.Controls.Shared.CommandButton)this.cmiCommandCut).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).LargeImageMode = false;
            this.cmiCommandCut.MenuAlwaysBelow = false;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).ShowTooltipAlways = false;
            ((BCGSoft.Controls.Shared.CommandButton)this.cmiCommandCut).Text = "Ausschneiden";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).TransparentColor = System.Drawing.Color.Magenta;
            ((BCGSoft.Controls.Shared.CommandObject)(this.cmiCommandCut)).Visible = true;
            ((BCGSoft.Controls.Shared.CommandButton)this.cmiCommandCut).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.AllVisualStates;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarButtonCutCommands_ExecuteCommand);
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCut).AddShortcut(System.Windows.Forms.Shortcut.CtrlX);
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.cmiCommandCopy)).ID = 584;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).CanExecuteDefaultCommand = true;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).CommandDescription = "";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).CommandName = "Kopieren";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).CommandText = "Kopieren";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("cmiCommandCopy.DisabledImage")));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("cmiCommandCopy.DisabledMenuImage")));
            this.cmiCommandCopy.FixedPopupMenuTop = -1;
            this.cmiCommandCopy.GroupIndexInCategoryList = -1;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("cmiCommandCopy.HiColorImage")));
            ((BCGSoft.Controls.Shared.CommandButton)this.cmiCommandCopy).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).LargeImageMode = false;
            this.cmiCommandCopy.MenuAlwaysBelow = false;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).ShowTooltipAlways = false;
            ((BCGSoft.Controls.Shared.CommandButton)this.cmiCommandCopy).Text = "Kopieren";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).TransparentColor = System.Drawing.Color.Magenta;
            ((BCGSoft.Controls.Shared.CommandObject)(this.cmiCommandCopy)).Visible = true;
            ((BCGSoft.Controls.Shared.CommandButton)this.cmiCommandCopy).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.AllVisualStates;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarButtonCopyCommands_ExecuteCommand);
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandCopy).AddShortcut(System.Windows.Forms.Shortcut.CtrlC);
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).CmdBarManager = this.commandBarManager1;
            ((BCGSoft.Controls.Shared.CommandObject)(this.cmiCommandPaste)).ID = 581;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).CanExecuteDefaultCommand = true;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).CommandDescription = "";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).CommandName = "Einfügen";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).CommandText = "Einfügen";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("cmiCommandPaste.DisabledImage")));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("cmiCommandPaste.DisabledMenuImage")));
            this.cmiCommandPaste.FixedPopupMenuTop = -1;
            this.cmiCommandPaste.GroupIndexInCategoryList = -1;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("cmiCommandPaste.HiColorImage")));
            ((BCGSoft.Controls.Shared.CommandButton)this.cmiCommandPaste).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).LargeImageMode = false;
            this.cmiCommandPaste.MenuAlwaysBelow = false;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).ShowTooltipAlways = false;
            ((BCGSoft.Controls.Shared.CommandButton)this.cmiCommandPaste).Text = "Einfügen";
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).TransparentColor = System.Drawing.Color.Magenta;
            ((BCGSoft.Controls.Shared.CommandObject)(this.cmiCommandPaste)).Visible = true;
            ((BCGSoft.Controls.Shared.CommandButton)this.cmiCommandPaste).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.AllVisualStates;
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.toolbarButtonPasteCommands_ExecuteCommand);
            ((BCGSoft.ControlBars.ToolbarButton)this.cmiCommandPaste).AddShortcut(System.Windows.Forms.Shortcut.CtrlV);
			// 
			// openFileDialogAudio
			// 
            resources.ApplyResources(this.openFileDialogAudio, "openFileDialogAudio");
			// 
			// printDialog
			// 
			this.printDialog.UseEXDialog = true;
			// 
			// saveFileDialogTemplates
			// 
			resources.ApplyResources(this.saveFileDialogTemplates, "saveFileDialogTemplates");
			// 
			// openFileDialogTemplates
			// 
			resources.ApplyResources(this.openFileDialogTemplates, "openFileDialogTemplates");
			// 
			// toolbarButton1
			// 
			this.toolbarButton1.CmdBarManager = this.commandBarManager1;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton1)).ID = 0;
			this.toolbarButton1.CommandDescription = "";
			this.toolbarButton1.CommandName = "New";
			this.toolbarButton1.CommandText = "New";
			this.toolbarButton1.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton1.DisabledImage")));
			this.toolbarButton1.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton1.DisabledMenuImage")));
			this.toolbarButton1.HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
			this.toolbarButton1.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton1.HiColorImage")));
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton1)).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
			this.toolbarButton1.LargeImageMode = false;
			this.toolbarButton1.ShowTooltipAlways = false;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton1)).Text = "New";
			this.toolbarButton1.TransparentColor = System.Drawing.Color.Magenta;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton1)).Visible = true;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton1)).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.None;
			// 
			// toolbarButton2
			// 
			this.toolbarButton2.CmdBarManager = this.commandBarManager1;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton2)).ID = 1;
			this.toolbarButton2.CommandDescription = "";
			this.toolbarButton2.CommandName = "Open";
			this.toolbarButton2.CommandText = "Open";
			this.toolbarButton2.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton2.DisabledImage")));
			this.toolbarButton2.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton2.DisabledMenuImage")));
			this.toolbarButton2.HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
			this.toolbarButton2.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton2.HiColorImage")));
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton2)).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
			this.toolbarButton2.LargeImageMode = false;
			this.toolbarButton2.ShowTooltipAlways = false;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton2)).Text = "Open";
			this.toolbarButton2.TransparentColor = System.Drawing.Color.Magenta;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton2)).Visible = true;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton2)).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.None;
			// 
			// toolbarButton3
			// 
			this.toolbarButton3.CmdBarManager = this.commandBarManager1;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton3)).ID = 2;
			this.toolbarButton3.CommandDescription = "";
			this.toolbarButton3.CommandName = "Save";
			this.toolbarButton3.CommandText = "Save";
			this.toolbarButton3.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton3.DisabledImage")));
			this.toolbarButton3.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton3.DisabledMenuImage")));
			this.toolbarButton3.HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
			this.toolbarButton3.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton3.HiColorImage")));
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton3)).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
			this.toolbarButton3.LargeImageMode = false;
			this.toolbarButton3.ShowTooltipAlways = false;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton3)).Text = "Save";
			this.toolbarButton3.TransparentColor = System.Drawing.Color.Magenta;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton3)).Visible = true;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton3)).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.None;
			// 
			// toolbarButton5
			// 
			this.toolbarButton5.CmdBarManager = this.commandBarManager1;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton5)).ID = 4;
			this.toolbarButton5.CommandDescription = "";
			this.toolbarButton5.CommandName = "Cut";
			this.toolbarButton5.CommandText = "Cut";
			this.toolbarButton5.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton5.DisabledImage")));
			this.toolbarButton5.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton5.DisabledMenuImage")));
			this.toolbarButton5.HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
			this.toolbarButton5.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton5.HiColorImage")));
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton5)).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
			this.toolbarButton5.LargeImageMode = false;
			this.toolbarButton5.ShowTooltipAlways = false;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton5)).Text = "Ausschneiden";
			this.toolbarButton5.TransparentColor = System.Drawing.Color.Magenta;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton5)).Visible = true;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton5)).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.None;
			// 
			// toolbarButton6
			// 
			this.toolbarButton6.CmdBarManager = this.commandBarManager1;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton6)).ID = 5;
			this.toolbarButton6.CommandDescription = "";
			this.toolbarButton6.CommandName = "Copy";
			this.toolbarButton6.CommandText = "Copy";
			this.toolbarButton6.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton6.DisabledImage")));
			this.toolbarButton6.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton6.DisabledMenuImage")));
			this.toolbarButton6.HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
			this.toolbarButton6.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton6.HiColorImage")));
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton6)).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
			this.toolbarButton6.LargeImageMode = false;
			this.toolbarButton6.ShowTooltipAlways = false;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton6)).Text = "Copy";
			this.toolbarButton6.TransparentColor = System.Drawing.Color.Magenta;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton6)).Visible = true;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton6)).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.None;
			// 
			// toolbarButton7
			// 
			this.toolbarButton7.CmdBarManager = this.commandBarManager1;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton7)).ID = 6;
			this.toolbarButton7.CommandDescription = "";
			this.toolbarButton7.CommandName = "Paste";
			this.toolbarButton7.CommandText = "Paste";
			this.toolbarButton7.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton7.DisabledImage")));
			this.toolbarButton7.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton7.DisabledMenuImage")));
			this.toolbarButton7.HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
			this.toolbarButton7.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton7.HiColorImage")));
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton7)).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
			this.toolbarButton7.LargeImageMode = false;
			this.toolbarButton7.ShowTooltipAlways = false;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton7)).Text = "Paste";
			this.toolbarButton7.TransparentColor = System.Drawing.Color.Magenta;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton7)).Visible = true;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton7)).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.None;
			// 
			// toolbarButton9
			// 
			this.toolbarButton9.CmdBarManager = this.commandBarManager1;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton9)).ID = 8;
			this.toolbarButton9.CommandDescription = "";
			this.toolbarButton9.CommandName = "Print";
			this.toolbarButton9.CommandText = "Print";
			this.toolbarButton9.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton9.DisabledImage")));
			this.toolbarButton9.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton9.DisabledMenuImage")));
			this.toolbarButton9.HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
			this.toolbarButton9.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton9.HiColorImage")));
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton9)).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
			this.toolbarButton9.LargeImageMode = false;
			this.toolbarButton9.ShowTooltipAlways = false;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton9)).Text = "Print";
			this.toolbarButton9.TransparentColor = System.Drawing.Color.Magenta;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton9)).Visible = true;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton9)).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.None;
			// 
			// toolbarButton10
			// 
			this.toolbarButton10.CmdBarManager = this.commandBarManager1;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton10)).ID = 9;
			this.toolbarButton10.CommandDescription = "";
			this.toolbarButton10.CommandName = "About";
			this.toolbarButton10.CommandText = "About";
			this.toolbarButton10.DisabledImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton10.DisabledImage")));
			this.toolbarButton10.DisabledMenuImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton10.DisabledMenuImage")));
			this.toolbarButton10.Group = "Hilfe";
			this.toolbarButton10.HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
			this.toolbarButton10.HiColorImage = ((System.Drawing.Bitmap)(resources.GetObject("toolbarButton10.HiColorImage")));
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton10)).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
			this.toolbarButton10.LargeImageMode = false;
			this.toolbarButton10.ShowTooltipAlways = false;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton10)).Text = "About";
			this.toolbarButton10.TransparentColor = System.Drawing.Color.Magenta;
			((BCGSoft.Controls.Shared.CommandObject)(this.toolbarButton10)).Visible = true;
			((BCGSoft.Controls.Shared.CommandButton)(this.toolbarButton10)).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.None;
			this.toolbarButton10.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnAbout_ExecuteCommand);
			// 
			// printDocumentRemoteIndices
			// 
			this.printDocumentRemoteIndices.PrintPage +=
				new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentRemoteIndices_PrintPage);
			// 
			// printDocumentNetworkConfig
			// 
			this.printDocumentNetworkConfig.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentNetworkConfig_PrintPage);
			// 
			// menuBtnShowControlNames
			// 
			((BCGSoft.ControlBars.ToolbarButton)this.menuBtnShowControlNames).CmdBarManager = this.commandBarManager1;
			((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnShowControlNames)).ID = 742;
			((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnShowControlNames)).Checked = true;
			((BCGSoft.ControlBars.ToolbarButton)this.menuBtnShowControlNames).CommandDescription = "";
			((BCGSoft.ControlBars.ToolbarButton)this.menuBtnShowControlNames).CommandName = "Objektnamenanzeigen";
			((BCGSoft.ControlBars.ToolbarButton)this.menuBtnShowControlNames).CommandText = "Objektnamen anzeigen";
			this.menuBtnShowControlNames.FixedPopupMenuTop = -1;
			this.menuBtnShowControlNames.GroupIndexInCategoryList = -1;
			((BCGSoft.ControlBars.ToolbarButton)this.menuBtnShowControlNames).HdpiImageMode = ((BCGSoft.ControlBars.HDPIImageMode)(0));
			((BCGSoft.Controls.Shared.CommandButton)(this.menuBtnShowControlNames)).InternalImageID = ((BCGSoft.Shared.IMAGES_IDS)(-1));
			((BCGSoft.ControlBars.ToolbarButton)this.menuBtnShowControlNames).LargeImageMode = false;
			this.menuBtnShowControlNames.MenuAlwaysBelow = false;
			((BCGSoft.ControlBars.ToolbarButton)this.menuBtnShowControlNames).ShowTooltipAlways = false;
			((BCGSoft.Controls.Shared.CommandButton)(this.menuBtnShowControlNames)).Text = "Objektnamen anzeigen";
			((BCGSoft.ControlBars.ToolbarButton)this.menuBtnShowControlNames).TransparentColor = System.Drawing.Color.Magenta;
			((BCGSoft.Controls.Shared.CommandObject)(this.menuBtnShowControlNames)).Visible = true;
			((BCGSoft.Controls.Shared.CommandButton)(this.menuBtnShowControlNames)).VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.AllVisualStates;
			((BCGSoft.ControlBars.ToolbarButton)this.menuBtnShowControlNames).ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.menuBtnShowControlNames_ExecuteCommand);
			((BCGSoft.ControlBars.ToolbarButton)this.menuBtnShowControlNames).AddShortcut(System.Windows.Forms.Shortcut.CtrlH);
			// 
			// Main2005
			// 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(104)))), ((int)(((byte)(132)))));
            this.Controls.Add(this.statusBarMain);
            this.Controls.Add(this.paneProjectElements);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.paneCommands);
            this.Controls.Add(this.panePages);
            this.Controls.Add(this.paneDesigns);
            this.DoubleBuffered = true;
			this.Name = "Main2005";
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Shown += new System.EventHandler(this.OnFormShown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnShowHide)).EndInit();
            this.toolStripAddControls.ResumeLayout(false);
            this.toolStripAddControls.PerformLayout();
            this.nonFlickeringPanel1.ResumeLayout(false);
            this.nonFlickeringPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPreviousPage)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.commandBarManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarButtonGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.Windows.Forms.Control)(this.panePages)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.panelPages)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.paneDesigns)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.panelDesigns)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.paneProjectElements)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.panelElements)).ResumeLayout(false);
            this.splitContainerElements.Panel1.ResumeLayout(false);
            this.splitContainerElements.Panel2.ResumeLayout(false);
            this.splitContainerElements.ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.paneCommands)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.panelCommands)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.paneProperties)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.paneObjectDesign)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.panelObjectDesign)).ResumeLayout(false);
            this.panelTemplateSelect.ResumeLayout(false);
            this.panelTemplateSelect.PerformLayout();
            this.panelTemplateUsage.ResumeLayout(false);
            this.panelTemplateUsage.PerformLayout();
            this.ResumeLayout(false);
		}
	}
}
