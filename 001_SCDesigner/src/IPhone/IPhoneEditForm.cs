using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SCDesigner.App.AppCode;
using SharedLibrary.Code;
using SharedLibrary.Controls;

namespace SCDesigner.IPhone
{
    /// <summary>
    /// Editor of the iPhone/iPad view of a project (DesignerProject.IPhoneStructure): floors hold
    /// rooms, rooms hold controls. The tree shows the structure; floors, rooms and controls are
    /// added, renamed and removed there, each change as one undo step; the fields the plist export
    /// reads (room category, icon, values, options) and the commands of the selected control are
    /// edited in the pane beside it.
    /// </summary>
    public class IPhoneEditForm : UserControl
    {
        private TreeView treeView;
        private ToolStrip toolStrip;
        private ToolStripButton btnAddFloor;
        private ToolStripButton btnAddRoom;
        private ToolStripDropDownButton btnAddControl;
        private ToolStripButton btnRemove;
        private SplitContainer splitContainer;
        private CommandsControl commandsControl;
        private ComboBox comboCommandLists;
        private TableLayoutPanel properties;
        /// <summary>
        /// True once the first change to the shown item is recorded, so later changes to it join
        /// that one undo step.
        /// </summary>
        private bool propertiesChanged;
        /// <summary>
        /// The control whose lists fill comboCommandLists; ShowSelected compares with it to keep
        /// the chosen list.
        /// </summary>
        private iLabel shownControl;

        /// <summary>
        /// One command list of a control as the plist export reads it: the commands of one
        /// trigger (NormalEvents), or the on/off or value commands.
        /// </summary>
        private class CommandList
        {
            public readonly string Text;
            public readonly EventType Type;
            public readonly CommandTrigger Trigger;

            public CommandList(string text, EventType type, CommandTrigger trigger)
            {
                Text = text;
                Type = type;
                Trigger = trigger;
            }

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>The command lists IPhone.ProjectToIPhoneXml exports for a control.</summary>
        private static List<CommandList> CommandListsOf(iLabel control)
        {
            // The first matching test wins, so a type that passes several gets the earliest lists.
            // A plain iLabel gets none, which hides the command pane.
            List<CommandList> lists = new List<CommandList>();
            if (control is iBlindsControl)
            {
                lists.Add(new CommandList("Left short", EventType.NormalEvents, CommandTrigger.TriggerShortUp));
                lists.Add(new CommandList("Left long", EventType.NormalEvents, CommandTrigger.TriggerLongUp));
                lists.Add(new CommandList("Right short", EventType.NormalEvents, CommandTrigger.TriggerShortDown));
                lists.Add(new CommandList("Right long", EventType.NormalEvents, CommandTrigger.TriggerLongDown));
            }
            else if (control is iSlider)
            {
                lists.Add(new CommandList("Slider", EventType.NormalEvents, CommandTrigger.Slider));
                lists.Add(new CommandList("Switch", EventType.NormalEvents, CommandTrigger.Button));
                lists.Add(new CommandList("On/off value", EventType.OnOffEvents, CommandTrigger.Button));
                lists.Add(new CommandList("Value", EventType.FloatEvents, CommandTrigger.Slider));
            }
            else if (control is iSnapper)
            {
                lists.Add(new CommandList("Switch", EventType.NormalEvents, CommandTrigger.Button));
                lists.Add(new CommandList("Clockwise", EventType.NormalEvents, CommandTrigger.ScrollClockwise));
                lists.Add(new CommandList("Counter-clockwise", EventType.NormalEvents, CommandTrigger.ScrollCounterClockwise));
                lists.Add(new CommandList("On/off value", EventType.OnOffEvents, CommandTrigger.Button));
            }
            else if (control is iSwitch)
            {
                lists.Add(new CommandList("Switch", EventType.NormalEvents, CommandTrigger.Button));
                lists.Add(new CommandList("On/off value", EventType.OnOffEvents, CommandTrigger.Button));
            }
            else if (control is iButton)
                lists.Add(new CommandList("Button", EventType.NormalEvents, CommandTrigger.Button));
            else if (control is iValueDisplay)
                lists.Add(new CommandList("Value", EventType.FloatEvents, CommandTrigger.OnChange));
            return lists;
        }

