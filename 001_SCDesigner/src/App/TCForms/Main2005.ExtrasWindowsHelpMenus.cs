/*
 * Handles the main window's Extras, Window and Help menu commands and the page and command
 * toolbars. These cover device dialogs, exporting the current project and sending it to the active
 * device, and printing lists of remote indices and device network settings. They also show and pin
 * docking panes, open help and web pages, toggle a page preview, and add, remove and move
 * commands. The handlers share static state on Program: CurrentProject with its FocusedItem,
 * ActivePageIndex and Properties, and ActiveIxvaraEntity for device work. Command edits usually
 * push an undo snapshot or insertion record onto Program.UndoBuffer before changing the list, then
 * rebuild the view from the changed data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SCDesigner.App.AppCode;
using SCDesigner.App.SCControls;
using SCDesigner.App.TCControls;
using SCDesigner.App.TCForms;
using SCDesigner.Helper;
using SharedLibrary.Code;
using SharedLibrary.Devices;
using SharedLibrary.Code.Properties;
using SharedLibrary.Components;
using ProjectElement = SCDesigner.App.TCForms.ProjectStructure.Element;

namespace SCDesigner.App.TCForms
{
    public partial class Main2005 : Form
    {
        /// <summary>
        /// Creates the connection manager on first use and stores it in
        /// Program.DeviceConnectionManager. Later calls reopen that same instance with whatever
        /// state it holds. It is shown modally, owned by this form.
        /// </summary>
        private void menuBtnDeviceConnectionManager_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (Program.DeviceConnectionManager == null)
                Program.DeviceConnectionManager = new DeviceConnectionManager();

            Program.DeviceConnectionManager.ShowDialog(this);
        }

        private void menuBtnSendToDevice_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            SendToDevice();

        }
        /// <summary>
        /// Exports the current project to a local folder and, only if the export succeeds, hands
        /// that folder to the active device for transfer. With no active device nothing happens and
        /// no message is shown. The format depends on IsAppleDevice: an XML export with a license
        /// type, or a zipped viewer project.
        /// </summary>
        public void SendToDevice()
        {
            if (Program.ActiveIxvaraEntity != null)
            {
                // Default target folder for the zipped export, named after the project; it is
                // replaced below for IsAppleDevice projects.
                string TempPath = Program.PathProjectExport + "\\" + Program.CurrentProject.Name;
                bool successful = true;

                if (Program.CurrentProject.IsAppleDevice)
                {
                    TempPath = Program.PathIPhoneXMLExport + "\\" + Program.CurrentProject.Name;

                    string licenseType = "";
                    // Devices flagged IsAyControlDevice get the fixed license type "Unlimited"
                    // without any lookup.
                    if (Program.ActiveIxvaraEntity.IsAyControlDevice)
                    {
                        licenseType = "Unlimited";
                    }
                    else
                    {
                        // The device ID is the key into the IPhoneLicenses settings dictionary.
                        // When no key is stored for it, an empty license key is passed on.
                        string iPhoneSerialNumber = Program.ActiveIxvaraEntity.DeviceID;

                        string licenseKey = "";
                        if (Program.Settings.IPhoneLicenses.ContainsKey(iPhoneSerialNumber))
                            licenseKey = Program.Settings.IPhoneLicenses[iPhoneSerialNumber];

                        // The license type comes from GetLicenseType, given both the device ID and
                        // the key found above.
                        licenseType = Program.GetLicenseType(iPhoneSerialNumber, licenseKey);
                    }

                    // The IsAyControlDevice flag is passed to the export along with the license
                    // type.
                    successful = Program.CurrentProject.Project2IPhoneXML(TempPath, licenseType, Program.ActiveIxvaraEntity.IsAyControlDevice);
                }
                else
                {
                    successful = Program.CurrentProject.Project2ZippedViewerProject(TempPath);
                }

                // The transfer is given TempPath, so it starts only after a successful export. A
                // failed export shows the cache error and sends nothing.
                if (successful)
                {
                    Program.ActiveIxvaraEntity.BeginProjectTransfer(Program.CurrentProject.Properties, TempPath);
                }
                else
                {
                    MessageBox.Show(RM.GetString("ERROR_CACHE_PROJECT"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void menuBtnStartOnDevice_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            StartOnDevice();
        }

        /// <summary>
        /// Asks the active device to run the current project, but only while its status is Idle;
        /// any other status shows the not-ready message. With no active device nothing happens.
        /// </summary>
        public void StartOnDevice()
        {
            if (Program.ActiveIxvaraEntity != null)
            {
                if (Program.ActiveIxvaraEntity.Status == AppCode.ConnectionStatus.Idle)
                {
                    // Both the send and start menu buttons are disabled before the run request.
                    // This method does not re-enable them.
                    menuBtnSendToDevice.Enabled = menuBtnStartOnDevice.Enabled = false;

                    // The device is addressed by Properties.Name, not by the CurrentProject.Name
                    // that SendToDevice uses for the export folder.
                    string projectName = Program.CurrentProject.Properties.Name;
                    Program.ActiveIxvaraEntity.RunProject(projectName);
                }
                else
                {
                    MessageBox.Show(RM.GetString("CLIENT_NOT_READY"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Ends the running project on the active device; ignored when there is none.
        /// </summary>
        private void menuBtnStopOnDevice_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (Program.ActiveIxvaraEntity != null)
            {
                Program.ActiveIxvaraEntity.EndProject();
            }
        }

        /// <summary>
        /// Builds the remote-index printout as a flat list of text lines, each with its own font,
        /// and prints it only if the print dialog is confirmed. The list is rebuilt from scratch on
        /// each call. Any exception while building or printing is shown in a message box.
        /// </summary>
        private void menuBtnPrintIndices_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            try
            {
                // Three sizes mark three levels: section headings, page names, and index entries.
                Font largeFont = new Font("Trebuchet MS", 16, FontStyle.Underline);
                Font mediumFont = new Font("Trebuchet MS", 12, FontStyle.Bold);
                Font smallFont = new Font("Trebuchet MS", 9, FontStyle.Regular);

                printDocumentRemoteIndices.DocumentName = RM.GetString("REMOTE_INDICES") + "_" + Program.CurrentProject.Name;
                printDocumentRemoteIndices.DefaultPageSettings.Margins.Left = 25;
                printDocumentRemoteIndices.DefaultPageSettings.Margins.Top = 25;
                printDocumentRemoteIndices.Text = new List<StringAndFont>();
                printDocumentRemoteIndices.Text.Add(new StringAndFont(RM.GetString("PAGES"), largeFont));
                // Every page gets a name line even when it has no remote indices. Its own RI line
                // appears only for a RemoteIndex above zero, so zero or negative values count as
                // unset.
                for (int i = 0; i < Program.CurrentProject.Pages.Count; i++)
                {
                    printDocumentRemoteIndices.Text.Add(new StringAndFont(Program.CurrentProject.Pages[i].Name, mediumFont));

                    if (Program.CurrentProject.Pages[i].RemoteIndex > 0)
                        printDocumentRemoteIndices.Text.Add(new StringAndFont("RI: " + Program.CurrentProject.Pages[i].RemoteIndex, smallFont));

                    // Control entries are gathered per page and sorted before they are added.
                    // Within a page they therefore print in text order, not in control order.
                    List<string> CtrlsWithRemoteIndex = new List<string>();
                    for (int k = 0; k < Program.CurrentProject.Pages[i].Controls.Count; k++)
                    {
                        // An exception from any one control is swallowed. That control is left out
                        // and the rest of the page is still listed.
                        try
                        {

                            if (Program.CurrentProject.Pages[i].Controls[k].RemoteIndex > 0)
                            {
                                // Each entry is the control name, a line break, then its RI.
                                // Sorting these strings orders by name first, character by
                                // character, so "Button10" sorts before "Button2".
                                string TXT = Program.CurrentProject.Pages[i].Controls[k].Name + "\r\n" +
                                             "RI: " + Program.CurrentProject.Pages[i].Controls[k].RemoteIndex;
                                CtrlsWithRemoteIndex.Add(TXT);
                            }
                        }
                        catch (Exception) { }
                    }
                    // List<string>.Sort compares with the current culture's string rules.
                    CtrlsWithRemoteIndex.Sort();
                    foreach (string s in CtrlsWithRemoteIndex)
                    {
                        printDocumentRemoteIndices.Text.Add(new StringAndFont(s, smallFont));
                    }
                }
                // The macro heading prints whenever any macro functions exist, even if none has a
                // RemoteIndex above zero; in that case the heading stands alone.
                if (Program.CurrentProject.Properties.MacroFunctions.Count > 0)
                {
                    printDocumentRemoteIndices.Text.Add(new StringAndFont(RM.GetString("MACRO_FUNCTIONS"), largeFont));
                    for (int i = 0; i < Program.CurrentProject.Properties.MacroFunctions.Count; i++)
                    {
                        if (Program.CurrentProject.Properties.MacroFunctions[i].RemoteIndex > 0)
                            printDocumentRemoteIndices.Text.Add(new StringAndFont(Program.CurrentProject.Properties.MacroFunctions[i].Name + "\r\n" + "RI: " + Program.CurrentProject.Properties.MacroFunctions[i].RemoteIndex, smallFont));
                    }
                }

                // printDialog is shared by both print commands, so its Document is reassigned each
                // time before the dialog is shown.
                printDialog.Document = printDocumentRemoteIndices;
                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    printDocumentRemoteIndices.Print();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prints one block per project device that returns configuration info: the display name in
        /// bold, then each key and value on its own line. Devices returning null are skipped
        /// entirely, and the list is rebuilt on each call.
        /// </summary>
        private void menuBtnPrintNetworkConfig_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            try
            {
                Font mediumFont = new Font("Trebuchet MS", 12, FontStyle.Bold);
                Font smallFont = new Font("Trebuchet MS", 9, FontStyle.Regular);

                printDocumentNetworkConfig.DocumentName = RM.GetString("NETWORK_CONFIGURATION") + "_" + Program.CurrentProject.Name;
                // Uses the same 25-unit left and top margins as the remote-index printout.
                printDocumentNetworkConfig.DefaultPageSettings.Margins.Left = 25;
                printDocumentNetworkConfig.DefaultPageSettings.Margins.Top = 25;
                printDocumentNetworkConfig.Text = new List<StringAndFont>();

                foreach (IxvaraDevice device in Program.CurrentProject.Devices)
                {
                    Dictionary<string, string> configurationInfo = device.GetConfigurationInfo();
                    if (configurationInfo != null)
                    {
                        printDocumentNetworkConfig.Text.Add(new StringAndFont(device.DisplayName, mediumFont));
                        // Pairs are joined into one string in the dictionary's enumeration order,
                        // each ended by CRLF. For example, two entries give "A: 1\r\nB: 2\r\n",
                        // with a trailing break.
                        string content = "";
                        foreach (string key in configurationInfo.Keys)
                        {
                            content += key + ": " + configurationInfo[key] + "\r\n";
                        }
                        printDocumentNetworkConfig.Text.Add(new StringAndFont(content, smallFont));
                    }
                }

                printDialog.Document = printDocumentNetworkConfig;
                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    printDocumentNetworkConfig.Print();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void menuBtnWings4_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            MessageBox.Show("Not yet implemented");
        }

        private void menuBtnStartLicenseManager_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {

        }
        /// <summary>
        /// The dialog is created for each use and disposed by the using block after it closes.
        /// </summary>
        private void menuBtnDrivers_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            using (TCDriverOverview tdo = new TCDriverOverview())
            {
                tdo.ShowDialog(this);
            }
        }
        /// <summary>
        /// The menu button's Checked state is read as the pane's current visibility. If checked,
        /// the pane closes; otherwise it is shown with auto-hide turned off, so it opens pinned.
        /// The five handlers below follow the same pattern for their own panes.
        /// </summary>
        private void WindowElements_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (menuBtnShowElementsWindow.Checked)
                paneProjectElements.Close();
            else
            {
                paneProjectElements.Show();
                paneProjectElements.SetAutoHideMode(false);
            }
        }

        /// <summary>
        /// Same toggle pattern as the elements pane, applied to paneObjectDesign.
        /// </summary>
        private void WindowDesign_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (menuBtnShowDesignWindow.Checked)
                paneObjectDesign.Close();
            else
            {
                paneObjectDesign.Show();
                paneObjectDesign.SetAutoHideMode(false);
            }
        }

        /// <summary>
        /// Same toggle pattern, applied to panePages.
        /// </summary>
        private void WindowPages_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (menuBtnShowPagesWindow.Checked)
                panePages.Close();
            else
            {
                panePages.Show();
                panePages.SetAutoHideMode(false);
            }
        }

        /// <summary>
        /// Same toggle pattern, applied to paneProperties.
        /// </summary>
        private void WindowProperties_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (menuBtnShowPropertiesWindow.Checked)
                paneProperties.Close();
            else
            {
                paneProperties.Show();
                paneProperties.SetAutoHideMode(false);
            }
        }

        /// <summary>
        /// Same toggle pattern, applied to paneCommands.
        /// </summary>
        private void WindowCommands_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (menuBtnShowCommandsWindow.Checked)
                paneCommands.Close();
            else
            {
                paneCommands.Show();
                paneCommands.SetAutoHideMode(false);
            }
        }

        /// <summary>
        /// The Templates menu button drives paneDesigns, whose name differs from the menu's.
        /// </summary>
        private void WindowTemplates_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (menuBtnShowTemplatesWindow.Checked)
                paneDesigns.Close();
            else
            {
                paneDesigns.Show();
                paneDesigns.SetAutoHideMode(false);
            }
        }
        /// <summary>
        /// Restores a saved docking layout from a file under Program.PATH, choosing the file by
        /// IsAppleDevice. If that file is missing, the current layout is left unchanged. The locale
        /// is reapplied afterwards in both cases.
        /// </summary>
        private void AutoAllignWindows_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject.IsAppleDevice)
            {
                if (System.IO.File.Exists(Program.PATH + "\\DockingState_iPhoneBase.xml"))
                {
                    dockManager1.LoadStateFromFile(Program.PATH + "\\DockingState_iPhoneBase.xml");
                }
            }
            else
            {
                if (System.IO.File.Exists(Program.PATH + "\\DockingState_Base.xml"))
                {
                    dockManager1.LoadStateFromFile(Program.PATH + "\\DockingState_Base.xml");
                }
            }
            BCGSoft.Localization.Localizer.ApplyLocale(Program.BcgLocalization);
        }

        /// <summary>
        /// The help file name is built from the LANG_SHORT resource string, so each UI language
        /// opens its own compiled help file under Documentation.
        /// </summary>
        private void menuBtnHelpContent_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            Help.ShowHelp(this, Program.PATH + "\\Documentation\\Ixvara_" + RM.GetString("LANG_SHORT") + ".chm");
        }

        /// <summary>
        /// Process.Start with a web address opens it through the shell's default handler. The next
        /// four handlers do the same with other addresses.
        /// </summary>
        private void menuBtnWebHomepage_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        private void menuBtnNews_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/NEWS");
        }

        private void menuBtnSeminars_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/WORKSHOPS");
        }

        private void menuBtnWebTC_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/IXVARA");
        }

        private void menuBtnTCDownloads_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/IXVARA_DOWNLOADS");
        }

        /// <summary>
        /// The update, suggestion, bug report and about dialogs below are each created fresh, shown
        /// modally, and disposed when closed.
        /// </summary>
        private void menuBtnUpdates_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            using (UpdateManager de = new UpdateManager())
            {
                de.ShowDialog(this);
            }
        }

        private void menuBtnSuggestion_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            using (SuggestionDialog sd = new SuggestionDialog())
            {
                sd.ShowDialog(this);
            }
        }

        private void menuBtnReportBug_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            using (BugReport br = new BugReport())
            {
                br.ShowDialog(this);
            }
        }

        private void menuBtnAbout_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            using (TCAboutDialog tsa = new TCAboutDialog())
            {
                tsa.ShowDialog(this);
            }
        }
        /// <summary>
        /// Double-clicking the page panel adds a page, the same call the toolbar's add button
        /// makes.
        /// </summary>
        private void nonFlickeringPanel1_DoubleClick(object sender, EventArgs e)
        {
            AddNewPage(false);
        }
        /// <summary>
        /// Selecting a page makes it the active page and hides any open preview.
        /// </summary>
        private void pageSelector_ItemClicked(int index)
        {
            Program.CurrentProject.ActivePageIndex = index;
            previewPanel.Visible = false;
        }
        /// <summary>
        /// Toggles a full-size preview of the active page over the page panel. The preview panel is
        /// added to panelActivePage, and its Click handler attached, only once; the Contains check
        /// guards this, so repeated double-clicks do not stack handlers.
        /// </summary>
        private void pageSelector_ItemDoubleClicked(int index)
        {
            if (!panelActivePage.Controls.Contains(previewPanel))
            {
                panelActivePage.Controls.Add(previewPanel);
                previewPanel.BackgroundImageLayout = ImageLayout.Stretch;
                previewPanel.Click += new EventHandler(previewPanel_Click);
            }
            if (!previewPanel.Visible)
            {
                // The image is regenerated each time the preview opens, sized to the panel's
                // current size. It uses the project's NoImageOperation, DefaultImage and
                // DefaultImageText, so it reflects edits made since the last preview.
                previewPanel.Size = panelActivePage.Size;
                previewPanel.BackgroundImage = Program.CurrentProject.ActivePage.Properties.GeneratePreviewImage(true, Program.CurrentProject.Properties.NoImageOperation, Program.CurrentProject.Properties.DefaultImage, Program.CurrentProject.Properties.DefaultImageText);
                previewPanel.BackgroundImageLayout = ImageLayout.Stretch;
                previewPanel.Visible = true;
                // BringToFront places the preview above the page panel's other child controls.
                previewPanel.BringToFront();
            }
            else
            {
                previewPanel.Visible = false;
            }
        }
        /// <summary>
        /// A click anywhere on the preview closes it.
        /// </summary>
        private void previewPanel_Click(object sender, EventArgs e)
        {
            previewPanel.Visible = false;
        }
        private void toolbarBtnAddPage_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            AddNewPage(false);
        }
        /// <summary>
        /// Removes the active page only when more than one page exists, so this button never leaves
        /// the project without pages.
        /// </summary>
        private void toolbarBtnRemovePage_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject != null)
                if (Program.CurrentProject.Pages.Count > 1)
                    RemovePage(Program.CurrentProject.ActivePageIndex, true);
        }
        /// <summary>
        /// Opens the command dialog for the focused item and appends the chosen command. It acts
        /// only when at most one object on the active page is selected. The dialog's object type
        /// and triggers come from the focused item: a control, a project element, or, for a page,
        /// hardware-button commands.
        /// </summary>
        private void toolbarBtnAddCommand_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject != null && Program.CurrentProject.FocusedItem != null && Program.CurrentProject.ActivePage.SelectedObjects.Count <= 1)
            {
                if (Program.CurrentProject.FocusedItem is SCObject)
                {
                    using (TCCommandDialog tcd = new TCCommandDialog(((SCObject)Program.CurrentProject.FocusedItem).ObjectType, ((SCObject)Program.CurrentProject.FocusedItem).Triggers))
                    {
                        if (tcd.ShowDialog(this) == DialogResult.OK)
                        {
                            ((SCObject)Program.CurrentProject.FocusedItem).AddCommand(tcd.Command, true);
                            // The index of the new last command is passed so the commands list
                            // selects it after refreshing.
                            UpdateCommandsList(new List<int>() { ((SCObject)Program.CurrentProject.FocusedItem).Commands.Count - 1 });
                        }
                    }
                }
                else
                    if (Program.CurrentProject.FocusedItem is ProjectElement)
                    {
                        using (TCCommandDialog tcd = new TCCommandDialog(((ProjectElement)Program.CurrentProject.FocusedItem).ObjectType, ((ProjectElement)Program.CurrentProject.FocusedItem).Triggers))
                        {
                            if (tcd.ShowDialog(this) == DialogResult.OK)
                            {
                                // Before the element changes, a clone of it is pushed to the undo
                                // buffer with its index in the matching project list. If the
                                // element is not found, ind stays -1 and no undo step is added,
                                // but the command is still appended below.
                                int ind = -1;
                                if (((ProjectElement)Program.CurrentProject.FocusedItem).ObjectType == SharedLibrary.Code.Properties.ObjectType.ProjectMacroFunction)
                                {
                                    ind = Program.CurrentProject.Properties.MacroFunctions.IndexOf((MacroFunction)Program.CurrentProject.FocusedItem);
                                    if (ind != -1)
                                        Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.MacroChanged,
                                                   new List<object>() { ind, Program.CurrentProject.Properties.MacroFunctions[ind].Clone() }));
                                }
                                else if (((ProjectElement)Program.CurrentProject.FocusedItem).ObjectType == SharedLibrary.Code.Properties.ObjectType.ProjectTimer)
                                {
                                    ind = Program.CurrentProject.Properties.Timers.IndexOf((IxvaraTimer)Program.CurrentProject.FocusedItem);
                                    if (ind != -1)
                                        Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.TimerChanged,
                                                   new List<object>() { ind, Program.CurrentProject.Properties.Timers[ind].Clone() }));
                                }
                                else if (((ProjectElement)Program.CurrentProject.FocusedItem).ObjectType == SharedLibrary.Code.Properties.ObjectType.ProjectScheduler)
                                {
                                    ind = Program.CurrentProject.Properties.ScheduledCommands.IndexOf((ScheduledOperations)Program.CurrentProject.FocusedItem);
                                    if (ind != -1)
                                        Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.ScheduledCommandChanged,
                                                   new List<object>() { ind, Program.CurrentProject.Properties.ScheduledCommands[ind].Clone() }));
                                }
                                else if (((ProjectElement)Program.CurrentProject.FocusedItem).ObjectType == SharedLibrary.Code.Properties.ObjectType.ProjectVariable)
                                {
                                    ind = Program.CurrentProject.Properties.SystemVariables.IndexOf((SystemVariable)Program.CurrentProject.FocusedItem);
                                    if (ind != -1)
                                        Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.VariableChanged,
                                                   new List<object>() { ind, Program.CurrentProject.Properties.SystemVariables[ind].Clone() }));
                                }
                                ((ProjectElement)Program.CurrentProject.FocusedItem).Commands.Add(tcd.Command);
                                UpdateCommandsList(new List<int>() { ((ProjectElement)Program.CurrentProject.FocusedItem).Commands.Count - 1 });
                            }
                        }
                    }
                    else if (Program.CurrentProject.FocusedItem is SCPage)
                    {
                        // A focused page means hardware-button commands: the dialog is limited to
                        // the HardwareButton type and the OnHardwareButtonPressed trigger.
                        using (TCCommandDialog tcd = new TCCommandDialog(ObjectType.HardwareButton, new List<CommandTrigger>() { CommandTrigger.OnHardwareButtonPressed }))
                        {
                            if (tcd.ShowDialog(this) == DialogResult.OK)
                            {
                                // The undo step records the current Count, which is the index the
                                // command gets on Add. For example, with 3 hardware commands it
                                // records 3, which holds only because the step is added before
                                // Add.
                                Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.HardwareCommandInserted,
                                           new List<object>() { Program.CurrentProject.Properties.HardwareCommands.Count, tcd.Command }));
                                Program.CurrentProject.Properties.HardwareCommands.Add(tcd.Command);
                                // Hardware commands are shown in the tree view, so the tree is
                                // refreshed instead of the commands list.
                                UpdateTreeViewHardwareButtons();
                            }
                        }
                    }
            }
        }
        /// <summary>
        /// Deletes the selected rows of the commands list from the focused item's commands after a
        /// yes/no confirmation. It acts only while the list itself has focus. Row indices are used
        /// directly as indices into Commands, so the list must show commands in their stored order.
        /// </summary>
        private void toolbarBtnRemoveCommand_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject != null && Program.CurrentProject.FocusedItem != null && listViewCommands.SelectedItems.Count > 0 && listViewCommands.Focused)
            {
                if (MessageBox.Show(RM.GetString("QUESTION_DELETE_COMMAND"), RM.GetString("QUESTION_DELETE_COMMAND_TITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bool changed = false;
                    object o = Program.CurrentProject.FocusedItem;
                    // Starts at int.MaxValue and ends as the smallest row index minus one, clamped
                    // to 0. After deletion, the row just above the first removed one is selected.
                    int indexToFocus = int.MaxValue;
                    if (o is SCObject)
                    {
                        int ind = Program.CurrentProject.ActivePageIndex;
                        // The control's properties are cloned before removal and recorded with the
                        // active page index and the control's index on that page.
                        ControlProperties par = (ControlProperties)((SCObject)o).Properties.Clone();
                        int ind2 = Program.CurrentProject.Pages[ind].Controls.IndexOf(((SCObject)o).Properties);

                        Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.ObjectPropertyChanged,
                                   new List<object>() { ind, ind2, par }));

                        // SelectedItems is in ascending index order, so walking it backwards
                        // removes higher rows first and keeps lower indices valid. For rows 0 and
                        // 3: removing 3 sets indexToFocus to 2, removing 0 gives -1, which is
                        // clamped to 0.
                        for (int k = listViewCommands.SelectedItems.Count - 1; k >= 0; k--)
                        {
                            int i = listViewCommands.SelectedItems[k].Index;
                            ((SCObject)o).Commands.RemoveAt(i);

                            if (i - 1 < indexToFocus)
                                indexToFocus = i - 1;

                            if (indexToFocus < 0)
                                indexToFocus = 0;

                            changed = true;
                        }
                    }
                    // Project elements get the same per-type undo snapshot as when adding a
                    // command, then the same reverse removal loop.
                    if (o is ProjectElement)
                    {
                        ProjectElement pe = (ProjectElement)o;
                        int ind = -1;
                        if (pe.ObjectType == SharedLibrary.Code.Properties.ObjectType.ProjectMacroFunction)
                        {
                            ind = Program.CurrentProject.Properties.MacroFunctions.IndexOf((MacroFunction)pe);
                            if (ind != -1)
                                Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.MacroChanged,
                                           new List<object>() { ind, Program.CurrentProject.Properties.MacroFunctions[ind].Clone() }));
                        }
                        else if (pe.ObjectType == SharedLibrary.Code.Properties.ObjectType.ProjectTimer)
                        {
                            ind = Program.CurrentProject.Properties.Timers.IndexOf((IxvaraTimer)pe);
                            if (ind != -1)
                                Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.TimerChanged,
                                           new List<object>() { ind, Program.CurrentProject.Properties.Timers[ind].Clone() }));
                        }
                        else if (pe.ObjectType == SharedLibrary.Code.Properties.ObjectType.ProjectScheduler)
                        {
                            ind = Program.CurrentProject.Properties.ScheduledCommands.IndexOf((ScheduledOperations)pe);
                            if (ind != -1)
                                Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.ScheduledCommandChanged,
                                           new List<object>() { ind, Program.CurrentProject.Properties.ScheduledCommands[ind].Clone() }));
                        }
                        else if (pe.ObjectType == SharedLibrary.Code.Properties.ObjectType.ProjectVariable)
                        {
                            ind = Program.CurrentProject.Properties.SystemVariables.IndexOf((SystemVariable)pe);
                            if (ind != -1)
                                Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.VariableChanged,
                                           new List<object>() { ind, Program.CurrentProject.Properties.SystemVariables[ind].Clone() }));
                        }

                        for (int k = listViewCommands.SelectedItems.Count - 1; k >= 0; k--)
                        {
                            int i = listViewCommands.SelectedItems[k].Index;
                            // The same row-to-command index mapping as for controls; removal from
                            // the end keeps earlier rows valid.
                            pe.Commands.RemoveAt(i);

                            if (i - 1 < indexToFocus)
                                indexToFocus = i - 1;

                            if (indexToFocus < 0)
                                indexToFocus = 0;

                            changed = true;
                        }
                    }
                    // The list is refreshed only if something was removed; only then is
                    // indexToFocus a real index.
                    if (changed)
                    {
                        UpdateCommandsList(new List<int>() { indexToFocus });
                    }
                }
            }
        }
        /// <summary>
        /// Moves each selected command one position up and refreshes the list with the new indices
        /// selected. Rows are visited in ascending order, so each move swaps with a row already
        /// handled. For selected rows 0, 1 and 4: rows 0 and 1 form the top block and stay, raising
        /// top to 2; row 4 moves to 3, so the new selection is 0, 1 and 3.
        /// </summary>
        private void toolbarBtnUp_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject != null && Program.CurrentProject.FocusedItem != null && listViewCommands.SelectedItems.Count > 0)
            {
                bool changed = false;
                object o = Program.CurrentProject.FocusedItem;
                List<int> indizes = new List<int>();
                if (o is SCObject)
                {
                    SCObject obj = (SCObject)o;
                    // top marks the end of the contiguous selected block at the start of the list,
                    // which cannot move further up.
                    int top = 0;
                    foreach (ListViewItem item in listViewCommands.SelectedItems)
                    {
                        int i = item.Index;
                        // A selected command already in the block at the top stays put and is
                        // added to indizes at its own index, so it stays selected.
                        if (i > top)
                        {
                            // Removing the command and reinserting it one slot higher swaps it
                            // with its upper neighbour.
                            IxvaraCommand c = obj.Commands[i];
                            obj.Commands.RemoveAt(i);
                            obj.Commands.Insert(i - 1, c);
                            indizes.Add(i - 1);
                            changed = true;
                        }
                        else
                        {
                            top = i + 1;
                            indizes.Add(i);
                        }
                    }
                }
                if (o is ProjectElement)
                {
                    ProjectElement pe = (ProjectElement)o;
                    int top = 0;
                    foreach (ListViewItem item in listViewCommands.SelectedItems)
                    {
                        // Same ascending single-step move as for controls; the block at the top is skipped.
                        int i = item.Index;
                        if (i > top)
                        {
                            // Same remove-and-reinsert swap on the element's command list.
                            IxvaraCommand c = pe.Commands[i];
                            pe.Commands.RemoveAt(i);
                            pe.Commands.Insert(i - 1, c);
                            indizes.Add(i - 1);
                            changed = true;
                        }
                        else
                        {
                            top = i + 1;
                            indizes.Add(i);
                        }
                    }
                }
                // If nothing moved, every selected row was already in the top block and no refresh
                // is needed.
                if (changed)
                {
                    UpdateCommandsList(indizes);
                }
            }
        }
    }
}
