// Stands in for the BCGSoft library: a tab control. A strip of tab buttons (one per TabItem) sits
// on one side; picking a tab shows the item's RelatedControl (a TabbedPanel) and hides the others.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BCGSoft.Shared;
using BCGSoft.Visualization;

namespace BCGSoft.Controls.TabStrip
{
	/// <summary>The page of a tab.</summary>
	public class TabbedPanel : Panel
	{
	}

	/// <summary>A tab: its label and pictures, and the control it shows.</summary>
	public class TabItem
	{
		private string label = "";
		private bool selected;
		private bool visible = true;
		internal TabControlEx Owner;

		public Control RelatedControl { get; set; }
		public string ComponentName { get; set; }
		public Color ColorBack { get; set; }
		public Image ImageLeft { get; set; }
		public Image ImageRight { get; set; }
		public bool TextFromControl { get; set; }
		public Color TransparentColor { get; set; }

		public string Label
		{
			get { return label; }
			set
			{
				label = value ?? "";
				Owner?.UpdateStrip();
			}
		}

		/// <summary>A hidden tab has no button in the strip.</summary>
		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				Owner?.UpdateStrip();
			}
		}

		public bool Selected
		{
			get { return selected; }
			set
			{
				selected = value;
				if (value && Owner != null)
					Owner.SelectedIndex = Owner.TabCollection.IndexOf(this);
			}
		}

		internal void SetSelected(bool value)
		{
			selected = value;
		}

		internal string DisplayText
		{
			get { return label.Length == 0 && TextFromControl && RelatedControl != null ? RelatedControl.Text : label; }
		}
	}

	public class TabItemCollection : Collection<TabItem>
	{
		private readonly TabControlEx owner;

		internal TabItemCollection(TabControlEx owner)
		{
			this.owner = owner;
		}

		public void AddRange(TabItem[] items)
		{
			foreach (TabItem item in items)
				Add(item);
		}

		protected override void InsertItem(int index, TabItem item)
		{
			base.InsertItem(index, item);
			item.Owner = owner;
			owner.UpdateStrip();
		}

		protected override void SetItem(int index, TabItem item)
		{
			this[index].Owner = null;
			base.SetItem(index, item);
			item.Owner = owner;
			owner.UpdateStrip();
		}

		protected override void RemoveItem(int index)
		{
			this[index].Owner = null;
			base.RemoveItem(index);
			owner.UpdateStrip();
		}

		protected override void ClearItems()
		{
			foreach (TabItem item in this)
				item.Owner = null;
			base.ClearItems();
			owner.UpdateStrip();
		}
	}

	public class TabControlEx : Control, ISupportInitialize
	{
		private readonly ToolStrip strip = new ToolStrip();
		private readonly TabItemCollection tabCollection;
		private int selectedIndex = -1;
		private bool initializing;

		public TabControlEx()
		{
			tabCollection = new TabItemCollection(this);
			strip.GripStyle = ToolStripGripStyle.Hidden;
			strip.Dock = DockStyle.Top;
			strip.CanOverflow = true;
			Controls.Add(strip);
		}

		public TabItemCollection TabCollection
		{
			get { return tabCollection; }
		}

		/// <summary>The page shown at start-up.</summary>
		public Control ActiveControl { get; set; }

		public DockStyle TabStripAlignment
		{
			get { return strip.Dock; }
			set
			{
				strip.Dock = value == DockStyle.None || value == DockStyle.Fill ? DockStyle.Top : value;
				strip.LayoutStyle = strip.Dock == DockStyle.Left || strip.Dock == DockStyle.Right
					? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
			}
		}

		public new TabStripLayout Layout { get; set; }
		public TabStripStyle Style { get; set; }
		public VisualStyle VisualStyle { get; set; }
		public bool ActiveTabBold { get; set; }
		public bool AlwaysCalcSizeForBoldFont { get; set; }
		public bool CenterItemContentIfExtraSize { get; set; }
		public Color ControlAreaBorderColor { get; set; }
		public Padding ControlAreaBorderSize { get; set; }
		public bool DrawControlAreaBorder { get; set; }
		public int FixedItemSize { get; set; }
		public bool HorizontalTextAlways { get; set; }
		public int RightImageMargin { get; set; }
		public Padding TabAreaPadding { get; set; }
		public Padding TabItemPadding { get; set; }
		public int TextMargin { get; set; }
		public bool UseGlobalVisualManager { get; set; }

		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (value < 0 || value >= tabCollection.Count)
					return;
				selectedIndex = value;
				for (int i = 0; i < tabCollection.Count; i++)
				{
					TabItem tab = tabCollection[i];
					tab.SetSelected(i == value);
					Control page = tab.RelatedControl;
					if (page != null && page != tabCollection[value].RelatedControl)
						page.Visible = false;
				}
				Control selectedPage = tabCollection[value].RelatedControl;
				if (selectedPage != null)
				{
					selectedPage.Visible = true;
					selectedPage.BringToFront();
				}
				UpdateStrip();
			}
		}

		void ISupportInitialize.BeginInit()
		{
			initializing = true;
		}

		/// <summary>Opens the tab marked Selected, else the one of ActiveControl, else the first.</summary>
		void ISupportInitialize.EndInit()
		{
			initializing = false;
			int index = -1;
			for (int i = 0; i < tabCollection.Count && index < 0; i++)
				if (tabCollection[i].Selected)
					index = i;
			for (int i = 0; i < tabCollection.Count && index < 0; i++)
				if (ActiveControl != null && tabCollection[i].RelatedControl == ActiveControl)
					index = i;
			SelectedIndex = Math.Max(index, 0);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is TabbedPanel)
			{
				e.Control.Dock = DockStyle.Fill;
				e.Control.BringToFront();
			}
		}

		internal void UpdateStrip()
		{
			if (initializing)
				return;
			// A tab picked from the overflow menu is disposed below; the menu is closed first, or it stays on screen.
			strip.OverflowButton.HideDropDown();
			strip.SuspendLayout();
			while (strip.Items.Count > 0)
				strip.Items[0].Dispose();
			for (int i = 0; i < tabCollection.Count; i++)
			{
				int index = i;
				TabItem tab = tabCollection[i];
				ToolStripButton button = new ToolStripButton(tab.DisplayText, tab.ImageLeft);
				button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
				button.ImageTransparentColor = tab.TransparentColor;
				button.Checked = i == selectedIndex;
				button.Visible = tab.Visible;
				button.Click += delegate { SelectedIndex = index; };
				strip.Items.Add(button);
			}
			strip.ResumeLayout();
		}
	}
}
