/*
 * Runs the main designer window's life cycle and keeps its controls in step with the current
 * project. On load it restores the saved window placement and docking layout, then starts a
 * background download of the update descriptor; when that finishes, the version is compared and
 * the update dialog may be offered. On first show it closes the splash screen and runs the startup
 * flow: a command-line file, a backup restore, or the start dialog's choice of new, open, recent
 * or wizard project. After that, project events (name, dirty flag, zoom, pages, focus, templates,
 * tree lists, undo) are routed to refresh methods, each skipped while the shared
 * disableEventExecution flag is set. On close it asks to save, persists window and docking state,
 * stops networking, optionally launches the update installer, and ends the process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BCGSoft.ControlBars;
using BCGSoft.Controls.Shared;
using SharedLibrary;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Components;
using SharedLibrary.Devices;
using SharedLibrary.Helper;
using SCDesigner.App.AppCode;
using SCDesigner.App.SCControls;
using SCDesigner.App.TCControls;
using NorlaNia.App.TCForms;
using ProjectElement = SCDesigner.App.TCForms.ProjectStructure.Element;

namespace SCDesigner.App.TCForms
{
    public partial class Main2005 : Form
    {
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                // Negative saved coordinates are pulled back to zero so the window opens on the
                // desktop; for example, a saved position of (-8, -8) becomes (0, 0).
                if (Properties.Settings.Default.Location.X < 0)
                {
                    Properties.Settings.Default.Location = new Point(0, Properties.Settings.Default.Location.Y);
                }
                if (Properties.Settings.Default.Location.Y < 0)
                {
                    Properties.Settings.Default.Location = new Point(Properties.Settings.Default.Location.X, 0);
                }

                // A minimum of 100 pixels per side keeps a corrupted or collapsed saved size from
                // producing a window too small to grab.
                if (Properties.Settings.Default.Size.Width < 100)
                {
                    Properties.Settings.Default.Size = new Size(100, Properties.Settings.Default.Size.Height);
                }
                if (Properties.Settings.Default.Size.Height < 100)
                {
                    Properties.Settings.Default.Size = new Size(Properties.Settings.Default.Size.Width, 100);
                }
                // Location and size are applied together as DesktopBounds before the window state,
                // so a window restored from maximized returns to these bounds.
                DesktopBounds = new Rectangle(Properties.Settings.Default.Location, Properties.Settings.Default.Size);
                if (Properties.Settings.Default.WindowState == FormWindowState.Maximized.ToString())
                {
                    WindowState = FormWindowState.Maximized;
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                }

                // The user's own saved docking layout wins; the base layout shipped in the program
                // folder is the fallback, and with neither file the designer's default layout
                // stays.
                if (File.Exists(Program.PathDefault + "\\DockingState_TCMain2005.xml"))
                {
                    dockManager1.LoadStateFromFile(Program.PathDefault + "\\DockingState_TCMain2005.xml");
                }
                else if (File.Exists(Program.PATH + "\\DockingState_Base.xml"))
                {
                    dockManager1.LoadStateFromFile(Program.PATH + "\\DockingState_Base.xml");
                }
            }
            catch (Exception ex)
            {
                // Any failure while restoring placement or layout is shown with its stack trace,
                // and loading continues so the update check still runs.
                MessageBox.Show(ex.Message + "\t\n" + ex.StackTrace);
            }
            // Check for updates

            try
            {
                // The update descriptor is fetched asynchronously so the form keeps loading; the
                // field is kept so the download can be cancelled later by the update prompt or on
                // close.
                updateWebClient = new WebClient();
                Uri uri = new Uri(Program.Settings.UpdateServer + "iseodesigner2.ini");
                if (Program.Settings.ProxyUsed)
                {
                    // The proxy is only set when the settings ask for one; otherwise the client
                    // keeps its default proxy handling.
                    updateWebClient.Proxy = new WebProxy(Program.Settings.ProxyAddress, Program.Settings.ProxyPort);
                }
                updateWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(updateWebClient_DownloadFileCompleted);
                // The updates folder must exist before the download starts, because
                // DownloadFileAsync writes straight to the target path.
                Directory.CreateDirectory(Program.PathUpdates);
                updateWebClient.DownloadFileAsync(uri, Program.PathUpdates + "\\iseodesigner2.ini");
            }
            catch
            {
                // Updates are not available anyway
            }
        }


        /// <summary>
        /// Runs once the update descriptor download ends. The handler unhooks itself first, so a
        /// later download on the same client does not call it again. Cancelled or failed downloads
        /// are ignored without any message.
        /// </summary>
        void updateWebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).DownloadFileCompleted -= new AsyncCompletedEventHandler(updateWebClient_DownloadFileCompleted);
            if (!e.Cancelled)
            {
                if (e.Error == null)
                {
                    string configFile = Program.PathUpdates + "\\iseodesigner2.ini";
                    string currentVersion = System.Windows.Forms.Application.ProductVersion;
                    // The new version is read from the Version key of the Global section of the
                    // downloaded INI file and compared with this build's product version.
                    string newVersion = IniFile.ReadValue(configFile, "Global", "Version");

                    string[] versionPartsCurrent = currentVersion.Split('.');
                    string[] versionPartsNew = newVersion.Split('.');

                    bool updateAvailable = false;

                    for (int i = 0; i < versionPartsCurrent.Length; i++)
                    {
                        try
                        {
                            int part1 = int.Parse(versionPartsNew[i]);
                            int part2 = int.Parse(versionPartsCurrent[i]);

                            if (part2 < part1)
                            {
                                updateAvailable = true;
                                break;
                            }
                            if (part2 > part1)
                            {
                                break;
                            }
                        }
                        catch
                        {
                            updateAvailable = true;
                            break;
                        }
                    }

                    if (updateAvailable)
                    {
                        // The update manager only opens after the user confirms; answering No
                        // leaves everything as it is.
                        if (MessageBox.Show(RM.GetString("UPDATE_AVAILABLE"), "Ixvara Designer Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // One last cancel ...
                            if (updateWebClient != null && updateWebClient.IsBusy)
                            {
                                // A download still running on the shared client is cancelled
                                // before the update manager takes over.
                                updateWebClient.CancelAsync();
                            }
                            using (UpdateManager updateManager = new UpdateManager())
                            {
                                updateManager.ShowDialog(this);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the startup sequence once the window is first shown. A file passed in at startup is
        /// opened directly; otherwise a backup may be restored, or the start dialog decides between
        /// new, open, recent and wizard. Afterwards all panels are refreshed, the backup timer is
        /// set up, and DesignerStarted is recorded as true and saved; OnFormClosing sets it back to
        /// false on a normal close.
        /// </summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            try
            {
                bool loadBackup = false;
                // NewProject is the default action; a non-empty ProgramFileOnStartup switches it
                // to OpenProject, and the start dialog may replace it further down.
                Program.Settings.StartupAction = StartupAction.NewProject;

                if (ProgramFileOnStartup != "")
                {
                    Program.Settings.StartupAction = StartupAction.OpenProject;
                }
                else
                {
                    // The backup question is only asked when no startup file is given and the
                    // stored DesignerStarted setting is still true.
                    if (Properties.Settings.Default.DesignerStarted)
                    {
                        if (MessageBox.Show(RM.GetString("QUESTION_LOAD_MR_BACKUP"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            loadBackup = true;
                        }
                    }
                }

                // The splash screen is closed before any message box or dialog appears, so none of
                // them opens behind it.
                SplashScreen.CloseForm();

                Program.ActiveIxvaraEntity = null;

                if (Program.CurrentProject == null)
                {
                    // A blank project is created first in every branch, so a project still exists
                    // if the backup, the open or the start dialog fails or is cancelled.
                    CreateNewProject();
                    this.BringToFront();
                    this.Show();
                    if (loadBackup)
                    {
                        LoadBackup();
                    }
                    else if (Program.Settings.StartupAction == StartupAction.OpenProject && ProgramFileOnStartup != "")
                    {
                        // Vdb auto load on startup (desktop shortcut)
                        OpenProject(ProgramFileOnStartup, false);
                        // OpenProject signals failure by leaving CurrentProject null, which is
                        // checked right after the call.
                        if (Program.CurrentProject == null) // open project failed
                            MessageBox.Show(RM.GetString("ERROR_LOAD"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // STEP 1: Show dialog
                        TCStartupSelectDialog startDialog = new TCStartupSelectDialog();
                        startDialog.BringToFront();
                        // Cancelling the start dialog keeps the blank project and only makes sure
                        // the iPhone view is closed.
                        if (startDialog.ShowDialog(this) == DialogResult.Cancel)
                        {
                            CloseIPhoneView();
                        }
                        else
                        {
                            // STEP 2: Select Task
                            Program.Settings.StartupAction = startDialog.Action;
                            switch (Program.Settings.StartupAction)
                            {
                                case StartupAction.NewProject:
                                    break;



                                // The file dialog starts in the folder of the last opened project,
                                // and that folder is remembered again after a successful choice.
                                case StartupAction.OpenProject:
                                    if (lastUsedPathProjects != "")
                                    {
                                        openFileDialogProject.InitialDirectory = lastUsedPathProjects;
                                    }
                                    if (openFileDialogProject.ShowDialog(this) == DialogResult.OK)
                                    {
                                        lastUsedPathProjects = Directory.GetParent(openFileDialogProject.FileName).FullName;
                                        OpenProject(openFileDialogProject.FileName, false);
                                        if (Program.CurrentProject == null) // open project failed
                                            MessageBox.Show(RM.GetString("ERROR_LOAD"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                    break;



                                case StartupAction.RecentProject:
                                    // With an empty MRU list there is nothing to open, so the same
                                    // load error message is shown as for a failed open.
                                    if (Program.Settings.MRU.Count > 0)
                                    {
                                        OpenProject(startDialog.RecentProjectFilename, false);
                                        if (Program.CurrentProject == null) // open project failed
                                            MessageBox.Show(RM.GetString("ERROR_LOAD"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else  // open project failed: No mru entries
                                        MessageBox.Show(RM.GetString("ERROR_LOAD"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;



                                // A confirmed wizard replaces the current project. The old one is
                                // disposed, a new empty project is registered with this form as
                                // listener, and the wizard's result is copied into it.
                                // Apple-device projects then get the iPhone view; others close it
                                // and fit the page to the panel. A cancelled wizard ends with
                                // another blank project.
                                case StartupAction.ProjectWizard:
                                    TCProjectWizard wizard = new TCProjectWizard();
                                    if (wizard.ShowDialog(this).Equals(DialogResult.OK))
                                    {
                                        if (Program.CurrentProject != null)
                                        {
                                            Program.CurrentProject.Dispose();
                                        }

                                        Program.CurrentProject = new DesignerProject();
                                        AddMainFormAsListener();
                                        DesignerProject.CopyProject(wizard.CreatedProject, Program.CurrentProject);
                                        if (Program.CurrentProject.IsAppleDevice)
                                        {
                                            OpenIPhoneView();
                                        }
                                        else
                                        {
                                            CloseIPhoneView();
                                            FitPageToCurrentSize();
                                        }
                                    }
                                    else
                                    {
                                        CreateNewProject();
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }

                        // Whatever path was taken, the snap-to-grid menu button mirrors the
                        // project's ShowGrid, and a project with pages starts on its first page.
                        if (Program.CurrentProject != null)
                        {
                            menuBtnSnapToGrid.Checked = Program.CurrentProject.ShowGrid;
                            if (Program.CurrentProject.Pages.Count > 0)
                            {
                                Program.CurrentProject.ActivePageIndex = 0;
                            }
                        }
                    }
                }

                //STEP 4: show main window
                UpdateMainForm();
                UpdateBackupTimer();




                Program.Settings.DesignerStarted = true;
                Program.Settings.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\t\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Starts, retunes or removes the backup timer to match the CreateBackup and BackupInterval
        /// settings, so it can be called again after settings change. The interval setting is in
        /// minutes; for example, 5 becomes 5 × 60000 = 300000 ms. With backups off, the tick
        /// handler is unhooked and the timer dropped, so a later call builds a new one. Any
        /// exception is swallowed.
        /// </summary>
        private void UpdateBackupTimer()
        {
            try
            {
                if (Program.Settings.CreateBackup)
                {
                    if (backupTimer == null)
                    {
                        backupTimer = new System.Windows.Forms.Timer();
                        backupTimer.Tick += new EventHandler(backupTimer_Tick);
                    }
                    backupTimer.Interval = Program.Settings.BackupInterval * 60000;
                    backupTimer.Enabled = true;

                }
                else
                {
                    if (backupTimer != null)
                    {
                        backupTimer.Tick -= new EventHandler(backupTimer_Tick);
                        backupTimer.Enabled = false;
                        backupTimer = null;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each tick saves the current project to Backup_&lt;project name&gt;.tcp in the backup
        /// folder and overwrites the previous backup; a project named Lobby goes to
        /// Backup_Lobby.tcp. Any failure, including having no current project, is swallowed so the
        /// timer keeps running.
        /// </summary>
        void backupTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!Directory.Exists(Program.PathBackup))
                {
                    Directory.CreateDirectory(Program.PathBackup);
                }
                Program.CurrentProject.Save(Program.PathBackup + "\\Backup_" + Program.CurrentProject.Name + ".tcp");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Decides whether the window may close and, if so, tears the application down. Unsaved
        /// changes trigger a Yes/No/Cancel question. Yes saves, showing a Save As dialog when the
        /// project has no file name yet, and a failed or cancelled save keeps the window open. No
        /// discards the changes, and Cancel aborts the close.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            bool closePossible = true;
            if (Program.CurrentProject != null && Program.CurrentProject.Invalidated)
            {
                DialogResult dr = MessageBox.Show(
                    RM.GetString("QUESTION_SAVE_PART1") + " " + Program.CurrentProject.Name + " " + RM.GetString("QUESTION_SAVE_PART2"),
                    Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (dr)
                {
                    case DialogResult.Yes:
                        bool success = false;
                        // An empty FileName means the project was never saved, so
                        // SaveProject(true) is used to ask for a target file.
                        if (Program.CurrentProject.Properties.FileName != "")
                        {
                            success = SaveProject(false);
                        }
                        else
                        {
                            success = SaveProject(true);
                        }
                        if (!success)
                        {
                            closePossible = false;
                        }
                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        closePossible = false;
                        e.Cancel = true;
                        break;
                }
            }
            // The saved window bounds, state and docking layout are what OnFormLoad restores at
            // the next start.
            if (closePossible)
            {
                Program.Settings.DesignerStarted = false;
                Properties.Settings.Default.Location = DesktopBounds.Location;
                Properties.Settings.Default.Size = DesktopBounds.Size;
                Properties.Settings.Default.WindowState = WindowState.ToString();
                Program.Settings.Save();

                // Apple-device projects store their docking layout in a separate file so it does
                // not overwrite the regular layout.
                if (Program.CurrentProject != null && Program.CurrentProject.IsAppleDevice)
                {
                    dockManager1.SaveStateToFile(Program.PathDefault + "\\DockingState_iPhone.xml");
                }
                else
                {
                    dockManager1.SaveStateToFile(Program.PathDefault + "\\DockingState_TCMain2005.xml");
                }

                // Networking ends while the window still exists: stopping the server ends the
                // polling of the active device, which updates the toolbar through this window.
                try
                {
                    // Termination of networking
                    Program.MulticastDisconnect();
                    Program.NetworkServerStop();
                    // Termination of LAN network
                    Program.SCLanDisconnect();
                }
                catch (Exception)
                { }

                // The temporary folder is deleted and the handle and form are torn down only after
                // networking has stopped.
                Program.DeleteTempFolder();
                DestroyHandle();
                Dispose(true);

                // A pending update descriptor download must not keep running past this point.
                if (updateWebClient != null && updateWebClient.IsBusy)
                {
                    updateWebClient.CancelAsync();
                }
                // Install new version
                if (Program.UpdateAvailable)
                {
                    // The installer only runs when an update has been flagged and its package file
                    // exists on disk.
                    if (File.Exists(Program.PathUpdateFile))
                    {
                        string Inddir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                        Inddir = Inddir.Replace("file:\\", "");
                        // Windows Installer arguments: /i installs the package, /passive shows
                        // only a progress bar, and INSTALLDIR points the install at the current
                        // program folder.
                        String args = "/i \"" + Program.PathUpdateFile + "\" /passive INSTALLDIR=\"" + Inddir + "\"";
                        System.Diagnostics.Process.Start("msiexec", args);
                    }
                }
                try
                {
                    // Killing the own process ends the application at once after the installer
                    // starts; Application.Exit is only the fallback if that throws.
                    Process.GetCurrentProcess().Kill();
                }
                catch
                {
                    Application.Exit();
                }
            }
            else
            {
                // Reached when a save failed or was cancelled, so the window stays open.
                e.Cancel = true;
            }
        }

        private void panelMain_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the active page scaled to the visible area whenever the main panel is resized.
            FitPageToCurrentSize();
        }

        private void OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // Only the command bar's Customize button is handled here; all other command IDs fall
            // through unchanged.
            if (e.CommandID == commandBarManager1.CustomizeButtonID)
            {
                // Show the Customize dialog.
                // This method is provided by the Command Bar.
                commandBarManager1.ShowCustomizeDialog();
            }
        }

        private void OnUpdateCmdUIHandler(object sender, UpdateCmdUIEventArgs e)
        {
        }

        /// <summary>
        /// The title is rebuilt from the program name and project name, with a trailing asterisk
        /// while the project has unsaved changes.
        /// </summary>
        private void OnCurrentProject_ProjectNameChangedEvent()
        {
            Program.MainApplication.Text = RM.GetString("PROGRAM_NAME") + " - " + Program.CurrentProject.Name;
            if (Program.CurrentProject.Invalidated)
            {
                Program.MainApplication.Text += "*";
            }
        }

        /// <summary>
        /// Adds or removes a single trailing asterisk in the title to match the dirty flag,
        /// checking first so the marker is never doubled or removes a character that is not an
        /// asterisk.
        /// </summary>
        private void OnCurrentProject_ProjectInvalidated()
        {
            if (Program.CurrentProject.Invalidated)
            {
                if (Program.MainApplication.Text[Program.MainApplication.Text.Length - 1] != '*')
                {
                    Program.MainApplication.Text += "*";
                }
            }
            else
            {
                if (Program.MainApplication.Text.LastIndexOf('*') == Program.MainApplication.Text.Length - 1)
                {
                    Program.MainApplication.Text = Program.MainApplication.Text.Substring(0, Program.MainApplication.Text.Length - 1);
                }
            }
        }

        /// <summary>
        /// Rescales the page panel from the project resolution and zoom percentage. For example,
        /// 800×480 at 150% gives 1200×720. The page is centered horizontally 30 pixels from the
        /// top, and a page wider than the view would get a negative X, which is clamped to 0 so its
        /// left edge stays reachable.
        /// </summary>
        private void OnCurrentProject_ZoomValueChangedEvent()
        {
            if (!disableEventExecution)
            {
                panelActivePage.Size = new Size((int)(Program.CurrentProject.Properties.Resolution.Width * (Program.CurrentProject.ZoomValue / 100.0)), (int)(Program.CurrentProject.Properties.Resolution.Height * (Program.CurrentProject.ZoomValue / 100.0)));
                panelActivePage.Location = new Point((int)(nonFlickeringPanel1.Width / 2.0 - panelActivePage.Width / 2.0), 30);
                {
                    if (panelActivePage.Location.X < 0)
                    {
                        panelActivePage.Location = new Point(0, panelActivePage.Location.Y);
                    }
                }

                {
                    if (panelActivePage.Location.Y < 0)
                    {
                        panelActivePage.Location = new Point(panelActivePage.Location.X, 0);
                    }
                }
                if (Program.CurrentProject.ActivePage != null)
                {
                    Program.CurrentProject.ActivePage.Size = panelActivePage.Size;
                    // The page name label is re-centered over the resized page panel.
                    labelPageName.Location = new Point(panelActivePage.Location.X + panelActivePage.Size.Width / 2 - labelPageName.Size.Width / 2, labelPageName.Location.Y);
                }
                // This flag is set just before the track bar is moved, so the resulting value
                // change can be recognized as made here and not by the user.
                trackBarZoomChangedByProgram = true;
                trackBarZoom.Value = Program.CurrentProject.ZoomValue;
                statusBarPaneSize.Text = trackBarZoom.Value + "%";
            }
        }

        /// <summary>
        /// The remove-page button is only ever enabled here, once more than one page exists;
        /// disabling it is left to the page-selection handler.
        /// </summary>
        private void OnCurrentProject_PageAmountChangedEvent()
        {
            if (!disableEventExecution)
            {
                if (Program.CurrentProject.Pages.Count > 1)
                {
                    toolbarBtnRemovePage.Enabled = true;
                }
                UpdatePageSelector(true);
            }
        }

        /// <summary>
        /// Swaps the newly active page control into the page panel, sized to the current zoom.
        /// Removing the page is disabled for calendar, playback viewer and playlist editor pages.
        /// Focus moves to the page itself, and the page selector, navigation buttons, preview and
        /// tree view are refreshed.
        /// </summary>
        private void OnCurrentProject_SelectionOfPageChangedEvent()
        {
            if (!disableEventExecution)
            {
                if (Program.CurrentProject.ActivePage != null)
                {
                    // Layout is suspended while the panel's only child is replaced, so the old and
                    // new pages are not laid out in between.
                    panelActivePage.SuspendLayout();
                    panelActivePage.Controls.Clear();
                    panelActivePage.Controls.Add(Program.CurrentProject.ActivePage);
                    Program.CurrentProject.ActivePage.Size = panelActivePage.Size;

                    labelPageName.Text = Program.CurrentProject.ActivePage.Name;

                    toolbarBtnRemovePage.Enabled =
                        !(Program.CurrentProject.ActivePage.Properties is PageCalendarProperties) &&
                        !(Program.CurrentProject.ActivePage.Properties is PagePlaybackViewerProperties) &&
                        !(Program.CurrentProject.ActivePage.Properties is PagePlaylistEditorProperties);
                    Program.CurrentProject.FocusedItem = Program.CurrentProject.ActivePage;
                    panelActivePage.ResumeLayout();

                }
                UpdatePageSelector(false);
                // Previous is hidden on the first page and Next on the last; Next is kept 53
                // pixels from its parent's right edge.
                btnPreviousPage.Visible = Program.CurrentProject.ActivePageIndex > 0;
                btnNextPage.Visible = Program.CurrentProject.ActivePageIndex < Program.CurrentProject.Pages.Count - 1;
                btnNextPage.Location = new Point(btnNextPage.Parent.Size.Width - 53, btnPreviousPage.Location.Y);
                OnPage_ChangedEvent();
                UpdateTreeViewControls();
            }
        }

        /// <summary>
        /// The template panels are enabled only when a page or an object has focus. This runs even
        /// while event execution is disabled, so the panels always follow the focused item.
        /// </summary>
        private void OnCurrentProject_FocusedItemChangedEvent()
        {
            panelTemplateUsage.Enabled = panelTemplateSelect.Enabled = true;
            if (!(Program.CurrentProject.FocusedItem is SCPage) && !(Program.CurrentProject.FocusedItem is SCObject))
            {
                panelTemplateUsage.Enabled = panelTemplateSelect.Enabled = false;
            }
            if (!disableEventExecution)
            {
                UpdatePropertyGrids(true);
                UpdateMenuBar();
                UpdateToolBars();
                UpdateCommandsList(null);

            }
        }

        private void OnCurrentProject_SystemVariablesChangedEvent()
        {
            if (!disableEventExecution)
            {
                UpdateTreeViewVariables();
            }
        }

        private void OnCurrentProject_TimersChangedEvent()
        {
            if (!disableEventExecution)
            {
                UpdateTreeViewTimers();
            }
        }

        private void OnCurrentProject_MacrosChangedEvent()
        {
            if (!disableEventExecution)
            {
                UpdateTreeViewMacros();
            }
        }

        private void OnCurrentProject_DevicesChangedEvent()
        {
            if (!disableEventExecution)
            {
                UpdateTreeViewDevices();
            }
        }

        private void OnCurrentProject_TemplatesChangedEvent()
        {
            if (!disableEventExecution)
            {
                // Delete, export and filter are all turned off when no templates remain. Adding
                // templates re-enables export and filter only; delete keeps its current state
                // here.
                if (Program.CurrentProject.Properties.Templates.Count == 0)
                {
                    toolbarBtnDeleteTemplate.Enabled = false;
                    toolbarBtnExportTemplates.Enabled = false;
                    toolbarBtnFilterTemplates.Enabled = false;
                }
                else
                {
                    toolbarBtnExportTemplates.Enabled = true;
                    toolbarBtnFilterTemplates.Enabled = true;
                }
                UpdateTemplatesSelector(true);

                UpdatePropertyGrids(false);
            }
        }

        private void OnCurrentProject_ScheduledCommandsChangedEvent()
        {
            if (!disableEventExecution)
            {
                UpdateTreeViewTimedCommands();
            }
        }

        private void OnCurrentProject_OnLoadCommandsChangedEvent()
        {
            if (!disableEventExecution)
            {
                UpdateTreeViewOnLoadCommands();
            }
        }

        private void OnCurrentProject_HardwareCommandsChangedEvent()
        {
            if (!disableEventExecution)
            {
                UpdateTreeViewHardwareButtons();
            }
        }

        private void OnCurrentProject_AudioFilesChangedEvent()
        {
            if (!disableEventExecution)
            {
                UpdateTreeViewAudioFiles();
            }
        }

        /// <summary>
        /// Refreshes the active page's preview and related panels after a page changes. It needs a
        /// filled page selector, an active page and an index within the selector's range.
        /// </summary>
        private void OnPage_ChangedEvent()
        {
            if (!disableEventExecution)
            {
                if (pageSelector.Count > 0)
                {
                    if (Program.CurrentProject != null && Program.CurrentProject.ActivePage != null)
                    {
                        if (Program.CurrentProject.ActivePageIndex < pageSelector.Count)
                        {
                            Program.CurrentProject.ActivePage.Invalidate();
                            labelPageName.Text = Program.CurrentProject.ActivePage.Name;

                            Size ps = new Size();
                            // The preview fits a 140-pixel-wide box for landscape pages and a
                            // 105-pixel-high box for portrait pages, using integer math. For
                            // example, 800×480 gives 140×84 and 480×800 gives 63×105.
                            if (Program.CurrentProject.Properties.Resolution.Width > Program.CurrentProject.Properties.Resolution.Height)
                            {
                                ps = new Size(140, 140 * Program.CurrentProject.Properties.Resolution.Height / Program.CurrentProject.Properties.Resolution.Width);
                            }
                            else
                            {
                                ps = new Size(105 * Program.CurrentProject.Properties.Resolution.Width / Program.CurrentProject.Properties.Resolution.Height, 105);
                            }

                            pageSelector.UpdatePagePreviewAt(Program.CurrentProject.ActivePageIndex,
                                Program.CurrentProject.ActivePage.Name,
                                Program.CurrentProject.ActivePage.Properties.GeneratePreviewImage(ps, true, true, Program.CurrentProject.Properties.NoImageOperation, Program.CurrentProject.Properties.DefaultImage, Program.CurrentProject.Properties.DefaultImageText));
                            // An empty page has no object that could hold focus, so focus moves to
                            // the page itself.
                            if (Program.CurrentProject.ActivePage.Controls.Count == 0)
                            {
                                Program.CurrentProject.FocusedItem = Program.CurrentProject.ActivePage;
                            }

                            UpdatePropertyGrids(false);
                            UpdateCommandsList(null);
                            UpdatePageSelector(false);
                        }
                    }
                }
            }
        }

        private void OnUndoBuffer_ChangedEvent()
        {
            if (!disableEventExecution)
            {
                UpdateUndoControls();
            }
        }

        private void listViewCommands_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateMenues();
        }

        private void listViewCommands_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuCommands.ShowPopupMenu(MousePosition);
            }
        }

        /// <summary>
        /// A double-click on empty space adds a new command. A double-click on a command opens the
        /// command dialog for the first selected entry of the focused object or project element.
        /// The edited command replaces the one at the same index, so list positions must match the
        /// Commands collection.
        /// </summary>
        private void listViewCommands_DoubleClick(object sender, EventArgs e)
        {
            if (listViewCommands.SelectedItems.Count == 0)
            {
                toolbarBtnAddCommand_ExecuteCommand(null, null);
            }
            else
            {
                object focusedItem = Program.CurrentProject.FocusedItem;
                IxvaraCommand cmd = null;
                List<CommandTrigger> triggers = new List<CommandTrigger>();
                ObjectType objectType = ObjectType.Unknown;
                if (focusedItem is SCObject)
                {
                    SCObject scObj = (SCObject)Program.CurrentProject.FocusedItem;
                    cmd = scObj.Commands[listViewCommands.SelectedIndices[0]];
                    triggers = scObj.Triggers;
                    objectType = scObj.ObjectType;
                }
                else if (focusedItem is ProjectElement)
                {
                    ProjectElement projEl = (ProjectElement)Program.CurrentProject.FocusedItem;
                    cmd = projEl.Commands[listViewCommands.SelectedIndices[0]];
                    triggers = projEl.Triggers;
                    objectType = projEl.ObjectType;
                }

                // The command's ConnectionIndex selects the device passed to the dialog, so it
                // must be a valid index into the project's Devices.
                IxvaraDevice connection = Program.CurrentProject.Devices[cmd.ConnectionIndex];
                using (TCCommandDialog commandDialog = new TCCommandDialog(objectType, triggers, connection, cmd))
                {
                    if (commandDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        if (focusedItem is SCObject)
                        {
                            ((SCObject)Program.CurrentProject.FocusedItem).Commands[listViewCommands.SelectedIndices[0]] = commandDialog.Command;
                        }
                        else if (focusedItem is ProjectElement)
                        {
                            ((ProjectElement)Program.CurrentProject.FocusedItem).Commands[listViewCommands.SelectedIndices[0]] = commandDialog.Command;
                        }

                        UpdateCommandsList(new List<int>() { listViewCommands.SelectedIndices[0] });
                        // Setting the focused item to null and then back means the setter receives
                        // two different values, instead of being assigned the same item again.
                        Program.CurrentProject.FocusedItem = null;
                        Program.CurrentProject.FocusedItem = focusedItem;
                    }
                }
            }
        }

        /// <summary>
        /// A list check box maps directly to the Enabled flag of the command at the same index in
        /// the focused item's Commands.
        /// </summary>
        private void listViewCommands_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e != null && e.Item != null)
            {
                IxvaraCommand cmd = null;
                if (Program.CurrentProject.FocusedItem is SCObject)
                {
                    cmd = ((SCObject)Program.CurrentProject.FocusedItem).Commands[e.Item.Index];
                }
                else if (Program.CurrentProject.FocusedItem is ProjectElement)
                {
                    cmd = ((ProjectElement)Program.CurrentProject.FocusedItem).Commands[e.Item.Index];
                }
                cmd.Enabled = e.Item.Checked;
            }
        }   

        /// <summary>
        /// Remove, reorder, cut and copy need at least one selected command. Paste is enabled only
        /// when the clipboard holds a List&lt;IxvaraCommand&gt;, and a null clipboard object is
        /// replaced by an empty DataObject so the check returns false.
        /// </summary>
        private void UpdateMenues()
        {
            toolbarBtnRemoveCommand.Enabled = toolbarBtnUp.Enabled = toolbarBtnDown.Enabled = toolbarButtonCutCommands.Enabled = toolbarButtonCopyCommands.Enabled = cmiCommandRemove.Enabled = cmiCommandCopy.Enabled = cmiCommandCut.Enabled =
                listViewCommands.SelectedItems.Count > 0;
            toolbarButtonPasteCommands.Enabled = cmiCommandPaste.Enabled = (Clipboard.GetDataObject() ?? new DataObject()).GetDataPresent(typeof(List<IxvaraCommand>));
        }

        /// <summary>
        /// Refreshes every panel of the main form from the current project: MRU entries, menus,
        /// property grids, element tree, page and template selectors, toolbars, undo controls and
        /// the command list.
        /// </summary>
        private void UpdateMainForm()
        {
            UpdateMRUMenuentry();
            UpdateMenuBar();
            UpdatePropertyGrids(true);
            UpdateTreeViewElements();
            UpdatePageSelector(true);
            UpdateTemplatesSelector(true);
            UpdateToolBars();
            UpdateUndoControls();
            UpdateCommandsList(null);
        }
    }
}
