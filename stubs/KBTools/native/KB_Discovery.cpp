// Stands in for KB_Discovery.dll, the SC LAN module discovery tool. There are no SC LAN modules on
// the network here: the modules "on the network" are the ones declared in the file named by the
// environment variable KB_DISCOVERY_MODULES, one a line:
//     <IPv4 address> <MAC aa:bb:cc:dd:ee:ff> <box type> [<I/O type of slot 0> ... up to 8 slots]
// Numbers are decimal or 0x hex; '#' starts a comment. Discovery finds the declared modules whose
// address lies in the /24 network given to StartDiscovery, and nothing else.
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <cstdint>

#pragma pack(push, 1)
// Byte layout of TDISCOVERY_STRUCT as the callers lay it out: addresses with the last octet first,
// ports in little-endian order, 8 I/O slots of type and vendor.
struct TDiscovery
{
	uint8_t Detected;
	uint8_t MACAddr[6];
	uint8_t IPAddr[4];
	uint8_t SubnetMask[4];
	uint8_t GatewayAddr[4];
	uint8_t TCPUserPort[2];
	uint8_t TCPMirrorPort[2];
	uint8_t UDPUserPort[2];
	uint8_t BoxType;
	uint8_t VendorID;
	uint8_t Reserved;
	uint8_t IOSlotInfo[16];
};
#pragma pack(pop)

static const int MaxBoxes = 255;
static TDiscovery boxes[MaxBoxes];
static int boxCount = 0;
static bool running = false;
static uint32_t baseAddress = 0;

static bool ParseIp(const char* text, uint8_t octets[4])
{
	unsigned a, b, c, d;
	char rest;
	if (sscanf(text, "%u.%u.%u.%u%c", &a, &b, &c, &d, &rest) != 4 || a > 255 || b > 255 || c > 255 || d > 255) return false;
	octets[0] = (uint8_t)a; octets[1] = (uint8_t)b; octets[2] = (uint8_t)c; octets[3] = (uint8_t)d;
	return true;
}

static bool ParseMac(const char* text, uint8_t mac[6])
{
	unsigned m[6];
	char rest;
	if (sscanf(text, "%x:%x:%x:%x:%x:%x%c", &m[0], &m[1], &m[2], &m[3], &m[4], &m[5], &rest) != 6) return false;
	for (int i = 0; i < 6; i++)
	{
		if (m[i] > 255) return false;
		mac[i] = (uint8_t)m[i];
	}
	return true;
}

static bool ParseByte(const char* text, uint8_t* value)
{
	char* end;
	unsigned long v = strtoul(text, &end, 0);
	if (*text == '\0' || *end != '\0' || v > 255) return false;
	*value = (uint8_t)v;
	return true;
}

// Reads the declared modules of the network into the box table; a line that does not parse is
// left out.
static void ReadDeclaredModules()
{
	boxCount = 0;
	const char* path = getenv("KB_DISCOVERY_MODULES");
	if (path == NULL || *path == '\0') return;
	FILE* file = fopen(path, "r");
	if (file == NULL) return;
	char line[512];
	while (boxCount < MaxBoxes && fgets(line, sizeof(line), file) != NULL)
	{
		char* hash = strchr(line, '#');
		if (hash != NULL) *hash = '\0';
		char* fields[11];
		int n = 0;
		for (char* token = strtok(line, " \t\r\n"); token != NULL && n < 11; token = strtok(NULL, " \t\r\n")) fields[n++] = token;
		if (n < 3) continue;
		uint8_t ip[4], mac[6], boxType;
		if (!ParseIp(fields[0], ip) || !ParseMac(fields[1], mac) || !ParseByte(fields[2], &boxType)) continue;
		if (ip[0] != (baseAddress & 0xFF) || ip[1] != ((baseAddress >> 8) & 0xFF) || ip[2] != ((baseAddress >> 16) & 0xFF)) continue;
		TDiscovery box;
		memset(&box, 0, sizeof(box));
		bool valid = true;
		for (int slot = 0; slot + 3 < n && slot < 8; slot++)
		{
			if (!ParseByte(fields[slot + 3], &box.IOSlotInfo[slot * 2])) valid = false;
		}
		if (!valid) continue;
		box.Detected = 1;
		memcpy(box.MACAddr, mac, 6);
		for (int i = 0; i < 4; i++) box.IPAddr[i] = ip[3 - i];
		box.SubnetMask[0] = 0; box.SubnetMask[1] = 255; box.SubnetMask[2] = 255; box.SubnetMask[3] = 255;
		box.GatewayAddr[0] = 1; box.GatewayAddr[1] = ip[2]; box.GatewayAddr[2] = ip[1]; box.GatewayAddr[3] = ip[0];
		box.BoxType = boxType;
		boxes[boxCount++] = box;
	}
	fclose(file);
}

extern "C"
{
	// The base address holds the network's first octet in its lowest byte.
	int StartDiscovery(uint32_t BaseAddress)
	{
		baseAddress = BaseAddress;
		boxCount = 0;
		running = true;
		return 1;
	}

	int CloseDiscovery()
	{
		running = false;
		boxCount = 0;
		return 1;
	}

	int ResetBoxTable()
	{
		boxCount = 0;
		return 1;
	}

	// One discovery round: the table then holds the modules on the network now.
	void ProcessDiscovery()
	{
		if (running) ReadDeclaredModules();
	}

	// Copies box UID into the caller's buffer, at most MaxSize bytes; 1 when there is such a box,
	// else 0.
	int RetrieveBox(int UID, char* BoxIDStruct, int MaxSize)
	{
		if (UID < 0 || UID >= boxCount || BoxIDStruct == NULL || MaxSize <= 0) return 0;
		size_t size = (size_t)MaxSize < sizeof(TDiscovery) ? (size_t)MaxSize : sizeof(TDiscovery);
		memcpy(BoxIDStruct, &boxes[UID], size);
		return 1;
	}
}
