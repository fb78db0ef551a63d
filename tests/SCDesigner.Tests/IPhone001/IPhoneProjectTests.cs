/*
 * Drives the designer's main window, shared through the "Main window" collection fixture, to build
 * projects in the view that toolbarBtnSwitchToIPhoneView_ExecuteCommand switches to, then saves,
 * reopens and exports them. Most tests reach private handlers, buttons and fields of Main2005,
 * IPhoneEditForm, CommandsControl and TCCommandDialog by reflection and click them as a user
 * would, so a renamed private member fails the test at its lookup. The four project tests begin
 * with window.Call("CreateNewProject"), so Program.CurrentProject is replaced rather than carried
 * over from an earlier test. xUnit makes a new instance for each test, so each one gets its own
 * temporary folder, made in the constructor and removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCForms;
using SCDesigner.IPhone;
using SCDesigner.Tests.Designer001;
using SharedLibrary.Code;
using ValueTitleList = global::SharedLibrary.Controls.ValueTitleList;
using SharedLibrary.Devices;
using Xunit;

namespace SCDesigner.Tests.IPhone001
{
    /// <summary>
    /// Projects of an Apple device: saved from the iPhone view and opened again in it.
    /// </summary>
    [Collection("Main window")]
    public class IPhoneProjectTests : IDisposable
    {
        /// <summary>
        /// Guid format "N" gives 32 hex digits without dashes, so no two instances share saved
        /// projects or exports.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "iphone001-" + Guid.NewGuid().ToString("N"));
        private readonly MainWindowFixture window;

        /// <summary>
        /// xUnit passes the collection's fixture in; the folder is made here so a test can write
        /// into it from its first line.
        /// </summary>
        public IPhoneProjectTests(MainWindowFixture window)
        {
            this.window = window;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The recursive delete also removes the .tcp files and Export folders the tests write
            // into it.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AppleProjectWithADeviceIsSavedAndOpensInTheIPhoneView()
        {
            window.Call("CreateNewProject");
            // The private toolbar handler is invoked with a null sender and null arguments to
            // switch the main window into that view before anything is built.
            typeof(Main2005).GetMethod("toolbarBtnSwitchToIPhoneView_ExecuteCommand", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(window.Main, new object[] { null, null });
            // The floor and room go straight into IPhoneStructure, not through the editor, so this
            // test checks only save and open.
            Floor floor = new Floor("Ground floor");
            floor.Rooms.Add(new Room("Kitchen", RoomCategory.Kitchen));
            Program.CurrentProject.IPhoneStructure.Add(floor);
            // Inserting at Devices.Count appends the device at the end of the list.
            Program.CurrentProject.InsertDevice(new DeviceLANRelay8Out("Relays", null, 9), Program.CurrentProject.Devices.Count, false);
            string project = Path.Combine(dir, "Apple.tcp");
            Assert.True(Program.CurrentProject.Save(project));

            // A new project is made before opening, so everything checked below has come back from
            // the saved file and not from memory.
            window.Call("CreateNewProject");
            window.Main.OpenProject(project, false);
            Assert.True(Program.CurrentProject.IsAppleDevice);
            Assert.Equal("Kitchen", Assert.Single(Assert.Single(Program.CurrentProject.IPhoneStructure).Rooms).Name);
            Assert.Contains(Program.CurrentProject.Devices, d => d is DeviceLANRelay8Out);
            // The editor's private treeView shows what the reopened structure put on screen: one
            // root node for the single floor.
            TreeView tree = (TreeView)typeof(IPhoneEditForm).GetField("treeView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window.Main.IPhoneForm);
            Assert.Equal("Ground floor", Assert.Single(tree.Nodes.Cast<TreeNode>()).Text);
        }

        [Fact]
        public void ClosingTheSplashScreenWaitsTillItsThreadHasEnded()
        {
            // As Program.Main shows it and the main window closes it before it opens the project:
            // a second thread's message loop left running takes the events the main window's
            // tree views wait for when they scroll (an Apple project with devices then hangs at
            // its opening).
            SplashScreen.ShowSplashScreen();
            // The loop waits for SplashForm to be set, polling every 50 ms for at most 20 seconds.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (SplashScreen.SplashForm == null && DateTime.Now < end)
                Thread.Sleep(50);
            // The splash thread is read from the private static field ms_oThread so its state can
            // be checked after closing.
            Thread splash = (Thread)typeof(SplashScreen).GetField("ms_oThread", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Thread.Sleep(200);

            SplashScreen.CloseForm();
            // IsAlive is sampled straight after CloseForm returns, so the test passes only if the
            // thread had already ended by then.
            bool alive = splash.IsAlive;
            // The Join, bounded at 20 seconds, only waits for a thread still running; it plays no
            // part in the result.
            splash.Join(20000);
            Assert.False(alive);
        }

        private static T Field<T>(object owner, string name)
        {
            // A misspelt or renamed field makes GetField return null and this line throw
            // NullReferenceException; a wrong T throws InvalidCastException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static Control Property(IPhoneEditForm editor, string label)
        {
            Control.ControlCollection fields = Field<TableLayoutPanel>(editor, "properties").Controls;
            // The properties panel holds each label followed by its input, so the input is the
            // control one place after the first label whose Text matches: a label at index 4
            // yields the control at index 5. No matching label makes First throw
            // InvalidOperationException.
            return fields[fields.IndexOf(fields.Cast<Control>().First(c => c.Text == label)) + 1];
        }

        /// <summary>
        /// Every kind of control, the rooms' categories and the fields the export reads are set in
        /// the editor; saved, opened again and exported, the plist holds them.
        /// </summary>
        [Fact]
        public void KindsCategoriesAndFieldsSetInTheEditorReachThePlist()
        {
            window.Call("CreateNewProject");
            typeof(Main2005).GetMethod("toolbarBtnSwitchToIPhoneView_ExecuteCommand", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(window.Main, new object[] { null, null });
            IPhoneEditForm editor = window.Main.IPhoneForm;
            TreeView tree = Field<TreeView>(editor, "treeView");
            // Two floors are added, then a room that is made a Garage through its category combo
            // box.
            Field<ToolStripButton>(editor, "btnAddFloor").PerformClick();
            Field<ToolStripButton>(editor, "btnAddFloor").PerformClick();
            Field<ToolStripButton>(editor, "btnAddRoom").PerformClick();
            ((ComboBox)Property(editor, "Room category:")).SelectedItem = RoomCategory.Garage;
            // Selecting the first floor's node puts the Kitchen room on floor 0, the room the
            // assertion after reopening reads its controls from.
            tree.SelectedNode = tree.Nodes[0];
            Field<ToolStripButton>(editor, "btnAddRoom").PerformClick();
            ((ComboBox)Property(editor, "Room category:")).SelectedItem = RoomCategory.Kitchen;
            // Each item of the add-control drop-down is clicked once; the new control becomes the
            // selected node's Tag, and its type decides which field is set, so every export key
            // checked below has a value.
            foreach (ToolStripItem kind in Field<ToolStripDropDownButton>(editor, "btnAddControl").DropDownItems)
            {
                kind.PerformClick();
                if (tree.SelectedNode.Tag is iSnapper)
                    ((ComboBox)Property(editor, "Icon:")).SelectedItem = ControlIcon.Arrow;
                if (tree.SelectedNode.Tag is iSlider)
                    ((NumericUpDown)Property(editor, "Send interval (ms):")).Value = 500;
                if (tree.SelectedNode.Tag is iBlindsControl)
                    Property(editor, "Up title:").Text = "Raise";
                if (tree.SelectedNode.Tag is iValueDisplay)
                {
                    ((CheckBox)Property(editor, "Show name (as label)")).Checked = false;
                    Property(editor, "Unit:").Text = "kW";
                }
                if (tree.SelectedNode.Tag is iCustomSwitch)
                    Property(editor, "On value:").Text = "open";
                if (tree.SelectedNode.Tag is iCustomSlider)
                    ((NumericUpDown)Property(editor, "Steps:")).Value = 20;
                if (tree.SelectedNode.Tag is iCustomSelect)
                {
                    ValueTitleList values = (ValueTitleList)Property(editor, "Values:");
                    values.Entries = new Dictionary<int, string> { { 1, "Low" }, { 2, "High" } };
                    // Entries is set in code, so the private grid_CellEndEdit handler is invoked
                    // with nulls to run what finishing a cell edit runs.
                    typeof(ValueTitleList).GetMethod("grid_CellEndEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(values, new object[] { null, null });
                }
            }
            string project = Path.Combine(dir, "Kinds.tcp");
            Assert.True(Program.CurrentProject.Save(project));

            window.Call("CreateNewProject");
            window.Main.OpenProject(project, false);
            // Index 7 of the room's Switches is the iCustomSwitch, in the order the drop-down
            // items were clicked; its OnValue shows the editor's text survived save and open.
            Assert.Equal("open", ((iCustomSwitch)Program.CurrentProject.IPhoneStructure[0].Rooms[0].Switches[7]).OnValue);
            string export = Path.Combine(dir, "Export");
            Assert.True(Program.CurrentProject.Project2IPhoneXML(export, "Mobile Basic", false));
            // All whitespace is stripped, so the expected entries below are written without the
            // plist's indentation and line breaks.
            string plist = Regex.Replace(File.ReadAllText(Path.Combine(export, "Standard.plist")), @"\s+", "");
            foreach (string entry in new[] { "<key>category</key><string>Kitchen</string>", "<key>category</key><string>Garage</string>",
                "<string>Label</string>", "<string>ValueDisplay</string>", "<string>BlindsControl</string>", "<string>CustomSwitch</string>",
                "<key>category</key><string>Arrow</string>", "<key>sendInterval</key><integer>500</integer>", "<key>upTitle</key><string>Raise</string>",
                "<key>unitString</key><string>kW</string>", "<key>snappingSteps</key><integer>20</integer>",
                "<key>valueList</key><array><integer>1</integer><integer>2</integer></array><key>titleList</key><array><string>Low</string><string>High</string></array>" })
                Assert.Contains(entry, plist);
            // The export must also write a .sig file beside the plist.
            Assert.True(File.Exists(Path.Combine(export, "Standard.plist.sig")));
        }

        /// <summary>
        /// The on and off values set on a snapper and a slider are still theirs when a later
        /// change is undone (undo brings back a copy of the structure).
        /// </summary>
        [Fact]
        public void UndoKeepsTheOnAndOffValuesOfSnappersAndSliders()
        {
            window.Call("CreateNewProject");
            typeof(Main2005).GetMethod("toolbarBtnSwitchToIPhoneView_ExecuteCommand", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(window.Main, new object[] { null, null });
            IPhoneEditForm editor = window.Main.IPhoneForm;
            Field<ToolStripButton>(editor, "btnAddFloor").PerformClick();
            Field<ToolStripButton>(editor, "btnAddRoom").PerformClick();
            ToolStripDropDownButton addControl = Field<ToolStripDropDownButton>(editor, "btnAddControl");
            // Drop-down items 6 and 2 add an iSnapper and an iSlider, as the assertion below
            // confirms; each gets On value "open" and Off value "closed".
            foreach (int kind in new[] { 6, 2 })
            {
                addControl.DropDownItems[kind].PerformClick();
                Property(editor, "On value:").Text = "open";
                Property(editor, "Off value:").Text = "closed";
            }
            // Item 4 adds a third control, a later change for the undo to take back.
            addControl.DropDownItems[4].PerformClick();

            // Undoing removes that third control; the structure brought back must still carry the
            // values set before it.
            Program.UndoBuffer.ExecuteCurrentUndoStep();
            List<iLabel> controls = Assert.Single(Assert.Single(Program.CurrentProject.IPhoneStructure).Rooms).Switches;
            // Order matters: the snapper, added first, must still come before the slider.
            Assert.Equal(new[] { typeof(iSnapper), typeof(iSlider) }, controls.Select(c => c.GetType()).ToArray());
            foreach (iSwitch control in controls)
                Assert.Equal(new[] { "open", "closed" }, new[] { control.OnValue, control.OffValue });
        }

        /// <summary>
        /// One command added to a blinds control's list joins that list once; its mirror (0 and 1
        /// swapped) goes to the other direction's list.
        /// </summary>
        [Fact]
        public void BlindsCommandJoinsItsListOnceAndItsMirrorTheOtherDirection()
        {
            window.Call("CreateNewProject");
            typeof(Main2005).GetMethod("toolbarBtnSwitchToIPhoneView_ExecuteCommand", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(window.Main, new object[] { null, null });
            Program.CurrentProject.InsertDevice(new DeviceLANDMX512InOut("DMX", null, 9), Program.CurrentProject.Devices.Count, false);
            IPhoneEditForm editor = window.Main.IPhoneForm;
            Field<ToolStripButton>(editor, "btnAddFloor").PerformClick();
            Field<ToolStripButton>(editor, "btnAddRoom").PerformClick();
            // Drop-down item 3 adds the iBlindsControl, which becomes the selected node read on
            // the next line.
            Field<ToolStripDropDownButton>(editor, "btnAddControl").DropDownItems[3].PerformClick();
            iBlindsControl blinds = (iBlindsControl)Field<TreeView>(editor, "treeView").SelectedNode.Tag;
            CommandsControl commands = Field<CommandsControl>(editor, "commandsControl");
            // A new blinds control's commands pane starts on TriggerShortUp, so the command added
            // below belongs to the up list.
            Assert.Equal(CommandTrigger.TriggerShortUp, commands.Trigger);

            // The handler shows TCCommandDialog while it is still running, so this timer, made and
            // started on this thread before the call, answers the dialog: every 50 ms it looks for
            // a visible one.
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += delegate
            {
                TCCommandDialog dlg = Application.OpenForms.OfType<TCCommandDialog>().FirstOrDefault(f => f.Visible);
                if (dlg == null)
                    return;
                // Stopping before answering keeps the dialog from being answered twice.
                answer.Stop();
                // The last device is the DMX device inserted above.
                Field<ComboBox>(dlg, "comboDevices").SelectedIndex = Program.CurrentProject.Devices.Count - 1;
                Field<ListBox>(dlg, "listCommands").SelectedItem = "SetChannelValue";
                Field<Button>(dlg, "btnOK").PerformClick();
                dlg.Close();
            };
            answer.Start();
            commands.GetType().GetMethod("btnAddCmd_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(commands, new object[] { null, EventArgs.Empty });
            // The timer is disposed once the handler has returned.
            answer.Dispose();

            // The pane lists one entry, while blinds.Events holds two: the added command and its
            // mirror under TriggerShortDown, with Parameters[1] "0" and "1".
            Assert.Single(Field<ListBox>(commands, "listBoxEvents").Items);
            Assert.Equal(new[] { CommandTrigger.TriggerShortUp, CommandTrigger.TriggerShortDown }, blinds.Events.Select(c => c.Trigger).ToArray());
            Assert.Equal(new[] { "0", "1" }, blinds.Events.Select(c => c.Parameters[1].Value.ToString()).ToArray());
        }

        [Fact]
        public void TheEditorShowsTheButtonCommandsTheExportSends()
        {
            window.Call("CreateNewProject");
            typeof(Main2005).GetMethod("toolbarBtnSwitchToIPhoneView_ExecuteCommand", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(window.Main, new object[] { null, null });
            DeviceLANDMX512InOut dmx = new DeviceLANDMX512InOut("DMX", null, 9);
            Program.CurrentProject.InsertDevice(dmx, Program.CurrentProject.Devices.Count, false);
            IPhoneEditForm editor = window.Main.IPhoneForm;
            Field<ToolStripButton>(editor, "btnAddFloor").PerformClick();
            Field<ToolStripButton>(editor, "btnAddRoom").PerformClick();
            Field<ToolStripDropDownButton>(editor, "btnAddControl").DropDownItems[0].PerformClick();
            iButton button = (iButton)Assert.Single(Assert.Single(Assert.Single(Program.CurrentProject.IPhoneStructure).Rooms).Switches);
            // The command is built by hand rather than through the dialog: a Clone of the device's
            // SetChannelValue, pointed at the device by its index and given the Button trigger.
            IxvaraCommand command = (IxvaraCommand)dmx.Commands.Find(c => c.Name == "SetChannelValue").Clone();
            command.ConnectionIndex = Program.CurrentProject.Devices.IndexOf(dmx);
            command.Trigger = CommandTrigger.Button;
            button.Events.Add(command);

            // The export sends it when the button is touched ...
            string export = Path.Combine(dir, "Export");
            Assert.True(Program.CurrentProject.Project2IPhoneXML(export, "Mobile Basic", false));
            // Whitespace between the tags is allowed; the button's events array must start with
            // the integer 0.
            Assert.Matches(new Regex(@"<key>button</key>\s*<dict>\s*<key>events</key>\s*<array>\s*<integer>0</integer>"),
                File.ReadAllText(Path.Combine(export, "Standard.plist")));

            // ... and the commands pane of the button lists it (and adds new ones with that trigger)
            editor.ReselectTreeView();
            CommandsControl commands = Field<CommandsControl>(editor, "commandsControl");
            // After ReselectTreeView the pane is on the Button trigger and lists the one command
            // added directly to Events.
            Assert.Equal(CommandTrigger.Button, commands.Trigger);
            Assert.Equal(1, Field<ListBox>(commands, "listBoxEvents").Items.Count);
        }
    }
}
