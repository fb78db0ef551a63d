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
        private readonly string dir = Path.Combine(Path.GetTempPath(), "iphone001-" + Guid.NewGuid().ToString("N"));
        private readonly MainWindowFixture window;

        public IPhoneProjectTests(MainWindowFixture window)
        {
            this.window = window;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AppleProjectWithADeviceIsSavedAndOpensInTheIPhoneView()
        {
            window.Call("CreateNewProject");
            typeof(Main2005).GetMethod("toolbarBtnSwitchToIPhoneView_ExecuteCommand", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(window.Main, new object[] { null, null });
            Floor floor = new Floor("Ground floor");
            floor.Rooms.Add(new Room("Kitchen", RoomCategory.Kitchen));
            Program.CurrentProject.IPhoneStructure.Add(floor);
            Program.CurrentProject.InsertDevice(new DeviceLANRelay8Out("Relays", null, 9), Program.CurrentProject.Devices.Count, false);
            string project = Path.Combine(dir, "Apple.tcp");
            Assert.True(Program.CurrentProject.Save(project));

            window.Call("CreateNewProject");
            window.Main.OpenProject(project, false);
            Assert.True(Program.CurrentProject.IsAppleDevice);
            Assert.Equal("Kitchen", Assert.Single(Assert.Single(Program.CurrentProject.IPhoneStructure).Rooms).Name);
            Assert.Contains(Program.CurrentProject.Devices, d => d is DeviceLANRelay8Out);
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
            DateTime end = DateTime.Now.AddSeconds(20);
            while (SplashScreen.SplashForm == null && DateTime.Now < end)
                Thread.Sleep(50);
            Thread splash = (Thread)typeof(SplashScreen).GetField("ms_oThread", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Thread.Sleep(200);

            SplashScreen.CloseForm();
            bool alive = splash.IsAlive;
            splash.Join(20000);
            Assert.False(alive);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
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
            IxvaraCommand command = (IxvaraCommand)dmx.Commands.Find(c => c.Name == "SetChannelValue").Clone();
            command.ConnectionIndex = Program.CurrentProject.Devices.IndexOf(dmx);
            command.Trigger = CommandTrigger.Button;
            button.Events.Add(command);

            // The export sends it when the button is touched ...
            string export = Path.Combine(dir, "Export");
            Assert.True(Program.CurrentProject.Project2IPhoneXML(export, "Mobile Basic", false));
            Assert.Matches(new Regex(@"<key>button</key>\s*<dict>\s*<key>events</key>\s*<array>\s*<integer>0</integer>"),
                File.ReadAllText(Path.Combine(export, "Standard.plist")));

            // ... and the commands pane of the button lists it (and adds new ones with that trigger)
            editor.ReselectTreeView();
            CommandsControl commands = Field<CommandsControl>(editor, "commandsControl");
            Assert.Equal(CommandTrigger.Button, commands.Trigger);
            Assert.Equal(1, Field<ListBox>(commands, "listBoxEvents").Items.Count);
        }
    }
}
