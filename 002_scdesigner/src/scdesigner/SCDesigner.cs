/*
 * Sets up the designer's main window and its startup sequence, along with the dongle and device-ID
 * licensing helpers and the Windows file-type registration. The constructor drives everything in a
 * fixed order. It applies any pending update commands, sets the UI culture, builds the form and
 * its device objects, and loads settings. When a key is stored, it also reads the dongle and
 * derives the device ID. Then it wires the network manager, menus, templates, delegates, timers
 * and help. FindDongle sets the shared DongleFound flag and may fill DeviceID. GenerateDeviceID
 * and the counter methods read that flag, so FindDongle has to run first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Security.Cryptography;
using Microsoft.Win32;

using scdesigner.IPhone;
using SharedLibrary.Helper;


namespace scdesigner
{
	public partial class  SCDesigner : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
	{
	    /// <summary>
	    /// Editing mode backing field; it starts in View until the constructor assigns Mode from
	    /// the saved settings.
	    /// </summary>
	    private DesignerMode innerMode = DesignerMode.View;
		
		/// <summary>
		/// Folders last used in the project, template and image dialogs; the constructor seeds them
		/// from Settings.
		/// </summary>
		public string LastUsedPathProjects = "";
		public string LastUsedPathTemplates = "";
		public string LastUsedPathImages = "";
		
		/// <summary>
		/// One instance of each control type, built with fixed position and size arguments and kept
		/// as fields of the form.
		/// </summary>
		private SCButton preview_object_button = new SCButton(150,80,20,20);
		private SCFaderVertical preview_object_fader = new SCFaderVertical(50,100,20,20);
		private SCIndicator preview_object_indicator = new SCIndicator(20,20,20,20);
		private SCKeyboard preview_object_keyboard = new SCKeyboard(100,100,20,20,"123456789",3,3);
		private SCStatusBar preview_object_statusbar = new SCStatusBar(6,19,119,20);
		private SCImage preview_object_image = new SCImage(null,10,10,0,0);
		private SCLabel preview_object_label = new SCLabel(10,10,0,0,"");
		
		/// <summary>
		/// Read-only static access to the designer's version text, which is held in
		/// innerDesignerVersionString.
		/// </summary>
		public static string DesignerVersionString
		{
			get
			{
				return innerDesignerVersionString;
			}
		}
		
		private scdesigner.IPhone.IPhoneEditForm iPhoneForm = new scdesigner.IPhone.IPhoneEditForm();
	    
	    /// <summary>
	    /// Holds -1 until a page index is stored here.
	    /// </summary>
	    int CutOrCopyPageIndex = -1;
	    
	    /// <summary>
	    /// Per-user registry key, opened or created when the form is constructed; the constructor
	    /// reads the UI language from it.
	    /// </summary>
	    private Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\AV Daldetor\IxvaraDesigner2");
	    
	    
	    
	    
	    /// <summary>
	    /// Keeps the command-line arguments in public_args before anything else runs.
	    /// </summary>
	    public SCDesigner(string[] args)
		{
	        public_args = args;
			// Runs pending update commands before any window or culture setup, since a RESTART
			// command in them calls Application.Exit.
			FinalizeUpdate();

			// The culture must be set before the ResourceManager and InitializeComponent run, so
			// that both pick up the localized strings; it falls back to "de" when the Language
			// value is missing.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo((string)regkey.GetValue("Language", "de"));
			RM= new ResourceManager(typeof(SCDesignerLanguage));
			// The code asks for "END" and "End"; a resource table cannot hold names that differ only in case.
			RM.IgnoreCase = true;
			InitializeComponent();
			TouchControlManager = new SCTouchControlManager(this);
			
			Wings = new SCWings();
			
			Master16 = new SCMaster16();
			UserDevice = new SCUserDevice();
			EIB = new SCEIB();
			MIX16x4 = new SCMIX16x4();
			IRTrans = new SCIRTrans();
			Master4 = new SCMaster4();
			MasterLite = new SCMasterLite();
			WebResource = new SCWebResource();
			SCNetModule = new SCNetModule();
			SCPCControl = new SCPCControl();
			OutlookCalendar = new SCOutlookCalendar();
			Logic = new SCLogic();
			MediaEnginePlayer = new SCMediaEnginePlayer();
			MachineInfo = new SCMachineInfo();
			ABBGateway = new SCABBGateway();
			SiemensN146 = new SCSiemensN146();
			SiemensN148 = new SCSiemensN148();
			RSSFeed = new SCRSSFeed();
			TC = new SCTC();
			LANDMX5125inout = new SCLANDMX5125inout();
			LANRelay8out = new SCLANRelay8out();
			LANSwitch8in = new SCLANSwitch8in();

			ValueProcessor = new SCValueProcessor();
			Calendar.Appointment.Host = new SCAppointmentHost();
			
			Settings = new SCDesignerSettings(this);
			Settings.Load();

			// Dongle and device-ID work only runs when an unlock key is already saved. FindDongle
			// goes first because GenerateDeviceID does nothing once a dongle supplied the ID, and
			// UpdateProgramLaunches only counts when DongleFound is true.
			if(Settings.UnlockKey != null && Settings.UnlockKey.Length > 0)
			{
				FindDongle();
				UpdateProgramLaunches();
				GenerateDeviceID(false);
			}
			
			LastUsedPathTemplates = Settings.PathTemplates;
			LastUsedPathImages = Settings.PathImages;
			
  			// Image 12 of the 16-pixel icon list is kept in edit_rb.
  			edit_rb = icons16.Images[12];
			
			UpdateMenu();
			TouchControlManager.server_port.Text = Settings.NetworkServerPort;
			TouchControlManager.server_name.Text = Settings.ServerName;
			TouchControlManager.multicast_port.Text = Settings.MulticastPort;
			TouchControlManager.multicast_ip.Text = Settings.MulticastAddress;
			TouchControlManager.check_send_time.Checked = Settings.SendTime;
			// The server, multicast and SCLAN connections start only after their text fields have
			// been filled from Settings, because the manager reads those fields.
			if(Settings.LaunchNetworkServerOnStartup)
			{
				TouchControlManager.ServerStart();
			}
			if(Settings.ActivateMulticast)
			{
				TouchControlManager.MulticastConnect();
			}
			if(Settings.ActivateSCLAN)
			{
				TouchControlManager.sclan_address_base.Text = Settings.SCLANNetworkRange;
				TouchControlManager.SCLanConnect();
			}
			UpdateNode();
			UpdateDescriptions();
			UpdateAllowed();
			LoadDefaultTemplates();
			LoadDefaultDesigns();
			InitializeDelegates();
			
			RegisterFileTypes();
			
			tb_button_snap2grid.Checked = Settings.Snap2Grid;
			
			Mode = Settings.DesignerMode;
			
			LastUsedPathProjects = Settings.PathProjects;
			
			// Called with null sender and arguments to bring the project-pool UI in line with the
			// current selection, as if the user had picked it.
			project_pool_SelectedIndexChanged(null,null);
			
			// BackupInterval is in minutes and the timer wants milliseconds, so 5 becomes 5 × 60 ×
			// 1000 = 300000.
			timer_backup.Interval = Settings.BackupInterval * 60 * 1000;
			
			timer_backup.Enabled = Settings.CreateBackup;
			
			UpdateNetworkServerControlButtonsMethod(false, false, false);
			
	        UndoBuffer = new SCUndoBuffer();
			
			// Builds the help file name from the localized LANG_SHORT string; a value of "en"
			// gives a name ending in "_en.chm" under PathDocumentation.
			helpProvider.HelpNamespace = PathDocumentation + "\\Ixvara_" + RM.GetString("LANG_SHORT") + ".chm";
			
			helpProvider.SetHelpKeyword(this, "100018");
			helpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
			
			// The iPhone editor is docked to fill the right split panel but stays hidden until it
			// is shown.
			split.Panel2.Controls.Add(iPhoneForm);
			iPhoneForm.Location = new System.Drawing.Point(0,0);
			iPhoneForm.Visible = false;
			iPhoneForm.BringToFront();
			iPhoneForm.Dock = DockStyle.Fill;
		}
		
	    /// <summary>
	    /// Asks the dongle for a license. If that works, it reads a 9-byte ID from memory cell 42,
	    /// and any value other than "0000-0000" becomes DeviceID and marks the dongle as found.
	    /// Only then does it read two 256-byte strings from cells 11 and 12, strip their NUL
	    /// padding and store them as unlock keys, unless the text is just "0". Any exception clears
	    /// DongleFound.
	    /// </summary>
	    public void FindDongle()
	    {
	        DongleFound = false;
	        
	        uint faceID = 3772438499;
	        uint classID = 32;
	        uint featureID = 12791;
	        
	        try
	        {
	            uint Status = oSentinelKey.SFNTGetLicense(faceID, SentinelKeysLicense.SOFTWARE_KEY, featureID, classID);
	            if (Status == 0)
	            {
	                byte[] sData = new byte[9];
	                Status = oSentinelKey.SFNTReadString(42, sData, (uint)sData.Length);

	                if (Status == 0)
	                {
	                    // Uses the system's default ANSI code page, so the 9 bytes map to 9
	                    // characters in formats such as "ABCD-1234".
	                    string s = System.Text.Encoding.Default.GetString(sData, 0, sData.Length);
	                    if (!s.Equals("0000-0000"))
	                    {
	                        DeviceID = s;
	                        DongleFound = true;
	                    }
	                }
	                if(DongleFound) 
	                {
	                    byte[] unlockBytes = new byte[256];
	                    Status = oSentinelKey.SFNTReadString(11, unlockBytes, 256);
	                    if(Status == 0)
	                    {
	                        // The 256-byte buffer is padded with NULs, so they are removed before
	                        // the compare. A stored "0" counts as no key and leaves the current
	                        // setting alone.
	                        if(!Encoding.Default.GetString(unlockBytes, 0, unlockBytes.Length).Replace("\0", "").Equals("0"))
	                        {
	                            Settings.UnlockKey = System.Text.Encoding.Default.GetString(unlockBytes, 0, unlockBytes.Length).Replace("\0", "");
	                        }
	                    }
	                    
	                    byte[] unlockBytesJukebox = new byte[256];
	                    Status = oSentinelKey.SFNTReadString(12, unlockBytesJukebox, 256);
	                    if(Status == 0)
	                    {
	                        if(!Encoding.Default.GetString(unlockBytesJukebox, 0, unlockBytesJukebox.Length).Replace("\0", "").Equals("0"))
	                        {
	                            Settings.UnlockKeyJukebox = System.Text.Encoding.Default.GetString(unlockBytesJukebox, 0, unlockBytesJukebox.Length).Replace("\0", "");
	                        }
	                    }
	                }
	            }
	            else
	            {
	                DongleFound = false;
	            }
	        }
	        catch(Exception e)
	        {
	            DongleFound = false;
	        }
	    }
	    
	    /// <summary>
	    /// Decrements dongle counter 43 by one for each launch, once a fresh license call has
	    /// succeeded. It does nothing when no dongle was found, and a failing call clears
	    /// DongleFound.
	    /// </summary>
	    public void UpdateProgramLaunches()
	    {
	        uint faceID = 3772438499;
	        uint classID = 32;
	        uint featureID = 12791;
	        uint Status = 0;
	    
	        if(DongleFound)
	        {
	            try
	            {
	                Status = oSentinelKey.SFNTGetLicense(faceID, SentinelKeysLicense.SOFTWARE_KEY, featureID, classID);
	                
	                if (Status == 0)
	                {
	                    Status = oSentinelKey.SFNTCounterDecrement(43, 1);
	                }
	            }
	            catch(Exception e)
	            {
	                DongleFound = false;
	            }
	        }
	    }
	    
	    /// <summary>
	    /// Decrements dongle counter 15 by one in the same way as UpdateProgramLaunches.
	    /// </summary>
	    public void UpdateWrongCodeInputs()
	    {
	        uint faceID = 3772438499;
	        uint classID = 32;
	        uint featureID = 12791;
	        uint Status = 0;
	        
	        if(DongleFound)
	        {
	            try
	            {
	                Status = oSentinelKey.SFNTGetLicense(faceID, SentinelKeysLicense.SOFTWARE_KEY, featureID, classID);
	                
	                if (Status == 0)
	                {
	                    Status = oSentinelKey.SFNTCounterDecrement(15, 1);
	                }
	            }
	            catch(Exception e)
	            {
	                DongleFound = false;
	            }
	        }
	    }
		
		/// <summary>
		/// Collects the names of the *.tde files in the designs folder with the extension removed,
		/// so "Blue.tde" becomes "Blue". If the folder is missing it is created and
		/// DefaultDesignNames is left as it was. A name that fails to add is skipped, and other
		/// errors are ignored.
		/// </summary>
		public void LoadDefaultDesigns()
		{
		    try
		    {
		        if(Directory.Exists(Settings.PathDesigns))
		        {
		            string[] tfiles = Directory.GetFiles(Settings.PathDesigns, "*.tde");
		            DefaultDesignNames = new string[0];
		            for(int i = 0; i < tfiles.Length; i++)
		            {
		                try
		                {
		                    DefaultDesignNames = DefaultDesignNames.add(Path.GetFileName(tfiles[i]).Replace(".tde", ""));
		                }
		                catch(Exception e)
		                {
		                }
		            }
		        }
		        else
		        {
		            Directory.CreateDirectory(Settings.PathDesigns);
		        }
			}
		    catch(Exception e)
		    {
		    }
		}
		
		/// <summary>
		/// Runs the commands in FinalizeUpdate.cfg, one per line, with every path taken relative to
		/// PathUpdates. Tokens are split on single spaces, so names cannot contain spaces. "MOVE
		/// new\a.dll lib\a.dll" creates PathUpdates\lib, deletes any old lib\a.dll and moves the
		/// file into place. "DELETE x" removes x as a folder, with its contents, or else as a file.
		/// </summary>
		private void FinalizeUpdate()
		{
			if(File.Exists(PathUpdates + @"\FinalizeUpdate.cfg"))
			{
				FileStream fs = null;
				
				try
				{
					fs = File.Open(PathUpdates + @"\FinalizeUpdate.cfg", FileMode.Open);
					byte[] temparray = new byte[fs.Length];
					fs.Read(temparray, 0, temparray.Length);
					String tempstring = Encoding.Default.GetString(temparray, 0, temparray.Length);
					temparray = null;
					fs.Close();
					fs = null;
					String[] commands = tempstring.Split("\n".ToCharArray());
					for(int i = 0; i < commands.Length; i++)
					{
						commands[i] = commands[i].Trim();
						commands[i] = commands[i].Replace("\r", "");
						if(commands[i].StartsWith("MOVE"))
						{
							String[] action = commands[i].Split(" ".ToCharArray());
							// Only a destination with a folder part needs its parent created; a
							// bare file name goes straight into PathUpdates.
							if(action[2].IndexOf(@"\") > -1)
							{
								Directory.CreateDirectory(PathUpdates + @"\" + action[2].Substring(0, action[2].LastIndexOf(@"\")));
							}
							try
							{
								File.Delete(PathUpdates + @"\" + action[2]);
							}
							catch(Exception e)
							{
							}
							File.Move(PathUpdates + @"\" + action[1], PathUpdates + @"\" + action[2]);
							
						}
						else if(commands[i].StartsWith("DELETE"))
						{
							String[] action = commands[i].Split(" ".ToCharArray());
							if(Directory.Exists(PathUpdates + @"\" + action[1]))
							{
								Directory.Delete(PathUpdates + @"\" + action[1], true);
							}
							else if(File.Exists(PathUpdates + @"\" + action[1]))
							{
								File.Delete(PathUpdates + @"\" + action[1]);
							}
						}
						else if(commands[i].StartsWith("RESTART"))
						{
							File.Delete(PathUpdates + @"\FinalizeUpdate.cfg");
						    Application.Exit();
						}
					}
				
					// The config is deleted after a full pass so its commands run only once. If an
					// exception stops the pass, the file stays and is processed again on the next
					// start.
					if(File.Exists(PathUpdates + @"\FinalizeUpdate.cfg"))
					{
					    File.Delete(PathUpdates + @"\FinalizeUpdate.cfg");
					}
				}
				catch(Exception e)
				{
					try
					{
						if(fs != null)
						{
							fs.Close();
						}
					}
					catch(Exception f)
					{
					}
				}
			}
			try
			{
				// Any leftover temp.upd is removed on every start, whether or not a config was
				// found.
				if(File.Exists(PathUpdates + @"\temp.upd"))
				{
					File.Delete(PathUpdates + @"\temp.upd");
				}
			}
			catch(Exception e)
			{
			}
		}
		
		/// <summary>
		/// Opens the *.tpd backup with the latest last-access time; files accessed on or before 1
		/// Jan 2000 are never picked. Afterwards the project's FileName is cleared and the
		/// "Backup_" prefix is removed from its name, and LastUsedPathProjects is put back to its
		/// value before the open. On error a localized message box is shown.
		/// </summary>
		private void LoadMostRecentBackup()
		{
		    try
		    {
		        if(Directory.Exists(PathBackup))
		        {
		            DateTime d = new DateTime(2000, 1, 1);
		            string s = "";
		            string[] files = Directory.GetFiles(PathBackup, "*.tpd");
		            for(int i = 0; i < files.Length; i++)
		            {
		                if(File.GetLastAccessTime(files[i]).CompareTo(d) > 0)
		                {
		                    d = File.GetLastAccessTime(files[i]);
		                    s = files[i];
		                }
		            }
		            
		            if(s.Length > 0)
		            {
		                String lastPathProjects = LastUsedPathProjects;
		                ProjectOpen(s, false);
		                Project.FileName = "";
		                Project.Name = Project.Name.Replace("Backup_", "");
		                this.Text = Project.Name + " - Ixvara Designer";
		                LastUsedPathProjects = lastPathProjects;
		            }
		        }
		    }
		    catch(Exception e)
		    {
		        MessageBox.Show(SCDesigner.RM.GetString("ERROR_LOAD_MR_BACKUP"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		    }
		}
		
		
		/// <summary>
		/// Builds an unhashed ID from the C: volume hash, the CPU ID and the MAC hash. If an error
		/// occurs after id was first assigned, it returns whatever id held at that point.
		/// </summary>
		private string GenerateLongDeviceID()
		{
		    string id = "";

			try
			{
			    SCMachineInfo mi = new SCMachineInfo();
			    id = mi.GetVolumeSerialMD5("C");
			    if(id.Length > 7)
			    {
					// Puts the CPU ID after the first 7 characters and then repeats the text from
					// index 4. With "0123456789" and CPU "X" the result is "0123456X456789", so
					// characters 4 to 6 appear twice.
					id = id.Substring(0,7) + mi.GetCPUId() + id.Substring(4);
			    }
			    id = id + mi.GetCPUId() + mi.GetMACAddressesMD5();
	        }
			catch(Exception e)
			{
			    MessageBox.Show((string)SCDesigner.RM.GetString("ERROR_DEVICE_ID_GENERATION"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return id;
		}
		
		/// <summary>
		/// Builds the machine ID only when no dongle supplied one. It joins the mixed volume hash,
		/// the CPU ID, the optional MAC hash and, on matching machines, the wired MAC. It then
		/// hashes the result with MD5 and keeps the first 20 characters of HexEncoding's text form
		/// of the 16-byte digest.
		/// </summary>
		private void GenerateDeviceID(bool use_mac)
		{
			if(!DongleFound)
			{
				try
				{
					SCMachineInfo mi = new SCMachineInfo();
					DeviceID = mi.GetVolumeSerialMD5("C");
					if(DeviceID.Length > 7)
					{
						DeviceID = DeviceID.Substring(0,7) + mi.GetCPUId() + DeviceID.Substring(4);
					}

					DeviceID += mi.GetCPUId();
					if(use_mac)
					{
						DeviceID += mi.GetMACAddressesMD5();
					}

					// IsDaldetorDevice re-reads machine info on every access, so this check repeats
					// the hardware queries.
					if(IsDaldetorDevice)
					{
						DeviceID += mi.GetWiredMacAddress();
					}
		            
					MD5 md5 = new MD5CryptoServiceProvider();
					byte[] id = md5.ComputeHash(Encoding.ASCII.GetBytes(DeviceID));
					DeviceID = HexEncoding.ToString(id).Substring(0,20);
				}
				catch(Exception e)
				{
					MessageBox.Show((string)SCDesigner.RM.GetString("ERROR_DEVICE_ID_GENERATION"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
	    /// <summary>
	    /// Derives the same 20-character ID that GenerateDeviceID(false) gives before the wired MAC
	    /// is added, and compares it with one fixed value. Errors count as false.
	    /// </summary>
	    public bool IsDaldetorDevice
	    {
	        get
	        {
	            try
	            {
	                SCMachineInfo mi = new SCMachineInfo();
	                string id = mi.GetVolumeSerialMD5("C");
	                if(id.Length > 7)
	                {
	                    id = id.Substring(0,7) + mi.GetCPUId() + id.Substring(4);
	                }
	                id += mi.GetCPUId();
	                
	                MD5 md5 = new MD5CryptoServiceProvider();
	                byte[] b = md5.ComputeHash(Encoding.ASCII.GetBytes(id));
	                id = HexEncoding.ToString(b).Substring(0,20);
	                
	                if(id.Equals("95F1B095415E88FE0208"))
	                {
	                    return true;
	                }
	            }
	            catch(Exception e)
	            {
	            }
	            return false;
	        }
	    }
		
		private void CheckUnlockCode()
		{
		}
		
		/// <summary>
		/// Registers ProgIDs and icons under HKEY_CLASSES_ROOT for the .tpd, .ptd, .tte and .tpe
		/// extensions. Only the project type gets an open command, which passes the file as "%1".
		/// Failures, for example when writing HKCR is not allowed, are ignored so that startup goes
		/// on.
		/// </summary>
		private void RegisterFileTypes()
		{
		    try
		    {
				// Project files
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("IxvaraDesigner.Project").SetValue("", "Ixvara Designer " + RM.GetString("PROJECT"));
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("IxvaraDesigner.Project\\DefaultIcon").SetValue("", Application.StartupPath + @"\Doc.ico");
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("IxvaraDesigner.Project\\shell\\open\\command").SetValue("","\"" + Application.StartupPath + "\\Ixvara Designer 2.exe\" \"%1\"");
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".tpd").SetValue("", "IxvaraDesigner.Project");
				// The ShellNew NullFile value lets the Windows Explorer "New" menu create an empty
				// .tpd file.
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".tpd\\ShellNew").SetValue("NullFile", "");
 
				// Driver files
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("IxvaraDesigner.Driver").SetValue("", "AV Daldetor " + RM.GetString("DRIVER"));
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("IxvaraDesigner.Driver\\DefaultIcon").SetValue("", Application.StartupPath + @"\Driver.ico");
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".ptd").SetValue("", "IxvaraDesigner.Driver");

				// Template files
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("IxvaraDesigner.Template").SetValue("", "Ixvara Designer " + RM.GetString("TEMPLATE"));
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("IxvaraDesigner.Template\\DefaultIcon").SetValue("", Application.StartupPath + @"\Template.ico");
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".tte").SetValue("", "IxvaraDesigner.Template");

				// Event list files
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("IxvaraDesigner.EventList").SetValue("", "Ixvara Designer " + RM.GetString("EVENT_LIST"));
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("IxvaraDesigner.EventList\\DefaultIcon").SetValue("", Application.StartupPath + @"\Driver.ico");
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(".tpe").SetValue("", "IxvaraDesigner.EventList");
			   
				try
				{
					// Removes the project's ddeexec key, so opening uses only the command line; it
					// is fine if the key is not there.
					Microsoft.Win32.Registry.ClassesRoot.DeleteSubKey("IxvaraDesigner.Project\\shell\\open\\ddeexec");
				}
				catch(Exception shelle)
				{}
			   
				// SHCNE_ASSOCCHANGED tells the shell that associations have changed, so that icons
				// and open commands are refreshed.
				SHChangeNotify(SHCNE_ASSOCCHANGED, 0, System.IntPtr.Zero, System.IntPtr.Zero);
			}
			catch(System.Exception regexc)
			{}
		}

	    /// <summary>
	    /// Binds each delegate field to its handler method on this form.
	    /// </summary>
	    private void InitializeDelegates()
	    {
		UpdateNetworkServerControlButtonsDelegate = new UpdateNetworkServerControlButtons(this.UpdateNetworkServerControlButtonsMethod);
		UpdateProgressDelegate = new UpdateProgress(this.UpdateProgressMethod);
	        UpdateStatusDelegate = new UpdateStatus(this.UpdateStatusMethod);
		MulticastMessageDelegate = new ProcessMulticastMessage(this.MulticastMessageMethod);
		ChangePageSelectorIndexDelegate = new ChangePageSelectorIndex(this.ChangePageSelectorIndexMethod);
		PlayMediaDelegate = new PlayMedia(PlayMediaMethod);
		StopMediaDelegate = new StopMedia(StopMediaMethod);
	    }
		
		/// <summary>
		/// Finds the object by index, as an RI when is_ri is set, and stops any playback still
		/// running before starting the new media. Nothing happens when no object matches.
		/// </summary>
		private void PlayMediaMethod(int index, String path, bool loop, bool is_ri, String embedded)
		{
			SCObject o = FindObjectInProject(index, is_ri);
			if(o != null)
			{
				o.StopPlayback(true);
				o.StartPlayback(path, loop, embedded);
			}
		}
		
		/// <summary>
		/// The argument is always looked up as an RI.
		/// </summary>
		private void StopMediaMethod(int RI)
		{
			SCObject o = FindObjectInProject(RI, true);
			if(o != null)
			{
				o.StopPlayback(true);
			}
		}
		
		/// <summary>
		/// Releases the designer-generated components before the base form cleans up.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