        public IPhoneEditForm()
        {
            InitializeComponent();
        }

        /// <summary>Deep copy of a floor list (the undo buffer keeps such copies).</summary>
        public static List<Floor> CloneFloors(List<Floor> floors)
        {
            List<Floor> result = new List<Floor>();
            // A null list gives an empty one, never null.
            if (floors != null)
            {
                foreach (Floor f in floors)
                    result.Add(f.Clone());
            }
            return result;
        }

        /// <summary>Shows the structure of the current project.</summary>
        public void UpdateWindow()
        {
            // No path is kept, so nothing is selected afterwards.
            FillTree(null);
        }

        /// <summary>Shows the selected control again (after its commands changed from outside).</summary>
        public void ReselectTreeView()
        {
            ShowSelected();
        }

        /// <summary>The structure was replaced by an undo or redo step.</summary>
        public void UpdateTreeViewAfterUndoStep()
        {
            // Reselects by path. If the step removed or renamed that node, FindNode finds nothing
            // and no item is shown.
            FillTree(treeView.SelectedNode != null ? treeView.SelectedNode.FullPath : null);
        }

        private List<Floor> Structure
        {
            get
            {
                // Created on first use, so callers never meet a null structure; a current project
                // must exist.
                if (Program.CurrentProject.IPhoneStructure == null)
                    Program.CurrentProject.IPhoneStructure = new List<Floor>();
                return Program.CurrentProject.IPhoneStructure;
            }
        }

