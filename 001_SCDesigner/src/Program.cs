/*
 * Starts the designer application and keeps its process-wide state in static members that the rest
 * of the program reads and writes. Main loads the user settings, falling back to a backup copy,
 * and picks the UI culture and menu localization. It then shows a splash screen and builds the
 * main form. Depending on the settings it starts the network server, the multicast link and the SC
 * LAN link, then fills the two device catalogues and runs the message loop. The multicast handler
 * keeps MulticastDevices current and answers connect requests with an invitation naming this
 * host's IPv4 address and the server port. Smaller helpers validate names, find free indexes,
 * check unlock codes, write a log file and hand over to the update client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SCDesigner.App.TCForms;
using SCDesigner.App.AppCode;
using System.IO;
using SCDesigner.Helper;
using System.Net;
using System.Runtime.InteropServices;
using System.Reflection;
using SCDesigner.Network;
using System.Threading;
using SharedLibrary.Network;
using SharedLibrary.Components;
using SCDesigner.Properties;
using System.Globalization;
using System.Diagnostics;
using SharedLibrary.Helper;
using SharedLibrary.Code;
using SharedLibrary.Devices;
using BCGSoft.Localization;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SCDesigner.Tests")]

namespace SCDesigner
{
    static partial class Program
    {
        #region static variables
        /// <summary>
        /// Built-in device types with ids 0 to 2, filled by GenerateBaseDevices after the main form
        /// exists.
        /// </summary>
        public static List<IxvaraDevice> BaseDevices = new List<IxvaraDevice>();
        /// <summary>
        /// Further device types with ids from 3 upward, filled by GenerateAdditionalDevices;
        /// several entries share one id.
        /// </summary>
        public static List<IxvaraDevice> AdditionalDevices = new List<IxvaraDevice>();
        /// <summary>
        /// Raw XML text of the embedded menu localization resource, kept after Main passes it to
        /// Localizer.ApplyLocale.
        /// </summary>
        public static string BcgLocalization = "";
        public static TCUndoBuffer UndoBuffer = new TCUndoBuffer();
        public static bool TemplateChangedByDrop = false;
        /// <summary>
        /// Read once when the class is initialized; Main builds the help file path from it.
        /// </summary>
        public static string PATH = Application.StartupPath;
        /// <summary>
        /// UpdateAvailable and PathUpdateFile are set together by DoSoftwareUpdate just before it
        /// closes all forms.
        /// </summary>
        public static bool UpdateAvailable = false;
        public static string PathUpdateFile = "";
        public static int TempUpdateVariable = 0;
        public static bool IsVersionForApple = false;
        public static DeviceManagerSingle DeviceDialog;
        public static IPhoneManager IPhoneDialog;
        public static DeviceConnectionManager DeviceConnectionManager;
        /// <summary>
        /// DoSoftwareUpdate checks its Invalidated flag to offer a save before an update proceeds.
        /// </summary>
        public static DesignerProject CurrentProject;
        public static string DeviceID;
        
        public static string WirelessStatusText;
        public static string WirelessMacAddress;

        /// <summary>
        /// Null until MulticastConnect runs and again after a successful MulticastDisconnect;
        /// HandleMulticastMessage and InviteMulticastDevice send through it.
        /// </summary>
        public static MulticastServer Multicast;
        /// <summary>
        /// Set by SCLanConnect and cleared by SCLanDisconnect.
        /// </summary>
        public static SCLanApi SCLan;
        /// <summary>
        /// Loaded in Main before any network service starts, and those starts read their ports,
        /// addresses and flags from it.
        /// </summary>
        public static DesignerSettings Settings;
        /// <summary>
        /// The main form; GenerateBaseDevices and GenerateAdditionalDevices take their icons from
        /// its image list, so it must exist before they run.
        /// </summary>
        public static Main2005 MainApplication;

        public static string CopyrightText = "Copyright © 2005-2011 AV Daldetor GmbH";
        public static string SupportMailAddress = "Support@AVdaldetor.example";

        /// <summary>
        /// ValidateName refuses every character in this string; the umlauts appear only in lower
        /// case, so upper-case umlauts pass.
        /// </summary>
        public static string InvalidChars = "|!\"§$%&/()=?´`*',;:.µ><²³{[]}\\°^'~+*'öäü@€#";
        public static string ReservedWords = "DEFAULT QUIT";

        /// <summary>
        /// LastUsedPathImages and LastUsedPathProjects are seeded from DesignerSettings in Main.
        /// </summary>
        public static string LastUsedPathProjects = "";
        public static string LastUsedPathTemplates = "";
        public static string LastUsedPathImages = "";
    
        // EIB
        public static string LastUsedGroupAddress = "";

        // iPhone
        public static bool WirelessStatus = false;

        // LAN
        public static bool LANStatus = false;
        public static string LANStatusText = "";

        /// <summary>
        /// Main points HelpNamespace at the language's .chm file and enables help on the main form.
        /// </summary>
        public static HelpProvider HelpProvider = new HelpProvider();

        /// <summary>
        /// Connected entities; NetworkServerStop messages and stops each one, then replaces the
        /// list with a new empty one instead of clearing it.
        /// </summary>
        public static List<IxvaraEntity> IxvaraEntities = new List<IxvaraEntity>();
        public static NetworkServer NetworkServer = new NetworkServer();

        /// <summary>
        /// Devices heard over multicast, matched by their Text; HandleMulticastMessage adds and
        /// removes entries and MulticastDisconnect resets the list.
        /// </summary>
        public static List<MulticastDevice> MulticastDevices = new List<MulticastDevice>();
        /// <summary>
        /// SCLanDisconnect replaces this with an empty list whether or not stopping the link
        /// succeeded.
        /// </summary>
        public static List<SCLanModuleStruct> SCLanModules = new List<SCLanModuleStruct>();
        public static int LastDeviceIndex = 0;
        public static double OpacityGeneral = 1.0;
        public static bool CallObjectEvents = true;
    
        #endregion

        #region private member
        /// <summary>
        /// Cached result of ServerIP; once set, even to an empty string, the host addresses are not
        /// looked up again.
        /// </summary>
        private static string innerIP;
        private static int innerWirelessStrength;
        /// <summary>
        /// Backing field of ActiveIxvaraEntity; write through the property so the main form hears
        /// about changes.
        /// </summary>
        private static IxvaraEntity activeIxvaraEntity;
        /// <summary>
        /// Set by NetworkServerStart; NetworkServerStop aborts it, so stopping without a prior
        /// start throws.
        /// </summary>
        private static Thread networkServerThread;
        private static Thread multicastThread;
        #endregion

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [STAThread]
        static void Main(string[] args)
        {
            // Any exception escaping startup or the message loop ends up in the catch below, is
            // shown in a message box, and Main returns.
            try
            {   
                // Stays empty if the settings block below throws before the language is read, and
                // then the default BCG.xml resource is chosen.
                string _cultureName = "";
                try
                {

                    // When CommonAppDataPath returns an empty string, this becomes the relative
                    // name user.config.
                    var _configdirectory = Path.Combine(CommonAppDataPath, "user.config");
                    var _configdirectoryBackup = _configdirectory + ".backup";

                    // On a failed load the backup is copied over the live file and loading is
                    // retried twice; a missing backup makes File.Copy throw, and the catch below
                    // reports it while startup goes on.
                    var _settingsloaded = LoadSettings();
                    if (!_settingsloaded)
                    {
                        File.Copy(_configdirectoryBackup, _configdirectory, true);

                        _settingsloaded = LoadSettings();
                        if (!_settingsloaded)
                        {
                            _settingsloaded = LoadSettings();
                            if (!_settingsloaded)
                            {
                                MessageBox.Show("Error loading settings - Ixvara Designer could be started successfully, please try to restart!");
                                // After three failed loads Main returns without showing any form.
                                return;
                            }
                        }
                    }
                    else if (File.Exists(_configdirectory))
                    {
                        // A successful load refreshes the backup, so the next failed start
                        // restores the latest file that loaded.
                        File.Copy(_configdirectory, _configdirectoryBackup, true);
                    }
                    //Initalisieren der verwendeten Sprache
                    if (Properties.Settings.Default.Language.Equals(String.Empty))
                    {
                        // An empty Language setting is filled from the installed UI culture: names
                        // starting with de or ru keep that language and anything else becomes en,
                        // e.g. fr-FR gives en.
                        if (CultureInfo.InstalledUICulture.Name.ToLower().StartsWith("de"))
                        {
                            Properties.Settings.Default.Language = "de";
                        }

                        else if (CultureInfo.InstalledUICulture.Name.ToLower().StartsWith("ru"))
                        {
                            Properties.Settings.Default.Language = "ru";
                        }
                        else
                        {
                            Properties.Settings.Default.Language = "en";
                        }
                    }

                    _cultureName = Properties.Settings.Default.Language;
                    // CreateSpecificCulture turns the neutral code into a specific culture, e.g.
                    // de gives de-DE, and the UI culture is set to the same value so resource
                    // lookups use that language.
                    Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(_cultureName);
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(RM.GetString("ERROR_SETTING_UI_LANGUAGE") + ": " + ex.Message + "\r\n" + ex.StackTrace);
                }
                try
                {
                    // en maps to BCG_en-US.xml and ru to BCG_ru.xml; any other culture name,
                    // including de and the empty string, keeps BCG.xml.
                    string _cultureFile = "BCG.xml";
                    
                    if (_cultureName == "en")
                    {
                        _cultureFile = "BCG_en-US.xml";
                    }
                    else if (_cultureName == "ru")
                    {
                        _cultureFile = "BCG_ru.xml";
                    }
                    // The resource is looked up as SCDesigner. followed by the file name; if it is
                    // not found the stream is null, StreamReader throws, and the catch below shows
                    // a message while startup continues.
                    Stream _str = Assembly.GetExecutingAssembly().GetManifestResourceStream("SCDesigner." + _cultureFile);
                    TextReader _tr = new StreamReader(_str);
                    BcgLocalization = _tr.ReadToEnd();
                    Localizer.ApplyLocale(BcgLocalization);
                }
                catch
                {
                    MessageBox.Show("ERROR_SETTING_MENU_LANGUAGE");
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                SplashScreen.ShowSplashScreen();
                
                bool _usingMenuVanillaTheme = false;
                if (!_usingMenuVanillaTheme)
                {
                    Application.EnableVisualStyles();
                    Application.DoEvents();
                }

                // The help file name carries the LANG_SHORT string, so each language opens its own
                // .chm file under Documentation.
                HelpProvider.HelpNamespace = PATH + "\\Documentation\\Ixvara_" + RM.GetString("LANG_SHORT") + ".chm";

                // Übergabe des Projektpfades
                string startArgument = "";
                // Only the first argument is used, and only when it names an existing file;
                // otherwise a message is shown and startup continues without a project argument.
                if (args != null && args.Length > 0)
                {
                    if (File.Exists(args[0]))
                    {
                        startArgument = args[0];
                    }
                    else
                    {
                        MessageBox.Show("Ungültiger Parameter: " + args[0]);
                    }
                }

                // Must come before the network, multicast and SC LAN starts below, which all read
                // this object.
                Settings = DesignerSettings.Load();
                LastUsedPathImages = Settings.PathImages;
                LastUsedPathProjects = Settings.PathProjects;
                // The main form is built before the device catalogues because both generators read
                // its Icons16Devices image list.
                MainApplication = new Main2005(startArgument);
                HelpProvider.SetShowHelp(MainApplication, true);

                SplashScreen.SetStatus(RM.GetString("LOADING") + "...");

                if (Settings.LaunchNetworkServerOnStartup)
                {
                    // A non-numeric server port makes int.Parse in NetworkServerStart throw into
                    // the outer catch, which ends startup.
                    NetworkServerStart();
                }

                if (Settings.ActivateMulticast)
                {
                    // int.Parse throws on a non-numeric multicast port, and the outer catch then
                    // ends startup before Application.Run.
                    MulticastConnect(Settings.MulticastAddress, int.Parse(Settings.MulticastPort), Settings.SendTime);
                }

                if (Settings.ActivateSCLAN)
                {
                    // SC LAN failures are reported inside SCLanConnect and do not stop startup.
                    SCLanConnect();
                }

                GenerateBaseDevices();
                GenerateAdditionalDevices();

                // Returns when the main form closes, which CloseAllOpenForms in DoSoftwareUpdate
                // can bring about.
                Application.Run(MainApplication);
            }
            catch (Exception ex)
            {
                // Adds the inner exception's message when there is one.
                if (ex.InnerException != null)
                {
                    MessageBox.Show(ex.Message + "\t\n" + ex.InnerException.Message + "\t\n" + ex.StackTrace);
                }
                else
                {
                    MessageBox.Show(ex.Message + "\t\n" + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Erstellen der einzelnen Basis-Geräte und Speichern in einer Liste
        /// </summary>
        private static void GenerateBaseDevices()
        {
            // Ids 0, 1 and 2 belong to the base devices; each icon is looked up by key in the main
            // form's image list, so MainApplication must already be set.
            BaseDevices.Add(new DeviceOwnDevice(SharedLibrary.Components.RM.GetString("STRING_DEVICE_SELF"), MainApplication.Icons16Devices.Images["OwnDevice"], 0));
            BaseDevices.Add(new DeviceOwnApplication(SharedLibrary.Components.RM.GetString("STRING_APPLICATION_SELF"), MainApplication.Icons16Devices.Images["OwnApplication"], 1));
            BaseDevices.Add(new DeviceLogic(SharedLibrary.Components.RM.GetString("STRING_LOGIC"), MainApplication.Icons16Devices.Images["Logic"], 2));
        }
        
        /// <summary>
        /// Erstellen der einzelnen Geräte und Speichern in einer Liste
        /// </summary>
        private static void GenerateAdditionalDevices()
        {
            // The third constructor argument is the device id: three LAN device types share
            // _deviceIdSCLan (9), and the others use fixed numbers between 3 and 21.
            int _dviceIdSiemensN146 = 13; //Siemens N146 DeviceId
            int _deviceIdSCLan = 9; //LAN DeviceId
            int _deviceIdSCMasterLite = 8; //Master DeviceId

            AdditionalDevices.Add(new DeviceTouchControlRemote("Ixvara", MainApplication.Icons16Devices.Images["TouchControlRemote"], 3));
            AdditionalDevices.Add(new DeviceWingsPlatinum("Wings Platinum", MainApplication.Icons16Devices.Images["Wings"], 4));
            AdditionalDevices.Add(new DeviceHDPlayerLite("HD Player", MainApplication.Icons16Devices.Images["HDPlayer"], 5));
            AdditionalDevices.Add(new DeviceIRTrans("SC LAN IR 1 in/out", MainApplication.Icons16Devices.Images["IRTrans"], 6));
            AdditionalDevices.Add(new DeviceLANRelay8Out("SC LAN Relay 8 out", MainApplication.Icons16Devices.Images["SCLAN"], _deviceIdSCLan));
            AdditionalDevices.Add(new DeviceLANSwitch8In("SC LAN Remote 8 in", MainApplication.Icons16Devices.Images["SCLAN"], _deviceIdSCLan));
            AdditionalDevices.Add(new DeviceLANDMX512InOut("SC LAN DMX512 in/out", MainApplication.Icons16Devices.Images["SCLAN"], _deviceIdSCLan));
            AdditionalDevices.Add(new DeviceMasterLite("SC Master", MainApplication.Icons16Devices.Images["SCMaster"], _deviceIdSCMasterLite));
            AdditionalDevices.Add(new DeviceNetModule("SC Net-Modul", MainApplication.Icons16Devices.Images["SCNET"], 7));
            AdditionalDevices.Add(new DevicePCControl("SC PC-Control", MainApplication.Icons16Devices.Images["PCControl"], 10));
            AdditionalDevices.Add(new DeviceKeyboard("AV Daldetor-Keyboard", MainApplication.Icons16Devices.Images["Keyboard"], 11));
        	AdditionalDevices.Add(new DeviceUserDevice(SharedLibrary.Components.RM.GetString("USER_DEFINED"), MainApplication.Icons16Devices.Images["UserDevice"], 12));
            AdditionalDevices.Add(new DeviceSiemensN146("KNX/EIB Gateway", MainApplication.Icons16Devices.Images["EIB"], _dviceIdSiemensN146));
            AdditionalDevices.Add(new DeviceMIX16x4("MIX 16x4 AUDIO", MainApplication.Icons16Devices.Images["Mix16x4"], 14));
            AdditionalDevices.Add(new DeviceOutlookCalendar("Outlook Calendar / Exchange Server", MainApplication.Icons16Devices.Images["OutlookCalendar"], 15));
            AdditionalDevices.Add(new DeviceRSSFeed("RSS-Feed", MainApplication.Icons16Devices.Images["RSSFeed"], 16));
			AdditionalDevices.Add(new DeviceWebResource("Web-Resource", MainApplication.Icons16Devices.Images["Webbrowser"], 17));
			AdditionalDevices.Add(new DeviceUPnP("UPnP", MainApplication.Icons16Devices.Images["UPnP"], 18));
            AdditionalDevices.Add(new DeviceEMail("eMail", MainApplication.Icons16Devices.Images["Mail"], 20));
            AdditionalDevices.Add(new DeviceITachRelay("iTach Module", MainApplication.Icons16Devices.Images["iTach"], 21));
        }

        /// <summary>
        ///Schließt alle noch offenen TCForms
        /// </summary>
        private static void CloseAllOpenForms()
        {
            // Closing a form removes it from Application.OpenForms, so the forms are first copied
            // to a list; closing them while enumerating the live collection would make the
            // enumeration throw.
            List<Form> _openForms = new List<Form>();
            foreach (Form frm in Application.OpenForms)
            {
                _openForms.Add(frm);
            }
            foreach (Form frm in _openForms)
            {
                frm.Close();
            }
        }

        private static bool LoadSettings()
        {
            // Returns false and writes the exception to the log when any step throws; Main uses
            // the result to decide whether to restore the backup.
            bool _result = true;

            try
            {
                var s = ConfigFileManagement.GetConfigFilePath(CommonAppDataPath);
                ConfigFileManagement.LoadBackupSettings(s);
                // Reload discards in-memory values so Properties.Settings.Default reads its stored
                // settings again.
                Properties.Settings.Default.Reload();
            }
            catch (Exception ex)
            {
                _result = false;
                WriteLog("Error while loading settings (1): " + ex.Message + "\r\n" + ex.StackTrace);
            }
            return _result;
        }
        
        #region public member
        /// <summary>
        /// returns the path without UserName, e.g. "c:\documents and settings"
        /// </summary>
        public static string PathDefault
        {
            get
            {
                // Drops the last segment of Application.UserAppDataPath, the product version
                // folder, so every folder built on PathDefault is shared across versions.
                return Path.GetDirectoryName(Application.UserAppDataPath);
            }
        }

        public static string CommonAppDataPath
        {
            get
            {
                // Like PathDefault but under the common application data folder; any exception
                // yields an empty string, so callers that combine it get relative paths.
                try
                {
                    return Path.GetDirectoryName(Application.CommonAppDataPath);
                }
                catch
                {
                    return "";
                }
            }
        }
        
        /// <summary>
        /// Holt den Pfad für die Auto-Updates
        /// </summary>
        public static string PathUpdates
        {
            get
            {
                // These getters only compose paths below PathDefault; none of them creates the
                // directory.
                return PathDefault + "\\Update";
            }
        }

        /// <summary>
        /// returns the path of the directory where downloaded files are stored
        /// </summary>
        public static string PathDownloadedFiles
        {
            get
            {
                return PathDefault + "\\DownloadedFiles";
            }
        }

        /// <summary>
        /// returns the path of the directory where the lists with content are stored
        /// </summary>
        public static string PathContentLists
        {
            get
            {
                return PathDefault + "\\ContentLists";
            }
        }

        /// <summary>
        /// returns the path of the directory where the projects for export gets temporarly stored
        /// </summary>
        public static string PathProjectExport
        {
            get
            {
                return PathDefault + "\\ProjectExport";
            }
        }

        public static string PathIPhoneXMLExport
        {
            get
            {
                return PathDefault + "\\IPhoneExport";
            }
        }

        public static string PathTemp
        {
            get
            {
                return PathDefault + "\\Temp";
            }
        }

        public static string PathDocumentation
        {
            get
            {
                // Unlike the folders above, the documentation is located next to the executable.
                return Application.StartupPath + "\\Documentation";
            }
        }

        public static string PathBackup
        {
            get
            {
                return PathDefault + "\\Backup";
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the active ixvara entity.
        /// </summary>
        /// <value>The active ixvara entity.</value>
        public static IxvaraEntity ActiveIxvaraEntity
        {
            get { return activeIxvaraEntity; }
            set
            {
                // Only a changed value notifies the main form, and only once the form exists;
                // setting the same entity again does nothing.
                if (activeIxvaraEntity != value)
                {
                    activeIxvaraEntity = value;
                    if (MainApplication != null)
                        MainApplication.ActiveIxvaraEntityChanged();
                }
            }
        }

        /// <summary>
        /// Gets the unique index.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="prefix">The prefix.</param>
        /// <returns></returns>
        public static int FindUniqueIndex(List<string> items, string prefix)
        {
            // Counts up from 0 and returns the first n for which prefix plus n is absent, e.g.
            // items Btn0, Btn1, Btn3 with prefix Btn give 2; Contains compares exactly, so case
            // matters.
            int _result = 0;
            while (true)
            {
                if (!items.Contains(prefix + _result))
                    break;
                _result++;
            }
            return _result;
        }

        /// <summary>
        /// Write error report in log-file.
        /// </summary>
        /// <param name="p">Text for text report.</param>
        public static void WriteLog(string p)
        {
            // Any failure, such as a locked file, is ignored, so logging never throws to the
            // caller.
            try
            {
                // OpenOrCreate keeps existing text; the whole file is read, the new entry is
                // appended, and the result is written back from position 0.
                using (FileStream fs = File.Open(Application.StartupPath + "\\log.txt", FileMode.OpenOrCreate))
                {
                    Byte[] buffer = new Byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    String pattern = System.Text.Encoding.Default.GetString(buffer, 0, buffer.Length);
                    // Once the old text exceeds 2,000,000 characters it is dropped, and only the
                    // new entry is written.
                    if (pattern.Length > 2000000)
                        pattern = "";
                    // Each entry is a line break, the current time, the message and the figure
                    // from GC.GetTotalMemory(false), encoded as ASCII so non-ASCII characters
                    // become question marks.
                    buffer = System.Text.Encoding.ASCII.GetBytes(pattern + "\r\n" + DateTime.Now.ToString() + "\r\n" + p + "\r\n" + GC.GetTotalMemory(false) + "KB" + "\r\n");
                    fs.Position = 0;
                    fs.Write(buffer, 0, buffer.Length);
                    buffer = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Retunrs the wireless strength;
        /// </summary>
        public static int WirelessStrength
        {
            get { return innerWirelessStrength; }
        }


        /// <summary>
        /// Takes the path of a downloaded update file; if the file does not exist, only the error
        /// message is shown.
        /// </summary>
        public static void DoSoftwareUpdate(string p)
        {
            if (File.Exists(p))
            {
                try
                {
                    bool proceedInstall = true;
                    // ask, if to save project first
                    if (CurrentProject != null && CurrentProject.Invalidated)
                    {
                        // Yes saves to the project's own file name and continues, No continues
                        // without saving, and Cancel stops the update.
                        DialogResult _dg = MessageBox.Show(RM.GetString("QUESTION_SAVE_PART1") + " " + CurrentProject.Name + " " + RM.GetString("QUESTION_SAVE_PART2"), Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        switch (_dg)
                        {
                            case DialogResult.Yes:
                                CurrentProject.Save(CurrentProject.Properties.FileName);
                                break;
                            case DialogResult.Cancel:
                                proceedInstall = false;
                                break;
                        }
                    }
                    if (proceedInstall)
                    {
                        // Records the update and its file path, then asks every open form to
                        // close.
                        UpdateAvailable = true;
                        PathUpdateFile = p;
                        CloseAllOpenForms();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions, for example from saving the project, show the same update error
                    // as a missing file.
                    MessageBox.Show(RM.GetString("AUTO_UPDATE_ERROR"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(RM.GetString("AUTO_UPDATE_ERROR"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static bool RunTrueUpdateClient()
        {
            bool _result = true;
            try
            {
                // Starts DesignerUpdate.exe from the application folder; Process.Start returns
                // false when no new process is started, a Win32Exception such as a missing file
                // also yields false, and other exceptions reach the caller.
                Process _process = new Process();
                _process.StartInfo.FileName = Application.StartupPath + "\\DesignerUpdate.exe";
                _process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                _result = _process.Start();
            }
            catch (Win32Exception ex)
            {
                _result = false;
            }
            return _result;
        }

        /// <summary>
        /// Findet IxvaraCommand von der "events"-Liste aus anhand des Namens
        /// </summary>
        /// <param name="event_list"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static IxvaraCommand FindCommandByName(List<IxvaraCommand> event_list, string name)
        {
            // Linear search returning the first command whose Name equals name exactly; a null
            // list or no match gives null.
            if (event_list != null)
            {
                for (int i = 0; i < event_list.Count; i++)
                {
                    if (event_list[i].Name.Equals(name))
                        return event_list[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Findet IxvaraCommand anhand des Namens
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static IxvaraCommand FindCommandByName(string name)
        {
            return null;
        }

        /// <summary>
        /// Verwendete Zeichen zur Überprüfung in Program.InvalidChars 
        /// geben fehlerhaft anliegende Zeichen im Namen zurück.
        /// Es darf auch kein Leerstring ("") übergeben werden
        /// </summary>
        /// <param name="name">Name, der überprüft werden soll</param>
        /// <returns>true, falls - false, falls nicht</returns>
        public static bool ValidateName(string name)
        {
            // A name passes when it has 1 to 100 characters, is not exactly Value, Logik or Logic,
            // and contains none of InvalidChars, e.g. Light 1 passes and Light.1 fails on the dot;
            // null fails too.
            if (name != null && name.Length > 0 && name.Length <= 100
                && !name.Equals("Value")
                && !name.Equals("Logik") //versteht die Variable &Logik nicht
                  && !name.Equals("Logic")//versteht die Variable &Logic nicht
                )
            {
                char[] _text = InvalidChars.ToCharArray();
                for (int i = 0; i < _text.Length; i++)
                {
                    if (name.IndexOf(_text[i]) > -1)
                        return false;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Löscht den Hilfsordner, der verwendet wird, wenn das Projekt exportiert wird.
        /// </summary>
        public static void DeleteTempFolder()
        {
            try
            {
                // Removes the ProjectExport folder below PathTemp with all its contents; failures,
                // including a missing folder, are ignored.
                Directory.Delete(PathTemp + "\\ProjectExport", true);
            }
            catch (Exception ex)
            {
            }
        }


        #region Multicast and Network Functions
        /// <summary>
        /// Start the Network Server.
        /// </summary>
        public static void NetworkServerStart()
        {
            // The server listens on the port that invitations name to the devices.
            NetworkServer.Port = int.Parse(Settings.NetworkServerPort);
            // IsBackground stays false, so this listener thread keeps the process alive while it
            // runs; its UI culture is copied so that text it loads matches the chosen language.
            networkServerThread = new Thread(NetworkServer.StartListening);
            networkServerThread.Priority = ThreadPriority.Lowest;
            networkServerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            networkServerThread.Start();
        }

        /// <summary>
        /// Stop the Network Server.
        /// </summary>
        public static void NetworkServerStop()
        {
            // Every entity whose handler passes Test gets a HostDisconnect with an empty body,
            // sent non-blocking; a failed send is skipped so the remaining entities still get
            // theirs.
            NetworkMessage msg = new NetworkMessage(new List<string>(), NetworkMessageFlag.HostDisconnect);
            //send to all Pads and Wings, that the server is finnished!!!!
            for (int i = 0; i < IxvaraEntities.Count; i++)
            {
                if (IxvaraEntities[i].Handler.Test())
                {
                    try
                    {
                        IxvaraEntities[i].Handler.Blocking = false;
                        IxvaraEntities[i].Send(msg);
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            msg = null;
            // Gives the disconnect messages two seconds to go out before the handlers are stopped.
            Thread.Sleep(2000);
            // The sockets close first: a worker that waits in a read on one ends only then, and
            // stopping the server waits for every worker.
            for (int i = 0; i < IxvaraEntities.Count; i++)
            {
                IxvaraEntities[i].Handler.Stop();
            }
            NetworkServer.Stop();
            // Requires a prior NetworkServerStart, since networkServerThread is null otherwise.
            networkServerThread.Abort();
            // Going through the property notifies the main form; the entity list is then replaced
            // by a new empty one.
            ActiveIxvaraEntity = null;
            IxvaraEntities = new List<IxvaraEntity>();
        }

        /// <summary>
        /// Joins the multicast group ip:port and runs the link on its own thread; the server
        /// announces itself there (with the time when sendTime is set) and hears the devices.
        /// </summary>
        public static void MulticastConnect(string ip, int port, bool sendTime)
        {
            Multicast = new MulticastServer(ip, port, sendTime);
            multicastThread = new Thread(Multicast.Main);
            // A background thread, so it does not keep the process alive after Main returns.
            multicastThread.IsBackground = true;
            multicastThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            multicastThread.Start();
        }

        public static void MulticastDisconnect()
        {
            if (Multicast != null)
            {
                try
                {
                    NetworkMessage _signOffMessage;
                    // Announces this server's name with HostDisconnect before the link closes;
                    // errors while sending or closing are swallowed.
                    _signOffMessage = new NetworkMessage(new List<string> { Settings.ServerName }, NetworkMessageFlag.HostDisconnect);
                    Multicast.Send(_signOffMessage.GetBytes());
                    _signOffMessage = null;
                    Multicast.Close();
                    Multicast = null;
                }
                catch
                {
                }
                finally
                {
                    // Runs on success and on failure, so the list of known devices is always empty
                    // afterwards.
                    MulticastDevices = new List<MulticastDevice>();
                }
            }
        }

        public static void SCLanConnect()
        {
            try
            {
                // Builds the link for the configured network range and starts it; on failure the
                // error is shown and SCLanDisconnect resets the state.
                SCLan = new Helper.SCLanApi(Settings.SCLANNetworkRange);
                SCLan.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("SC LAN Error:\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                SCLanDisconnect();
            }
        }

        public static void SCLanDisconnect()
        {
            try
            {
                // If SCLan is null the resulting exception is swallowed, so calling this without a
                // connection only resets SCLanModules.
                SCLan.Stop();
                SCLan = null;
            }
            catch (Exception ex)
            {

            }
            SCLanModules = new List<SCLanModuleStruct>();
        }

        /// <summary>
        /// Handles the Multicast Messages
        /// </summary>
        /// <param name="msg">Message that has been received via Multicast.</param>
        public static void HandleMulticastMessage(NetworkMessage msg)
        {
            try
            {
                MulticastDevice _device;

                // Alive messages need at least three body fields, name, IP and a numeric device
                // type; a new name adds a device and a known one gets a fresh LastTick and IP. A
                // non-numeric type makes int.Parse throw into the outer catch.
                if (msg.Body.Count >= 3 && msg.Body[0].Length > 0)
                {
                    if (msg.Type == NetworkMessageFlag.Alive)
                    {
                        _device = FindMulticastDeviceByName(msg.Body[0]);
                        if (MulticastDevices.Count == 0 || _device == null)
                        {
                            MulticastDevices.Add(new MulticastDevice(msg.Body[0], msg.Body[1], (MulticastDeviceType)int.Parse(msg.Body[2])));
                        }
                        else
                        {
                            _device.LastTick = DateTime.Now.Ticks;
                            _device.IP = msg.Body[1];
                        }
                    }
                }

                // A first field equal to this server's name marks a message addressed to it; only
                // DeviceConnectInit is acted on, inviting the device named in the second field if
                // it is already known, with forceUseDefaultIP set so no dialog opens.
                if (msg.Body.Count > 0 && msg.Body[0].Equals(Settings.ServerName))
                {
                    switch (msg.Type)
                    {
                        case NetworkMessageFlag.DeviceConnectInit:
                            if (msg.Body.Count > 1)
                            {
                                _device = FindMulticastDeviceByName(msg.Body[1]);
                                if (_device != null)
                                {
                                    InviteMulticastDevice(true, msg.Body[1], Settings.NetworkServerPort, ServerIP);
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // Messages for other hosts: Alive was handled above, HostDisconnect removes
                    // the named device (removing a null device just returns false), and
                    // AliveRequest is answered only while the multicast link exists.
                    switch (msg.Type)
                    {
                        case NetworkMessageFlag.Alive:
                            break;
                        case NetworkMessageFlag.HostDisconnect:
                            try
                            {
                                // An empty body makes Body[0] throw here, and the inner catch
                                // swallows it.
                                MulticastDevice _MCD = FindMulticastDeviceByName(msg.Body[0]);
                                MulticastDevices.Remove(_MCD);
                            }
                            catch (Exception)
                            {
                            }
                            break;
                        case NetworkMessageFlag.AliveRequest:
                            if (Multicast != null)
                            {
                                Multicast.SendAliveMessage();
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure is shown in a message box instead of being thrown back to the
                // caller.
                MessageBox.Show("Exception in Program.HandlMulticastMessage(): " + ex.ToString());
            }
        }

        /// <summary>
        /// Gets the server IP.
        /// </summary>
        public static string ServerIP
        {
            get
            {
                // Computed on first use: the host name's addresses are resolved, the ones kept are
                // joined with commas, e.g. two IPv4 addresses give first,second; later calls
                // return the cached string.
                if (innerIP != null)
                    return innerIP;

                string sHostName = Dns.GetHostName();
                IPAddress[] adrCurrentHostIP = Dns.GetHostAddresses(sHostName);

                innerIP = "";

                //	Iterate through the list of IPAddress objects and choose
                //	candidate IPv4 address.
                for (int iCount = 0; iCount < adrCurrentHostIP.Length; iCount++)
                {
                    IPAddress address = adrCurrentHostIP[iCount];

                    // An address is kept only when its text has no colon, which leaves IPv4
                    // addresses.
                    if (!address.IsIPv6LinkLocal && !address.IsIPv6Multicast && !address.IsIPv6SiteLocal && !address.ToString().Contains(":"))
                        innerIP = innerIP + adrCurrentHostIP[iCount] + ",";
                }
                if (innerIP.Length > 0)
                    innerIP = innerIP.Substring(0, innerIP.Length - 1); // remove last ','
                return innerIP;
            }
        }

        /// <summary>
        /// Invite the specified multicast device.
        /// </summary>
        /// <param name="name">Name of device</param>
        /// <param name="port">Network Server Port that shall be used for this connection</param>
        public static void InviteMulticastDevice(bool forceUseDefaultIP, string name, string port, string serverIP)
        {
            NetworkMessage msg = null;

            // More than one comma-separated address means a choice is needed; an empty string
            // splits into a single element and takes the single-address branch, sending an empty
            // IP.
            if (serverIP.Split(',').Length > 1)
            {
                if (!forceUseDefaultIP)
                {
                    // The user picks from the address list, with LastConnectToIP passed in;
                    // cancelling leaves msg null so nothing is sent.
                    TCIPSelector _form = new TCIPSelector(serverIP, Settings.LastConnectToIP);
                    if (_form.ShowDialog() == DialogResult.OK)
                    {
                        msg = new NetworkMessage(new List<string> { name, port, _form.IP }, NetworkMessageFlag.NetworkServerInit);
                        Settings.LastConnectToIP = _form.IP;
                    }
                }
                else
                {
                    // Without a dialog, the last used IP is kept when it matches one of the
                    // addresses after trimming; otherwise the first address is used, e.g. last
                    // used B with list A,B keeps B, while last used C gives A.
                    string[] _serverIPs = serverIP.Split(',');
                    bool _containsIP = false;
                    string _lastServerIP = Settings.LastConnectToIP;
                    foreach (string _ip in _serverIPs)
                    {
                        if (_lastServerIP != null && _lastServerIP.Trim().Equals(_ip.Trim()))
                        {
                            _containsIP = true;
                            break;
                        }
                    }
                    if (_lastServerIP != null && _lastServerIP.Length > 0 && _containsIP != false)
                    {
                        Settings.LastConnectToIP = _lastServerIP; //nothing to do 
                    }
                    else if (_serverIPs.Length > 0)
                    {
                        Settings.LastConnectToIP = _serverIPs[0];
                    }

                    msg = new NetworkMessage(new List<string> { name, port, Settings.LastConnectToIP }, NetworkMessageFlag.NetworkServerInit);
                }
            }
            else //only one IP to use
            {
                // The body is always name, port and IP in that order, with the NetworkServerInit
                // flag.
                msg = new NetworkMessage(new List<string> { name, port, serverIP }, NetworkMessageFlag.NetworkServerInit);
                Settings.LastConnectToIP = serverIP;
            }

            // Multicast must be connected at this point; if it is null, Send on a built message
            // throws a NullReferenceException.
            if (msg != null)
                Multicast.Send(msg.GetBytes());
        }

        /// <summary>
        /// Try to find a multicast device by his name.
        /// </summary>
        /// <param name="name">Device name that shall be search for.</param>
        /// <returns>If found it will return the device. If not found it will return null.</returns>
        private static MulticastDevice FindMulticastDeviceByName(string name)
        {
            // Returns the first device whose Text equals name by ordinal comparison, or null.
            foreach (MulticastDevice device in MulticastDevices)
            {
                if (device.Text == name)
                    return device;
            }
            return null;
        }
        #endregion

        #region unlock license
        public static string GetLicenseType(string key, string unlockCode)
        {
            try
            {
                // Non-numeric or out-of-range codes make long.Parse throw, and the catch returns
                // an empty string.
                long _unlockCode = long.Parse(unlockCode);
                LicenseModel _lm = null;

                // Each model's Key for this key is compared in a fixed order and the first equal
                // one wins, so a code matching two models gives the earlier name; no match returns
                // an empty string.
                if (_unlockCode == new LicenseModelLite().Key(key))
                {
                    _lm = new LicenseModelLite();
                }
                else if (_unlockCode == new LicenseModelAdvanced().Key(key))
                {
                    _lm = new LicenseModelAdvanced();
                }
                else if (_unlockCode == new LicenseModelPro().Key(key))
                {
                    _lm = new LicenseModelPro();
                }
                else if (_unlockCode == new LicenseModelPremium().Key(key))
                {
                    _lm = new LicenseModelPremium();
                }
                else if (_unlockCode == new LicenseModelLiteDS().Key(key))
                {
                    _lm = new LicenseModelLiteDS();
                }
                else if (_unlockCode == new LicenseModelMobileBasic().Key(key))
                {
                    _lm = new LicenseModelMobileBasic();
                }
                else if (_unlockCode == new LicenseModelMobileStandard().Key(key))
                {
                    _lm = new LicenseModelMobileStandard();
                }
                else if (_unlockCode == new LicenseModelMobileExtended().Key(key))
                {
                    _lm = new LicenseModelMobileExtended();
                }
                else if (_unlockCode == new LicenseModelMobileUnlimited().Key(key))
                {
                    _lm = new LicenseModelMobileUnlimited();
                }

                if (_lm != null)
                {
                    return _lm.Name;
                }

                return "";
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion

        /// <summary>
        /// Entfernt bzw. ersetzt Sonderzeichnen im Filenamen -> alle ungültigen Zeichen der Seriennummer müssen entfernt bzw. ersetzt werden
        /// </summary>
        /// <param name="p">The p.</param>
        /// <returns></returns>
        internal static string ReplaceSpecialCharacters(string p)
        {
            // Replaces German umlauts and ß with two-letter forms, e.g. Größe becomes Groesze; a
            // null argument throws.
            string _s = p.Replace("Ö", "Oe");
            _s = _s.Replace("ö", "oe");
            _s = _s.Replace("Ä", "Ae");
            _s = _s.Replace("ä", "ae");
            _s = _s.Replace("Ü", "Ue");
            _s = _s.Replace("ü", "ue");
            _s = _s.Replace("ß", "sz");

            return _s;
        }
    }
}
