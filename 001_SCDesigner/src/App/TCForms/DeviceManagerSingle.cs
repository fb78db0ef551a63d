/*
 * Manages one networked device entity in a tabbed dialog. The tabs list, run, stop and delete
 * projects on the device and send the currently open project; check and store the unlock keys;
 * offer update packages found in the local updates folder; and list and download files from the
 * device. Requests go out through ixvaraEntity.Send or the entity's own methods. The public
 * methods that test InvokeRequired can be called from any thread, because they post themselves to
 * the UI thread with BeginInvoke. Load fills the text boxes from the entity before CheckUnlockCode
 * parses them, and only then builds the lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SCDesigner.App.AppCode;
using SharedLibrary.Code;
using SharedLibrary.Components;
using SharedLibrary.Helper;
using SharedLibrary.Network;

namespace SCDesigner.App.TCForms
{
    public partial class DeviceManagerSingle : BaseWindow
    {
        /// <summary>
        /// Set once by the constructor; every request to the device and every stored key or license
        /// name goes through this entity.
        /// </summary>
        private IxvaraEntity ixvaraEntity;
        /// <summary>
        /// Log rows (time, text, image index), appended by the execute, send and stop handlers;
        /// this form never shows them itself and hands them out through LogItems.
        /// </summary>
        private List<ListViewItem> innerLogItems = new List<ListViewItem>();
        /// <summary>
        /// Full path of the update package last chosen in btnUpdate_Click.
        /// </summary>
        private string updateFile = "";

        /// <summary>
        /// InitializeComponent must run first, because the localization and help calls that follow
        /// work on the tab controls it creates.
        /// </summary>
        public DeviceManagerSingle(IxvaraEntity ixvaraEntity)
            : base()
        {
            InitializeComponent();
            // Applies the program-wide localization to the controls that now exist.
            BCGSoft.Localization.Localizer.ApplyLocale(Program.BcgLocalization);
            this.ixvaraEntity = ixvaraEntity;

            #region Help

            // Registers a help topic id for the form and a separate one for each tab's panel, all
            // with TopicId navigation.
            Program.HelpProvider.SetHelpKeyword(this, "100050");
            Program.HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);

            Program.HelpProvider.SetHelpKeyword(tabIxvaraProjects.RelatedControl, "100050");
            Program.HelpProvider.SetHelpNavigator(tabIxvaraProjects.RelatedControl, HelpNavigator.TopicId);

            Program.HelpProvider.SetHelpKeyword(tabLicensing.RelatedControl, "100051");
            Program.HelpProvider.SetHelpNavigator(tabLicensing.RelatedControl, HelpNavigator.TopicId);

            Program.HelpProvider.SetHelpKeyword(tabSoftwareUpdate.RelatedControl, "100052");
            Program.HelpProvider.SetHelpNavigator(tabSoftwareUpdate.RelatedControl, HelpNavigator.TopicId);

            Program.HelpProvider.SetHelpKeyword(tabSettingsAndLog.RelatedControl, "100053");
            Program.HelpProvider.SetHelpNavigator(tabSettingsAndLog.RelatedControl, HelpNavigator.TopicId);

            #endregion
        }

        /// <summary>
        /// Returns the live list, not a copy, so a caller also sees rows added later.
        /// </summary>
        public List<ListViewItem> LogItems
        {
            get { return innerLogItems; }
        }

        /// <summary>
        /// Off the UI thread this only posts a call to itself and returns before the label changes;
        /// the posted call then runs on the UI thread and takes the else branch.
        /// </summary>
        public void SetStatus(string statusText)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate() { this.SetStatus(statusText); });
            }
            else
            {
                lblStatusText.Text = statusText;
            }
        }

        /// <summary>
        /// Clamps the value into the bar's range before assigning, because ProgressBar.Value throws
        /// on out-of-range values; with a 0..100 range, 150 becomes 100 and -5 becomes 0.
        /// </summary>
        public void SetProgress(int progressValue)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate() { this.SetProgress(progressValue); });
            }
            else
            {
                if (progressValue < progressBarStatus.Minimum)
                {
                    progressValue = progressBarStatus.Minimum;
                }
                else if (progressValue > progressBarStatus.Maximum)
                {
                    progressValue = progressBarStatus.Maximum;
                }

                progressBarStatus.Value = progressValue;
            }
        }

        /// <summary>
        /// Posts itself to the UI thread like SetStatus.
        /// </summary>
        public void SetControlButtons(bool send, bool start, bool stop)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate() { this.SetControlButtons(send, start, stop); });
            }
            else
            {
                btnSendProject.Enabled = send;
                btnExecute.Enabled = start;
                btnStop.Enabled = stop;

                // The send flag also shows or hides the licensing, settings/log and update tabs,
                // so with send false only the projects tab is left.
                tabLicensing.Visible = tabSettingsAndLog.Visible = tabSoftwareUpdate.Visible = send;
            }
        }

        /// <summary>
        /// Hides the progress bar and label and zeroes the bar, which the designer sets to 50.
        /// </summary>
        private void TCDeviceManagerSingle_Load(object sender, EventArgs e)
        {
            progressBarStatus.Value = 0;
            progressBarStatus.Visible = lblProgress.Visible = false;
            lblStatusText.Text = "";

            // These boxes must be filled before CheckUnlockCode, which reads the keys and device
            // id back from them.
            txtDeviceID.Text = ixvaraEntity.DeviceID;
            txtUnlockKey.Text = ixvaraEntity.UnlockKey;
            txtUnlockKeyJukebox.Text = ixvaraEntity.UnlockKeyJukebox;
            this.Text = this.Text + ": " + ixvaraEntity.Name;

            // Stays disabled until listViewUpdateFiles_SelectedIndexChanged sees a selection.
            btnUpdate.Enabled = false;

            RefreshClientProjects();
            RefreshClientFiles();
            CheckUnlockCode();
            ListAvailableUpdates(ixvaraEntity.DisplayVersion, ixvaraEntity.Version);

            // The designer makes the update tab active, so the first tab is selected here, and
            // again in the Shown handler.
            tabControlEx1.SelectedIndex = 0;
        }

        /// <summary>
        /// Only sends a request, with an empty argument list; this method changes nothing in the
        /// UI. Nothing is sent while the entity is Loading or null.
        /// </summary>
        public void RefreshClientFiles()
        {
            if (ixvaraEntity != null)
            {
                if (ixvaraEntity.Status != ConnectionStatus.Loading)
                {
                    List<string> ltemp = new List<string>();
                    ixvaraEntity.Send(new NetworkMessage(ltemp, NetworkMessageFlag.cRequestDeviceFileList));
                }
            }
        }

        /// <summary>
        /// Lists the files the device reported (name, size, MD5, size in bytes), the row layout
        /// btnDownloadFile_Click reads.
        /// </summary>
        public void ShowClientFiles()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate() { this.ShowClientFiles(); });
            }
            else if (ixvaraEntity != null && ixvaraEntity.DeviceFiles != null)
            {
                // Clears first so that repeated calls replace the rows instead of adding
                // duplicates.
                listViewFilesOnDevice.Items.Clear();
                foreach (IxvaraFileInfo file in ixvaraEntity.DeviceFiles)
                {
                    // Size is shown in KB with two decimals, e.g. 1536 bytes gives "1.5 KB"; the
                    // raw byte count goes in the fourth column for the download.
                    listViewFilesOnDevice.Items.Add(new ListViewItem(new string[] { file.FileName, Math.Round(file.FileSize / 1024.0, 2) + " KB", file.MD5, file.FileSize.ToString() }));
                }
            }
        }

        /// <summary>
        /// Clears the list, sends a project-list request, then refills from whatever
        /// AvailableProjects holds at that moment; it does not wait for a reply to the request just
        /// sent. Skipped while the entity is Loading.
        /// </summary>
        public void RefreshClientProjects()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate() { this.RefreshClientProjects(); });
            }
            else
            {
                if (ixvaraEntity != null)
                {
                    if (ixvaraEntity.Status != ConnectionStatus.Loading)
                    {
                        listViewProjectPool.Items.Clear();
                        List<string> ltemp = new List<string>();
                        ixvaraEntity.Send(new NetworkMessage(ltemp, NetworkMessageFlag.cRequestProjectList));

                        // A fixed first row, "Digital Signage Client" with "-" and image 44, is
                        // always listed before the device's projects.
                        listViewProjectPool.Items.Add(new ListViewItem(new string[] { "Digital Signage Client", "-" }, 44));

                        foreach (ListViewItem li in ixvaraEntity.AvailableProjects)
                        {
                            // A ListViewItem can belong to only one ListView, so the entity's
                            // items are copied rather than added directly.
                            listViewProjectPool.Items.Add(new ListViewItem(new string[] { li.Text, li.SubItems[1].Text }, li.ImageIndex));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the license model whose Key for the device id equals the unlock key parsed as a
        /// long, trying Lite, Advanced, Pro, Premium and LiteDS in that order; the first match
        /// wins. An empty, non-numeric or overflowing key makes long.Parse throw, which the catch
        /// turns into no license. The jukebox key is checked on its own in the same way.
        /// </summary>
        private void CheckUnlockCode()
        {
            LicenseModel lm = null;
            LicenseModel lmjukebox = null;
            try
            {
                // Each branch parses the text again and creates a new model just to compute the
                // key for comparison.
                if (long.Parse(txtUnlockKey.Text) == new LicenseModelLite().Key(txtDeviceID.Text))
                {
                    lm = new LicenseModelLite();
                }
                else if (long.Parse(txtUnlockKey.Text) == new LicenseModelAdvanced().Key(txtDeviceID.Text))
                {
                    lm = new LicenseModelAdvanced();
                }
                else if (long.Parse(txtUnlockKey.Text) == new LicenseModelPro().Key(txtDeviceID.Text))
                {
                    lm = new LicenseModelPro();
                }
                else if (long.Parse(txtUnlockKey.Text) == new LicenseModelPremium().Key(txtDeviceID.Text))
                {
                    lm = new LicenseModelPremium();
                }
				else if (long.Parse(txtUnlockKey.Text) == new LicenseModelLiteDS().Key(txtDeviceID.Text))
				{
					lm = new LicenseModelLiteDS();
				}
			}
            catch (Exception) { lm = null; }

            try
            {
                if (long.Parse(txtUnlockKeyJukebox.Text) == new LicenseModelJukebox().Key(txtDeviceID.Text))
                {
                    lmjukebox = new LicenseModelJukebox();
                }
            }
            catch (Exception) { lmjukebox = null; }

            // Writes the result back to the entity's LicenseName, "Demo" when no model matched,
            // and to the label.
            if (lm != null)
            {
                if (ixvaraEntity != null)
                    ixvaraEntity.LicenseName = lm.Name;
                lblLicenceType.Text = RM.GetString("LICENSE") + ": " + lm.Name;
            }
            else
            {
                if (ixvaraEntity != null)
                    ixvaraEntity.LicenseName = "Demo";
                lblLicenceType.Text = RM.GetString("UNLICENSED") + " Version";
                // Clearing a key that did not match means CopyUnlockCode's length check then
                // rejects it.
                txtUnlockKey.Text = "";
            }

            if (lmjukebox != null)
            {
                lblLicenceTypeJukebox.Text = RM.GetString("LICENSE") + ": " + lmjukebox.Name;
            }
            else
            {
                lblLicenceTypeJukebox.Text = RM.GetString("UNLICENSED") + " Version";
                txtUnlockKeyJukebox.Text = "";
            }
        }

        /// <summary>
        /// Runs CheckUnlockCode first, so an invalid main key has been emptied and falls into the
        /// error message. The jukebox key is stored and sent even when it was cleared as invalid.
        /// The two save messages are separated by a 100 ms sleep on the UI thread.
        /// </summary>
        private void CopyUnlockCode()
        {
            CheckUnlockCode();

            if (txtUnlockKey.Text.Length > 0 && ixvaraEntity != null && ixvaraEntity.Status != ConnectionStatus.Loading)
            {
                ixvaraEntity.UnlockKey = txtUnlockKey.Text;
                ixvaraEntity.UnlockKeyJukebox = txtUnlockKeyJukebox.Text;
                ixvaraEntity.Send(new NetworkMessage(new List<string>(new string[] { txtUnlockKey.Text }), NetworkMessageFlag.cSaveKey));
                System.Threading.Thread.Sleep(100);
                ixvaraEntity.Send(new NetworkMessage(new List<string>(new string[] { txtUnlockKeyJukebox.Text }), NetworkMessageFlag.cSaveKeyJukebox));
            }
            else
            {
                MessageBox.Show(RM.GetString("INVALID_UNLOCK_CODE"), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists the *.ini files in the updates folder whose path, lower-cased, contains "iseopc"
        /// and whose [Global] Version is newer than the device's version. Any exception, such as a
        /// missing folder or a non-numeric Size, ends the scan silently and keeps the rows added
        /// before it.
        /// </summary>
        private void ListAvailableUpdates(string display_version, string version)
        {
            listViewUpdateFiles.Items.Clear();

            try
            {
                string[] files = System.IO.Directory.GetFiles(Program.PathUpdates, "*.ini");

                foreach (string file in files)
                {
                    if (file.ToLower().Contains("iseopc") && CompareVersions(IniFile.ReadValue(file, "Global", "Version").Trim(), version) > 0)
                    {
                        // Reads the language-specific Location and Date keys, e.g. LocationDE for
                        // language "de".
                        string lll = IniFile.ReadValue(file, "Global", "Location" + Program.Settings.Language.ToUpper());
                        // Keeps the text after the last '/', e.g. "x/y/pkg.exe" gives "pkg.exe";
                        // with no '/', LastIndexOf gives -1 and the whole string is kept.
                        lll = lll.Substring(lll.LastIndexOf("/") + 1);
                        string lld = IniFile.ReadValue(file, "Global", "Date" + Program.Settings.Language.ToUpper());
                        // Columns: package file name, current version, new version, size in MB,
                        // date. A Size of 5242880 bytes shows as "5 MB".
                        ListViewItem lvi = new ListViewItem(new string[] { 
                            lll, 
                            version, 
                            IniFile.ReadValue(file, "Global", "Version"), 
                            Math.Round((int.Parse(IniFile.ReadValue(file, "Global", "Size")) / (1024.0 * 1024.0)), 2) + " MB", 
                            lld },
                            77);

                        listViewUpdateFiles.Items.Add(lvi);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Compares dotted versions part by part as numbers. Values that are not purely numeric
        /// are compared as plain strings.
        /// </summary>
        private static int CompareVersions(string a, string b)
        {
            // Either version null falls back to string.Compare.
            if (a == null || b == null)
                return string.Compare(a, b);
            string[] pa = a.Split('.');
            string[] pb = b.Split('.');
            // Parts missing on the shorter side count as 0, so "1.2" equals "1.2.0", and "1.10" is
            // greater than "1.9" because 10 > 9.
            for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                long na = 0, nb = 0;
                // TryParse runs only for an index inside that array, so na or nb keeps its 0 for a
                // missing part.
                if ((i < pa.Length && !long.TryParse(pa[i], out na)) || (i < pb.Length && !long.TryParse(pb[i], out nb)))
                    return a.CompareTo(b);
                if (na != nb)
                    return na.CompareTo(nb);
            }
            return 0;
        }

        /// <summary>
        /// Needs a selected project and an Idle entity. It locks the list and the other buttons and
        /// enables only Stop until btnStop_Click unlocks them, then logs the run.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            if (listViewProjectPool.SelectedItems.Count > 0)
            {
                if (ixvaraEntity.Status == ConnectionStatus.Idle)
                {
                    btnExecute.Enabled = btnDelete.Enabled = listViewProjectPool.Enabled = btnSendProject.Enabled = chkLaunchOnStartup.Enabled = false;
                    btnStop.Enabled = true;
                    string projectname = listViewProjectPool.SelectedItems[0].Text;
                    ixvaraEntity.RunProject(projectname);

                    innerLogItems.Add(new ListViewItem(new string[] { 
                        DateTime.Now.ToLongTimeString(), 
                        "Ausführen: " + ixvaraEntity.IP + "->" + projectname },
                        38));
                }
                else
                {
                    MessageBox.Show(RM.GetString("CLIENT_NOT_READY"), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(RM.GetString("NO_PROJECT_SELECTED"), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The startup checkbox is enabled only when the entity has a startup project, and checked
        /// only when that project's name equals the selected row's text.
        /// </summary>
        private void listViewProjectPool_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewProjectPool.SelectedItems.Count > 0)
            {
                btnExecute.Enabled = true;
                btnDelete.Enabled = true;
                chkLaunchOnStartup.Enabled = (ixvaraEntity.StartupProject == null) ? false : true;
                chkLaunchOnStartup.Checked = (ixvaraEntity.StartupProject != null && ixvaraEntity.StartupProject.Equals(listViewProjectPool.SelectedItems[0].Text)) ? true : false;
            }
            else
            {
                btnExecute.Enabled = false;
                btnDelete.Enabled = false;
                chkLaunchOnStartup.Enabled = false;
            }
        }

        /// <summary>
        /// Warns when the current project has no exit function; the user can still go on with Yes.
        /// If a project of that name is already on the device, a No to the overwrite question
        /// cancels.
        /// </summary>
        private void btnSendProject_Click(object sender, EventArgs e)
        {
            bool continueSend = true;

            if (!Program.CurrentProject.HasExitFunction)
            {
                continueSend = false;
                if (MessageBox.Show(RM.GetString("ERROR_NO_PROGRAM_CLOSE"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    continueSend = true;
                }
            }

            if (continueSend)
            {
                // True means the send goes ahead; it turns false only when the user refuses to
                // overwrite.
                bool project_duplicate = true;
                if (ixvaraEntity.GetAllProjectNames().IndexOf(Program.CurrentProject.Name) > -1)
                {
                    if (MessageBox.Show(RM.GetString("QUESTION_OVERWRITE"), System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        project_duplicate = false;
                    }
                }

                if (project_duplicate)
                {
                    // Shows the status and progress controls before zipping, since zipping comes
                    // before the transfer starts.
                    SetStatus(RM.GetString("PREPARING_DATA"));
                    progressBarStatus.Visible = lblProgress.Visible = true;
                    // Export target is the export folder plus the project name; the transfer
                    // starts only if packing into it succeeds.
                    string projpath = Program.PathProjectExport + "\\" + Program.CurrentProject.Name;
                    if (Program.CurrentProject.Project2ZippedViewerProject(projpath))
                    {
                        innerLogItems.Add(new ListViewItem(new string[] { 
                            DateTime.Now.ToLongTimeString(), 
                            "Beginn Übertragung: " + ixvaraEntity.IP },
                            42));

                        ixvaraEntity.BeginProjectTransfer(Program.CurrentProject.Properties, projpath);
                    }
                    else
                    {
                        MessageBox.Show(RM.GetString("ERROR_CACHE_PROJECT"), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Ends the running project, logs it with the entity's current project name, and unlocks
        /// the controls that btnExecute_Click locked.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            ixvaraEntity.EndProject();
            innerLogItems.Add(new ListViewItem(new string[] { 
                DateTime.Now.ToLongTimeString(), 
                "Beenden: " + ixvaraEntity.IP + "->" + ixvaraEntity.Project },
                45));

            btnStop.Enabled = false;
            btnExecute.Enabled = btnDelete.Enabled = listViewProjectPool.Enabled = btnSendProject.Enabled = chkLaunchOnStartup.Enabled = true;
        }

        /// <summary>
        /// With a selection but a non-Idle entity nothing happens and no message is shown; after
        /// the delete request the row is removed locally without reloading.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (ixvaraEntity.Status == ConnectionStatus.Idle && listViewProjectPool.SelectedItems.Count > 0)
            {
                if (MessageBox.Show(RM.GetString("QUESTION_DELETE_PROJECT"), System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ixvaraEntity.DeleteProject(listViewProjectPool.SelectedItems[0].Text);
                    listViewProjectPool.SelectedItems[0].Remove();
                }
            }
            else if (listViewProjectPool.SelectedItems.Count == 0)
            {
                MessageBox.Show(RM.GetString("NO_PROJECT_SELECTED"), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The checkbox state is not read: each click sends the selected name as the startup
        /// project and stores it on the entity, unless the entity is null or Loading.
        /// </summary>
        private void chkLaunchOnStartup_Click(object sender, EventArgs e)
        {
            if (listViewProjectPool.SelectedItems.Count > 0 && ixvaraEntity != null && ixvaraEntity.Status != ConnectionStatus.Loading)
            {
                List<string> ltemp = new List<string>();

                ixvaraEntity.StartupProject = listViewProjectPool.SelectedItems[0].Text;
                ltemp.Add(listViewProjectPool.SelectedItems[0].Text);
                ixvaraEntity.Send(new NetworkMessage(ltemp, NetworkMessageFlag.cSaveStartupProject));
            }
        }

        private void btnCopyUnlockCode_Click(object sender, EventArgs e)
        {
            CopyUnlockCode();
        }

        /// <summary>
        /// The path is the updates folder plus the first column, the file name taken from Location;
        /// nothing happens unless that file exists locally.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (listViewUpdateFiles.SelectedItems.Count > 0)
            {
                updateFile = Program.PathUpdates + "\\" + listViewUpdateFiles.SelectedItems[0].Text;
                if (updateFile != null && File.Exists(updateFile))
                {
                    if (ixvaraEntity != null)
                    {
                        ixvaraEntity.BeginUpdate(updateFile);
                    }
                }
            }
        }

        private void listViewUpdateFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnUpdate.Enabled = (listViewUpdateFiles.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Rebuilds the update list only when the update manager dialog closes with OK.
        /// </summary>
        private void btnDownloadUpdates_Click(object sender, EventArgs e)
        {
            using (UpdateManager um = new UpdateManager())
            {
                if (um.ShowDialog(this) == DialogResult.OK)
                {
                    ListAvailableUpdates(ixvaraEntity.DisplayVersion, ixvaraEntity.Version);
                }
            }
        }

        private void listViewFilesOnDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnDownloadFile.Enabled = (listViewFilesOnDevice.SelectedItems.Count > 0);
        }

        /// <summary>
        /// Passes file name, raw byte size from column 3 and MD5 from column 2, in that order, as
        /// ShowClientFiles laid them out.
        /// </summary>
        private void btnDownloadFile_Click(object sender, EventArgs e)
        {
            if (listViewFilesOnDevice.SelectedItems.Count > 0)
            {
                ixvaraEntity.DownloadFile(listViewFilesOnDevice.SelectedItems[0].SubItems[0].Text, listViewFilesOnDevice.SelectedItems[0].SubItems[3].Text, listViewFilesOnDevice.SelectedItems[0].SubItems[2].Text);
            }
        }

        private void OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            // Handle the customize command. We show a customize
            // dialog that the user can use to modify the controls.

            if (e.CommandID == commandBarManagerDefault.CustomizeButtonID)
            {
                commandBarManagerDefault.ShowCustomizeDialog();
            }
        }

        private void OnUpdateCmdUIHandler(object sender, BCGSoft.ControlBars.UpdateCmdUIEventArgs e)
        {
        }

        private void OnLoadForm(object sender, EventArgs e)
        {
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Runs after Load and selects the first tab once more.
        /// </summary>
        private void DeviceManagerSingle_Shown(object sender, EventArgs e)
        {
            tabControlEx1.SelectedIndex = 0;
        }
    }
}
