/*
 * Returns the hardware address of the first wireless adapter found, as the hex string
 * PhysicalAddress.ToString produces. If no wireless adapter exists or enumeration throws, the
 * result is empty.
 */
using System;
using System.Management;

namespace scdesigner
{
	public class SCMacAddress
	{
		public static string MacAddress
		{
			get
			{
                try
                {
                    foreach (System.Net.NetworkInformation.NetworkInterface adapter in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (adapter.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211)
                        {
                            return adapter.GetPhysicalAddress().ToString();
                        }
                    }
                }
                catch (System.Exception)
                {
                }
				// Reached when no wireless adapter matched or the lookup threw.
				return "";
			}
		}

		public SCMacAddress()
		{
		}
	}
}
