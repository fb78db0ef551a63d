/*
 * Drives the main designer form's element tree and its project, page and control actions. A
 * right-click hides every element-menu item and then turns on only those that fit the clicked
 * spot. A double-click adds to or edits the clicked category and then reselects a node by saved
 * indices. Opening a .tcp file loads it synchronously and copies it into a fresh
 * Program.CurrentProject. A .tpd file is instead imported on a background worker through the
 * static importArgs and importedProject fields, and the result is applied back on the UI thread.
 * Callers that replace the project first call AskIfProjectUnsafed, and removing controls records
 * one undo step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data;
using System.IO;
using System.Text;

using SharedLibrary;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Components;

using SCDesigner.App;
using SCDesigner.App.SCControls;
using SCDesigner.App.AppCode;
using static SCDesigner.App.AppCode.TCUndoBuffer;

namespace SCDesigner.App.TCForms
{
    public partial class Main2005 : Form
    {
        /// <summary>
        /// Left-click focuses the node under the pointer; right-click rebuilds the context menu for
        /// that spot and then shows it.
        /// </summary>
        private void treeViewElements_MouseUp(object sender, MouseEventArgs e)
        {
            // GetNodeAt returns null when the pointer is over empty space, so n may be null in
            // both branches below.
            TreeNode n = treeViewElements.GetNodeAt(e.Location);
            if (e.Button == MouseButtons.Left)
            {
                SetFocusedElement(n);
            }
            else if (e.Button == MouseButtons.Right)
            {
                //reset menu
                this.itemDeviceCommandToObject.Visible = this.itemDeviceNew.Visible = this.itemDeviceProperties.Visible = this.itemDeviceRemove.Visible = this.itemDeviceSeperator.Visible
                    = this.itemMacroNew.Visible = this.itemMacroProperties.Visible = this.itemMacroRemove.Visible = this.itemMacroSeperator.Visible
                    = this.itemTimerNew.Visible = this.itemTimerProperties.Visible = this.itemTimerRemove.Visible = this.itemTimerSeperator.Visible
                    = this.itemVariableNew.Visible = this.itemVariableProperties.Visible = this.itemVariableRemove.Visible = this.itemVariableSeperator.Visible
                    = this.itemAudioNew.Visible = this.itemAudioProperties.Visible = this.itemAudioRemove.Visible = this.itemAudioSeperator.Visible
                    = this.itemHardwareNew.Visible = this.itemHardwareProperties.Visible = this.itemHardwareRemove.Visible = this.itemHardwareSeperator.Visible
                    = this.itemOnLoadNew.Visible = this.itemOnLoadProperties.Visible = this.itemOnLoadRemove.Visible = this.itemOnLoadSeperator.Visible
                    = this.itemScheduledNew.Visible = this.itemScheduledProperties.Visible = this.itemScheduledRemove.Visible = this.itemScheduledSeperator.Visible = this.itemShowUsage.Visible = false;

                //fill menu
                if (n == null)
                {
                    // On empty space, Apple-device projects offer only a new device; other
                    // projects offer every "New" item together with its separator.
                    if (Program.CurrentProject.IsAppleDevice)
                    {
                        this.itemDeviceNew.Visible = true;
                    }
                    else
                    {
                        this.itemDeviceNew.Visible
                            = this.itemMacroNew.Visible
                            = this.itemTimerNew.Visible
                            = this.itemVariableNew.Visible
                            = this.itemDeviceSeperator.Visible
                            = this.itemMacroSeperator.Visible
                            = this.itemTimerSeperator.Visible
                            = this.itemVariableSeperator.Visible

                            = this.itemAudioNew.Visible
                            = this.itemHardwareNew.Visible
                            = this.itemOnLoadNew.Visible
                            = this.itemScheduledNew.Visible
                            = this.itemAudioSeperator.Visible
                            = this.itemHardwareSeperator.Visible
                            = this.itemOnLoadSeperator.Visible
                            = this.itemScheduledSeperator.Visible = true;
                    }
                }
                else
                {
                    // Selecting the right-clicked node matters because the menu handlers, such as
                    // itemShowUsage_ExecuteCommand, act on treeViewElements.SelectedNode and not
                    // on the node that was clicked.
                    treeViewElements.SelectedNode = n;

                    // Level 0 is a category root, and the root's Index alone picks the single
                    // "New" item: 0 devices, 1 variables, 2 timers, 3 macros, 4 on-load, 5
                    // scheduled, 6 hardware, 7 audio. Reordering the roots changes this mapping
                    // here and in the usage handler.
                    if (n.Level == 0)
                    {
                        if (n.Index == 0)
                            this.itemDeviceNew.Visible = true;
                        else if (n.Index == 1)
                            this.itemVariableNew.Visible = true;
                        else if (n.Index == 2)
                            this.itemTimerNew.Visible = true;
                        else if (n.Index == 3)
                            this.itemMacroNew.Visible = true;
                        else if (n.Index == 4)
                            this.itemOnLoadNew.Visible = true;
                        else if (n.Index == 5)
                            this.itemScheduledNew.Visible = true;
                        else if (n.Index == 6)
                            this.itemHardwareNew.Visible = true;
                        else if (n.Index == 7)
                            this.itemAudioNew.Visible = true;
                    }
                    else if (n.Level == 1)
                    {
                        if (n.Parent.Index == 0)
                        {   //devices
                            this.itemDeviceNew.Visible = true;
                            // Device children at Index 0, 1 and 2 get only "New"; from Index 3
                            // upward they also get properties, remove and Show Usage.
                            if (n.Index > 2)
                            {
                                this.itemDeviceProperties.Visible = this.itemDeviceSeperator.Visible = this.itemDeviceRemove.Visible = this.itemShowUsage.Visible = true;
                            }
                            // "Command to object" is offered only when exactly one object is
                            // selected on the active page.
                            if (Program.CurrentProject.ActivePage != null && Program.CurrentProject.ActivePage.SelectedObjects.Count == 1)
                                this.itemDeviceCommandToObject.Visible = this.itemDeviceSeperator.Visible = true;
                            // For Apple-device projects, properties and remove are turned on for
                            // every device child, including the first three, but Show Usage is
                            // not.
                            if (Program.CurrentProject.IsAppleDevice)
                            {
                                this.itemDeviceProperties.Visible
                                    = this.itemDeviceSeperator.Visible
                                    = this.itemDeviceRemove.Visible = true;
                            }
                        }
                        else if (n.Parent.Index == 1)
                        {   //variables
                            this.itemVariableProperties.Visible = this.itemVariableSeperator.Visible = this.itemVariableNew.Visible = this.itemVariableRemove.Visible = this.itemShowUsage.Visible = true;
                        }
                        else if (n.Parent.Index == 2)
                        {   //timers
                            this.itemTimerProperties.Visible = this.itemTimerSeperator.Visible = this.itemTimerNew.Visible = this.itemTimerRemove.Visible = this.itemShowUsage.Visible = true;
                        }
                        else if (n.Parent.Index == 3)
                        {   //macros
                            this.itemMacroProperties.Visible = this.itemMacroSeperator.Visible = this.itemMacroNew.Visible = this.itemMacroRemove.Visible = this.itemShowUsage.Visible = true;
                        }
                        else if (n.Parent.Index == 4)
                        {   //onload
                            // On-load, scheduled and hardware children get no Show Usage entry,
                            // which is why the usage handler has no branch for parent indices 4 to
                            // 6.
                            this.itemOnLoadProperties.Visible = this.itemOnLoadSeperator.Visible = this.itemOnLoadNew.Visible = this.itemOnLoadRemove.Visible = true;
                        }
                        else if (n.Parent.Index == 5)
                        {   //scheduled
                            this.itemScheduledProperties.Visible = this.itemScheduledSeperator.Visible = this.itemScheduledNew.Visible = this.itemScheduledRemove.Visible = true;
                        }
                        else if (n.Parent.Index == 6)
                        {   //hardware
                            this.itemHardwareProperties.Visible = this.itemHardwareSeperator.Visible = this.itemHardwareNew.Visible = this.itemHardwareRemove.Visible = true;
                        }
                        else if (n.Parent.Index == 7)
                        {   //audio
                            this.itemAudioProperties.Visible = this.itemAudioSeperator.Visible = this.itemAudioNew.Visible = this.itemAudioRemove.Visible = this.itemShowUsage.Visible = true;
                        }
                    }
                }
                // The popup is held back only for a node whose Name equals the PROJECT_CONTROLS
                // resource string; a click on empty space still shows it.
                if (n == null || n.Name != RM.GetString("PROJECT_CONTROLS"))
                    this.contextMenuElements.ShowPopupMenu(Control.MousePosition);
            }
        }

        /// <summary>
        /// Chooses the usage query by the selected node's category (its parent's index) and shows
        /// each returned entry on its own line. The menu item is made visible only for level-1
        /// nodes, so the selected node has a parent here.
        /// </summary>
        private void itemShowUsage_ExecuteCommand(object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
        {
            List<string> usages = null;
            TreeNode n = treeViewElements.SelectedNode;
            if (n.Parent.Index == 0)
            {  //device

                // Devices, timers and macros are looked up by the node's position, so the tree
                // order must match the order of the project's lists.
                usages = Program.CurrentProject.DeviceUsage(n.Index);
            }
            else if (n.Parent.Index == 1)
            {   //variable

                // Variable node text may carry a " (*)" suffix, which is stripped before the name
                // is looked up.
                SystemVariable sv = Program.CurrentProject.Properties.FindSystemVariable(n.Text.Replace(" (*)", ""));
                // An unknown name leaves usages null, which is reported as "not used".
                if (sv != null)
                    usages = Program.CurrentProject.VariableUsage(sv);
            }
            else if (n.Parent.Index == 2)
            {   //timer

                usages = Program.CurrentProject.TimerUsage(n.Index);
            }
            else if (n.Parent.Index == 3)
            {   //macro

                usages = Program.CurrentProject.MacroUsage(n.Index);
            }
            else if (n.Parent.Index == 7)
            {   //audio file

                // The audio file name is taken from Properties.AudioFiles at the node's index, and
                // usage is then searched by that name.
                string audiofile = Program.CurrentProject.Properties.AudioFiles[n.Index];
                usages = Program.CurrentProject.AudiofileUsage(audiofile);
            }
            // A null list and an empty list both end in the COMPONENT_NOT_USED message.
            if (usages != null && usages.Count > 0)
            {
                string msg = "";
                foreach (string s in usages)
                {
                    // For example, the usages "Page1" and "Page2" build "Page1\r\nPage2\r\n".
                    msg += s + "\r\n";
                }
                MessageBox.Show(msg);
            }
            else
            {
                MessageBox.Show(RM.GetString("COMPONENT_NOT_USED"));
            }
        }

        /// <summary>
        /// A double-click on a category root adds a new element to it, and a double-click on a
        /// child edits that child. Afterwards a node is reselected from i_node (the root index) and
        /// nodeIndex (the child position) saved beforehand.
        /// </summary>
        private void treeViewElements_DoubleClick(object sender, EventArgs e)
        {
            TreeView tv = (TreeView)sender;
            TreeNode n = tv.SelectedNode;

            if (n != null)
            {
                n.Expand();
                int level = n.Level;
                int i_node = 0;
                int nodeIndex = 0;
                if (level == 0)
                {   
                    // For a root, nodeIndex is one past its last child, where a newly added
                    // element would appear: 3 children give 3, and no children leave it at 0.
                    i_node = n.Index;
                    if (n.LastNode != null)
                        nodeIndex = n.LastNode.Index + 1;
                }
                else if (level == 1)
                {   
                    i_node = n.Parent.Index;
                    nodeIndex = n.Index;
                }

                // Only the variable paths set selectedText; it holds the node key that is used to
                // reselect the added or edited variable.
                string selectedText = "";
                if (n.Parent == null)
                {   //level = 0
                    // Roots are matched here through their Name keys in Nodes[...], whereas the
                    // right-click menu goes by root Index.
                    if (n == treeViewElements.Nodes["nodeDevices"])
                    {   //add new device
                        AddDevice();
                    }
                    else if (n == treeViewElements.Nodes["nodeMacros"])
                    {   //add new macro
                        AddMacro();
                    }
                    else if (n == treeViewElements.Nodes["nodeTimers"])
                    {   //add new timer
                        AddTimer();
                    }
                    else if (n == treeViewElements.Nodes["nodeVariables"])
                    {   //add new variable
                        selectedText = AddVariable();
                    }
                    else if (n == treeViewElements.Nodes["nodeOnLoadCommands"])
                    {   //add new command
                        AddOnLoadCommand();
                    }
                    else if (n == treeViewElements.Nodes["nodeScheduledCommands"])
                    {   //add new command
                        AddScheduledCommand();
                    }
                    else if (n == treeViewElements.Nodes["nodeHardwareButtons"])
                    {   //add new command
                        AddHardwareCommand();
                    }
                    else if (n == treeViewElements.Nodes["nodeAudioFiles"])
                    {   //add new audiofile
                        AddAudioFile();
                    }
                }
                else if (n.Parent == treeViewElements.Nodes["nodeDevices"])
                {   //edit selected device
                    EditDevice();
                }
                else if (n.Parent == treeViewElements.Nodes["nodeMacros"])
                {   //edit macros
                    EditMacro();
                }
                else if (n.Parent == treeViewElements.Nodes["nodeTimers"])
                {   //edit timers
                    EditTimer();
                }
                else if (n.Parent == treeViewElements.Nodes["nodeVariables"])
                {   //edit selected variable
                    selectedText = EditVariable();
                }
                else if (n.Parent == treeViewElements.Nodes["nodeOnLoadCommands"])
                {   //edit selected command
                    EditOnLoadCommand();
                }
                else if (n.Parent == treeViewElements.Nodes["nodeScheduledCommands"])
                {   //edit selected command
                    EditScheduledCommand();
                }
                else if (n.Parent == treeViewElements.Nodes["nodeHardwareButtons"])
                {   //edit selected command
                    EditHardwareCommand();
                }
                else if (n.Parent == treeViewElements.Nodes["nodeAudioFiles"])
                {   //edit selected audiofile
                    EditAudioFile();
                }
                else if (n.Parent == treeViewElements.Nodes[""])
                {   //edit nothing
                    return;
                }
                
                // If the saved index is past the end of the category's children after the action,
                // the root is selected instead. For example, a cancelled add leaves 3 children and
                // nodeIndex 3, so the root gets the selection.
                if (nodeIndex >= treeViewElements.Nodes[i_node].Nodes.Count)
                {
                    treeViewElements.SelectedNode = treeViewElements.Nodes[i_node];
                }
                else
                {
                    // A variable is reselected by its key, any exception from that lookup is
                    // swallowed, and every other category is reselected by position.
                    if (selectedText != "")
                    {
                        try
                        {
                            treeViewElements.SelectedNode = treeViewElements.Nodes[i_node].Nodes[selectedText];
                        }
                        catch { }
                    }
                    else
                    {
                        treeViewElements.SelectedNode = treeViewElements.Nodes[i_node].Nodes[nodeIndex];
                    }
                }
                // Whatever ends up selected is expanded; the check covers a lookup that left no
                // selection.
                if (treeViewElements.SelectedNode != null)
                    treeViewElements.SelectedNode.Expand();
            }
        }

        /// <summary>
        /// Returns true when the caller may replace the current project. This happens when there is
        /// no project, no unsaved change, the user answers No, or the user answers Yes and the save
        /// succeeds. It returns false on Cancel, or when the save fails or its Save As dialog is
        /// cancelled.
        /// </summary>
        private bool AskIfProjectUnsafed()
        {
            if (Program.CurrentProject != null && Program.CurrentProject.Invalidated)
            {
                DialogResult result = MessageBox.Show(RM.GetString("QUESTION_SAVE_PART1") + " " + Program.CurrentProject.Name + " " + RM.GetString("QUESTION_SAVE_PART2")
                            , Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // SaveProject(false) saves in place when a file name is set and otherwise
                    // shows the Save As dialog.
                    if (!this.SaveProject(false))
                    {
                        return false;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Disposes any current project and makes an empty one the current project. It registers
        /// the form as listener on it, names it, and inserts one page at index 0 built from the
        /// design's template page.
        /// </summary>
        private void CreateNewProject()
        {
            if (Program.CurrentProject != null)
                Program.CurrentProject.Dispose();
            Program.CurrentProject = new DesignerProject();

            AddMainFormAsListener();

            Program.CurrentProject.Name = RM.GetString("NEW_PROJECT");

            // The page gets a name that is unique within the project, the project's resolution and
            // a fresh unique page ID.
            PageProperties page = new PageProperties(
                Program.CurrentProject.CreateDistinctPageName(RM.GetString("PAGE"))
                , Program.CurrentProject.Properties.Resolution
                , Program.CurrentProject.Properties.CreateUniquePageID());
            page.Template = Program.CurrentProject.Design.TemplatePage;

            Program.CurrentProject.InsertPage(0, page, false);

            FitPageToCurrentSize();
            // Cleared after every setup step, so the new project starts out unmodified and
            // AskIfProjectUnsafed lets it be replaced without a prompt.
            Program.CurrentProject.Invalidated = false;
        }

        /// <summary>
        /// Opens the .tcp file in the backup folder with the latest last-access time, then turns it
        /// into an unnamed project so that it is not saved back over the backup.
        /// </summary>
        public void LoadBackup()
        {
            try
            {
                if (Directory.Exists(Program.PathBackup))
                {
                    // The starting value is a lower bound: files whose last-access time is not
                    // later than it are never picked.
                    DateTime lastModifiedDate = new DateTime(2000, 1, 1);
                    string youngest = "";
                    string[] files = Directory.GetFiles(Program.PathBackup, "*.tcp");
                    for (int i = 0; i < files.Length; i++)
                    {
                        // The choice goes by last-access time, not write time, and the comparison
                        // is strict, so on a tie the first file returned by GetFiles wins.
                        if (File.GetLastAccessTime(files[i]).CompareTo(lastModifiedDate) > 0)
                        {
                            lastModifiedDate = File.GetLastAccessTime(files[i]);
                            youngest = files[i];
                        }
                    }
                    // An empty youngest means that no backup qualified, and nothing is opened.
                    if (youngest.Length > 0)
                    {
                        // The global last-used project path is saved here and written back after
                        // opening, so it holds the same value as before the backup load.
                        string lastUsedPath = Program.LastUsedPathProjects;
                        try
                        {
                            // false skips the save prompt; OpenProject also catches its own errors
                            // and reports them as ERROR_OPEN.
                            OpenProject(youngest, false);
                            // Clearing the file name makes the next SaveProject go through the
                            // Save As dialog, because it saves in place only when FileName is
                            // non-empty.
                            Program.CurrentProject.Properties.FileName = "";
                            // Removes the "Backup_" marker from the name, so for example
                            // "Backup_Demo" becomes "Demo"; the window title below is rebuilt from
                            // the result.
                            Program.CurrentProject.Name = Program.CurrentProject.Name.Replace("Backup_", "");
                            Program.MainApplication.Text = "Ixvara Designer 2 - " + Program.CurrentProject.Name;
                            Program.LastUsedPathProjects = lastUsedPath;
                        }
                        catch { }
                    }
                }
            }
            catch (Exception)
            {
                // Only failures while listing the folder or reading file times reach here, since
                // errors in the opening step are swallowed by the inner catch.
                MessageBox.Show(RM.GetString("ERROR_LOAD_MR_BACKUP"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Interactive open: it asks about unsaved changes and shows the file dialog in the form's
        /// last-used folder. It then remembers the chosen folder and opens the file without asking
        /// again.
        /// </summary>
        public void OpenProject()
        {
            if (!this.AskIfProjectUnsafed())
                return;

            // An empty lastUsedPathProjects leaves the dialog at its default folder.
            if (lastUsedPathProjects != "")
                this.openFileDialogProject.InitialDirectory = lastUsedPathProjects;

            if (this.openFileDialogProject.ShowDialog(this) == DialogResult.OK)
            {
                this.lastUsedPathProjects = Directory.GetParent(this.openFileDialogProject.FileName).FullName;
                string filename = this.openFileDialogProject.FileName;
                OpenProject(filename, false);
            }
        }

        /// <summary>
        /// Opens a .tcp file synchronously or starts a background import for a .tpd file; any other
        /// extension does nothing. disableEventExecution stays set for the whole call, and the
        /// finally block clears it on every path, including the early return and exceptions.
        /// </summary>
        [STAThread]
        public void OpenProject(string filename, bool showAskIfProjectUnsafedDialog)
        {
            try
            {
                this.disableEventExecution = true;
                if (showAskIfProjectUnsafedDialog && !this.AskIfProjectUnsafed())
                    return;

                if (!File.Exists(filename))
                    MessageBox.Show(RM.GetString("ERROR_OPEN"));
                else if (filename.EndsWith(".tpd"))
                {
                    // The import target is the source path with ".tpd" replaced by ".tcp", for
                    // example "a.tpd" becomes "a.tcp"; BackgroundImportWork reads this array.
                    importArgs = new string[] { filename, filename.Replace(".tpd", ".tcp") };

                    SCDesigner.App.AppCode.BackgroundWorker bw = new SCDesigner.App.AppCode.BackgroundWorker(new System.Threading.ThreadStart(BackgroundImportWork));
                    bw.TaskCompleted += new EventHandler(importWorker_TaskCompleted);
                    bw.BackgroundError += new EventHandler(importWorker_BackgroundError);
                    // The method returns right after the worker starts, so the finally block
                    // clears disableEventExecution while the import is still running;
                    // importWorker_TaskCompleted sets it again when the import ends.
                    bw.Start();
                }
                else if (filename.EndsWith(".tcp"))
                {
                    // A null result is reported as ERROR_OPEN and the current project is left
                    // unchanged.
                    DesignerProject p = DesignerProject.Load(filename);
                    if (p == null)
                        MessageBox.Show(RM.GetString("ERROR_OPEN"));
                    else
                    {
                        // The file is added to the recent-files list only after a successful load.
                        p.AddToMRU(filename);

                        if (Program.CurrentProject != null)
                            Program.CurrentProject.Dispose();
                        // The loaded project is not used directly: the old project is disposed, a
                        // new empty one becomes current, the form registers on it, and CopyProject
                        // then fills it from p.
                        Program.CurrentProject = new DesignerProject();
                        this.AddMainFormAsListener();

                        // The name is the file name without ".tcp", so "C:\x\Demo.tcp" gives
                        // "Demo", and it is put into Unicode normalization form C if it is not
                        // already.
                        p.Name = Path.GetFileName(filename).Replace(".tcp", "");
                        if (!p.Name.IsNormalized())
                            p.Name = p.Name.Normalize();

                        DesignerProject.CopyProject(p, Program.CurrentProject);
                        // Apple-device projects switch to the iPhone view; others close that view
                        // and fit the page to the current size.
                        if (Program.CurrentProject.IsAppleDevice)
                        {
                            this.OpenIPhoneView();
                        }
                        else
                        {
                            this.CloseIPhoneView();
                            FitPageToCurrentSize();
                        }
                        UpdateMainForm();
                        Cursor.Current = Cursors.Default;
                        // Cleared before ActivePageIndex is set and the two change handlers are
                        // called, so these run with disableEventExecution false.
                        disableEventExecution = false;
                        Program.CurrentProject.ActivePageIndex = 0;
                        OnCurrentProject_SelectionOfPageChangedEvent();
                        OnCurrentProject_ZoomValueChangedEvent();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(RM.GetString("ERROR_OPEN"));
            }
            finally
            {
                this.disableEventExecution = false;
            }
        }

        /// <summary>
        /// Called when the import worker reports a failure; e is cast to
        /// BackgroundWorkerErrorEventArgs and only the exception message is shown.
        /// </summary>
        private void importWorker_BackgroundError(object sender, EventArgs e)
        {
            BackgroundWorkerErrorEventArgs args = (BackgroundWorkerErrorEventArgs)e;
            MessageBox.Show(args.Error.Message);
        }

        /// <summary>
        /// Runs when the import worker finishes. On a non-UI thread it posts itself to the form's
        /// thread with BeginInvoke and returns, and the posted call then takes the path below.
        /// </summary>
        private void importWorker_TaskCompleted(object sender, EventArgs e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker method = null;
                    if (method == null)
                    {
                        method = delegate { importWorker_TaskCompleted(sender, e); };
                    }
                    this.BeginInvoke(method);
                    return;
                }

                DesignerProject p = null;
                this.disableEventExecution = true;
                try
                {
                    // importedProject is null when the import threw in BackgroundImportWork; both
                    // that case and an exception here end in the error message.
                    p = DesignerProject.CreateFromProjectProperties(importedProject);
                }
                catch { }
                if (p == null)
                {
                    MessageBox.Show("Error in importing the project");
                    disableEventExecution = false;
                }
                else
                {
                    if (Program.CurrentProject != null)
                        Program.CurrentProject.Dispose();

                    // The name comes from the imported project's file name without ".tcp".
                    p.Name = System.IO.Path.GetFileName(importedProject.FileName).Replace(".tcp", "");
                    
                    // From here on this follows the same sequence as opening a .tcp file: a new
                    // current project, listener registration, copy, view choice, and then the page
                    // and zoom updates with events enabled.
                    Program.CurrentProject = new DesignerProject();
                    this.AddMainFormAsListener();
                    DesignerProject.CopyProject(p, Program.CurrentProject);
                    if (Program.CurrentProject.IsAppleDevice)
                    {
                        this.OpenIPhoneView();
                    }
                    else
                    {
                        this.CloseIPhoneView();
                        FitPageToCurrentSize();
                    }
                    UpdateMainForm();
                    Cursor.Current = Cursors.Default;
                    disableEventExecution = false;
                    Program.CurrentProject.ActivePageIndex = 0;
                    OnCurrentProject_SelectionOfPageChangedEvent();
                    OnCurrentProject_ZoomValueChangedEvent();
                }
            }
            catch (System.Threading.ThreadStateException) { 
            }
        }

        /// <summary>
        /// Runs on the worker thread and shares its data through static fields: it reads importArgs
        /// (source and target paths) and writes importedProject. It resets importedProject to null
        /// first, so a failed import leaves null for importWorker_TaskCompleted to check.
        /// </summary>
        private static void BackgroundImportWork()
        {
            importedProject = null;
            try
            {
                // The wait cursor is cleared again on the UI thread in importWorker_TaskCompleted.
                Cursor.Current = Cursors.WaitCursor;
                importedProject = scdesigner.ProjectImporter.ImportProject(importArgs);
            }
            catch { }
        }

        #region Project actions
        /// <summary>
        /// Without saveAs, and with a file name already set, the project is saved in place.
        /// Otherwise the Save As dialog is shown. Returns false when that dialog is cancelled.
        /// Save errors are shown to the user and return false.
        /// </summary>
        public bool SaveProject(bool saveAs)
        {
            if (Program.CurrentProject != null)
            {
                if (!saveAs && Program.CurrentProject.Properties.FileName != "")
                {
                    if (!Program.CurrentProject.Save(Program.CurrentProject.Properties.FileName))
                    {
                        MessageBox.Show(Program.CurrentProject.ErrorOnSave);
                        return false;
                    }
                    else
                        UpdateMRUMenuentry();
                }
                else
                {
                    // An empty lastUsedPathProjects leaves the dialog at its default folder.
                    if (lastUsedPathProjects != "")
                        this.saveFileDialogProject.InitialDirectory = lastUsedPathProjects;

                    // The dialog is pre-filled with the project name plus ".tcp".
                    this.saveFileDialogProject.FileName = Program.CurrentProject.Name + ".tcp";

                    DialogResult result = this.saveFileDialogProject.ShowDialog(this);
                    // Set after the dialog has closed, so it affects later uses of this dialog and
                    // not the current one.
                    this.saveFileDialogProject.RestoreDirectory = true;
                    if (result == DialogResult.OK)
                    {
                        lastUsedPathProjects = Directory.GetParent(this.saveFileDialogProject.FileName).FullName;
                        Program.CurrentProject.Properties.FileName = this.saveFileDialogProject.FileName;
                        // The name is the text between the folder and ".tcp". For example,
                        // "C:\p\My.tcp" gives from 5 and count 7, so Substring(5, 2) returns "My".
                        int from = Program.CurrentProject.Properties.FileName.Length - Path.GetFileName(Program.CurrentProject.Properties.FileName).Length;
                        int count = Program.CurrentProject.Properties.FileName.LastIndexOf(".tcp");
                        // The name is taken from the chosen path before saving, so the saved
                        // project already carries it.
                        Program.CurrentProject.Name = Program.CurrentProject.Properties.FileName.Substring(from, count - from);

                        // The save goes to the chosen path; after a success the recent-files menu
                        // entry is refreshed.
                        if (!Program.CurrentProject.Save(this.saveFileDialogProject.FileName))
                        {
                            MessageBox.Show(Program.CurrentProject.ErrorOnSave);
                            return false;
                        }
                        else
                            UpdateMRUMenuentry();
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
            }
            // Also returns true when no project is open, since nothing needed saving.
            return true;
        }
        #endregion

        #region Page actions
        /// <summary>
        /// Creates a project first when none exists. Without the creation dialog, a page with a
        /// unique name, the project's resolution and a unique ID is built, and it is appended after
        /// the last page using the template page.
        /// </summary>
        private void AddNewPage(bool usePageCreationDialog)
        {
            PageProperties page = null;
            if (Program.CurrentProject == null)
            {
                CreateNewProject();
            }

            if (!usePageCreationDialog)
            {
                string name = Program.CurrentProject.CreateDistinctPageName(RM.GetString("PAGE"));
                page = new PageProperties(name, Program.CurrentProject.Properties.Resolution, Program.CurrentProject.Properties.CreateUniquePageID());
            }

            if (page != null)
            {
                page.Template = Program.CurrentProject.Design.TemplatePage;
                // Index Pages.Count places the page after the last existing page.
                Program.CurrentProject.InsertPage(Program.CurrentProject.Pages.Count, page, true);
            }
        }

        private void RemovePage(int pageIndex, bool useAreYouSureDialog)
        {
            // A false result from RemovePageAt is reported as ERROR_DELETE_PAGE.
            if (!Program.CurrentProject.RemovePageAt(pageIndex, true, useAreYouSureDialog))
                MessageBox.Show(RM.GetString("ERROR_DELETE_PAGE"));
        }
        #endregion

        #region Object actions
        /// <summary>
        /// After one confirmation, removes each control from the page, asking at most once about
        /// locked controls. It records the removed properties and their former list indices so that
        /// a single undo step covers the whole removal.
        /// </summary>
        private void RemoveControls(SCPage page, List<SCObject> controls, bool useAreYouSureDialog)
        {
            if (page != null && controls != null && controls.Count > 0)
            {
                string strQuestion = "";
                if (controls.Count == 1)
                    strQuestion = RM.GetString("DELETE_OBJECT_1");
                else
                    strQuestion = RM.GetString("DELETE_OBJECTS_1");

                // Answering No removes nothing and skips the event and tree refresh below.
                if (MessageBox.Show(strQuestion + RM.GetString("DELETE_OBJECT_2"), RM.GetString("DELETE_OBJECT_TITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bool isLockedOk = false;
                    bool question_asked = false;
                    
                    List<ControlProperties> removedProperties = new List<ControlProperties>();
                    List<int> positions = new List<int>();
                    foreach (SCObject o in controls)
                    {
                        // The lock question comes at the first locked control, and its answer
                        // applies to every later locked control in the list.
                        if (o.LockPositionAndSize && !question_asked)
                        {
                            if (MessageBox.Show(RM.GetString("DELETE_LOCKED_OBJECTS"), RM.GetString("DELETE_LOCKED_TITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                isLockedOk = true;
                            question_asked = true;
                        }

                        if (!o.LockPositionAndSize || isLockedOk)
                        {
                            // Both lists are filled at the front, so they end in reverse removal
                            // order. Each position is read just before its removal, after earlier
                            // removals have shifted the list. For example, removing controls at
                            // indices 1 and 3 in that order records 1 and then 2, so positions
                            // becomes [2, 1].
                            removedProperties.Insert(0, o.Properties);
                            positions.Insert(0, page.Properties.Controls.IndexOf(o.Properties));

                            // When RemoveControl reports failure, the two entries just added are
                            // taken off again, so both lists only describe controls that were
                            // actually removed.
                            if (!page.RemoveControl(o, false))
                            {
                                removedProperties.RemoveAt(0);
                                positions.RemoveAt(0);
                            }
                        }
                    }
                    if (removedProperties.Count > 0)
                    {
                        // The step stores the active page index, the removed properties and their
                        // positions, in that order.
                        Program.UndoBuffer.AddStep(new TCUndoStep(TCUndoStep.UndoStepType.ObjectsRemoved, new List<object>() { Program.CurrentProject.ActivePageIndex, removedProperties, positions }));
                    }
                    // The page change event and the control tree refresh run after any confirmed
                    // delete, even one where no control was removed.
                    this.OnPage_ChangedEvent();
                    UpdateTreeViewControls();
                }
            }
        }
        #endregion
    }
}
