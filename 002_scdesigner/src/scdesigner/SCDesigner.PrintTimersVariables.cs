/*
 * Handles the designer window's menu, toolbar, list, timer and print events. Print, preview and
 * page setup set the shared CurrentPagePrintIndex before PrintDocument_PrintPage renders one
 * project page per call, advances the index and puts it back to 0 after the last page. Changing
 * the status label starts ResetStatusLabel, which blanks the label on its next tick. A polling
 * timer samples wireless signal and LAN state into static fields that other code reads through
 * WirelessStrength and the LAN status fields. Timer and system-variable lists are edited through
 * context menus that refuse to open while connections are running.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Net;
using System.Media;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace scdesigner
{
    public partial class SCDesigner : Form, IMessageFilter
    {
        /// <summary>
        /// Starts the executable under Settings.PathWingsPlatinum when it exists. Otherwise it
        /// shows the full path that was checked, so the user can see where the program looked.
        /// </summary>
        private void mi_platinum_Click(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(Settings.PathWingsPlatinum + "\\Platinum.exe"))
            {
                System.Diagnostics.Process.Start(Settings.PathWingsPlatinum + "\\Platinum.exe");
            }
            else
            {
                MessageBox.Show(RM.GetString("ERROR_WINGS") + ":\r\n" + Settings.PathWingsPlatinum + "\\Platinum.exe", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mi_help_content_Click(object sender, EventArgs e)
        {
            // The help file name ends in the localized LANG_SHORT resource, so each interface
            // language opens its own compiled help file. The same path is built again for the
            // launch and for the error text.
            if (System.IO.File.Exists(PathDocumentation + "\\Ixvara_" + RM.GetString("LANG_SHORT") + ".chm"))
            {
                System.Diagnostics.Process.Start(PathDocumentation + "\\Ixvara_" + RM.GetString("LANG_SHORT") + ".chm");
            }
            else
            {
                MessageBox.Show(RM.GetString("ERROR_HELP") + ":\r\n" + PathDocumentation + "\\Ixvara_" + RM.GetString("LANG_SHORT") + ".chm", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void project_pageselector_MouseDown(object sender, MouseEventArgs e)
        {
            // The page context menu is offered only in project mode with an active page. In every
            // other state it is detached, so a right-click shows nothing.
            if (Mode == ProgramMode.Project && Project != null && Project.ActivePage != null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Any exception from the tab geometry calls is swallowed, which leaves the
                    // context menu as it was.
                    try
                    {
                        TabPage hit = null;
                        // Hit test on X only. Tab i spans from its own left edge to the next tab's
                        // left edge, and the last tab reaches to the right without limit. Example:
                        // tabs start at 0, 80 and 160, and a click at X=100 gives 80<100<160, so
                        // tab 1 is hit. The comparisons are strict, so a click exactly on a left
                        // edge, or left of the first tab, hits no tab.
                        for (int i = 0; i < project_pageselector.TabPages.Count; i++)
                        {
                            if (i < project_pageselector.TabPages.Count - 1)
                            {
                                if (project_pageselector.GetTabRect(i).X < e.X && e.X < project_pageselector.GetTabRect(i + 1).X)
                                {
                                    hit = project_pageselector.TabPages[i];
                                    break;
                                }
                            }
                            else
                            {
                                if (project_pageselector.GetTabRect(i).X < e.X)
                                {
                                    hit = project_pageselector.TabPages[i];
                                    break;
                                }
                            }
                        }

                        if (hit != null)
                        {
                            // Selects the clicked tab before the page menu is attached, so the
                            // active page and the tab under the cursor agree when the menu opens.
                            project_pageselector.SelectedIndex = project_pageselector.TabPages.IndexOf(hit);
                            project_pageselector.ContextMenuStrip = context_menu_page;
                        }
                        else
                        {
                            project_pageselector.ContextMenuStrip = null;
                        }
                    }
                    catch (Exception) { }
                }
            }
            else
            {
                project_pageselector.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// One-shot timer. It disables itself so it fires once per reconnect delay, then allows the
        /// connection to be started again.
        /// </summary>
        private void ReconnectTimeout_Tick(object sender, EventArgs e)
        {
            ReconnectTimeout.Enabled = false;
            // Changing Enabled raises tb_button_connection_start_EnabledChanged, which copies the
            // state into the matching menu item.
            tb_button_connection_start.Enabled = true;
        }

        private void template_pool_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // A null label means the edit produced no new text. An unchanged label is skipped too,
            // so only a real rename is checked.
            if (e.Label != null)
            {
                if (template_pool.Items[e.Item].Text != e.Label)
                {
                    try
                    {
                        // The template is looked up by its old list text before the list shows the
                        // new label. A rejected name cancels the edit so the list keeps the old
                        // text. Any exception while validating or renaming also cancels the edit.
                        if (ValidateTemplateName(e.Label))
                        {
                            FindTemplate(template_pool.Items[e.Item].Text).Name = e.Label;
                        }
                        else
                        {
                            e.CancelEdit = true;
                            MessageBox.Show(RM.GetString("ERROR_TEMPLATE_EXISTS"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception) { e.CancelEdit = true; }
                }
            }
        }

        private void device_pool_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Renaming is blocked for the item of the first connection and for items whose text is
            // "Logic" or "Logik".
            if (device_pool.SelectedIndices[0] == device_pool.Items.IndexOf(Project.Connections[0].ListViewItem) || device_pool.SelectedItems[0].Text.Equals("Logic") || device_pool.SelectedItems[0].Text.Equals("Logik"))
            {
                e.CancelEdit = true;
            }
        }

        private void cmi_template_new_Click(object sender, EventArgs e)
        {
            TemplateNew();
        }

        private void tb_button_connection_start_EnabledChanged(object sender, EventArgs e)
        {
            // Keeps the menu item's enabled state matched to the toolbar button, whatever code
            // changed the button.
            mi_connections_start.Enabled = tb_button_connection_start.Enabled;
        }

        private void tb_button_connection_stop_EnabledChanged(object sender, EventArgs e)
        {
            mi_connections_stop.Enabled = tb_button_connection_stop.Enabled;
        }

        private void pool_Enter(object sender, EventArgs e)
        {
            // Entering any pool list clears the focused design item.
            Project.FocusedItem = null;
        }

        private void CloseSplashTimer_Tick(object sender, EventArgs e)
        {
            // Stops itself so it runs once. Connection-state polling therefore starts only after
            // this tick.
            CloseSplashTimer.Stop();
            connection_state_timer.Start();
        }

        private void mi_object_delete_Click(object sender, EventArgs e)
        {
            // Objects are removed only after the user confirms.
            if (MessageBox.Show(RM.GetString("QUESTION_SURE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ObjectRemove();
            }
        }

        private void properties_events_DoubleClick(object sender, EventArgs e)
        {
        }

        private void mi_viewer_Click(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(Settings.PathSCViewerXP + "\\SCViewerXP.exe"))
            {
                System.Diagnostics.Process.Start(Settings.PathSCViewerXP + "\\SCViewerXP.exe");
            }
            else
            {
                MessageBox.Show(RM.GetString("ERROR_VIEWER") + ":\r\n" + Settings.PathSCViewerXP + "\\SCViewerXP.exe", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void timer_backup_Tick(object sender, EventArgs e)
        {
            // Each tick writes a backup through CreateBackupFile.
            CreateBackupFile();
        }

        /// <summary>
        /// Creates the backup folder if needed, then serializes the project to Backup_&lt;project
        /// name&gt;.tpd, overwriting the previous backup of that name. Any failure is reported only
        /// as status text, which ResetStatusLabel later clears.
        /// </summary>
        private void CreateBackupFile()
        {
            try
            {
                if (!System.IO.Directory.Exists(PathBackup))
                {
                    System.IO.Directory.CreateDirectory(PathBackup);
                }
                // Writes only when the project has no password or the current password matches it,
                // so a protected project that was not unlocked is never backed up.
                if (Project.Password.Length == 0 || Project.Password.Equals(CurrentPassword))
                {
                    projectSerialize(PathBackup + "\\Backup_" + Project.Name + ".tpd");
                }
            }
            catch (Exception) {
                StatusLabel.Text = RM.GetString("BACKUP_ERROR");
            }
        }

        private void StatusLabel_TextChanged(object sender, EventArgs e)
        {
            // Stopping first restarts the countdown on every change. Empty text leaves the timer
            // stopped, so the blanking done in ResetStatusLabel_Tick does not restart it.
            ResetStatusLabel.Stop();
            if (StatusLabel.Text.Length > 0)
            {
                ResetStatusLabel.Start();
            }
        }

        private void ResetStatusLabel_Tick(object sender, EventArgs e)
        {
            // Disables itself and blanks the label. Blanking raises TextChanged, which sees length
            // 0 and does not restart the timer.
            ResetStatusLabel.Enabled = false;
            StatusLabel.Text = "";
        }

        private void mi_print_preview_Click(object sender, EventArgs e)
        {
            try
            {
                PrintDocument.DocumentName = Project.Name;
                // PrintDocument_PrintPage reads this index, so it must point at the first page
                // before the preview starts rendering.
                CurrentPagePrintIndex = 0;
                // Preview always covers all pages, from page 1 to the page count.
                PrintDocument.PrinterSettings.FromPage = 1;
                PrintDocument.PrinterSettings.ToPage = Project.PageCount;
                PrintDocument.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
                DialogPrintPreview.ShowDialog();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void mi_page_setup_Click(object sender, EventArgs e)
        {
            try
            {
                PrintDocument.DocumentName = Project.Name;
                // Reset here too, because the page setup dialog can lead to rendering through the
                // same PrintDocument.
                CurrentPagePrintIndex = 0;
                DialogPageSetup.ShowDialog();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        public void ShowDSAdmin(object o, EventArgs e)
        {
            // Always throws with the localized ONLY_VIEWER message, so callers of this handler
            // must expect an exception.
            throw new Exception(RM.GetString("ONLY_VIEWER"));
        }

        public void ShowUPnPAdmin(object o, EventArgs e)
        {
        }

        public void HideUPnPAdmin(object o, EventArgs e)
        {
        }

        private void mi_print_Click(object sender, EventArgs e)
        {
            try
            {
                PrintDocument.DocumentName = Project.Name;
                // The shared print dialog is pointed at the page document here, because
                // mi_print_network_configuration_Click points it at PrintNetwork.
                DialogPrint.Document = PrintDocument;
                if (DialogPrint.ShowDialog() == DialogResult.OK)
                {
                    // Printer page numbers are 1-based and ActivePageIndex is 0-based. Example:
                    // active index 2 prints from page 3 to page 3.
                    if (PrintDocument.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.CurrentPage)
                    {
                        PrintDocument.PrinterSettings.FromPage = (Project.ActivePageIndex + 1);
                        PrintDocument.PrinterSettings.ToPage = (Project.ActivePageIndex + 1);
                    }
                    else if (PrintDocument.PrinterSettings.PrintRange == System.Drawing.Printing.PrintRange.AllPages)
                    {
                        PrintDocument.PrinterSettings.FromPage = 1;
                        PrintDocument.PrinterSettings.ToPage = Project.PageCount;
                    }
                    // Converts the 1-based first page to the 0-based index read by
                    // PrintDocument_PrintPage. Example: FromPage 2 gives index 1.
                    CurrentPagePrintIndex = (PrintDocument.PrinterSettings.FromPage - 1);
                    PrintDocument.Print();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Called by PrintDocument once per printed page. Renders the page at CurrentPagePrintIndex
        /// to an image, shrinks it to fit the margins without changing its aspect ratio, centers
        /// it, and asks for another page until the range ends.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                PrintDocument.DocumentName = Project.Name;
                using (System.Drawing.Image img = GraphicsGenerator.GeneratePreviewImage(Project.Pages[CurrentPagePrintIndex], null))
                {
                    System.Drawing.Size imgScaled = new System.Drawing.Size(img.Width, img.Height);
                    // Width is fitted first. Example: a 2000x1000 image with a margin width of 800
                    // has ratio 2, so it becomes 800x400. An image that already fits is never
                    // enlarged.
                    if (e.MarginBounds.Width < imgScaled.Width)
                    {
                        double ratio = (double)img.Width / (double)img.Height;
                        imgScaled.Width = e.MarginBounds.Width;
                        imgScaled.Height = (int)Math.Round(imgScaled.Width / ratio);
                    }
                    // Height is checked after the width step. Example: a 600x1200 image in an
                    // 800x900 margin fits in width, so its height becomes 900 and its width
                    // 900*0.5=450.
                    if (e.MarginBounds.Height < imgScaled.Height)
                    {
                        double ratio = (double)img.Width / (double)img.Height;
                        imgScaled.Height = e.MarginBounds.Height;
                        imgScaled.Width = (int)Math.Round(imgScaled.Height * ratio);
                    }
                    // Centering offsets inside the margin. Example: margin width 800 and image
                    // width 450 give x = 400-225 = 175.
                    int x = (e.MarginBounds.Width / 2) - (imgScaled.Width / 2);
                    int y = (e.MarginBounds.Height / 2) - (imgScaled.Height / 2);
                    // The whole source image, in pixels, is drawn into the scaled rectangle,
                    // offset by the margin's top-left corner.
                    e.Graphics.DrawImage(img, new System.Drawing.Rectangle(e.MarginBounds.X + x, e.MarginBounds.Y + y, imgScaled.Width, imgScaled.Height), new System.Drawing.Rectangle(0, 0, img.Width, img.Height), System.Drawing.GraphicsUnit.Pixel);
                }
                // Continues while both another project page and another page in the range remain.
                // Example: pages 2 to 3 start at index 1, which sets HasMorePages and moves to 2.
                // At index 2 the test 2<2 fails, so printing stops.
                if (CurrentPagePrintIndex < Project.PageCount - 1 && CurrentPagePrintIndex < PrintDocument.PrinterSettings.ToPage - 1)
                {
                    e.HasMorePages = true;
                    CurrentPagePrintIndex++;
                }
                else
                {
                    // Resetting after the last page means a later job started without setting the
                    // index begins at the first page.
                    CurrentPagePrintIndex = 0;
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void mi_export_image_Click(object sender, EventArgs e)
        {
            // The save dialog offers only .jpg files.
            DialogSave.Filter = "Jpeg " + RM.GetString("IMAGE") + " (*.jpg)|*.jpg";
            DialogSave.Title = RM.GetString("SAVE");
            DialogSave.OverwritePrompt = true;
            if (DialogSave.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Renders the active page and saves it under the chosen name. Any failure,
                    // including from rendering, shows the generic save error.
                    GraphicsGenerator.GeneratePreviewImage(Project.ActivePage, null).Save(DialogSave.FileName);
                }
                catch (Exception) { MessageBox.Show(RM.GetString("ERROR_SAVE_FILE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
        }

        private void project_timer_DoubleClick(object sender, EventArgs e)
        {
            TimerProperties();
        }

        private void TimerProperties()
        {
            if (project_timer.SelectedIndices.Count > 0)
            {
                if (ConnectionsEnabled)
                {
                }
                else
                {
                }
            }
        }

        private void system_variables_DoubleClick(object sender, EventArgs e)
        {
            SystemVariableProperties();
        }

        private void SystemVariableProperties()
        {
            if (system_variables.SelectedIndices.Count > 0)
            {
                if (ConnectionsEnabled)
                {
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Applies a checkbox change to the event at the same list position. This relies on the
        /// list order matching the events array. It acts only when exactly one object is selected,
        /// and exceptions are swallowed.
        /// </summary>
        private void properties_events_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                if (SelectedObjects.Length == 1)
                {
                    SelectedObjects[0].events[properties_events.Items.IndexOf(e.Item)].Enabled = e.Item.Checked;
                    // Marks the project as changed after the toggle.
                    InvalidateProject();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Moves the project to the clicked history entry. Steps at or before the selected index
        /// whose Mode is Redo are run, and later steps whose Mode is Undo are run, in ascending
        /// order. The history list and the property list are then rebuilt.
        /// </summary>
        private void project_history_Click(object sender, EventArgs e)
        {
            if (project_history.SelectedItems.Count > 0)
            {
                for (int i = 0; i < UndoBuffer.Steps.Length; i++)
                {
                    if (i <= project_history.SelectedIndices[0])
                    {
                        if (UndoBuffer.Steps[i].Mode == BufferMode.Redo)
                        {
                            UndoBuffer.Steps[i].Do();
                        }
                    } else {
                        if (UndoBuffer.Steps[i].Mode == BufferMode.Undo)
                        {
                            UndoBuffer.Steps[i].Do();
                        }
                    }
                }
                UpdateHistory();
                ObjectPropertyListUpdate();
            }
        }

        private void mi_updates_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Static access to the active page's selection. The getter returns an empty array when
        /// reading fails, for example with no project or no active page. The setter ignores
        /// failures.
        /// </summary>
        public static SCObject[] SelectedObjects
        {
            get
            {
                try
                {
                    return Project.ActivePage.SelectedObjects;
                }
                catch (Exception) { }
                return new SCObject[] { };
            }
            set
            {
                try
                {
                    Project.ActivePage.SelectedObjects = value;
                }
                catch (Exception) { }
            }
        }

        internal static bool CheckIfIPIsLocal(string p)
        {
            try
            {
                if (p.Equals("127.0.0.1"))
                {
                    return true;
                }
                else
                {
                    IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());
                    for (int i = 0; i < localIPs.Length; i++)
                    {
                        if (localIPs[i].ToString().Equals(p))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception) { 

            }
            return false;
        }

        /// <summary>
        /// Copies the update file to temp.upd in the updates folder and, if the user agrees, closes
        /// all forms with SoftwareUpdate set. A missing source file or a failed copy shows
        /// AUTO_UPDATE_ERROR.
        /// </summary>
        internal static void DoSoftwareUpdate(string p)
        {
            if (File.Exists(p))
            {
                try
                {
                    // Any old copy is deleted first, and failure is ignored because the file may
                    // not exist. File.Copy without overwrite throws if the old file remains, which
                    // leads to the error box.
                    File.Delete(PathUpdates + "\\temp.upd");
                }
                catch (Exception) { }
                try
                {
                    bool proceed = true;
                    File.Copy(p, PathUpdates + "\\temp.upd");
                    if (Project != null)
                    {
                        if (Project.Invalidated)
                        {
                            // Asked only for an unsaved project. Yes saves and continues, No
                            // continues without saving, and Cancel aborts the update.
                            switch (MessageBox.Show(RM.GetString("QUESTION_SAVE_PART1") + " " + Project.Name + " " + RM.GetString("QUESTION_SAVE_PART2"), Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                            {
                                case DialogResult.Yes:
                                    App.ProjectSave(true);
                                    // If the project is still marked unsaved after saving, the
                                    // save did not complete, so the update is aborted.
                                    if (Project.Invalidated) proceed = false;
                                    break;

                                case DialogResult.Cancel:
                                    proceed = false;
                                    break;
                            }
                        }
                    }
                    if (proceed)
                    {
                        // Set before closing the forms, so code that runs during shutdown can tell
                        // this from a normal exit.
                        SoftwareUpdate = true;
                        CloseAllOpenForms();
                    }
                }
                catch (Exception) { MessageBox.Show(RM.GetString("AUTO_UPDATE_ERROR"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
            else
            {
                MessageBox.Show(RM.GetString("AUTO_UPDATE_ERROR"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static void CloseAllOpenForms()
        {
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                Application.OpenForms[i].Close();
            }
        }

        private void SCDesigner_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void cmi_connection_log_Click(object sender, EventArgs e)
        {
            if (device_pool.SelectedItems.Count > 0)
            {
                // The selected list item is mapped to its connection index, and DeviceLog ignores
                // an index of -1.
                DeviceLog(Project.FindConnectionIndex(device_pool.SelectedItems[0]));
            }
        }

        /// <summary>
        /// Indices below 0, which mean the connection was not found, are ignored. Connections that
        /// have a socket get their log window, created on first use, and it is brought to front.
        /// </summary>
        private void DeviceLog(int index)
        {
            if (index > -1)
            {
                try
                {
                    if (Project.Connections[index].SocketType != DeviceSocketType.None)
                    {
                        // A closed log form is disposed and cannot be shown again, so a new logger
                        // is created in that case.
                        if (Project.Connections[index].Logger == null || Project.Connections[index].Logger.IsDisposed)
                        {
                            Project.Connections[index].Logger = new SCDeviceConnectionLogger(Project.Connections[index]);
                        }
                        Project.Connections[index].Logger.Show();
                        Project.Connections[index].Logger.BringToFront();
                    }
                }
                catch (Exception) { }
            }
        }

        private void device_pool_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (device_pool.SelectedIndices.Count > 0)
            {
                // Selecting a device clears the focused item and the object selection on the
                // design surface.
                Project.FocusedItem = null;
                Project.UnselectAllObjects();
            }
        }

        /// <summary>
        /// Removes multicast devices that have not been heard from for more than 20 seconds:
        /// 200,000,000 ticks of 100 ns each. An item that is not an SCMulticastDevice becomes null
        /// through the cast, throws, and is removed the same way.
        /// </summary>
        public void multicast_check_timer_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i < multicast_devices.Items.Count; i++)
            {
                try
                {
                    if ((multicast_devices.Items[i] as SCMulticastDevice).LastTick < (DateTime.Now.Ticks - 200000000))
                    {
                        throw new Exception("");
                    }
                }
                catch (Exception)
                {
                    // The device's line is removed from MulticastDeviceString along with its list
                    // item.
                    MulticastDeviceString = MulticastDeviceString.Replace(multicast_devices.Items[i].Text + "\r\n", "");
                    multicast_devices.Items.Remove(multicast_devices.Items[i]);
                    // Stops after one removal, because removing shifts the indices. At most one
                    // stale device goes per tick.
                    break;
                }
            }
        }

        private void tb_button_windows_props_CheckedChanged_1(object sender, EventArgs e)
        {
            // The props button shows or hides the properties panel.
            properties_panel.Visible = tb_button_props.Checked;
        }

        private void tb_button_windows_pools_CheckedChanged_1(object sender, EventArgs e)
        {
            // The pools button expands or collapses the left split panel.
            if (tb_button_pools.Checked)
            {
                split.Panel1Collapsed = false;
            }
            else
            {
                split.Panel1Collapsed = true;
            }
        }

        private void timer_reset_show_pools_Tick(object sender, EventArgs e)
        {
            // One-shot. Restoring the button's Checked state goes through
            // tb_button_windows_pools_CheckedChanged_1, which also sets the panel.
            timer_reset_show_pools.Enabled = false;
            tb_button_pools.Checked = ShowPoolsAgain;
        }

        private void context_menu_variables_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While connections run, the whole variables menu is suppressed. Otherwise delete,
            // properties and duplicate are enabled only when a variable is selected.
            if (ConnectionsEnabled)
            {
                e.Cancel = true;
            }
            else
            {
                if (system_variables.SelectedItems.Count > 0)
                {
                    cmi_variables_del.Enabled = true;
                    cmi_variables_properties.Enabled = true;
                    this.cmi_duplicate_var.Enabled = true;
                }
                else
                {
                    cmi_variables_del.Enabled = false;
                    cmi_variables_properties.Enabled = false;
                    this.cmi_duplicate_var.Enabled = false;
                }
            }
        }

        private void context_menu_timer_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same rule as the variables menu: no menu while connections run, and the item actions
            // need a selected timer.
            if (ConnectionsEnabled)
            {
                e.Cancel = true;
            }
            else
            {
                if (project_timer.SelectedItems.Count > 0)
                {
                    cmi_timer_del.Enabled = true;
                    cmi_timer_properties.Enabled = true;
                    this.cmi_duplicate_timer.Enabled = true;
                }
                else
                {
                    cmi_timer_del.Enabled = false;
                    cmi_timer_properties.Enabled = false;
                    this.cmi_duplicate_timer.Enabled = false;
                }
            }
        }

        private void cmi_timer_new_Click(object sender, EventArgs e)
        {
            TimerNew();
        }

        /// <summary>
        /// Create new Timer via the ContextMenu
        /// </summary>
        private void TimerNew()
        {
            // The new SCTimer is not stored here, so anything that adds it to the project happens
            // inside its constructor. Nothing is created while connections run.
            if (!ConnectionsEnabled)
            {
                new SCTimer();
            }
        }

        private void cmi_timer_properties_Click(object sender, EventArgs e)
        {
            TimerProperties();
        }

        private void cmi_variables_new_Click(object sender, EventArgs e)
        {
            // As with timers, the new variable is not stored here, and nothing is created while
            // connections run.
            if (!ConnectionsEnabled)
            {
                new SCSystemVariable();
            }
        }

        private void cmi_variables_properties_Click(object sender, EventArgs e)
        {
            SystemVariableProperties();
        }

        private void cmi_timer_del_Click(object sender, EventArgs e)
        {
            // Timers are removed only after the user confirms.
            if (MessageBox.Show(RM.GetString("QUESTION_SURE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                TimerRemove();
            }
        }

        private void TimerRemove()
        {
            if (project_timer.SelectedItems.Count > 0)
            {
                // Removes the timer at the first selected index, which assumes the list order
                // matches Project.Timers. The array is replaced with remove's result, and the list
                // is rebuilt from it.
                Project.Timers = remove(Project.Timers, Project.Timers[project_timer.SelectedIndices[0]]);
                LoadTimerList();
            }
        }

        private void cmi_variables_del_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(RM.GetString("QUESTION_SURE"), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                VariableRemove();
            }
        }

        private void VariableRemove()
        {
            if (system_variables.SelectedItems.Count > 0)
            {
                // Same pattern as TimerRemove, for system variables and their list.
                Project.SystemVariables = remove(Project.SystemVariables, Project.SystemVariables[system_variables.SelectedIndices[0]]);
                LoadSystemVariableList();
            }
        }

        /// <summary>
        /// Maps the wireless signal in dBm onto 0 to 100. The range -90 to -55 is 35 dBm, so each
        /// point is 0.35 dBm. Example: -72 dBm gives (-72+90)/0.35 = 51.4, stored as 51. Anything
        /// above -55 becomes 100 and anything below -90 becomes 0.
        /// </summary>
        private static void UpdateWirelessStatus()
        {
            double minDBM = -90d;
            double maxDBM = -55d;
            double range = maxDBM - minDBM;
            double maxScopeValue = 100d;
            double distance = range / maxScopeValue;
            double newValue = App.MachineInfo.GetWirelessStrength();
            newValue -= minDBM;
            newValue /= distance;
            if (newValue > 100d)
            {
                innerWirelessStrength = 100;
            }
            else if (newValue < 0d)
            {
                innerWirelessStrength = 0;
            }
            else
            {
                // The int cast truncates toward zero, so 51.9 is stored as 51.
                innerWirelessStrength = (int)newValue;
            }
        }

        private static void UpdateLANStatus()
        {
            // Keeps a flag and a localized text, so callers can use either without asking the
            // adapters again.
            LANStatus = SCMachineInfo.AnyNetworkAdapterConnected;
            if (LANStatus)
            {
                LANStatusText = RM.GetString("CONNECTED");
            }
            else
            {
                LANStatusText = RM.GetString("DISCONNECTED");
            }
        }

        private void mi_print_network_configuration_Click(object sender, EventArgs e)
        {
            // Network printing needs more than two connections. Otherwise NO_DEVICES is shown.
            if (Project.Connections.Length > 2)
            {
                try
                {
                    PrintNetwork.DocumentName = Project.Name;
                    DialogPrint.Document = PrintNetwork;
                    if (DialogPrint.ShowDialog() == DialogResult.OK)
                    {
                        PrintNetwork.Print();
                    }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
            else
            {
                MessageBox.Show(RM.GetString("NO_DEVICES"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints one page only, because HasMorePages is never set. Each connection that has a
        /// socket and is not a WebResource gets a block with its name, IP, port and protocol.
        /// </summary>
        private void PrintNetwork_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.Font ChapterTitle = new System.Drawing.Font("Trebuchet MS", 22, System.Drawing.FontStyle.Bold);
            System.Drawing.Font ChapterText = new System.Drawing.Font("Trebuchet MS", 16, System.Drawing.FontStyle.Regular);
            System.Drawing.Font DeviceTitle = new System.Drawing.Font("Trebuchet MS", 12, System.Drawing.FontStyle.Bold);
            System.Drawing.Font DeviceText = new System.Drawing.Font("Trebuchet MS", 9, System.Drawing.FontStyle.Regular);
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Color.Black);
            Pen grayPen = new Pen(Color.Gray, 1f);

            e.Graphics.DrawString(RM.GetString("NETWORK_CONFIGURATION"), ChapterTitle, brush, new System.Drawing.Point(20, 20));
            e.Graphics.DrawString(Project.Name, ChapterText, brush, new System.Drawing.Point(20, 70));

            int yPosition = 120;
            int xPosition = 20;

            for (int i = 0; i < Project.Connections.Length; i++)
            {
                if (Project.Connections[i].SocketType != DeviceSocketType.None && Project.Connections[i].DeviceType != DeviceProtocolType.WebResource)
                {
                    e.Graphics.DrawString(Project.Connections[i].Name, DeviceTitle, brush, new System.Drawing.Point(xPosition, yPosition));
                    // Each device block advances y by 20+35+40 = 95 units.
                    yPosition += 20;
                    e.Graphics.DrawString("IP:\r\n" + Project.Connections[i].IP, DeviceText, brush, new System.Drawing.Point(xPosition, yPosition));
                    e.Graphics.DrawString("Port:\r\n" + Project.Connections[i].Port, DeviceText, brush, new System.Drawing.Point(xPosition + 180, yPosition));
                    yPosition += 35;
                    e.Graphics.DrawString("Protocol:\r\n" + Project.Connections[i].SocketType, DeviceText, brush, new System.Drawing.Point(xPosition, yPosition));
                    yPosition += 40;

                    // Starts a new column when y passes 1100. Starting from 120, the eleventh
                    // device reaches 120+11*95 = 1165, so the column wraps after it. A gray
                    // divider is drawn and the next column begins 280 units to the right.
                    if (yPosition > 1100)
                    {
                        e.Graphics.DrawLine(grayPen, new System.Drawing.Point(xPosition + 240, 150), new System.Drawing.Point(xPosition + 240, 1150));
                        yPosition = 120;
                        xPosition += 280;
                    }
                }
            }
        }

        private void mi_platinum3_Click(object sender, EventArgs e)
        {
            // Same as mi_platinum_Click, using the separate PathWingsPlatinum3 location.
            if (System.IO.File.Exists(Settings.PathWingsPlatinum3 + "\\Platinum.exe"))
            {
                System.Diagnostics.Process.Start(Settings.PathWingsPlatinum3 + "\\Platinum.exe");
            }
            else
            {
                MessageBox.Show(RM.GetString("ERROR_WINGS") + ":\r\n" + Settings.PathWingsPlatinum3 + "\\Platinum.exe", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void context_menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Calls the undo, redo, cut and paste timer handler directly, so those menu items are
            // current before the menu opens.
            timer_redo_undo_cut_paste_Tick(null, null);

            // Locking applies to one object only. With any other selection count the item is
            // unchecked and disabled.
            if (SelectedObjects != null && SelectedObjects.Length == 1)
            {
                cmi_object_lock.Enabled = true;
                cmi_object_lock.Checked = SelectedObjects[0].PositionAndSizeLocked;
            } else {
                cmi_object_lock.Checked = false;
                cmi_object_lock.Enabled = false;
            }
        }

        private void cmi_object_lock_Click(object sender, EventArgs e)
        {
            if (SelectedObjects != null && SelectedObjects.Length == 1)
            {
                // Toggles the object's position-and-size lock, then forces its image to be rebuilt
                // and redrawn.
                SelectedObjects[0].PositionAndSizeLocked = !SelectedObjects[0].PositionAndSizeLocked;
                SelectedObjects[0].ForceImageRegeneration = true;
                SelectedObjects[0].Invalidate();
            }
        }

        private void SCDesigner_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Reads the dropped file names. If the data holds no file list or the list is
                // empty, this throws and the effect is left as it was, so the drop is refused.
                string[] files = (string[])e.Data.GetData("FileNameW");
                string currentFile = files[0];
                e.Effect = DragDropEffects.Copy;
            }
            catch (Exception) { }
        }

        private void SCDesigner_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string[] files = (string[])e.Data.GetData("FileNameW");
                string currentFile = files[0];
                // Only the first dropped file is used, and only when its extension is .tpd in any
                // letter case. Other drops are ignored.
                if (currentFile.ToLower().EndsWith(".tpd"))
                {
                    ProjectOpen(currentFile);
                }
            }
            catch (Exception) { }
        }

        public static int WirelessStrength
        {
            get
            {
                // Returns the 0 to 100 value last computed by UpdateWirelessStatus.
                return innerWirelessStrength;
            }
        }

        private void timer_update_wireless_strength_Tick(object sender, EventArgs e)
        {
            // Disabled during the sampling so ticks cannot overlap. It is re-enabled only when App
            // exists, so polling stops for good otherwise.
            timer_update_wireless_strength.Enabled = false;
            if (App != null)
            {
                UpdateWirelessStatus();
                UpdateLANStatus();
                timer_update_wireless_strength.Enabled = true;
            }
        }

        private void mi_driver_overview_Click(object sender, EventArgs e)
        {
            
        }

        private void project_pool_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Label editing is allowed only when the active page's type is exactly SCPage.
            // Subclasses are rejected because GetType is compared exactly.
            if (Project.ActivePage.GetType() != typeof(SCPage))
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Returns the protocol of the first SCTouchControlRemote connection whose first
        /// AdditionalInformation entry is false. It gives null with no App or Project, with no
        /// match, or when any cast or lookup throws.
        /// </summary>
        public static SCDeviceProtocolSCTouchControl DigitalSignageMaster
        {
            get
            {
                if (App != null && Project != null)
                {
                    try
                    {
                        for (int i = 0; i < Project.Connections.Length; i++)
                        {
                            if (Project.Connections[i].DeviceType == DeviceProtocolType.SCTouchControlRemote && !(bool)Project.Connections[i].AdditionalInformation[0])
                            {
                                return (SCDeviceProtocolSCTouchControl)Project.Connections[i].Connection.DeviceProtocol;
                            }
                        }
                    }
                    catch (Exception) { }
                }
                return null;
            }
        }

        private void project_connections_DoubleClick(object sender, EventArgs e)
        {
            if (project_connections.SelectedItems.Count > 0)
            {
                // While connections run, a double-click opens the device log. Otherwise it opens
                // the device properties.
                if (ConnectionsEnabled)
                {
                    DeviceLog(Project.FindConnectionIndex(project_connections.SelectedItems[0].Text));
                }
                else
                {
                    DeviceProperties(Project.FindConnectionIndex(project_connections.SelectedItems[0].Text));
                }
            }
        }

        private void mi_export_files_for_device_Click(object sender, EventArgs e)
        {
            if (DialogFolder.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Writes transfer.xml into the chosen folder. Errors are shown, and the
                    // progress bar is reset whether or not writing succeeded.
                    projectSerializeXML(DialogFolder.SelectedPath + "\\transfer.xml");
                }
                catch (Exception ex) { MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }
                ProgressBar.Value = 0;
            }
        }

        private void SaveDeviceFiles(string directory)
        {
            if (Project != null)
            {
                UpdateStatusMethod(RM.GetString("PREPARING_DATA"));
                // The project is saved first, so the archive is built from the current state.
                ProjectSave(true);

                // Builds the "transfer" archive in the given directory, passing the project's
                // Apple-device flag. A false result shows ERROR_CACHE_PROJECT.
                bool result = ProjectZIPXML(directory, "transfer", Project.IsAppleDevice);
                if (!result)
                {
                    MessageBox.Show(RM.GetString("ERROR_CACHE_PROJECT"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void mi_save_as_copy_Click(object sender, EventArgs e)
        {
            // Save As changes the project's file name, so the old one is kept to restore
            // afterwards. This way the copy does not become the working file.
            string dataBeforeFileName = Project.FileName;
            ProjectSaveAs(false);
            Project.FileName = dataBeforeFileName;
            // Rebuilds the name from the file path by stripping the parent folder, ".tpd" and
            // separators. Example: C:\p\Demo.tpd becomes \Demo.tpd, then \Demo, then Demo.
            Project.Name = Project.FileName.Replace(Directory.GetParent(Project.FileName).FullName, "").Replace(".tpd", "").Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "");
            this.Text = Project.Name + " - Ixvara Designer";
        }

        private void cmi_event_cut_Click(object sender, EventArgs e)
        {
            // Copy must run before delete, or the cut event would be gone before it was copied.
            EventCopy();
            EventDelete();
        }

        private void cmi_event_new_Click(object sender, EventArgs e)
        {
            if (SelectedObjects.Length > 0)
            {
            }
        }

        private void cmi_event_copy_Click(object sender, EventArgs e)
        {
            EventCopy();
        }

        /// <summary>
        /// Adds p to the first selected object's events. If the object does not support p's
        /// trigger, p itself is changed to use the object's first trigger. Any failure, such as no
        /// selection, is shown in a message box.
        /// </summary>
        private void EventPaste(SCEvent p)
        {
            try
            {
                if (Array.IndexOf(SelectedObjects[0].Trigger, (EventTrigger)p.Trigger) == -1)
                {
                    p.Trigger = (int)SelectedObjects[0].Trigger[0];
                }
                SelectedObjects[0].events = add(SelectedObjects[0].events, p);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
    }
}
