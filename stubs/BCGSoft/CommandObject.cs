// Stands in for the BCGSoft library: the command objects behind menu entries and toolbar buttons.
// A command object is not a control; each place that shows it (a toolbar, a menu, a popup menu)
// gets its own Windows Forms ToolStripItem ("view"), and every state change is pushed to all views.
// The commands of one manager that share an ID (a menu entry and a toolbar button) share their
// enabled and checked state.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BCGSoft.ControlBars;
using BCGSoft.Shared;

namespace BCGSoft.Controls.Shared
{
	public delegate void ExecuteCommandEventHandler(object sender, ExecuteCommandEventArgs e);

	public class ExecuteCommandEventArgs : EventArgs
	{
		public ExecuteCommandEventArgs(int commandID, CommandObject commandObject)
		{
			CommandID = commandID;
			CommandObject = commandObject;
		}

		public int CommandID { get; }
		public CommandObject CommandObject { get; }
	}

	/// <summary>A command with an ID and its enabled, checked, visible and highlighted state.</summary>
	public class CommandObject : INotifyPropertyChanged, ICloneable
	{
		private bool visible = true;
		private bool enabled = true;
		private bool isChecked;
		private bool isSeparator;
		private bool highlighted;
		private CommandBarManager manager;
		internal Keys shortcut;
		internal List<ToolStripItem> views = new List<ToolStripItem>();

		public int ID { get; set; }

		public bool Visible
		{
			get { return visible; }
			set { visible = value; UpdateViews(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				foreach (CommandObject command in SameCommand())
				{
					command.enabled = value;
					command.UpdateViews();
				}
			}
		}

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				foreach (CommandObject command in SameCommand())
				{
					command.isChecked = value;
					command.UpdateViews();
				}
			}
		}

		/// <summary>This command and the others of its manager with its ID; an ID below 1 is no command's own.</summary>
		private IEnumerable<CommandObject> SameCommand()
		{
			return manager != null && ID > 0 ? manager.CommandsWithID(ID, this) : new CommandObject[] { this };
		}

		public bool IsSeparator
		{
			get { return isSeparator; }
			set
			{
				bool changed = isSeparator != value;
				isSeparator = value;
				if (changed)
					foreach (ToolStripItem old in views.ToArray())
					{
						// A separator and a command need different items: the view is replaced in place.
						ToolStrip owner = old.Owner;
						if (owner == null)
							continue;
						int index = owner.Items.IndexOf(old);
						owner.Items.Remove(old);
						old.Dispose();
						foreach (ToolStripItem item in CreateViews(owner is ToolStripDropDown))
							owner.Items.Insert(index++, item);
					}
				UpdateViews();
			}
		}

		/// <summary>Set while the pointer is over the entry in a popup menu; raises PropertyChanged.</summary>
		public bool Highlighted
		{
			get { return highlighted; }
			set
			{
				if (highlighted == value)
					return;
				highlighted = value;
				UpdateViews();
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Highlighted"));
			}
		}

