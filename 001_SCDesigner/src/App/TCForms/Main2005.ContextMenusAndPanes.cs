/*
 * Handles the main window's toolbar, menu and context-menu commands, and keeps the window's
 * controls in step with project and device state held on the static Program object. Template
 * export asks whether to save every template or only the selected one, then writes them through
 * the current project. Filter, undo/redo, pane-visibility and context-menu handlers mostly flip a
 * flag or forward to edit and remove helpers. When the active device changes,
 * ActiveIxvaraEntityChanged starts a background polling thread that calls
 * UpdateNetworkServerControlButtons, which marshals back to the UI thread before touching the
 * toolbar. Two print handlers page through a MyPrintDocument's text list, and the last section
 * cuts, copies and pastes commands through the clipboard.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using BCGSoft.Controls.Shared;
using SharedLibrary;
using SharedLibrary.Code;
using SharedLibrary.Components;
using SharedLibrary.Devices;
using SharedLibrary.Network;
using SharedLibrary.Code.Templates;
using SCDesigner.App.AppCode;
using ProjectElement = SCDesigner.App.TCForms.ProjectStructure.Element;

#endregion

namespace SCDesigner.App.TCForms
{
    /// <summary>
    /// Main application window
    /// </summary>
    public partial class Main2005 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Execute command: ALL templates export
        /// </summary>
        private void toolbarBtnExportTemplates_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            // Nothing happens when the project has no templates, so the decision dialog and save
            // dialog are never shown for an empty list.
            if (Program.CurrentProject.Properties.Templates.Count > 0)
            {
                List<ControlTemplate> templates = null;

                // With a template selected in the selector, the user chooses between exporting all
                // templates (Yes) or only that one (No). With no selection, all templates are
                // exported without asking.
                if (templateSelector.SelectedTemplate != null)
                {
                    using (DecisionDialog dlgDecExpOneFile = new DecisionDialog(RM.GetString("TEMPLATE_EXPORT_TITLE"), RM.GetString("TEMPLATE_EXPORT_QUESTION"), RM.GetString("TEMPLATE_EXPORT_YES"), RM.GetString("TEMPLATE_EXPORT_NO"), true))
                    {
                        DialogResult yesNo = dlgDecExpOneFile.ShowDialog(this);

                        if (yesNo == DialogResult.Yes)
                        {
                            templates = Program.CurrentProject.Properties.Templates;
                        }
                        else if (yesNo == DialogResult.No)
                        {
                            // manchhmal ist der SelectedTemplate noch das "alte" Template
                            ControlTemplate ct = Program.CurrentProject.Properties.GetObjectTemplateByName(templateSelector.SelectedTemplate.Text, templateSelector.SelectedTemplate.Type);
                            // The template is looked up again in the project by its name and type,
                            // so the exported object is the project's current instance rather than
                            // whatever object the selector still holds.
                            templates = new List<ControlTemplate>() { ct };
                        }
                    }
                }
                else
                {
                    templates = Program.CurrentProject.Properties.Templates;
                }

                // The save dialog reopens in the folder used for the last export, and its file
                // name is cleared so an earlier name is not offered again.
                saveFileDialogTemplates.InitialDirectory = lastUsedPathTemplates;
                saveFileDialogTemplates.Title = RM.GetString("TITLE_TEMPLATE_SAVE");
                saveFileDialogTemplates.FileName = "";

                if (saveFileDialogTemplates.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // The remembered folder is updated before saving, so it is kept even when
                        // SaveTemplates throws and the error box is shown.
                        lastUsedPathTemplates = Directory.GetParent(saveFileDialogTemplates.FileName).FullName;

                        Program.CurrentProject.SaveTemplates(templates, saveFileDialogTemplates.FileName);
                    }
                    catch (Exception eExport)
                    {
                        // Export errors are reported to the user with the exception message
                        // appended and are not rethrown.
                        MessageBox.Show(RM.GetString("TEMPLATE_ERROR_SAVE") + "\r\n" + eExport.Message,
                        Application.ProductName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    }
                }
            }
        }

        #region Filter
        /// <summary>
        /// Each filter button flips its own Checked state and copies the new value to the matching
        /// Show* property of the template selector. The button's check mark and the selector's
        /// filter therefore always change together. For example, a second click on the chart button
        /// hides charts again.
        /// </summary>
        private void btnFilterChart_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            btnFilterChart.Checked = !btnFilterChart.Checked;
            templateSelector.ShowCharts = btnFilterChart.Checked;
        }

        private void btnFilterMedia_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            btnFilterMedia.Checked = !btnFilterMedia.Checked;
            templateSelector.ShowMedias = btnFilterMedia.Checked;
        }

        private void btnFilterStatusbar_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            btnFilterStatusbar.Checked = !btnFilterStatusbar.Checked;
            templateSelector.ShowStatusbars = btnFilterStatusbar.Checked;
        }

        private void btnFilterIndicator_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            btnFilterIndicator.Checked = !btnFilterIndicator.Checked;
            templateSelector.ShowIndicators = btnFilterIndicator.Checked;
        }

        private void btnFilterLabel_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            btnFilterLabel.Checked = !btnFilterLabel.Checked;
            templateSelector.ShowLabels = btnFilterLabel.Checked;
        }

        private void btnFilterKeyboard_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            btnFilterKeyboard.Checked = !btnFilterKeyboard.Checked;
            templateSelector.ShowKeyboards = btnFilterKeyboard.Checked;
        }

        private void btnFilterTextfield_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            btnFilterTextfield.Checked = !btnFilterTextfield.Checked;
            templateSelector.ShowTextfields = btnFilterTextfield.Checked;
        }

        private void btnFilterFader_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            btnFilterFader.Checked = !btnFilterFader.Checked;
            templateSelector.ShowFaders = btnFilterFader.Checked;
        }

        private void btnFilterButton_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            btnFilterButton.Checked = !btnFilterButton.Checked;
            templateSelector.ShowButtons = btnFilterButton.Checked;
        }
        #endregion // Filter

        #region Undo/redo
        private void undoEntry_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only changes to Highlighted are handled. This makes hovering over one undo entry
            // also highlight every entry before it.
            if (e.PropertyName == "Highlighted")
            {
                // pos is the index of the hovered entry. For example, hovering the third entry
                // gives pos 2, so entries 0 to 2 are highlighted and the summary reads "3
                // Befehl(e) rückgängig".
                int pos = undoBtn.PopupMenuButtons.IndexOf(sender);

                // All handlers are removed first, because setting Highlighted below raises
                // PropertyChanged again. Without this, each change would re-enter this handler and
                // recompute pos from another entry.
                for (int i = 0; i < undoBtn.PopupMenuButtons.Count; i++)
                {
                    undoBtn.PopupMenuButtons[i].PropertyChanged -= new PropertyChangedEventHandler(undoEntry_PropertyChanged);
                }

                for (int i = 0; i <= pos; i++)
                {
                    undoBtn.PopupMenuButtons[i].Highlighted = true;
                }

                // The loop stops at Count - 1 because the last popup button is the summary line,
                // whose Text is rewritten below instead of being highlighted.
                for (int i = pos + 1; i < undoBtn.PopupMenuButtons.Count - 1; i++)
                {
                    undoBtn.PopupMenuButtons[i].Highlighted = false;
                }

                ((CommandButton)undoBtn.PopupMenuButtons[undoBtn.PopupMenuButtons.Count - 1]).Text = (pos + 1).ToString() + " Befehl(e) rückgängig";

                for (int i = 0; i < undoBtn.PopupMenuButtons.Count; i++)
                {
                    // The handlers are attached again once every Highlighted value has been set,
                    // so the next hover is tracked as usual.
                    undoBtn.PopupMenuButtons[i].PropertyChanged += new PropertyChangedEventHandler(undoEntry_PropertyChanged);
                }
            }
        }

        private void undoEntry_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            // Clicking an entry undoes that many steps in a row. For example, clicking the entry
            // at index 2 calls ExecuteCurrentUndoStep three times.
            int pos = undoBtn.PopupMenuButtons.IndexOf(sender);

            for (int i = 0; i <= pos; i++)
            {
                Program.UndoBuffer.ExecuteCurrentUndoStep();
            }
        }

        /// <summary>
        /// Same range highlighting as the undo list, applied to the redo dropdown: entries 0 to pos
        /// are highlighted and the last button shows the count.
        /// </summary>
        private void redoEntry_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Highlighted")
            {
                int pos = redoBtn.PopupMenuButtons.IndexOf(sender);

                for (int i = 0; i < redoBtn.PopupMenuButtons.Count; i++)
                {
                    // Handlers are detached during the update so that setting Highlighted does not
                    // re-enter this method.
                    redoBtn.PopupMenuButtons[i].PropertyChanged -= new PropertyChangedEventHandler(redoEntry_PropertyChanged);
                }

                for (int i = 0; i <= pos; i++)
                {
                    redoBtn.PopupMenuButtons[i].Highlighted = true;
                }

                for (int i = pos + 1; i < redoBtn.PopupMenuButtons.Count - 1; i++)
                {
                    redoBtn.PopupMenuButtons[i].Highlighted = false;
                }

                ((CommandButton)redoBtn.PopupMenuButtons[redoBtn.PopupMenuButtons.Count - 1]).Text = (pos + 1).ToString() + " Befehl(e) wiederherstellen";

                for (int i = 0; i < redoBtn.PopupMenuButtons.Count; i++)
                {
                    redoBtn.PopupMenuButtons[i].PropertyChanged += new PropertyChangedEventHandler(redoEntry_PropertyChanged);
                }
            }
        }

        private void redoEntry_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            // Clicking the entry at index pos redoes pos + 1 steps, one ExecuteCurrentRedoStep
            // call each.
            int pos = redoBtn.PopupMenuButtons.IndexOf(sender);

            for (int i = 0; i <= pos; i++)
            {
                Program.UndoBuffer.ExecuteCurrentRedoStep();
            }
        }
        #endregion // Undo/redo

        #region Device context menu
        private void RemoveDevice_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            // Device context-menu items forward to the shared remove and edit helpers, so these
            // behave the same as the other routes into those helpers.
            RemoveDevice();       
        }

        private void DeviceProperties_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            EditDevice();
        }
        #endregion

        #region Command context menu
        private void AddCommand_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            // A command is added only when exactly one object is selected on the active page. With
            // zero or several selected objects, the menu item does nothing.
            if (Program.CurrentProject.ActivePage.SelectedObjects.Count == 1)
            {
                SCDesigner.App.SCControls.SCObject selectedElement = Program.CurrentProject.ActivePage.SelectedObjects[0];
                // The device is taken from Devices at the index of the selected tree node. This
                // requires the node order in treeViewElements to match the order of
                // Program.CurrentProject.Devices.
                IxvaraDevice device = Program.CurrentProject.Devices[treeViewElements.SelectedNode.Index];
                // The dialog is given the object's type and triggers along with the device, so the
                // command it builds fits the selected object.
                using (TCForms.TCCommandDialog TCCommandDialog = new TCCommandDialog(selectedElement.ObjectType, selectedElement.Triggers, device))
                {
                    if (TCCommandDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        selectedElement.AddCommand(TCCommandDialog.Command, true);
                        // The new command is appended at the end, so its index is Commands.Count -
                        // 1. That index is passed on when the list is rebuilt.
                        UpdateCommandsList(new List<int>() { selectedElement.Commands.Count - 1 });
                    }
                }
            }
        }

        /// <summary>
        /// Each remaining context-menu item forwards straight to one Remove* or Edit* helper, and
        /// that helper does the actual work.
        /// </summary>
        private void RemoveVariables_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            RemoveVariable();
        }

        private void VariableProperties_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            EditVariable();
        }

        private void TimerRemove_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            RemoveTimer();
        }

        private void TimerProperties_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            EditTimer();
        }

        private void MacroRemove_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            RemoveMacro();
        }

        private void MacroProperties_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            EditMacro();
        }

        private void OnLoadRemove_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            RemoveOnLoadCommand();
        }

        private void OnLoadProperties_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            EditOnLoadCommand();
        }

        private void ScheduledRemove_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            RemoveScheduledCommand();
        }

        private void ScheduledProperties_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            EditScheduledCommand();
        }

        private void HardwareRemove_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            RemoveHardwareCommand();
        }

        private void HardwareProperties_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            EditHardwareCommand();
        }

        private void AudioRemove_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            RemoveAudioFile();
        }

        private void AudioProperties_OnExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            EditAudioFile();
        }
        #endregion // Commands context menu

        #region Menu codes

        /// <summary>
        /// Execute command: Switch Project View to iPhone View
        /// </summary>
        private void toolbarBtnSwitchToIPhoneView_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            // The Apple-device flag is set first so that it is already true when OpenIPhoneView
            // runs.
            Program.CurrentProject.IsAppleDevice = true;
            OpenIPhoneView();
        }

        /// <summary>
        /// Project Elements window is made invisible or visible - Adjusts the "Show Project Elements" menu button
        /// </summary>
        private void paneProjectElements_VisibleChanged(object sender, EventArgs e)
        {
            // The menu check mirrors the pane's real visibility. It therefore stays correct
            // however the pane was shown or hidden.
            menuBtnShowElementsWindow.Checked = paneProjectElements.Visible;
        }

        /// <summary>
        /// Designs window is made invisible or visible - Adjusts the "Showes Designs" menu button
        /// </summary>
        private void paneDesigns_VisibleChanged(object sender, System.EventArgs e)
        {
            menuBtnShowTemplatesWindow.Checked = paneDesigns.Visible;
        }

        /// <summary>
        /// Pages window is made invisible or visible - Adjusts the "Showes Pages" menu button
        /// </summary>
        private void panePages_VisibleChanged(object sender, EventArgs e)
        {
            menuBtnShowPagesWindow.Checked = panePages.Visible;
        }

        /// <summary>
        /// Properties window is made invisible or visible - Adjusts the "Showes Properties" menu button
        /// </summary>
        private void paneProperties_VisibleChanged(object sender, EventArgs e)
        {
            menuBtnShowPropertiesWindow.Checked = paneProperties.Visible;
        }

        /// <summary>
        /// Object Design window is made invisible or visible - Adjusts the "Showes Design" menu button
        /// </summary>
        private void paneObjectDesign_VisibleChanged(object sender, EventArgs e)
        {
            menuBtnShowDesignWindow.Checked = paneObjectDesign.Visible;
        }

        /// <summary>
        /// Commands window is made invisible or visible - Adjusts the "Showes Commands" menu button
        /// </summary>
        private void paneCommands_VisibleChanged(object sender, EventArgs e)
        {
            menuBtnShowCommandsWindow.Checked = paneCommands.Visible;
        }
        
        /// <summary>
        /// Print IR Table
        /// </summary>
        void printDocumentRemoteIndices_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // One page of a multi-page printout is drawn per call. Progress is kept in doc.Offset
            // and doc.PageNumber between calls.
            Font printFontDocTitle = new Font("Trebuchet MS", 22, FontStyle.Bold);
            Font printFontDocSubTitle = new Font("Trebuchet MS", 16, FontStyle.Regular);
            Helper.MyPrintDocument doc = (Helper.MyPrintDocument)sender;

            // PageNumber is incremented before drawing, so the first page prints as "# 1".
            doc.PageNumber++;

            SolidBrush brush = new SolidBrush(Color.Black);
            Pen pen = new Pen(Color.Gray, 1);

            float x, y;

            x = e.MarginBounds.Left;
            y = e.MarginBounds.Top;
            e.Graphics.DrawString(RM.GetString("REMOTE_INDICES") + ", # " + doc.PageNumber, printFontDocTitle, brush, x, y);

            // The title takes 35 units and the subtitle 45 units. For example, with
            // MarginBounds.Top at 100, the subtitle is drawn at y 135 and the first entry at y
            // 180.
            y += 35;

            e.Graphics.DrawString(RM.GetString("PROJECT") + ": " + Program.CurrentProject.Name, printFontDocSubTitle, brush, x, y);


            y += 45;

            // Each entry moves y down by 40 units. Offset is advanced as the entry is drawn, so
            // the next page starts at the first entry not yet printed.
            while (doc.Offset < doc.Text.Count)
            {
                Helper.StringAndFont printString = doc.Text[doc.Offset];
                e.Graphics.DrawString(printString.Text, printString.Font, brush, x, y);

                doc.Offset++;
                y += 40;

                // When y reaches the bottom margin, printing continues in a new column 280 units
                // to the right with y reset. If that column would start past the right margin, the
                // page ends.
                if (y >= e.MarginBounds.Bottom)
                {
                    x += 280;
                    y = e.MarginBounds.Left + 80;

                    if (x > e.MarginBounds.Right)
                        break;

                    // A gray separator line is drawn 30 units left of each new column, from the
                    // column's start down to the bottom margin.
                    e.Graphics.DrawLine(pen, new Point((int)x - 30, (int)y), new Point((int)x - 30, e.MarginBounds.Bottom));
                }
            }

            if (doc.Offset < doc.Text.Count)
            {
                // Setting HasMorePages makes the print system raise PrintPage again, and the next
                // call carries on from the stored Offset.
                e.HasMorePages = true;
            }
            else
            {
                // After the last entry, both counters are reset to zero so the same document can
                // be printed again from the start.
                doc.Offset = doc.PageNumber = 0;
            }
        }

        /// <summary>
        /// Print network configuration
        /// </summary>
        void printDocumentNetworkConfig_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Same paging scheme as the remote-indices printout, except that entries may span
            // several lines and are spaced 30 units apart.
            Font printFontDocTitle = new Font("Trebuchet MS", 22, FontStyle.Bold);
            Font printFontDocSubTitle = new Font("Trebuchet MS", 16, FontStyle.Regular);
            Helper.MyPrintDocument doc = (Helper.MyPrintDocument)sender;

            doc.PageNumber++;

            SolidBrush brush = new SolidBrush(Color.Black);
            Pen pen = new Pen(Color.Gray, 1);

            float x, y;

            x = e.MarginBounds.Left;
            y = e.MarginBounds.Top;
            e.Graphics.DrawString(RM.GetString("NETWORK_CONFIGURATION") + ", # " + doc.PageNumber, printFontDocTitle, brush, x, y);

            y += 35;

            e.Graphics.DrawString(RM.GetString("PROJECT") + ": " + Program.CurrentProject.Name, printFontDocSubTitle, brush, x, y);


            y += 45;

            while (doc.Offset < doc.Text.Count)
            {
                Helper.StringAndFont printString = doc.Text[doc.Offset];
                e.Graphics.DrawString(printString.Text, printString.Font, brush, x, y);

                // Multi-line entries get 10 extra units per line. For example, a text with 3 lines
                // advances y by 3 × 10 + 30 = 60, while a single-line text advances it by 30.
                if (printString.Text.Split(new char[] { '\n' }).Length > 1)
                {
                    y = y + printString.Text.Split(new char[] { '\n' }).Length * 10;
                }

                doc.Offset++;
                y += 30;

                if (y >= e.MarginBounds.Bottom)
                {
                    // A column break works as in the other printout: move 280 units right and
                    // reset y, and end the page when the right margin is passed.
                    x += 280;
                    y = e.MarginBounds.Left + 80;

                    if (x > e.MarginBounds.Right)
                        break;

                    e.Graphics.DrawLine(pen, new Point((int)x - 30, (int)y), new Point((int)x - 30, e.MarginBounds.Bottom));
                }
            }

            if (doc.Offset < doc.Text.Count)
            {
                e.HasMorePages = true;
            }
            else
            {
                // Resetting Offset and PageNumber lets the document be printed again from page 1.
                doc.Offset = doc.PageNumber = 0;
            }
        }
        #endregion

        /// <summary>
        /// Updates the network server control buttons
        /// </summary>
        public void UpdateNetworkServerControlButtons(bool send, bool start, bool stop)
        {
            MethodInvoker invoke = null;

            // Calls from other threads, such as the polling thread, are re-posted to the UI
            // thread. BeginInvoke queues the call without blocking the caller.
            if (InvokeRequired)
            {
                if (invoke == null)
                {
                    invoke = delegate
                    {
                        UpdateNetworkServerControlButtons(send, start, stop);
                    };
                }
                // The queued delegate calls this method again on the UI thread. There
                // InvokeRequired is false, so the else branch sets the buttons.
                BeginInvoke(invoke);
            }
            else
            {
                // The three flags map directly to the send, start and stop toolbar buttons.
                toolbarBtnSendToDevice.Enabled = send;
                toolbarBtnStartOnDevice.Enabled = start;
                toolbarBtnStopOnDevice.Enabled = stop;
            }
        }

        /// <summary>
        /// Changes the current development target and updates the GUI
        /// </summary>
        public void ActiveIxvaraEntityChanged()
        {
            MethodInvoker invoke = null;

            // Like UpdateNetworkServerControlButtons, a call from a worker thread is queued to the
            // UI thread and handled there.
            if (InvokeRequired)
            {
                if (invoke == null)
                {
                    invoke = delegate
                    {
                        ActiveIxvaraEntityChanged();
                    };
                }
                BeginInvoke(invoke);
            }
            else
            {
                try
                {
                    // All three device buttons are disabled first. Each branch below then enables
                    // only those that apply, and any path that enables none leaves them all off.
                    toolbarBtnSendToDevice.Enabled = toolbarBtnStartOnDevice.Enabled = toolbarBtnStopOnDevice.Enabled = false;

                    // With no active device, the label is cleared, an open device dialog is closed
                    // (or otherwise an open iPhone dialog), and the polling thread is stopped. Any
                    // exception during this cleanup is swallowed before returning.
                    if (Program.ActiveIxvaraEntity == null)
                    {
                        toolbarLabelConnectedDevice.Text = " ";

                        try
                        {
                            if (Program.DeviceDialog != null)
                            {
                                Program.DeviceDialog.Close();
                            }
                            else if (Program.IPhoneDialog != null)
                            {
                                Program.IPhoneDialog.Close();
                            }

                            if (checkActiveIxvaraEntityThread != null && checkActiveIxvaraEntityThread.IsAlive)
                            {
                                checkActiveIxvaraEntityThread.Abort();
                            }
                        }
                        catch
                        {
                        }
                        return;
                    }

                    // A new polling thread is started for the new device. It keeps refreshing the
                    // buttons while the device's handler reports Alive.
                    checkActiveIxvaraEntityThread = new Thread(CheckActiveIxvaraEntity);
                    checkActiveIxvaraEntityThread.Start();

                    toolbarLabelConnectedDevice.Text = RM.GetString("CONNECTED") + ": " + Program.ActiveIxvaraEntity.Name;

                    // For the listed device types, an Apple-device project can only be sent, so
                    // Send is enabled and Start and Stop stay off.
                    if (((Program.ActiveIxvaraEntity.Type == MulticastDeviceType.AV600) || ( 
                        Program.ActiveIxvaraEntity.Type == MulticastDeviceType.NVG300) || (
                        Program.ActiveIxvaraEntity.Type == MulticastDeviceType.OneWireLAN) || (
                        Program.ActiveIxvaraEntity.Type == MulticastDeviceType.AC3000_60) || (
                        Program.ActiveIxvaraEntity.Type == MulticastDeviceType.WC3000_60) || (
                        Program.ActiveIxvaraEntity.Type == MulticastDeviceType.MC3000_60)
                        ) && Program.CurrentProject != null && Program.CurrentProject.IsAppleDevice) // iPhone
                    {
                        toolbarBtnStopOnDevice.Enabled = toolbarBtnStartOnDevice.Enabled = false;
                        toolbarBtnSendToDevice.Enabled = true;
                    }
                    else
                    {
                        // An Apple-device project on any other device type leaves all three
                        // buttons disabled, because this branch applies only to non-Apple
                        // projects.
                        if (Program.CurrentProject.IsAppleDevice == false)
                        {
                            // A running device offers only Stop. Otherwise Send is offered, and
                            // Start is offered only if the device reports at least one available
                            // project.
                            if (Program.ActiveIxvaraEntity.Status == ConnectionStatus.Running)
                            {
                                toolbarBtnStopOnDevice.Enabled = true;
                            }
                            else
                            {
                                toolbarBtnSendToDevice.Enabled = true;
                                if (Program.ActiveIxvaraEntity.AvailableProjects.Count > 0)
                                {
                                    toolbarBtnStartOnDevice.Enabled = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are written to the log with their stack trace and are not shown to
                    // the user.
                    Program.WriteLog("Error in ActiveIxvaraEntityChanged(): " + ex.Message + "\r\n" + ex.StackTrace);
                }
            }
        }

        private void CheckActiveIxvaraEntity()
        {
            // The loop runs on the background thread started in ActiveIxvaraEntityChanged. It ends
            // once the active device becomes null or its handler stops being alive.
            while (Program.ActiveIxvaraEntity != null && Program.ActiveIxvaraEntity.Handler.Alive == true)
            {
                // The status decides the (send, start, stop) flags: Idle gives (true, true,
                // false), Running gives (false, false, true), and Loading or any other status
                // disables all three. An open device dialog gets the same flags as the main
                // window.
                switch (Program.ActiveIxvaraEntity.Status)
                {
                    case ConnectionStatus.Idle:
                        if (Program.DeviceDialog != null)
                        {
                            Program.DeviceDialog.SetControlButtons(true, true, false);
                        }
                        Program.MainApplication.UpdateNetworkServerControlButtons(true, true, false);
                        break;
                    case ConnectionStatus.Running:
                        if (Program.DeviceDialog != null)
                        {
                            Program.DeviceDialog.SetControlButtons(false, false, true);
                        }
                        Program.MainApplication.UpdateNetworkServerControlButtons(false, false, true);
                        break;
                    case ConnectionStatus.Loading:
                    default:
                        if (Program.DeviceDialog != null)
                        {
                            Program.DeviceDialog.SetControlButtons(false, false, false);
                        }
                        Program.MainApplication.UpdateNetworkServerControlButtons(false, false, false);
                        break;
                }
                // The status is checked again every 3 seconds, so the buttons can lag a status
                // change by up to that long.
                Thread.Sleep(3000);
            }
        }

        #region Preview
        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // The index is changed by one with no bounds check in this handler.
            Program.CurrentProject.ActivePageIndex--;
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            Program.CurrentProject.ActivePageIndex++;
        }
        #endregion

        private void OnLoadForm(object sender, EventArgs e)
        {
            dockManager1.AdjustDockingLayout();
        }

        #region Commands management

        private void toolbarButtonCutCommands_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            // Copy runs before remove, so the commands are on the clipboard before they are
            // deleted from the focused item.
            CopyCommands();
            RemoveCommands();
        }

        private void toolbarButtonCopyCommands_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            CopyCommands();
        }

        private void toolbarButtonPasteCommands_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            PasteCommands();
        }

        private void CopyCommands()
        {
            // Nothing is copied when no row is selected, but the menus are still refreshed below.
            if (listViewCommands.SelectedIndices.Count > 0)
            {
                List<IxvaraCommand> commands = new List<IxvaraCommand>();

                // List-view row indices are used directly as indices into the focused item's
                // Commands. The list must therefore show the commands in the same order.
                foreach (int index in listViewCommands.SelectedIndices)
                {
                    IxvaraCommand command = null;
                    if (Program.CurrentProject.FocusedItem is SCDesigner.App.SCControls.SCObject)
                    {
                        command = ((SCDesigner.App.SCControls.SCObject)Program.CurrentProject.FocusedItem).Commands[index];
                    }
                    else if (Program.CurrentProject.FocusedItem is ProjectElement)
                    {
                        command = ((ProjectElement)Program.CurrentProject.FocusedItem).Commands[index];
                    }

                    // The command is added even when the focused item is neither an SCObject nor a
                    // ProjectElement, in which case a null entry is added to the list.
                    commands.Add(command);
                }
                // The second argument keeps the data on the clipboard after the application exits.
                Clipboard.SetDataObject(new DataObject(commands), true);
            }
            UpdateMenues();
        }

        private void RemoveCommands()
        {
            if (listViewCommands.SelectedItems.Count > 0)
            {
                // Rows are removed from the highest selected index down. Removing an earlier
                // command first would shift the later ones. For example, with rows 1 and 3
                // selected, index 3 is removed before index 1, so both indices still point to the
                // intended commands.
                for (int i = listViewCommands.SelectedItems.Count - 1; i >= 0; i--)
                {
                    int index = listViewCommands.SelectedItems[i].Index;

                    if (Program.CurrentProject.FocusedItem is SCDesigner.App.SCControls.SCObject)
                    {
                        ((SCDesigner.App.SCControls.SCObject)Program.CurrentProject.FocusedItem).Commands.RemoveAt(index);
                    }
                    else if (Program.CurrentProject.FocusedItem is ProjectElement)
                    {
                        ((ProjectElement)Program.CurrentProject.FocusedItem).Commands.RemoveAt(index);
                    }
                }
                // The list view is rebuilt only after all removals. Until then, each
                // SelectedItems[i].Index still refers to the original positions.
                UpdateCommandsList(null);
                UpdateMenues();
            }
        }
        #endregion
    }
}
