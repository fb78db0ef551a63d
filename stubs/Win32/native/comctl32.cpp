// Stands in for the comctl32.dll image list drag calls. The image list handles of Windows Forms
// here are not comctl32 image lists, so no drag image is drawn; the stand-in keeps the drag
// state the calls set (which image, hot spot, locked window, position, shown) so that each call
// answers as the real one does: BeginDrag fails while a drag is on, the others need a drag.
#include <cstdint>

static bool dragging = false;
static bool shown = false;
static void* trackList = 0;
static int trackImage = 0, hotX = 0, hotY = 0, posX = 0, posY = 0;
static void* lockWindow = 0;

extern "C"
{
	int InitCommonControls()
	{
		return 1;
	}

	int ImageList_BeginDrag(void* himlTrack, int iTrack, int dxHotspot, int dyHotspot)
	{
		if (dragging || himlTrack == 0 || iTrack < 0) return 0;
		dragging = true;
		trackList = himlTrack; trackImage = iTrack; hotX = dxHotspot; hotY = dyHotspot;
		return 1;
	}

	int ImageList_DragMove(int x, int y)
	{
		if (!dragging) return 0;
		posX = x; posY = y;
		return 1;
	}

	void ImageList_EndDrag()
	{
		dragging = false;
		shown = false;
		trackList = 0;
		lockWindow = 0;
	}

	int ImageList_DragEnter(void* hwndLock, int x, int y)
	{
		if (!dragging) return 0;
		lockWindow = hwndLock; posX = x; posY = y; shown = true;
		return 1;
	}

	int ImageList_DragLeave(void* hwndLock)
	{
		if (!dragging || hwndLock != lockWindow) return 0;
		lockWindow = 0; shown = false;
		return 1;
	}

	int ImageList_DragShowNolock(int fShow)
	{
		if (!dragging) return 0;
		shown = fShow != 0;
		return 1;
	}
}