		public CommandBarManager CmdBarManager
		{
			get { return manager; }
			set
			{
				manager = value;
				manager?.RegisterCommand(this);
				if (manager != null && shortcut != Keys.None)
					manager.RegisterShortcut(this);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		public event ExecuteCommandEventHandler ExecuteCommand;

		/// <summary>Runs the handlers of this command's own ExecuteCommand event.</summary>
		public void Fire_ExecuteCommand(ExecuteCommandEventArgs e)
		{
			ExecuteCommand?.Invoke(this, e);
		}

		/// <summary>Drops the highlight without raising PropertyChanged (a popup menu opens afresh).</summary>
		internal void ClearHighlight()
		{
			highlighted = false;
			UpdateViews();
		}

		/// <summary>The user picked the command: its own handlers run, then the manager's.</summary>
		internal void Execute()
		{
			if (!enabled)
				return;
			ExecuteCommandEventArgs e = new ExecuteCommandEventArgs(ID, this);
			Fire_ExecuteCommand(e);
			manager?.OnExecuteCommand(this, e);
		}

		public virtual object Clone()
		{
			CommandObject copy = (CommandObject)MemberwiseClone();
			copy.views = new List<ToolStripItem>();
			return copy;
		}

		/// <summary>The views that stand for this command in a toolbar (inMenu false) or a menu.</summary>
		internal virtual IEnumerable<ToolStripItem> CreateViews(bool inMenu)
		{
			ToolStripItem item = isSeparator ? new ToolStripSeparator() : CreateView(inMenu);
			Attach(item);
			yield return item;
		}

		internal virtual ToolStripItem CreateView(bool inMenu)
		{
			ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			item.Click += delegate { Execute(); };
			return item;
		}

		internal void Attach(ToolStripItem item)
		{
			views.Add(item);
			item.Tag = this;
			item.Disposed += delegate { views.Remove(item); };
			if (item is ToolStripMenuItem)
			{
				item.MouseEnter += delegate { Highlighted = true; };
				item.MouseLeave += delegate { Highlighted = false; };
			}
			UpdateView(item);
		}

		internal void UpdateViews()
		{
			foreach (ToolStripItem item in views.ToArray())
				UpdateView(item);
		}

		internal virtual void UpdateView(ToolStripItem item)
		{
			item.Available = visible;
			item.Enabled = enabled;
			if (item is ToolStripMenuItem menuItem)
				menuItem.Checked = isChecked;
			else if (item is ToolStripButton button)
				button.Checked = isChecked;
			if (item is ToolStripMenuItem)
				item.BackColor = highlighted ? SystemColors.Highlight : Color.Empty;
		}

		/// <summary>Replaces the items of a menu or tool strip by the views of the given commands.</summary>
		internal static void Fill(ToolStripItemCollection target, IEnumerable<CommandObject> commands, bool inMenu)
		{
			List<ToolStripItem> old = new List<ToolStripItem>();
			foreach (ToolStripItem item in target)
				old.Add(item);
			target.Clear();
			foreach (ToolStripItem item in old)
				item.Dispose();
			Append(target, commands, inMenu, ToolStripItemAlignment.Left);
		}

		internal static void Append(ToolStripItemCollection target, IEnumerable<CommandObject> commands, bool inMenu, ToolStripItemAlignment alignment)
		{
			foreach (CommandObject command in commands)
				foreach (ToolStripItem item in command.CreateViews(inMenu))
				{
					item.Alignment = alignment;
					target.Add(item);
					((CommandObject)item.Tag).UpdateView(item);
				}
		}
	}

	/// <summary>A command with a text, a tool tip and a name in the command lists.</summary>
	public class CommandButton : CommandObject
	{
		private string text = "";
		private string toolTipText = "";

		public string Text
		{
			get { return text; }
			set { text = value ?? ""; UpdateViews(); }
		}

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value ?? ""; UpdateViews(); }
		}

		public string CommandText { get; set; }
		public string CommandName { get; set; }
		public string CommandDescription { get; set; }
		public string KeyTip { get; set; }
		public IMAGES_IDS InternalImageID { get; set; }
		public CommandButtonVisualState VisualState { get; set; }
		public HDPIImageMode HdpiImageMode { get; set; }
		public Color TransparentColor { get; set; }
		public bool ShowTooltipAlways { get; set; }
		public bool IgnoreLargeIconsMode { get; set; }
		public bool LargeImageMode { get; set; }
		public bool CanAddToCustomizeList { get; set; }
		public Rectangle Bounds { get; set; }
		public int ExtraTextToControlSpacing { get; set; }
		public int MaxItemListDisplayedItems { get; set; }
		public int MaxItemListItems { get; set; }
		public bool NumberItemList { get; set; }

		/// <summary>The picture shown for the command, if any.</summary>
		internal virtual Image DisplayImage
		{
			get { return null; }
		}

		internal override void UpdateView(ToolStripItem item)
		{
			base.UpdateView(item);
			if (item is ToolStripSeparator)
				return;
			item.Text = text;
			item.ToolTipText = toolTipText.Length > 0 ? toolTipText : text;
			item.Image = DisplayImage;
			item.ImageTransparentColor = TransparentColor;
			if (item.Owner != null && !(item.Owner is ToolStripDropDown) && !(item is ToolStripLabel))
				item.DisplayStyle = item.Image != null && VisualState != CommandButtonVisualState.IconAndText
					? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
			if (item is ToolStripMenuItem menuItem && shortcut != Keys.None)
				menuItem.ShortcutKeyDisplayString = new KeysConverter().ConvertToString(shortcut);
		}
	}

	/// <summary>The command lists of toolbars and popup menus.</summary>
	public class CommandObjectCollection : Collection<CommandObject>
	{
		internal event EventHandler Changed;

		public int IndexOf(object item)
		{
			return item is CommandObject command ? base.IndexOf(command) : -1;
		}

		protected override void InsertItem(int index, CommandObject item)
		{
			base.InsertItem(index, item);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void SetItem(int index, CommandObject item)
		{
			base.SetItem(index, item);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>A plain panel.</summary>
	public class PanelEx : Panel
	{
	}
}
