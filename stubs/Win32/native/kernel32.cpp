// Stands in for the kernel32.dll calls GlobalMemoryStatus and GetSystemPowerStatus, answered from
// the Linux kernel's /proc/meminfo and /sys/class/power_supply.
#include <cstdio>
#include <cstring>
#include <cstdint>
#include <dirent.h>

#pragma pack(push, 4)
// MEMORYSTATUS as the callers' MemoryStatus structure lays it out (32-bit sizes).
struct MemoryStatus
{
	uint32_t Length;
	uint32_t MemoryLoad;
	uint32_t TotalPhys;
	uint32_t AvailPhys;
	uint32_t TotalPageFile;
	uint32_t AvailPageFile;
	uint32_t TotalVirtual;
	uint32_t AvailVirtual;
};
#pragma pack(pop)

struct SystemPowerStatus
{
	uint8_t ACLineStatus;
	uint8_t BatteryFlag;
	uint8_t BatteryLifePercent;
	uint8_t Reserved1;
	uint32_t BatteryLifeTime;
	uint32_t BatteryFullLifeTime;
};

static uint32_t Clamp(unsigned long long bytes)
{
	return bytes > 0xFFFFFFFFull ? 0xFFFFFFFFu : (uint32_t)bytes;
}

static bool ReadLine(const char* path, char* buffer, int size)
{
	FILE* file = fopen(path, "r");
	if (file == NULL) return false;
	bool ok = fgets(buffer, size, file) != NULL;
	fclose(file);
	if (ok) buffer[strcspn(buffer, "\r\n")] = '\0';
	return ok;
}

extern "C"
{
	void GlobalMemoryStatus(MemoryStatus* stat)
	{
		unsigned long long total = 0, available = 0, swapTotal = 0, swapFree = 0, value;
		char key[64], line[256];
		FILE* file = fopen("/proc/meminfo", "r");
		if (file != NULL)
		{
			while (fgets(line, sizeof(line), file) != NULL)
			{
				if (sscanf(line, "%63[^:]: %llu", key, &value) != 2) continue;
				if (strcmp(key, "MemTotal") == 0) total = value * 1024;
				else if (strcmp(key, "MemAvailable") == 0) available = value * 1024;
				else if (strcmp(key, "SwapTotal") == 0) swapTotal = value * 1024;
				else if (strcmp(key, "SwapFree") == 0) swapFree = value * 1024;
			}
			fclose(file);
		}
		memset(stat, 0, sizeof(MemoryStatus));
		stat->Length = sizeof(MemoryStatus);
		stat->MemoryLoad = total == 0 ? 0 : (uint32_t)((total - available) * 100 / total);
		stat->TotalPhys = Clamp(total);
		stat->AvailPhys = Clamp(available);
		stat->TotalPageFile = Clamp(total + swapTotal);
		stat->AvailPageFile = Clamp(available + swapFree);
		stat->TotalVirtual = 0xFFFFFFFFu;
		stat->AvailVirtual = 0xFFFFFFFFu;
	}

	// AC line and the first battery, as the kernel reports them; no battery gives flag 128.
	int GetSystemPowerStatus(SystemPowerStatus* sps)
	{
		memset(sps, 0, sizeof(SystemPowerStatus));
		sps->ACLineStatus = 255;
		sps->BatteryFlag = 128;
		sps->BatteryLifePercent = 255;
		sps->BatteryLifeTime = 0xFFFFFFFFu;
		sps->BatteryFullLifeTime = 0xFFFFFFFFu;
		DIR* dir = opendir("/sys/class/power_supply");
		if (dir == NULL) return 1;
		char path[512], text[64];
		bool battery = false;
		for (dirent* entry = readdir(dir); entry != NULL; entry = readdir(dir))
		{
			if (entry->d_name[0] == '.') continue;
			snprintf(path, sizeof(path), "/sys/class/power_supply/%s/type", entry->d_name);
			if (!ReadLine(path, text, sizeof(text))) continue;
			if (strcmp(text, "Mains") == 0)
			{
				snprintf(path, sizeof(path), "/sys/class/power_supply/%s/online", entry->d_name);
				if (ReadLine(path, text, sizeof(text))) sps->ACLineStatus = text[0] == '1' ? 1 : 0;
			}
			else if (strcmp(text, "Battery") == 0 && !battery)
			{
				battery = true;
				snprintf(path, sizeof(path), "/sys/class/power_supply/%s/capacity", entry->d_name);
				int percent = -1;
				if (ReadLine(path, text, sizeof(text)) && sscanf(text, "%d", &percent) == 1 && percent >= 0 && percent <= 100)
				{
					sps->BatteryLifePercent = (uint8_t)percent;
					sps->BatteryFlag = percent > 66 ? 1 : percent < 5 ? 4 : percent < 33 ? 2 : 0;
				}
				else sps->BatteryFlag = 255;
				snprintf(path, sizeof(path), "/sys/class/power_supply/%s/status", entry->d_name);
				if (ReadLine(path, text, sizeof(text)) && strcmp(text, "Charging") == 0) sps->BatteryFlag |= 8;
			}
		}
		closedir(dir);
		return 1;
	}
}