        private void FillTree(string selectPath)
        {
            // One repaint for the whole rebuild instead of one per node.
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            if (Program.CurrentProject != null)
            {
                foreach (Floor floor in Structure)
                {
                    TreeNode floorNode = new TreeNode(floor.Name);
                    floorNode.Tag = floor;
                    foreach (Room room in floor.Rooms)
                    {
                        TreeNode roomNode = new TreeNode(room.Name);
                        roomNode.Tag = room;
                        foreach (iLabel control in room.Switches)
                        {
                            TreeNode controlNode = new TreeNode(control.Name);
                            controlNode.Tag = control;
                            roomNode.Nodes.Add(controlNode);
                        }
                        floorNode.Nodes.Add(roomNode);
                        // Expansion comes from the model, which treeView_AfterExpandCollapse keeps
                        // up to date.
                        if (room.IsExpanded)
                            roomNode.Expand();
                    }
                    treeView.Nodes.Add(floorNode);
                    if (floor.IsExpanded)
                        floorNode.Expand();
                }
            }
            treeView.EndUpdate();
            if (selectPath != null)
                treeView.SelectedNode = FindNode(treeView.Nodes, selectPath);
            ShowSelected();
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode n in nodes)
            {
                // FullPath joins names with PathSeparator; with duplicate names the first node in
                // depth-first order wins.
                if (n.FullPath == path)
                    return n;
                TreeNode found = FindNode(n.Nodes, path);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void ShowSelected()
        {
            object tag = treeView.SelectedNode != null ? treeView.SelectedNode.Tag : null;
            // A room can be added from a floor, room or control, since SelectedFloor walks up to
            // the floor.
            btnAddRoom.Enabled = tag is Floor || tag is Room || tag is iLabel;
            btnAddControl.Enabled = tag is Room || tag is iLabel;
            btnRemove.Enabled = tag != null;
            ShowProperties(tag);

            iLabel control = tag as iLabel;
            List<CommandList> lists = control != null ? CommandListsOf(control) : new List<CommandList>();
            commandsControl.Visible = comboCommandLists.Visible = lists.Count > 0;
            // The same control shown again (ReselectTreeView) keeps the chosen list.
            int index = control != null && control == shownControl ? comboCommandLists.SelectedIndex : 0;
            shownControl = control;
            comboCommandLists.Items.Clear();
            foreach (CommandList list in lists)
                comboCommandLists.Items.Add(list);
            if (lists.Count > 0)
                comboCommandLists.SelectedIndex = Math.Max(0, Math.Min(index, lists.Count - 1));
        }

        /// <summary>
        /// Shows the fields of the selected room or control that IPhone.ProjectToIPhoneXml writes,
        /// as the older designer's editor offers them; the changes made there till another item is
        /// shown are one undo step.
        /// </summary>
        private void ShowProperties(object tag)
        {
            // Reset so the first change to the newly shown item records a new undo step.
            propertiesChanged = false;
            properties.SuspendLayout();
            // Disposing an editor removes it from properties, so index 0 is always the next one,
            // and its handlers go with it.
            while (properties.Controls.Count > 0)
                properties.Controls[0].Dispose();
            Room room = tag as Room;
            // The tests are not exclusive: an item of several of these types gets the fields of
            // each.
            if (room != null)
                AddChoice("Room category:", room.Category, v => room.Category = v);
            iSwitch switchControl = tag as iSwitch;
            if (switchControl != null)
            {
                AddText("On value:", switchControl.OnValue, v => switchControl.OnValue = v);
                AddText("Off value:", switchControl.OffValue, v => switchControl.OffValue = v);
            }
            iSnapper snapper = tag as iSnapper;
            if (snapper != null)
                AddChoice("Icon:", snapper.Category, v => snapper.Category = v);
            iSlider slider = tag as iSlider;
            if (slider != null)
            {
                // Slider limits are -10000 .. 10000; the custom slider below allows 0 .. 255.
                AddNumber("Minimum:", slider.MinValue, -10000, 10000, v => slider.MinValue = v);
                AddNumber("Maximum:", slider.MaxValue, -10000, 10000, v => slider.MaxValue = v);
                AddCheck("Send on release only", slider.SendOnReleaseOnly, v => slider.SendOnReleaseOnly = v);
                AddNumber("Send interval (ms):", slider.SendInterval, 0, 10000, v => slider.SendInterval = v);
            }
            iBlindsControl blinds = tag as iBlindsControl;
            if (blinds != null)
            {
                AddText("Up title:", blinds.UpTitle, v => blinds.UpTitle = v);
                AddText("Down title:", blinds.DownTitle, v => blinds.DownTitle = v);
            }
            iValueDisplay display = tag as iValueDisplay;
            if (display != null)
            {
                AddCheck("Show name (as label)", display.ShowNodeName, v => display.ShowNodeName = v);
                AddText("Description:", display.Description, v => display.Description = v);
                AddText("Unit:", display.Unit, v => display.Unit = v);
                AddNumber("Decimal places:", display.DecimalPlaces, 0, 5, v => display.DecimalPlaces = v);
                AddCheck("Display texts", display.UseDisplayTexts, v => display.UseDisplayTexts = v);
                AddEntries("Texts:", display.DisplayTexts, v => display.DisplayTexts = v);
            }
            iCustomSwitch customSwitch = tag as iCustomSwitch;
            if (customSwitch != null)
            {
                AddText("On value:", customSwitch.OnValue, v => customSwitch.OnValue = v);
                AddText("Off value:", customSwitch.OffValue, v => customSwitch.OffValue = v);
            }
            iCustomSlider customSlider = tag as iCustomSlider;
            if (customSlider != null)
            {
                AddNumber("Minimum:", customSlider.MinValue, 0, 255, v => customSlider.MinValue = v);
                AddNumber("Maximum:", customSlider.MaxValue, 0, 255, v => customSlider.MaxValue = v);
                AddNumber("Steps:", customSlider.StepCount, 0, 255, v => customSlider.StepCount = v);
            }
            iCustomSelect select = tag as iCustomSelect;
            if (select != null)
                AddEntries("Values:", select.Values, v => select.Values = v);
            properties.ResumeLayout();
        }

        private void AddProperty(string text, Control editor)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.ForeColor = Color.White;
            label.Anchor = AnchorStyles.Left;
            properties.Controls.Add(label);
            properties.Controls.Add(editor);
        }

