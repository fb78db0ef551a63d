// Stands in for the winmm.dll wave output volume (waveOutGetVolume / waveOutSetVolume). There is
// no sound device here: the stand-in keeps the volume the program sets, low word left channel,
// high word right channel, and reports it back.
#include <cstdint>

static uint32_t volume = 0xFFFFFFFFu;

extern "C"
{
	int waveOutGetVolume(void* hwo, uint32_t* dwVolume)
	{
		(void)hwo;
		if (dwVolume == 0) return 11; // MMSYSERR_INVALPARAM
		*dwVolume = volume;
		return 0;
	}

	int waveOutSetVolume(void* hwo, uint32_t dwVolume)
	{
		(void)hwo;
		volume = dwVolume;
		return 0;
	}
}
