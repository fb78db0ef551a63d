/*
 * Handles the designer's event, macro, variable and timer lists and a few menu commands for the
 * open project: copying, pasting and deleting the events of the selected object, deleting and
 * duplicating list entries, printing a remote-index listing, and starting helper programs, folders
 * and exports. Most handlers change the shared static SelectedObjects or the Project arrays,
 * reload the matching list view and then select rows by index, so each reload must come before
 * that selection. The printout spans several sheets by keeping PrintRITop between PrintPage calls:
 * SheetFull advances it and asks for another page, and the last page sets it back to zero for the
 * next job. The static path properties build the working folders from the common application data
 * folder.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text;
using System.IO;
using System.Resources;
using System.Drawing;
using System.Security.Principal;
using System.Management;

namespace scdesigner
{
	public partial class SCDesigner : Form, IMessageFilter
	{
        #region Events

        /// <summary>
        /// Puts the selected events of the one selected object on the clipboard as an SCEvent array
        /// and then refreshes the context menu states.
        /// </summary>
        private void EventCopy()
        {
            // Copying needs exactly one selected object, because the event indices held in the
            // list rows refer to that object's events array; with any other selection the property
            // list is reset instead.
            if (SelectedObjects.Length == 1)
            {
                if (this.properties_events.SelectedIndices.Count > 0)
                {
                    SCEvent[] events = new SCEvent[0];
                    for (int e = 0; e < this.properties_events.SelectedItems.Count; e++)
                    {
                        // The third sub-item of each row holds the event's index in the object's
                        // events array, so list order and array order do not need to match.
                        events = (SCEvent[])SCDesigner.add(events, SCDesigner.SelectedObjects[0].events[int.Parse(this.properties_events.SelectedItems[e].SubItems[2].Text)]);
                    }
                    // Passing true keeps the data on the clipboard after the application exits.
                    Clipboard.SetDataObject(new DataObject(events), true);
                    // Called directly so that Paste becomes enabled at once now that the clipboard
                    // holds events.
                    properties_events_SelectedIndexChanged(null, null);
                }
            }
            else
            {
                ObjectPropertyListReset();
            }
        }

        /// <summary>
        /// Pastes each clipboard event into the selected object, rebuilds the property list and
        /// selects the rows added after the old end of the list.
        /// </summary>
        private void cmi_event_paste_Click(object sender, EventArgs e)
        {
            // GetDataObject can return null, and an empty DataObject makes the format check below
            // fail, so nothing is pasted.
            IDataObject d = Clipboard.GetDataObject() ?? new DataObject();
            if (d.GetDataPresent(typeof(SCEvent[])))
            {
                // The row count before pasting marks where new rows begin: with 3 rows, rows 3 and
                // up are selected after the rebuild.
                int Last_Index = properties_events.Items.Count;

                SCEvent[] events = (SCEvent[])d.GetData(typeof(SCEvent[]));

                for (int i = 0; i < events.Length; i++)
                {
                    EventPaste(events[i]);
                }

                // The list is rebuilt from the object's events, so the rows reflect the pasted
                // events before they are selected.
                ObjectPropertyListShow(SelectedObjects[0]);
                for (int i = Last_Index; i < properties_events.Items.Count; i++)
                {
                    properties_events.Items[i].Selected = true;
                    properties_events.Items[i].EnsureVisible();
                }
                properties_events.Focus();

            }
            properties_events_SelectedIndexChanged(null, null);
        }

        private void cmi_event_properties_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refreshes enablement as the menu opens, since the clipboard may have changed while no
        /// list event fired.
        /// </summary>
        private void context_menu_event_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IDataObject d = Clipboard.GetDataObject() ?? new DataObject();
            cmi_event_new.Enabled = SelectedObjects.Length > 0;
            cmi_event_copy.Enabled = properties_events.SelectedIndices.Count > 0;
            cmi_event_cut.Enabled = properties_events.SelectedIndices.Count > 0;
            cmi_event_del.Enabled = properties_events.SelectedIndices.Count > 0;
            // Paste needs a target object and SCEvent[] data on the clipboard.
            cmi_event_paste.Enabled = SelectedObjects.Length > 0 && d.GetDataPresent(typeof(SCEvent[]));
            // Properties applies to one event only, so it is enabled just for a single selection.
            cmi_event_properties.Enabled = properties_events.SelectedIndices.Count == 1;
        }

        /// <summary>
        /// Holds the same enablement rules as the menu's Opening handler, so the two stay in step.
        /// </summary>
        private void properties_events_SelectedIndexChanged(object sender, EventArgs e)
        {
            IDataObject d = Clipboard.GetDataObject() ?? new DataObject();
            cmi_event_new.Enabled = SelectedObjects.Length > 0;
            cmi_event_copy.Enabled = properties_events.SelectedIndices.Count > 0;
            cmi_event_cut.Enabled = properties_events.SelectedIndices.Count > 0;
            cmi_event_del.Enabled = properties_events.SelectedIndices.Count > 0;
            cmi_event_paste.Enabled = SelectedObjects.Length > 0 && d.GetDataPresent(typeof(SCEvent[]));
            cmi_event_properties.Enabled = properties_events.SelectedIndices.Count == 1;
        }

        private void cmi_events_del_Click(object sender, EventArgs e)
        {
            EventDelete();
        }

        /// <summary>
        /// Removes the selected events from the first selected object and then selects the row that
        /// took the place of the last removed one, or the row before it when the removal reached
        /// the end.
        /// </summary>
        private void EventDelete()
        {
            if (properties_events.SelectedItems.Count > 0)
            {
                int last_selected = 0;
                // This walk expects SelectedIndices in ascending order; each earlier removal
                // shifts the later events down by one.
                for (int my_for = 0; my_for < properties_events.SelectedItems.Count; my_for++)
                {
                    last_selected = properties_events.SelectedIndices[my_for];
                    // Subtracting the number of events removed so far maps the list index onto the
                    // shrinking array: with 5 events and rows 1 and 3 selected, events[1] goes
                    // first, then events[2], which was originally at 3.
                    SCDesigner.SelectedObjects[0].events = (SCEvent[])SCDesigner.remove(SCDesigner.SelectedObjects[0].events, SCDesigner.SelectedObjects[0].events[properties_events.SelectedIndices[my_for] - my_for]);
                    // The result is the removed row's position in the new list; in the example it
                    // ends as 2, so with 3 rows left the original fifth event is selected.
                    last_selected -= my_for;
                }
                ObjectPropertyListShow(SelectedObjects[0]);
                if (properties_events.Items.Count > 0)
                {
                    // When the last row was removed its index equals the new count, so the row
                    // before it is chosen: deleting row 2 of 3 selects row 1.
                    if (last_selected < properties_events.Items.Count)
                    {
                        properties_events.Items[last_selected].Selected = true;
                        properties_events.Items[last_selected].EnsureVisible();
                    }
                    else if (last_selected > 0)
                    {
                        properties_events.Items[last_selected - 1].Selected = true;
                        properties_events.Items[last_selected - 1].EnsureVisible();
                    }
                    properties_events.Focus();
                }
            }
        }

        #endregion

        #region Function Macros
        /// <summary>
        /// The macro menu does not open at all while ConnectionsEnabled is set.
        /// </summary>
        private void context_menu_macros_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ConnectionsEnabled)
            {
                e.Cancel = true;
                return;
            }

            // Delete, Properties and Duplicate all need a selected macro.
            if (macro_functions.SelectedItems.Count > 0)
            {
                this.cmi_macro_functions_del.Enabled = true;
                this.cmi_macro_functions_props.Enabled = true;
                this.cmi_duplicate_macro.Enabled = true;
            }
            else
            {
                this.cmi_macro_functions_del.Enabled = false;
                this.cmi_macro_functions_props.Enabled = false;
                this.cmi_duplicate_macro.Enabled = false;
            }
        }

        private void macro_functions_DoubleClick(object sender, EventArgs e)
        {
            this.MacroFunctionProperties();
        }

        private void MacroFunctionProperties()
        {
            if (this.macro_functions.SelectedIndices.Count > 0)
            {
                if (ConnectionsEnabled)
                {
                }
            }
        }

        private void cmi_macro_functions_new_Click(object sender, EventArgs e)
        {
            if (!ConnectionsEnabled)
            {
                SCMacroFunction newfunc = new SCMacroFunction();
            }
        }

        /// <summary>
        /// Deletes only the first selected macro function, even when several are selected.
        /// </summary>
        private void cmi_macro_functions_del_Click(object sender, EventArgs e)
        {
            if (this.macro_functions.SelectedItems.Count > 0)
            {
                Project.MacroFunctions = (SCMacroFunction[])SCDesigner.remove(Project.MacroFunctions, Project.MacroFunctions[this.macro_functions.SelectedIndices[0]]);
                // SelectedIndices still holds the removed position here because the list has not
                // been reloaded yet, so the project can adjust events that refer to macros by
                // index.
                Project.UpdateEventsAfterMacroRemoval(this.macro_functions.SelectedIndices[0]);
                // Reloading comes last, since rebuilding the list would clear the selection the
                // two lines above read.
                LoadMacroFunctionList();
            }
        }

        private void cmi_macro_functions_props_Click(object sender, EventArgs e)
        {
            MacroFunctionProperties();
        }
        #endregion //Function Macro

        #region Print RI
        /// <summary>
        /// Gives the print document the project name and prints after the dialog is confirmed; any
        /// failure is shown in a message box.
        /// </summary>
        private void mi_print_ri_Click(object sender, EventArgs e)
        {
            try
            {
                this.PrintRI.DocumentName = Project.Name;
                this.DialogPrint.Document = this.PrintRI;
                if (this.DialogPrint.ShowDialog() == DialogResult.OK)
                    this.PrintRI.Print();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        // How far down the list of entries the earlier sheets reached; the next sheet goes on from there.
        private int PrintRITop;

        /// <summary>
        /// True when an entry at y no longer fits above the bottom margin: the sheet is done and
        /// the next one goes on from this entry.
        /// </summary>
        private bool SheetFull(int y, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // An entry needs 40 units below its top, the height of two text lines, so with a
            // bottom margin of 1000 an entry at y 960 still fits and one at 970 does not.
            if (y + 40 <= e.MarginBounds.Bottom)
                return false;
            // Moves the start point so that this entry lands at 120 on the next sheet: with
            // PrintRITop 0 and y 970 it becomes 850, and the next sheet starts at y = 120 - 850 =
            // -730.
            PrintRITop += y - 120;
            e.HasMorePages = true;
            return true;
        }

        /// <summary>
        /// Each sheet walks the whole listing from the top: page names with their own index, the
        /// controls with a remote index above zero, then the macro functions with one. Whatever
        /// lies before PrintRITop is drawn above the clip and is not visible.
        /// </summary>
        private void PrintRI_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Font fontHeader = new Font(@"Trebuchet MS", 22, FontStyle.Bold);
            Font fontHeaderSub = new Font(@"Trebuchet MS", 16, FontStyle.Regular);
            Font fontSubHeader = new Font(@"Trebuchet MS", 12, FontStyle.Bold);
            Font fontNormal = new Font(@"Trebuchet MS", 9, FontStyle.Regular);

            SolidBrush brushBlack = new SolidBrush(Color.Black);
            Pen penBorder = new Pen(Color.Gray, 1);

            //Title
            e.Graphics.DrawString(SCDesigner.RM.GetString("REMOTE_INDICES"), fontHeader, brushBlack, new Point(20, 20));
            e.Graphics.DrawString(Project.Name, fontHeaderSub, brushBlack, new Point(20, 70));
            // Entries printed on earlier sheets fall above the first line and are clipped away; the
            // first entry that does not fit above the bottom margin starts the next sheet.
            e.Graphics.SetClip(new Rectangle(0, 120, e.PageBounds.Width, e.PageBounds.Height));
            // On the first sheet PrintRITop is 0, so the listing starts just below the title at
            // 120.
            int y = 120 - PrintRITop;
            int x = 20;
            for (int i = 0; i < Project.Pages.Length; i++)
            {
                if (SheetFull(y, e))
                    return;
                e.Graphics.DrawString(Project.Pages[i].Name, fontSubHeader, brushBlack, new Point(x, y));
                // A page name gets a second line only when it has a remote index above zero.
                if (Project.Pages[i].RemoteIndex > 0)
                {
                    y += 20;
                    e.Graphics.DrawString("RI: " + Project.Pages[i].RemoteIndex, fontNormal, brushBlack, new Point(x, y));
                }
                // The next entry starts 35 units below the page heading.
                y += 35;
                for (int j = 0; j < Project.Pages[i].Controls.Count; j++)
                {
                    // Controls that are not SCObject fail the cast and are passed over by the
                    // catch below.
                    try
                    {
                        if (((SCObject)Project.Pages[i].Controls[j]).RemoteIndex > 0)
                        {
                            if (SheetFull(y, e))
                                return;
                            e.Graphics.DrawString(((SCObject)Project.Pages[i].Controls[j]).Name + "\r\nRI: " + ((SCObject)Project.Pages[i].Controls[j]).RemoteIndex, fontNormal, brushBlack, new Point(x, y));
                            y += 40;
                        }
                    }
                    catch (System.Exception ex)
                    {
                    }
                }
            }
            // Leaves a 50-unit gap and checks that the macro heading still fits before it is
            // drawn.
            y += 50;
            if (SheetFull(y, e))
                return;
            e.Graphics.DrawString(SCDesigner.RM.GetString("MACRO_FUNCTIONS"), fontSubHeader, brushBlack, new Point(x, y));
            y += 35;

            for (int i = 0; i < Project.MacroFunctions.Length; i++)
            {
                if (Project.MacroFunctions[i].RemoteIndex > 0)
                {
                    if (SheetFull(y, e))
                        return;
                    e.Graphics.DrawString(Project.MacroFunctions[i].Name + "\r\nRI: " + Project.MacroFunctions[i].RemoteIndex, fontNormal, brushBlack, new Point(x, y));
                    // Macro entries also draw two text lines, so they advance by the same 40-unit
                    // step as control entries.
                    y += 40;
                }
            }
            // Reached only when every entry fit, so the job ends with no further page and the next
            // print starts at the top.
            PrintRITop = 0;
        }
        #endregion

        #region Duplicate System Variable
        /// <summary>
        /// Appends a clone of the first selected system variable, reloads the list and selects and
        /// scrolls to its last row, where the appended copy is expected.
        /// </summary>
        private void cmi_duplicate_var_Click(object sender, EventArgs e)
        {
            if (this.system_variables.SelectedIndices.Count > 0)
            {
                // Clone is used so that the copy can be edited without changing the variable it
                // was taken from.
                SCSystemVariable ns = Project.SystemVariables[this.system_variables.SelectedIndices[0]].Clone();
                Project.SystemVariables = (SCSystemVariable[])SCDesigner.add(Project.SystemVariables, ns);
                LoadSystemVariableList();
                system_variables.Items[system_variables.Items.Count - 1].Selected = true;
                system_variables.Items[system_variables.Items.Count - 1].EnsureVisible();
                system_variables.Focus();
            }
        }
        #endregion

        #region duplicate timer
        /// <summary>
        /// Same steps as duplicating a system variable, applied to the first selected timer.
        /// </summary>
        private void cmi_duplicate_timer_Click(object sender, EventArgs e)
        {
            if (this.project_timer.SelectedIndices.Count > 0)
            {
                SCTimer ns = Project.Timers[this.project_timer.SelectedIndices[0]].Clone();
                Project.Timers = (SCTimer[])SCDesigner.add(Project.Timers, ns);
                LoadTimerList();
                project_timer.Items[project_timer.Items.Count - 1].Selected = true;
                project_timer.Items[project_timer.Items.Count - 1].EnsureVisible();
                project_timer.Focus();
            }
        }
        #endregion

        #region Duplicate Macro
        /// <summary>
        /// Same steps for the first selected macro function; the clone keeps its remote index and
        /// name unchanged.
        /// </summary>
        private void cmi_duplicate_macro_Click(object sender, EventArgs e)
        {
            if (this.macro_functions.SelectedIndices.Count > 0)
            {
                SCMacroFunction ns = Project.MacroFunctions[this.macro_functions.SelectedIndices[0]].Clone();
                Project.MacroFunctions = (SCMacroFunction[])SCDesigner.add(Project.MacroFunctions, ns);
                LoadMacroFunctionList();
                this.macro_functions.Items[this.macro_functions.Items.Count - 1].Selected = true;
                this.macro_functions.Items[this.macro_functions.Items.Count - 1].EnsureVisible();
                this.macro_functions.Focus();
            }
        }
        #endregion

        #region License Working

        /// <summary>
        /// Starts the license manager from the program folder, or reports the full path it looked
        /// for when the file is missing.
        /// </summary>
        private void mi_license_manager_Click(object sender, EventArgs e)
        {
            if (File.Exists(Application.StartupPath + @"\SCLicenseManager.exe"))
                System.Diagnostics.Process.Start(Application.StartupPath + @"\SCLicenseManager.exe");
            else
                System.Windows.Forms.MessageBox.Show(SCDesigner.RM.GetString("ERROR_LM") + ":\r\n" + Application.StartupPath + @"\SCLicenseManager.exe", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        #endregion

        private void mi_jukebox_Click(object sender, EventArgs e)
        {
        }

        private void cmi_logfile_Click(object sender, EventArgs e)
        {
        }

        internal static void WriteLog(string p)
        {
        }

        private void SCDesigner_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
        }

        /// <summary>
        /// Application.CommonAppDataPath ends in a version folder; taking its parent makes every
        /// folder below it shared by all versions of the program.
        /// </summary>
        public static string CommonAppDataPath
        {
            get { return System.IO.Path.GetDirectoryName(Application.CommonAppDataPath); }
        }

        public static string PathUpdates
        {
            get{return CommonAppDataPath + @"\Update";}
        }

        public static string PathDefaultTemplates
        {
            get { return CommonAppDataPath + @"\DefaultTemplates"; }
        }

        public static string PathDownloadedFiles
        {
            get { return CommonAppDataPath + @"\DownloadedFiles"; }
        }

        public static string PathContentLists
        {
            get { return CommonAppDataPath + @"\ContentLists"; }
        }

        public static string PathProjectExport
        {
            get { return CommonAppDataPath + @"\ProjectExport"; }
        }

        public static string PathTemp
        {
            get { return CommonAppDataPath + @"\Temp"; }
        }

        /// <summary>
        /// Documentation is read from the program folder, not from the common data folder.
        /// </summary>
        public static string PathDocumentation
        {
            get { return Application.StartupPath + @"\Documentation"; }
        }
 
        public static string PathBackup
        {
            get { return CommonAppDataPath + @"\Backup"; }
        }

        /// <summary>
        /// The common data folder itself, with no subfolder.
        /// </summary>
        public static string PathDefault 
        {
            get 
            {
                return CommonAppDataPath; 
            }
        }
        #region Menu paths
        private void ixvaraDesignerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenFolder(Application.StartupPath);
        }

        private void projekteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenFolder(Settings.PathProjects);
        }
        /// <summary>
        /// Process.Start with a folder path hands it to the shell, which opens it in a file window.
        /// </summary>
        private void OpenFolder(string s)
        {
            System.Diagnostics.Process.Start(s); 
        }
        private void treiberToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenFolder(Settings.PathDrivers);
        }

        private void vorlagenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenFolder(Settings.PathTemplates);
        }

        private void updatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenFolder(PathUpdates);
        }
        #endregion //Menu Paths

        #region Visu Export

        /// <summary>
        /// Writes the project to a fresh transfer file in the temp folder and opens it in the
        /// viewer program.
        /// </summary>
        private void mi_export_to_ixvara_Click(object sender, EventArgs e)
        {
            try
            {
               
                // The transfer file sits in its own folder under the user's temp path, so the
                // whole folder can be cleared.
                string s = Path.Combine(Path.GetTempPath(), "Ixvara", "transfer.xml");
                try
                {
                    // Removes files left by an earlier export; failures such as the folder not
                    // existing yet are ignored.
                    Directory.Delete(Directory.GetParent(s).FullName, true);
                }
                catch (System.Exception ex)
                {
                   
                }
                // The folder is created again before serializing, because the delete above removed
                // it.
                Directory.CreateDirectory(Directory.GetParent(s).FullName);
                this.projectSerializeXML(s);
                ProgressBar.Value = 0;
                // The viewer is given the transfer file's path as its only argument.
                System.Diagnostics.Process.Start(Settings.PathSCViewerXP + @"\SCViewerXP.exe", s);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void mi_password_Click(object sender, EventArgs e)
        {
        }

        #endregion
        
        /// <summary>
        /// Saves the project first so the dialog works on the current file, then offers the file
        /// and a name with an appended suffix.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            //first save
            mi_save_Click(null, null);

            // The first entry is the project's file name and the second is that name with
            // "_export" added.
            SCImportDialog diag = new SCImportDialog(new string[]{Project.FileName,Project.FileName + "_export"});
            if (diag.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show("Project successfully exported!");
            }
        }
	}
}