        /// <summary>
        /// The undo step clones the structure before set runs, so it holds the state before the
        /// first change. Invalidated marks the project as modified.
        /// </summary>
        private void Change(Action set)
        {
            if (!propertiesChanged)
                AddUndoStep();
            propertiesChanged = true;
            Program.CurrentProject.Invalidated = true;
            set();
        }

        private void AddChoice<T>(string text, T value, Action<T> set)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            // Lists every member of the enum T; a value not among them leaves nothing selected.
            foreach (T v in Enum.GetValues(typeof(T)))
                combo.Items.Add(v);
            // The value is set before the handler is attached, so showing an item records no undo
            // step. The other Add methods keep the same order.
            combo.SelectedItem = value;
            combo.SelectedIndexChanged += delegate { Change(() => set((T)combo.SelectedItem)); };
            AddProperty(text, combo);
        }

        private void AddNumber(string text, int value, int min, int max, Action<int> set)
        {
            NumericUpDown number = new NumericUpDown();
            // The range is set before Value: the default 0 .. 100 would reject e.g. -500 or 200. A
            // stored value outside min .. max throws here.
            number.Minimum = min;
            number.Maximum = max;
            number.Value = value;
            number.ValueChanged += delegate { Change(() => set((int)number.Value)); };
            AddProperty(text, number);
        }

        private void AddText(string text, string value, Action<string> set)
        {
            TextBox box = new TextBox();
            box.Text = value;
            box.TextChanged += delegate { Change(() => set(box.Text)); };
            AddProperty(text, box);
        }

        private void AddCheck(string text, bool value, Action<bool> set)
        {
            CheckBox check = new CheckBox();
            check.Checked = value;
            check.CheckedChanged += delegate { Change(() => set(check.Checked)); };
            AddProperty(text, check);
        }

        /// <summary>Values with their titles (a select control's choices, a display's texts).</summary>
        private void AddEntries(string text, Dictionary<int, string> value, Action<Dictionary<int, string>> set)
        {
            ValueTitleList list = new ValueTitleList();
            list.Size = new Size(260, 120);
            list.Entries = value;
            list.ChangedEvent += delegate { Change(() => set(list.Entries)); };
            AddProperty(text, list);
        }

        /// <summary>Shows the commands of the chosen list; new commands get its trigger.</summary>
        private void comboCommandLists_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null while the list is being cleared; nothing is loaded then.
            CommandList list = comboCommandLists.SelectedItem as CommandList;
            iLabel control = treeView.SelectedNode != null ? treeView.SelectedNode.Tag as iLabel : null;
            if (list == null || control == null)
                return;
            commandsControl.Title = control.Name;
            commandsControl.EventType = list.Type;
            commandsControl.Trigger = list.Trigger;
            commandsControl.MyControl = control;
        }

        /// <summary>Records the structure before a change, so that undo brings it back.</summary>
        private void AddUndoStep()
        {
            // A clone, so later edits to the live lists do not alter the recorded step.
            Program.UndoBuffer.AddStep(new TCUndoBuffer.TCUndoStep(TCUndoBuffer.TCUndoStep.UndoStepType.iPhoneStructureChanged,
                new List<object> { CloneFloors(Structure) }));
            Program.CurrentProject.Invalidated = true;
        }

        /// <summary>
        /// Lowest free number from 1: with "Floor 1" and "Floor 3" taken, the result is "Floor 2".
        /// The comparison is case-sensitive.
        /// </summary>
        private static string UniqueName(string baseName, IEnumerable<string> names)
        {
            List<string> used = new List<string>(names);
            int i = 1;
            while (used.Contains(baseName + " " + i))
                i++;
            return baseName + " " + i;
        }

        private Floor SelectedFloor()
        {
            TreeNode n = treeView.SelectedNode;
            // Walks up from the selection; null when nothing is selected.
            while (n != null && !(n.Tag is Floor))
                n = n.Parent;
            return n != null ? (Floor)n.Tag : null;
        }

