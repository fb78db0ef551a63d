using System;
using System.Runtime.InteropServices;

namespace scdesigner.IPhone
{
	/// <summary>
	/// The image list drag functions of comctl32, which show the dragged tree node.
	/// </summary>
	public class DragHelper
	{
		[DllImport("comctl32.dll")]
		public static extern bool InitCommonControls();

		/// <summary>
		/// BeginDrag must come before DragEnter and DragMove, and EndDrag closes the drag; the
		/// hotspot is the cursor's offset from the image's upper-left corner.
		/// </summary>
		[DllImport("comctl32.dll", CharSet = CharSet.Auto)]
		public static extern bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);

		[DllImport("comctl32.dll", CharSet = CharSet.Auto)]
		public static extern bool ImageList_DragMove(int x, int y);

		[DllImport("comctl32.dll", CharSet = CharSet.Auto)]
		public static extern void ImageList_EndDrag();

		/// <summary>
		/// x and y are relative to the window at hwndLock, which stays locked for drawing until
		/// DragLeave.
		/// </summary>
		[DllImport("comctl32.dll", CharSet = CharSet.Auto)]
		public static extern bool ImageList_DragEnter(IntPtr hwndLock, int x, int y);

		[DllImport("comctl32.dll", CharSet = CharSet.Auto)]
		public static extern bool ImageList_DragLeave(IntPtr hwndLock);

		[DllImport("comctl32.dll", CharSet = CharSet.Auto)]
		public static extern bool ImageList_DragShowNolock(bool fShow);
	}
}
