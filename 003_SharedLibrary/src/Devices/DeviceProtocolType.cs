namespace SharedLibrary.Devices
{
	/// <summary>
	/// The kind of device, stored with every device. EIB and SiemensN146 are other names of the
	/// KNX router EIBN146, SiemensN148 of the KNX gateway EIBN148.
	/// </summary>
	public enum DeviceProtocolType : int
	{
		Raw = 0,
		SCMaster16 = 1,
		WingsPlatinum = 2,
		OwnDevice = 3,
		EIBN146 = 4,
		ABBIPGateway = 5,
		MIX16x4 = 6,
		SCLanIR = 7,
		SCMaster4 = 8,
		SCMasterLite = 9,
		WebResource = 10,
		SCNetModule = 11,
		SCPCControl = 12,
		SCMediaEnginePlayer = 13,
		Logic = 14,
		SCLanDMX512InOut = 15,
		SCLanRelayOut8 = 16,
		SCLanSwitchIn = 17,
		OutlookCalendar = 18,
		SCTouchControlRemote = 19,
		SCRemote = 20,
		UPnP = 21,
		RSSFeed = 22,
		EIBN148 = 23,
		LCN = 24,
		EMail = 25,
		iTachIR = 26,
		iTachRelay = 27,
		Keyboard = 28,
		EIB = EIBN146,
		SiemensN146 = EIBN146,
		SiemensN148 = EIBN148,
	}
}
