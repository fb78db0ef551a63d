/*
 * Implements the main designer form's actions on project elements (devices, system variables,
 * timers, macros, on-load, scheduled and hardware commands, audio files and templates), plus
 * switching between the design layout and the IPhoneForm view. Almost every action follows one
 * path: read the selected node index from treeViewElements, open a dialog, then hand the result to
 * a Program.CurrentProject Insert/Update/Remove method. The project raises change events, and
 * AddMainFormAsListener subscribes this form to them, so the form does not refresh its own views
 * here. The tree-selection handler runs the other way, pushing checked tree nodes into the
 * Selected and FocusedItem state of the active page's controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using SharedLibrary;
using SharedLibrary.Components;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using SCDesigner.App.TCControls;
using SCDesigner.App.SCControls;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCForms;
using SharedLibrary.Devices;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;

namespace SCDesigner.App.TCForms
{
    public partial class Main2005 : Form
    {
        #region private-Methods - Events

        #region private-Methods - Events (Listeners)

        /// <summary>
        /// adds this as listener to the relevant events of the undobuffer and current project
        /// </summary>
        private void AddMainFormAsListener()
        {
            // adding handlers for the events of the objects
            Program.UndoBuffer = new AppCode.TCUndoBuffer();
            // A new TCUndoBuffer replaces whatever Program.UndoBuffer held before its ChangedEvent
            // is hooked, so each call starts this form on a fresh buffer.
            Program.UndoBuffer.ChangedEvent += new AppCode.TCUndoBuffer.Changed(OnUndoBuffer_ChangedEvent);

            // Program.CurrentProject must already be assigned here. Subscriptions use +=, so
            // calling this method twice on the same project adds each handler twice.
            Program.CurrentProject.ZoomValueChangedEvent += new AppCode.DesignerProject.ZoomFactorChanged(OnCurrentProject_ZoomValueChangedEvent);
            Program.CurrentProject.SelectionOfPageChangedEvent += new AppCode.DesignerProject.SelectionOfPageChanged(OnCurrentProject_SelectionOfPageChangedEvent);
            Program.CurrentProject.PageAmountChangedEvent += new AppCode.DesignerProject.PageAmountChanged(OnCurrentProject_PageAmountChangedEvent);
            Program.CurrentProject.FocusedItemChangedEvent += new AppCode.DesignerProject.FocusedItemChanged(OnCurrentProject_FocusedItemChangedEvent);
            Program.CurrentProject.DevicesChangedEvent += new AppCode.DesignerProject.DevicesChanged(OnCurrentProject_DevicesChangedEvent);
            Program.CurrentProject.MacrosChangedEvent += new AppCode.DesignerProject.MacrosChanged(OnCurrentProject_MacrosChangedEvent);
            Program.CurrentProject.TimersChangedEvent += new AppCode.DesignerProject.TimersChanged(OnCurrentProject_TimersChangedEvent);
            Program.CurrentProject.SystemVariablesChangedEvent += new AppCode.DesignerProject.SystemVariablesChanged(OnCurrentProject_SystemVariablesChangedEvent);
            Program.CurrentProject.TemplatesChangedEvent += new AppCode.DesignerProject.TemplatesChanged(OnCurrentProject_TemplatesChangedEvent);
            Program.CurrentProject.AudioFilesChangedEvent += new AppCode.DesignerProject.AudioFilesChanged(OnCurrentProject_AudioFilesChangedEvent);
            Program.CurrentProject.HardwareCommandsChangedEvent += new AppCode.DesignerProject.HardwareCommandsChanged(OnCurrentProject_HardwareCommandsChangedEvent);
            Program.CurrentProject.OnLoadCommandsChangedEvent += new AppCode.DesignerProject.OnLoadCommandsChanged(OnCurrentProject_OnLoadCommandsChangedEvent);
            Program.CurrentProject.ScheduledCommandsChangedEvent += new AppCode.DesignerProject.ScheduledCommandsChanged(OnCurrentProject_ScheduledCommandsChangedEvent);
            Program.CurrentProject.ProjectNameChangedEvent += new AppCode.DesignerProject.ProjectNameChanged(OnCurrentProject_ProjectNameChangedEvent);
            // The invalidated event is wired with the same pattern as the specific change events
            // above; each one is routed to its own OnCurrentProject_ handler on this form.
            Program.CurrentProject.ProjectInvalidatedEvent += new AppCode.DesignerProject.ProjectInvalidated(OnCurrentProject_ProjectInvalidated);

            // This connects the reverse direction, so checking nodes in the controls tree changes
            // selection on the design surface.
            treeViewControls.SelectedObjectsChangedEvent +=
                new TCControls.MyCheckboxTreeView.SelectedObjectsChanged(treeViewControls_SelectedObjectsChangedEvent);

            // initialize the selector for saved templates
            this.UpdateTemplatesSelector(true);
        }

        /// <summary>
        /// Maps the checked nodes of treeViewControls onto the project: a root node switches the
        /// active page, and other nodes select controls on the active page by display text.
        /// </summary>
        private void treeViewControls_SelectedObjectsChangedEvent()
        {
            try
            {
                List<string> names = new List<string>();


                // With nothing checked, focus falls back to the active page itself, and the
                // Selected flags of the controls are left unchanged.
                if (treeViewControls.SelectedNodes.Count == 0)
                {
                    Program.CurrentProject.FocusedItem = Program.CurrentProject.ActivePage;
                }
                else
                {
                    foreach (TreeNode node in treeViewControls.SelectedNodes)
                    {
                        // Level-0 nodes are pages, and a root node's Index is used directly as the
                        // page index. The first root node met ends the scan, so only names
                        // collected before it are matched.
                        if (node.Level == 0)
                        {
                            Program.CurrentProject.ActivePageIndex = node.Index;
                            break;
                        }
                        // Nodes with ImageIndex 9 are left out of the name list and so never
                        // select a control.
                        if (node.ImageIndex != 9) names.Add(node.Text);
                    }

                    // If only a page node was checked, names stays empty and no control's
                    // selection is touched.
                    if (names.Count > 0)
                    {
                        SCObject f = null;
                        foreach (SCObject item in Program.CurrentProject.ActivePage.Controls)
                        {
                            // The match key must equal the tree node text. A control named Button1
                            // with RemoteIndex 2 gives "Button1, R: 2", while RemoteIndex 0 gives
                            // plain "Button1".
                            string s = item.Name;
                            if (item.RemoteIndex != 0)
                                s = s + ", R: " + item.RemoteIndex;
                            // Every control on the page is visited, so controls not named in the
                            // tree are explicitly deselected.
                            if (names.Contains(s))
                            {
                                item.Selected = true;
                                f = item;
                            }
                            else item.Selected = false;
                        }
                        // f holds the last matching control in page order. When no control
                        // matches, all of them end up deselected and FocusedItem keeps its
                        // previous value.
                        if (f != null)
                        {
                            Program.CurrentProject.FocusedItem = f;
                            // The value is read back from the project and checked again before
                            // Focus() is called, rather than calling Focus() on f directly.
                            if (Program.CurrentProject.FocusedItem is SCObject)
                                ((SCObject)Program.CurrentProject.FocusedItem).Focus();
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds the handler for the page to the changed event of the relevant page object
        /// </summary>
        /// <param name="page">The page object</param>
        public void AddPageToChangeEventListener(SCPage page)
        {
            // A null page is ignored instead of throwing.
            if (page != null)
            {
                page.ChangedEvent += new SCPage.Changed(OnPage_ChangedEvent);
            }
        }

        #endregion


        #region private-Methods - Events (Performers)

        #region Devices

        /// <summary>
        /// Runs the device wizard and appends the confirmed device at the end of the device list;
        /// cancelling changes nothing.
        /// </summary>
        private void AddDevice()
        {
            using (DeviceWizard wizard = new DeviceWizard())
            {
                if (wizard.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Program.CurrentProject.InsertDevice(wizard.Device, Program.CurrentProject.Devices.Count, true);
                }
            }
        }

        /// <summary>
        /// Opens the wizard on the device whose position matches the selected node's index.
        /// DeviceOwnApplication, DeviceOwnDevice and DeviceLogic devices are skipped without any
        /// message.
        /// </summary>
        private void EditDevice()
        {
            // Relies on a selected node existing and on the tree's node order matching Devices;
            // this holds for every Edit and Remove method below.
            int index = treeViewElements.SelectedNode.Index;
            IxvaraDevice ixvaraDevice = Program.CurrentProject.Devices[index];
            if (!(ixvaraDevice is DeviceOwnApplication) && !(ixvaraDevice is DeviceOwnDevice) && !(ixvaraDevice is DeviceLogic))
            {
                // The wizard receives Clone() of the stored device rather than the stored
                // instance.
                using (DeviceWizard wizard = new DeviceWizard(ixvaraDevice.Clone() as IxvaraDevice))
                {
                    if (wizard.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // The confirmed device is written back at the same index, replacing the
                        // old entry.
                        Program.CurrentProject.UpdateDevice(index, wizard.Device, true);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the device at the selected node's index. Nothing here checks whether commands
        /// still refer to it by ConnectionIndex.
        /// </summary>
        private void RemoveDevice()
        {
            int index = treeViewElements.SelectedNode.Index;

            Program.CurrentProject.RemoveDeviceAt(index, true);
        }

        #endregion Devices


        #region Variables

        /// <summary>
        /// Returns the new variable's name so callers can react to it; when the dialog is not
        /// confirmed, the string it started with is returned.
        /// </summary>
        private string AddVariable()
        {
            string s = "";
            using (TCCommandListDialog dlg = new TCCommandListDialog(TCCommandListDialog.ElementType.SystemVariable))
            {
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // Passing Count as the position appends the variable after all existing ones.
                    Program.CurrentProject.InsertSystemVariable((SystemVariable)dlg.Result,
                        Program.CurrentProject.Properties.SystemVariables.Count, true);
                    s = ((SystemVariable)dlg.Result).Name;

                }
            }
            return s;
        }

        /// <summary>
        /// Returns the variable's name after editing: the new name if a changed variable was saved,
        /// otherwise the old one.
        /// </summary>
        private string EditVariable()
        {
            int index = treeViewElements.SelectedNode.Index;
            SystemVariable oldVariable = Program.CurrentProject.Properties.SystemVariables[index];
            string s = oldVariable.Name;

            // The dialog works on Clone() of the stored variable, so the stored object stays
            // available for the comparison below.
            using (TCCommandListDialog dlg = new TCCommandListDialog(oldVariable.Clone()))
            {
                // An unchanged result (Equals true) skips UpdateSystemVariable, so confirming
                // without edits leaves the project untouched.
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK &&
                    !dlg.Result.Equals(oldVariable))
                {
                    Program.CurrentProject.UpdateSystemVariable(index, (SystemVariable)dlg.Result, true);
                    s = ((SystemVariable)dlg.Result).Name;
                }
            }
            return s;
        }

        private void RemoveVariable()
        {
            int index = treeViewElements.SelectedNode.Index;

            Program.CurrentProject.RemoveSystemVariableAt(index, true);
        }

        #endregion


        #region Timers

        /// <summary>
        /// Appends a timer built in the shared list dialog, in the same way AddVariable appends a
        /// variable.
        /// </summary>
        private void AddTimer()
        {
            using (TCCommandListDialog dlg = new TCCommandListDialog(TCCommandListDialog.ElementType.Timer))
            {
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Program.CurrentProject.InsertTimer((IxvaraTimer)dlg.Result,
                        Program.CurrentProject.Properties.Timers.Count, true);
                }
            }
        }

        /// <summary>
        /// Edits the timer at the selected index and writes it back only when the dialog returns a
        /// result that differs from the stored timer.
        /// </summary>
        private void EditTimer()
        {
            int index = treeViewElements.SelectedNode.Index;
            IxvaraTimer oldTimer = Program.CurrentProject.Properties.Timers[index];

            // Cloning before the dialog lets oldTimer be compared with dlg.Result after the dialog
            // closes.
            using (TCCommandListDialog dlg = new TCCommandListDialog(oldTimer.Clone()))
            {
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK &&
                    !dlg.Result.Equals(oldTimer))
                {
                    Program.CurrentProject.UpdateTimer(index, (IxvaraTimer)dlg.Result, true);
                }
            }
        }

        private void RemoveTimer()
        {
            int index = treeViewElements.SelectedNode.Index;

            Program.CurrentProject.RemoveTimerAt(index, true);
        }

        #endregion


        #region Macros

        /// <summary>
        /// Appends a macro function created in the list dialog opened in MacroFunction mode.
        /// </summary>
        private void AddMacro()
        {
            using (TCCommandListDialog dlg = new TCCommandListDialog(TCCommandListDialog.ElementType.MacroFunction))
            {
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Program.CurrentProject.InsertMacroFunction((MacroFunction)dlg.Result,
                        Program.CurrentProject.Properties.MacroFunctions.Count, true);
                }
            }
        }

        /// <summary>
        /// Replaces the selected macro only when the dialog result differs from the stored macro by
        /// Equals.
        /// </summary>
        private void EditMacro()
        {
            int index = treeViewElements.SelectedNode.Index;
            MacroFunction oldMacro = Program.CurrentProject.Properties.MacroFunctions[index];

            using (TCCommandListDialog dlg = new TCCommandListDialog(oldMacro.Clone()))
            {
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK &&
                    !dlg.Result.Equals(oldMacro))
                {
                    Program.CurrentProject.UpdateMacroFunction(index, (MacroFunction)dlg.Result, true);
                }
            }
        }

        private void RemoveMacro()
        {
            int index = treeViewElements.SelectedNode.Index;

            Program.CurrentProject.RemoveMacroFunctionAt(index, true);
        }

        #endregion


        #region OnLoad Commands

        /// <summary>
        /// Builds an on-load command for an SCProject target with ProjectLoad as its only trigger
        /// and appends it.
        /// </summary>
        private void AddOnLoadCommand()
        {
            using (TCCommandDialog dlg = new TCCommandDialog(SharedLibrary.Code.Properties.ObjectType.SCProject,
                new List<SharedLibrary.Code.CommandTrigger>() { CommandTrigger.ProjectLoad }))
            {
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Program.CurrentProject.InsertOnLoadCommand(dlg.Command,
                        Program.CurrentProject.Properties.OnLoadCommands.Count, true);
                }
            }
        }

        /// <summary>
        /// Edits the selected on-load command using the same ProjectLoad trigger list that
        /// AddOnLoadCommand uses.
        /// </summary>
        private void EditOnLoadCommand()
        {
            int index = treeViewElements.SelectedNode.Index;
            IxvaraCommand oldCommand = Program.CurrentProject.Properties.OnLoadCommands[index];
            List<SharedLibrary.Code.CommandTrigger> nTypeList = new List<SharedLibrary.Code.CommandTrigger>()
                { CommandTrigger.ProjectLoad };
            // The command's ConnectionIndex is used as a direct index into Devices, so it must
            // point to an existing device or this line throws.
            IxvaraDevice nDevice = Program.CurrentProject.Devices[oldCommand.ConnectionIndex];

            // oldCommand is passed as stored, not cloned, and is then compared with dlg.Command to
            // decide whether to update.
            using (TCCommandDialog dlg = new TCCommandDialog(ObjectType.SCProject, nTypeList, nDevice, oldCommand))
            {
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK &&
                    !dlg.Command.Equals(oldCommand))
                {
                    Program.CurrentProject.UpdateOnLoadCommand(index, dlg.Command, true);
                }
            }
        }

        private void RemoveOnLoadCommand()
        {
            int index = treeViewElements.SelectedNode.Index;

            Program.CurrentProject.RemoveOnLoadCommandAt(index, true);
        }

        #endregion


        #region Scheduled Commands

        /// <summary>
        /// Appends a ScheduledOperations entry from the list dialog opened in ScheduledCommand
        /// mode.
        /// </summary>
        private void AddScheduledCommand()
        {
            using (TCCommandListDialog dlg = new TCCommandListDialog(TCCommandListDialog.ElementType.ScheduledCommand))
            {
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Program.CurrentProject.InsertScheduledCommand((ScheduledOperations)dlg.Result,
                        Program.CurrentProject.Properties.ScheduledCommands.Count, true);
                }
            }
        }

        /// <summary>
        /// Edits the selected scheduled operation on a clone.
        /// </summary>
        private void EditScheduledCommand()
        {
            int index = treeViewElements.SelectedNode.Index;
            ScheduledOperations oldCommand = Program.CurrentProject.Properties.ScheduledCommands[index];

            using (TCCommandListDialog dlg = new TCCommandListDialog(oldCommand.Clone()))
            {
                // No Equals check is made here, so any OK result is written back through
                // UpdateScheduledCommand, even when nothing changed.
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Program.CurrentProject.UpdateScheduledCommand(index, (ScheduledOperations)dlg.Result, true);
                }
            }
        }

        private void RemoveScheduledCommand()
        {
            int index = treeViewElements.SelectedNode.Index;
            Program.CurrentProject.RemoveScheduledCommandAt(index, true);
        }

        #endregion


        #region Hardware Commands

        /// <summary>
        /// Hardware commands target SCPanel and are created with an empty trigger list.
        /// </summary>
        private void AddHardwareCommand()
        {
            using (TCCommandDialog dlg = new TCCommandDialog(SharedLibrary.Code.Properties.ObjectType.SCPanel,
                new List<SharedLibrary.Code.CommandTrigger>() { }))
            {
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    Program.CurrentProject.InsertHardwareCommand(dlg.Command,
                        Program.CurrentProject.Properties.HardwareCommands.Count, true);
                }
            }
        }

        /// <summary>
        /// Edits the selected hardware command. The device shown in the dialog is found through the
        /// command's ConnectionIndex, as for on-load commands.
        /// </summary>
        private void EditHardwareCommand()
        {
            int index = treeViewElements.SelectedNode.Index;
            IxvaraCommand oldCommand = Program.CurrentProject.Properties.HardwareCommands[index];
            IxvaraDevice nDevice = Program.CurrentProject.Devices[oldCommand.ConnectionIndex];

            // The dialog gets a clone, so oldCommand keeps its stored values for the Equals test.
            using (TCCommandDialog dlg = new TCCommandDialog(ObjectType.SCPanel,
                new List<CommandTrigger>(), nDevice, (IxvaraCommand)oldCommand.Clone()))
            {
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK &&
                    !dlg.Command.Equals(oldCommand))
                {
                    Program.CurrentProject.UpdateHardwareCommand(index, dlg.Command, true);
                }
            }
        }

        private void RemoveHardwareCommand()
        {
            int index = treeViewElements.SelectedNode.Index;

            Program.CurrentProject.RemoveHardwareCommandAt(index, true);
        }

        #endregion


        #region Audio Commands

        /// <summary>
        /// Lets the user pick one existing .wav or .mp3 file and appends its path to the project's
        /// audio files.
        /// </summary>
        private void AddAudioFile()
        {
            // The filter has two parts split by '|': the display text, and the patterns
            // "*.wav;*.mp3", which show both file types together.
            openFileDialogAudio.Filter = RM.GetString("AUDIO_FILES") + " (*.wav, *.mp3)|" + "*.wav;" + "*.mp3";
            openFileDialogAudio.Multiselect = false;
            openFileDialogAudio.Title = RM.GetString("TITLE_NEW_AUDIO");
            openFileDialogAudio.CheckFileExists = true;

            // set the initial file name to ""
            openFileDialogAudio.FileName = "";
            // FileName is cleared and the dialog starts in Program.PathDefault, so no earlier pick
            // is preselected.
            openFileDialogAudio.InitialDirectory = Program.PathDefault;

            if (openFileDialogAudio.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                Program.CurrentProject.InsertAudioFile(openFileDialogAudio.FileName,
                    Program.CurrentProject.Properties.AudioFiles.Count, true);
        }

        /// <summary>
        /// Reuses the same openFileDialogAudio instance, so Title, Multiselect, CheckFileExists and
        /// InitialDirectory keep whatever values were last set on it.
        /// </summary>
        private void EditAudioFile()
        {
            int index = treeViewElements.SelectedNode.Index;
            string oldFile = Program.CurrentProject.Properties.AudioFiles[index];

            openFileDialogAudio.Filter = RM.GetString("AUDIO_FILES") + " (*.wav, *.mp3)|" + "*.wav;" + "*.mp3";
            // The dialog opens with the current path filled in.
            openFileDialogAudio.FileName = oldFile;

            // The project is updated only when the chosen path differs from the old one; the
            // string comparison is ordinal and case-sensitive.
            if (openFileDialogAudio.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && oldFile != openFileDialogAudio.FileName)
                Program.CurrentProject.UpdateAudioFile(index, openFileDialogAudio.FileName, true);
        }

        private void RemoveAudioFile()
        {
            int index = treeViewElements.SelectedNode.Index;

            Program.CurrentProject.RemoveAudioFileAt(index, true);
        }

        #endregion

        /// <summary>
        /// Switches the window into the IPhoneForm view by swapping the docking layout, showing the
        /// form and hiding all design-only commands.
        /// </summary>
        private void OpenIPhoneView()
        {
            // The layout swap runs only when the view is not already open. Otherwise the
            // IPhoneForm layout would be saved over the designer's own layout file.
            if (!IPhoneForm.Visible)
            {
                // The current designer layout is saved first so CloseIPhoneView can restore it
                // later.
                dockManager1.SaveStateToFile(Program.PathDefault + @"\DockingState_TCMain2005.xml");

                // A layout saved in the user folder takes priority. If none exists, the base
                // layout under Program.PATH is used, and if that is also missing the current
                // layout stays in place.
                if (System.IO.File.Exists(Program.PathDefault + @"\DockingState_iPhone.xml"))
                    dockManager1.LoadStateFromFile(Program.PathDefault + @"\DockingState_iPhone.xml");
                else
                    if (System.IO.File.Exists(Program.PATH + @"\DockingState_iPhoneBase.xml"))
                        dockManager1.LoadStateFromFile(Program.PATH + @"\DockingState_iPhoneBase.xml");
            }            
            
            // The form is updated and shown on every call, even when it was already visible.
            IPhoneForm.UpdateWindow();
            IPhoneForm.Visible = true;
            IPhoneForm.BringToFront();

            // hide designing
            menuView.Visible = menuBtnUndo.Visible = menuBtnRedo.Visible =
                toolbarButtonSnapToGrid.Visible =
                toolbarEditControl.Visible =
                    statusBarControl1.Visible =
                menuBtnGridColor.Visible =
                menuBtnProjectProperties.Visible =
                menuBtnAddAudio.Visible =
                menuBtnAddHardwareCmd.Visible =
                menuBtnAddMacro.Visible =
                menuBtnAddOnLoadCmd.Visible =
                menuBtnAddScheduledOp.Visible =
                menuBtnAddTimer.Visible =
                menuBtnAddVariable.Visible =
                menuBtnExportFiles.Visible =
                menuBtnExportPagesAsImages.Visible =
                menuBtnGridColor.Visible =
                menuBtnJukeboxModule.Visible =
                menuBtnPrintIndices.Visible =
                menuBtnShowCommandsWindow.Visible =
                menuBtnShowDesignWindow.Visible =
                menuBtnShowPagesWindow.Visible =
                menuBtnShowPropertiesWindow.Visible =
                menuBtnShowTemplatesWindow.Visible =
                menuBtnSnapToGrid.Visible =

                itemAudioNew.Visible =
                itemHardwareNew.Visible =
                itemMacroNew.Visible =
                itemOnLoadNew.Visible =
                itemScheduledNew.Visible =
                itemTimerNew.Visible =
                itemVariableNew.Visible =

                toolbarBtnStartOnDevice.Visible = toolbarBtnStopOnDevice.Visible = toolbarBtnPlay.Visible =
                toolbarBtnAddAudioFile.Visible =
                toolbarBtnAddHardwareCommand.Visible =
                toolbarBtnAddOnLoadCommand.Visible =
                toolbarBtnAddMacro.Visible =
                toolbarBtnAddScheduledOperation.Visible =
                toolbarBtnAddTimer.Visible =
                toolbarBtnAddVariable.Visible = false;
            // Collapsing Panel2 hides the elements and hierarchy panel together with the buttons
            // above.
            splitContainerElements.Panel2Collapsed = true; // hide elements/hierarchy panel
        }

        /// <summary>
        /// Reverses OpenIPhoneView: it stores the IPhoneForm layout, restores the designer layout
        /// and shows the design commands again.
        /// </summary>
        private void CloseIPhoneView()
        {
            // The layout is saved and swapped only when the view is actually open, so a second
            // call cannot overwrite the stored IPhoneForm layout with the designer one.
            if (IPhoneForm.Visible)
            {
                // The IPhoneForm layout is saved before the switch, and OpenIPhoneView reloads it
                // from this file next time.
                dockManager1.SaveStateToFile(Program.PathDefault + @"\DockingState_iPhone.xml");

                if (System.IO.File.Exists(Program.PathDefault + @"\DockingState_TCMain2005.xml"))
                    dockManager1.LoadStateFromFile(Program.PathDefault + @"\DockingState_TCMain2005.xml");
                else
                    if (System.IO.File.Exists(Program.PATH + @"\DockingState_Base.xml"))
                        dockManager1.LoadStateFromFile(Program.PATH + @"\DockingState_Base.xml");
            }            

            // The form is hidden on every call; the visibility assignments below also run every
            // time.
            IPhoneForm.Visible = false;

            // show designing
            menuView.Visible = menuBtnUndo.Visible = menuBtnRedo.Visible = undoBtn.Visible = redoBtn.Visible =
                toolbarButtonSnapToGrid.Visible =
                toolbarEditControl.Visible =
                    statusBarControl1.Visible =
                menuBtnGridColor.Visible =
                menuBtnProjectProperties.Visible =
                menuBtnAddAudio.Visible =
                menuBtnAddHardwareCmd.Visible =
                menuBtnAddMacro.Visible =
                menuBtnAddOnLoadCmd.Visible =
                menuBtnAddScheduledOp.Visible =
                menuBtnAddTimer.Visible =
                menuBtnAddVariable.Visible =
                menuBtnExportFiles.Visible =
                menuBtnExportPagesAsImages.Visible =
                menuBtnGridColor.Visible =
                menuBtnJukeboxModule.Visible =
                menuBtnPrintIndices.Visible =
                menuBtnShowCommandsWindow.Visible =
                menuBtnShowDesignWindow.Visible =
                menuBtnShowPagesWindow.Visible =
                menuBtnShowPropertiesWindow.Visible =
                menuBtnShowTemplatesWindow.Visible =
                menuBtnSnapToGrid.Visible =

                itemAudioNew.Visible =
                itemHardwareNew.Visible =
                itemMacroNew.Visible =
                itemOnLoadNew.Visible =
                itemScheduledNew.Visible =
                itemTimerNew.Visible =
                itemVariableNew.Visible =

                toolbarBtnStartOnDevice.Visible = toolbarBtnStopOnDevice.Visible = toolbarBtnPlay.Visible =
                toolbarBtnAddAudioFile.Visible =
                toolbarBtnAddHardwareCommand.Visible =
                toolbarBtnAddOnLoadCommand.Visible =
                toolbarBtnAddMacro.Visible =
                toolbarBtnAddScheduledOperation.Visible =
                toolbarBtnAddTimer.Visible =
                toolbarBtnAddVariable.Visible = true;
            // Expanding Panel2 brings back the elements and hierarchy panel hidden in
            // OpenIPhoneView.
            splitContainerElements.Panel2Collapsed = false; // show elements/hierarchy panel
        }

        #region Templates

        /// <summary>
        /// Edit and delete are enabled only while a template is selected, and a null selection
        /// disables both.
        /// </summary>
        private void templateSelector_ItemClicked(TemplatePreview selected)
        {
            toolbarBtnDeleteTemplate.Enabled = toolbarBtnEditTemplate.Enabled =
                selected != null;
        }

        /// <summary>
        /// Lets the user rename the selected template; Author and Description are shown in the
        /// dialog, but only the name is written back.
        /// </summary>
        private void toolbarBtnEditTemplate_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            // A template is found by display text and type together, so the same name may exist
            // once for each control type.
            SharedLibrary.Code.Templates.ControlTemplate tempAttributes = Program.CurrentProject.Properties.GetObjectTemplateByName
                (templateSelector.SelectedTemplate.Text, templateSelector.SelectedTemplate.Type);
            if (tempAttributes != null)
                using (TCTemplateDialog dlg = new TCTemplateDialog(tempAttributes.Name, tempAttributes.Author, tempAttributes.Description))
                    if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && dlg.TemplateName != tempAttributes.Name)
                    {
                        // The template object is renamed in place, and the selector is rebuilt so
                        // the new name is shown.
                        tempAttributes.Name = dlg.TemplateName;
                        this.UpdateTemplatesSelector(true);
                    }
        }

        /// <summary>
        /// Removes the selected template from the project, provided the lookup by text and type
        /// finds it.
        /// </summary>
        private void toolbarBtnDeleteTemplate_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            SharedLibrary.Code.Templates.ControlTemplate tempAttributes = Program.CurrentProject.Properties.GetObjectTemplateByName
                (templateSelector.SelectedTemplate.Text, templateSelector.SelectedTemplate.Type);
            if (tempAttributes != null)
                Program.CurrentProject.RemoveTemplate(tempAttributes, true);
        }

        /// <summary>
        /// Imports templates from one or more selected files, renaming each one that would clash
        /// with an existing template of the same type.
        /// </summary>
        private void toolbarBtnImportTemplates_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            // open dialog
            openFileDialogTemplates.InitialDirectory = lastUsedPathTemplates;
            // Several files can be picked, and each one is loaded and added separately in the loop
            // below.
            openFileDialogTemplates.Multiselect = true;
            openFileDialogTemplates.Title = RM.GetString("TITLE_TEMPLATE");
            openFileDialogTemplates.CheckFileExists = true;

            // set the initial file name to ""
            openFileDialogTemplates.FileName = "";

            if (openFileDialogTemplates.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                for (int i = 0; i < openFileDialogTemplates.FileNames.Length; i++)
                {
                    // The remembered folder is taken from the parent directory of the first
                    // selected file.
                    lastUsedPathTemplates =
                        System.IO.Directory.GetParent(openFileDialogTemplates.FileNames[0]).FullName;
                    try
                    {
                        // A file that fails to load or add only shows an error message; the loop
                        // then goes on with the next file.
                        List<SharedLibrary.Code.Templates.ControlTemplate> templates =
                            DesignerProject.LoadTemplates(openFileDialogTemplates.FileNames[i]);
                        foreach (SharedLibrary.Code.Templates.ControlTemplate item in templates)
                        {
                            int j = 0;
                            // The template's runtime class picks the ObjectType used for the name
                            // check. Types not listed keep SCObject, and ControlTemplateFader maps
                            // to SCItem.
                            ObjectType n_type = ObjectType.SCObject;
                            if (item is SharedLibrary.Code.Templates.ControlTemplateChart) n_type = ObjectType.SCChart;
                            else if (item is SharedLibrary.Code.Templates.ControlTemplateFader) n_type = ObjectType.SCItem;
                            else if (item is SharedLibrary.Code.Templates.ControlTemplateIndicator) n_type = ObjectType.SCIndicator;
                            else if (item is SharedLibrary.Code.Templates.ControlTemplateKeyboard) n_type = ObjectType.SCKeyboard;
                            else if (item is SharedLibrary.Code.Templates.ControlTemplateLabel) n_type = ObjectType.SCLabel;
                            else if (item is SharedLibrary.Code.Templates.ControlTemplateMedia) n_type = ObjectType.SCMedia;
                            else if (item is SharedLibrary.Code.Templates.ControlTemplateStatusbar) n_type = ObjectType.SCStatusBar;
                            else if (item is SharedLibrary.Code.Templates.ControlTemplateTextfield) n_type = ObjectType.SCTextField;

                            string t_name = item.Name;
                            // Suffixes are tried in order until the name is free for that type. If
                            // "Knob" and "Knob_1" already exist, the import becomes "Knob_2".
                            while (Program.CurrentProject.Properties.GetObjectTemplateByName(t_name, n_type) != null)
                            {
                                j = j + 1;
                                t_name = item.Name + "_" + j.ToString();
                            }
                            // Renaming happens before AddTemplates, so the project never receives
                            // a name that clashes with an existing template of the same type.
                            item.Name = t_name;
                        }
                        // All templates of one file are added in a single call.
                        Program.CurrentProject.AddTemplates(templates);
                    }
                    catch (Exception ex)
                    {
                        // The resource text is followed by the exception message on a new line, so
                        // the user sees which load failed and why.
                        MessageBox.Show(RM.GetString("TEMPLATE_ERROR") + "\r\n" + ex.Message,
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
        }

        #endregion

        #endregion

        #endregion
    }
}
