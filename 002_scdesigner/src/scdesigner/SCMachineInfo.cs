/*
 * Gathers machine identifiers and network state through WMI queries and the .NET network interface
 * API. The volume serial's ASCII text goes straight through HexEncoding.ToString, while MAC
 * addresses are MD5-hashed first and the hash goes through it. The CPU id falls back to the
 * operating system serial and then to "0". On Mono, where WMI throws NotImplementedException, the
 * volume serial comes from the root file system id read through the C library's statvfs. The
 * wireless query also writes status fields on SCDesigner as a side effect, and a static property
 * reports whether any non-loopback adapter is up.
 */
using System;
using System.Text;
using System.Management;
using System.Data;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using SharedLibrary.Helper;

namespace scdesigner
{
    public class SCMachineInfo
    {
        /// <summary>
        /// No hash is computed here: the serial's ASCII bytes go straight to HexEncoding.ToString.
        /// An empty or null letter defaults to C, which gives the WMI path
        /// win32_logicaldisk.deviceid="C:".
        /// </summary>
        public string GetVolumeSerialMD5(string strDriveLetter)
        {
            if (strDriveLetter == "" || strDriveLetter == null)
                strDriveLetter = "C";

            string serial;
            try
            {
                ManagementObject driveInfo = new ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
                driveInfo.Get();
                // Only NotImplementedException triggers the fallback; other WMI errors propagate
                // to the caller.
                serial = driveInfo["VolumeSerialNumber"].ToString();
            }
            catch (NotImplementedException)
            {
                // Mono has no WMI. Drive letters stand for the root there (MONO_IOMAP), whose
                // file system id serves as the volume serial.
                serial = UnixVolumeSerial("/");
            }
            byte[] b = ASCIIEncoding.ASCII.GetBytes(serial);
            return HexEncoding.ToString(b);
        }

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error return the C library's error code after a
        /// failed call.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int statvfs(string path, byte[] buf);

        /// <summary>
        /// The low 32 bits of the file system id, as 8 hex digits like a volume serial. f_fsid is
        /// the ninth of the unsigned long fields of the C library's struct statvfs.
        /// </summary>
        private static string UnixVolumeSerial(string path)
        {
            // The C library fills this raw buffer, and the one needed field is read at a computed
            // offset instead of being declared as a marshalled struct.
            byte[] buf = new byte[256];
            if (statvfs(path, buf) != 0)
                throw new System.IO.IOException("statvfs " + path + ": error " + Marshal.GetLastWin32Error());
            // Eight word-sized fields come before f_fsid, so the offset is 8 × 8 = 64 bytes in a
            // 64-bit process and 8 × 4 = 32 in a 32-bit one. BitConverter reads four bytes in host
            // byte order and formats them as eight uppercase hex digits.
            return BitConverter.ToUInt32(buf, 8 * IntPtr.Size).ToString("X8");
        }

        /// <summary>
        /// Takes the first adapter that has a MAC and whose Name starts with the fixed vendor
        /// prefix, strips the colons and returns the MD5 through HexEncoding. If no adapter
        /// matches, it returns an empty string. An adapter with a MAC but a null Name throws at
        /// StartsWith.
        /// </summary>
        internal string GetWiredMacAddress()
        {
            string strMACAddresses;
            ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapter");
            ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();

            strMACAddresses = string.Empty;
            foreach (ManagementObject managementObject in managementObjectCollection)
            {
                if (managementObject != null)
                {
                    if (managementObject["MacAddress"] != null && ((string)managementObject["Name"]).StartsWith("Realtek"))
                    {
                        strMACAddresses += managementObject["MacAddress"].ToString();
                        break;
                    }
                }
                // Dispose runs for each adapter passed over; the matched one leaves the loop
                // through break before reaching this line.
                managementObject.Dispose();
            }

            if (strMACAddresses.Length > 0)
            {
                // Colons are removed before hashing, so AA:BB:CC:DD:EE:FF and AABBCCDDEEFF give
                // the same hash.
                strMACAddresses = strMACAddresses.Replace(":", "");

                byte[] b = new MD5CryptoServiceProvider().ComputeHash(ASCIIEncoding.ASCII.GetBytes(strMACAddresses));
                return HexEncoding.ToString(b);
            }
            return "";
        }
        

