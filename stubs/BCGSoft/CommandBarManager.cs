// Stands in for the BCGSoft library: the command bar manager. It puts its menu bar, toolbars and
// status bar on ParentForm, runs keyboard shortcuts, and raises ExecuteCommand for every command
// the user runs and UpdateCmdUI for the entries of a menu that is about to open. It knows its
// commands by ID.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BCGSoft.Controls.Shared;
using BCGSoft.Localization;
using BCGSoft.Shared;
using BCGSoft.Visualization;

namespace BCGSoft.ControlBars
{
	public delegate void UpdateCmdUIHandler(object sender, UpdateCmdUIEventArgs e);

	public class UpdateCmdUIEventArgs : EventArgs
	{
	}

	public class CommandBarManager : Component, ISupportInitialize, IMessageFilter
	{
		private readonly List<Toolbar> bars = new List<Toolbar>();
		private readonly List<CommandObject> shortcutCommands = new List<CommandObject>();
		// Held weakly: a command taken out of every menu and toolbar goes away with its views.
		private readonly List<WeakReference<CommandObject>> commands = new List<WeakReference<CommandObject>>();
		private Form parentForm;
		private bool keysHooked;

		public bool AddAllCommandsEntryToCategories { get; set; }
		public bool AddCustomizeButton { get; set; }
		public bool AlwaysSortCategoryList { get; set; }
		public bool AlwaysSortCommandList { get; set; }
		public DockEdge CommandBarEdges { get; set; }
		public int CustomizeButtonID { get; set; }
		public int WindowListButtonID { get; set; }
		public uint FirstUserToolbarID { get; set; }
		public uint NextButtonID { get; set; }
		public uint NextToolBarID { get; set; }
		public uint RecentDocumentCommandID { get; set; }
		public VisualStyle VisualStyle { get; set; }

		/// <summary>The control that fills the room the bars leave free.</summary>
		public Control FillControl { get; set; }

		public Form ParentForm
		{
			get { return parentForm; }
			set
			{
				if (keysHooked)
					Application.RemoveMessageFilter(this);
				parentForm = value;
				keysHooked = false;
				if (shortcutCommands.Count > 0)
					HookKeys();
			}
		}

		public event ExecuteCommandEventHandler ExecuteCommand;
		public event UpdateCmdUIHandler UpdateCmdUI;

		void ISupportInitialize.BeginInit()
		{
		}

		/// <summary>Places the bars on the form: the menu bar outermost, then the toolbars and the
		/// status bar, the fill control innermost.</summary>
		void ISupportInitialize.EndInit()
		{
			if (parentForm == null)
				return;
			parentForm.SuspendLayout();
			for (int i = bars.Count - 1; i >= 0; i--)
			{
				Toolbar bar = bars[i];
				DockStyle dock = bar.FormDock;
				if (bar.Parent != null && bar.Parent != parentForm || dock == DockStyle.None && bar.Parent == null)
					continue;
				if (dock != DockStyle.None)
					bar.Dock = dock;
				if (bar.Parent == null)
					parentForm.Controls.Add(bar);
				bar.SendToBack();
			}
			foreach (Toolbar bar in bars)
				if (bar.IsMenu && bar.Parent == parentForm)
					bar.SendToBack();
			if (FillControl != null)
			{
				FillControl.Dock = DockStyle.Fill;
				FillControl.BringToFront();
			}
			parentForm.ResumeLayout();
		}

		/// <summary>Lets the user show or hide the toolbars.</summary>
		public void ShowCustomizeDialog()
		{
			using (Form dialog = new Form())
			{
				dialog.Text = Localizer.GetString("Customize", "Customize");
				dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.MinimizeBox = dialog.MaximizeBox = false;
				dialog.ShowInTaskbar = false;
				dialog.ClientSize = new System.Drawing.Size(280, 260);

				Label caption = new Label { Text = Localizer.GetString("Toolbars", "Toolbars"), Dock = DockStyle.Top, Height = 20 };
				CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
				Button close = new Button { Text = Localizer.GetString("Close", "Close"), Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
				foreach (Toolbar bar in bars)
					if (bar.Parent != null)
						list.Items.Add(new BarEntry(bar), bar.Visible);
				list.ItemCheck += (s, e) => ((BarEntry)list.Items[e.Index]).Bar.Visible = e.NewValue == CheckState.Checked;
				dialog.Controls.Add(list);
				dialog.Controls.Add(caption);
				dialog.Controls.Add(close);
				dialog.AcceptButton = close;
				dialog.ShowDialog(parentForm);
			}
		}

		private class BarEntry
		{
			public BarEntry(Toolbar bar)
			{
				Bar = bar;
			}

			public Toolbar Bar { get; }

			public override string ToString()
			{
				return string.IsNullOrEmpty(Bar.Text) ? Bar.Name : Bar.Text;
			}
		}

		internal void RegisterBar(Toolbar bar)
		{
			if (!bars.Contains(bar))
				bars.Add(bar);
		}

		internal void RegisterCommand(CommandObject command)
		{
			commands.RemoveAll(known => !known.TryGetTarget(out CommandObject live) || live == command);
			commands.Add(new WeakReference<CommandObject>(command));
		}

		/// <summary>The commands with the given ID, the asking one among them.</summary>
		internal List<CommandObject> CommandsWithID(int id, CommandObject asking)
		{
			List<CommandObject> found = new List<CommandObject>();
			foreach (WeakReference<CommandObject> known in commands)
				if (known.TryGetTarget(out CommandObject command) && command.ID == id)
					found.Add(command);
			if (!found.Contains(asking))
				found.Add(asking);
			return found;
		}

		internal void RegisterShortcut(CommandObject command)
		{
			if (!shortcutCommands.Contains(command))
				shortcutCommands.Add(command);
			HookKeys();
		}

		/// <summary>
		/// Once a command has a shortcut, the keys that go to the form are seen before any of its
		/// controls gets them, also when the control that had the focus is gone.
		/// </summary>
		private void HookKeys()
		{
			if (parentForm == null || keysHooked)
				return;
			keysHooked = true;
			Application.AddMessageFilter(this);
			parentForm.Disposed += delegate { Application.RemoveMessageFilter(this); };
		}

		internal void OnExecuteCommand(CommandObject command, ExecuteCommandEventArgs e)
		{
			ExecuteCommand?.Invoke(command, e);
		}

		internal void OnUpdateCmdUI(CommandObject command)
		{
			UpdateCmdUI?.Invoke(command, new UpdateCmdUIEventArgs());
		}

		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
			if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
				return false;
			// The key is the form's when it goes to one of its controls, or to none on a form (the
			// focused control has gone with a page).
			Control target = Control.FromChildHandle(m.HWnd);
			Form form = target != null ? target.FindForm() : null;
			if (form != null ? form != parentForm : !parentForm.Visible)
				return false;
			Keys keys = ((Keys)(int)m.WParam & Keys.KeyCode) | Control.ModifierKeys;
			foreach (CommandObject command in shortcutCommands.ToArray())
			{
				if (command.shortcut == keys && command.Enabled && command.Visible)
				{
					command.Execute();
					return true;
				}
			}
			return false;
		}
	}
}
