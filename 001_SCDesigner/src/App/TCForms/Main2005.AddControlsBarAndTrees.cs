/*
 * Implements the toolbar, toolbox and tree-view handlers of the main designer form against the
 * shared Program.CurrentProject. Moving commands down edits the focused item's command list in
 * place and then rebuilds the list view. The play button saves a temporary project file, locates
 * an external player executable and starts it. Each toolbox button press stores the object type in
 * selectedDrawObjectType and then calls ReactOnMouseDown. A later MouseMove of the same type past
 * the drag threshold creates a fresh SC object and starts a drag with it. The element and control
 * trees turn node selection, check boxes and label edits into changes of focus, visibility and
 * names in the project.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Data;
using System.Diagnostics;
using SCDesigner.App.SCControls;
using SCDesigner.App.TCControls;

using SharedLibrary;
using SharedLibrary.Code;
using SharedLibrary.Code.Properties;
using SharedLibrary.Components;
using SharedLibrary.Devices;

using System.Collections.Generic;
using ProjectElement = SCDesigner.App.TCForms.ProjectStructure.Element;

namespace SCDesigner.App.TCForms
{
public partial class Main2005 : System.Windows.Forms.Form
{
    // DownButton; danach wird die aktular selektierte Action um genau eine Stelle nach hinten im Katalog verschoben. 
    // Falls die Action bereits die letzte im KAtalog war passiert gar nichts.
	private void toolbarBtnDown_ExecuteCommand(Object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
	{
        // Nothing happens without an open project, a focused item and at least one selected
        // command row.
        if (Program.CurrentProject != null && Program.CurrentProject.FocusedItem != null)
        {
            if (listViewCommands.SelectedItems.Count > 0)
            {
                // repop records whether any command moved, and newSelection collects the row
                // indices to reselect after the rebuild.
                bool repop = false;
                object oct = Program.CurrentProject.FocusedItem;
                List<int> newSelection = new List<int>();
                if (oct is SCObject)
                {
                    SCObject sco = (SCObject)oct;
                    // limit is the highest index a command may occupy and still move down; it
                    // starts at the last index of the command list.
                    int limit = sco.Commands.Count - 1;
                    // The selection is walked from its end, so a lower command moves first and
                    // frees room for the one above it. Example: five commands with rows 1 and 2
                    // selected: row 2 moves to 3, then row 1 moves to 2, and newSelection becomes
                    // [3, 2].
                    for (int i = listViewCommands.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        ListViewItem selected = listViewCommands.SelectedItems[i];
                        int index = selected.Index;
                        // A command that can't move further down, because it is last or sits
                        // right above a selected command that stays, keeps its place and its
                        // selection. If every selected command is skipped,
                        // repop stays false and the list is not rebuilt.
                        if (index < limit)
                        {
                            IxvaraCommand ic = sco.Commands[index];
                            // Removing and reinserting at index + 1 swaps the command with its
                            // lower neighbour, because the list shrinks by one before the insert.
                            sco.Commands.RemoveAt(index);
                            sco.Commands.Insert(index + 1, ic);
                            newSelection.Add(index + 1);
                            repop = true;
                        }
                        else
                        {
                            newSelection.Add(index);
                            limit = index - 1;
                        }
                    }
                }
                // Project elements such as macros or timers carry their own command list and are
                // handled with the same limit logic as SC objects.
                if (oct is ProjectElement)
                {
                    ProjectElement pe = (ProjectElement)oct;
                    int limit = pe.Commands.Count - 1;
                    for (int i = listViewCommands.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        ListViewItem selected = listViewCommands.SelectedItems[i];
                        int index = selected.Index;
                        if (index < limit)
                        {
                            IxvaraCommand ic = pe.Commands[index];
                            pe.Commands.RemoveAt(index);
                            pe.Commands.Insert(index + 1, ic);
                            newSelection.Add(index + 1);
                            repop = true;
                        }
                        else
                        {
                            newSelection.Add(index);
                            limit = index - 1;
                        }
                    }
                }
                if (repop)
                {
                    // The list is rebuilt from the model, so the view is only refreshed when the
                    // model order actually changed.
                    UpdateCommandsList(newSelection);
                }
            }
        }
    }

	// PlayButton; erzeugt eine temporäre Projektdatei	
	private void toolbarBtnPlay_ExecuteCommand(Object sender, BCGSoft.Controls.Shared.ExecuteCommandEventArgs e)
	{
        // Any exception from saving, file checks or process start ends in a message box instead of
        // leaving the handler.
        try
        {
            // write temp file
            string fileName = Program.Settings.PathProjects + "\\tempIPhoneProject.tcp";
            // The whole project is written to a fixed temporary file in the projects folder, and
            // the player gets that file as its argument.
            if (Program.CurrentProject.SaveForDebugViewer(fileName))
            {
                // succ turns false only when no candidate path exists, and turns true again if the
                // user picks a matching executable.
                bool succ = true;
                // prove existence of DebugViewer in standard path (App.Path)
                // in default dir of other repositories
                if (!System.IO.File.Exists(Program.Settings.PathIxvaraPC))
                {
                    // If the stored player path does not exist, a fixed fallback path is tried
                    // next and stored in the settings.
                    Program.Settings.PathIxvaraPC = @"C:\Users\devuser\Documents\Visual Studio 2010\Projects\Ixvara2\IxvaraPC2\bin\Debug\IxvaraPC2.exe";
                }
                // in the default folder of the installation process
                if (!System.IO.File.Exists(Program.Settings.PathIxvaraPC))
                {
                    string path = System.Windows.Forms.Application.StartupPath;
                    // This cuts the last folder off the startup path so the player is looked for
                    // in a sibling folder.
                    path = System.IO.Path.GetDirectoryName(path);
                    // The player is then searched in the install layout, for example under
                    // "<parent of startup folder>\Ixvara PC 2.0\IxvaraPC2.exe".
                    Program.Settings.PathIxvaraPC = path + @"\Ixvara PC 2.0\IxvaraPC2.exe";
                }
                // in the folder of the last manual select
                if (!System.IO.File.Exists(Program.Settings.PathIxvaraPC))
                {
                    // After both fallbacks fail, the user is told and asked to pick the executable
                    // by hand.
                    succ = false;
                    System.Windows.Forms.MessageBox.Show(RM.GetString("ERROR_ISEOPC_NOT_FOUND"));
                    using (OpenFileDialog f = new OpenFileDialog())
                    {
                        f.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                        f.Filter = "IxvaraPC2.exe|IxvaraPC2.exe";
                        // Cancelling the dialog leaves succ false, so nothing is started, and the
                        // settings keep the last path that failed.
                        if (f.ShowDialog(this) == DialogResult.OK)
                        {
                            // The dialog filter alone does not stop a typed-in path, so the chosen
                            // file name is checked again before it is stored.
                            if (f.FileName.EndsWith("IxvaraPC2.exe"))
                            {
                                Program.Settings.PathIxvaraPC = f.FileName;
                                succ = true;
                            }
                            else
                            {
                                MessageBox.Show(RM.GetString("ERROR_WRONG_APPLICATION"));
                            }
                        }
                    }
                }
                // The -p switch passes the quoted temp file path, so paths with spaces reach the
                // player as one argument.
                if (succ)
                {
                    // execute in debug mode
                    ExecuteApplication(Program.Settings.PathIxvaraPC, "-p \"" + fileName + "\"");
                }
            }
            else
            {
                // A failed save shows an error and skips the player search entirely.
                MessageBox.Show(RM.GetString("ERROR_SAVE_FILE"));
            }
        }
        catch (System.Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Starts the executable with the given argument string and returns at once without waiting for
    /// it. Exceptions from Process.Start go to the caller.
    /// </summary>
    private void ExecuteApplication(string appName, string args)
    {
        ProcessStartInfo psi = new ProcessStartInfo(appName, args);
        System.Diagnostics.Process.Start(psi);
    }

	/// <summary>
	/// Toggles the toolbox between a wide panel with image and text and a narrow panel at the
	/// splitter's minimum size with images only.
	/// </summary>
	private void btnShowHide_Click(object sender, EventArgs e)
	{
		this.showFullControlBar = !this.showFullControlBar;
		if (this.showFullControlBar)
		{
			// make larger
            splitContainer1.SplitterDistance = SPLITTER_EXTENDED_SIZE;
            btnShowHide.Image = SCDesigner.Properties.Resources.navigate_left2;
            foreach (ToolStripItem item in toolStripAddControls.Items)
            {
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
		}
		else
		{
			// make smaller
            splitContainer1.SplitterDistance = splitContainer1.Panel1MinSize;
            btnShowHide.Image = SCDesigner.Properties.Resources.navigate_right2;
            foreach (ToolStripItem item in toolStripAddControls.Items)
            {
                item.DisplayStyle = ToolStripItemDisplayStyle.Image;
            }
		}
        // The page area changes size with the splitter, so the page is fitted again after either
        // toggle.
        FitPageToCurrentSize();
	}

    /// <summary>
    /// Clears the checked state of every ToolStripButton in the toolbox. Other tool strip item
    /// kinds are left alone.
    /// </summary>
    private void UncheckAllButtons()
    {
        foreach (Object item in this.toolStripAddControls.Items)
        {
            if (item is ToolStripButton)
            {
                ToolStripButton tb = (ToolStripButton)item;
                tb.Checked = false;
            }
        }
    }

    /// <summary>
    /// Handles a press on a toolbox button after the caller has set selectedDrawObjectType. Only
    /// one button stays checked afterwards.
    /// </summary>
    private void ReactOnMouseDown(MouseEventArgs e, ToolStripButton btn)
	{
        mouseClickedInToolstripAddControls = true;
        // The old state must be read before UncheckAllButtons clears it, or a single click could
        // never toggle the button off.
        bool bPressed = btn.Checked;

        UncheckAllButtons();
		// A non-left press only unchecks all buttons and leaves selectedDrawObjectType as the
		// caller set it.
		if (e.Button == MouseButtons.Left )
		{
			if (e.Clicks == 1)
			{
                // The press position is the origin for the drag-distance test in ReactOnMouseMove.
                mouseStartPosition = new Point(e.X, e.Y);
				btn.Checked = !bPressed;
                if (btn.Checked)
                {
                    // Indeterminate marks a one-shot selection, and Checked (double click) marks a
                    // repeat selection flagged by selectForRepeatOperation.
                    btn.CheckState = CheckState.Indeterminate;
                }
                else
                {
                    btn.CheckState = CheckState.Unchecked;
                    // Toggling the button off clears the draw type, so a following MouseMove does
                    // not start a drag.
                    selectedDrawObjectType = ObjectType.TYPE_NONE;
                }
                selectForRepeatOperation = false;
            }
            else if (e.Clicks == 2)
            {
                // The second MouseDown of a double click always leaves the button checked,
                // whatever the first click did.
                btn.Checked = true;
                btn.CheckState = CheckState.Checked;
                selectForRepeatOperation = true;
			}
		}
	}

	/// <summary>
	/// Starts a drag of a new SC object once the left button has moved far enough from the press
	/// point, but only for the type pressed last.
	/// </summary>
	private void ReactOnMouseMove(MouseEventArgs e, ToolStripButton btn, ObjectType type)
	{
        if (mouseClickedInToolstripAddControls && e.Button == MouseButtons.Left && selectedDrawObjectType == type)
        {
            mouseClickedInToolstripAddControls = true;
            // The distance is the straight-line pixel distance from mouseStartPosition.
            double dist = Math.Sqrt(Math.Pow(mouseStartPosition.X - e.X, 2) + Math.Pow(mouseStartPosition.Y - e.Y, 2));
            // Integer division halves the system drag size. Example: a 4 by 4 drag size gives a
            // threshold of 2, so a 3 pixel move starts the drag.
            if (dist > SystemInformation.DragSize.Height / 2 || dist > SystemInformation.DragSize.Width / 2)
            {
                // Clearing the type and the button before the drag means one press yields at most
                // one dragged object.
                selectedDrawObjectType = ObjectType.TYPE_NONE;
                btn.Checked = false;
                btn.CheckState = CheckState.Unchecked;
                SCObject so = null;
                switch (type)
                {
                    case ObjectType.TYPE_BUTTON:
                        so = new SCButton();
                        break;

                    case ObjectType.TYPE_CHART:
                        so = new SCChart();
                        break;

                    case ObjectType.TYPE_FADER:
                        so = new SCFader();
                        break;

                    case ObjectType.TYPE_MEDIA:
                        so = new SCMedia();
                        break;

                    case ObjectType.TYPE_INDICATOR:
                        so = new SCIndicator();
                        break;

                    case ObjectType.TYPE_KEYBOARD:
                        so = new SCKeyboard();
                        break;

                    case ObjectType.TYPE_LABEL:
                        so = new SCLabel();
                        break;

                    case ObjectType.TYPE_STATUSBAR:
                        so = new SCStatusBar();
                        break;

                    case ObjectType.TYPE_TEXTFIELD:
                        so = new SCTextfield();
                        break;

                    case ObjectType.TYPE_WEBBROWSER:
                        so = new SCWebBrowser();
                        break;

                }
                // A project-wide unique id is set before dragging, so the drop target receives an
                // object that is already identifiable.
                so.Id = Program.CurrentProject.Properties.CreateUniqueId();
                // The new object itself is the drag data; DoDragDrop returns only when the drop or
                // cancel has finished.
                this.DoDragDrop(so, DragDropEffects.All);
            }
        }
    }

    /// <summary>
    /// Each toolbox button has a MouseDown and a MouseMove handler. MouseDown sets the type before
    /// ReactOnMouseDown, so that MouseMove's type check matches the same button.
    /// </summary>
    private void tbBtnAddButton_MouseDown(object sender, MouseEventArgs e)
    {
        selectedDrawObjectType = ObjectType.TYPE_BUTTON;
        ReactOnMouseDown(e, tbBtnAddButton);
    }

    private void tbBtnAddButton_MouseMove(object sender, MouseEventArgs e)
    {
        ReactOnMouseMove(e, tbBtnAddButton, ObjectType.TYPE_BUTTON);
    }

    private void tbBtnAddFader_MouseDown(object sender, MouseEventArgs e)
    {
        selectedDrawObjectType = ObjectType.TYPE_FADER;
        ReactOnMouseDown(e, tbBtnAddFader);
    }

    private void tbBtnAddFader_MouseMove(object sender, MouseEventArgs e)
    {
        ReactOnMouseMove(e, tbBtnAddFader, ObjectType.TYPE_FADER);
    }

    private void tbBtnAddTextfield_MouseDown(object sender, MouseEventArgs e)
    {
        selectedDrawObjectType = ObjectType.TYPE_TEXTFIELD;
        ReactOnMouseDown(e, tbBtnAddTextfield);
    }

    private void tbBtnAddTextfield_MouseMove(object sender, MouseEventArgs e)
    {
        ReactOnMouseMove(e, tbBtnAddTextfield, ObjectType.TYPE_TEXTFIELD);
    }

    private void tbBtnAddKeyboard_MouseDown(object sender, MouseEventArgs e)
    {
        selectedDrawObjectType = ObjectType.TYPE_KEYBOARD;
        ReactOnMouseDown(e, tbBtnAddKeyboard);
    }

    private void tbBtnAddKeyboard_MouseMove(object sender, MouseEventArgs e)
    {
        ReactOnMouseMove(e, tbBtnAddKeyboard, ObjectType.TYPE_KEYBOARD);
    }

    private void tbBtnAddLabel_MouseDown(object sender, MouseEventArgs e)
    {
        selectedDrawObjectType = ObjectType.TYPE_LABEL;
        ReactOnMouseDown(e, tbBtnAddLabel);
    }

    private void tbBtnAddLabel_MouseMove(object sender, MouseEventArgs e)
    {
        ReactOnMouseMove(e, tbBtnAddLabel, ObjectType.TYPE_LABEL);
    }

    private void tbBtnAddIndicator_MouseDown(object sender, MouseEventArgs e)
    {
        selectedDrawObjectType = ObjectType.TYPE_INDICATOR;
        ReactOnMouseDown(e, tbBtnAddIndicator);
    }

    private void tbBtnAddIndicator_MouseMove(object sender, MouseEventArgs e)
    {
        ReactOnMouseMove(e, tbBtnAddIndicator, ObjectType.TYPE_INDICATOR);
    }

    private void tbBtnAddStatusbar_MouseDown(object sender, MouseEventArgs e)
    {
        selectedDrawObjectType = ObjectType.TYPE_STATUSBAR;
        ReactOnMouseDown(e, tbBtnAddStatusbar);
    }

    private void tbBtnAddStatusbar_MouseMove(object sender, MouseEventArgs e)
    {
        ReactOnMouseMove(e, tbBtnAddStatusbar, ObjectType.TYPE_STATUSBAR);
    }

    private void tbBtnAddMedia_MouseDown(object sender, MouseEventArgs e)
    {
        selectedDrawObjectType = ObjectType.TYPE_MEDIA;
        ReactOnMouseDown(e, tbBtnAddMedia);
    }

    private void tbBtnAddMedia_MouseMove(object sender, MouseEventArgs e)
    {
        ReactOnMouseMove(e, tbBtnAddMedia, ObjectType.TYPE_MEDIA);
    }

    private void tbBtnAddChart_MouseDown(object sender, MouseEventArgs e)
    {
        selectedDrawObjectType = ObjectType.TYPE_CHART;
        ReactOnMouseDown(e, tbBtnAddChart);
    }

    private void tbBtnAddChart_MouseMove(object sender, MouseEventArgs e)
    {
        ReactOnMouseMove(e, tbBtnAddChart, ObjectType.TYPE_CHART);
    }

    private void tbBtnAddWebbrowser_MouseDown(object sender, MouseEventArgs e)
    {
        selectedDrawObjectType = ObjectType.TYPE_WEBBROWSER;
        ReactOnMouseDown(e, tbBtnAddWebbrowser);
    }

    private void tbBtnAddWebbrowser_MouseMove(object sender, MouseEventArgs e)
    {
        ReactOnMouseMove(e, tbBtnAddWebbrowser, ObjectType.TYPE_WEBBROWSER);
    }

	/// <summary>
	/// Selecting a node in the elements tree moves the project focus to the matching element.
	/// </summary>
	private void treeViewElements_AfterSelect(object sender, TreeViewEventArgs e)
	{
		SetFocusedElement(treeViewElements.SelectedNode);
    }

    /// <summary>
    /// Click selection in the controls tree is handled here only while the focus is on neither a
    /// page nor an SC object.
    /// </summary>
    private void treeViewControls_MouseUp(object sender, MouseEventArgs e)
    {
        if (Program.CurrentProject.FocusedItem == null || (!(Program.CurrentProject.FocusedItem is SCPage) && !(Program.CurrentProject.FocusedItem is SCObject)))
        {
            // GetNodeAt returns null on empty space, and SetFocusedControl then clears the focus.
            TreeNode node = treeViewControls.GetNodeAt(e.Location);
            if (e.Button == MouseButtons.Left)
            {
                treeViewControls.SelectedNode = node;
                SetFocusedControl(treeViewControls.SelectedNode);
            }
        }
    }

    /// <summary>
    /// Top-level page nodes cannot be unchecked, but an unchecked page node may still be checked.
    /// </summary>
    private void treeViewControls_BeforeCheck(object sender, TreeViewCancelEventArgs e)
    {
        if (e.Node != null && e.Node.Level == 0)
        {
            if (e.Node.Checked)
            {
                e.Cancel = true;
            }
        }
    }

	// Methode wird genutzt um das Häkchen im Listenfeld unter "Controls" und das Sichtbarkeitsattribut an den UI-Objekten gleichzuschalten
    private void treeViewControls_AfterCheck(object sender, TreeViewEventArgs e)
    {
        // Only nodes below page level change object visibility. Page nodes were already limited in
        // BeforeCheck.
        if (e.Node != null && e.Node.Level > 0)
        {
            // For a group node, setting each child's Checked raises this handler again for that
            // child, which sets its object's visibility. Object events stay off during that loop.
            if (e.Node.ImageIndex == 9) // group
            {
                Program.CallObjectEvents = false;
                foreach (TreeNode item in e.Node.Nodes)
                {
                    item.Checked = e.Node.Checked;
                }
                Program.CallObjectEvents = true;
                if (!e.Node.Checked)
                {
                    // Hiding a group moves the focus to the active page, so no hidden object stays
                    // focused.
                    Program.CurrentProject.FocusedItem = Program.CurrentProject.ActivePage;
                }
            }
            else
            {
                bool check = e.Node.Checked;
                string text = e.Node.Text;
                // Node text may carry a suffix after ", R:". The last such part is cut off to get
                // the control name, for example "Fader1, R:2" becomes "Fader1".
                if (text.Contains(", R:"))
                {
                    text = text.Substring(0, text.LastIndexOf(", R:"));
                }
                // A node whose background has alpha 0, such as an unset Color.Empty, is handled
                // alone. A coloured node is handled with all nodes in SelectedNodes.
                if (e.Node.BackColor.A == 0)
                {
                    // Find with false searches only the active page's direct children by name, and
                    // the first match is used.
                    Control[] ctrl = Program.CurrentProject.ActivePage.Controls.Find(text, false);
                    Control toSelect = null;
                    if (ctrl.Length > 0)
                    {
                        toSelect = ctrl[0];
                    }
                    if (toSelect != null && toSelect is SCObject)
                    {
                        ((SCObject)toSelect).ShowInDesignView = check;
                        // Hiding an object also unselects it, so hidden objects do not stay in the
                        // design selection.
                        if (check == false)
                        {
                            ((SCObject)toSelect).UnSelect();
                        }
                    }
                }
                else
                {
                    // The handler is detached while selected nodes are checked in code, so those
                    // changes do not call it again. It is attached again at the end of the branch.
                    this.treeViewControls.AfterCheck -= treeViewControls_AfterCheck;
                    bool found = false;
                    foreach (TreeNode node in this.treeViewControls.SelectedNodes)
                    {
                        node.Checked = check;
                        // Resetting the background to the tree's own colour removes the highlight
                        // used to mark the multi-selection.
                        node.BackColor = treeViewControls.BackColor;
                        {
                            string nodeText = node.Text;
                            if (nodeText.Contains(", R:"))
                            {
                                nodeText = nodeText.Substring(0, nodeText.LastIndexOf(", R:"));
                            }
                            Control[] ctrl = Program.CurrentProject.ActivePage.Controls.Find(nodeText, false);
                            Control toSelect = null;
                            if (ctrl.Length > 0)
                            {
                                toSelect = ctrl[0];
                            }
                            if (toSelect != null && toSelect is SCObject)
                            {
                                found = true;
                                ((SCObject)toSelect).ShowInDesignView = check;
                                if (check == false)
                                {
                                    ((SCObject)toSelect).UnSelect();
                                }
                            }
                        }
                    }
                    // When no selected node names a control on the active page, the clicked node's
                    // own text is used instead.
                    if (!found)
                    {
                        // if for ungrouped elements in grouped list clicked box, e.g. stops only one group affected but not all nodes
                        Control[] ctrl = Program.CurrentProject.ActivePage.Controls.Find(text, false);
                        Control toSelect = null;
                        if (ctrl.Length > 0)
                        {
                            toSelect = ctrl[0];
                        }
                        if (toSelect != null && toSelect is SCObject)
                        {
                            found = true;
                            ((SCObject)toSelect).ShowInDesignView = check;
                            if (check == false)
                            {
                                ((SCObject)toSelect).UnSelect();
                            }
                        }
                    }
                    if (!check)
                    {
                        // Hiding clears the tree's multi-selection, while showing keeps it.
                        treeViewControls.SelectedNodes = null;
                    }
                    this.treeViewControls.AfterCheck += treeViewControls_AfterCheck;
                }
            }
        }
    }

	// Nach dem Benennung der Seite muss die neue Bezeichnung im TreeView abgetragen werden
    private void treeViewControls_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
        // Label is null when the edit was cancelled, and then nothing is renamed.
        if (e.Label != null)
        {
            // Page names go through CreateDistinctPageName, so a duplicate label yields a distinct
            // name instead of a clash.
            if (Program.CurrentProject.FocusedItem is SCPage)
            {
                ((SCPage)Program.CurrentProject.FocusedItem).Name = Program.CurrentProject.CreateDistinctPageName(e.Label);
            }
            else
            {
                // Object events stay off during the renames and are switched on again before the
                // single change event below.
                Program.CallObjectEvents = false;
                // Editing a group node at level 1 creates a group from the selected objects, named
                // by the new label.
                if (e.Node.Level == 1 && e.Node.ImageIndex == 9)
                {
                    // group
                    Program.CurrentProject.CreateNewGroup(Program.CurrentProject.ActivePage.SelectedObjects, e.Label);
                }
                else if (Program.CurrentProject.ActivePage.SelectedObjects.Count == 1)
                {
                    // only one object
                    if (Program.CurrentProject.FocusedItem is SCObject)
                    {
                        ((SCObject)Program.CurrentProject.FocusedItem).Name = Program.CurrentProject.CreateDistinctObjectName(e.Label, false);
                    }
                }
                else
                {
                    // multiple Selection
                    foreach (SCObject sco in Program.CurrentProject.ActivePage.SelectedObjects)
                    {
                        // In a multi-selection, each object gets a distinct name from the same
                        // label, with true passed to the name builder.
                        sco.Name = Program.CurrentProject.CreateDistinctObjectName(e.Label, true);
                    }
                }
                Program.CallObjectEvents = true;
                // When at least one object is selected, a single change event is raised after
                // the renames, with events switched back on.
                if (Program.CurrentProject.ActivePage.SelectedObjects.Count > 0)
                    Program.CurrentProject.ActivePage.SelectedObjects[0].CallChangedEvent(true);
            }
            // The tree is rebuilt from the project, so the edited node shows the final distinct
            // name and is scrolled into view.
            UpdateTreeViewControls();
            e.Node.EnsureVisible();
        }
    }

    #region IxvaraPC Simulation
    /// <summary>
    /// Maps a node of the elements tree to the project object at the same index in the collection
    /// of its parent category. Root nodes and no selection clear the focus.
    /// </summary>
    private void SetFocusedElement(TreeNode selectedNode)
    {
        if (selectedNode == null || selectedNode.Parent == null)
        {
            Program.CurrentProject.FocusedItem = null;
            // Without a selected element there is nothing to remove, so the remove button is
            // disabled.
            toolbarBtnRemoveElement.Enabled = false;
        }
        else
        {
            // Nodes whose text matches the localized device-self, application-self or logic
            // strings cannot be removed.
            if (selectedNode.Text == RM.GetString("STRING_DEVICE_SELF") || selectedNode.Text == RM.GetString("STRING_APPLICATION_SELF") || selectedNode.Text == RM.GetString("STRING_LOGIC"))
            {
                toolbarBtnRemoveElement.Enabled = false;
            }
            else
            {
                toolbarBtnRemoveElement.Enabled = true;
            }
            // The node's index among its siblings is used directly as the collection index, so the
            // tree order must match the collection order.
            int iIndex = selectedNode.Index;
            if (selectedNode.Parent == treeViewElements.Nodes["nodeDevices"])
            {
                // Devices are read from the project itself, and the other categories from the
                // project's Properties.
                Program.CurrentProject.FocusedItem = Program.CurrentProject.Devices[iIndex];
            }
            else if (selectedNode.Parent == treeViewElements.Nodes["nodeMacros"])
            {
                Program.CurrentProject.FocusedItem = Program.CurrentProject.Properties.MacroFunctions[iIndex];
            }
            else if (selectedNode.Parent == treeViewElements.Nodes["nodeTimers"])
            {
                Program.CurrentProject.FocusedItem = Program.CurrentProject.Properties.Timers[iIndex];
            }
            else if (selectedNode.Parent == treeViewElements.Nodes["nodeVariables"])
            {
                Program.CurrentProject.FocusedItem = Program.CurrentProject.Properties.SystemVariables[iIndex];
            }
            else if (selectedNode.Parent == treeViewElements.Nodes["nodeOnLoadCommands"])
            {
                Program.CurrentProject.FocusedItem = Program.CurrentProject.Properties.OnLoadCommands[iIndex];
            }
            else if (selectedNode.Parent == treeViewElements.Nodes["nodeScheduledCommands"])
            {
                Program.CurrentProject.FocusedItem = Program.CurrentProject.Properties.ScheduledCommands[iIndex];
            }
            else if (selectedNode.Parent == treeViewElements.Nodes["nodeHardwareButtons"])
            {
                Program.CurrentProject.FocusedItem = Program.CurrentProject.Properties.HardwareCommands[iIndex];
            }
            else if (selectedNode.Parent == treeViewElements.Nodes["nodeAudioFiles"])
            {
                // A node under a category not listed here keeps the previous focus, while the
                // remove button is still enabled.
                Program.CurrentProject.FocusedItem = Program.CurrentProject.Properties.AudioFiles[iIndex];
            }
        }
    }

    /// <summary>
    /// Maps a node of the controls tree to a page, a group or a single object on the page. Level 0
    /// is a page, and groups are nodes with image index 9.
    /// </summary>
    private void SetFocusedControl(TreeNode selectedNode)
    {
        if (selectedNode == null)
        {
            Program.CurrentProject.FocusedItem = null;
        }
        else
        {
            // Clicking an inactive page only switches the active page. Clicking the active page
            // moves the focus from its objects to the page.
            if (selectedNode.Level == 0)
            {
                // page
                if (Program.CurrentProject.ActivePageIndex != selectedNode.Index)
                {
                    // page is inactive
                    Program.CurrentProject.ActivePageIndex = selectedNode.Index;
                }
                else if (!(Program.CurrentProject.FocusedItem is SCPage))
                {
                    // change focused control to page
                    Program.CurrentProject.ActivePage.UnselectAllObjects();
                    Program.CurrentProject.FocusedItem = Program.CurrentProject.ActivePage;
                }
            }
            else
            {
                // A non-group node at level 2 sits inside a group, so its page is the grandparent.
                if (selectedNode.ImageIndex != 9 && selectedNode.Level == 2)
                {
                    // page is inactive; child selected
                    if (Program.CurrentProject.ActivePageIndex != selectedNode.Parent.Parent.Index)
                    {
                        // Any other node below page level has the page as its parent, and that
                        // page is made active first.
                        Program.CurrentProject.ActivePageIndex = selectedNode.Parent.Parent.Index;
                    }
                }
                else if (Program.CurrentProject.ActivePageIndex != selectedNode.Parent.Index)
                {
                    // page is inactive
                    Program.CurrentProject.ActivePageIndex = selectedNode.Parent.Index;
                }

                // Without Ctrl or Shift held alone, the old selection is cleared before the group
                // is selected. Holding both keys at once also clears it.
                if (selectedNode.ImageIndex == 9)
                {
                    // group selected
                    if ((Control.ModifierKeys != Keys.Control && Control.ModifierKeys != Keys.Shift))
                    {
                        Program.CurrentProject.ActivePage.UnselectAllObjects();
                    }
                    Program.CurrentProject.ActivePage.SelectGroupObjects(selectedNode.Text);
                    // check only if control is in a certain group and set focused control to first, which is enough
                    foreach (Control ctrl in Program.CurrentProject.ActivePage.Controls)
                    {
                        // Every page control is treated as an SCObject here, and the first member
                        // of the group gets the focus.
                        if (((SCObject)ctrl).GroupName == selectedNode.Text)
                        {
                            Program.CurrentProject.FocusedItem = ctrl;
                            break;
                        }
                    }
                }
                else
                {
                    // element is selected
                    string text = selectedNode.Text;
                    // The ", R:" suffix is cut off as in the check handler, so the text matches
                    // the control's Name.
                    if (text.Contains(", R:"))
                    {
                        text = text.Substring(0, text.LastIndexOf(", R:"));
                    }
                    Control[] ctrl = Program.CurrentProject.ActivePage.Controls.Find(text, false);
                    if (ctrl.Length > 0)
                    {
                        // The object is focused and also selected on the page. A name with no
                        // match changes nothing.
                        Program.CurrentProject.FocusedItem = ctrl[0];
                        ((SCObject)ctrl[0]).Select();
                    }
                }
            }
        }
    }
    #endregion

    #region 
    //this event is fired when the user starts dragging a treeview node
    private void treeViewElements_ItemDrag(Object sender, System.Windows.Forms.ItemDragEventArgs e)
    {
        // The item parameter returns the node being dragged. set it selected
        // before that of the drag operation
        TreeNode dragNode = (TreeNode)e.Item;
        // Setting SelectedNode raises AfterSelect, so the dragged element is focused before the
        // drag starts.
        treeViewElements.SelectedNode = dragNode;
        // Category root nodes cannot be dragged. Only nodes with a parent start a drag.
        if (dragNode != null && dragNode.Parent != null)
        {
            // keyboard devices are not allowed to drag to controls
            bool dragAllowed = true;
            if (dragNode.Parent == treeViewElements.Nodes["nodeDevices"])
            {
                // Devices are looked up by node text, and keyboard devices are kept out of any
                // drag.
                IxvaraDevice dev = Program.CurrentProject.Properties.FindDevice(dragNode.Text);
                if (dev != null && dev is DeviceKeyboard)
                {
                    dragAllowed = false;
                }
            }
            if (dragAllowed)
            {
                // The tree node itself is the drag data, and drop targets read the element from
                // it.
                DoDragDrop(dragNode, DragDropEffects.All);
            }
        }

    }
    #endregion
}
}
