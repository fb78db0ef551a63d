using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCForms;
using SCDesigner.Helper;
using SCDesigner.IPhone;
using SCDesigner.Tests.Designer001;
using Xunit;

namespace SCDesigner.Tests.Misc001
{
    /// <summary>
    /// Jobs of the 001 program that reach outside code: the signed iPhone plist export and SC LAN
    /// module discovery (the KB_* tools).
    /// </summary>
    [Collection("Main window")]
    public class ProgramJobsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test has its own folder, and Dispose
        /// removes it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "misc001-" + Guid.NewGuid().ToString("N"));
        private readonly MainWindowFixture window;

        public ProgramJobsTests(MainWindowFixture window)
        {
            this.window = window;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void IPhonePlistIsExportedAndItsSignatureVerifiesWithTheCertificate()
        {
            window.Call("CreateNewProject");
            Floor floor = new Floor("Ground floor");
            Room room = new Room("Kitchen", RoomCategory.Kitchen);
            room.Switches.Add(new iButton("Light"));
            floor.Rooms.Add(room);
            Program.CurrentProject.IPhoneStructure.Add(floor);

            // As the send-to-device menu exports for an iPhone of a licensed (not AyControl) device
            string export = Path.Combine(dir, "Export");
            // The export writes Standard.plist and, beside it, Standard.plist.sig.
            Assert.True(Program.CurrentProject.Project2IPhoneXML(export, "Mobile Basic", false));
            string plist = Path.Combine(export, "Standard.plist");
            byte[] data = File.ReadAllBytes(plist);
            string text = File.ReadAllText(plist);
            Assert.Contains("Kitchen", text);
            Assert.Contains("Light", text);

            // The certificate is read as PEM from the SignValidTest1 resource. Its public key
            // checks a SHA1withRSA signature over the whole plist file's bytes.
            Org.BouncyCastle.X509.X509Certificate cert = (Org.BouncyCastle.X509.X509Certificate)new PemReader(
                new StringReader(System.Text.Encoding.ASCII.GetString(SCDesigner.Properties.Resources.SignValidTest1))).ReadObject();
            ISigner verifier = SignerUtilities.GetSigner("SHA1withRSA");
            verifier.Init(false, cert.GetPublicKey());
            verifier.BlockUpdate(data, 0, data.Length);
            Assert.True(verifier.VerifySignature(File.ReadAllBytes(plist + ".sig")));

            // A changed plist no longer matches the signature
            data[data.Length / 2] ^= 1;
            // The verifier is set up again, so its digest covers only the changed bytes.
            verifier.Init(false, cert.GetPublicKey());
            verifier.BlockUpdate(data, 0, data.Length);
            Assert.False(verifier.VerifySignature(File.ReadAllBytes(plist + ".sig")));
        }

        [Fact]
        public void IPhoneEditorAddsFloorRoomAndButtonAndUndoTakesTheButtonBack()
        {
            window.Call("CreateNewProject");
            // As the Extras menu's iPhone view command runs it
            typeof(Main2005).GetMethod("toolbarBtnSwitchToIPhoneView_ExecuteCommand", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(window.Main, new object[] { null, null });
            IPhoneEditForm editor = window.Main.IPhoneForm;
            TreeView tree = Field<TreeView>(editor, "treeView");

            // Each add goes under the selected node: the room into the new floor, the first
            // control of the drop-down into the new room. The expected tree path shows this.
            Field<ToolStripButton>(editor, "btnAddFloor").PerformClick();
            Field<ToolStripButton>(editor, "btnAddRoom").PerformClick();
            ToolStripDropDownButton addControl = Field<ToolStripDropDownButton>(editor, "btnAddControl");
            addControl.DropDownItems[0].PerformClick();

            Floor floor = Assert.Single(Program.CurrentProject.IPhoneStructure);
            Room room = Assert.Single(floor.Rooms);
            Assert.IsType<iButton>(Assert.Single(room.Switches));
            // FullPath joins node texts with the tree's PathSeparator, which is a backslash by
            // default.
            Assert.Equal("Floor 1\\Room 1\\Button 1", tree.SelectedNode.FullPath);
            Assert.Same(room.Switches[0], tree.SelectedNode.Tag);

            // One undo step takes back only the last add, the button. The floor and the room stay.
            Program.UndoBuffer.ExecuteCurrentUndoStep();
            room = Assert.Single(Assert.Single(Program.CurrentProject.IPhoneStructure).Rooms);
            Assert.Empty(room.Switches);
            Assert.Empty(tree.Nodes[0].Nodes[0].Nodes);
        }

        /// <summary>
        /// Reads a private instance field by name. An unknown name gives a NullReferenceException,
        /// as GetField returns null.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void SCLanDiscoveryAtStartFindsTheDeclaredModuleOfTheNetwork()
        {
            string modules = Path.Combine(dir, "sclan.txt");
            File.WriteAllText(modules, "127.0.0.5 00:1a:2b:3c:4d:5e 6 146\n127.0.1.9 00:1a:2b:3c:4d:5f 1\n");
            DirectoryInfo testDir = new DirectoryInfo(Path.GetDirectoryName(new Uri(typeof(ProgramJobsTests).Assembly.CodeBase).LocalPath));
            AppDomainSetup setup = new AppDomainSetup();
            // The test runs five folders below the root; the 001 program's folder reuses the last
            // two names. For example, R\tests\SCDesigner.Tests\bin\Debug\net48 gives
            // R\001_SCDesigner\bin\Debug\net48.
            setup.ApplicationBase = Path.Combine(testDir.Parent.Parent.Parent.Parent.Parent.FullName, "001_SCDesigner", "bin", testDir.Parent.Name, testDir.Name);
            // Program's statics, SCLan among them, live in this domain and go when it is unloaded.
            AppDomain domain = AppDomain.CreateDomain("SCDesigner", null, setup);
            try
            {
                SCLanRunner runner = (SCLanRunner)domain.CreateInstanceFromAndUnwrap(new Uri(typeof(SCLanRunner).Assembly.CodeBase).LocalPath, typeof(SCLanRunner).FullName);
                Assert.Equal(new[] {
                    "connected: True",
                    "module: Relay 8 out127.0.0.5, MAC 00-1A-2B-3C-4D-5E",
                    "connection manager: Relay 8 out 127.0.0.5 00:1A:2B:3C:4D:5E",
                    "editor opened",
                    "after disconnect: 0 modules",
                }, runner.Discover(modules, "127.0.0.1"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }

    /// <summary>
    /// Runs SC LAN discovery in the program's folder as Program.Main starts it when the setting is on;
    /// the connection manager lists the modules and opens the selected one's editor under it.
    /// </summary>
    public class SCLanRunner : MarshalByRefObject
    {
        public string[] Discover(string modulesFile, string networkRange)
        {
            List<string> seen = new List<string>();
            // Set before connecting, as the discovery reads the modules file through it.
            Environment.SetEnvironmentVariable("KB_DISCOVERY_MODULES", modulesFile);
            if (Program.Settings == null)
                Program.Settings = DesignerSettings.Load();
            // The network range the discovery searches.
            Program.Settings.SCLANNetworkRange = networkRange;
            try
            {
                Program.SCLanConnect();
                seen.Add("connected: " + (Program.SCLan != null && Program.SCLan.Connected));
                DateTime end = DateTime.Now.AddSeconds(10);
                // a pass of the discovery sets the modules first, then their names
                while ((Program.SCLanModules.Count == 0 || string.IsNullOrEmpty(Program.SCLan.BoxNames)) && DateTime.Now < end)
                    Thread.Sleep(200);
                foreach (SCLanModuleStruct module in Program.SCLanModules)
                    seen.Add("module: " + Program.SCLan.BoxNames + ", MAC " + BitConverter.ToString(module.MACAddr));
                // Also set as Program.DeviceConnectionManager, as the program sets it.
                using (DeviceConnectionManager manager = Program.DeviceConnectionManager = new DeviceConnectionManager())
                {
                    // RefreshLists fills listViewSCLan. The expected lines show the item text as
                    // the name, sub-item 1 as the address and sub-item 2 as the MAC.
                    manager.RefreshLists();
                    ListView list = (ListView)typeof(DeviceConnectionManager).GetField("listViewSCLan", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
                    foreach (ListViewItem item in list.Items)
                        seen.Add("connection manager: " + item.Text + " " + item.SubItems[1].Text + " " + item.SubItems[2].Text);
                    // The list gets its window handle before an item is selected, as it has when
                    // shown.
                    IntPtr handle = list.Handle;
                    list.Items[0].Selected = true;
                    object editor = typeof(DeviceConnectionManager).GetField("btnSCLanEditor", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
                    // Invoked with the editor button as sender, as that button's click calls it.
                    typeof(DeviceConnectionManager).GetMethod("SCLanModule_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new object[] { editor, EventArgs.Empty });
                    seen.Add("editor opened");
                }
            }
            finally
            {
                // Disconnecting in finally stops the discovery even when a step throws. The module
                // count is read afterwards and expected to be 0.
                Program.SCLanDisconnect();
            }
            seen.Add("after disconnect: " + Program.SCLanModules.Count + " modules");
            return seen.ToArray();
        }
    }
}
