/*
 * Holds the designer's user preferences and moves them between these fields and the Windows
 * registry. The constructor only stores the owning form. Load must run after that form's toolbar
 * buttons exist, because it sets the form's Mode and toolbar states and finally calls its
 * UpdateMRU. Load reads every value with a fallback default, creates any missing working folders
 * and fills the recent-file list. Save writes the fields back, mostly to a per-user application
 * key, with the unlock keys going to a per-user licensing key. Small private helpers turn sizes
 * and color lists into the text forms kept in the registry, and back again.
 */
using System;
using System.IO;
using System.Data;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;


using System.Net; 
using System.Net.Sockets; 
using System.Xml.XPath; 
using System.Management; 
using System.Resources;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace scdesigner
{
    /// <summary>
    /// Each public field starts with an initializer default, which Load then overwrites from the
    /// registry. A setting is only persisted if Save writes it.
    /// </summary>
    public class SCDesignerSettings {
        /// <summary>
        /// The three values StartupAction is compared against; Load falls back to 0 when nothing is
        /// stored.
        /// </summary>
        public const int STARTUP_ACTION_NEW_PROJECT = 0;
        public const int STARTUP_ACTION_OPEN_DIALOG = 1;
        public const int STARTUP_ACTION_RECENT_PROJECT = 2;

        public int StartupAction;
        public bool LaunchNetworkServerOnStartup;

        public Size ProjectDefaultSize = new Size(240, 320);
        public Size GridSize = new Size(10, 10);

        public bool ActivateMulticast;
        public bool ActivateSCLAN;
        public string MulticastAddress;
        public string MulticastPort;
        public string ServerName;
        public string LastConnectToIP;
    
        public int MaxMRUEntries = 10;
        public int MaxNetworkLogEntries = 100;

        /// <summary>
        /// Starts as an empty jagged array, not null, so code that reads it can take its Length
        /// before any program is configured.
        /// </summary>
        public string[][] ExternalPrograms = new string[0][];

        public string PathProjects = Application.StartupPath;
        public string PathTemplates = Application.StartupPath;
        public string PathDrivers = Application.StartupPath;
        public string PathImages = Application.StartupPath;
        public string PathWingsPlatinum = Application.StartupPath;
        public string PathWingsPlatinum3 = Application.StartupPath;
        public string PathSCViewerXP = Application.StartupPath;              
        public string PathEventList = Application.StartupPath;
        public string PathDesigns = Application.StartupPath;
        /// <summary>
        /// Held as plain ints and kept in the registry as one comma-separated string.
        /// </summary>
        public int[] ColorPalette = new int[0];                
        public DesignerMode DesignerMode;        
        public bool Snap2Grid;
        public bool SendTime;
        public bool CreateBackup;        
        public int BackupInterval = 10;
        public int ProxyPort = 0;
        public bool ProxyUsed = false;        
        public bool ResetAllAppointmentsOnEnd;
        public DSAssignmentMethod DSAssignmentMethod;
        public DSFileTransfer DSFileTransfer;
        public bool DSAutoDelete = true;
        public int DSDaysInView = 5;
        public bool ShowLoadingMessage;
        public string ProxyAddress = "";
        public string DSDBPath = @"C:\DSDB\SignageData.mdb";        
        public string DSSharedFolder = @"C:\DSShared";        
        public string DSDataRootPath = @"C:\DSData";
        public string[] MRU = new string[0];
        public string SCLANNetworkRange = "127.0.0.0";
        public string NetworkServerPort;
        public string UnlockKey;
        public string UnlockKeyJukebox;
        public bool InternalViewerFullscreen;
        /// <summary>
        /// The owning form, whose Mode, toolbar buttons and UpdateMRU are read and driven by Load
        /// and Save.
        /// </summary>
        private SCDesigner Parent;
        
        public string DSSelectedSlaves = "";
        public int DSDisplayID = 2;

        public string Language;
        
        /// <summary>
        /// CreateSubKey opens the per-user key, or creates it if absent, as soon as the object is
        /// built, so Load and Save never see a missing key.
        /// </summary>
        private Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\AV Daldetor\\IxvaraDesigner2");
        /// <summary>
        /// Per-user licensing key that serves as the fallback source and the only save target for
        /// both unlock keys. Load also reads the proxy address and port from it.
        /// </summary>
        private Microsoft.Win32.RegistryKey regkey_license = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\AV Daldetor\\Licensing");
        

        public SCDesignerSettings(SCDesigner parent) {
            Parent = parent;
        }
               
        /// <summary>
        /// Values saved as bools come back as the strings "True"/"False", which Boolean.Parse
        /// accepts. Ints come back as DWORDs, so the direct (int) casts match what Save writes.
        /// </summary>
        public void Load() {
            // "240;320" is split by String2Size into Size(240, 320).
            ProjectDefaultSize = String2Size((string)regkey.GetValue("ProjectDefaultSize", "240;320"));
            GridSize = String2Size((string)regkey.GetValue("GridSize", "10;10"));
            MaxMRUEntries = (int)regkey.GetValue("MaxMRUEntries", 10);
            MaxNetworkLogEntries = (int)regkey.GetValue("MaxNetworkLogEntries", 100);
            StartupAction = (int)regkey.GetValue("StartupAction", 0);
            LaunchNetworkServerOnStartup = Boolean.Parse((string)regkey.GetValue("LaunchNetworkServerOnStartup", "true"));
            InternalViewerFullscreen = Boolean.Parse((string)regkey.GetValue("InternalViewerFullscreen", "false"));
            PathProjects = (string)regkey.GetValue("PathProjects", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Ixvara Designer Projects");
            PathTemplates = (string)regkey.GetValue("PathTemplates", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\AV Daldetor GmbH\Ixvara\Templates");
            PathDrivers = (string)regkey.GetValue("PathDrivers", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\AV Daldetor GmbH\Ixvara\Drivers");
            PathImages = (string)regkey.GetValue("PathImages", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\AV Daldetor GmbH\Ixvara\Bitmaps");
            PathEventList = (string)regkey.GetValue("PathEventList", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\AV Daldetor GmbH\Ixvara\Event Lists");
            PathDesigns = (string)regkey.GetValue("PathDesigns", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\AV Daldetor GmbH\Ixvara\Designs");
            Snap2Grid = Boolean.Parse((string)regkey.GetValue("Snap2Grid", "false"));
            // The stored DWORD is unboxed straight into the enum. The default is the SCEvent2
            // member's integer value.
            DesignerMode = (DesignerMode)regkey.GetValue("DesignerMode", (int)DesignerMode.SCEvent2);
            SendTime = Boolean.Parse((string)regkey.GetValue("SendTime", "true"));
            CreateBackup = Boolean.Parse((string)regkey.GetValue("CreateBackup", "true"));
            BackupInterval = (int)regkey.GetValue("BackupInterval", 10);
            // A null default marks "never saved", which the check below replaces with the local
            // subnet.
            SCLANNetworkRange = (string)regkey.GetValue("SCLANNetworkRange", null);
            DSAutoDelete = Boolean.Parse((string)regkey.GetValue("DSAutoDelete", "true"));
            DSAssignmentMethod = (DSAssignmentMethod)regkey.GetValue("DSAssignmentMethod",(int)DSAssignmentMethod.Display);
            DSFileTransfer = (DSFileTransfer)regkey.GetValue("DSFileTransfer", (int)DSFileTransfer.Internet);
            DSSharedFolder = (string)regkey.GetValue("DSSharedFolder", "");
            DSDBPath = (string)regkey.GetValue("DSDBPath", "");            
           
            if (SCLANNetworkRange == null) {
                SCLANNetworkRange = GetFirstActiveIPAddress();
            }

            try {
                // OpenSubKey returns null when that key does not exist, so the GetValue call
                // throws and the catch leaves the path empty.
                PathSCViewerXP = (string)Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\AV Daldetor\\SC Viewer XP").GetValue(@"Install Directory", "");
            } catch (Exception ex) {
                PathSCViewerXP = "";
            }

            try {
                // The fallback lookup in the other program's key is evaluated before regkey is
                // consulted. If that key is absent, the whole expression throws and the catch sets
                // the path to empty.
                PathWingsPlatinum = (string)regkey.GetValue("PathWingsPlatinum", (string)Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\AV Daldetor\\Wings Platinum\\Global").GetValue(@"Install Directory", ""));
            } catch(Exception ex) {
                PathWingsPlatinum = "";
            }

            try {
                PathWingsPlatinum3 = (string)regkey.GetValue("PathWingsPlatinum3", (string)Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\AV Daldetor\\Wings Platinum 3\\Global").GetValue(@"Install Directory", ""));
            } catch(Exception ex) {
                PathWingsPlatinum3 = "";
            }

            if (!Directory.Exists(PathProjects)) {
                try {                   
                    Directory.CreateDirectory(PathProjects);                    
                } catch(Exception ex) {
                }
            }

            // Mode lives on the form rather than in this class, and its stored int is separate
            // from the DesignerMode field read above.
            Parent.Mode = (DesignerMode)(int) regkey.GetValue("Mode", 1);

            NetworkServerPort = (string)regkey.GetValue("NetworkServerPort", "4050");
            MulticastAddress = (string)regkey.GetValue("MulticastAddress", "224.0.0.1");
            MulticastPort = (string)regkey.GetValue("MulticastPort", "52000");
            ActivateMulticast = Boolean.Parse((string)regkey.GetValue("ActivateMulticast", "true"));
            ActivateSCLAN = Boolean.Parse((string)regkey.GetValue("ActivateSCLAN", "false"));
            LastConnectToIP = (string)regkey.GetValue("LastConnectToIP", "");  
            Language = (string)regkey.GetValue("Language", "de");  

            // Both loaders set their fields as a side effect, so their return values are not
            // needed here.
            LoadUnlockKeyFromRegistry();
            LoadUnlockKeyJukeboxFromRegistry();
            // These restore the toolbar toggle states, so the form's buttons must already be
            // constructed when Load runs.
            Parent.tb_button_pools.Checked = Boolean.Parse((string) regkey.GetValue("PoolsVisible", "true"));            
            Parent.tb_button_props.Checked = Boolean.Parse((string) regkey.GetValue("PropertiesVisible", "true"));            

            try {
                // If the system has no default proxy, or its Address is null, an exception lands
                // in the catch. ProxyUsed then becomes false while ProxyAddress and ProxyPort keep
                // whatever they held before.
                ProxyAddress = (string)regkey_license.GetValue("ProxyAddress", System.Net.WebProxy.GetDefaultProxy().Address.Host);
                ProxyPort = (int)regkey_license.GetValue("ProxyPort", System.Net.WebProxy.GetDefaultProxy().Address.Port);
                ProxyUsed = Boolean.Parse((string)regkey.GetValue("ProxyUsed", (!(System.Net.WebProxy.GetDefaultProxy() == null)).ToString()));
            } catch (Exception ex) {
                ProxyUsed = false;
            }

            try{
                // The default is the host name plus "Server"; if host name lookup fails, the catch
                // retries with plain "Server".
                ServerName = (string)regkey.GetValue("ServerName", System.Net.Dns.GetHostName() + "Server");
            }catch(Exception ex){
                ServerName = (string)regkey.GetValue("ServerName", "Server");
            }
            // A missing value gives an empty string, which String2IntArray turns into an empty
            // palette.
            ColorPalette = String2IntArray((string)regkey.GetValue("ColorPalette", ""));
           
            // MaxMRUEntries has already been loaded above, so it bounds this scan. Missing indices
            // are skipped, and the found entries keep their index order.
            for (int i = 0; i < MaxMRUEntries; i++) {
                if (regkey.GetValue("MRU" + i, null) != null) {
                    MRU = SCDesigner.add(MRU, (string) regkey.GetValue("MRU" + i));
                }
            }
            // Runs only after MRU is filled, so the form shows the loaded list.
            Parent.UpdateMRU();

            // Each working folder is created if absent. Creation errors are swallowed, so Load
            // completes even when a path is unusable.
            if (!Directory.Exists(PathDrivers)) {
                try {
                    Directory.CreateDirectory(PathDrivers);
                } catch (Exception ex) {
                }
            }

            if (!Directory.Exists(PathProjects)) {
                try {
                    Directory.CreateDirectory(PathProjects);
                } catch (Exception ex) {
                }
            }

            if (!Directory.Exists(PathTemplates)) {
                try {
                    Directory.CreateDirectory(PathTemplates);
                } catch (Exception ex) {
                }
            }

            if (!Directory.Exists(PathEventList)) {
                try {
                    Directory.CreateDirectory(PathEventList);
                } catch (Exception ex) {
                }
            }

            if (!Directory.Exists(PathDesigns)) {
                try {
                    Directory.CreateDirectory(PathDesigns);
                } catch (Exception ex) {
                }
            }

            if (!Directory.Exists(PathImages)) {
                try {
                    Directory.CreateDirectory(PathImages);
                } catch (Exception ex) {
                }
            }

            
        }

        /// <summary>
        /// First looks in the machine-wide licensing key and creates it if missing; the creation
        /// can fail without admin rights. It falls back to the per-user licensing key when the
        /// machine value is empty. If neither key can be opened, UnlockKeyJukebox keeps its
        /// previous value.
        /// </summary>
        private String LoadUnlockKeyJukeboxFromRegistry() {
        
            Microsoft.Win32.RegistryKey k = null;
            try {
                k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\AV Daldetor\Licensing");
            } catch (Exception ex) {
            }
            // key does not exist, create it
            if (k == null) {
                try {
                    k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\AV Daldetor\Licensing");
                } catch {}                
            }
            if (k != null) {
                UnlockKeyJukebox = (string)k.GetValue("LocalSCViewerUnlockKeyJukebox", "");
                // The machine key is closed right after reading, unlike the long-lived per-user
                // keys held in fields.
                k.Close();

                if (UnlockKeyJukebox.Length == 0) {
                    // try local key
                    UnlockKeyJukebox = (string)regkey_license.GetValue("LocalSCViewerUnlockKeyJukebox", "");
                }
            }

            return UnlockKeyJukebox;
        
        }
        /// <summary>
        /// Same lookup order as the jukebox variant: machine-wide licensing key first, then the
        /// per-user licensing key if that value is empty. It reads the LocalSCViewerUnlockKey value
        /// instead.
        /// </summary>
        private String LoadUnlockKeyFromRegistry() {
            
            Microsoft.Win32.RegistryKey k = null;
            try {
                k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\AV Daldetor\Licensing");
            } catch (Exception ex) {
            }
            // key does not exist, create it
            if (k == null) {
                try {
                    k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\AV Daldetor\Licensing");                    
                } catch {}                
            }
            if (k != null) {
                UnlockKey = (string)k.GetValue("LocalSCViewerUnlockKey", "");
                k.Close();

                if (UnlockKey.Length == 0) {
                    // try local key
                    UnlockKey = (string)regkey_license.GetValue("LocalSCViewerUnlockKey", "");
                }
            }

            return UnlockKey;
        }

        private string GetFirstActiveIPAddress() {
            try {
                System.Net.IPAddress[] ips = Dns.GetHostAddresses(Dns.GetHostName());
                if (ips.Length > 0) {
                    return ips[0].ToString().Substring(0, ips[0].ToString().LastIndexOf(".")) + ".0";
                }
            }
            catch (Exception ex)
            {

            }
            return "10.0.0.0";
        }

        /// <summary>
        /// "1,2,3" gives {1, 2, 3}. A single bad element, such as "1,x", or an empty string (which
        /// splits to one empty element) makes int.Parse throw, so the whole result becomes an empty
        /// array.
        /// </summary>
        private int[] String2IntArray(string p)
        {
            string[] stringArray = p.Split(new char[] { ',' });
            int[] intArray = new int[stringArray.Length];

            try
            {
                if (p != null)
                {
                    for (int i = 0; i < stringArray.Length; i++)
                    {
                        intArray[i] = int.Parse(stringArray[i]);
                    }
                }
                
            }
            catch (Exception ex)
            {
                intArray = new int[0];
            }
            return intArray;
        }

        /// <summary>
        /// Inverse of String2IntArray: {1, 2, 3} becomes "1,2,3", and null or empty gives "". It is
        /// returned as object because it is only handed to RegistryKey.SetValue.
        /// </summary>
        private object IntArray2String(int[] ColorPalette)
        {
            string returnString = "";
            if (ColorPalette != null)
            {
                for (int i = 0; i < ColorPalette.Length; i++)
                {
                    if (i > 0)
                    {
                        returnString += ",";
                    }
                    returnString += ColorPalette[i];
                }
            }
            return returnString;
        }
        
        /// <summary>
        /// Passing a bool to SetValue stores its text "True"/"False", which is what Load's
        /// Boolean.Parse calls expect. Ints and enum casts are stored as DWORDs.
        /// </summary>
        public void Save() {
            regkey.SetValue("Mode", (int) Parent.Mode);
            regkey.SetValue("PathProjects", PathProjects);
            regkey.SetValue("PathTemplates", PathTemplates);
            regkey.SetValue("PathDrivers", PathDrivers);
            regkey.SetValue("PathImages", PathImages);
            regkey.SetValue("PathEventList", PathEventList);
            regkey.SetValue("PathDesigns", PathDesigns);
            regkey.SetValue("PathWingsPlatinum", PathWingsPlatinum);

            regkey.SetValue("ProjectDefaultSize", Size2String(ProjectDefaultSize));
            regkey.SetValue("ColorPalette", IntArray2String(ColorPalette));
            regkey.SetValue("GridSize", Size2String(GridSize));
            regkey.SetValue("MaxMRUEntries", MaxMRUEntries);
            regkey.SetValue("MaxNetworkLogEntries", MaxNetworkLogEntries);
            regkey.SetValue("StartupAction", StartupAction);
            regkey.SetValue("LaunchNetworkServerOnStartup", LaunchNetworkServerOnStartup);
            regkey.SetValue("InternalViewerFullscreen", InternalViewerFullscreen);
            regkey.SetValue("NetworkServerPort", NetworkServerPort);
            regkey.SetValue("MulticastAddress", MulticastAddress);
            regkey.SetValue("MulticastPort", MulticastPort);
            regkey.SetValue("ServerName", ServerName); 
            regkey.SetValue("Language", Language);
            regkey.SetValue("ActivateMulticast", ActivateMulticast);
            regkey.SetValue("ActivateSCLAN", ActivateSCLAN);
            regkey.SetValue("LastConnectToIP", LastConnectToIP);
            regkey.SetValue("DesignerMode", (int) DesignerMode);
            regkey.SetValue("Snap2Grid", Snap2Grid);
            regkey.SetValue("SendTime", SendTime);            
            regkey.SetValue("CreateBackup", CreateBackup);
            regkey.SetValue("BackupInterval", BackupInterval);
            regkey.SetValue("ProxyAddress", ProxyAddress);
            regkey.SetValue("ProxyPort", ProxyPort);
            regkey.SetValue("ProxyUsed", ProxyUsed);            
            regkey.SetValue("PoolsVisible", Parent.tb_button_pools.Checked);
            regkey.SetValue("PropertiesVisible", Parent.tb_button_props.Checked);
            // Unlock keys go only to the per-user licensing key; the machine-wide key is read by
            // Load but never written here.
            regkey_license.SetValue("LocalSCViewerUnlockKey", UnlockKey);
            regkey_license.SetValue("LocalSCViewerUnlockKeyJukebox", UnlockKeyJukebox);
            regkey.SetValue("Path", Application.StartupPath);
            regkey.SetValue("SCLANNetworkRange", SCLANNetworkRange);
            regkey.SetValue("DSAutoDelete", DSAutoDelete);
            regkey.SetValue("DSSharedFolder", DSSharedFolder);
            regkey.SetValue("DSAssignmentMethod", (int) DSAssignmentMethod);
            regkey.SetValue("DSFileTransfer", (int) DSFileTransfer);
            regkey.SetValue("DSDBPath", DSDBPath);
            
            
            // Clears indices 0 through MaxMRUEntries (not passing false would throw on absent
            // values). Entries from a longer earlier list therefore do not survive and mix with
            // the new list written next.
            for (int i = 0; i <= MaxMRUEntries; i++) {
                regkey.DeleteValue("MRU" + i, false);
            }
            for (int i = 0; i < MRU.Length; i++) {
                regkey.SetValue("MRU" + i, MRU[i]);
            }

        }

        /// <summary>
        /// Expects "width;height". Fewer than two parts, or a non-number, throws inside the try and
        /// yields Size(0, 0); parts after the second are ignored.
        /// </summary>
        private Size String2Size(string s) {
            try {
                string[] strArr = s.Split(new char[] { ';' });
                return new Size(int.Parse(strArr[0]), int.Parse(strArr[1]));
            } catch (Exception ex) {
                return new Size(0, 0);
            }
        }

        /// <summary>
        /// Size(240, 320) becomes "240;320", the form String2Size reads back.
        /// </summary>
        private string Size2String(Size s) {
            return s.Width + ";" + s.Height;
        }        
    }

    
}