        /// <summary>
        /// Any adapter configuration with a MAC qualifies, not just one vendor's, but only the
        /// first one found is hashed. With none, the MD5 of the empty string is returned instead of
        /// an empty result.
        /// </summary>
        public string GetMACAddressesMD5()
        {
            string strMACAddresses;
            ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();

            strMACAddresses = string.Empty;
            foreach (ManagementObject managementObject in managementObjectCollection)
            {
                if (managementObject != null)
                {
                    if (managementObject["MacAddress"] != null)
                    {
                        strMACAddresses += managementObject["MacAddress"].ToString();
                        break;
                    }
                }
                managementObject.Dispose();
            }

            strMACAddresses = strMACAddresses.Replace(":", "");

            byte[] b = new MD5CryptoServiceProvider().ComputeHash(ASCIIEncoding.ASCII.GetBytes(strMACAddresses));
            return HexEncoding.ToString(b);
        }

        /// <summary>
        /// Concatenates the ProcessorId of every processor instance, so two sockets give two ids
        /// run together. Any exception, such as a null ProcessorId, falls through to the operating
        /// system serial, and if that fails too the result is "0". With zero instances, the first
        /// query returns an empty string and no fallback runs.
        /// </summary>
        public string GetCPUId()
        {
            try
            {
                string cpuInfo = string.Empty;
                string temp = string.Empty;
                ManagementClass mgmtClass = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mgmtClass.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    cpuInfo += mo.Properties["ProcessorId"].Value.ToString();
                }
                return cpuInfo;
            }
            catch (Exception) { }
            try
            {
                string cpuInfo = string.Empty;
                string temp = string.Empty;
                ManagementClass mgmtClass = new ManagementClass("Win32_OperatingSystem");
                ManagementObjectCollection moc = mgmtClass.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    cpuInfo += mo.Properties["SerialNumber"].Value.ToString();
                }
                return cpuInfo;
            }
            catch (Exception) { }
            return "0";
        }

        public double GetWirelessStrength()
        {
            // -90 is both the result when nothing matches or WMI fails and the threshold for
            // connected: only values above it count.
            double uiStrength = -90;
            try
            {
                ManagementScope scope = new ManagementScope("root\\wmi");
                ObjectQuery query = new ObjectQuery("SELECT * FROM MSNdis_80211_ReceivedSignalStrength Where active=true");
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
                {
                    using (ManagementObjectCollection objectCollection = searcher.Get())
                    {
                        foreach (ManagementObject mgtObj in objectCollection)
                        {
                            // The WMI InstanceName is matched as a substring of each interface
                            // Description. Every matching interface rewrites the SCDesigner status
                            // fields, so the last match wins.
                            NetworkInterface[] networkInter = NetworkInterface.GetAllNetworkInterfaces();
                            string strInstName = mgtObj["InstanceName"].ToString();
                            for (int i = 0; i < networkInter.Length; i++)
                            {
                                if (networkInter[i].Description.IndexOf(strInstName) > -1)
                                {
                                    if (networkInter[i].OperationalStatus == OperationalStatus.Up)
                                    {
                                        SCDesigner.WirelessStatus = true;
                                        SCDesigner.WirelessMacAddress = networkInter[i].GetPhysicalAddress().ToString();
                                        // For example, -60 sets the text to CONNECTED, while -90
                                        // or lower sets DISCONNECTED even though WirelessStatus
                                        // stays true.
                                        uiStrength = Convert.ToDouble(mgtObj["Ndis80211ReceivedSignalStrength"]);
                                        if (uiStrength > -90)
                                        {
                                            SCDesigner.WirelessStatusText = SCDesigner.RM.GetString("CONNECTED");
                                        }
                                        else
                                        {
                                            SCDesigner.WirelessStatusText = SCDesigner.RM.GetString("DISCONNECTED");
                                        }
                                    }
                                    else
                                    {
                                        SCDesigner.WirelessStatus = false;
                                        SCDesigner.WirelessStatusText = SCDesigner.RM.GetString("DISCONNECTED");
                                    }
                                }
                            }
                            networkInter = null;
                            mgtObj.Dispose();
                            // Only the first active WMI result is examined.
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {}            
            return uiStrength;
        }

        /// <summary>
        /// True as soon as one non-loopback interface reports Up; an error during enumeration
        /// yields false rather than propagating.
        /// </summary>
        public static bool AnyNetworkAdapterConnected
        {
            get
            {
                try
                {
                    foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                            return true;
                    }
                }
                catch (Exception)
                { }

                return false;
            }
        }


    }
}
