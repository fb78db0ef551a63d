// Stands in for the BCGSoft library: toolbars, the menu bar and the status bars, built on the
// Windows Forms ToolStrip. The items come from the command objects in ItemCollection; the context
// menu of a toolbar offers Customize.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BCGSoft.Controls.Shared;
using BCGSoft.Design.Shared;
using BCGSoft.Localization;
using BCGSoft.Shared;

namespace BCGSoft.ControlBars
{
	/// <summary>A tool strip showing the commands of ItemCollection.</summary>
	public class Toolbar : ToolStrip
	{
		private readonly CommandObjectCollection itemCollection = new CommandObjectCollection();
		private CommandBarManager parentManager;
		private CommandBarInfo layoutInfo;

		public Toolbar()
		{
			GripStyle = ToolStripGripStyle.Hidden;
			itemCollection.Changed += delegate { RebuildItems(); };
			// Its context menu's Customize entry raises the manager's customize command.
			ContextMenuStrip = new ContextMenuStrip();
			ContextMenuStrip.Items.Add(Localizer.GetString("Customize", "Customize") + "...", null, delegate { parentManager?.OnExecuteCommand(null, new ExecuteCommandEventArgs(parentManager.CustomizeButtonID, null)); });
		}

		public CommandObjectCollection ItemCollection
		{
			get { return itemCollection; }
		}

		public CommandBarManager ParentCommandBarManager
		{
			get { return parentManager; }
			set
			{
				parentManager = value;
				parentManager?.RegisterBar(this);
			}
		}

		/// <summary>The edge of the form the toolbar docks to; DE_NONE keeps it off the form.</summary>
		public CommandBarInfo LayoutInfo
		{
			get { return layoutInfo; }
			set
			{
				layoutInfo = value;
				bool vertical = value != null && (value.Edge == DockEdge.Left || value.Edge == DockEdge.Right);
				LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
			}
		}

		public int ID { get; set; }
		public bool CanBeClosed { get; set; }
		public bool CanFloat { get; set; }
		public bool CanTrack { get; set; }
		public bool ExclusiveRow { get; set; }
		public bool ForceIgnoreRowHeight { get; set; }
		public bool HasCustomizeButton { get; set; }
		public bool IgnoreLargeIconsMode { get; set; }
		public bool IgnoreRowHeight { get; set; }
		public int InternalOffset { get; set; }
		public bool IsCustomizable { get; set; }
		public bool IsStandAloneMode { get; set; }
		public bool NeedUpdateCommonState { get; set; }
		public Rectangle ObjectArea { get; set; }
		public bool ShowAllCommands { get; set; }

		/// <summary>Where the manager places the toolbar on its form (None: not on the form).</summary>
		internal virtual DockStyle FormDock
		{
			get
			{
				if (layoutInfo == null)
					return DockStyle.Top;
				switch (layoutInfo.Edge)
				{
					case DockEdge.DE_NONE: return DockStyle.None;
					case DockEdge.Bottom: return DockStyle.Bottom;
					case DockEdge.Left: return DockStyle.Left;
					case DockEdge.Right: return DockStyle.Right;
					default: return DockStyle.Top;
				}
			}
		}

		internal virtual bool IsMenu
		{
			get { return false; }
		}

		/// <summary>
		/// A command bar runs a button by click or shortcut: a mnemonic letter counts only with Alt, and
		/// then also opens the menu whose name starts with it.
		/// </summary>
		protected override bool ProcessMnemonic(char charCode)
		{
			if ((ModifierKeys & Keys.Alt) != Keys.Alt)
				return false;
			if (base.ProcessMnemonic(charCode))
				return true;
			foreach (ToolStripItem item in Items)
				if (item is ToolStripMenuItem menu && menu.Available && menu.Enabled && menu.HasDropDownItems
					&& menu.Text.StartsWith(charCode.ToString(), StringComparison.CurrentCultureIgnoreCase))
				{
					menu.ShowDropDown();
					return true;
				}
			return false;
		}

		internal virtual void RebuildItems()
		{
			SuspendLayout();
			CommandObject.Fill(Items, itemCollection, IsMenu);
			ResumeLayout();
		}
	}

	/// <summary>The main menu: its ToolbarMenuButtons open their PopupMenuButtons as menus.</summary>
	public class MenuBar : Toolbar
	{
		public MenuBar()
		{
			RenderMode = ToolStripRenderMode.ManagerRenderMode;
			// A menu shows no tool tips: they would lie over the first entries of the open menu.
			ShowItemToolTips = false;
		}

		internal override bool IsMenu
		{
			get { return true; }
		}
	}

	/// <summary>A plain status strip.</summary>
	public class StatusBarControl : StatusStrip
	{
		public int NextPaneID { get; set; }
	}
}

namespace BCGSoft.ControlBars.Ribbon
{
	/// <summary>A status bar: ItemCollection on the left, ExtendedItemCollection on the right.</summary>
	public class RibbonStatusBar : Toolbar, ISupportInitialize
	{
		private readonly CommandObjectCollection extendedItemCollection = new CommandObjectCollection();

		public RibbonStatusBar()
		{
			Dock = DockStyle.Bottom;
			extendedItemCollection.Changed += delegate { RebuildItems(); };
		}

		public CommandObjectCollection ExtendedItemCollection
		{
			get { return extendedItemCollection; }
		}

		public BorderStyle BorderStyle { get; set; }
		public Padding DefaultObjectPadding { get; set; }
		public int LeftBorder { get; set; }
		public int RightBorder { get; set; }
		public Padding ObjectAreaPadding { get; set; }
		public Size PreferredObjectSize { get; set; }
		public bool SmartMode { get; set; }
		public int WrapButtonsOffset { get; set; }

		internal override DockStyle FormDock
		{
			get { return DockStyle.Bottom; }
		}

		internal override void RebuildItems()
		{
			base.RebuildItems();
			// Right-aligned items are laid out from the right edge, so they go in last to first.
			List<CommandObject> right = new List<CommandObject>(extendedItemCollection);
			right.Reverse();
			CommandObject.Append(Items, right, false, ToolStripItemAlignment.Right);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			RebuildItems();
		}
	}
}
