namespace SharedLibrary.Devices
{
	/// <summary>
	/// How a device is reached. The settings panels name the same transport differently (TCP, Tcp,
	/// LANTCP; UDP, Udp, LANUDP; Serial, RS232), so those names share one value.
	/// </summary>
	public enum DeviceSocketType : int
	{
		UDP = 0,
		TCP = 1,
		None = 2,
		Serial = 3,
		SerialOverUDP = 4,
		Udp = UDP,
		Tcp = TCP,
		LANUDP = UDP,
		LANTCP = TCP,
		RS232 = Serial,
	}
}