        private Room SelectedRoom()
        {
            TreeNode n = treeView.SelectedNode;
            while (n != null && !(n.Tag is Room))
                n = n.Parent;
            return n != null ? (Room)n.Tag : null;
        }

        private void btnAddFloor_Click(object sender, EventArgs e)
        {
            AddUndoStep();
            List<string> names = new List<string>();
            foreach (Floor f in Structure) names.Add(f.Name);
            Floor floor = new Floor(UniqueName("Floor", names));
            Structure.Add(floor);
            // A floor's path is its bare name.
            FillTree(floor.Name);
        }

        private void btnAddRoom_Click(object sender, EventArgs e)
        {
            Floor floor = SelectedFloor();
            if (floor == null)
                return;
            // The step is recorded only after the floor check, so a click with no floor selected
            // leaves the undo buffer alone.
            AddUndoStep();
            List<string> names = new List<string>();
            foreach (Room r in floor.Rooms) names.Add(r.Name);
            Room room = new Room(UniqueName("Room", names), RoomCategory.Light);
            floor.Rooms.Add(room);
            // Built with PathSeparator so it matches FullPath in FindNode.
            FillTree(floor.Name + treeView.PathSeparator + room.Name);
        }

        private void AddControl(Func<string, iLabel> create, string baseName)
        {
            // Rooms only sit under floors in the tree, so a found room always has a floor.
            Floor floor = SelectedFloor();
            Room room = SelectedRoom();
            if (room == null)
                return;
            AddUndoStep();
            List<string> names = new List<string>();
            foreach (iLabel l in room.Switches) names.Add(l.Name);
            iLabel control = create(UniqueName(baseName, names));
            room.Switches.Add(control);
            FillTree(floor.Name + treeView.PathSeparator + room.Name + treeView.PathSeparator + control.Name);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView.SelectedNode;
            if (node == null)
                return;
            AddUndoStep();
            // The casts of Parent.Tag rely on FillTree's shape: rooms under floors, controls under
            // rooms.
            if (node.Tag is Floor)
                Structure.Remove((Floor)node.Tag);
            else if (node.Tag is Room)
                ((Floor)node.Parent.Tag).Rooms.Remove((Room)node.Tag);
            else if (node.Tag is iLabel)
                ((Room)node.Parent.Tag).Switches.Remove((iLabel)node.Tag);
            // Parent is read before FillTree clears the nodes. The parent gets selected; for a
            // floor, nothing is selected.
            FillTree(node.Parent != null ? node.Parent.FullPath : null);
        }

