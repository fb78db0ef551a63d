// Stands in for the BCGSoft library: the enums and the command bar layout record that the designer
// code names. Only the values the callers use are declared; the designer code also casts plain
// integers to some of them.
using System;

namespace BCGSoft.Shared
{
	/// <summary>Edges of a form that command bars and panes may dock to.</summary>
	[Flags]
	public enum DockEdge
	{
		DE_NONE = 0,
		Top = 1,
		Bottom = 2,
		Left = 4,
		Right = 8,
		DE_TOP = Top,
		DE_ALL = Top | Bottom | Left | Right,
		Fill = 16
	}

	public enum IMAGES_IDS
	{
		IMAGES_IDS_NONE = -1,
		IDB_DEFAULT = 0,
		IMAGES_IDS_DESIGNERBOTTOMRIGHT = 1
	}

	public enum PendingVisibleState
	{
		Visible
	}

	public enum TabStripStyle
	{
		Station
	}
}

namespace BCGSoft.Visualization
{
	public enum VisualStyle
	{
		Office2003,
		Office2007,
		Office2007White,
		Office2007Carbon,
		Office2007Obsidian,
		OfficeBlue,
		Office2010WithFewColors
	}
}

namespace BCGSoft.ControlBars
{
	public enum HDPIImageMode
	{
		Default,
		Auto,
		Low,
		NoHDPI,
		DrawAsIs,
		OriginalSize,
		ScaleAlways
	}

	public enum DockingStyle
	{
		RecentDragMethod
	}

	public enum OverlapAutoHideButtonsType
	{
		OAH_BAR_TOOLBAR
	}
}

namespace BCGSoft.Controls.Shared
{
	public enum CommandButtonVisualState
	{
		Default,
		None,
		Normal,
		Standard,
		Flat,
		Hover,
		Inactive,
		Icon,
		IconAndText,
		MenuItem,
		Toolbar,
		HighlightButton,
		Unchecked_Unlocked,
		Unchecked_Locked,
		VisualState,
		VisualState_0,
		AllVisualStates
	}
}

namespace BCGSoft.Controls.TabStrip
{
	public enum TabStripLayout
	{
		Metro
	}
}

namespace BCGSoft.Design.Shared
{
	using BCGSoft.Shared;

	/// <summary>Where a toolbar sits: the edge it docks to (DE_NONE: it is hosted elsewhere, e.g.
	/// in a docking pane) and its row on that edge.</summary>
	public class CommandBarInfo
	{
		public CommandBarInfo(bool floating, int row, DockEdge edge)
		{
			Floating = floating;
			Row = row;
			Edge = edge;
		}

		internal bool Floating { get; }
		internal int Row { get; }
		internal DockEdge Edge { get; }
	}
}
