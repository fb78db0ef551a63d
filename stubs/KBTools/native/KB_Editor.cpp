// Stands in for the SC LAN module tools KB_DMX_Editor.dll, KB_IO_Editor.dll, KB_Net_Editor.dll
// and KB_Firmware_Uploader.dll (this source is built once for each). The vendor's editor windows
// talk to a module on the network; there is none here, so opening an editor shows nothing and
// reports that no module answered.
#include <cstdint>

static bool created = false;
static bool opened = false;

extern "C"
{
	int editor_create()
	{
		created = true;
		return 1;
	}

	int editor_destroy()
	{
		created = false;
		opened = false;
		return 1;
	}

	void editor_close()
	{
		opened = false;
	}

	// Any further argument some callers pass (a reserved value) is not read. Returns 0: the
	// editor did not open, as no module answers at TargetIP.
	int editor_open(int ParentHandle, uint32_t TargetIP, uint32_t Slot, uint32_t ExtraParam)
	{
		(void)ParentHandle; (void)TargetIP; (void)Slot; (void)ExtraParam;
		opened = false;
		return created ? 0 : -1;
	}
}