        private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label is null when the edit ends without a change, and empty or blank names are
            // refused. An accepted name is stored untrimmed.
            if (e.Label == null || e.Label.Trim() == "")
            {
                e.CancelEdit = true;
                return;
            }
            // The tree is not rebuilt; the edited node shows the new label itself.
            AddUndoStep();
            if (e.Node.Tag is Floor) ((Floor)e.Node.Tag).Name = e.Label;
            else if (e.Node.Tag is Room) ((Room)e.Node.Tag).Name = e.Label;
            else if (e.Node.Tag is iLabel) ((iLabel)e.Node.Tag).Name = e.Label;
            if (e.Node.Tag is iLabel)
                commandsControl.Title = e.Label;
        }

        private void treeView_AfterExpandCollapse(object sender, TreeViewEventArgs e)
        {
            // Stored in the model so FillTree restores it; this is not an undo step.
            bool expanded = e.Node.IsExpanded;
            if (e.Node.Tag is Floor) ((Floor)e.Node.Tag).IsExpanded = expanded;
            else if (e.Node.Tag is Room) ((Room)e.Node.Tag).IsExpanded = expanded;
        }

        /// <summary>
        /// Docking starts from the last added control. The tool strip sits above the split
        /// container. In Panel2, properties sits above comboCommandLists, with commandsControl
        /// filling the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.toolStrip = new ToolStrip();
            this.btnAddFloor = new ToolStripButton("Floor", global::SCDesigner.Properties.Resources.add2, new EventHandler(btnAddFloor_Click));
            this.btnAddRoom = new ToolStripButton("Room", global::SCDesigner.Properties.Resources.folder_add, new EventHandler(btnAddRoom_Click));
            this.btnAddControl = new ToolStripDropDownButton("Control", global::SCDesigner.Properties.Resources.element1);
            this.btnAddControl.DropDownItems.Add("Button", null, delegate { AddControl(n => new iButton(n), "Button"); });
            this.btnAddControl.DropDownItems.Add("Switch", null, delegate { AddControl(n => new iSwitch(n), "Switch"); });
            this.btnAddControl.DropDownItems.Add("Slider", null, delegate { AddControl(n => new iSlider(n), "Slider"); });
            this.btnAddControl.DropDownItems.Add("Blinds", null, delegate { AddControl(n => new iBlindsControl(n), "Blinds"); });
            this.btnAddControl.DropDownItems.Add("Label", null, delegate { AddControl(n => new iLabel(n), "Label"); });
            this.btnAddControl.DropDownItems.Add("Value display", null, delegate { AddControl(n => new iValueDisplay(n), "Value display"); });
            this.btnAddControl.DropDownItems.Add("Snapper", null, delegate { AddControl(n => new iSnapper(n), "Snapper"); });
            this.btnAddControl.DropDownItems.Add("Custom switch", null, delegate { AddControl(n => new iCustomSwitch(n), "Custom switch"); });
            this.btnAddControl.DropDownItems.Add("Custom slider", null, delegate { AddControl(n => new iCustomSlider(n), "Custom slider"); });
            this.btnAddControl.DropDownItems.Add("Custom selection", null, delegate { AddControl(n => new iCustomSelect(n), "Custom selection"); });
            this.btnRemove = new ToolStripButton("Remove", global::SCDesigner.Properties.Resources.delete1, new EventHandler(btnRemove_Click));
            this.toolStrip.Items.AddRange(new ToolStripItem[] { btnAddFloor, btnAddRoom, btnAddControl, btnRemove });
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;

            this.treeView = new TreeView();
            this.treeView.Dock = DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.LabelEdit = true;
            this.treeView.AfterSelect += delegate { ShowSelected(); };
            this.treeView.AfterLabelEdit += new NodeLabelEditEventHandler(treeView_AfterLabelEdit);
            this.treeView.AfterExpand += new TreeViewEventHandler(treeView_AfterExpandCollapse);
            this.treeView.AfterCollapse += new TreeViewEventHandler(treeView_AfterExpandCollapse);

            this.commandsControl = new CommandsControl();
            this.commandsControl.Dock = DockStyle.Fill;
            this.commandsControl.Visible = false;

            this.comboCommandLists = new ComboBox();
            this.comboCommandLists.Dock = DockStyle.Top;
            this.comboCommandLists.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboCommandLists.Visible = false;
            this.comboCommandLists.SelectedIndexChanged += new EventHandler(comboCommandLists_SelectedIndexChanged);

            this.properties = new TableLayoutPanel();
            this.properties.Dock = DockStyle.Top;
            this.properties.ColumnCount = 2;
            this.properties.AutoSize = true;
            this.properties.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // The tree keeps its width; the commands pane (512 wide in its layout) gets the rest.
            this.splitContainer = new SplitContainer();
            this.splitContainer.Size = new Size(800, 400);
            this.splitContainer.FixedPanel = FixedPanel.Panel1;
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.SplitterDistance = 260;
            this.splitContainer.Panel1.Controls.Add(this.treeView);
            this.splitContainer.Panel2.Controls.Add(this.commandsControl);
            this.splitContainer.Panel2.Controls.Add(this.comboCommandLists);
            this.splitContainer.Panel2.Controls.Add(this.properties);

            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.BackColor = Color.FromArgb(50, 55, 66);
            this.Name = "IPhoneEditForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
