using System;
using System.Windows.Forms;
using SharedLibrary.Components;
using SharedLibrary.Toolset;
using BCGSoft.Controls.Shared;
using BCGSoft.ControlBars;
using SharedLibrary.Toolset.Controls;
using SharedLibrary.Code.Style;

namespace SCDesigner.App.TCForms
{
	/// <summary>
	/// Base for the dialogs: fixed dark colors, no taskbar entry, no minimize or maximize box, and
	/// a command bar manager that subclasses reach through the protected fields.
	/// </summary>
	public class BaseWindow : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		protected BCGSoft.ControlBars.CommandBarManager commandBarManagerDefault;
		protected BCGSoft.Localization.Localizer localizer1;

		#region Konstruktor

		public BaseWindow()
		{
			InitializeComponent();
		}

		#endregion
		private void OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
		{
			// CustomizeButtonID is -1 and AddCustomizeButton is false in this setup, so this
			// branch runs only for a command carrying that ID.
			if (e.CommandID == commandBarManagerDefault.CustomizeButtonID)
			{
				commandBarManagerDefault.ShowCustomizeDialog();
			}
		}

		private void OnUpdateCmdUIHandler(object sender, UpdateCmdUIEventArgs e)
		{

		}

		private void OnLoadForm(object sender, EventArgs e)
		{
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseWindow));
			this.commandBarManagerDefault = new BCGSoft.ControlBars.CommandBarManager();
			this.localizer1 = new BCGSoft.Localization.Localizer();
			((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).BeginInit();
			this.SuspendLayout();
			// 
			// commandBarManagerDefault
			// 
			this.commandBarManagerDefault.AddAllCommandsEntryToCategories = false;
			this.commandBarManagerDefault.AddCustomizeButton = false;
			this.commandBarManagerDefault.AlwaysSortCategoryList = true;
			this.commandBarManagerDefault.AlwaysSortCommandList = true;
			this.commandBarManagerDefault.CommandBarEdges = ((BCGSoft.Shared.DockEdge)((((BCGSoft.Shared.DockEdge.Top | BCGSoft.Shared.DockEdge.Bottom) | BCGSoft.Shared.DockEdge.Left) | BCGSoft.Shared.DockEdge.Right)));
			this.commandBarManagerDefault.CustomizeButtonID = -1;
			this.commandBarManagerDefault.FirstUserToolbarID = 65280;
			this.commandBarManagerDefault.NextButtonID = 0;
			this.commandBarManagerDefault.NextToolBarID = 1;
			this.commandBarManagerDefault.ParentForm = this;
			this.commandBarManagerDefault.RecentDocumentCommandID = 0;
			this.commandBarManagerDefault.VisualStyle = ((BCGSoft.Visualization.VisualStyle)(11));
			this.commandBarManagerDefault.WindowListButtonID = -1;
			this.commandBarManagerDefault.ExecuteCommand += new BCGSoft.Controls.Shared.ExecuteCommandEventHandler(this.OnExecuteCommand);
			this.commandBarManagerDefault.UpdateCmdUI += new BCGSoft.ControlBars.UpdateCmdUIHandler(this.OnUpdateCmdUIHandler);
			// 
			// BaseWindow
			// 
			this.BackColor = System.Drawing.Color.FromArgb(57, 63, 77);
			resources.ApplyResources(this, "$this");
			this.DoubleBuffered = true;
			this.ForeColor = System.Drawing.Color.White;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseWindow";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.OnLoadForm);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			((System.ComponentModel.ISupportInitialize)(this.commandBarManagerDefault)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
