/*
 * Edits the touch-panel layout held in SCDesigner.Project.IPhoneStructure, a three-level structure
 * of floors, rooms and elements, and writes every change straight into that list. Each structural
 * change (add, remove, move, drag, rename) edits the Floors list first and then calls
 * UpdateTreeView, which rebuilds the whole TreeView so that node indexes at each level again equal
 * list indexes. Nearly every handler depends on that mapping to find its model object. Selecting a
 * node runs treeViewStructure_AfterSelect, which shows the property panels for that element type
 * and loads their values; the panel controls then write edits back as they change. Command lists
 * are handled through one shared context menu: the list box it opens on is stored in
 * sourceListBox, and GetCommandAt maps a row of that box to a position in the element's mixed
 * Events list.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace scdesigner.IPhone
{
    public partial class IPhoneEditForm : UserControl
    {
        public delegate void Closed();
        public event Closed ClosedEvent;

        public string Name = "";
        public List<SCEvent> AdditionalCommands;
        /// <summary>
        /// List box that the context menu or a mouse press last came from. ctxMenuEvents_Opening
        /// and the MouseDown handlers set it, and every command handler reads it to decide which
        /// trigger list it works on. It is null when the menu opened over a control that is not a
        /// ListBox.
        /// </summary>
        private ListBox sourceListBox;
        /// <summary>
        /// Enabled while a drag is over the tree: treeViewStructure_DragEnter turns it on, and
        /// DragLeave or a completed DragDrop turns it off again.
        /// </summary>
        private System.Windows.Forms.Timer timerDrag = new System.Windows.Forms.Timer();

        public IPhoneEditForm()
        {
            InitializeComponent();

            // Drops any nodes left from initialisation; the tree is only ever filled from Floors
            // by UpdateTreeView.
            treeViewStructure.Nodes.Clear();
            HideAllControlPanels();
            // Until a node is selected only btnAddFloor stays usable;
            // treeViewStructure_AfterSelect enables the rest according to the level of the
            // selected node.
            btnFloorRemove.Enabled = btnRoomAdd.Enabled = btnRoomRemove.Enabled = btnSwitchAdd.Enabled = btnSwitchRemove.Enabled = btnMoveDown.Enabled = btnMoveUp.Enabled = false;
            Name = "TEST";

            // Both combos list raw enum values, so SelectedItem is a boxed ControlIcon or
            // RoomCategory and the SelectedIndexChanged handlers cast it straight back.
            comboSnapperCategory.DataSource = Enum.GetValues(typeof(ControlIcon));
            comboRoomCategory.DataSource = Enum.GetValues(typeof(RoomCategory));

            // Panels shown alone sit at the top-left of panel1. Panels shown together with others
            // (float value, snapper, snapper category, on/off value) get lower default positions
            // so they can stack. treeViewStructure_AfterSelect moves several of them again per
            // element type, and those positions stay until another branch changes them.
            Point p = new Point(6, 6);

            panelBlindsControl.Location = p;
            panelButton.Location = p;
            panelCustomSelectTool.Location = p;
            panelCustomSlider.Location = p;
            panelFloatValue.Location = new Point(6, 100);
            panelRoom.Location = p;
            panelSnapper.Location = new Point(6, 160);
            panelSnapperCategory.Location = new Point(6, 350);
            panelOnOffValue.Location = new Point(6, 130);
            panelValueDisplay.Location = p;
            panelEmpty.Location = p;
            
            // Edits made in the value/title list reach the selected iCustomSelect through
            // valueTitleList_ChangedEvent.
            valueTitleList.ChangedEvent += new SharedLibrary.Controls.ValueTitleList.Changed(valueTitleList_ChangedEvent);

        }

        /// <summary>
        /// Hides all twelve property panels inside panel1. treeViewStructure_AfterSelect calls it
        /// first and then shows only the panels for the new selection. Panel locations are left
        /// untouched.
        /// </summary>
        private void HideAllControlPanels()
        {
            panelBlindsControl.Visible =
            panelButton.Visible =
            panelCustomSelectTool.Visible =
            panelCustomSlider.Visible =
            panelFloatValue.Visible =
            panelRoom.Visible =
            panelSnapper.Visible =
            panelSnapperCategory.Visible =
            panelOnOffValue.Visible =
            panelValueDisplay.Visible =
            panelEmpty.Visible =
            panelSliderChanges.Visible = false;

        }

        /// <summary>
        /// Every edit in this form goes to the list returned by SCDesigner.Project.IPhoneStructure.
        /// The index of each floor, room and element in it equals the Index of its tree node, which
        /// is how the handlers find their model object.
        /// </summary>
        private List<Floor> Floors
        {
            get { return SCDesigner.Project.IPhoneStructure; }
        }

        /// <summary>
        /// Rebuilds the tree from the project and selects the first floor in rename mode. With no
        /// floors nothing is selected and the panels are reset.
        /// </summary>
        public void UpdateWindow()
        {
            UpdateTreeView(0, 0, null, true);
        }

        /// <summary>
        /// Clears and rebuilds the whole tree from Floors, then selects the node at the given level
        /// and index. For levels 1 and 2 the node must also sit under a parent whose text equals
        /// parentNode.Text. parentNode is usually a node of the tree that was just cleared, so only
        /// its label is compared. With editMode set, the selected node opens for renaming, which is
        /// how newly added items get their name typed in.
        /// </summary>
        private void UpdateTreeView(int level, int index, TreeNode parentNode, bool editMode)
        {
            treeViewStructure.Nodes.Clear();

            TreeNode tnSelectedNode = null;
            int floorCount = 0;
            int roomCount = 0;
            int elementCount = 0;
            TreeNode newNode;
            foreach (Floor f in Floors)
            {
                newNode = new TreeNode(f.Name, 0, 0);
                // Level 0 ignores parentNode, so floor callers pass null; the && order keeps
                // parentNode from being read in that case.
                if (level == 0
                && floorCount == index)
                {
                    tnSelectedNode = newNode;
                }

                roomCount = 0;

                foreach (Room r in f.Rooms)
                {
                    TreeNode newChildNode = new TreeNode(r.Name, 1, 1);
                    // Matching is by label text. If two floors share a name, the later matching
                    // room wins, because the loop keeps overwriting tnSelectedNode. Example: level
                    // 1, index 0 and a parent labelled "Etage 1" select the first room under the
                    // floor labelled "Etage 1".
                    if (level == 1
                       && roomCount == index
                        && parentNode.Text == newNode.Text)
                    {
                        tnSelectedNode = newChildNode;
                    }

                    elementCount = 0;
                    foreach (iLabel s in r.Switches)
                    {
                        TreeNode newChildChildNode = new TreeNode(s.Name, 2, 2);
                        if (level == 2
                           && elementCount == index
                            && parentNode.Text == newChildNode.Text)
                        {
                            tnSelectedNode = newChildChildNode;
                        }

                        // Elements of the types listed here get image 2; every other element type
                        // gets image 5. Floors use image 0 and rooms image 1.
                        if (s is iButton || s is iCustomSelect
                                || s is iCustomSlider
                                || s is iCustomSwitch
                                || s is iValueDisplay)
                        {
                            newChildChildNode.ImageIndex = newChildChildNode.SelectedImageIndex = 2;
                        }
                        else
                        {
                            newChildChildNode.ImageIndex = newChildChildNode.SelectedImageIndex = 5;
                        }

                        newChildNode.Nodes.Add(newChildChildNode);
                        elementCount++;
                    }

                    newNode.Nodes.Add(newChildNode);
                    roomCount++;

                }

                treeViewStructure.Nodes.Add(newNode);
                floorCount++;
            }

            // Every level is expanded so the selected node is never hidden inside a collapsed
            // parent.
            treeViewStructure.ExpandAll();
            if (tnSelectedNode != null)
            {
                treeViewStructure.SelectedNode = tnSelectedNode;

                if (editMode)
                {
                    treeViewStructure.LabelEdit = true;
                    treeViewStructure.SelectedNode.BeginEdit();
                }
            }
            else
            {
                // Nothing matched, for example index -1 after deleting the first item, so no
                // AfterSelect event fires. Calling the handler directly hides the panels and
                // disables the buttons that need a selection.
                treeViewStructure_AfterSelect(null, null);
            }
        }

        /// <summary>
        /// Refills the command list boxes of the selected element from its Events, routing each
        /// event into the box for its Trigger. Only the boxes of the matching element type are
        /// cleared. selectedIndex is applied only in the plain iButton branch, where it is clamped
        /// to the list. Callers pass an index taken before the refill, such as the old selection or
        /// the old item count.
        /// </summary>
        private void UpdateListBoxes(int selectedIndex)
        {
            // Only element nodes carry events; floor and room selections leave every list box as
            // it is.
            if (treeViewStructure.SelectedNode.Level == 2)
            {
                TreeNode tnRoomNode = treeViewStructure.SelectedNode;

                iLabel ibase = Floors[tnRoomNode.Parent.Parent.Index].Rooms[tnRoomNode.Parent.Index].Switches[tnRoomNode.Index];

                // Tested before iBlindsControl and iButton, so an iSnapper fills its own four
                // boxes: shift left, shift right, click and change. Events with any other trigger
                // are not shown.
                if (ibase is iSnapper)
                {
                    iSnapper iswitch = (iSnapper)ibase;

                    listBoxShiftLeftEvents.Items.Clear();
                    listBoxShiftRightEvents.Items.Clear();
                    listBoxButtonEvents.Items.Clear();
                    listBoxSliderChangeEvents.Items.Clear();

                    foreach (SCEvent evt in iswitch.Events)
                    {
                        // Each row reads as the display name plus its parameter values in order.
                        // For example, DisplayName "Set" with values 5 and 10 gives "Set (5, 10)".
                        // With no Parameter array the name stands alone, and an empty array gives
                        // "Set ()".
                        string s = evt.DisplayName;

                        if (evt.Parameter != null)
                        {
                            s += " (";
                            for (int i = 0; i < evt.Parameter.Length; ++i)
                            {
                                SCParameter p = evt.Parameter[i];
                                s += p.Value.ToString();
                                if (i < evt.Parameter.Length - 1)
                                {
                                    s += ", ";
                                }
                            }
                            s += ")";
                        }

                        if (evt.Trigger == (int)EventTrigger.OnShiftLeft)
                        {
                            listBoxShiftLeftEvents.Items.Add(s);
                        }
                        else if (evt.Trigger == (int)EventTrigger.OnShiftRight)
                        {
                            listBoxShiftRightEvents.Items.Add(s);
                        }
                        else if (evt.Trigger == (int)EventTrigger.OnClick)
                        {
                            listBoxButtonEvents.Items.Add(s);
                        }
                        else if (evt.Trigger == (int)EventTrigger.OnChange)
                        {
                            listBoxSliderChangeEvents.Items.Add(s);
                        }
                    }
                }
                else if (ibase is iBlindsControl)
                {
                    // Blinds controls split their events over four boxes by left/right and
                    // click/down triggers; events with other triggers are skipped.
                    iBlindsControl iswitch = (iBlindsControl)ibase;

                    listBoxLeftClickEvents.Items.Clear();
                    listBoxLeftDownEvents.Items.Clear();
                    listBoxRightClickEvents.Items.Clear();
                    listBoxRightDownEvents.Items.Clear();

                    foreach (SCEvent evt in iswitch.Events)
                    {
                        string s = evt.DisplayName;

                        if (evt.Parameter != null)
                        {
                            s += " (";
                            for (int i = 0; i < evt.Parameter.Length; ++i)
                            {
                                SCParameter p = evt.Parameter[i];
                                s += p.Value.ToString();
                                if (i < evt.Parameter.Length - 1)
                                {
                                    s += ", ";
                                }
                            }
                            s += ")";
                        }

                        if (evt.Trigger == (int)EventTrigger.OnLeftClick)
                        {
                            listBoxLeftClickEvents.Items.Add(s);
                        }
                        else if (evt.Trigger == (int)EventTrigger.OnLeftDown)
                        {
                            listBoxLeftDownEvents.Items.Add(s);
                        }
                        else if (evt.Trigger == (int)EventTrigger.OnRightClick)
                        {
                            listBoxRightClickEvents.Items.Add(s);
                        }
                        else if (evt.Trigger == (int)EventTrigger.OnRightDown)
                        {
                            listBoxRightDownEvents.Items.Add(s);
                        }
                    }

                }
                else if (ibase is iButton)
                {
                    // Every event of a plain button is listed in Events order, whatever its
                    // Trigger.
                    iButton iswitch = (iButton)ibase;

                    listBoxButtonEvents.Items.Clear();

                    foreach (SCEvent evt in iswitch.Events)
                    {
                        string s = evt.DisplayName;

                        if (evt.Parameter != null)
                        {
                            s += " (";
                            for (int i = 0; i < evt.Parameter.Length; ++i)
                            {
                                SCParameter p = evt.Parameter[i];
                                s += p.Value.ToString();
                                if (i < evt.Parameter.Length - 1)
                                {
                                    s += ", ";
                                }
                            }
                            s += ")";
                        }

                        listBoxButtonEvents.Items.Add(s);
                    }

                    // Clamp: -1 becomes 0, and an index past the end becomes the last row, so 5
                    // with three rows selects row 2. With no rows the result is -1, which leaves
                    // nothing selected.
                    if (selectedIndex < 0)
                        selectedIndex = 0;

                    if (selectedIndex >= listBoxButtonEvents.Items.Count)
                        selectedIndex = listBoxButtonEvents.Items.Count - 1;

                    listBoxButtonEvents.SelectedIndex = selectedIndex;
                }
            }
        }


        /// <summary>
        /// Places a new element next to the selection: it is appended to a selected room, or
        /// inserted right after a selected element in the same room. The tree is then rebuilt with
        /// the new element selected and in rename mode. With a floor or nothing selected nothing
        /// happens; btnSwitchAdd is only enabled for rooms and elements.
        /// </summary>
        private void AddNewSwitch(iLabel newSwitch)
        {
            if (treeViewStructure.SelectedNode != null)
            {
                if (treeViewStructure.SelectedNode.Level == 1)
                {
                    // The child count before adding equals the new element's index, so a room with
                    // 3 elements puts it at index 3.
                    int index = treeViewStructure.SelectedNode.Nodes.Count;

                    Floors[treeViewStructure.SelectedNode.Parent.Index].Rooms[treeViewStructure.SelectedNode.Index].Switches.Add(newSwitch);

                    UpdateTreeView(2, index, treeViewStructure.SelectedNode, true);
                }
                else if (treeViewStructure.SelectedNode.Level == 2)
                {
                    int index = treeViewStructure.SelectedNode.Index;
                    int count = treeViewStructure.SelectedNode.Parent.Nodes.Count;

                    Floors[treeViewStructure.SelectedNode.Parent.Parent.Index].Rooms[treeViewStructure.SelectedNode.Parent.Index].Switches.Insert(index + 1, newSwitch);

                    UpdateTreeView(2, index + 1, treeViewStructure.SelectedNode.Parent, true);
                }
            }
        }


        /// <summary>
        /// Names the new floor from the current floor count, so 3 floors give "Etage 4"; after
        /// deletions a name can repeat. With no selection the floor is appended. Otherwise it goes
        /// right after the floor that contains the selected node, whatever that node's level.
        /// </summary>
        private void btnAddFloor_Click(object sender, EventArgs e)
        {
            int floorCount = treeViewStructure.Nodes.Count;            

            string newFloorName = "Etage " + (floorCount + 1);

            if (treeViewStructure.SelectedNode == null)
            {
                Floors.Add(new Floor(newFloorName));

                UpdateTreeView(0, Floors.Count - 1, null, true);
                return;
            }

            int oldLvl = treeViewStructure.SelectedNode.Level;
            int index = treeViewStructure.SelectedNode.Index;

            // Climbs from a room or element to its floor. An element in floor 1 gives index 1, and
            // the new floor is inserted at 2.
            if (oldLvl == 1)
            {
                index = treeViewStructure.SelectedNode.Parent.Index;
            }
            else if (oldLvl == 2)
            {
                index = treeViewStructure.SelectedNode.Parent.Parent.Index;
            }

            Floors.Insert(index + 1, new Floor(newFloorName));
            UpdateTreeView(0, index + 1, null, true);

        }

        /// <summary>
        /// Deletes the selected floor, with all its rooms, after a yes/no prompt, then selects the
        /// floor above it. For the first floor, index -1 matches nothing and the panels are reset.
        /// </summary>
        private void btnFloorRemove_Click(object sender, EventArgs e)
        {
            if (treeViewStructure.SelectedNode != null
                && treeViewStructure.SelectedNode.Level == 0)
            {
                if (MessageBox.Show("Möchten Sie die Etage '" + treeViewStructure.SelectedNode.Text + "' wirklich löschen?", "Etage löschen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    int index = treeViewStructure.SelectedNode.Index;

                    if (treeViewStructure.SelectedNode.Level == 0)
                    {
                        Floors.RemoveAt(index);
                        UpdateTreeView(0, index - 1, null, false);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a room named "Raum" plus a number with no space, such as "Raum3" for a floor that
        /// has two rooms. A selected floor gets the room at the end; a selected room gets it
        /// inserted right after itself in the same floor. New rooms start with RoomCategory.Remote
        /// and open for renaming.
        /// </summary>
        private void btnRoomAdd_Click(object sender, EventArgs e)
        {
            if (treeViewStructure.SelectedNode != null)
            {
                string roomNewName = "Raum";

                if (treeViewStructure.SelectedNode.Level == 0)
                {
                    int c = treeViewStructure.SelectedNode.Nodes.Count;
                    roomNewName += (c + 1);

                    Floors[treeViewStructure.SelectedNode.Index].Rooms.Add(new Room(roomNewName, RoomCategory.Remote));

                    UpdateTreeView(1, c, treeViewStructure.SelectedNode, true);
                }
                else if (treeViewStructure.SelectedNode.Level == 1)
                {
                    int index = treeViewStructure.SelectedNode.Index;
                    int c = treeViewStructure.SelectedNode.Parent.Nodes.Count;
                    roomNewName += (c + 1);

                    Floors[treeViewStructure.SelectedNode.Parent.Index].Rooms.Insert(index + 1, new Room(roomNewName, RoomCategory.Remote));

                    UpdateTreeView(1, index + 1, treeViewStructure.SelectedNode.Parent, true);
                }
            }
        }

        /// <summary>
        /// Deletes the selected room and its elements after confirmation, then selects the room
        /// above it in the same floor, found through the floor's label.
        /// </summary>
        private void btnRoomRemove_Click(object sender, EventArgs e)
        {
            if (treeViewStructure.SelectedNode != null
                && treeViewStructure.SelectedNode.Level == 1)
            {
                if (MessageBox.Show("Möchten Sie den Raum '" + treeViewStructure.SelectedNode.Text + "' wirklich löschen?", "Raum löschen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    int index = treeViewStructure.SelectedNode.Index;

                    Floors[treeViewStructure.SelectedNode.Parent.Index].Rooms.RemoveAt(index);
                    UpdateTreeView(1, index - 1, treeViewStructure.SelectedNode.Parent, false);
                }
            }
        }

        /// <summary>
        /// Deletes the selected element after confirmation and selects the previous element of the
        /// room; removing the first element leaves nothing selected.
        /// </summary>
        private void btnSwitchRemove_Click(object sender, EventArgs e)
        {
            if (treeViewStructure.SelectedNode != null
                && treeViewStructure.SelectedNode.Level == 2)
            {
                if (MessageBox.Show("Möchten Sie das Element '" + treeViewStructure.SelectedNode.Text + "' wirklich löschen?", "Element löschen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    int index = treeViewStructure.SelectedNode.Index;

                    Floors[treeViewStructure.SelectedNode.Parent.Parent.Index].Rooms[treeViewStructure.SelectedNode.Parent.Index].Switches.RemoveAt(index);
                    UpdateTreeView(2, index - 1, treeViewStructure.SelectedNode.Parent, false);
                }
            }
        }

        /// <summary>
        /// Swaps the selected floor, room or element with the one before it and reselects it at its
        /// new index. Both positions receive clones rather than the original objects.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (treeViewStructure.SelectedNode != null)
            {
                int level = treeViewStructure.SelectedNode.Level;
                int index = treeViewStructure.SelectedNode.Index;

                // The first item has no predecessor and is left alone; btnMoveUp is also disabled
                // for it.
                if (index > 0)
                {
                    TreeNode tnParent = treeViewStructure.SelectedNode.Parent;

                    if (level == 0)
                    {
                        Floor temp = Floors[index].Clone();
                        Floors[index] = Floors[index - 1].Clone();
                        Floors[index - 1] = temp;
                    }
                    else if (level == 1)
                    {
                        Room temp = Floors[tnParent.Index].Rooms[index].Clone();

                        Floors[tnParent.Index].Rooms[index] = Floors[tnParent.Index].Rooms[index - 1].Clone();
                        Floors[tnParent.Index].Rooms[index - 1] = temp;
                    }
                    else
                    {
                        iLabel temp = Floors[tnParent.Parent.Index].Rooms[tnParent.Index].Switches[index].Clone();

                        Floors[tnParent.Parent.Index].Rooms[tnParent.Index].Switches[index] = Floors[tnParent.Parent.Index].Rooms[tnParent.Index].Switches[index - 1].Clone();
                        Floors[tnParent.Parent.Index].Rooms[tnParent.Index].Switches[index - 1] = temp;
                    }
                    UpdateTreeView(level, index - 1, tnParent, false);
                }
            }
        }

        /// <summary>
        /// Works like btnMoveUp_Click, towards the end of the list. It has no bound check of its
        /// own and relies on treeViewStructure_AfterSelect enabling btnMoveDown only when a
        /// following sibling exists.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (treeViewStructure.SelectedNode != null)
            {
                int level = treeViewStructure.SelectedNode.Level;
                int index = treeViewStructure.SelectedNode.Index;
                TreeNode tnParent = treeViewStructure.SelectedNode.Parent;

                if (level == 0)
                {
                    Floor temp = Floors[index].Clone();
                    Floors[index] = Floors[index + 1].Clone();
                    Floors[index + 1] = temp;
                }
                else if (level == 1)
                {
                    Room temp = Floors[tnParent.Index].Rooms[index].Clone();

                    Floors[tnParent.Index].Rooms[index] = Floors[tnParent.Index].Rooms[index + 1].Clone();
                    Floors[tnParent.Index].Rooms[index + 1] = temp;
                }
                else
                {
                    iLabel temp = Floors[tnParent.Parent.Index].Rooms[tnParent.Index].Switches[index].Clone();

                    Floors[tnParent.Parent.Index].Rooms[tnParent.Index].Switches[index] = Floors[tnParent.Parent.Index].Rooms[tnParent.Index].Switches[index + 1].Clone();
                    Floors[tnParent.Parent.Index].Rooms[tnParent.Index].Switches[index + 1] = temp;
                }
                UpdateTreeView(level, index + 1, tnParent, false);
            }
        }

        /// <summary>
        /// Creates the touch control manager on first use, keeps it in SCDesigner for later clicks,
        /// and shows it modally.
        /// </summary>
        private void btnSendToIPod_Click(object sender, EventArgs e)
        {
            if (SCDesigner.TouchControlManager == null)
            {
                SCDesigner.TouchControlManager = new SCTouchControlManager(SCDesigner.App);
            }

            SCDesigner.TouchControlManager.ShowDialog();
        }

        /// <summary>
        /// Suggests a file name built from the current year, month, day, hour and minute, joined
        /// without zero padding. It then exports Floors as XML to the chosen path; cancelling the
        /// dialog writes nothing.
        /// </summary>
        private void btnSaveXml_Click(object sender, EventArgs e)
        {
            string timestamp = DateTime.Now.Year + "" + DateTime.Now.Month + "" + DateTime.Now.Day + "_" + DateTime.Now.Hour + "" + DateTime.Now.Minute;
            string filename = "iphone_" + timestamp + ".xml";
            saveFileDialog1.FileName = filename;
            saveFileDialog1.Filter = "XML-Dateien (*.xml)|*.xml";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                IPhone.ProjectToIPhoneXml(Floors, saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Central selection handler: hides every panel, disables the structure buttons, then
        /// enables and fills whatever fits the selected level and element type. UpdateTreeView also
        /// calls it directly with null arguments when nothing is selected. Setting control values
        /// here raises their ValueChanged or SelectedIndexChanged handlers, which write the same
        /// values back to the model.
        /// </summary>
        private void treeViewStructure_AfterSelect(object sender, TreeViewEventArgs e)
        {
            HideAllControlPanels();

            btnFloorRemove.Enabled = btnRoomAdd.Enabled = btnRoomRemove.Enabled = btnSwitchAdd.Enabled = btnSwitchRemove.Enabled = btnMoveDown.Enabled = btnMoveUp.Enabled = false;

            if (treeViewStructure.SelectedNode != null)
            {
                TreeNode tn = treeViewStructure.SelectedNode;

                if (tn.Level == 0)
                {
                    btnFloorRemove.Enabled = btnRoomAdd.Enabled = true;

                    // The move buttons depend on siblings: up needs one before the node and down
                    // one after it. btnMoveDown_Click relies on this.
                    if (tn.Index > 0)
                    {
                        btnMoveUp.Enabled = true;
                    }

                    if (tn.Index < treeViewStructure.Nodes.Count - 1)
                    {
                        btnMoveDown.Enabled = true;
                    }

                    panelEmpty.Visible = true;
                }
                else
                {
                    if (tn.Index > 0)
                    {
                        btnMoveUp.Enabled = true;
                    }

                    if (tn.Index < tn.Parent.Nodes.Count - 1)
                    {
                        btnMoveDown.Enabled = true;
                    }

                    if (tn.Level == 1)
                    {
                        btnRoomAdd.Enabled = btnRoomRemove.Enabled = btnSwitchAdd.Enabled = true;

                        panelRoom.Visible = true;
                        // Loading the room's category fires
                        // comboRoomCategory_SelectedIndexChanged, which stores the same value
                        // back.
                        Room r = Floors[tn.Parent.Index].Rooms[tn.Index];
                        comboRoomCategory.SelectedItem = r.Category;
                    }
                    else
                    {
                        btnSwitchRemove.Enabled = btnSwitchAdd.Enabled = true;

                        iLabel ibase = Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index];

                        // iBlindsControl is tested before iButton, so a control that matches both
                        // shows only the blinds panel.
                        if (ibase is iBlindsControl)
                        {
                            panelBlindsControl.Visible = true;

                            UpdateListBoxes(0);

                        }
                        else if (ibase is iButton)
                        {
                            panelButton.Visible = true;

                            UpdateListBoxes(0);

                        }

                        // This is a separate if rather than an else-if, so an element can show
                        // this panel together with one chosen above.
                        if (ibase is iSwitch)
                        {
                            panelOnOffValue.Visible = true;

                            iSwitch iswitch = (iSwitch)ibase;
                            // The radio button's ImageIndex doubles as state: 7 means a command is
                            // set and 6 means none. radioBtnOnOffValue_Click reads it to decide
                            // what a click does.
                            if (iswitch.OnOffEvent != null)
                            {
                                labelOnOffEvent.Text = iswitch.OnOffEvent.DisplayName;
                                radioBtnOnOffValue.ImageIndex = 7;
                                btnEditOnOffCommand.Visible = true;
                            }
                            else
                            {
                                labelOnOffEvent.Text = "[undefiniert]";
                                radioBtnOnOffValue.ImageIndex = 6;
                                btnEditOnOffCommand.Visible = false;
                            }
                        }

                        if (ibase is iSlider)
                        {
                            iSlider iswitch = (iSlider)ibase;

                            panelFloatValue.Visible = panelSnapperCategory.Visible = panelSliderChanges.Visible = true;
                            // Sliders stack three panels, so their positions are set on every
                            // selection; they stay at these places afterwards until another branch
                            // moves them.
                            panelSnapperCategory.Location = new Point(6, 200);
                            panelFloatValue.Location = new Point(6, 162);
                            panelSliderChanges.Location = new Point(6, 240);
                            UpdateListBoxes(0);
                            if (iswitch.FloatEvent != null)
                            {
                                labelFloatEvent.Text = iswitch.FloatEvent.DisplayName;
                                radioBtnFloatValue.ImageIndex = 7;
                                btnEditFloatCommand.Visible = true;
                            }
                            else
                            {
                                labelFloatEvent.Text = "[undefiniert]";
                                radioBtnFloatValue.ImageIndex = 6;
                                btnEditFloatCommand.Visible = false;
                            }

                            comboSnapperCategory.SelectedItem = iswitch.Category;
                            // These two controls accept -10000 to 10000; NumericUpDown throws
                            // ArgumentOutOfRangeException for a value outside that range.
                            numericUpDownSliderMin.Value = iswitch.MinValue;
                            numericUpDownSliderMax.Value = iswitch.MaxValue;
                        }
                        else if (ibase is iSnapper)
                        {
                            // Snappers place panelSnapperCategory below panelSnapper, which starts
                            // at y 160.
                            panelSnapper.Visible = panelSnapperCategory.Visible = true;
                            panelSnapperCategory.Location = new Point(6, 270);
                            UpdateListBoxes(0);
                            comboSnapperCategory.SelectedItem = ((iSnapper)ibase).Category;
                        }
                        else if (ibase is iCustomSelect)
                        {
                            panelCustomSelectTool.Visible = true;

                            iCustomSelect iswitch = (iCustomSelect)ibase;
                            // Hands the element's Values to the list control; edits come back
                            // through valueTitleList_ChangedEvent.
                            valueTitleList.Entries = iswitch.Values;
                        }
                        else if (ibase is iCustomSlider)
                        {
                            panelCustomSlider.Visible = true;

                            iCustomSlider iswitch = (iCustomSlider)ibase;

                            // These three controls accept 0 to 255 and throw
                            // ArgumentOutOfRangeException for values outside that range.
                            sliderMinVal.Value = iswitch.MinValue;
                            sliderMaxVal.Value = iswitch.MaxValue;
                            sliderStepCount.Value = iswitch.StepCount;
                        }
                        else if (ibase is iCustomSwitch)
                        {
                            panelEmpty.Visible = true;
                        }
                        else if (ibase is iValueDisplay)
                        {
                            iValueDisplay iswitch = (iValueDisplay)ibase;

                            panelValueDisplay.Visible = true;
                            // The value display shares panelFloatValue, moved up to sit under
                            // panelValueDisplay.
                            panelFloatValue.Location = new Point(6, 65);
                            panelFloatValue.Visible = true;

                            txtUnitString.Text = iswitch.Unit;
                            numericUpDownPrecision.Value = iswitch.DecimalPlaces;

                            if (iswitch.FloatEvent != null)
                            {
                                labelFloatEvent.Text = iswitch.FloatEvent.DisplayName;
                                radioBtnFloatValue.ImageIndex = 7;
                                btnEditFloatCommand.Visible = true;
                            }
                            else
                            {
                                labelFloatEvent.Text = "[undefiniert]";
                                radioBtnFloatValue.ImageIndex = 6;
                                btnEditFloatCommand.Visible = false;
                            }

                        }
                        else if (ibase.GetType() == typeof(iLabel))
                        {
                            panelEmpty.Visible = true;
                        }


                    }

                }
            }
        }

        /// <summary>
        /// Writes a non-empty new label into the matching floor, room or element name. e.Label is
        /// null when editing ends without a change, so nothing is written then. An empty label
        /// cancels the edit, shows a message and reopens editing on the same node.
        /// </summary>
        private void treeViewStructure_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                if (e.Label.Length > 0)
                {
                    e.Node.EndEdit(false);
                    TreeNode tn = e.Node;

                    if (tn != null)
                    {
                        if (tn.Level == 0)
                        {
                            Floors[tn.Index].Name = e.Label;
                        }
                        else if (tn.Level == 1)
                        {
                            Floors[tn.Parent.Index].Rooms[tn.Index].Name = e.Label;
                        }
                        else if (tn.Level == 2)
                        {
                            Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index].Name = e.Label;
                        }
                    }

                }
                else
                {
                    /* Cancel the label edit action, inform the user, and 
                                            place the node in edit mode again. */
                    e.CancelEdit = true;
                    System.Windows.Forms.MessageBox.Show("Ungültige Benennung.\n" +
                       "Der Name darf nicht leer sein!");
                    e.Node.BeginEdit();
                }
            }
        }

        /// <summary>
        /// Moves a dragged room to the end of the floor it is dropped on, or a dragged element to
        /// the end of a room. The entry is appended first and then removed from its source list.
        /// List.Remove drops the first equal entry, which lies at or before the old position, so
        /// dropping a room on its own floor moves it to the end. The tree is then rebuilt with the
        /// moved node selected under the target.
        /// </summary>
        private void treeViewStructure_DragDrop(object sender, DragEventArgs e)
        {
            // Unlock updates and end the dragging state.
            DragHelper.ImageList_DragLeave(treeViewStructure.Handle);

            // Calculate the screen position.
            Point treePoint = treeViewStructure.PointToClient(new Point(e.X, e.Y));
            // GetNodeAt needs client coordinates, hence the conversion from the screen position
            // that DragEventArgs reports.
            TreeNode thePlace = treeViewStructure.GetNodeAt(treePoint);

            // If valid drop position, update the tree.
            if (dragNode != null && thePlace != null && dragNode != thePlace)
            {
                int newIndex = -1;

                // Only room-on-floor and element-on-room drops get a Move effect in
                // treeViewStructure_DragOver, so the target's level tells which kind of node is
                // moving.
                if (thePlace.Level == 0)
                {
                    Room r = Floors[dragNode.Parent.Index].Rooms[dragNode.Index];

                    // add room to the floor node
                    Floors[thePlace.Index].Rooms.Add(r);
                    // remove room from original floor node
                    Floors[dragNode.Parent.Index].Rooms.Remove(r);

                    // Counted after the removal, so it is the last index even when source and
                    // target are the same floor.
                    newIndex = Floors[thePlace.Index].Rooms.Count - 1;
                }
                else if (thePlace.Level == 1)
                {
                    iLabel l = Floors[dragNode.Parent.Parent.Index].Rooms[dragNode.Parent.Index].Switches[dragNode.Index];

                    // add element to the room node
                    Floors[thePlace.Parent.Index].Rooms[thePlace.Index].Switches.Add(l);
                    // remove element from original room node
                    Floors[dragNode.Parent.Parent.Index].Rooms[dragNode.Parent.Index].Switches.Remove(l);

                    newIndex = Floors[thePlace.Parent.Index].Rooms[thePlace.Index].Switches.Count - 1;
                }

                // dragNode keeps its old Level and thePlace its label after the rebuild, and
                // UpdateTreeView needs both to find the moved node.
                UpdateTreeView(dragNode.Level, newIndex, thePlace, false);

                dragNode = null;
                timerDrag.Enabled = false;
            }
        }

        /// <summary>
        /// Moves the drag image and decides the drop effect: Move only for a room over a floor or
        /// an element over a room, None everywhere else. Hovering over a valid target selects it,
        /// which also runs treeViewStructure_AfterSelect.
        /// </summary>
        private void treeViewStructure_DragOver(object sender, DragEventArgs e)
        {
            // Peform updates and set the drag position - this creates a highlight.
            Point p = treeViewStructure.PointToClient(new Point(e.X, e.Y));
            DragHelper.ImageList_DragMove(p.X, p.Y);

            // Get the node under the mouse.
            TreeNode hoverNode = treeViewStructure.GetNodeAt(treeViewStructure.PointToClient(new Point(e.X, e.Y)));

            // see if the dragged item is at an acceptable level for
            // the targeted node
            bool acceptableLevel = true;
            e.Effect = DragDropEffects.None;

            // Drags that did not start in this tree have no dragNode and are refused.
            if (hoverNode == null || dragNode == null) acceptableLevel = false;
            else
            {
                if (hoverNode.Level == 0 && dragNode.Level != 1) acceptableLevel = false;
                if (hoverNode.Level == 1 && dragNode.Level != 2) acceptableLevel = false;
                if (hoverNode.Level == 2) acceptableLevel = false;
            }

            if (acceptableLevel)
            {
                // If the mouse cursor is at a suitable level, enable drop
                // and change the highlighted node.
                e.Effect = DragDropEffects.Move;
                // The selection changes only when the hovered node changes. The drag image is
                // hidden during the change so the tree can repaint the highlight under it.
                if (tempDropNode != hoverNode)
                {
                    DragHelper.ImageList_DragShowNolock(false);
                    treeViewStructure.SelectedNode = hoverNode;
                    DragHelper.ImageList_DragShowNolock(true);
                    tempDropNode = hoverNode;
                }

                // Do not allow dropping onto itself or its child nodes.
                for (TreeNode tn = hoverNode; tn.Parent != null; tn = tn.Parent)
                {
                    if (tn.Parent == dragNode)
                        e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Shows the drag image at the entry point, offset by the tree's position inside this
        /// control.
        /// </summary>
        private void treeViewStructure_DragEnter(object sender, DragEventArgs e)
        {
            // Lock updates on the parent control (the TreeView) 
            // and show drag image.
            DragHelper.ImageList_DragEnter(treeViewStructure.Handle, e.X - treeViewStructure.Left, e.Y - treeViewStructure.Top);

            timerDrag.Enabled = true;
        }

        private void treeViewStructure_DragLeave(object sender, EventArgs e)
        {
            // Unlock updates and end the dragging state.
            DragHelper.ImageList_DragLeave(treeViewStructure.Handle);
            timerDrag.Enabled = false;
        }

        /// <summary>
        /// During a move the cursor stays the normal arrow, because the drag image already shows
        /// what is being moved; other effects use the system drag cursors.
        /// </summary>
        private void treeViewStructure_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
            {
                e.UseDefaultCursors = false;
                treeViewStructure.Cursor = System.Windows.Forms.Cursors.Default;
            }
            else
                e.UseDefaultCursors = true;
        }

        /// <summary>
        /// Starts a drag for room and element nodes. It draws the node's icon and text into a
        /// bitmap as wide as the node plus one indent and registers it as the drag image at the
        /// cursor's grab offset. It then runs DoDragDrop, which returns only when the drag has
        /// ended, and ends the image drag afterwards.
        /// </summary>
        private void treeViewStructure_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // dragNode is set even for a floor, which then returns without starting a drag;
            // DragOver refuses every target for a floor.
            dragNode = (TreeNode)e.Item;

            // Floor nodes may not be dragged.
            if (dragNode.Level == 0) return;

            treeViewStructure.SelectedNode = dragNode;

            imageListDrag.Images.Clear();
            // The width adds Indent because the icon is drawn at x 0 and the text starts at x
            // Indent.
            imageListDrag.ImageSize = new Size(dragNode.Bounds.Size.Width + treeViewStructure.Indent, dragNode.Bounds.Height);

            Rectangle nodeBounds = dragNode.Bounds;
            Bitmap bmp = new Bitmap(nodeBounds.Width + treeViewStructure.Indent, dragNode.Bounds.Height);
            Graphics gfx = Graphics.FromImage(bmp);

            gfx.DrawImage(imageList1.Images[treeViewStructure.SelectedNode.ImageIndex], 0, 0);
            gfx.DrawString(dragNode.Text, treeViewStructure.Font, new System.Drawing.SolidBrush(treeViewStructure.ForeColor), (float)treeViewStructure.Indent, 1.0F);

            imageListDrag.Images.Add(bmp);

            // Get the cursor position, relative to the treeview.
            Point cpos = treeViewStructure.PointToClient(Cursor.Position);
            // The offsets keep the image anchored where the node was grabbed; the Indent term
            // accounts for the icon drawn left of the text.
            int nodeOffsetX = (cpos.X + treeViewStructure.Indent - dragNode.Bounds.Left);
            int nodeOffsetY = (cpos.Y - dragNode.Bounds.Top);

            if (DragHelper.ImageList_BeginDrag(imageListDrag.Handle, 0, nodeOffsetX, nodeOffsetY))
            {                
                treeViewStructure.DoDragDrop(bmp, DragDropEffects.Move);
                DragHelper.ImageList_EndDrag();               
            }
        }

        /// <summary>
        /// Writes the value straight into the selected element cast to iCustomSlider. The control
        /// is only shown while such an element is selected, and this also runs when
        /// treeViewStructure_AfterSelect loads the values.
        /// </summary>
        private void sliderMinVal_ValueChanged(object sender, EventArgs e)
        {
            TreeNode tn = treeViewStructure.SelectedNode;
            ((iCustomSlider)Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index]).MinValue = (int)sliderMinVal.Value;
        }

        private void sliderMaxVal_ValueChanged(object sender, EventArgs e)
        {
            TreeNode tn = treeViewStructure.SelectedNode;
            ((iCustomSlider)Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index]).MaxValue = (int)sliderMaxVal.Value;
        }

        private void sliderStepCount_ValueChanged(object sender, EventArgs e)
        {

            TreeNode tn = treeViewStructure.SelectedNode;
            ((iCustomSlider)Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index]).StepCount = (int)sliderStepCount.Value;
        }

        /// <summary>
        /// Same write-back pattern for the range of an iSlider, used both by user edits and by
        /// loading in treeViewStructure_AfterSelect.
        /// </summary>
        private void numericUpDownSliderMin_ValueChanged(object sender, EventArgs e)
        {
            TreeNode tn = treeViewStructure.SelectedNode;
            ((iSlider)Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index]).MinValue = (int)numericUpDownSliderMin.Value;
        }

        private void numericUpDownSliderMax_ValueChanged(object sender, EventArgs e)
        {
            TreeNode tn = treeViewStructure.SelectedNode;
            ((iSlider)Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index]).MaxValue = (int)numericUpDownSliderMax.Value;
        }

        /// <summary>
        /// Copies the edited entries back to the selected iCustomSelect whenever the list control
        /// reports a change.
        /// </summary>
        private void valueTitleList_ChangedEvent()
        {
            TreeNode tn = treeViewStructure.SelectedNode;
            
            if (tn != null)
            {
                ((iCustomSelect)Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index]).Values = valueTitleList.Entries;
            }
        }

        #region Click- und Value-Changed-Events

        /// <summary>
        /// Stores the unit text in the selected iValueDisplay on every keystroke; filling
        /// txtUnitString in treeViewStructure_AfterSelect also runs this.
        /// </summary>
        private void txtUnitString_TextChanged(object sender, EventArgs e)
        {
            TreeNode tn = treeViewStructure.SelectedNode;

            if (tn != null)
            {
                ((iValueDisplay)Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index]).Unit = txtUnitString.Text;
            }
        }

        /// <summary>
        /// Decimal places range from 0 to 5, the limits of numericUpDownPrecision.
        /// </summary>
        private void numericUpDownPrecision_ValueChanged(object sender, EventArgs e)
        {
            TreeNode tn = treeViewStructure.SelectedNode;

            if (tn != null)
            {
                ((iValueDisplay)Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index]).DecimalPlaces = (int)numericUpDownPrecision.Value;
            }
        }

        /// <summary>
        /// Stores the chosen category in the selected room. When DataSource is assigned in the
        /// constructor nothing is selected yet, and the tn check prevents a write.
        /// </summary>
        private void comboRoomCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboRoomCategory.SelectedItem != null)
            {
                TreeNode tn = treeViewStructure.SelectedNode;

                if (tn != null)
                {
                    RoomCategory cat = (RoomCategory)comboRoomCategory.SelectedItem;

                    Floors[tn.Parent.Index].Rooms[tn.Index].Category = cat;
                }
            }
        }

        /// <summary>
        /// Each add handler builds a new element with its default German name and lets AddNewSwitch
        /// place it beside the selection.
        /// </summary>
        private void btnAddLabel_Click(object sender, EventArgs e)
        {
            AddNewSwitch(new iLabel("Beschriftung"));


        }

        private void btnAddValuedisplay_Click(object sender, EventArgs e)
        {
            AddNewSwitch(new iValueDisplay("Wertanzeige"));
        }

        private void btnAddButton_Click(object sender, EventArgs e)
        {
            AddNewSwitch(new iButton("Schalter"));
        }

        private void btnAddSwitch_Click(object sender, EventArgs e)
        {
            AddNewSwitch(new iSwitch("Ein-/Aus-Schalter"));
        }

        private void btnAddBlindscontrol_Click(object sender, EventArgs e)
        {
            AddNewSwitch(new iBlindsControl("Auf-/Ab-Schalter"));

        }

        private void btnAddSlider_Click(object sender, EventArgs e)
        {
            AddNewSwitch(new iSlider("Schieberegler"));
        }

        private void btnAddSnapper_Click(object sender, EventArgs e)
        {
            AddNewSwitch(new iSnapper("Schnappregler"));
        }

        private void btnAddCustomSwitch_Click(object sender, EventArgs e)
        {
            AddNewSwitch(new iCustomSwitch("Ein-/Aus-Wert"));
        }

        /// <summary>
        /// The custom slider starts with the same default name as the plain slider.
        /// </summary>
        private void btnAddCustomSlider_Click(object sender, EventArgs e)
        {
            AddNewSwitch(new iCustomSlider("Schieberegler"));
        }

        private void btnAddCustomSelectTool_Click(object sender, EventArgs e)
        {
            AddNewSwitch(new iCustomSelect("Auswahlmenü"));
        }

        #endregion Click- und Value-Changed-Events

        #region Button-Events

        #region ContextMenuStrip

        /// <summary>
        /// Runs before the menu shows: it stores the list box the menu opened over in sourceListBox
        /// and shows only the commands that fit its selection. Edit needs exactly one selected row;
        /// remove, cut and copy need at least one. Move up needs a first selected row past 0, move
        /// down one before the last row, and paste a List&lt;SCEvent&gt; on the clipboard.
        /// </summary>
        private void ctxMenuEvents_Opening(object sender, CancelEventArgs e)
        {
            Control sourceCtrl = ((ContextMenuStrip)sender).SourceControl;
            if (sourceCtrl is ListBox)
            {
                sourceListBox = (ListBox)sourceCtrl;

                btnAddCommand.Visible = btnAddWaitCommand.Visible = true;
                btnEditCommand.Visible = (sourceListBox.SelectedItems.Count == 1);
                btnRemoveCommands.Visible = toolStripSeparator9.Visible = btnCopyCommands.Visible = btnCutCommands.Visible = (sourceListBox.SelectedItems.Count >= 1);
                btnMoveUpCommands.Visible = (sourceListBox.SelectedIndex > 0);
                btnMoveDownCommands.Visible = (sourceListBox.SelectedIndex >= 0 && sourceListBox.SelectedIndex < sourceListBox.Items.Count - 1);
                // GetDataObject can return null; an empty DataObject then simply reports that no
                // data is present.
                btnPasteCommands.Visible = (Clipboard.GetDataObject() ?? new DataObject()).GetDataPresent(typeof(List<SCEvent>));
                toolStripSeparator5.Visible = ((Clipboard.GetDataObject() ?? new DataObject()).GetDataPresent(typeof(List<SCEvent>)) || sourceListBox.SelectedItems.Count >= 1);
            }
            else
            {
                sourceListBox = null;
            }
        }


        /// <summary>
        /// AutoCheck is off, so a click never toggles the radio button; the handler reads the
        /// ImageIndex state set in treeViewStructure_AfterSelect.
        /// </summary>
        private void radioBtnOnOffValue_Click(object sender, EventArgs e)
        {
            if (radioBtnOnOffValue.ImageIndex == 6) // switch is undefined
            {
                List<EventTrigger> lstTriggers = new List<EventTrigger>();

                iLabel ibase = Floors[treeViewStructure.SelectedNode.Parent.Parent.Index].Rooms[treeViewStructure.SelectedNode.Parent.Index].Switches[treeViewStructure.SelectedNode.Index];

                if (ibase is iSwitch)
                {
                    // Ein-/Aus-Element
                    iSwitch iswitch = (iSwitch)ibase;
                    lstTriggers.Add(EventTrigger.OnClick);
                }
            }
            else if (radioBtnOnOffValue.ImageIndex == 7) // switch is defined
            {
                // With a command set, a confirmed click clears OnOffEvent and returns label, icon
                // and edit button to the undefined look.
                if (MessageBox.Show(SCDesigner.RM.GetString("QUESTION_SURE"), "Befehl löschen?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    TreeNode tn = treeViewStructure.SelectedNode;
                    iLabel ibase = Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index];

                    if (ibase is iSwitch)
                    {
                        iSwitch iswitch = (iSwitch)ibase;
                        iswitch.OnOffEvent = null;
                        labelOnOffEvent.Text = "[undefiniert]";
                        radioBtnOnOffValue.ImageIndex = 6;
                        btnEditOnOffCommand.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same ImageIndex state scheme as radioBtnOnOffValue_Click, for the float command
        /// of an iSlider or iValueDisplay.
        /// </summary>
        private void radioBtnFloatValue_Click(object sender, EventArgs e)
        {
            if (radioBtnFloatValue.ImageIndex == 6) // control is undefined
            {
                List<EventTrigger> lstTriggers = new List<EventTrigger>();

                iLabel ibase = Floors[treeViewStructure.SelectedNode.Parent.Parent.Index].Rooms[treeViewStructure.SelectedNode.Parent.Index].Switches[treeViewStructure.SelectedNode.Index];

                if (ibase is iSlider || ibase is iValueDisplay)
                {
                    lstTriggers.Add(EventTrigger.OnClick);
                }
            }
            else if (radioBtnFloatValue.ImageIndex == 7) // control is defined
            {
                // remove function item or command sequence
                if (MessageBox.Show(SCDesigner.RM.GetString("QUESTION_SURE"), "Befehl löschen?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    TreeNode tn = treeViewStructure.SelectedNode;
                    iLabel ibase = Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index];

                    if (ibase is iSlider)
                    {
                        iSlider iswitch = (iSlider)ibase;
                        iswitch.FloatEvent = null;
                    }
                    else if (ibase is iValueDisplay)
                    {
                        iValueDisplay iswitch = (iValueDisplay)ibase;
                        iswitch.FloatEvent = null;
                    }

                    // Label, icon and edit button are reset after either branch, once the user has
                    // confirmed.
                    labelFloatEvent.Text = "[undefiniert]";
                    radioBtnFloatValue.ImageIndex = 6;
                    btnEditFloatCommand.Visible = false;
                }
            }
        }

        private void btnEditOnOffCommand_Click(object sender, EventArgs e)
        {
            List<EventTrigger> lstTriggers = new List<EventTrigger>();

            iLabel ibase = Floors[treeViewStructure.SelectedNode.Parent.Parent.Index].Rooms[treeViewStructure.SelectedNode.Parent.Index].Switches[treeViewStructure.SelectedNode.Index];
        }

        private void btnEditFloatCommand_Click(object sender, EventArgs e)
        {
            List<EventTrigger> lstTriggers = new List<EventTrigger>();

            iLabel ibase = Floors[treeViewStructure.SelectedNode.Parent.Parent.Index].Rooms[treeViewStructure.SelectedNode.Parent.Index].Switches[treeViewStructure.SelectedNode.Index];

            if (ibase is iSlider || ibase is iValueDisplay)
            {
                lstTriggers.Add(EventTrigger.OnClick);
            }
        }
        #endregion ContextMenuStrip

        #endregion Button-Events

        /// <summary>
        /// The chosen icon is stored only when the selected element is an iSnapper.
        /// </summary>
        private void comboSnapperCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboSnapperCategory.SelectedItem != null)
            {
                TreeNode tn = treeViewStructure.SelectedNode;

                if (tn != null)
                {
                    iLabel ibase = Floors[treeViewStructure.SelectedNode.Parent.Parent.Index].Rooms[treeViewStructure.SelectedNode.Parent.Index].Switches[treeViewStructure.SelectedNode.Index];
                    if (ibase is iSnapper)
                    {
                        ((iSnapper)Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index]).Category = (ControlIcon)comboSnapperCategory.SelectedItem;
                    }
                }
            }
        }

        #region (Context)MenuItems

        private void btnAddCommand_Click(object sender, EventArgs e)
        {
            if (sourceListBox != null)
            {
                List<EventTrigger> lstTriggers = new List<EventTrigger>();

                iLabel ibase = Floors[treeViewStructure.SelectedNode.Parent.Parent.Index].Rooms[treeViewStructure.SelectedNode.Parent.Index].Switches[treeViewStructure.SelectedNode.Index];

                if (ibase is iButton)
                {
                    if (ibase is iBlindsControl)
                    {
                        if (sourceListBox == listBoxLeftClickEvents)
                        {
                            lstTriggers.Add(EventTrigger.OnLeftClick);
                        }
                        else if (sourceListBox == listBoxLeftDownEvents)
                        {
                            lstTriggers.Add(EventTrigger.OnLeftDown);
                        }
                        else if (sourceListBox == listBoxRightClickEvents)
                        {
                            lstTriggers.Add(EventTrigger.OnRightClick);
                        }
                        else if (sourceListBox == listBoxRightDownEvents)
                        {
                            lstTriggers.Add(EventTrigger.OnRightDown);
                        }
                    }
                    else
                    {

                        if (sourceListBox == listBoxButtonEvents)
                        {
                            lstTriggers.Add(EventTrigger.OnClick);
                        }
                        else if (sourceListBox == listBoxSliderChangeEvents)
                        {
                            lstTriggers.Add(EventTrigger.OnChange);
                        }

                        if (ibase is iSnapper)
                        {
                           
                            if (sourceListBox == listBoxShiftLeftEvents)
                            {
                                lstTriggers.Add(EventTrigger.OnShiftLeft);
                            }
                            if (sourceListBox == listBoxShiftRightEvents)
                            {
                                lstTriggers.Add(EventTrigger.OnShiftRight);
                            }
                        }
                    }
                }
            }
        }

        private void btnAddWaitCommand_Click(object sender, EventArgs e)
        {
            if (sourceListBox != null)
            {
                EventTrigger evntTrigger = EventTrigger.OnClick;

                iLabel ibase = Floors[treeViewStructure.SelectedNode.Parent.Parent.Index].Rooms[treeViewStructure.SelectedNode.Parent.Index].Switches[treeViewStructure.SelectedNode.Index];

                if (ibase is iButton)
                {
                    if (ibase is iBlindsControl)
                    {
                        if (sourceListBox == listBoxLeftClickEvents)
                        {
                            evntTrigger = EventTrigger.OnLeftClick;
                        }
                        else if (sourceListBox == listBoxLeftDownEvents)
                        {
                            evntTrigger = EventTrigger.OnLeftDown;
                        }
                        else if (sourceListBox == listBoxRightClickEvents)
                        {
                            evntTrigger = EventTrigger.OnRightClick;
                        }
                        else if (sourceListBox == listBoxRightDownEvents)
                        {
                            evntTrigger = EventTrigger.OnRightDown;
                        }
                    }
                    else
                    {

                        if (sourceListBox == listBoxButtonEvents)
                        {
                            evntTrigger = EventTrigger.OnClick;
                        }
                        else if (sourceListBox == listBoxSliderChangeEvents)
                        {
                            evntTrigger = EventTrigger.OnChange;
                        }

                        if (ibase is iSnapper)
                        {

                            if (sourceListBox == listBoxShiftLeftEvents)
                            {
                                evntTrigger = EventTrigger.OnShiftLeft;
                            }
                            if (sourceListBox == listBoxShiftRightEvents)
                            {
                                evntTrigger = EventTrigger.OnShiftRight;
                            }
                        }
                    }

                    SCEvent evntCopy = SCEvent.copyTemplate(SCDesigner.Wait);
                    evntCopy.Trigger = (int)evntTrigger;
                }
            }
        }

        /// <summary>
        /// Deletes the events behind the selected rows from the element's Events and refills the
        /// boxes. A null sender skips the confirmation, which is how btnCutCommands_Click removes
        /// after copying. The old SelectedIndex is passed so a plain button list keeps its place
        /// after the rows close up.
        /// </summary>
        private void btnRemoveCommands_Click(object sender, EventArgs e)
        {
            if (sender == null || MessageBox.Show(SCDesigner.RM.GetString("QUESTION_SURE"), "Befehl löschen?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Events are collected before any removal, so the row-to-event mapping in
                // GetCommandAt is not disturbed during the loop.
                List<SCEvent> selectedCommands = GetSelectedCommands();
                TreeNode tn = treeViewStructure.SelectedNode;
                iLabel ibase = Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index];

                foreach (SCEvent evt in selectedCommands)
                {
                    ((iButton)ibase).Events.Remove(evt);
                }
                UpdateListBoxes(sourceListBox.SelectedIndex);
            }
        }

        private void btnEditCommand_Click(object sender, EventArgs e)
        {
            SCEvent evtEdit = GetCommandAt(sourceListBox.SelectedIndex);

            TreeNode tn = treeViewStructure.SelectedNode;
            iLabel ibase = Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index];

            bool isWaitCommand = (evtEdit.Name == "Wait");
        }

        /// <summary>
        /// Swaps each selected event with the previous event of the same trigger, working from the
        /// top. Positions in the full Events list are found with IndexOf, because the rows of one
        /// box are interleaved there with events of other triggers.
        /// </summary>
        private void btnMoveUpCommands_Click(object sender, EventArgs e)
        {
            if (sourceListBox != null)
            {
                iLabel ibase = Floors[treeViewStructure.SelectedNode.Parent.Parent.Index].Rooms[treeViewStructure.SelectedNode.Parent.Index].Switches[treeViewStructure.SelectedNode.Index];

                for (int i = 0; i < sourceListBox.SelectedIndices.Count; ++i)
                {
                    int sourceIndex = sourceListBox.SelectedIndices[i];

                    // Row 0 has no predecessor and is skipped.
                    if (sourceIndex > 0)
                    {
                        SCEvent sourceEvent = (SCEvent)GetCommandAt(sourceIndex).Clone();
                        SCEvent destinEvent = (SCEvent)GetPrevCommand(sourceIndex).Clone();

                        int sourceIndexOfAll = ((iButton)ibase).Events.IndexOf(sourceEvent);
                        int destinIndexOfAll = ((iButton)ibase).Events.IndexOf(destinEvent);

                        ((iButton)ibase).Events[sourceIndexOfAll] = destinEvent;
                        ((iButton)ibase).Events[destinIndexOfAll] = sourceEvent;
                    }
                }
                // Reselects the row above the first selected row; only the plain button list
                // applies this index.
                UpdateListBoxes(sourceListBox.SelectedIndices[0] - 1);
            }
        }

        /// <summary>
        /// Walks the selected rows from the bottom so that adjacent rows move down as a block. With
        /// rows a, b, c, d and b, c selected, c swaps with d first and then b with d, giving a, d,
        /// b, c.
        /// </summary>
        private void btnMoveDownCommands_Click(object sender, EventArgs e)
        {
            if (sourceListBox != null)
            {
                iLabel ibase = Floors[treeViewStructure.SelectedNode.Parent.Parent.Index].Rooms[treeViewStructure.SelectedNode.Parent.Index].Switches[treeViewStructure.SelectedNode.Index];

                for (int i = sourceListBox.SelectedIndices.Count - 1; i >= 0; i--)
                {
                    int sourceIndex = sourceListBox.SelectedIndices[i];

                    if (sourceIndex < sourceListBox.Items.Count - 1)
                    {
                        SCEvent sourceEvent = (SCEvent)GetCommandAt(sourceIndex).Clone();
                        SCEvent destinEvent = (SCEvent)GetNextCommand(sourceIndex).Clone();

                        int sourceIndexOfAll = ((iButton)ibase).Events.IndexOf(sourceEvent);
                        int destinIndexOfAll = ((iButton)ibase).Events.IndexOf(destinEvent);

                        ((iButton)ibase).Events[sourceIndexOfAll] = destinEvent;
                        ((iButton)ibase).Events[destinIndexOfAll] = sourceEvent;
                    }
                }
                UpdateListBoxes(sourceListBox.SelectedIndices[0] + 1);
            }
        }

        /// <summary>
        /// Puts clones of the selected events on the clipboard, kept after the program exits, then
        /// removes the originals without asking.
        /// </summary>
        private void btnCutCommands_Click(object sender, EventArgs e)
        {
            List<SCEvent> newEvents = new List<SCEvent>();
            foreach (SCEvent evt in GetSelectedCommands())
            {
                newEvents.Add((SCEvent)evt.Clone());
            }
            Clipboard.SetDataObject(new DataObject(newEvents), true);

            btnRemoveCommands_Click(null, null);
        }

        /// <summary>
        /// Same clipboard copy as cut, leaving the events in place.
        /// </summary>
        private void btnCopyCommands_Click(object sender, EventArgs e)
        {
            List<SCEvent> newEvents = new List<SCEvent>();
            foreach (SCEvent evt in GetSelectedCommands())
            {
                newEvents.Add((SCEvent)evt.Clone());
            }
            Clipboard.SetDataObject(new DataObject(newEvents), true);
        }

        /// <summary>
        /// Appends the clipboard events to the selected element, retargeting each one to the
        /// trigger of the list box the menu opened on, so commands copied from one list can be
        /// pasted into another. Only an iButton element receives them. Passing the old row count
        /// makes the clamp in UpdateListBoxes select the last row.
        /// </summary>
        private void btnPasteCommands_Click(object sender, EventArgs e)
        {
            if (sourceListBox != null)
            {
                IDataObject data = Clipboard.GetDataObject() ?? new DataObject();
                if (data.GetDataPresent(typeof(List<SCEvent>)))
                {
                    List<SCEvent> events = data.GetData(typeof(List<SCEvent>)) as List<SCEvent>;

                    EventTrigger evtTrig = EventTrigger.OnClick;

                    iLabel ibase = Floors[treeViewStructure.SelectedNode.Parent.Parent.Index].Rooms[treeViewStructure.SelectedNode.Parent.Index].Switches[treeViewStructure.SelectedNode.Index];

                    if (ibase is iButton)
                    {
                        if (ibase is iBlindsControl)
                        {
                            if (sourceListBox == listBoxLeftClickEvents)
                            {
                                evtTrig = EventTrigger.OnLeftClick;
                            }
                            else if (sourceListBox == listBoxLeftDownEvents)
                            {
                                evtTrig = EventTrigger.OnLeftDown;
                            }
                            else if (sourceListBox == listBoxRightClickEvents)
                            {
                                evtTrig = EventTrigger.OnRightClick;
                            }
                            else if (sourceListBox == listBoxRightDownEvents)
                            {
                                evtTrig = EventTrigger.OnRightDown;
                            }
                        }
                        else
                        {

                            if (sourceListBox == listBoxButtonEvents)
                            {
                                evtTrig = EventTrigger.OnClick;
                            }
                            else if (sourceListBox == listBoxSliderChangeEvents)
                            {
                                evtTrig = EventTrigger.OnChange;
                            }

                            if (ibase is iSnapper)
                            {

                                if (sourceListBox == listBoxShiftLeftEvents)
                                {
                                    evtTrig = EventTrigger.OnShiftLeft;
                                }
                                if (sourceListBox == listBoxShiftRightEvents)
                                {
                                    evtTrig = EventTrigger.OnShiftRight;
                                }
                            }
                        }

                        foreach (SCEvent evt in events)
                        {
                            evt.Trigger = (int)evtTrig;
                            if (ibase is iButton)
                            {
                                ((iButton)ibase).Events.Add(evt);
                            }
                        }
                        UpdateListBoxes(sourceListBox.Items.Count);
                    }
                }
            }
        }
        #region ListBox-Events

        /// <summary>
        /// Double-click edits when rows are selected and adds otherwise; sourceListBox was set by
        /// the MouseDown that comes before it.
        /// </summary>
        private void listBoxAny_DoubleClick(object sender, EventArgs e)
        {
            if (sourceListBox.SelectedIndices.Count >= 1)
                btnEditCommand_Click(sender, e);
            else
                btnAddCommand_Click(sender, e);

        }

        /// <summary>
        /// Records this box as the command source and selects the row under the pointer; pressing
        /// on empty space clears the selection. This runs before the context menu opens, so
        /// right-clicking a row makes it the target.
        /// </summary>
        private void listBoxButtonEvents_MouseDown(object sender, MouseEventArgs e)
        {
            sourceListBox = listBoxButtonEvents;
            int index = listBoxButtonEvents.IndexFromPoint(e.Location);
            if (index >= 0)
            {
                // mouse is at some item
                listBoxButtonEvents.SelectedIndex = index;
            }
            else
            {
                listBoxButtonEvents.SelectedItem = null;
            }
        }

        /// <summary>
        /// Same as listBoxButtonEvents_MouseDown, for the shift-left box.
        /// </summary>
        private void listBoxShiftLeftEvents_MouseDown(object sender, MouseEventArgs e)
        {
            sourceListBox = listBoxShiftLeftEvents;
            int index = listBoxShiftLeftEvents.IndexFromPoint(e.Location);
            if (index >= 0)
            {
                // mouse is at some item
                listBoxShiftLeftEvents.SelectedIndex = index;
            }
            else
            {
                listBoxShiftLeftEvents.SelectedItem = null;
            }
        }

        /// <summary>
        /// Same as listBoxButtonEvents_MouseDown, for the shift-right box.
        /// </summary>
        private void listBoxShiftRightEvents_MouseDown(object sender, MouseEventArgs e)
        {
            sourceListBox = listBoxShiftRightEvents;
            int index = listBoxShiftRightEvents.IndexFromPoint(e.Location);
            if (index >= 0)
            {
                // mouse is at some item
                listBoxShiftRightEvents.SelectedIndex = index;
            }
            else
            {
                listBoxShiftRightEvents.SelectedItem = null;
            }
        }

        /// <summary>
        /// Same as listBoxButtonEvents_MouseDown, for the left-click box of blinds controls.
        /// </summary>
        private void listBoxLeftClickEvents_MouseDown(object sender, MouseEventArgs e)
        {
            sourceListBox = listBoxLeftClickEvents;
            int index = listBoxLeftClickEvents.IndexFromPoint(e.Location);
            if (index >= 0)
            {
                // mouse is at some item
                listBoxLeftClickEvents.SelectedIndex = index;
            }
            else
            {
                listBoxLeftClickEvents.SelectedItem = null;
            }
        }

        /// <summary>
        /// Same as listBoxButtonEvents_MouseDown, for the left-down box.
        /// </summary>
        private void listBoxLeftDownEvents_MouseDown(object sender, MouseEventArgs e)
        {
            sourceListBox = listBoxLeftDownEvents;
            int index = listBoxLeftDownEvents.IndexFromPoint(e.Location);
            if (index >= 0)
            {
                // mouse is at some item
                listBoxLeftDownEvents.SelectedIndex = index;
            }
            else
            {
                listBoxLeftDownEvents.SelectedItem = null;
            }
        }

        /// <summary>
        /// Same as listBoxButtonEvents_MouseDown, for the right-click box.
        /// </summary>
        private void listBoxRightClickEvents_MouseDown(object sender, MouseEventArgs e)
        {
            sourceListBox = listBoxRightClickEvents;
            int index = listBoxRightClickEvents.IndexFromPoint(e.Location);
            if (index >= 0)
            {
                // mouse is at some item
                listBoxRightClickEvents.SelectedIndex = index;
            }
            else
            {
                listBoxRightClickEvents.SelectedItem = null;
            }
        }

        /// <summary>
        /// Same as listBoxButtonEvents_MouseDown, for the right-down box.
        /// </summary>
        private void listBoxRightDownEvents_MouseDown(object sender, MouseEventArgs e)
        {
            sourceListBox = listBoxRightDownEvents;
            int index = listBoxRightDownEvents.IndexFromPoint(e.Location);
            if (index >= 0)
            {
                // mouse is at some item
                listBoxRightDownEvents.SelectedIndex = index;
            }
            else
            {
                listBoxRightDownEvents.SelectedItem = null;
            }
        }
        
        /// <summary>
        /// Same as listBoxButtonEvents_MouseDown, for the slider change box.
        /// </summary>
        private void listBoxSliderChangeEvents_MouseDown(object sender, MouseEventArgs e)
        {
            sourceListBox = listBoxSliderChangeEvents;
            int index = listBoxSliderChangeEvents.IndexFromPoint(e.Location);
            if (index >= 0)
            {
                // mouse is at some item
                listBoxSliderChangeEvents.SelectedIndex = index;
            }
            else
            {
                listBoxSliderChangeEvents.SelectedItem = null;
            }
        }

        #endregion ListBox-Events

        #region help methods

        /// <summary>
        /// Collects the events behind the selected rows of sourceListBox in row order and skips
        /// rows that map to no event. The list is empty when no list box is active.
        /// </summary>
        private List<SCEvent> GetSelectedCommands()
        {
            List<SCEvent> selCommands = new List<SCEvent>();
            if (sourceListBox != null)
            {
                TreeNode tn = treeViewStructure.SelectedNode;
                iLabel ibase = Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index];

                for (int i = 0; i < sourceListBox.SelectedIndices.Count; ++i)
                {
                    int index = sourceListBox.SelectedIndices[i];
                    SCEvent evt = GetCommandAt(index);
                    if (evt != null)
                    {
                        selCommands.Add(evt);
                    }
                }
            }
            return selCommands;
        }



        /// <summary>
        /// Finds the event behind a row: the box determines the trigger, and Events is scanned,
        /// counting only events with that trigger, until the count reaches the row. Example: with
        /// triggers [OnClick, OnChange, OnClick], row 1 of listBoxButtonEvents counts the events at
        /// 0 and 2 and returns Events[2]. Returns null for row -1 or when the element is not an
        /// iButton.
        /// </summary>
        private SCEvent GetCommandAt(int indexInListBox)
        {
            // indexInListBox beschreibt den Index der ListBox; der Index in der
            // entsprechenden Liste muss für jeden Eventtyp einzeln abgefragt werden.

            SCEvent evt = null;
            if (sourceListBox != null)
            {
                TreeNode tn = treeViewStructure.SelectedNode;

                iLabel ibase = Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index];

                {
                    if (indexInListBox == -1) return null;

                    // listBoxButtonEvents has no branch below and keeps this default OnClick.
                    EventTrigger trigger = EventTrigger.OnClick;
                    if (this.sourceListBox == listBoxLeftClickEvents)
                    {
                        trigger = EventTrigger.OnLeftClick;
                    }
                    else if (this.sourceListBox == listBoxLeftDownEvents)
                    {
                        trigger = EventTrigger.OnLeftDown;
                    }
                    else if (this.sourceListBox == listBoxRightClickEvents)
                    {
                        trigger = EventTrigger.OnRightClick;
                    }
                    else if (this.sourceListBox == listBoxRightDownEvents)
                    {
                        trigger = EventTrigger.OnRightDown;
                    }
                    else if (this.sourceListBox == listBoxShiftLeftEvents)
                    {
                        trigger = EventTrigger.OnShiftLeft;
                    }
                    else if (this.sourceListBox == listBoxShiftRightEvents)
                    {
                        trigger = EventTrigger.OnShiftRight;
                    }
                    else if (this.sourceListBox == listBoxSliderChangeEvents)
                    {
                        trigger = EventTrigger.OnChange;
                    }


                    // The counter starts at -1 so that the first matching event counts as row 0.
                    int realListIndex = -1;
                    int countRealEvtEveryTrigger = -1;
                    if (ibase is iButton)
                    {
                        for (int i = 0; i < ((iButton)ibase).Events.Count; ++i)
                        {
                            SCEvent tempEvt = ((iButton)ibase).Events[i];
                            
                            if (tempEvt.Trigger == (int)trigger)
                            {
                                countRealEvtEveryTrigger++;
                                if (countRealEvtEveryTrigger == indexInListBox)
                                {
                                    realListIndex = i;
                                    break;
                                }
                            }
                        }
                        evt = ((iButton)ibase).Events[realListIndex];
                    }
                }
            }
            return evt;
        }

        /// <summary>
        /// Same lookup as GetCommandAt for the row after currentIndex; returns null when that row
        /// would lie past the end of sourceListBox.
        /// </summary>
        private SCEvent GetNextCommand(int currentIndex)
        {
            SCEvent evt = null;
            if (sourceListBox != null)
            {
                TreeNode tn = treeViewStructure.SelectedNode;

                iLabel ibase = Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index];

                int nextCommandIndex = currentIndex + 1;

                if (nextCommandIndex == -1 || nextCommandIndex > sourceListBox.Items.Count - 1)
                    return null;

                {
                    EventTrigger trigger = EventTrigger.OnClick;
                    if (this.sourceListBox == listBoxLeftClickEvents)
                    {
                        trigger = EventTrigger.OnLeftClick;
                    }
                    else if (this.sourceListBox == listBoxLeftDownEvents)
                    {
                        trigger = EventTrigger.OnLeftDown;
                    }
                    else if (this.sourceListBox == listBoxRightClickEvents)
                    {
                        trigger = EventTrigger.OnRightClick;
                    }
                    else if (this.sourceListBox == listBoxRightDownEvents)
                    {
                        trigger = EventTrigger.OnRightDown;
                    }
                    else if (this.sourceListBox == listBoxShiftLeftEvents)
                    {
                        trigger = EventTrigger.OnShiftLeft;
                    }
                    else if (this.sourceListBox == listBoxShiftRightEvents)
                    {
                        trigger = EventTrigger.OnShiftRight;
                    }
                    else if (this.sourceListBox == listBoxSliderChangeEvents)
                    {
                        trigger = EventTrigger.OnChange;
                    }


                    int realListIndex = -1;
                    int countRealEvtEveryTrigger = -1;
                    if (ibase is iButton)
                    {
                        for (int i = 0; i < ((iButton)ibase).Events.Count; ++i)
                        {
                            SCEvent tempEvt = ((iButton)ibase).Events[i];

                            if (tempEvt.Trigger == (int)trigger)
                            {
                                countRealEvtEveryTrigger++;
                                if (countRealEvtEveryTrigger == nextCommandIndex)
                                {
                                    realListIndex = i;
                                    break;
                                }
                            }
                        }
                        evt = ((iButton)ibase).Events[realListIndex];
                    }
                }
            }
            return evt;
        }

        /// <summary>
        /// Same lookup as GetCommandAt for the row before currentIndex; returns null for row 0,
        /// which has no predecessor.
        /// </summary>
        private SCEvent GetPrevCommand(int currentIndex)
        {
            SCEvent evt = null;
            if (sourceListBox != null)
            {
                TreeNode tn = treeViewStructure.SelectedNode;
                iLabel ibase = Floors[tn.Parent.Parent.Index].Rooms[tn.Parent.Index].Switches[tn.Index];

                int previousCommandIndex = currentIndex - 1;

                if (previousCommandIndex == -1)
                    return null;

                {
                    EventTrigger trigger = EventTrigger.OnClick;
                    if (this.sourceListBox == listBoxLeftClickEvents)
                    {
                        trigger = EventTrigger.OnLeftClick;
                    }
                    else if (this.sourceListBox == listBoxLeftDownEvents)
                    {
                        trigger = EventTrigger.OnLeftDown;
                    }
                    else if (this.sourceListBox == listBoxRightClickEvents)
                    {
                        trigger = EventTrigger.OnRightClick;
                    }
                    else if (this.sourceListBox == listBoxRightDownEvents)
                    {
                        trigger = EventTrigger.OnRightDown;
                    }
                    else if (this.sourceListBox == listBoxShiftLeftEvents)
                    {
                        trigger = EventTrigger.OnShiftLeft;
                    }
                    else if (this.sourceListBox == listBoxShiftRightEvents)
                    {
                        trigger = EventTrigger.OnShiftRight;
                    }
                    else if (this.sourceListBox == listBoxSliderChangeEvents)
                    {
                        trigger = EventTrigger.OnChange;
                    }

                    int realListIndex = -1;
                    int countRealEvtEveryTrigger = -1;
                    if (ibase is iButton)
                    {
                        for (int i = 0; i < ((iButton)ibase).Events.Count; ++i)
                        {
                            SCEvent tempEvt = ((iButton)ibase).Events[i];

                            if (tempEvt.Trigger == (int)trigger)
                            {
                                countRealEvtEveryTrigger++;
                                if (countRealEvtEveryTrigger == previousCommandIndex)
                                {
                                    realListIndex = i;
                                    break;
                                }
                            }
                        }
                        evt = ((iButton)ibase).Events[realListIndex];
                    }
                }
            }
            return evt;
        }

        #endregion help methods

        #endregion (Context)MenuItems
                
    }
}
