/*
 * Loads a project file into the designer window, or rebuilds the window from the project already
 * in memory, and switches the editor between its full layout and a reduced iPhone layout.
 * ProjectOpen(path, mru) asks to save unsaved changes, disposes the old project, deserializes the
 * new one and refreshes every list, page tab, device and macro list in a fixed order. Whenever the
 * load fails it falls back to a new empty project. The page selector's SelectedIndexChanged
 * handler is detached for the whole rebuild and reattached on both the success path and the error
 * path. The page mouse handlers implement drag-to-size object creation: AddObjectFromToolBar
 * builds an object for the checked tool and hooks MouseMove, MouseUp and MouseLeave on the page,
 * page_MouseMove resizes the new object, and EndObjectResize unhooks them and enforces a minimum
 * size. Each handler-adding method removes a handler before adding it, so repeated calls leave
 * exactly one subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using scdesigner.IPhone;

namespace scdesigner
{
    /// <summary>
    /// Main window of the Ixvara Designer application.
    /// </summary>
    public partial class SCDesigner : Form, System.Windows.Forms.IMessageFilter
    {
        // Oeffnet eine Projektdatei.
        /// <summary>
        /// Opens the specified TPD file.
        /// </summary>
        /// <param name="path">Physical path to TPD file.</param>
        /// <param name="mru">True to adds the specified file to the last used list.</param>
        public bool ProjectOpen(string path, bool mru)
        {
            // Wenn noetig muss hier der Pool eingebledet werden
            ShowPoolsAgain = tb_button_pools.Checked;
            // The pool button's previous checked state is stored in ShowPoolsAgain before the
            // button is forced on. Each return path of this method later starts
            // timer_reset_show_pools.
            tb_button_pools.Checked = true;

            // Wenn noetig auch den Kommentar wieder einblenden
            ResetCommentText();



            // Wenn das aktuelle Projekt nicht gespeichert ist wird gefragt
            bool ask = true;

            // The save prompt appears only when a project exists and its Invalidated flag is set.
            // Otherwise ask stays true and the load goes ahead without asking.
            if (Project != null && Project.Invalidated)
            {
                DialogResult res = MessageBox.Show(RM.GetString("QUESTION_SAVE_PART1") + 
                    " " + Project.Name + " " + RM.GetString("QUESTION_SAVE_PART2"),
                    Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // No has no case of its own, so ask stays true and the unsaved changes are thrown
                // away when the old project is disposed below.
                switch (res) 
                { 
                    case DialogResult.Cancel:
                        {
                            // Cancel skips the whole load. The final else branch then only hides
                            // the progress bar, restarts the pool timer and returns false, keeping
                            // the current project.
                            ask = false;
                            break;
                        }// Abbruch

                    case DialogResult.Yes:
                        {
                            // Saving happens before the old project is disposed; the load
                            // continues only if the save succeeds.
                            ProjectSave(true);
                            // ProjectSave runs against the old project. If Invalidated is still
                            // set afterwards, the method behaves exactly as for Cancel.
                            if (Project.Invalidated) ask = false;
                            break; // Ja
                        }
                }
            }

            if (ask)
            {
                LastDeviceIndex = 0;

                // The progress bar moves through 10, 20, 70 and 100 as the load advances. Every
                // exit path sets it back to 0 and hides it.
                ProgressBar.Visible = true;
                ProgressBar.Value = 10;

                try
                {
                    // Detaching the handler stops the tab clearing and the SelectedIndex
                    // assignments during the rebuild from triggering page-change logic. Once the
                    // project is ready, the handler is called directly a single time.
                    project_pageselector.SelectedIndexChanged -= new EventHandler(project_pageselector_SelectedIndexChanged);
                    
                    // Connections are stopped and the page tabs are removed before DisposeAll
                    // releases the old project's pages and objects.
                    if (Project != null)
                    {
                        ConnectionsStop();
                        ReconnectTimeout.Enabled = false;
                        tb_button_connection_start.Enabled = true;

                        this.project_pageselector.TabPages.Clear();
                        Project.DisposeAll();

                        GC.Collect();

                        // From here until projectDeserialize returns, Project is null. A failure
                        // in between therefore reaches the catch with Project null, and DisposeAll
                        // is skipped there.
                        Project = null;
                    }

                    ProgressBar.Value = 20;

                    // The file is opened read-only with FileShare.ReadWrite only so its length can
                    // be checked. A missing or locked file throws here and ends in the catch,
                    // which also removes the path from the recently used list.
                    FileStream src = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    
                    // A zero-length file becomes a new project through ProjectNew(true). In that
                    // case none of the list, page, MRU, file name or title setup below runs.
                    if (src.Length == 0) 
                    { 
                        // neues File
                        ProjectNew(true);
                        src.Close();
                    }
                    else
                    {
                        src.Close();

                        // The stream is already closed, so projectDeserialize reads the file again
                        // by its path.
                        Project = projectDeserialize(path);

                        // List colors, calendar and playlists are loaded into the project model
                        // before any control is rebuilt from it.
                        Project.UpdateListColors();
                        Project.LoadCalendar();
                        Project.LoadPlaylists();

                        ProgressBar.Value = 70;

                        // The page tabs, object pool and background panel are emptied so that the
                        // update calls below start from an empty UI.
                        project_pageselector.TabPages.Clear();
                        project_pool.Items.Clear();
                        project_bg.Controls.Clear();

                        UpdateTemplateList();

                        UpdateObjectList();

                        // Drag, drop and double-click handlers go onto every page and object
                        // before the page selectors and page hosting are rebuilt.
                        AddAllPageAndObjectEvents();
                        UpdatePageSelectors();
                        this.DrawAllPages();
                        
                        if (mru) 
                        {
                            AddToMRU(path);
                        }

                        // Invalidated is cleared only after all the setup above, so the freshly
                        // loaded project starts out as unchanged.
                        Project.UpdateSpecialPages();
                        Project.FileName = path;
                        Project.Invalidated = false;
                        // Assigning GridSize to itself runs the property setter with the value
                        // that was loaded.
                        Project.GridSize = Project.GridSize;
                        Project.SetAllObjectStatusNormal();
                        // A fresh undo buffer is created, so undo cannot reach back into edits
                        // made to the previous project.
                        UndoBuffer = new SCUndoBuffer();
                        project_pageselector.SelectedIndex = Project.StartPage;

                        // SelectedIndex was set while the handler was detached, so the handler is
                        // called directly with null arguments to apply the start page.
                        project_pageselector_SelectedIndexChanged(null, null);

                        AddDefaultDevices();
                        UpdateDeviceList();
                        Project.AssignIncomingEvents();
                        UpdateProjectFaders();

                        // The selection is an empty array rather than null, and the property list
                        // is refreshed to show that nothing is selected.
                        SelectedObjects = new SCObject[0];
                        ObjectPropertyListUpdate();

                        // Both timer handlers are run at once with null arguments, so the
                        // connection state and the undo/redo/cut/paste buttons reflect the new
                        // project immediately.
                        connection_state_timer_Tick(null, null);
                        timer_redo_undo_cut_paste_Tick(null, null);

                        // iPhone macros:
                        LoadTimerList();
                        LoadSystemVariableList();
                        LoadMacroFunctionList();
                        
                        // The folder of the loaded file becomes the starting folder for the next
                        // open dialog. For example, "D:\\shows\\main.tpd" gives "D:\\shows".
                        LastUsedPathProjects = Directory.GetParent(Project.FileName).FullName;

                        ProgressBar.Value = 100;
                        // Strips the folder and the ".tpd" extension, so
                        // "C:\\proj\\hall.tpd" gives the name "hall". Replace removes every
                        // occurrence, so ".tpd" inside the file name is also removed.
                        Project.Name = Path.GetFileName(Project.FileName).Replace(".tpd", "");
                        
                        // The window title shows the project name derived above followed by the
                        // fixed product suffix.
                        this.Text = Project.Name + " - Ixvara Designer";
                        comment.Text = Project.Comment;

                        timer_reset_show_pools.Start();

                        UpdateLicenseInfo();
                    }
                }
                catch (System.Exception e)
                {
                    // Any exception anywhere in the load removes the path from the recently used
                    // list, even if the file itself could be read.
                    RemoveFromMRU(path);

                    MessageBox.Show(RM.GetString("ERROR_OPEN") + "\r\n" + e.Message,
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                    // Versuch eine leere Project zu erzeugen, damit der Designer starten kann
                    if (Project != null) Project.DisposeAll();

                    // ProjectNew(false) gives the designer an empty project, so that later code
                    // which reads Project, such as IsAppleDevice, has an object to work on.
                    Project = null;
                    ProjectNew(false);
                    ObjectPropertyListUpdate();
                    // The early return below skips the reattachment after the try, so the handler
                    // is reattached here.
                    project_pageselector.SelectedIndexChanged += new EventHandler(project_pageselector_SelectedIndexChanged);
                    
                    ProgressBar.Value = 0;
                    ProgressBar.Visible = false;

                    timer_reset_show_pools.Start();

                    return false;
                }

                // Reattached after a successful load; the catch block reattaches it before
                // returning.
                project_pageselector.SelectedIndexChanged += new EventHandler(project_pageselector_SelectedIndexChanged);
            }
            else 
            {
                if (Project == null) 
                {
                    ProjectNew(false);
                }

                ProgressBar.Value = 0;
                ProgressBar.Visible = false;

                timer_reset_show_pools.Start();

                return false;
            }

            // This guarantees a project exists before Project.IsAppleDevice is read below.
            if (Project == null) ProjectNew(false);

            ProgressBar.Visible = false;
            ProgressBar.Value = 0;

            timer_reset_show_pools.Start();

            // The project's device flag chooses the layout. OpenIPhoneView removes connections of
            // unlisted types from the project, while CloseIPhoneView restores only the UI.
            if (Project.IsAppleDevice)
            {
                OpenIPhoneView();
            }
            else
            {
                CloseIPhoneView();
            }

            return true;
        }

        /// <summary>
        /// For each tab p, the shared project_bg panel is moved into that tab and emptied, page p
        /// is placed in it and updated, and then the tab is emptied again. After the loop, the last
        /// page is still inside project_bg, which no tab holds. Index p assumes Project.Pages lines
        /// up with the tabs one to one. Any exception, such as having fewer pages than tabs, ends
        /// the loop silently.
        /// </summary>
        private void DrawAllPages()
        {
            try 
            { 
                for (int p = 0; p < project_pageselector.TabPages.Count; p++) 
                {
                    project_pageselector.TabPages[p].Controls.Clear();
                    
                    project_pageselector.TabPages[p].Controls.Add(this.project_bg);
                    this.project_bg.Dock = System.Windows.Forms.DockStyle.Fill;

                    this.project_bg.Controls.Clear();

                    project_bg.AutoScroll = true;

                    project_bg.Controls.Add((System.Windows.Forms.Control)Project.Pages[p]);
                    Project.Pages[p].Update();

                    project_pageselector.TabPages[p].Controls.Clear();
                }
            }
            catch (System.Exception) { }

            // The start page is selected even if the loop stopped early. When this is called from
            // ProjectOpen, the selector handler is detached at this point.
            project_pageselector.SelectedIndex = Project.StartPage;
        }

        /// <summary>
        /// Rebuilds the whole UI from the Project already in memory, following the same order as
        /// the load branch of ProjectOpen. Unlike ProjectOpen, it has no save prompt, does not read
        /// or dispose a project, does not touch the recently used list or the file name, skips
        /// DrawAllPages, and takes the grid size from Settings.GridSize. A null Project makes one
        /// of the calls below throw, so the catch creates a new empty project and returns false.
        /// </summary>
        public bool ProjectReload()
        {
            ShowPoolsAgain = tb_button_pools.Checked;

            tb_button_pools.Checked = true;

            ResetCommentText();
            LastDeviceIndex = 0;

            ProgressBar.Visible = true;
            ProgressBar.Value = 10;

            try
            {
                project_pageselector.SelectedIndexChanged -= new EventHandler(project_pageselector_SelectedIndexChanged);
                
                if (Project != null) 
                { 
                    // Connections are stopped, but the project is not disposed, because the same
                    // project is rebuilt.
                    ConnectionsStop();
                    ReconnectTimeout.Enabled = false;
                    tb_button_connection_start.Enabled = true;

                    project_pageselector.TabPages.Clear();
                }

                ProgressBar.Value = 20;

                project_pageselector.TabPages.Clear();
                project_pool.Items.Clear();

                project_bg.Controls.Clear();
                // The device pool is cleared here as well. UpdateDeviceList below also clears it
                // before refilling it.
                device_pool.Items.Clear();

                UpdateTemplateList();
                UpdateObjectList();
                // UpdatePageSelectors runs both before and after the page and object events are
                // attached.
                UpdatePageSelectors();

                AddAllPageAndObjectEvents();
                UpdatePageSelectors();

                Project.Invalidated = false;
                // The grid size from the settings replaces the project's own grid size, and
                // Invalidated is cleared first.
                Project.GridSize = Settings.GridSize;
                Project.SetAllObjectStatusNormal();
                UndoBuffer = new SCUndoBuffer();
                project_pageselector.SelectedIndex = Project.StartPage;

                // The start page handler runs only when the project has at least one page.
                if (Project.Pages.Length > 0)
                {
                    project_pageselector_SelectedIndexChanged(null, null);
                }

                AddDefaultDevices();
                UpdateDeviceList();
                Project.AssignIncomingEvents();

                UpdateProjectFaders();

                SelectedObjects = new SCObject[0];
                ObjectPropertyListUpdate();

                connection_state_timer_Tick(null, null);
                timer_redo_undo_cut_paste_Tick(null, null);

                LoadTimerList();
                LoadSystemVariableList();
                LoadMacroFunctionList();

                ProgressBar.Value = 100;
                this.Text = Project.Name + " - Ixvara Designer";
                comment.Text = Project.Comment;

                timer_reset_show_pools.Start();

                UpdateLicenseInfo();
            }
            catch (System.Exception e)
            {
                // Error handling matches ProjectOpen, except that there is no path to remove from
                // the recently used list and the icon is Hand.
                MessageBox.Show(RM.GetString("ERROR_OPEN") + "\r\n" + e.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                
                // Versuch eine leere Project zu erzeugen, damit der Designer starten kann
                if (Project != null) 
                {
                    Project.DisposeAll();
                }

                Project = null;
                ProjectNew(false);
                ObjectPropertyListUpdate();
                // The handler is reattached before the early return, which would otherwise skip
                // the reattachment below.
                project_pageselector.SelectedIndexChanged += new EventHandler(project_pageselector_SelectedIndexChanged);
                ProgressBar.Value = 0;
                ProgressBar.Visible = false;

                timer_reset_show_pools.Start();

                return false;
            }

            // This is the success-path counterpart of the reattachment in the catch. Without it,
            // changing tabs would no longer switch pages.
            project_pageselector.SelectedIndexChanged += new EventHandler(project_pageselector_SelectedIndexChanged);
            if (Project == null) ProjectNew(false);
            ProgressBar.Visible = false;
            ProgressBar.Value = 0;

            timer_reset_show_pools.Start();

            if (Project.IsAppleDevice)
            {
                OpenIPhoneView();
            }
            else
            {
                CloseIPhoneView();
            }

            return true;
        }

        /// <summary>
        /// Shows the iPhone form, hides the properties panel, keeps only connections of six device
        /// types, removes the object and template tabs and disables fifteen tool buttons. The
        /// connections that are dropped are removed from Project.Connections itself, so
        /// CloseIPhoneView does not bring them back.
        /// </summary>
        private void OpenIPhoneView()
        {
            iPhoneForm.UpdateWindow();
            iPhoneForm.Visible = true;

            properties_panel.Visible = false;
            
            // Delete unneeded devices for iPhone:
            List<SCDeviceConnectionController> new_connections = new List<SCDeviceConnectionController>();
            // The kept connections stay in their original order. For example, [Logic, SCLanIR,
            // Raw, EIBN146] becomes [SCLanIR, EIBN146].
            for (int i = 0; i < Project.Connections.Length; i ++)
            {
                SCDeviceConnectionController d = Project.Connections[i];
                if (d.DeviceType == DeviceProtocolType.ABBIPGateway ||
                    d.DeviceType == DeviceProtocolType.EIBN146 ||
                    d.DeviceType == DeviceProtocolType.EIBN148 ||
                    d.DeviceType == DeviceProtocolType.MIX16x4  ||
                    d.DeviceType == DeviceProtocolType.SCLanIR  ||
                    d.DeviceType == DeviceProtocolType.WingsPlatinum) 
                {
                    new_connections.Add(d);
                }
            }

            Project.Connections = new_connections.ToArray();
            // The device list is rebuilt from the filtered array, so the removed connections also
            // disappear from the pool.
            UpdateDeviceList();

            // Hide everything for objects:
            if (tabControl_left.TabPages.Contains(tp_objects))
            {
                // Only tp_objects is checked, but both tabs are removed. This relies on the two
                // tabs being added and removed together, as CloseIPhoneView does.
                tabControl_left.TabPages.Remove(tp_objects);
                tabControl_left.TabPages.Remove(tp_templates);
            }

            // These are the same fifteen buttons that CloseIPhoneView enables again, including the
            // button that starts connections.
            this.tb_button_button.Enabled = false;
            this.tb_button_chart.Enabled = false;
            this.tb_button_connection_start.Enabled = false;
            this.tb_button_edit.Enabled = false;
            this.tb_button_fader_horz.Enabled = false;
            this.tb_button_fader_vert.Enabled = false;
            this.tb_button_image.Enabled = false;
            this.tb_button_indicator.Enabled = false;
            this.tb_button_keyboard.Enabled = false;
            this.tb_button_props.Enabled = false;
            this.tb_button_snap2grid.Enabled = false;
            this.tb_button_statusbar.Enabled = false;
            this.tb_button_text.Enabled = false;
            this.tb_button_textfield.Enabled = false;
            this.tb_button_webbrowser.Enabled = false;

        }

        /// <summary>
        /// Reverses the UI part of OpenIPhoneView. The properties panel follows the checked state
        /// of the props button rather than always becoming visible.
        /// </summary>
        private void CloseIPhoneView()
        {
            iPhoneForm.Visible = false;
            properties_panel.Visible = this.tb_button_props.Checked;

            // Show everything for objects:
            if (!tabControl_left.TabPages.Contains(tp_objects))
            {
                // The two tabs are appended at the end of the left tab control, objects first and
                // then templates.
                tabControl_left.TabPages.Add(tp_objects);
                tabControl_left.TabPages.Add(tp_templates);
            }

            this.tb_button_button.Enabled = true;
            this.tb_button_chart.Enabled = true;
            this.tb_button_connection_start.Enabled = true;
            this.tb_button_edit.Enabled = true;
            this.tb_button_fader_horz.Enabled = true;
            this.tb_button_fader_vert.Enabled = true;
            this.tb_button_image.Enabled = true;
            this.tb_button_indicator.Enabled = true;
            this.tb_button_keyboard.Enabled = true;
            this.tb_button_props.Enabled = true;
            this.tb_button_snap2grid.Enabled = true;
            this.tb_button_statusbar.Enabled = true;
            this.tb_button_text.Enabled = true;
            this.tb_button_textfield.Enabled = true;
            this.tb_button_webbrowser.Enabled = true;            
        }

        // Workaround fuer den Fehler Sehr laenger Label werden gegen die Wand gerendert
        private void UpdateProjectFaders()
        {
            // Walks every control on every page and calls UpdateAutoSize only on controls whose
            // SCObject Type is Label. A control that is not an SCObject throws on the cast and is
            // skipped by the empty catch, which covers one control at a time.
            if (Project != null) 
            {
                for (int p = 0; p < Project.PageCount; p++) 
                {
                    for (int c = 0; c < Project.Pages[p].Controls.Count; c++) 
                    {
                        try 
                        {
                            if (((SCObject)Project.Pages[p].Controls[c]).Type == ObjectType.Label) 
                            {
                                ((SCLabel)Project.Pages[p].Controls[c]).UpdateAutoSize();
                            }
                        }
                        catch (System.Exception) { }
                    }
                }
            }
        }

        // Oeffnet eine Projektdatei ohne Dateinamen.
        /// <summary>
        /// Opens an existing TPD file.
        /// </summary>
        /// <returns>False if operation was aborted, true otherwise.</returns>
        public bool ProjectOpen()
        {
            // The dialog is reconfigured on every call. Clearing FileName stops the previous
            // choice from being prefilled, and the starting folder comes from
            // LastUsedPathProjects.
            DialogOpen.Filter = "Ixvara Designer " + RM.GetString("PROJECT") + " (*.tpd)|*.tpd";
            DialogOpen.Multiselect = false;    // Einzelauswahl
            DialogOpen.Title = RM.GetString("OPEN");
            DialogOpen.CheckFileExists = true;
            DialogOpen.InitialDirectory = LastUsedPathProjects;
            DialogOpen.FileName = "";
            bool ret = false;

            // Cancelling the dialog leaves the project untouched and returns false.
            if (DialogOpen.ShowDialog() == DialogResult.OK)
            {
                ret = ProjectOpen(DialogOpen.FileName);
                // The remembered folder is updated to the chosen file's folder even when the open
                // fails.
                LastUsedPathProjects = Directory.GetParent(DialogOpen.FileName).FullName;
            }

            // Assigning Mode to itself runs the property setter again after the dialog, whether or
            // not a file was chosen.
            Mode = Mode;
            return ret;
        }

        /// <summary>
        /// Rebuilds the Connections List.
        /// </summary>
        public void UpdateDeviceList()
        {
            // Groups are addressed by fixed index, so device_pool must already have at least 17
            // groups in this order. A connection type with no case is added without changing its
            // item's Group.
            device_pool.Items.Clear();

            // Several types share a group: the three SCMaster types go to Groups[3], EIBN146,
            // ABBIPGateway and EIBN148 go to Groups[5], and the four SCLan types go to Groups[7].
            for (int i = 0; i < Project.Connections.Length; i++)
            {
                device_pool.Items.Add(Project.Connections[i].ListViewItem);

                switch (Project.Connections[i].DeviceType)
                {
                    case DeviceProtocolType.Logic:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[0];
                        break;
                    case DeviceProtocolType.OwnDevice:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[1];
                        break;
                    case DeviceProtocolType.WingsPlatinum:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[2];
                        break;
                    case DeviceProtocolType.SCMaster16:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[3];
                        break;
                    case DeviceProtocolType.SCMaster4:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[3];
                        break;
                    case DeviceProtocolType.SCMasterLite:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[3];
                        break;
                    case DeviceProtocolType.Raw:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[4];
                        break;
                    case DeviceProtocolType.EIBN146:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[5];
                        break;
                    case DeviceProtocolType.ABBIPGateway:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[5];
                        break;
                    case DeviceProtocolType.EIBN148:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[5];
                        break;
                    case DeviceProtocolType.MIX16x4:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[6];
                        break;
                    case DeviceProtocolType.SCLanIR:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[7];
                        break;
                    case DeviceProtocolType.SCLanDMX512InOut:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[7];
                        break;
                    case DeviceProtocolType.SCLanRelayOut8:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[7];
                        break;
                    case DeviceProtocolType.SCLanSwitchIn:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[7];
                        break;
                    case DeviceProtocolType.WebResource:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[8];
                        break;
                    case DeviceProtocolType.SCNetModule:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[9];
                        break;
                    case DeviceProtocolType.SCPCControl:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[10];
                        break;
                    case DeviceProtocolType.SCMediaEnginePlayer:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[11];
                        break;
                    case DeviceProtocolType.OutlookCalendar:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[12];
                        break;
                    case DeviceProtocolType.SCTouchControlRemote:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[13];
                        break;
                    case DeviceProtocolType.SCRemote:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[14];
                        break;
                    case DeviceProtocolType.UPnP:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[15];
                        break;
                    case DeviceProtocolType.RSSFeed:
                        Project.Connections[i].ListViewItem.Group = device_pool.Groups[16];
                        break;
                }
            }

            // The list is sorted once, after every item has been added and grouped.
            device_pool.Sort();
        }

        #region Page-Events

        /// <summary>
        /// Tracks the left mouse button up, down and position movement to support
        /// creation of new objects by the user.
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">Arguments.</param>
        public void page_mouse_down(object sender, MouseEventArgs e)
        {
            // Only a left press in Edit mode counts. The press point is stored in controlAddPoint
            // and timer_control_add is started, but this handler itself creates no object.
            if (Mode == DesignerMode.Edit && e.Button == MouseButtons.Left)
            {
                controlAddPoint = new Point(e.X, e.Y);
                timer_control_add.Start();
            }
        }

        /// <summary>
        /// Handles MouseMove of Page.
        /// </summary>
        /// <param name="sender">Page.</param>
        /// <param name="e">Event Arguments</param>
        public void page_MouseMove(object sender, MouseEventArgs e)
        {
            // This handler is only hooked while a new object is being drawn. Controls[0] is the
            // new object, because BringToFront in AddObjectFromToolBar moved it to index 0. Any
            // exception is swallowed.
            try
            {
                if (Project.Pages[Project.ActivePageIndex].Snap2Grid)
                {
                    // The starting values of 2 are overwritten at once by the page's grid size.
                    int gridSizeX = 2;
                    int gridSizeY = 2;

                    Size re = Project.Pages[Project.ActivePageIndex].GridSize;
                    gridSizeX = re.Width;
                    gridSizeY = Project.Pages[Project.ActivePageIndex].GridSize.Height;

                    // The drag offset from insert_pos1 is rounded to the nearest grid multiple.
                    // With a 10×10 grid, insert_pos1 (20,30) and the mouse at (47,52), the size
                    // becomes 30×20 from 2.7→3 and 2.2→2. Math.Round rounds halves to even, so an
                    // offset of 25 gives 20.
                    int resX = (int)(Math.Round((double)(e.X - insert_pos1.X) / gridSizeX)) * gridSizeX;
                    int resY = (int)(Math.Round((double)(e.Y - insert_pos1.Y) / gridSizeY)) * gridSizeY;

                    ((SCObject)((SCPage)sender).Controls[0]).Size = new Size(resX, resY);
                }
                else
                {
                    ((SCObject)((SCPage)sender).Controls[0]).Size = new Size(e.X - insert_pos1.X, e.Y - insert_pos1.Y);
                }

                ((SCObject)((SCPage)sender).Controls[0]).Invalidate();
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Handles MouseUp of Page.
        /// </summary>
        /// <param name="sender">Page.</param>
        /// <param name="e">Event Arguments.</param>
        public void page_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse button ends the drag-to-size step.
            EndObjectResize(sender);
        }

        /// <summary>
        /// Handles MouseLeave of Page.
        /// </summary>
        /// <param name="sender">Page.</param>
        /// <param name="e">Event Arguments.</param>
        public void page_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the page also ends the drag-to-size step, so the object is not left
            // half-drawn.
            EndObjectResize(sender);
        }

        /// <summary>
        /// Resizes the new object to default size and cleans up.
        /// </summary>
        /// <param name="sender">SCPage object reference.</param>
        private void EndObjectResize(object sender)
        {
            // Only acts while insert is set. It unhooks the three page handlers added by
            // AddObjectFromToolBar. If either dimension is below DefaultSize, the whole size is
            // reset. For example, with a default of 100×40, a drag to 150×20 ends at 100×40,
            // because the width is reset too.
            try
            {
                if (insert != null)
                {
                    ((Control)sender).MouseMove -= new MouseEventHandler(page_MouseMove);
                    ((Control)sender).MouseUp -= new MouseEventHandler(page_MouseUp);
                    ((Control)sender).MouseLeave -= new EventHandler(page_MouseLeave);

                    // Mindestgroesse erreicht
                    if (((SCPage)sender).Controls[0].Size.Width < ((SCObject)((SCPage)sender).Controls[0]).DefaultSize.Width || 
                        ((SCPage)sender).Controls[0].Size.Height < ((SCObject)((SCPage)sender).Controls[0]).DefaultSize.Height)
                    {
                        ((SCPage)sender).Controls[0].Size = ((SCObject)((SCPage)sender).Controls[0]).DefaultSize;
                    }
                    
                    timer_finalize_objectadd.Start();   // Zu GUI-Thread wechseln, bevor Treemenu aktualisiert wird

                    // The object list is refreshed and the new object is selected after finalizing
                    // starts.
                    UpdateObjectList();
                    insert.Select();
                }
            }
            catch (System.Exception) { }
        }

        #endregion

        // Fuegt ein Object ins Page ein - abhaengig vom Werkzeugtypen.       
        private void AddObjectFromToolBar(object sender, Point e)
        {
            // ein wenig gewurschtel
            if (Project.Pages[Project.ActivePageIndex].Snap2Grid)
            {
                // The top-left point is snapped to the nearest grid multiple. With a 10×10 grid, a
                // click at (47,52) gives (50,50). The starting values of 2 are always replaced by
                // the page grid.
                int gridSizeX = 2;
                int gridSizeY = 2;

                Size re = Project.Pages[Project.ActivePageIndex].GridSize;
                gridSizeX = re.Width;
                gridSizeY = Project.Pages[Project.ActivePageIndex].GridSize.Height;

                int resX = (int)(Math.Round((double)e.X / gridSizeX)) * gridSizeX;
                int resY = (int)(Math.Round((double)e.Y / gridSizeY)) * gridSizeY;
                insert_pos1 = new Point(resX, resY);
            }
            else
            {
                insert_pos1 = new Point(e.X, e.Y);  // Abgespeicherte Position oben links holen
            }

            // Square Buttons
            if (tb_button_button.Checked)
            {
                // The first checked tool wins, in this order: button, vertical fader, horizontal
                // fader, text, indicator, image, textfield, keyboard, statusbar, webbrowser,
                // chart. Each object starts at size 0×0 and is sized by the drag that follows.
                insert = new SCButton(0, 0, insert_pos1.X, insert_pos1.Y);
                // The caption and the name use the same prefix search, so the number in the
                // visible text follows the name numbering.
                insert.Text = "Button " + FindUniqueIndex(Project.getAllObjectNames(), "button_");
                insert.Name = "button_" + FindUniqueIndex(Project.getAllObjectNames(), "button_");
                
                // Styling applies only when the project has a Design. The template's back color,
                // fore color and font are copied onto the new object.
                if (Project.Design != null)
                {
                    insert.Template = Project.Design.TemplateButton;
                    insert.BackColor = insert.Template.BackColor;
                    insert.ForeColor = insert.Template.ForeColor;
                    insert.Font = insert.Template.Font;
                }
            }

            // Faders
            else if (tb_button_fader_vert.Checked)
            {
                insert = new SCFaderVertical(0, 0, insert_pos1.X, insert_pos1.Y);
                insert.Text = "Fader " + FindUniqueIndex(Project.getAllObjectNames(), "fader_");
                insert.Name = "fader_" + FindUniqueIndex(Project.getAllObjectNames(), "fader_");

                // Setup default values:
                insert.MaxValue = Int16.MaxValue;
                // New faders get the range 0 to Int16.MaxValue, which is 32767.
                insert.MinValue = 0;

                if (Project.Design != null)
                {
                    insert.Template = Project.Design.TemplateFader;
                    insert.BackColor = insert.Template.BackColor;
                    insert.ForeColor = insert.Template.ForeColor;
                    insert.Font = insert.Template.Font;
                }
            }

            else if (tb_button_fader_horz.Checked)
            {
                insert = new SCFaderHorizontal(0, 0, insert_pos1.X, insert_pos1.Y);
                insert.Text = "Fader " + FindUniqueIndex(Project.getAllObjectNames(), "fader_");
                insert.Name = "fader_" + FindUniqueIndex(Project.getAllObjectNames(), "fader_");

                // Setup default values:
                insert.MaxValue = Int16.MaxValue;
                // This is the same default range as the vertical fader.
                insert.MinValue = 0;

                if (Project.Design != null)
                {
                    insert.Template = Project.Design.TemplateFader;
                    insert.BackColor = insert.Template.BackColor;
                    insert.ForeColor = insert.Template.ForeColor;
                    insert.Font = insert.Template.Font;
                }
            }

            // Labels
            else if (tb_button_text.Checked)
            {
                // For labels, the caption is passed to the constructor rather than set through
                // Text.
                insert = new SCLabel(0, 0, insert_pos1.X, insert_pos1.Y,
                    "Label " + FindUniqueIndex(Project.getAllObjectNames(), "label_"));
                insert.Name = "label_" + FindUniqueIndex(Project.getAllObjectNames(), "label_");
                
                if (Project.Design != null)
                {
                    insert.Template = Project.Design.TemplateLabel;
                    insert.BackColor = insert.Template.BackColor;
                    insert.ForeColor = insert.Template.ForeColor;
                    insert.Font = insert.Template.Font;
                }
            }

            // Indicators
            else if (tb_button_indicator.Checked)
            {
                insert = new SCIndicator(0, 0, insert_pos1.X, insert_pos1.Y);
                insert.Name = "indicator_" + FindUniqueIndex(Project.getAllObjectNames(), "indicator_");
                insert.Text = "Indicator " + FindUniqueIndex(Project.getAllObjectNames(), "indicator_");
                if (Project.Design != null)
                {
                    insert.Template = Project.Design.TemplateIndicator;
                    insert.BackColor = insert.Template.BackColor;
                    insert.ForeColor = insert.Template.ForeColor;
                    insert.Font = insert.Template.Font;
                }
            }

            // Pictures
            else if (tb_button_image.Checked)
            {
                // Media objects get no template or styling, even when the project has a Design.
                insert = new SCImage(null, 0, 0, insert_pos1.X, insert_pos1.Y);
                insert.Name = "media_" + FindUniqueIndex(Project.getAllObjectNames(), "media_");
                insert.Text = "Media " + FindUniqueIndex(Project.getAllObjectNames(), "media_");
            }

            // Textfields
            else if (tb_button_textfield.Checked)
            {
                // The caption is set both in the constructor and again through Text below, from
                // the same prefix search.
                insert = new SCTextfield(0, 0, insert_pos1.X, insert_pos1.Y, "Textfield " +
                    FindUniqueIndex(Project.getAllObjectNames(), "textfield_"));

                insert.Name = "textfield_" +
                    FindUniqueIndex(Project.getAllObjectNames(), "textfield_");

                insert.Text = "Textfield " +
                    FindUniqueIndex(Project.getAllObjectNames(), "textfield_");

                if (Project.Design != null)
                {
                    insert.Template = Project.Design.TemplateTextfield;
                    insert.BackColor = insert.Template.BackColor;
                    insert.ForeColor = insert.Template.ForeColor;
                    insert.Font = insert.Template.Font;
                }
            }

            // Keyboard
            else if (tb_button_keyboard.Checked)
            {
                insert = new SCKeyboard(0, 0, insert_pos1.X, insert_pos1.Y,
                    "0123456789 *#-abcdefghijklmnopqrstuvwxyz", 6, 6);
                insert.Name = "keyboard_" + FindUniqueIndex(Project.getAllObjectNames(), "keyboard_");
                insert.Text = "Keyboard " + FindUniqueIndex(Project.getAllObjectNames(), "keyboard_");
                
                if (Project.Design != null)
                {
                    insert.Template = Project.Design.TemplateKeyboard;
                    insert.BackColor = insert.Template.BackColor;
                    insert.ForeColor = insert.Template.ForeColor;
                    insert.Font = insert.Template.Font;
                }
            }

            // Statusbar
            else if (tb_button_statusbar.Checked)
            {
                insert = new SCStatusBar(0, 0, insert_pos1.X, insert_pos1.Y);
                insert.Name = "statusbar_" + FindUniqueIndex(Project.getAllObjectNames(), "statusbar_");
                insert.Text = "Statusbar " + FindUniqueIndex(Project.getAllObjectNames(), "statusbar_");
                if (Project.Design != null)
                {
                    insert.Template = Project.Design.TemplateStatusbar;
                    insert.BackColor = insert.Template.BackColor;
                    insert.ForeColor = insert.Template.ForeColor;
                    insert.Font = insert.Template.Font;
                }
            }

            // WebBrowser
            else if (tb_button_webbrowser.Checked)
            {
                insert = new SCWebBrowser(0, 0, insert_pos1.X, insert_pos1.Y);
                insert.Name = "webbrowser_" + FindUniqueIndex(Project.getAllObjectNames(), "webbrowser_");
                insert.Text = "WebBrowser " + FindUniqueIndex(Project.getAllObjectNames(), "webbrowser_");

                if (Project.Design != null)
                {
                    insert.BackColor = insert.Template.BackColor;
                    insert.ForeColor = insert.Template.ForeColor;
                    insert.Font = insert.Template.Font;
                }
            }

            // Chart
            else if (tb_button_chart.Checked)
            {
                insert = new SCChart(0, 0, insert_pos1.X, insert_pos1.Y);
                insert.Name = "chart_" + FindUniqueIndex(Project.getAllObjectNames(), "chart_");
                insert.Text = "Chart " + FindUniqueIndex(Project.getAllObjectNames(), "chart_");

                if (Project.Design != null)
                {
                    insert.Template = Project.Design.TemplateChart;
                    insert.BackColor = insert.Template.BackColor;
                    insert.ForeColor = insert.Template.ForeColor;
                    insert.Font = insert.Template.Font;
                }
            }

            // The Id comes from a search over all existing object ids with an empty prefix.
            if (insert != null)
            {
                insert.Id = FindUniqueIndex(Project.getAllObjectIds(), "");
                insert.AllowDrop = true;

                // The object is placed on the active page, which is expected to be the sender
                // whose mouse handlers are hooked below.
                Project.Pages[Project.ActivePageIndex].Controls.Add(insert);

                // Ein neues SCObject wird auf Top z-Order gesetzt
                insert.BringToFront();
                insert.Select();

                // Basic Eventhandling
                RemoveAllExistingObjectMouseMove();

                ((Control)sender).MouseMove += new MouseEventHandler(page_MouseMove);  // Spezifische Eventhandling fuer das SCObject um die Groesse ziehen
                ((Control)sender).MouseUp += new MouseEventHandler(page_MouseUp);      // wieder zu entfernen
                ((Control)sender).MouseLeave += new EventHandler(page_MouseLeave);     // fuer die neue INSERT-Funktion

                // This gives the new object its drag, drop and double-click handlers. Because the
                // method removes before it adds, existing objects do not get a second
                // subscription.
                AddAllPageAndObjectEvents();
            }
        }

        /// <summary>
        /// Removes page_MouseMove from every object on every page, but not from the pages
        /// themselves. Removing a handler that was never attached has no effect.
        /// </summary>
        private void RemoveAllExistingObjectMouseMove()
        {
            if (Project != null)
            {
                for (int p = 0; p < Project.Pages.Length; p++)
                {
                    for (int o = 0; o < Project.Pages[p].Controls.Count; o++)
                    {
                        Project.Pages[p].Controls[o].MouseMove -= new MouseEventHandler(page_MouseMove);
                    }
                }
            }
        }

        // Eventhandling des doppelklicks auf Pages und SCObjects (Containern)
        public void AddAllPageAndObjectEvents()
        {
            // Each handler is removed and then added again. Delegates for the same target and
            // method compare equal, so each page ends up with exactly one subscription however
            // often this runs.
            if (Project != null)
            {
                for (int p = 0; p < Project.Pages.Length; p++)
                {
                    // Basic Eventhandling
                    Project.Pages[p].DoubleClick -= new EventHandler(object_DoubleClick);
                    Project.Pages[p].DoubleClick += new EventHandler(object_DoubleClick);

                    Project.Pages[p].DragEnter -= new DragEventHandler(page_DragEnter);
                    Project.Pages[p].DragEnter += new DragEventHandler(page_DragEnter);

                    Project.Pages[p].DragDrop -= new DragEventHandler(page_DragDrop);
                    Project.Pages[p].DragDrop += new DragEventHandler(page_DragDrop);

                    Project.Pages[p].AllowDrop = true;

                    // Only the direct children of each page are handled. Nested controls inside
                    // objects are not visited.
                    AddEventsToAllSCObjectChilds(Project.Pages[p]);
                }
            }
        }

        /// <summary>
        /// Adds drag, drop and doubleclick to all controls besides type SCPage.
        /// </summary>
        /// <param name="parent"></param>
        private void AddEventsToAllSCObjectChilds(Control parent)
        {
            // Nested SCPage controls are skipped. A child that is not an SCObject throws on the
            // cast before any handler changes and is skipped. Every object gets AllowDrop, is made
            // visible, and has its own object_DragDrop attached.
            for (int c = 0; c < parent.Controls.Count; c++)
            {
                if (parent.Controls[c].GetType() != typeof(SCPage))
                {
                    try
                    {
                        ((SCObject)parent.Controls[c]).AllowDrop = true;
                        ((SCObject)parent.Controls[c]).Visible = true;

                        parent.Controls[c].DragEnter -= new DragEventHandler(page_DragEnter);
                        parent.Controls[c].DragDrop -= new DragEventHandler(((SCObject)parent.Controls[c]).object_DragDrop);
                        parent.Controls[c].DoubleClick -= new EventHandler(object_DoubleClick);

                        parent.Controls[c].DragEnter += new DragEventHandler(page_DragEnter);
                        parent.Controls[c].DragDrop += new DragEventHandler(((SCObject)parent.Controls[c]).object_DragDrop);
                        parent.Controls[c].DoubleClick += new EventHandler(object_DoubleClick);
                    }
                    catch (System.Exception) { }
                }
            }
        }

        // Alle Objectevents werden entfernt
        public void RemoveAllPageAndObjectEvents()
        {
            // Mirrors AddEventsToAllSCObjectChilds for the objects only; the handlers on the pages
            // stay attached. Objects lose AllowDrop but are still made visible. For a control that
            // is not an SCObject, the cast on the DragDrop line throws after AllowDrop, Visible
            // and DragEnter have changed, so the rest is skipped.
            if (Project != null)
            {
                for (int p = 0; p < Project.Pages.Length; p++)
                {
                    for (int c = 0; c < Project.Pages[p].Controls.Count; c++)
                    {
                        try
                        {
                            Project.Pages[p].Controls[c].AllowDrop = false;
                            Project.Pages[p].Controls[c].Visible = true;

                            Project.Pages[p].Controls[c].DragEnter -= new DragEventHandler(page_DragEnter);
                            Project.Pages[p].Controls[c].DragDrop -= new DragEventHandler(((SCObject)Project.Pages[p].Controls[c]).object_DragDrop);
                            Project.Pages[p].Controls[c].DoubleClick -= new EventHandler(object_DoubleClick);
                        }
                        catch (System.Exception) { }
                    }
                }
            }
        }
    }
}
