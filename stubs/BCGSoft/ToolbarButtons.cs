// Stands in for the BCGSoft library: toolbar buttons, menu buttons (with popup menus), context
// menus, labels, the zoom track bar, button groups and the color picker button, shown through
// Windows Forms tool strip items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BCGSoft.Controls.Shared;

namespace BCGSoft.ControlBars
{
	/// <summary>A command with pictures and keyboard shortcuts, shown as a toolbar button or menu entry.</summary>
	public class ToolbarButton : CommandButton
	{
		private Image hiColorImage;

		public Image HiColorImage
		{
			get { return hiColorImage; }
			set { hiColorImage = value; UpdateViews(); }
		}

		public Image LargeImage { get; set; }
		public Image DisabledImage { get; set; }
		public Image DisabledMenuImage { get; set; }
		public Image DisabledLargeImage { get; set; }
		public string Group { get; set; }
		public bool CanExecuteDefaultCommand { get; set; }
		public bool BasicCommand { get; set; }
		public bool FirstInGroup { get; set; }
		public bool LastInGroup { get; set; }

		internal override Image DisplayImage
		{
			get { return hiColorImage ?? LargeImage; }
		}

		/// <summary>The key runs the command while its manager's form is active.</summary>
		public void AddShortcut(Shortcut key)
		{
			shortcut = (Keys)key;
			CmdBarManager?.RegisterShortcut(this);
			UpdateViews();
		}
	}

	/// <summary>A button or menu entry that may open a popup menu of further commands.</summary>
	public class ToolbarMenuButton : ToolbarButton
	{
		private CommandObjectCollection popupMenuButtons = new CommandObjectCollection();

		public ToolbarMenuButton()
		{
			popupMenuButtons.Changed += OnPopupMenuChanged;
		}

		public CommandObjectCollection PopupMenuButtons
		{
			get { return popupMenuButtons; }
		}

		public int FixedPopupMenuTop { get; set; }
		public int GroupIndexInCategoryList { get; set; }
		public bool MenuAlwaysBelow { get; set; }
		public bool Checkable { get; set; }
		public bool Exclusive { get; set; }
		public bool IgnoreImageArea { get; set; }

		public override object Clone()
		{
			ToolbarMenuButton copy = (ToolbarMenuButton)base.Clone();
			copy.popupMenuButtons = new CommandObjectCollection();
			foreach (CommandObject command in popupMenuButtons)
				copy.popupMenuButtons.Add(command);
			copy.popupMenuButtons.Changed += copy.OnPopupMenuChanged;
			return copy;
		}

		internal override ToolStripItem CreateView(bool inMenu)
		{
			ToolStripDropDownItem item;
			if (inMenu)
			{
				item = new ToolStripMenuItem();
				item.Click += delegate
				{
					if (!item.HasDropDownItems)
						Execute();
				};
			}
			else if (popupMenuButtons.Count > 0)
			{
				ToolStripSplitButton split = new ToolStripSplitButton();
				split.ButtonClick += delegate { Execute(); };
				item = split;
			}
			else
				return base.CreateView(false);

			CommandObject.Fill(item.DropDownItems, popupMenuButtons, true);
			item.DropDown.ShowItemToolTips = false;
			// Disposing the item leaves its menu (a window of its own) and the menu's entries alive.
			item.Disposed += delegate { item.DropDown.Dispose(); };
			// The tool tip of the button would lie over the first entries of its open menu.
			bool autoTip = item.AutoToolTip;
			item.DropDownClosed += delegate
			{
				item.AutoToolTip = autoTip;
				UpdateView(item);
			};
			item.DropDownOpening += delegate
			{
				item.AutoToolTip = false;
				item.ToolTipText = "";
				foreach (CommandObject command in popupMenuButtons)
				{
					command.ClearHighlight();
					CmdBarManager?.OnUpdateCmdUI(command);
				}
			};
			return item;
		}

		private void OnPopupMenuChanged(object sender, EventArgs e)
		{
			foreach (ToolStripItem view in views.ToArray())
			{
				if (view is ToolStripDropDownItem dropDown)
					CommandObject.Fill(dropDown.DropDownItems, popupMenuButtons, true);
				else if (view.Owner is Toolbar toolbar)
					toolbar.RebuildItems();
			}
		}
	}

	/// <summary>A popup menu shown at a screen position.</summary>
	public class ContextMenuButton : ToolbarMenuButton
	{
		public CommandBarManager CommandBarManager { get; set; }

