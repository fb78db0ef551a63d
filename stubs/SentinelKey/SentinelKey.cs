// Stands in for the Sentinel Keys licence dongle API (SentinelKey, SentinelKeysLicense). No dongle
// can be reached here, so every call reports that none is present.

/// <summary>
/// The dongle. Every call answers with DeviceNotFound: no licence is granted, nothing is read and
/// no counter changes.
/// </summary>
public class SentinelKey
{
	/// <summary>
	/// Status of every call: no dongle attached. Any status other than 0 is a failure.
	/// </summary>
	private const uint DeviceNotFound = 1;

	public uint SFNTGetLicense(uint devID, byte[] softwareKey, uint licID, uint flags)
	{
		return DeviceNotFound;
	}

	public uint SFNTReadString(uint featureID, byte[] buffer, uint length)
	{
		return DeviceNotFound;
	}

	public uint SFNTCounterDecrement(uint featureID, uint decrementValue)
	{
		return DeviceNotFound;
	}
}

/// <summary>
/// The licence data handed to the dongle. There is no key here.
/// </summary>
public class SentinelKeysLicense
{
	public static readonly byte[] SOFTWARE_KEY = new byte[0];
}
