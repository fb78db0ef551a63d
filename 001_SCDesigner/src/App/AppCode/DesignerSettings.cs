/*
 * Holds the designer's user preferences in memory and moves them to and from the application's
 * persisted settings store. A static loader builds a filled-in instance. It fills blank path,
 * network-range and server-name settings with computed defaults, writes those defaults back to the
 * store, collects design names from the designs folder and tries to create missing working
 * folders. Callers then read or change the public fields directly. A save method copies the fields
 * back into the store, persists it and hands a config path to a backup helper. The Design and
 * Language properties differ: they read and write the store directly instead of keeping a field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SCDesigner.Properties;
using System.Drawing;
using System.IO;
using SharedLibrary.Helper;
using System.Net;
using System.Net.Sockets;
using SharedLibrary.Code.Templates;
using System.Threading;
using System.Globalization;

namespace SCDesigner.App.AppCode
{
    /// <summary>
    /// Field changes stay in memory until Save copies them into Properties.Settings.Default; Design
    /// and Language write straight into that object instead, and it reaches disk at the next
    /// Settings.Default.Save.
    /// </summary>
    internal class DesignerSettings
    {
        #region Members

        //**** General ***********************

        public bool LaunchNetworkServerOnStartup = true;
        public bool ActivateMulticast = true;
        public List<string> ExternalPrograms = new List<string>();
        public bool CreateBackup = true;
        public int BackupInterval = 10;
        /// <summary>
        /// Load converts the stored string by enum name and falls back to NewProject, and Save
        /// stores ToString(), so renaming an enum member turns old stored values into the fallback.
        /// </summary>
        public StartupAction StartupAction;

        //**** Paths ************************
        public string PathProjects = Application.StartupPath;
        /// <summary>
        /// The Application.StartupPath defaults apply only to instances built with new; Load
        /// replaces every path field with the stored value, or for six of them a computed folder
        /// when the stored value is empty.
        /// </summary>
        public string PathTemplates = Application.StartupPath;
        public string PathDrivers = Application.StartupPath;
        public string PathImages = Application.StartupPath;
        public string PathWingsPlatinum = Application.StartupPath;
        public string PathWingsPlatinum3 = Application.StartupPath;
        public string PathWingsPlatinum4 = Application.StartupPath;
        public string PathIxvaraPC = Application.StartupPath;
        public string PathEventList = Application.StartupPath;
        public string PathDesigns = Application.StartupPath;

        //**** Network ***********************

        public string MulticastAddress = "224.0.0.1";
        /// <summary>
        /// Ports are kept as strings, exactly as stored; the shown code neither parses nor
        /// range-checks them.
        /// </summary>
        public string MulticastPort = "52000";
        public string ServerName = "";
        public string LastConnectToIP = "10.0.0.1";
        public string ProxyAddress = "";
        public int ProxyPort;
        public bool ProxyUsed = false;
        /// <summary>Address the update information and the updates are downloaded from.</summary>
        public string UpdateServer = "http://updates.example/files/IXVARA2/";
        /// <summary>Address of the licence database when the licence host does not answer.</summary>
        public string LicenseServer = "10.0.0.11";
        public bool ActivateSCLAN=false;
        /// <summary>
        /// Save writes at most MaxMRUEntries items from the front of this list, so entries beyond
        /// that limit are not persisted.
        /// </summary>
        public List<string> MRU=new List<string>();
        /// <summary>
        /// Load replaces an empty stored range with the host's first IPv4 network ending in .0, or
        /// a fixed fallback, and saves it, so this default is computed only while the stored value
        /// is empty.
        /// </summary>
        public string SCLANNetworkRange = "127.0.0.0";
        public string NetworkServerPort = "4050";

        //**** Design options ****************

        public Size DefaultResolution = new Size(800, 600);
        public bool DefaultShowGrid = true;
        public Size DefaultGridSize = new Size(10, 10);
        public Color DefaultGridColor = Color.LightSkyBlue;
        public List<string> DefaultDesignNames = new List<string>();
        public List<ControlTemplate> DefaultTemplates = new List<ControlTemplate>();

        public bool SendTime = true;

        public int MaxMRUEntries = 10;
        public int MaxNetworkLogEntries = 100;
        /// <summary>
        /// Flag for welcome windows
        /// </summary>
        public bool DesignerStarted;
        public bool ShowStartupInfo = true;

        /// <summary>
        /// Each key maps to its hardware value; the whole dictionary is persisted as one
        /// HardwareKeys string of key:value pairs joined by '|'.
        /// </summary>
        public Dictionary<string, string> IPhoneLicenses = new Dictionary<string, string>();
        public bool ShowControlNames = true;

        #endregion
        #region Functions

        /// <summary>
        /// Load settings from disc
        /// </summary>
        /// <returns>Settings</returns>
        public static DesignerSettings Load()
        {
            // Any exception not caught further in, such as a malformed HardwareKeys entry or a
            // duplicate key, ends here: the user sees a message box and the caller gets null
            // instead of a settings object.
            try
            {
                // Field initializers run first, so any field not assigned below keeps its default,
                // for example ExternalPrograms stays empty.
                var settings = new DesignerSettings();

                settings.ActivateMulticast = Properties.Settings.Default.ActivateMulticast;
                settings.ActivateSCLAN = Properties.Settings.Default.ActivateSCLAN;
                settings.BackupInterval = Properties.Settings.Default.BackupInterval;
                settings.CreateBackup = Properties.Settings.Default.CreateBackup;

                // Copied item by item into a new list, so the returned object does not hold the
                // stored StringCollection; a null stored collection yields an empty list.
                settings.DefaultDesignNames = new List<string>();
                if (Properties.Settings.Default.DefaultDesignNames != null)
                {
                    foreach (string name in Properties.Settings.Default.DefaultDesignNames)
                    {
                        settings.DefaultDesignNames.Add(name);
                    }
                }

                settings.DefaultGridColor = Properties.Settings.Default.DefaultGridColor;
                settings.DefaultGridSize = Properties.Settings.Default.DefaultGridSize;
                settings.DefaultResolution = Properties.Settings.Default.DefaultResolution;
                settings.DefaultShowGrid = Properties.Settings.Default.DefaultShowGrid;
                settings.DesignerStarted = Properties.Settings.Default.DesignerStarted;
                // Language is a pass-through property over the same stored value, so this
                // assignment finds the value unchanged and does not touch the thread culture.
                settings.Language = Properties.Settings.Default.Language;
                settings.LastConnectToIP = Properties.Settings.Default.LastConnectToIP;
                settings.LaunchNetworkServerOnStartup = Properties.Settings.Default.LaunchNetworkServerOnStartup;
                settings.MaxMRUEntries = Properties.Settings.Default.MaxMRUEntries;
                settings.MaxNetworkLogEntries = Properties.Settings.Default.MaxNetworkLogEntries;

                settings.MRU = new List<string>();
                if (Properties.Settings.Default.MRU != null)
                {
                    foreach (string name in Properties.Settings.Default.MRU)
                    {
                        settings.MRU.Add(name);
                    }
                }

                settings.MulticastAddress = Properties.Settings.Default.MulticastAddress;
                settings.MulticastPort = Properties.Settings.Default.MulticastPort;
                settings.NetworkServerPort = Properties.Settings.Default.NetworkServerPort;

                // Each blank folder setting gets a default under the roaming application-data
                // folder, or the Personal folder for projects. That default is written back into
                // the store, so the Save below persists it and later runs reuse it.
                if (Properties.Settings.Default.PathDesigns.Equals(string.Empty))
                    Properties.Settings.Default.PathDesigns = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AV Daldetor\Ixvara Designer 2\Designs";
                settings.PathDesigns = Properties.Settings.Default.PathDesigns;

                if (Properties.Settings.Default.PathDrivers.Equals(string.Empty))
                    Properties.Settings.Default.PathDrivers = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AV Daldetor\Drivers";
                settings.PathDrivers = Properties.Settings.Default.PathDrivers;

                if (Properties.Settings.Default.PathEventList.Equals(string.Empty))
                    Properties.Settings.Default.PathEventList = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AV Daldetor\Ixvara Designer 2\Event Lists";
                settings.PathEventList = Properties.Settings.Default.PathEventList;

                if (Properties.Settings.Default.PathImages.Equals(string.Empty))
                    Properties.Settings.Default.PathImages = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AV Daldetor\Ixvara Designer 2\Bitmaps";
                settings.PathImages = Properties.Settings.Default.PathImages;

                if (Properties.Settings.Default.PathProjects.Equals(string.Empty))
                    Properties.Settings.Default.PathProjects = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Ixvara Designer 2 Projects";
                settings.PathProjects = Properties.Settings.Default.PathProjects;

                if (Properties.Settings.Default.PathTemplates.Equals(string.Empty))
                    Properties.Settings.Default.PathTemplates = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\AV Daldetor\Ixvara Designer 2\Templates";
                settings.PathTemplates = Properties.Settings.Default.PathTemplates;

                // These paths have no fallback: an empty stored value stays empty and no folder is
                // created for them.
                settings.PathIxvaraPC = Properties.Settings.Default.PathIxvaraPC;
                settings.PathWingsPlatinum = Properties.Settings.Default.PathWingsPlatinum;
                settings.PathWingsPlatinum3 = Properties.Settings.Default.PathWingsPlatinum3;
                settings.PathWingsPlatinum4 = Properties.Settings.Default.PathWingsPlatinum4;
                settings.ProxyAddress = Properties.Settings.Default.ProxyAddress;
                settings.ProxyPort = Properties.Settings.Default.ProxyPort;
                settings.ProxyUsed = Properties.Settings.Default.ProxyUsed;
                settings.UpdateServer = Properties.Settings.Default.UpdateServer;
                settings.LicenseServer = Properties.Settings.Default.LicenseServer;

                if (Properties.Settings.Default.SCLANNetworkRange.Equals(string.Empty))
                    Properties.Settings.Default.SCLANNetworkRange = GetFirstActiveIPAddress();
                settings.SCLANNetworkRange = Properties.Settings.Default.SCLANNetworkRange;

                settings.SendTime = Properties.Settings.Default.SendTime;

                // A blank server name becomes the machine's DNS host name, or the literal "Server"
                // if that lookup throws.
                if (Properties.Settings.Default.ServerName.Equals(string.Empty))
                {
                    try
                    {
                        Properties.Settings.Default.ServerName = Dns.GetHostName();
                    }
                    catch
                    {
                        Properties.Settings.Default.ServerName = "Server";
                    }
                }
                settings.ServerName = Properties.Settings.Default.ServerName;

                // Enum.Parse throws for a null, empty or unknown name, and each such case falls
                // back to NewProject.
                try
                {
                    settings.StartupAction = (StartupAction)Enum.Parse(typeof(StartupAction), Properties.Settings.Default.StartupAction);
                }
                catch
                {
                    settings.StartupAction = StartupAction.NewProject;
                }

                // Persists the defaults filled in above before the later steps run, so even if one
                // of them throws and Load returns null, those defaults are already stored.
                Properties.Settings.Default.Save();

                // Runs after PathDesigns is set, so the names come from the folder just resolved;
                // if that folder is missing, the names copied from the store above are kept, and
                // errors inside are swallowed.
                settings.LoadDefaultDesigns();
                settings.LoadDefaultTemplates();

                settings.ShowStartupInfo = Properties.Settings.Default.ShowStartupInfo;
                settings.IPhoneLicenses = new Dictionary<string, string>();
                // An empty HardwareKeys string means no entries; otherwise it is split on '|' into
                // key:value pairs, the reverse of the joining in Save.
                if (!Properties.Settings.Default.HardwareKeys.Equals(string.Empty))
                {
                    string data = Properties.Settings.Default.HardwareKeys;
                    string[] keys = data.Split('|');
                    foreach (string key in keys)
                    {
                        // The split is at the first ':', so "A:1:2" gives key "A" and value "1:2".
                        // An entry without ':' makes IndexOf return -1 and Substring throw, and a
                        // repeated key makes Add throw; either way Load returns null through the
                        // outer catch.
                        string value = key.Substring(0, key.IndexOf(':'));
                        string hw = key.Substring(key.IndexOf(':') + 1);
                        settings.IPhoneLicenses.Add(value, hw);
                    }
                }

                // Each of the six defaulted folders is created if missing; a creation failure such
                // as a bad path or missing permission is ignored, so callers cannot assume these
                // folders exist.
                if (!Directory.Exists(settings.PathDrivers))
                {
                    try
                    {
                        Directory.CreateDirectory(settings.PathDrivers);
                    }
                    catch
                    {
                    }
                }
                if (!Directory.Exists(settings.PathProjects))
                {
                    try
                    {
                        Directory.CreateDirectory(settings.PathProjects);
                    }
                    catch
                    {
                    }
                }
                if (!Directory.Exists(settings.PathTemplates))
                {
                    try
                    {
                        Directory.CreateDirectory(settings.PathTemplates);
                    }
                    catch
                    {
                    }
                }
                if (!Directory.Exists(settings.PathEventList))
                {
                    try
                    {
                        Directory.CreateDirectory(settings.PathEventList);
                    }
                    catch
                    {
                    }
                }
                if (!Directory.Exists(settings.PathDesigns))
                {
                    try
                    {
                        Directory.CreateDirectory(settings.PathDesigns);
                    }
                    catch
                    {
                    }
                }
                if (!Directory.Exists(settings.PathImages))
                {
                    try
                    {
                        Directory.CreateDirectory(settings.PathImages);
                    }
                    catch
                    {
                    }
                }
                // Read in its own try so that a failure keeps the initializer's true instead of
                // aborting the whole load.
                try
                {
                    settings.ShowControlNames = Properties.Settings.Default.ShowControlNames;
                }
                catch
                {
                }

                return settings;
            }
            catch (Exception ex)
            {
                // The caller only sees null, so the message carries the full exception text, stack
                // trace included.
                MessageBox.Show("Error while loading settings: \n\r" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Gets or sets the path to the design file that will be loaded on startup
        /// </summary>
        public string Design
        {
            // There is no backing field: reads and writes go straight to the stored setting, and a
            // change reaches disk only through a later Settings.Default.Save, for example via
            // Save.
            get
            {
                return Settings.Default.Design;
            }
            set
            {
                if (Settings.Default.Design != value)
                {
                    Settings.Default.Design = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the language
        /// </summary>
        public string Language
        {
            get
            {
                return Settings.Default.Language;
            }
            set
            {
                // The culture is updated only when the value actually changes, and only on the
                // calling thread; other threads keep their culture.
                if (Settings.Default.Language != value)
                {
                    Settings.Default.Language = value;

                    // CreateSpecificCulture throws for a name it does not recognise, and by then
                    // the new value is already stored. A neutral name such as "de" yields a
                    // specific culture such as "de-DE".
                    Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(Settings.Default.Language);
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                }
            }
        }

        /// <summary>
        /// Save settings to disc
        /// </summary>
        public void Save()
        {

            // Copies the fields into Properties.Settings.Default in memory; ExternalPrograms and
            // DefaultTemplates are not copied, and nothing reaches disk until the
            // Settings.Default.Save call further down.
            Properties.Settings.Default.ActivateMulticast = ActivateMulticast;
            Properties.Settings.Default.ActivateSCLAN = ActivateSCLAN;
            Properties.Settings.Default.BackupInterval = BackupInterval;
            Properties.Settings.Default.CreateBackup = CreateBackup;

            // A fresh StringCollection replaces the stored one, so names removed from
            // DefaultDesignNames disappear from storage too.
            Properties.Settings.Default.DefaultDesignNames = new System.Collections.Specialized.StringCollection();
            foreach (string name in DefaultDesignNames)
            {
                Properties.Settings.Default.DefaultDesignNames.Add(name);
            }

            Properties.Settings.Default.DefaultGridColor = DefaultGridColor;
            Properties.Settings.Default.DefaultGridSize = DefaultGridSize;
            Properties.Settings.Default.DefaultResolution = DefaultResolution;
            Properties.Settings.Default.DefaultShowGrid = DefaultShowGrid;
            Properties.Settings.Default.DesignerStarted = DesignerStarted;
            // The Language property returns the stored value itself, so this line writes that
            // value back unchanged.
            Properties.Settings.Default.Language = Language;
            Properties.Settings.Default.LastConnectToIP = LastConnectToIP;
            Properties.Settings.Default.LaunchNetworkServerOnStartup = LaunchNetworkServerOnStartup;
            Properties.Settings.Default.MaxMRUEntries = MaxMRUEntries;
            Properties.Settings.Default.MaxNetworkLogEntries = MaxNetworkLogEntries;
            Properties.Settings.Default.MulticastAddress = MulticastAddress;
            Properties.Settings.Default.MulticastPort = MulticastPort;
            Properties.Settings.Default.NetworkServerPort = NetworkServerPort;
            Properties.Settings.Default.PathDesigns = PathDesigns;
            Properties.Settings.Default.PathDrivers = PathDrivers;
            Properties.Settings.Default.PathEventList = PathEventList;
            Properties.Settings.Default.PathImages = PathImages;
            Properties.Settings.Default.PathIxvaraPC = PathIxvaraPC;
            Properties.Settings.Default.PathProjects = PathProjects;
            Properties.Settings.Default.PathTemplates = PathTemplates;
            Properties.Settings.Default.PathWingsPlatinum = PathWingsPlatinum;
            Properties.Settings.Default.PathWingsPlatinum3 = PathWingsPlatinum3;
            Properties.Settings.Default.PathWingsPlatinum4 = PathWingsPlatinum4;
            Properties.Settings.Default.ProxyAddress = ProxyAddress;
            Properties.Settings.Default.ProxyPort = ProxyPort;
            Properties.Settings.Default.ProxyUsed = ProxyUsed;
            Properties.Settings.Default.UpdateServer = UpdateServer;
            Properties.Settings.Default.LicenseServer = LicenseServer;
            Properties.Settings.Default.SCLANNetworkRange = SCLANNetworkRange;
            Properties.Settings.Default.SendTime = SendTime;
            Properties.Settings.Default.ServerName = ServerName;
            Properties.Settings.Default.StartupAction = StartupAction.ToString();
            Properties.Settings.Default.ShowStartupInfo = ShowStartupInfo;

            Properties.Settings.Default.MRU = new System.Collections.Specialized.StringCollection();
            // Copies only the first MaxMRUEntries items. Example: with 12 entries and a limit of
            // 10, items 0 to 9 are saved; with 3 entries all 3 are saved; a limit of 0 or less
            // saves none.
            for (int i = 0; i < MaxMRUEntries; i++)
            {
                if (MRU.Count >= i + 1)
                {
                    Properties.Settings.Default.MRU.Add(MRU[i]);
                }
            }

            // Builds "key:value|key:value" and then drops the trailing '|'. For example, A mapped
            // to 1 and B to 2 becomes "A:1|B:2". An empty dictionary gives an empty string, which
            // Load reads back as no entries.
            string data = "";
            foreach (string value in IPhoneLicenses.Keys)
            {
                data += value + ":" + IPhoneLicenses[value] + "|";
            }
            if (data.Length > 0)
                data = data.Substring(0, data.Length - 1);
            Properties.Settings.Default.HardwareKeys = data;
            Properties.Settings.Default.ShowControlNames = ShowControlNames;

            // Writes the store to disk; an exception here is not caught and reaches the caller,
            // and the backup call below is then skipped.
            Properties.Settings.Default.Save();

            // SaveBackupSettings gets a user.config path under Program.CommonAppDataPath; any
            // exception from it is only logged, so Save still returns normally.
            try
            {
                ConfigFileManagement.SaveBackupSettings(Program.CommonAppDataPath + @"\user.config");
            }
            catch (Exception e)
            {
                Program.WriteLog("Error while saving settings: " + e.Message + "\r\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Loads all design names in the DesignPath into the List of default designs
        /// </summary>
        public void LoadDefaultDesigns()
        {
            // An error from GetFiles is swallowed before the list is replaced, so the previous
            // names stay.
            try
            {
                // If the folder is missing, DefaultDesignNames is left unchanged.
                if (Directory.Exists(PathDesigns))
                {
                    // GetFiles searches only the top level of the folder, not its subfolders, and
                    // the list is rebuilt from scratch on each call.
                    string[] files = Directory.GetFiles(PathDesigns, "*.tde");
                    DefaultDesignNames = new List<string>();
                    for (int i = 0; i < files.Length; i++)
                    {
                        try
                        {
                            // The name is the file name with every ".tde" removed. Example:
                            // "C:\D\Main.tde" becomes "Main". A file that fails here is skipped
                            // without stopping the rest.
                            DefaultDesignNames.Add(Path.GetFileName(files[i]).Replace(".tde", ""));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    Directory.CreateDirectory(Program.Settings.PathDesigns);
                }
            }
            catch (Exception)
            {
            }
        }

        public void LoadDefaultTemplates()
        {
        }

        /// <summary>
        /// Gets the first active IP-Address on the system as default for the SCLANNetwork
        /// </summary>
        private static string GetFirstActiveIPAddress()
        {
            // Only the first IPv4 address returned for the host name is used; IPv6 addresses are
            // skipped.
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(Dns.GetHostName());
                foreach (IPAddress address in addresses)
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        // Keeps everything up to the last '.' and appends ".0", so an address
                        // a.b.c.d becomes a.b.c.0.
                        return address.ToString().Substring(0, address.ToString().LastIndexOf(@".")) + @".0";
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached when the lookup throws or the host has no IPv4 address; Load then stores
            // this fixed value.
            return "10.0.0.0";
        }
        #endregion
    }
}