		public void ShowPopupMenu(Point screenPosition)
		{
			ContextMenuStrip menu = new ContextMenuStrip { ShowItemToolTips = false };
			CommandBarManager manager = CommandBarManager ?? CmdBarManager;
			foreach (CommandObject command in PopupMenuButtons)
			{
				command.ClearHighlight();
				manager?.OnUpdateCmdUI(command);
			}
			CommandObject.Fill(menu.Items, PopupMenuButtons, true);
			// The menu and its entries go away once it has closed and its click has run.
			menu.Closed += delegate { menu.BeginInvoke(new MethodInvoker(menu.Dispose)); };
			menu.Show(screenPosition);
		}
	}

	/// <summary>Holds the context menus of a form.</summary>
	public class ContextMenuManager : Component
	{
		private readonly CommandObjectCollection popupMenuItems = new CommandObjectCollection();

		public CommandObjectCollection PopupMenuItems
		{
			get { return popupMenuItems; }
		}
	}

	/// <summary>A text that cannot be clicked.</summary>
	public class ToolbarLabelButton : ToolbarButton
	{
		public bool BoldText { get; set; }

		internal override ToolStripItem CreateView(bool inMenu)
		{
			ToolStripLabel label = new ToolStripLabel();
			if (BoldText)
				label.Font = new Font(label.Font, FontStyle.Bold);
			return label;
		}
	}

	/// <summary>A slider; moving it sets Value and runs the command.</summary>
	public class ToolbarTrackBarButton : ToolbarMenuButton
	{
		private int value;
		private int minimum;
		private int maximum = 100;

		public int Value
		{
			get { return value; }
			set
			{
				this.value = value;
				foreach (ToolStripItem view in views)
					if (view is ToolStripControlHost host && host.Control is TrackBar bar)
						bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
			}
		}

		public int Minimum
		{
			get { return minimum; }
			set { minimum = value; }
		}

		public int Maximum
		{
			get { return maximum; }
			set { maximum = value; }
		}

		public int Width { get; set; } = 100;
		public bool ClosePopupMenuOnClick { get; set; }

		internal override ToolStripItem CreateView(bool inMenu)
		{
			TrackBar bar = new TrackBar();
			bar.AutoSize = false;
			bar.TickStyle = TickStyle.None;
			bar.Minimum = minimum;
			bar.Maximum = maximum;
			bar.Value = Math.Max(minimum, Math.Min(maximum, value));
			bar.Size = new Size(Width, 22);
			bar.Scroll += delegate
			{
				value = bar.Value;
				Execute();
			};
			ToolStripControlHost host = new ToolStripControlHost(bar);
			host.AutoSize = false;
			host.Size = bar.Size;
			return host;
		}

		internal override void UpdateView(ToolStripItem item)
		{
			item.Available = Visible;
			item.Enabled = Enabled;
			item.ToolTipText = ToolTipText;
		}
	}

	/// <summary>Several buttons shown side by side.</summary>
	public class ToolbarButtonGroup : CommandButton, ISupportInitialize
	{
		private readonly CommandObjectCollection items = new CommandObjectCollection();

		public CommandObjectCollection Items
		{
			get { return items; }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		internal override IEnumerable<ToolStripItem> CreateViews(bool inMenu)
		{
			foreach (CommandObject command in items)
				foreach (ToolStripItem item in command.CreateViews(inMenu))
					yield return item;
		}
	}

	public delegate void CurrentColorChangedHandler(object sender, CurrentColorChangedEventArgs e);

	public class CurrentColorChangedEventArgs : EventArgs
	{
	}

	/// <summary>Lets the user pick a color; raises CurrentColorChanged when the pick changes it.</summary>
	public class ColorGalleryButton : ToolbarMenuButton
	{
		public Color CurrentColor { get; set; }
		public Color AutomaticColor { get; set; }
		public int Columns { get; set; }
		public bool PopupMode { get; set; }
		public bool UseRecentColors { get; set; }

		public event CurrentColorChangedHandler CurrentColorChanged;

		internal override ToolStripItem CreateView(bool inMenu)
		{
			ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			item.Click += delegate { PickColor(item.Owner?.FindForm()); };
			return item;
		}

		private void PickColor(IWin32Window owner)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = CurrentColor;
				dialog.FullOpen = true;
				if (dialog.ShowDialog(owner) != DialogResult.OK || dialog.Color == CurrentColor)
					return;
				CurrentColor = dialog.Color;
				CurrentColorChanged?.Invoke(this, new CurrentColorChangedEventArgs());
			}
		}
	}
}

namespace BCGSoft.ControlBars.Ribbon
{
	/// <summary>A clickable text in the status bar.</summary>
	public class RibbonStatusBarPane : ToolbarButton
	{
		public Image[] AnimationImages { get; set; }
		public bool DisplayAnimation { get; set; }
		public bool IsExtendedElement { get; set; }
		public string Value { get; set; }
	}
}
