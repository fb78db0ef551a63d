/*
 * Menu, toolbar and status-bar handlers for the designer's main form, all working on the shared
 * Program.CurrentProject, Program.Settings and Program.UndoBuffer. The recent-projects list is
 * rebuilt into numbered popup buttons whose caption text is later parsed back to a path when one
 * is clicked. The commands list view is rebuilt from the focused item's commands, with parameter
 * values turned into readable names, and the selection survives the rebuild when the row count is
 * unchanged. Zoom comes from the track bar, from a reset to 100 or from fitting the page
 * resolution into the drawing panel on the grid. Other handlers create, open, save and export
 * projects, run clipboard, undo and z-order steps, and add or remove tree elements. Each add-menu
 * handler remembers its button in lastSelectedAddBtn so the toolbar add button can repeat it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Devices;
using SharedLibrary.Components;

using SCDesigner.App.AppCode;
using SCDesigner.App.SCControls;
using NorlaNia.App.TCForms;

using BCGSoft.Controls.Shared;
using BCGSoft.ControlBars;
using ProjectElement = SCDesigner.App.TCForms.ProjectStructure.Element;

namespace SCDesigner.App.TCForms
{
    public partial class Main2005 : Form
    {
        /// <summary>
        /// Walks the MRU list from its last entry back to its first, so the last stored path is
        /// shown first, and numbers the buttons from 1. Example: five entries and MaxMRUEntries 3
        /// give buttons "1: " + MRU[4], "2: " + MRU[3], "3: " + MRU[2].
        /// </summary>
        private void UpdateMRUMenuentry()
        {
            //remove the old menu entries
            menuBtnLastProjects.PopupMenuButtons.Clear();

            //up to MaxMRUEntries
            int count = 1;

            //add the new ones
            for (int i = Program.Settings.MRU.Count - 1; i >= 0; i--)
            {
                // Returns from the whole method once the limit is passed, so a MaxMRUEntries of 0
                // leaves the popup empty.
                if (count>Program.Settings.MaxMRUEntries)
                    return;

                ToolbarMenuButton btn = new ToolbarMenuButton();
                // The "n: path" caption format is relied on by dynamicMenuBtn_ExecuteCommand,
                // which cuts the path back out after the first colon and space.
                btn.Text = count + ": " + Program.Settings.MRU[i];
                btn.CmdBarManager = commandBarManager1;
                // The ID is built from the entry's list index, not from the displayed number, so
                // it stays unique per entry.
                btn.ID = 10000 + i;
                btn.Visible = true;
                btn.VisualState = BCGSoft.Controls.Shared.CommandButtonVisualState.IconAndText;
                btn.ExecuteCommand += new ExecuteCommandEventHandler(dynamicMenuBtn_ExecuteCommand);
                menuBtnLastProjects.PopupMenuButtons.Add(btn);
                count++;
            }
        }

        #region Commands
        #region Internal
        /// <summary>
        /// Refills listViewCommands with one row per command of the focused item: name, target,
        /// trigger and, when present, parameters. Pass null to keep the rows that are selected now;
        /// pass a list to select those row indices after the rebuild.
        /// </summary>
        internal void UpdateCommandsList(List<int> selectedIndices)
        {
            // Apple-device projects leave the list exactly as it is.
            if (Program.CurrentProject.IsAppleDevice)
            {
                return;
            }

            // Row count before the rebuild, compared at the end to decide whether old indices can
            // be reselected.
            int oldCount = listViewCommands.Items.Count;

            // The current selection must be read here, before the Clear below wipes the rows.
            if (selectedIndices == null)
            {
                selectedIndices = new List<int>();

                foreach (ListViewItem lItem in listViewCommands.Items)
                {
                    if (lItem.Selected)
                    {
                        selectedIndices.Add(lItem.Index);
                    }
                }
            }

            listViewCommands.Items.Clear();
            listViewCommands.SmallImageList = treeViewElements.ImageList;
            // Adding commands is enabled only when something is focused and no more than one
            // object is selected on the active page.
            panelCommands.Enabled = toolbarBtnAddCommand.Enabled = (Program.CurrentProject.FocusedItem!=null)&&(Program.CurrentProject.ActivePage.SelectedObjects.Count <= 1);

            //auch Programmlogik hinzufügen
            if (Program.CurrentProject.FocusedItem != null)
            {
                paneCommands.Enabled = true;

                object elem = Program.CurrentProject.FocusedItem;

                // A focused page produces no rows.
                if (elem is SCPage)
                {

                }
                else if (elem is SCObject)
                {
                    // With several objects selected the list stays empty, because one object's
                    // commands would not describe the whole selection.
                    if (Program.CurrentProject.ActivePage.SelectedObjects.Count == 1)
                    {
                        SCObject obj = (SCObject)elem;

                        foreach (IxvaraCommand com in obj.Commands)
                        {
                            ListViewItem item = new ListViewItem(com.DisplayName);

                            int connectionIndex = com.ConnectionIndex;

                            // ConnectionIndex is used directly as the child index under the first
                            // root node of treeViewElements; that node's icon and text label the
                            // command's target column.
                            TreeNode tagetNode = treeViewElements.Nodes[0].Nodes[connectionIndex];

                            item.ImageIndex = tagetNode.ImageIndex;

                            // Sub-item order is fixed: 0 command name, 1 target text, 2 trigger, 3
                            // parameters, and the tooltip and later code read them by these
                            // indices.
                            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, tagetNode.Text));
                            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, com.Trigger.ToString()));

                            //damit man was im Popup sieht
                            item.ToolTipText = item.Text + " (" + item.SubItems[1].Text + ") " + item.SubItems[2].Text;

                            // The parameter column and its tooltip part are added only when the
                            // command has a parameter list.
                            if (com.Parameters != null)
                            {
                                string paramValues = "";
                                for (int p = 0; p < com.Parameters.Count; p++)
                                {
                                    string newParamDisplayValue = com.Parameters[p].DisplayValue.ToString();
                                    // Boolean values are shown as localized text: a display value
                                    // of "true" or "True" gives the TRUE string, and anything else
                                    // gives FALSE.
                                    if (com.Parameters[p].Value.GetType().Equals(typeof(bool)))
                                    {
                                        if (newParamDisplayValue == "true" || newParamDisplayValue == "True")
                                            newParamDisplayValue = RM.GetString("TRUE");
                                        else
                                            newParamDisplayValue = RM.GetString("FALSE");
                                    }
                                    // For parameters that point at a control, macro or timer, the
                                    // stored value is an int ID or index that is swapped for the
                                    // target's name.
                                    switch (com.Parameters[p].ControlType)
                                    {
                                        case ControlType.Progress:
                                        case ControlType.Image:
                                        case ControlType.ColorPicker:
                                        case ControlType.Text:
                                        case ControlType.Label:
                                        case ControlType.Button:
                                        case ControlType.ListViewRow:
                                        case ControlType.MediaPlayer:
                                        case ControlType.RSSOverview:
                                        case ControlType.Animation:
                                            // If the cast or the lookup throws, or nothing is
                                            // found, the parameter keeps its plain display value.
                                            try
                                            {
                                                int controlID = (int)com.Parameters[p].Value;
                                                ControlProperties prop = Program.CurrentProject.Properties.FindControl(controlID);
                                                if (prop != null)
                                                {
                                                    newParamDisplayValue = prop.Name;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            break;
                                        // Macro parameters index MacroFunctions directly by the
                                        // stored int.
                                        case ControlType.Macro:
                                            try
                                            {
                                                int macroID = (int)com.Parameters[p].Value;
                                                MacroFunction macroFunction = Program.CurrentProject.Properties.MacroFunctions[macroID];
                                                if (macroFunction != null)
                                                {
                                                    newParamDisplayValue = macroFunction.Name;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            break;
                                        // Timer parameters index Timers directly by the stored
                                        // int.
                                        case ControlType.Timer:
                                            try
                                            {
                                                int timerID = (int)com.Parameters[p].Value;
                                                IxvaraTimer timer = Program.CurrentProject.Properties.Timers[timerID];
                                                if (timer != null)
                                                {
                                                    newParamDisplayValue = timer.Name;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    // Values are joined with ", " and nothing trails the last one.
                                    // Example: a label ID naming "Label1", a true flag and 50 give
                                    // "Label1, " + TRUE text + ", 50".
                                    paramValues = paramValues + newParamDisplayValue;
                                    if (p < com.Parameters.Count - 1)
                                    {
                                        paramValues = paramValues + ", ";
                                    }
                                }

                                item.SubItems.Add(new ListViewItem.ListViewSubItem(item, paramValues));
                                item.ToolTipText = item.ToolTipText + " - " + item.SubItems[3].Text;
                            }
                            // The row's checkbox mirrors whether the command is enabled.
                            item.Checked = com.Enabled;
                            listViewCommands.Items.Add(item);
                        }
                    }

                }

                // A separate if rather than else: project elements list all their commands
                // regardless of the page selection. The row formatting repeats the object branch
                // above, so a change to one branch usually needs the same change in the other.
                if (elem is ProjectElement)
                {
                    foreach (IxvaraCommand com in ((ProjectElement)elem).Commands)
                    {
                        ListViewItem item = new ListViewItem(com.DisplayName);

                        int connectionIndex = com.ConnectionIndex;

                        TreeNode tagetNode = treeViewElements.Nodes[0].Nodes[connectionIndex];

                        item.ImageIndex = tagetNode.ImageIndex;

                        item.SubItems.Add(new ListViewItem.ListViewSubItem(item, tagetNode.Text));
                        item.SubItems.Add(new ListViewItem.ListViewSubItem(item, com.Trigger.ToString()));

                        if (com.Parameters != null)
                        {
                            string paramValues = "";
                            for (int p = 0; p < com.Parameters.Count; p++)
                            {
                                string newParamDisplayValue = com.Parameters[p].DisplayValue.ToString();
                                if (com.Parameters[p].Value.GetType().Equals(typeof(bool)))
                                {
                                    if (newParamDisplayValue == "true" || newParamDisplayValue == "True")
                                        newParamDisplayValue = RM.GetString("TRUE");
                                    else
                                        newParamDisplayValue = RM.GetString("FALSE");
                                }
                                switch (com.Parameters[p].ControlType)
                                {
                                    case ControlType.Progress:
                                    case ControlType.Image:
                                    case ControlType.ColorPicker:
                                    case ControlType.Text:
                                    case ControlType.Label:
                                    case ControlType.Button:
                                    case ControlType.ListViewRow:
                                    case ControlType.MediaPlayer:
                                    case ControlType.RSSOverview:
                                    case ControlType.Animation:
                                        try
                                        {
                                            int controlID = (int)com.Parameters[p].Value;
                                            ControlProperties prop = Program.CurrentProject.Properties.FindControl(controlID);
                                            if (prop != null)
                                            {
                                                newParamDisplayValue = prop.Name;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        break;
                                    case ControlType.Macro:
                                        try
                                        {
                                            int macroID = (int)com.Parameters[p].Value;
                                            MacroFunction macroFunction = Program.CurrentProject.Properties.MacroFunctions[macroID];
                                            if (macroFunction != null)
                                            {
                                                newParamDisplayValue = macroFunction.Name;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        break;
                                    case ControlType.Timer:
                                        try
                                        {
                                            int timerID = (int)com.Parameters[p].Value;
                                            IxvaraTimer timer = Program.CurrentProject.Properties.Timers[timerID];
                                            if (timer != null)
                                            {
                                                newParamDisplayValue = timer.Name;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        break;
                                    default:
                                        break;
                                }
                                paramValues = paramValues + newParamDisplayValue;
                                if (p < com.Parameters.Count - 1)
                                {
                                    paramValues = paramValues + ", ";
                                }
                            }
                            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, paramValues));
                            item.ToolTipText = item.ToolTipText + " - " + item.SubItems[3].Text;
                        }
                        item.Checked = com.Enabled;
                        listViewCommands.Items.Add(item);
                    }
                }

                // Old indices are reapplied only when the row count matches, because a changed
                // count means the indices may point at other commands. Indices outside the new
                // range are skipped.
                if (selectedIndices != null && listViewCommands.Items.Count == oldCount)
                {
                    foreach (int i in selectedIndices)
                    {
                        if (i >= 0 && i < listViewCommands.Items.Count)
                            listViewCommands.Items[i].Selected = true;
                    }
                }

                // Remove, up and down act on selected rows, so they are enabled only while at
                // least one row is selected.
                toolbarBtnRemoveCommand.Enabled = toolbarBtnUp.Enabled = toolbarBtnDown.Enabled = listViewCommands.SelectedItems.Count > 0;
            }
        }
        #endregion
        #endregion

        #region File Menu
        private void btnFitToSize_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            FitPageToCurrentSize();
        }

        /// <summary>
        /// Clicking the size pane resets the zoom to 100 percent.
        /// </summary>
        private void statusBarPaneSize_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject != null)
                Program.CurrentProject.ZoomValue = 100;
        }

        /// <summary>
        /// trackBarZoomChangedByProgram marks a value change made by code, so the project zoom is
        /// not written back; the flag is cleared on every call, so it blocks only one event.
        /// </summary>
        private void zoom_OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (!trackBarZoomChangedByProgram && Program.CurrentProject!=null)
                Program.CurrentProject.ZoomValue = ((ToolbarTrackBarButton)e.CommandObject).Value;
            trackBarZoomChangedByProgram = false;
        }

        /// <summary>
        /// Sets the splitter for the current control-bar mode, then picks the largest grid-aligned
        /// zoom at which the page resolution fits into the drawing panel.
        /// </summary>
        private void FitPageToCurrentSize()
        {
            // Layout is suspended while the splitter and zoom change and resumed at the end.
            this.SuspendLayout();

            // The extended splitter size is used when the full control bar is shown; otherwise the
            // splitter goes to the panel's minimum size.
            if (showFullControlBar)
            {
                splitContainer1.SplitterDistance = SPLITTER_EXTENDED_SIZE;
            }
            else
            {
                splitContainer1.SplitterDistance = splitContainer1.Panel1MinSize;
            }

            if (Program.CurrentProject != null)
            {
                //x=gridsize*100/zoom|zoom=gridsize*100/x
                //x=griszesize*zoom/100|zoom=x*100/gridsize
                int height = nonFlickeringPanel1.Height - 30;
                // 30 pixels of each panel side are kept as margin around the page.
                int width = nonFlickeringPanel1.Width - 30;

                // Zoom in percent is 100 * available / resolution, then floored to a multiple of
                // the grid size on that axis. Example: height 600, resolution height 768 and grid
                // height 10 give 78.125, which is rounded down to 70.
                double heightZoomValue = (double)(100 * height) / (double)Program.CurrentProject.Properties.Resolution.Height;
                double roundedHeightZoomValue = Math.Floor(heightZoomValue / Program.CurrentProject.GridSize.Height) * Program.CurrentProject.GridSize.Height;

                double widthZoomValue = (double)(100 * width) / (double)Program.CurrentProject.Properties.Resolution.Width;
                double roundedWidthZoomValue = Math.Floor(widthZoomValue / Program.CurrentProject.GridSize.Width) * Program.CurrentProject.GridSize.Width;

                // The smaller of the two axis zooms is used, so the page fits both ways.
                if (roundedHeightZoomValue < roundedWidthZoomValue)
                    Program.CurrentProject.ZoomValue = (int)roundedHeightZoomValue;
                else
                    Program.CurrentProject.ZoomValue = (int)roundedWidthZoomValue;
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Stops at once if the user declines to give up unsaved changes. After that,
        /// UpdateMainForm runs on every path, even when the dialog is cancelled.
        /// </summary>
        private void menuBtnNewProject_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (!AskIfProjectUnsafed())
            {
                return;
            }

            using (NewProjectDialog dlg = new NewProjectDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The plain new-project choice makes an empty project; the other choice runs
                    // the project wizard.
                    if (dlg.Action == StartupAction.NewProject)
                    {
                        CloseIPhoneView();
                        CreateNewProject();
                    }
                    else
                    {
                        TCProjectWizard wiz = new TCProjectWizard();
                        if (wiz.ShowDialog(this).Equals(DialogResult.OK))
                        {
                            if (Program.CurrentProject != null)
                            {
                                // The old project is disposed before it is replaced.
                                Program.CurrentProject.Dispose();
                            }
                            Program.CurrentProject = new DesignerProject();
                            // The main form is registered on the fresh project before the wizard's
                            // project is copied into it.
                            AddMainFormAsListener();   
                            DesignerProject.CopyProject(wiz.CreatedProject, Program.CurrentProject);

                            // Apple-device projects open the iPhone view; any other project closes
                            // it and fits the page to the window.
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
                            // wizard has been cancelled -> create an empty project
                            CloseIPhoneView();
                            CreateNewProject();
                        }
                    }
                }
            }      
            UpdateMainForm();
        }

        private void menuBtnOpenProject_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            OpenProject();
        }

        private void menuBtnSaveProject_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            SaveProject(false);
        }

        private void menuBtnSaveProjectAs_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            SaveProject(true);
        }

        private void menuBtnExportFiles_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // Exports to a subfolder named after the project inside the chosen folder. Any
                    // exception is shown to the user in a message box.
                    string path = folderBrowserDialog.SelectedPath+"\\"+Program.CurrentProject.Name;
                    Program.CurrentProject.ProjectSaveInFolder(path);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void menuBtnExportPagesAsImages_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Each page is rendered to a preview image and saved as "<page name>.jpg" in the
                // chosen folder. A failure shows an error and the loop moves on to the next page.
                foreach (PageProperties pp in Program.CurrentProject.Pages)
                {
                    try
                    {
                        string path = folderBrowserDialog.SelectedPath + "//" + pp.Name + ".jpg";
                        pp.GeneratePreviewImage(true,
                            Program.CurrentProject.Properties.NoImageOperation,
                            Program.CurrentProject.Properties.DefaultImage,
                            Program.CurrentProject.Properties.DefaultImageText).Save(path);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(RM.GetString("ERROR_SAVE_FILE"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Recovers the path from an MRU caption. Example: "2: C:\a.prj" has its first colon at 1,
        /// so the substring from 3 is "C:\a.prj"; a colon inside the path does not matter because
        /// the number's colon comes first.
        /// </summary>
        private void dynamicMenuBtn_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            string path = ((ToolbarMenuButton)sender).Text;
            int pos = path.IndexOf(':');
            path = path.Substring(pos + 2);
            OpenProject(path, true);
        }

        private void menuBtnClose_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            Close();
        }
        #endregion

        #region Edit Menu
        private void menuBtnUndo_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            Program.UndoBuffer.ExecuteCurrentUndoStep();
        }

        private void menuBtnRedo_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            Program.UndoBuffer.ExecuteCurrentRedoStep();
        }

        /// <summary>
        /// Cut, copy and paste do nothing for Apple-device projects.
        /// </summary>
        private void menuBtnCut_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject.IsAppleDevice)
            {
                return;
            }
            Program.CurrentProject.Cut();
        }

        private void menuBtnCopy_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject.IsAppleDevice)
            {
                return;
            }
            Program.CurrentProject.Copy();
        }

        private void menuBtnPaste_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject.IsAppleDevice)
            {
                return;
            }
            Program.CurrentProject.Paste();
        }

        private void menuBtnDelete_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject != null)
            {
                // Selected controls are deleted first. With nothing selected the active page is
                // deleted instead, but only while more than one page exists, so a project always
                // keeps one page.
                if (Program.CurrentProject.ActivePage != null && Program.CurrentProject.ActivePage.SelectedObjects.Count > 0)
                {
                    RemoveControls(Program.CurrentProject.ActivePage, Program.CurrentProject.ActivePage.SelectedObjects, true);
                }
                else if (Program.CurrentProject.ActivePage != null && Program.CurrentProject.Pages.Count > 1)
                {
                    RemovePage(Program.CurrentProject.ActivePageIndex, false);
                }
            }
        }

        private void menuBtnSelectAll_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject != null && Program.CurrentProject.ActivePage != null)
            {
                Program.CurrentProject.ActivePage.SelectAllObjects();
            }
        }

        private void menuBtnSnapToGrid_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // The grid colour picker is shown only while the grid is on.
            menuBtnSnapToGrid.Checked = !menuBtnSnapToGrid.Checked;
            menuBtnGridColor.Visible = menuBtnSnapToGrid.Checked;
            Program.CurrentProject.ShowGrid = menuBtnSnapToGrid.Checked;
            if (Program.CurrentProject != null && Program.CurrentProject.ActivePage != null)
            {
                // The page is invalidated so the grid is drawn or removed at once.
                Program.CurrentProject.ActivePage.Invalidate();
            }
        }

        private void menuBtnGridColor_CurrentColorChanged(object sender, CurrentColorChangedEventArgs e)
        {
            Program.CurrentProject.GridColor = menuBtnGridColor.CurrentColor;
        }
        #endregion

        #region Project Menu
        private void menuBtnRibbonDesign_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            MessageBox.Show("Not yet implemented");
        }

        private void menuBtnStandardDesign_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            MessageBox.Show("Not yet implemented");
        }

        private void menuBtnProjectProperties_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // The properties dialog is skipped for Apple-device projects; on OK all page
            // thumbnails are redrawn.
            if (!Program.CurrentProject.IsAppleDevice)
            {
                using (TCProjectPropertiesDialog dlg = new TCProjectPropertiesDialog())
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        pageSelector.UpdateAllPageImages();
                    }
                }
            }
        }

        private void menuBtnToForeground_OnExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject != null)
            {
                // vorher is the live selection list itself, and its count decides below whether an
                // undo step is recorded.
                List<SCObject> vorher = Program.CurrentProject.ActivePage.SelectedObjects;

                List<int> idList = new List<int>();

                // The control IDs in stored order are captured before anything moves; this old
                // order is what the undo step needs.
                foreach (ControlProperties cProps in Program.CurrentProject.Pages[Program.CurrentProject.ActivePageIndex].Controls)
                {
                    idList.Add(cProps.Id);
                }

                foreach (SCObject selected in Program.CurrentProject.ActivePage.SelectedObjects)
                {
                    selected.BringToFront();
                }

                // The page's stored control list is rebuilt from the live controls' order, so the
                // saved z-order matches the screen after BringToFront.
                Program.CurrentProject.Pages[Program.CurrentProject.ActivePageIndex].Controls.Clear();
                foreach (SCObject control in Program.CurrentProject.ActivePage.Controls)
                {
                    Program.CurrentProject.Pages[Program.CurrentProject.ActivePageIndex].Controls.Add(control.Properties);
                }

                if (vorher.Count > 0)
                {
                    // The undo data is the page index and the ID order from before the move.
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsBringToFront, new List<object>() { Program.CurrentProject.ActivePageIndex, idList }));
                }
            }
        }

        private void menuBtnToBackground_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            if (Program.CurrentProject != null)
            {
                List<SCObject> vorher = Program.CurrentProject.ActivePage.SelectedObjects;

                foreach (SCObject selected in Program.CurrentProject.ActivePage.SelectedObjects)
                {
                    selected.SendToBack();
                }

                if (vorher.Count > 0)
                {
                    // Sending to back records the selection list as its undo data, not an ID
                    // order.
                    Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.ObjectsSentToBack, new List<object>() { vorher }));
                }
            }
        }
        #endregion

        #region Add Menu
        #region Handler
        private void menuBtnAddDevice_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // Every add handler remembers its menu button and copies its icon to the toolbar add
            // button, so that button both shows and repeats the last add action.
            lastSelectedAddBtn = menuBtnAddDevice;

            toolbarBtnAddElement.HiColorImage = lastSelectedAddBtn.HiColorImage;

            AddDevice();
        }

        private void menuBtnAddVariable_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            lastSelectedAddBtn = menuBtnAddVariable;

            toolbarBtnAddElement.HiColorImage = lastSelectedAddBtn.HiColorImage;

            AddVariable();
        }

        private void menuBtnAddTimer_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            lastSelectedAddBtn = menuBtnAddTimer;

            toolbarBtnAddElement.HiColorImage = lastSelectedAddBtn.HiColorImage;

            AddTimer();
        }

        private void menuBtnAddMacro_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            lastSelectedAddBtn = menuBtnAddMacro;

            toolbarBtnAddElement.HiColorImage = lastSelectedAddBtn.HiColorImage;

            AddMacro();
        }

        private void menuBtnAddOnLoadCmd_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            lastSelectedAddBtn = menuBtnAddOnLoadCmd;

            toolbarBtnAddElement.HiColorImage = lastSelectedAddBtn.HiColorImage;
            AddOnLoadCommand();
        }

        private void menuBtnAddScheduledOp_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // The remembered button here is this one, so the toolbar add button then
            // repeats the scheduled command.
            lastSelectedAddBtn = menuBtnAddScheduledOp;

            toolbarBtnAddElement.HiColorImage = lastSelectedAddBtn.HiColorImage;

            AddScheduledCommand();
        }

        private void menuBtnAddHardwareCmd_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            lastSelectedAddBtn = menuBtnAddHardwareCmd;

            toolbarBtnAddElement.HiColorImage = lastSelectedAddBtn.HiColorImage;

            AddHardwareCommand();
        }

        private void menuBtnAddAudio_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            lastSelectedAddBtn = menuBtnAddAudio;

            toolbarBtnAddElement.HiColorImage = lastSelectedAddBtn.HiColorImage;

            AddAudioFile();
        }
        #endregion

        /// <summary>
        /// Re-fires the remembered add button's command with the same event args, which relies on
        /// lastSelectedAddBtn holding a button.
        /// </summary>
        private void toolbarBtnAddElement_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            lastSelectedAddBtn.Fire_ExecuteCommand(e);
        }

        private void toolbarBtnRemoveElement_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // Needs a selected node and a Yes to the confirmation before anything is removed.
            if (treeViewElements.SelectedNode != null && MessageBox.Show("Sind Sie sicher, dass Sie das Element löschen wollen?", "Element löschen?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                TreeNode tnNode = treeViewElements.SelectedNode;
                TreeNode tnOldParent = tnNode.Parent;
                TreeNode tnOldPrevNode = tnNode.PrevNode;

                // The parent group node decides which collection is changed, and the node's index
                // among its siblings is used as the collection index.
                if (tnOldParent == treeViewElements.Nodes["nodeDevices"])
                {
                    Program.CurrentProject.RemoveDeviceAt(tnNode.Index, true);
                }
                else if (tnOldParent == treeViewElements.Nodes["nodeVariables"])
                {
                    Program.CurrentProject.RemoveSystemVariableAt(tnNode.Index, true);
                }
                else if (tnOldParent == treeViewElements.Nodes["nodeMacros"])
                {
                    Program.CurrentProject.RemoveMacroFunctionAt(tnNode.Index, true);
                }
                else if (tnOldParent == treeViewElements.Nodes["nodeTimers"])
                {
                    Program.CurrentProject.RemoveTimerAt(tnNode.Index, true);
                }
                else if (tnOldParent == treeViewElements.Nodes["nodeOnLoadCommands"])
                {
                    Program.CurrentProject.RemoveOnLoadCommandAt(tnNode.Index, true);
                }
                else if (tnOldParent == treeViewElements.Nodes["nodeScheduledCommands"])
                {
                    Program.CurrentProject.RemoveScheduledCommandAt(tnNode.Index, true);
                }
                else if (tnOldParent == treeViewElements.Nodes["nodeHardwareButtons"])
                {
                    Program.CurrentProject.RemoveHardwareCommandAt(tnNode.Index, true);
                }
                else if (tnOldParent == treeViewElements.Nodes["nodeAudioFiles"])
                {
                    Program.CurrentProject.RemoveAudioFileAt(tnNode.Index, true);
                }

                if (tnOldParent != null)
                {
                    if (tnOldPrevNode != null)
                    {
                        // The previous sibling sits before the removed entry, so its index is
                        // unchanged and is used to select it again.
                        treeViewElements.SelectedNode = tnOldParent.Nodes[tnOldPrevNode.Index];

                        // The built-in entries for the device, the application and the logic
                        // cannot be removed, so the remove button is disabled when one of them
                        // becomes selected.
                        if (treeViewElements.SelectedNode.Text == RM.GetString("STRING_DEVICE_SELF") || treeViewElements.SelectedNode.Text == RM.GetString("STRING_APPLICATION_SELF") || treeViewElements.SelectedNode.Text == RM.GetString("STRING_LOGIC"))
                        {
                            toolbarBtnRemoveElement.Enabled = false;
                        }
                    }
                    else
                    {
                        // With no previous sibling nothing is selected to remove, so the button is
                        // disabled.
                        toolbarBtnRemoveElement.Enabled = false;
                    }
                }
            }
        }

        private void menuBtnOptions_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            using (TCProgramOptionsDialog dlg = new TCProgramOptionsDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // On OK the backup timer is updated so the changed options take effect.
                    UpdateBackupTimer();
                }
            }
        }
        #endregion

        #region Modules Menu
        private void menuBtnJukeboxModule_ExecuteCommand(object sender, ExecuteCommandEventArgs e)
        {
            // The jukebox module opens only if the project has at least one Wings Platinum device;
            // otherwise an error message is shown.
            bool hasWingsPlatinum = false;
            foreach (IxvaraDevice d in Program.CurrentProject.Devices)
            {
                if (d is DeviceWingsPlatinum)
                {
                    hasWingsPlatinum = true;
                    break;
                }
            }
            if (hasWingsPlatinum)
            {
                using (JukeboxModule dlg = new JukeboxModule())
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // On OK the special pages are regenerated from the module's settings.
                        Program.CurrentProject.UpdateSpecialPages();
                    }
                }
            }
            else
            {
                MessageBox.Show(RM.GetString("ERROR_NO_WINGS_DEVICE"), "Wings Platinum Jukebox");
            }
        }
        #endregion
    }
}
