/*
 * Drives the designer's panel server, multicast link, device dialogs and update download against
 * fake devices on this machine. The fake devices are a TCP client, multicast sockets and a small
 * HTTP server. A Panel object reads the framed text messages and raw file bytes that the server
 * sends and writes its own messages back. Each test starts from emptied static lists on Program,
 * changes a few Program.Settings values and puts them back in finally blocks. Private controls and
 * click handlers are reached by reflection. A WinForms timer answers the modal dialogs that the
 * clicked handlers open. WaitFor pumps window messages, so work the program marshals to the window
 * thread can run while the test waits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCForms;
using SCDesigner.Tests.Designer001;
using SharedLibrary.Components;
using SharedLibrary.Network;
using Xunit;

namespace SCDesigner.Tests.Network001
{
    /// <summary>
    /// A panel on the designer's panel server: it registers, becomes the active device, receives the
    /// project the designer sends (the file list, then the bytes of each file it asks for) and the
    /// run and end commands of the menus. The panel is played by a TCP client on this machine.
    /// </summary>
    [Collection("Main window")]
    public class PanelTransferTests
    {
        /// <summary>
        /// The shared main window fixture; the collection attribute keeps the tests that use it
        /// from running in parallel with each other.
        /// </summary>
        private readonly MainWindowFixture window;

        public PanelTransferTests(MainWindowFixture window)
        {
            this.window = window;
        }

        /// <summary>The panel's end of the connection: reads messages and raw file bytes.</summary>
        private class Panel : IDisposable
        {
            /// <summary>
            /// One connection per panel; nothing else reads from its stream, so the buffer below
            /// stays in order.
            /// </summary>
            private readonly TcpClient client = new TcpClient();
            /// <summary>
            /// Bytes received but not yet consumed; Read and ReadBytes both take from its front, so
            /// each call sees what the other left behind.
            /// </summary>
            private readonly List<byte> buffer = new List<byte>();

            public Panel(int port)
            {
                // The server may not be listening yet, so connecting is retried every 100 ms for
                // up to 10 s before the last SocketException is rethrown.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (!client.Connected)
                {
                    try { client.Connect(IPAddress.Loopback, port); }
                    catch (SocketException) { if (DateTime.Now > end) throw; Thread.Sleep(100); }
                }
                // Later reads fail with an IOException after 10 s of silence instead of hanging
                // the test.
                client.ReceiveTimeout = 10000;
            }

            /// <summary>
            /// Appends one read of up to 64 KiB to the buffer. It blocks until data arrives or the
            /// receive timeout ends, and a read of 0 bytes means the server closed the connection.
            /// </summary>
            private void Fill()
            {
                byte[] chunk = new byte[65536];
                int n = client.GetStream().Read(chunk, 0, chunk.Length);
                // A closed connection fails the test here, so neither Read nor ReadBytes can loop
                // forever on an empty stream.
                Assert.True(n > 0, "connection closed");
                buffer.AddRange(new ArraySegment<byte>(chunk, 0, n));
            }

            /// <summary>
            /// Returns the next framed message. It decodes the whole buffer as UTF-8 and looks for
            /// the first "MSG]" terminator. It removes the UTF-8 byte count of the text up to that
            /// terminator, then parses from the last "[MSG(" start, so any text before the frame is
            /// dropped. With no terminator yet, it reads more and tries again.
            /// </summary>
            public NetworkMessage Read()
            {
                while (true)
                {
                    string text = Encoding.UTF8.GetString(buffer.ToArray());
                    int end = text.IndexOf("MSG]");
                    if (end >= 0)
                    {
                        // The cut ends after the four characters of "MSG]". For "[MSG(3)a#bMSG]"
                        // the line is the whole frame, and the bytes removed are exactly its
                        // encoded length.
                        string line = text.Substring(0, end + 4);
                        buffer.RemoveRange(0, Encoding.UTF8.GetByteCount(line));
                        return new NetworkMessage(line.Substring(line.IndexOf("[MSG(")));
                    }
                    Fill();
                }
            }

            /// <summary>
            /// Takes exactly count raw bytes, reading until that many are buffered. Bytes beyond
            /// count stay for the next Read or ReadBytes, so a message that follows a file in the
            /// same read is not lost.
            /// </summary>
            public byte[] ReadBytes(int count)
            {
                while (buffer.Count < count)
                    Fill();
                byte[] bytes = buffer.GetRange(0, count).ToArray();
                buffer.RemoveRange(0, count);
                return bytes;
            }

            /// <summary>
            /// Frames the body fields with the given flag through NetworkMessage and writes them in
            /// one call.
            /// </summary>
            public void Send(NetworkMessageFlag type, params string[] body)
            {
                byte[] bytes = new NetworkMessage(new List<string>(body), type).GetBytes();
                client.GetStream().Write(bytes, 0, bytes.Length);
            }

            /// <summary>
            /// Writes bytes with no framing, as a panel does for file content; the server has to
            /// tell them apart from messages by the size it announced.
            /// </summary>
            public void SendRaw(byte[] bytes)
            {
                client.GetStream().Write(bytes, 0, bytes.Length);
            }

            /// <summary>
            /// The registration fields in the order the tests rely on: address, name, port, status,
            /// then the project list of name|number pairs. The device ID "PANEL-1", the unlock key
            /// and the version "2.0" follow; the tests read these back as DeviceID, the entered key
            /// and Version.
            /// </summary>
            public void Register(string status, string projects, string unlockKey = "")
            {
                Send(NetworkMessageFlag.Register, "127.0.0.1", "Panel 1", "4051", status, "1.0", projects, "", "PANEL-1", unlockKey, "2.0", "");
            }

            public void Dispose()
            {
                // Closing the client also ends any Read blocked on another thread with an
                // exception.
                client.Close();
            }
        }

        /// <summary>Starts the designer's panel server on a free port of this machine, as set in its settings.</summary>
        private static int StartServer()
        {
            // The port is found free just before the server starts on it and is written to the
            // settings the server reads.
            int port = FreePort(SocketType.Stream, ProtocolType.Tcp);
            Program.Settings.NetworkServerPort = port.ToString();
            // Emptying the entity list makes the counts in the tests' WaitFor conditions start
            // from zero.
            Program.IxvaraEntities.Clear();
            Program.NetworkServerStart();
            return port;
        }

        /// <summary>
        /// Polls the condition every 50 ms and fails after 10 s. Application.DoEvents between polls
        /// lets work posted to the window thread run while the test thread waits.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// The checksum text the tests compare with the server's: every byte of the MD5 hash as a
        /// decimal number, with no padding or separator. Bytes 1, 200 and 15 give "120015".
        /// </summary>
        private static string Md5Text(byte[] bytes)
        {
            StringBuilder text = new StringBuilder();
            foreach (byte b in MD5.Create().ComputeHash(bytes))
                text.Append(b);
            return text.ToString();
        }

        /// <summary>The first column of a list of the device connection manager, as it shows it.</summary>
        private static List<string> Listed(string list)
        {
            // A fresh manager fills its lists from Program's state in RefreshLists; it is disposed
            // once the names are read.
            using (DeviceConnectionManager manager = new DeviceConnectionManager())
            {
                manager.RefreshLists();
                List<string> names = new List<string>();
                // The list is a private field, read by reflection on the manager's type; only each
                // item's own text, the first column, is taken.
                foreach (ListViewItem item in ((ListView)typeof(DeviceConnectionManager)
                    .GetField(list, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager)).Items)
                    names.Add(item.Text);
                return names;
            }
        }

        /// <summary>
        /// The multicast messages as the multicast link hands them on: an alive message lists the
        /// device once and refreshes its address, a sign-off of another host removes it.
        /// </summary>
        [Fact]
        public void AliveMessagesListTheDeviceAndItsSignOffRemovesIt()
        {
            // Starts from an empty device list so that earlier tests cannot add rows.
            Program.MulticastDevices.Clear();
            // Frames are built by hand: "[MSG(", the flag number, ")", fields separated by "#",
            // then "MSG]". Here the fields are name, address and device type.
            Program.HandleMulticastMessage(new NetworkMessage("[MSG(" + (int)NetworkMessageFlag.Alive + ")Panel 2#127.0.0.2#" + (int)MulticastDeviceType.OSIxvara + "MSG]"));
            // The same name from a new address must update the existing entry rather than add a
            // second row.
            Program.HandleMulticastMessage(new NetworkMessage("[MSG(" + (int)NetworkMessageFlag.Alive + ")Panel 2#127.0.0.3#" + (int)MulticastDeviceType.OSIxvara + "MSG]"));
            Assert.Equal(new List<string> { "Panel 2" }, Listed("listViewMulticast"));
            Assert.Equal("127.0.0.3", Program.MulticastDevices[0].IP);
            Assert.Equal(MulticastDeviceType.OSIxvara, Program.MulticastDevices[0].DeviceType);
            // The sign-off carries only the device name, which is enough to remove its entry.
            Program.HandleMulticastMessage(new NetworkMessage("[MSG(" + (int)NetworkMessageFlag.HostDisconnect + ")Panel 2MSG]"));
            Assert.Empty(Listed("listViewMulticast"));
        }

        /// <summary>
        /// Two panels on one address are each selected as themselves in the connection manager; the
        /// one that signs off leaves the list, and the log tells it on its row.
        /// </summary>
        [Fact]
        public void PanelsOnOneAddressKeepTheirSelectionAndOneThatSignsOffLeavesTheList()
        {
            // StartServer also empties the entity list, so the count below counts only these two
            // panels.
            int port = StartServer();
            try
            {
                using (Panel first = new Panel(port))
                using (Panel second = new Panel(port))
                using (DeviceConnectionManager manager = new DeviceConnectionManager())
                {
                    // Each panel first consumes the message the server sends on connect, so the
                    // reads below start at the answers to what the test sends.
                    first.Read();
                    second.Read();
                    first.Register("Idle", "");
                    second.Send(NetworkMessageFlag.Register, "127.0.0.1", "Panel 2", "4051", "Idle", "1.0", "", "", "PANEL-2", "", "2.0", "");
                    // An entity can exist before its registration is handled, so the wait also
                    // needs a name on both.
                    WaitFor(() => Program.IxvaraEntities.Count == 2 && Program.IxvaraEntities.TrueForAll(e => e.Name != null));
                    ListView devices = (ListView)Field(manager, "listViewDevices");
                    // Reading Handle creates the list's window; the list only keeps a selection
                    // once that window exists.
                    IntPtr handle = devices.Handle;
                    manager.RefreshLists();
                    devices.Items[0].Selected = true;
                    string chosen = devices.Items[0].Text;
                    // The second refresh rebuilds the list; the assertion checks that the same
                    // device, by its text, is still the single selected row.
                    manager.RefreshLists();
                    Assert.Equal(chosen, Assert.Single(devices.SelectedItems.Cast<ListViewItem>()).Text);

                    IxvaraEntity leaving = Program.IxvaraEntities.Find(e => e.Name == "Panel 2");
                    // An Error message from the panel makes the server drop that connection; the
                    // test waits for its handler to stop being alive.
                    second.Send(NetworkMessageFlag.Error);
                    WaitFor(() => !leaving.Handler.Alive);
                    manager.RefreshLists();
                    Assert.Equal(new[] { "Panel 1" }, devices.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                    ListView log = (ListView)Field(manager, "listViewLog");
                    ListViewItem last = log.Items[log.Items.Count - 1];
                    // The log's last row names the address in its second column. Both panels share
                    // that address, so the text alone does not tell which one left.
                    Assert.Equal("Disconnected: 127.0.0.1", last.SubItems[1].Text);
                    // Equal tops of the row and its second cell show that the text sits on the row
                    // itself.
                    Assert.Equal(last.Bounds.Y, last.SubItems[1].Bounds.Y);
                }
            }
            finally
            {
                Program.NetworkServerStop();
            }
        }

        /// <summary>
        /// Stopping the server, as closing the program does, signs off a connected panel and
        /// closes its connection, also when the panel keeps it open (it gives up after 20 s).
        /// </summary>
        [Fact]
        public void StoppingTheServerSignsOffAPanelThatKeepsItsConnection()
        {
            // No try/finally is needed here, because stopping the server is what this test does.
            int port = StartServer();
            using (Panel panel = new Panel(port))
            using (new System.Threading.Timer(delegate { panel.Dispose(); }, null, 20000, Timeout.Infinite))
            {
                panel.Read();
                panel.Register("Idle", "");
                // The panel has to be registered, so that the stop has a named panel to sign off.
                WaitFor(() => Program.IxvaraEntities.Count == 1 && Program.IxvaraEntities[0].Name != null);
                DateTime start = DateTime.Now;
                Program.NetworkServerStop();
                // The stop must return without waiting for the panel to hang up.
                Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(10), "the server waited for the panel");
                // The sign-off was sent before the connection closed, so it is still readable from
                // the stream.
                Assert.Equal(NetworkMessageFlag.HostDisconnect, panel.Read().Type);
            }
        }

        /// <summary>
        /// Runs the action, answering the message box it shows with the given button; returns the
        /// texts of the box (null when none was shown).
        /// </summary>
        private static string Answer(DialogResult result, Action action)
        {
            // Stays null unless a message box is found, which is how the caller sees that none was
            // shown.
            string text = null;
            // A WinForms timer ticks on the window thread, and it keeps ticking inside the modal
            // loop that the action's message box runs. That is how the box is answered while the
            // action has not returned.
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
            answer.Interval = 100;
            answer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    // Any visible open form whose type name contains "MessageBox" is taken as the
                    // box.
                    if (open.GetType().Name.Contains("MessageBox") && open.Visible)
                    {
                        answer.Stop();
                        // Every string field of the box's type, public or not, is joined with
                        // spaces. The returned text therefore holds the message along with any
                        // other strings the form keeps.
                        text = string.Join(" ", open.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                            .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(open)));
                        // Setting DialogResult on a modal form ends its modal loop with that
                        // button, and the action then continues.
                        open.DialogResult = result;
                        return;
                    }
                }
            };
            answer.Start();
            // The timer is stopped even when the action throws, so it cannot answer a later box of
            // another test.
            try { action(); }
            finally { answer.Stop(); }
            return text;
        }

        /// <summary>
        /// Reads a private instance field by name from the object's runtime type; a private field
        /// declared only on a base class is not found this way.
        /// </summary>
        private static object Field(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Calls a private event handler with a null sender and empty event args, as the tests do
        /// for button clicks and Load handlers.
        /// </summary>
        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// The manager of one device, opened as the connection manager opens it: it asks the panel
        /// for its projects and files, lists the projects it reported, keeps an unlock key that no
        /// licence model accepts unlicensed, and sends the startup project, run and stop commands.
        /// </summary>
        [Fact]
        public void DeviceManagerShowsThePanelsProjectsAndSendsItsCommands()
        {
            int port = StartServer();
            try
            {
                using (Panel panel = new Panel(port))
                {
                    // The server's first message to a new connection is SERVERINFO.
                    Assert.Equal(NetworkMessageFlag.SERVERINFO, panel.Read().Type);
                    // "Show|1|Demo|1|" is two name|number pairs, which gives two available
                    // projects; "12345" is passed as the unlock key.
                    panel.Register("Idle", "Show|1|Demo|1|", "12345");
                    WaitFor(() => Program.ActiveIxvaraEntity != null && Program.ActiveIxvaraEntity.AvailableProjects.Count == 2);
                    IxvaraEntity entity = Program.ActiveIxvaraEntity;
                    // The dialog is stored in Program.DeviceDialog, where the server's message
                    // handling can find it. The finally block resets it after the using block
                    // disposes the dialog.
                    using (Program.DeviceDialog = new DeviceManagerSingle(entity))
                    {
                        // The Load handler asks the panel for its projects and then its files, in
                        // this order, as the next two reads check.
                        Click(Program.DeviceDialog, "TCDeviceManagerSingle_Load");
                        Assert.Equal(NetworkMessageFlag.cRequestProjectList, panel.Read().Type);
                        Assert.Equal(NetworkMessageFlag.cRequestDeviceFileList, panel.Read().Type);
                        ListView pool = (ListView)Field(Program.DeviceDialog, "listViewProjectPool");
                        // A fixed first entry is followed by the reported projects in their
                        // reported order.
                        Assert.Equal(new[] { "Digital Signage Client", "Show", "Demo" }, new List<ListViewItem>(pool.Items.Cast<ListViewItem>()).ConvertAll(i => i.Text));
                        // Each tab has its place in the tab strip.
                        ToolStrip tabs = ((Control)Field(Program.DeviceDialog, "tabControlEx1")).Controls.OfType<ToolStrip>().Single();
                        // No tab may be pushed into the overflow menu of the strip.
                        Assert.DoesNotContain(tabs.Items.Cast<ToolStripItem>(), t => t.Placement == ToolStripItemPlacement.Overflow);
                        // The key the panel registered is not shown in the key box, and the
                        // entity's licence name is "Demo".
                        Assert.Equal("", ((TextBox)Field(Program.DeviceDialog, "txtUnlockKey")).Text);
                        Assert.Equal("Demo", entity.LicenseName);

                        // The list holds a selection once its window exists, as in the shown dialog.
                        IntPtr handle = pool.Handle;
                        // A project's details show on its row.
                        Assert.Equal(pool.Items[1].Bounds.Y, pool.Items[1].SubItems[1].Bounds.Y);
                        // Item 1 is "Show", the first reported project; the startup, run and stop
                        // commands below act on this selection.
                        pool.Items[1].Selected = true;
                        Click(Program.DeviceDialog, "chkLaunchOnStartup_Click");
                        NetworkMessage startup = panel.Read();
                        Assert.Equal(NetworkMessageFlag.cSaveStartupProject, startup.Type);
                        Assert.Equal("Show", startup.Body[0]);
                        // The startup project is also kept on the entity, not only sent to the
                        // panel.
                        Assert.Equal("Show", entity.StartupProject);

                        // The run command names the selected project in its first body field.
                        Click(Program.DeviceDialog, "btnExecute_Click");
                        NetworkMessage run = panel.Read();
                        Assert.Equal(NetworkMessageFlag.CARD_COMMAND_RUNPROJECT, run.Type);
                        Assert.Equal("Show", run.Body[0]);
                        Click(Program.DeviceDialog, "btnStop_Click");
                        Assert.Equal(NetworkMessageFlag.CARD_COMMAND_ENDPROJECT, panel.Read().Type);

                        // Once the panel is idle again, a project deleted after the question is answered
                        // with Yes leaves the list and the panel is told.
                        panel.Register("Idle", "Show|1|Demo|1|", "12345");
                        WaitFor(() => entity.Status == ConnectionStatus.Idle);
                        // Item 2 is "Demo"; after the Yes answer it must leave the list and its
                        // name goes to the panel in the delete command.
                        pool.Items[2].Selected = true;
                        Answer(DialogResult.Yes, () => Click(Program.DeviceDialog, "btnDelete_Click"));
                        NetworkMessage delete = panel.Read();
                        Assert.Equal(NetworkMessageFlag.CARD_COMMAND_DELETE_PROJECT, delete.Type);
                        Assert.Equal("Demo", delete.Body[0]);
                        Assert.Equal(new[] { "Digital Signage Client", "Show" }, pool.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());

                        // The files the panel reports are listed; a selected one is fetched into the download folder.
                        byte[] content = Encoding.UTF8.GetBytes("log of panel 1");
                        // A file report gives the name, the byte count and the checksum text in
                        // Md5Text's format; the dialog lists it as one row.
                        panel.Send(NetworkMessageFlag.FileData, "panel.log", content.Length.ToString(), Md5Text(content));
                        ListView files = (ListView)Field(Program.DeviceDialog, "listViewFilesOnDevice");
                        // Creating the handle lets the selection below stick, as with the project
                        // list.
                        IntPtr filesHandle = files.Handle;
                        WaitFor(() => files.Items.Count == 1);
                        Assert.Equal("panel.log", files.Items[0].Text);
                        files.Items[0].Selected = true;
                        string saved = Program.PATH + "\\Downloaded Files\\panel.log";
                        // An old copy is removed first, so the byte comparison below can only pass
                        // on a fresh download.
                        File.Delete(saved);
                        Click(Program.DeviceDialog, "btnDownloadFile_Click");
                        NetworkMessage request = panel.Read();
                        Assert.Equal(NetworkMessageFlag.RequestFile, request.Type);
                        Assert.Equal("panel.log", request.Body[0]);
                        // The panel answers the request with the raw bytes only; the server counts
                        // them off by the announced size.
                        panel.SendRaw(content);
                        // SendFile arrives after the bytes were taken. Reading it first means the
                        // file has been written before the test reads it.
                        Assert.Equal(NetworkMessageFlag.SendFile, panel.Read().Type);
                        Assert.Equal(content, File.ReadAllBytes(saved));
                        File.Delete(saved);
                    }
                }
            }
            finally
            {
                Program.DeviceDialog = null;
                Program.NetworkServerStop();
            }
        }

        /// <summary>
        /// A file of the panel whose first bytes come in one piece with a status message of the
        /// panel is saved with the bytes the panel sent.
        /// </summary>
        [Fact]
        public void FileBytesThatComeWithAMessageAreSavedAsSent()
        {
            int port = StartServer();
            string saved = Program.PATH + "\\Downloaded Files\\panel.bin";
            try
            {
                using (Panel panel = new Panel(port))
                {
                    Assert.Equal(NetworkMessageFlag.SERVERINFO, panel.Read().Type);
                    panel.Register("Idle", "");
                    WaitFor(() => Program.ActiveIxvaraEntity != null);
                    using (Program.DeviceDialog = new DeviceManagerSingle(Program.ActiveIxvaraEntity))
                    {
                        Click(Program.DeviceDialog, "TCDeviceManagerSingle_Load");
                        // The two reads take the project and file requests sent by Load.
                        panel.Read();
                        panel.Read();
                        // Arbitrary bytes, including zero and values above 127, that are not valid
                        // as UTF-8 text.
                        byte[] content = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0xFF, 0x00, 0xC8 };
                        panel.Send(NetworkMessageFlag.FileData, "panel.bin", content.Length.ToString(), Md5Text(content));
                        ListView files = (ListView)Field(Program.DeviceDialog, "listViewFilesOnDevice");
                        IntPtr handle = files.Handle;
                        WaitFor(() => files.Items.Count == 1);
                        files.Items[0].Selected = true;
                        File.Delete(saved);
                        Click(Program.DeviceDialog, "btnDownloadFile_Click");
                        Assert.Equal(NetworkMessageFlag.RequestFile, panel.Read().Type);
                        // A complete registration frame with status "Loading", built but not sent
                        // on its own.
                        byte[] status = new NetworkMessage(new List<string> { "127.0.0.1", "Panel 1", "4051", "Loading", "1.0", "", "", "PANEL-1", "", "2.0", "" }, NetworkMessageFlag.Register).GetBytes();
                        // The frame and the first file bytes go out in one write. The server has
                        // to handle the message and keep the bytes after it as file content,
                        // unchanged.
                        panel.SendRaw(status.Concat(content).ToArray());
                        Assert.Equal(NetworkMessageFlag.SendFile, panel.Read().Type);
                        // Equality of every byte proves that no byte was lost to the message or
                        // changed by a text decoding.
                        Assert.Equal(content, File.ReadAllBytes(saved));
                    }
                }
            }
            finally
            {
                Program.DeviceDialog = null;
                Program.NetworkServerStop();
                File.Delete(saved);
            }
        }

        /// <summary>
        /// The update tab of the device manager offers the downloaded panel updates newer than the
        /// panel's version; the chosen one is announced and its bytes are sent when the panel asks.
        /// </summary>
        [Fact]
        public void DeviceManagerSendsANewerPanelUpdate()
        {
            Directory.CreateDirectory(Program.PathUpdates);
            // A test-named update description and its installer in the updates folder, as a
            // download would leave them.
            string ini = Program.PathUpdates + "\\iseopc2_test.ini";
            string update = Program.PathUpdates + "\\iseopc2_test.msi";
            string lang = Program.Settings.Language.ToUpper();
            byte[] content = Encoding.UTF8.GetBytes("panel update 2.1");
            // The key names carry the language code of the settings in upper case, as in
            // LocationEN. Version 2.1 is newer than the 2.0 the panel registers, so the update is
            // offered.
            File.WriteAllText(ini, "[Global]\r\nVersion=2.1\r\nLocation" + lang + "=files/iseopc2_test.msi\r\nDate" + lang + "=1.1.2026\r\nSize=" + content.Length + "\r\n");
            File.WriteAllBytes(update, content);
            int port = StartServer();
            try
            {
                using (Panel panel = new Panel(port))
                {
                    Assert.Equal(NetworkMessageFlag.SERVERINFO, panel.Read().Type);
                    panel.Register("Idle", "");
                    // Version "2.0" comes from the registration's tenth field.
                    WaitFor(() => Program.ActiveIxvaraEntity != null && Program.ActiveIxvaraEntity.Version == "2.0");
                    using (Program.DeviceDialog = new DeviceManagerSingle(Program.ActiveIxvaraEntity))
                    {
                        Click(Program.DeviceDialog, "TCDeviceManagerSingle_Load");
                        // The reads take the two requests sent by Load.
                        panel.Read();
                        panel.Read();
                        ListView updates = (ListView)Field(Program.DeviceDialog, "listViewUpdateFiles");
                        // Only the test's update is listed, so any other update files in the
                        // folder are not offered for this panel.
                        Assert.Equal(new[] { "iseopc2_test.msi" }, updates.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                        IntPtr handle = updates.Handle;
                        updates.Items[0].Selected = true;
                        Click(Program.DeviceDialog, "btnUpdate_Click");
                        NetworkMessage announce = panel.Read();
                        Assert.Equal(NetworkMessageFlag.CARD_COMMAND_UPDATE, announce.Type);
                        // The announcement is the file name, its byte count and its checksum text.
                        Assert.Equal(new List<string> { "iseopc2_test.msi", content.Length.ToString(), Md5Text(content) }, announce.Body);
                        panel.Send(NetworkMessageFlag.RequestFile, "iseopc2_test.msi");
                        // The panel asks for the file by name and receives exactly the announced
                        // number of raw bytes.
                        Assert.Equal(content, panel.ReadBytes(content.Length));
                    }
                }
            }
            finally
            {
                Program.DeviceDialog = null;
                Program.NetworkServerStop();
                File.Delete(ini);
                File.Delete(update);
            }
        }

        /// <summary>
        /// With an Apple-device project the connection manager opens the iPhone manager for the
        /// panel: its send exports the plist and its signature, hands both to the panel and, at the
        /// end of the transfer, reports it finished and offers sending again.
        /// </summary>
        [Fact]
        public void ManagingAPanelOfAnAppleProjectSendsThePlistAndItsSignature()
        {
            int port = StartServer();
            try
            {
                using (Panel panel = new Panel(port))
                using (DeviceConnectionManager manager = new DeviceConnectionManager())
                {
                    Assert.Equal(NetworkMessageFlag.SERVERINFO, panel.Read().Type);
                    panel.Register("Idle", "");
                    WaitFor(() => Program.ActiveIxvaraEntity != null);
                    // Calls into the main window through the fixture to start a new project, then
                    // switches it to the iPhone view by invoking the toolbar command's private
                    // handler.
                    window.Call("CreateNewProject");
                    typeof(Main2005).GetMethod("toolbarBtnSwitchToIPhoneView_ExecuteCommand", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(window.Main, new object[] { null, null });
                    // The manager is shown so that the dialog it opens has a visible owner form.
                    manager.Show();
                    manager.RefreshLists();
                    ListView devices = (ListView)Field(manager, "listViewDevices");
                    // The only registered panel is the first row and is the device the manage
                    // button acts on.
                    devices.Items[0].Selected = true;

                    List<string> sent = new List<string>();
                    Exception failure = null;
                    // Manage opens the iPhone manager modally and does not return until it closes.
                    // This timer does the dialog's work from inside that modal loop and then
                    // closes it.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += delegate
                    {
                        // The first visible modal form is taken to be the dialog that Manage
                        // opened; the assertions below check that.
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                        if (dialog == null)
                            return;
                        // Stopped first, so that a tick during the work below cannot start it
                        // again.
                        timer.Stop();
                        try
                        {
                            Assert.IsType<IPhoneManager>(dialog);
                            Assert.Same(dialog, Program.IPhoneDialog);
                            Click(dialog, "btnSendProject_Click");
                            Assert.Equal(NetworkMessageFlag.CARD_COMMAND_DOWNLOAD_PROJECT, panel.Read().Type);
                            // The panel starts the transfer and gets the file list: name, size and
                            // checksum text for each file, three fields per file.
                            panel.Send(NetworkMessageFlag.StartFileTransfer);
                            NetworkMessage info = panel.Read();
                            for (int i = 0; i < info.Body.Count; i += 3)
                            {
                                sent.Add(info.Body[i]);
                                panel.Send(NetworkMessageFlag.RequestFile, info.Body[i]);
                                // Each file is fetched by name, and its bytes, counted off by the
                                // listed size, must have the listed checksum.
                                Assert.Equal(info.Body[i + 2], Md5Text(panel.ReadBytes(int.Parse(info.Body[i + 1]))));
                            }
                            panel.Send(NetworkMessageFlag.SendFile);
                            // SendFile from the panel ends the transfer, and the server answers
                            // with END_DOWNLOAD.
                            Assert.Equal(NetworkMessageFlag.CARD_COMMAND_END_DOWNLOAD, panel.Read().Type);
                            Button send = (Button)Field(dialog, "btnSendProject");
                            // The send button is enabled again once the dialog has taken in the
                            // end of the transfer.
                            WaitFor(() => send.Enabled);
                            Assert.Equal("Finished", ((Label)Field(dialog, "lblStatusText")).Text);
                        }
                        catch (Exception x)
                        {
                            // An exception thrown in a tick would surface inside the modal loop,
                            // so it is kept and rethrown once Manage has returned.
                            failure = x;
                        }
                        // Closing the dialog ends the modal call, also after a failure, so the
                        // test cannot hang.
                        dialog.Close();
                    };
                    timer.Start();
                    Click(manager, "btnManage_Click");
                    timer.Dispose();
                    manager.Close();
                    if (failure != null)
                        throw new Exception("iPhone manager", failure);
                    // The dialog reference on Program is cleared when the dialog closes.
                    Assert.Null(Program.IPhoneDialog);
                    // Sorted because the order of the files in the list is not what is tested.
                    Assert.Equal(new[] { "Standard.plist", "Standard.plist.sig" }, sent.OrderBy(n => n).ToArray());
                }
            }
            finally
            {
                Program.NetworkServerStop();
            }
        }

        /// <summary>
        /// The licence manager started from the iPhone manager of a panel asks the licence
        /// database for an unlock code. With the database address set to this machine, whose
        /// licence port closes every connection at once, a request without serial number is
        /// incomplete and a complete one is refused with the database error; no unlock code
        /// reaches the iPhone manager.
        /// </summary>
        [Fact]
        public void LicenceManagerIsRefusedWhereNoLicenceDatabaseAnswers()
        {
            int port = StartServer();
            // The setting is restored in finally so that other tests keep their licence server.
            string serverBefore = Program.Settings.LicenseServer;
            Program.Settings.LicenseServer = "127.0.0.1";
            // The listener accepts one connection and closes it at once, so the program gets no
            // answer. asked completes only if the program connected.
            TcpListener licenceHost = new TcpListener(IPAddress.Loopback, 3305);
            licenceHost.Start();
            System.Threading.Tasks.Task<TcpClient> asked = licenceHost.AcceptTcpClientAsync();
            asked.ContinueWith(t => t.Result.Close());
            try
            {
                using (Panel panel = new Panel(port))
                {
                    Assert.Equal(NetworkMessageFlag.SERVERINFO, panel.Read().Type);
                    panel.Register("Idle", "");
                    WaitFor(() => Program.ActiveIxvaraEntity != null);
                    window.Call("CreateNewProject");
                    using (IPhoneManager manager = new IPhoneManager(Program.ActiveIxvaraEntity))
                    {
                        manager.Show();
                        List<string> answers = new List<string>();
                        Exception failure = null;
                        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                        timer.Tick += delegate
                        {
                            // The licence manager is found by its type among the open forms, once
                            // it is visible.
                            IPhoneLicenseManager dialog = Application.OpenForms.OfType<IPhoneLicenseManager>().FirstOrDefault(f => f.Visible);
                            if (dialog == null)
                                return;
                            timer.Stop();
                            try
                            {
                                // The hardware ID box is filled with the device ID from the
                                // panel's registration.
                                Assert.Equal("PANEL-1", ((TextBox)Field(dialog, "txtHardwareID")).Text);
                                ((TextBox)Field(dialog, "txtName")).Text = "Test User";
                                ((TextBox)Field(dialog, "txtMailAddress")).Text = "user@test.invalid";
                                // Without a serial number the request is expected to stop with the
                                // text for INCOMPLETE; its box text is kept for the checks after
                                // the modal call.
                                answers.Add(Answer(DialogResult.OK, () => Click(dialog, "btnGetUnlockCode_Click")));
                                ((MaskedTextBox)Field(dialog, "txtSerialNumber")).Text = "12345";
                                // With a serial number the request reaches the listener and is
                                // expected to end with the ERROR_DB text, both in the box and in
                                // the status label.
                                answers.Add(Answer(DialogResult.OK, () => Click(dialog, "btnGetUnlockCode_Click")));
                                Assert.Equal(RM.GetString("ERROR_DB"), ((Label)Field(dialog, "lblStatus")).Text);
                                Assert.Equal("", dialog.UnlockCode);
                            }
                            catch (Exception x)
                            {
                                failure = x;
                            }
                            // The exit handler closes the licence manager, so the click below
                            // returns even after a failure.
                            Click(dialog, "btnExit_Click");
                        };
                        timer.Start();
                        // Opens the licence manager, which the timer above handles and closes
                        // before this call returns.
                        Click(manager, "btnStartLicenseManager_Click");
                        timer.Dispose();
                        if (failure != null)
                            throw new Exception("licence manager", failure);
                        Assert.Contains(RM.GetString("INCOMPLETE"), answers[0]);
                        Assert.Contains(RM.GetString("ERROR_DB"), answers[1]);
                        Assert.Equal("", ((TextBox)Field(manager, "txtUnlockCode")).Text);
                        // Proves that the program asked the address from the settings, not another
                        // host.
                        Assert.True(asked.IsCompleted, "the licence database of the setting was not asked");
                    }
                }
            }
            finally
            {
                licenceHost.Stop();
                Program.Settings.LicenseServer = serverBefore;
                Program.NetworkServerStop();
            }
        }

        /// <summary>
        /// A registered panel gets the exported project: the announcement, the file list, each
        /// file's bytes by request, the end of the download, and the run and end commands from the
        /// F7 and F8 keys.
        /// </summary>
        [Fact]
        public void RegisteredPanelReceivesTheSentProjectAndTheRunAndEndCommands()
        {
            int port = StartServer();
            try
            {
                using (Panel panel = new Panel(port))
                {
                    Assert.Equal(NetworkMessageFlag.SERVERINFO, panel.Read().Type);
                    panel.Register("Idle", "");
                    // The wait ends only once the registration has been handled and the name is
                    // set, not when the entity is merely created.
                    WaitFor(() => Program.ActiveIxvaraEntity != null && Program.ActiveIxvaraEntity.Name == "Panel 1");
                    IxvaraEntity entity = Program.ActiveIxvaraEntity;
                    Assert.Equal("PANEL-1", entity.DeviceID);
                    // The new panel is listed first in the connection manager.
                    Assert.Equal("Panel 1", Listed("listViewDevices")[0]);

                    // Send to device: the project is exported and announced by name.
                    window.Call("CreateNewProject");
                    string name = Program.CurrentProject.Properties.Name;
                    // Sending to the device exports the current project and announces it by its
                    // name.
                    window.Main.SendToDevice();
                    NetworkMessage begin = panel.Read();
                    Assert.Equal(NetworkMessageFlag.CARD_COMMAND_DOWNLOAD_PROJECT, begin.Type);
                    Assert.Equal(name, begin.Body[0]);

                    // The panel asks for the file list, then for each file; the bytes match the list.
                    panel.Send(NetworkMessageFlag.StartFileTransfer);
                    NetworkMessage info = panel.Read();
                    Assert.Equal(NetworkMessageFlag.CARD_COMMAND_PROJECT_INFO, info.Type);
                    // The list is a whole number of name, size and checksum triples, with at least
                    // one file; on failure the fields are shown joined by "#".
                    Assert.True(info.Body.Count >= 3 && info.Body.Count % 3 == 0, string.Join("#", info.Body));
                    for (int i = 0; i < info.Body.Count; i += 3)
                    {
                        // File names come without folders; the panel asks for them by bare name.
                        Assert.DoesNotContain("/", info.Body[i]);
                        Assert.DoesNotContain("\\", info.Body[i]);
                        panel.Send(NetworkMessageFlag.RequestFile, info.Body[i]);
                        byte[] file = panel.ReadBytes(int.Parse(info.Body[i + 1]));
                        // An empty file is not accepted, so every exported file must have content.
                        Assert.True(file.Length > 0);
                        Assert.Equal(info.Body[i + 2], Md5Text(file));
                    }
                    panel.Send(NetworkMessageFlag.SendFile);
                    Assert.Equal(NetworkMessageFlag.CARD_COMMAND_END_DOWNLOAD, panel.Read().Type);

                    // The panel reports itself idle again; the Extras menu follows the toolbar, and its
                    // keys F7 and F8 start and stop the project.
                    panel.Register("Idle", name + "|1|");
                    WaitFor(() => entity.Status == ConnectionStatus.Idle && entity.AvailableProjects.Count == 1);
                    // Sets the toolbar state for Idle: send and start enabled, stop disabled.
                    ToolbarState(true, true, false);
                    Assert.True(MenuEntry("menuBtnStartOnDevice").Enabled);
                    // F7 starts the project, which sets the status to Running.
                    Press(Keys.F7);
                    NetworkMessage run = panel.Read();
                    Assert.Equal(NetworkMessageFlag.CARD_COMMAND_RUNPROJECT, run.Type);
                    Assert.Equal(name, run.Body[0]);
                    Assert.Equal(ConnectionStatus.Running, entity.Status);
                    // Sets the toolbar state for Running. The menu entries must follow it: stop
                    // enabled, send disabled.
                    ToolbarState(false, false, true);
                    Assert.True(MenuEntry("menuBtnStopOnDevice").Enabled && !MenuEntry("menuBtnSendToDevice").Enabled);
                    Press(Keys.F8);
                    Assert.Equal(NetworkMessageFlag.CARD_COMMAND_ENDPROJECT, panel.Read().Type);
                }
            }
            finally
            {
                Program.NetworkServerStop();
            }
            // These checks run after the finally block, so they confirm that stopping the server
            // clears the entity list and the active entity.
            Assert.Empty(Program.IxvaraEntities);
            Assert.Null(Program.ActiveIxvaraEntity);
        }


        /// <summary>
        /// The toolbar state the program sets for the panel's status. Its polling thread sets it through
        /// the thread that made the main window, which under the test runner need not be a thread that
        /// still runs, so the test sets it as that thread would.
        /// </summary>
        private void ToolbarState(bool send, bool start, bool stop)
        {
            // Each button is a private field of the main window, reached through MenuEntry.
            MenuEntry("toolbarBtnSendToDevice").Enabled = send;
            MenuEntry("toolbarBtnStartOnDevice").Enabled = start;
            MenuEntry("toolbarBtnStopOnDevice").Enabled = stop;
        }

        /// <summary>
        /// Looks up a toolbar or menu button of the main window by its private field name.
        /// </summary>
        private BCGSoft.ControlBars.ToolbarButton MenuEntry(string name)
        {
            return (BCGSoft.ControlBars.ToolbarButton)Field(window.Main, name);
        }

        /// <summary>A key pressed in the main window, as the message loop hands it on.</summary>
        private void Press(Keys key)
        {
            // A key-down message for the main window, with the key code as its word parameter.
            Message down = Message.Create(window.Main.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
            // Application.FilterMessage runs the message only through the message filters
            // registered with the application, not through the window itself.
            Application.FilterMessage(ref down);
        }

        /// <summary>
        /// The multicast group both sides use in these tests.
        /// </summary>
        private const string Group = "239.255.77.78";

        /// <summary>
        /// The first datagram of that type whose first field is the name, or null after 10 s; on the
        /// window thread the window messages are pumped meanwhile.
        /// </summary>
        private static NetworkMessage Receive(Socket socket, NetworkMessageFlag type, string first, bool pump = true)
        {
            // 2048 bytes is the largest datagram read here; each Receive call returns one
            // datagram.
            byte[] buffer = new byte[2048];
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end)
            {
                // Pumping is turned off when called from a thread that does not own any windows,
                // such as the converter's thread.
                if (pump)
                    Application.DoEvents();
                while (socket.Available > 0)
                {
                    // Every waiting datagram is parsed; those of other types or names, such as
                    // earlier alive messages, are dropped so they cannot hide the one sought.
                    NetworkMessage msg = new NetworkMessage(Encoding.UTF8.GetString(buffer, 0, socket.Receive(buffer)));
                    if (msg.Type == type && msg.Body.Count > 0 && msg.Body[0] == first)
                        return msg;
                }
                Thread.Sleep(20);
            }
            return null;
        }


        /// <summary>
        /// Binding to port 0 lets the system choose a free port, which is read back and released
        /// when the socket is disposed.
        /// </summary>
        private static int FreePort(SocketType type, ProtocolType protocol)
        {
            using (Socket free = new Socket(AddressFamily.InterNetwork, type, protocol))
            {
                free.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                return ((IPEndPoint)free.LocalEndPoint).Port;
            }
        }

        /// <summary>A panel's multicast socket: it joins the group on the loopback.</summary>
        private static Socket JoinGroup(int port)
        {
            Socket panel = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // Address reuse lets this socket bind the same port as the program's multicast socket
            // on the same machine.
            panel.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            panel.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.Loopback.GetAddressBytes());
            // Sends go out on the loopback interface with a time to live of 0, so datagrams do not
            // leave the host.
            panel.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 0);
            panel.Bind(new IPEndPoint(IPAddress.Any, port));
            // Joining the group on the loopback interface makes the program's messages to the
            // group arrive at this socket.
            panel.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(IPAddress.Parse(Group), IPAddress.Loopback));
            return panel;
        }

        /// <summary>
        /// The designer announces itself, lists the panel whose alive message it hears in the
        /// connection manager, invites it from there and when the panel asks for it, and signs off.
        /// </summary>
        [Fact]
        public void AlivePanelIsListedAndInvited()
        {
            int port = FreePort(SocketType.Dgram, ProtocolType.Udp);
            // Both settings are saved here and restored in the finally block below.
            string serverName = Program.Settings.ServerName, lastConnectToIP = Program.Settings.LastConnectToIP;
            Program.Settings.ServerName = "Designer Test";
            Program.Settings.LastConnectToIP = "127.0.0.1";
            // The invitation carries this port in its second field, as the checks below show.
            Program.Settings.NetworkServerPort = "4150";
            Program.MulticastDevices.Clear();
            IPEndPoint to = new IPEndPoint(IPAddress.Parse(Group), port);
            using (Socket panel = JoinGroup(port))
            {
                // Starts the program's multicast link on the test group and port; the designer
                // then announces itself under its server name.
                Program.MulticastConnect(Group, port, false);
                try
                {
                    Assert.NotNull(Receive(panel, NetworkMessageFlag.FLAG_MULTICAST_ALIVE, "Designer Test"));

                    // The alive message gives name, address and device type; the wait ends when
                    // the program lists the device.
                    panel.SendTo(new NetworkMessage(new List<string> { "Panel M", "127.0.0.1", ((int)MulticastDeviceType.OSIxvara).ToString() }, NetworkMessageFlag.Alive).GetBytes(), to);
                    WaitFor(() => Program.MulticastDevices.Exists(d => d.Text == "Panel M"));
                    using (DeviceConnectionManager manager = new DeviceConnectionManager())
                    {
                        manager.RefreshLists();
                        ListView list = (ListView)typeof(DeviceConnectionManager).GetField("listViewMulticast", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
                        ListViewItem item = list.FindItemWithText("Panel M");
                        Assert.Equal("127.0.0.1", item.SubItems[1].Text);
                        // The type column shows the enum member's name.
                        Assert.Equal("OSIxvara", item.SubItems[2].Text);

                        // The user invites the selected device.
                        IntPtr handle = list.Handle;
                        item.Selected = true;
                        // Invites the selected device, which sends NetworkServerInit to the group
                        // with the device name first.
                        typeof(DeviceConnectionManager).GetMethod("btnInvite_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new object[] { null, EventArgs.Empty });
                        NetworkMessage invitation = Receive(panel, NetworkMessageFlag.NetworkServerInit, "Panel M");
                        Assert.NotNull(invitation);
                        Assert.Equal("4150", invitation.Body[1]);
                    }

                    // The panel asks this designer for an invitation.
                    panel.SendTo(new NetworkMessage(new List<string> { "Designer Test", "Panel M" }, NetworkMessageFlag.DeviceConnectInit).GetBytes(), to);
                    NetworkMessage answer = Receive(panel, NetworkMessageFlag.NetworkServerInit, "Panel M");
                    Assert.NotNull(answer);
                    Assert.Equal("4150", answer.Body[1]);
                }
                finally
                {
                    // Stopping the link signs off and empties the device list; both are checked
                    // after the settings are restored.
                    Program.MulticastDisconnect();
                    Program.Settings.ServerName = serverName;
                    Program.Settings.LastConnectToIP = lastConnectToIP;
                }
                Assert.NotNull(Receive(panel, NetworkMessageFlag.HostDisconnect, "Designer Test"));
                Assert.Empty(Program.MulticastDevices);
            }
        }

        /// <summary>
        /// The remote update of the connection manager: a converter that announces itself is
        /// offered, the update invites it, and once it has connected to the panel server it gets
        /// the downloaded update, whose bytes it fetches.
        /// </summary>
        [Fact]
        public void RemoteUpdateInvitesTheAnnouncedConverterAndSendsItTheUpdate()
        {
            int port = FreePort(SocketType.Dgram, ProtocolType.Udp);
            int serverPort = FreePort(SocketType.Stream, ProtocolType.Tcp);
            string serverName = Program.Settings.ServerName, lastConnectToIP = Program.Settings.LastConnectToIP;
            Program.Settings.ServerName = "Designer Test";
            Program.Settings.LastConnectToIP = "127.0.0.1";
            Program.Settings.NetworkServerPort = serverPort.ToString();
            Program.MulticastDevices.Clear();
            // The converter's registration should be the only entity on the server.
            Program.IxvaraEntities.Clear();
            Directory.CreateDirectory(Program.PathUpdates);
            string ini = Program.PathUpdates + "\\iseopc2.ini";
            // A file name unique to this run, so that no existing file in the updates folder is
            // touched.
            string file = "IxvaraPC2_" + Guid.NewGuid().ToString("N") + ".msi";
            string update = Program.PathUpdates + "\\" + file;
            byte[] content = Encoding.UTF8.GetBytes("converter update 3.3");
            // The description gives a location per language, so the update is found whatever
            // language the settings hold.
            File.WriteAllText(ini, "[Global]\r\nVersion=3.3\r\nLocationDE=files/" + file + "\r\nLocationEN=files/" + file + "\r\n");
            File.WriteAllBytes(update, content);
            IPEndPoint to = new IPEndPoint(IPAddress.Parse(Group), port);

            // The converter: waits for its invitation, connects to the port it names, registers and
            // answers the update announcement with a request for the file.
            NetworkMessage invitation = null, announce = null;
            byte[] received = null;
            Exception failed = null;
            Socket converter = JoinGroup(port);
            Thread device = new Thread(delegate ()
            {
                try
                {
                    // Without pumping, because this thread does not own the windows; the
                    // invitation names the server port in its second field.
                    invitation = Receive(converter, NetworkMessageFlag.NetworkServerInit, "Converter 1", false);
                    using (Panel client = new Panel(int.Parse(invitation.Body[1])))
                    {
                        client.Read();
                        client.Send(NetworkMessageFlag.Register, "127.0.0.1", "Converter 1", "4051", "Idle", "1.0", "", "", "CONV-1", "", "3.0", "");
                        // Other messages, such as the server's first message and later status
                        // traffic, are skipped until the update announcement comes.
                        do announce = client.Read();
                        while (announce.Type != NetworkMessageFlag.CARD_COMMAND_UPDATE);
                        client.Send(NetworkMessageFlag.RequestFile, announce.Body[0]);
                        // The reply to the request is exactly as many raw bytes as the update
                        // holds.
                        received = client.ReadBytes(content.Length);
                    }
                }
                catch (Exception e) { failed = e; }
            });
            // A background thread cannot keep the test process alive if the converter never gets
            // its invitation.
            device.IsBackground = true;

            // The message box that reports the updated devices is noted and closed.
            string report = null;
            // A separate timer of the same kind as in Answer: every visible message box gets OK
            // and its string fields are noted, with no stop after the first box.
            System.Windows.Forms.Timer boxes = new System.Windows.Forms.Timer();
            boxes.Interval = 100;
            boxes.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.GetType().Name.Contains("MessageBox") && open.Visible)
                    {
                        report = "";
                        foreach (FieldInfo f in open.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                            if (f.FieldType == typeof(string)) report += f.GetValue(open) + " ";
                        open.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            };
            Program.NetworkServerStart();
            Program.MulticastConnect(Group, port, false);
            try
            {
                // The invitation is only worth sending once the server accepts connections.
                WaitFor(() => Program.NetworkServer.Connected);
                Assert.NotNull(Receive(converter, NetworkMessageFlag.FLAG_MULTICAST_ALIVE, "Designer Test"));
                converter.SendTo(new NetworkMessage(new List<string> { "Converter 1", "127.0.0.1", ((int)MulticastDeviceType.cIxvaraConverterPlusRC).ToString() }, NetworkMessageFlag.Alive).GetBytes(), to);
                WaitFor(() => Program.MulticastDevices.Exists(d => d.Text == "Converter 1"));
                // The converter starts listening for its invitation only after the program has
                // listed it.
                device.Start();
                using (MultipleRemoteUpdate dialog = new MultipleRemoteUpdate())
                {
                    // Shown and closed as the user does, so its refresh timer stops with it.
                    dialog.Show();
                    ListView list = (ListView)typeof(MultipleRemoteUpdate).GetField("listViewMulticastDevices", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    // The list is enabled once the dialog is shown.
                    Assert.True(list.Enabled);
                    ListViewItem item = list.FindItemWithText("Converter 1");
                    IntPtr handle = list.Handle;
                    item.Selected = true;
                    boxes.Start();
                    // The update handler invites the selected device, waits for it to connect and
                    // sends it the update; the timer answers the report box it shows.
                    typeof(MultipleRemoteUpdate).GetMethod("btnUpdate_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    dialog.Close();
                }
                // Gives the converter 15 s to finish; its exception, if any, is then shown in the
                // failure text.
                Assert.True(device.Join(15000), "the converter did not get the update");
                Assert.True(failed == null, "" + failed);
                Assert.Equal(serverPort.ToString(), invitation.Body[1]);
                // The report names the updated device followed by an opening parenthesis.
                Assert.Contains("Converter 1 (", report);
                Assert.Equal(NetworkMessageFlag.CARD_COMMAND_UPDATE, announce.Type);
                // The announced size is the update's byte count, the same count the converter
                // read.
                Assert.Equal(content.Length.ToString(), announce.Body[1]);
                Assert.Equal(content, received);
            }
            finally
            {
                boxes.Stop();
                converter.Close();
                Program.MulticastDisconnect();
                Program.NetworkServerStop();
                Program.Settings.ServerName = serverName;
                Program.Settings.LastConnectToIP = lastConnectToIP;
                File.Delete(ini);
                File.Delete(update);
                // A temporary copy next to the update file is removed as well, in case the program
                // left one.
                File.Delete(update + ".temp1");
            }
        }



        /// <summary>An HTTP server on this machine under root: a path is answered with body(path), or 404 for null.</summary>
        private static HttpListener ServeHttp(Func<string, byte[]> body, out string root)
        {
            // Only requests under this root reach the listener; the free port keeps it apart from
            // the panel server ports.
            root = "http://127.0.0.1:" + FreePort(SocketType.Stream, ProtocolType.Tcp) + "/";
            HttpListener server = new HttpListener();
            server.Prefixes.Add(root);
            server.Start();
            Thread serve = new Thread(delegate ()
            {
                try
                {
                    // GetContext throws once the listener is closed, which ends this thread
                    // through the empty catch.
                    while (server.IsListening)
                    {
                        HttpListenerContext context = server.GetContext();
                        // The body function maps the request path, for example "/files/name.msi",
                        // to the answer bytes.
                        byte[] answer = body(context.Request.Url.AbsolutePath);
                        // A null body gives a 404 with no content; anything else gives a 200 with
                        // the bytes.
                        context.Response.StatusCode = answer == null ? 404 : 200;
                        if (answer != null)
                            context.Response.OutputStream.Write(answer, 0, answer.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            });
            // In the background, so the serving thread cannot keep the process alive.
            serve.IsBackground = true;
            serve.Start();
            return server;
        }

        /// <summary>
        /// The update check of the main window's start on a first start, when no updates folder
        /// exists yet: the window fetches the designer's update information and asks about the
        /// newer version.
        /// </summary>
        [Fact]
        public void FirstStartAsksAboutTheUpdateTheServerOffers()
        {
            string root;
            // Serves only the designer's update description, with a version high enough to be
            // newer than any installed one.
            HttpListener server = ServeHttp(path => path == "/iseodesigner2.ini" ? Encoding.UTF8.GetBytes("[Global]\r\nVersion=99.0\r\n") : null, out root);
            string serverBefore = Program.Settings.UpdateServer;
            Program.Settings.UpdateServer = root;
            // The user's updates folder is put aside for the test and brought back after it.
            string aside = Program.PathUpdates + ".aside";
            bool existed = Directory.Exists(Program.PathUpdates);
            if (existed)
                Directory.Move(Program.PathUpdates, aside);
            try
            {
                // Runs the main window's load handler, which starts the update check.
                typeof(Main2005).GetMethod("OnFormLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window.Main, new object[] { null, EventArgs.Empty });
                Form question = null;
                // The question is found by its window title; answering No closes it without
                // starting an update.
                WaitFor(() => (question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Ixvara Designer Update" && f.Visible)) != null);
                question.DialogResult = DialogResult.No;
            }
            finally
            {
                Program.Settings.UpdateServer = serverBefore;
                server.Close();
                // Whatever folder the check created is removed before the original is moved back.
                if (Directory.Exists(Program.PathUpdates))
                    Directory.Delete(Program.PathUpdates, true);
                if (existed)
                    Directory.Move(aside, Program.PathUpdates);
            }
        }

        /// <summary>
        /// The update manager lists the product that the update server describes, and downloads the
        /// chosen update into the updates folder.
        /// </summary>
        [Fact]
        public void ProductsFromTheUpdateServerAreListedAndTheChosenUpdateIsDownloaded()
        {
            string lang = Program.Settings.Language.ToUpper();
            byte[] update = Encoding.UTF8.GetBytes("panel software 3.2");
            // The updates folder is the user's, shared with other runs: the file name is this run's own.
            string file = "iseopc2_" + Guid.NewGuid().ToString("N") + ".msi";
            string info = null, root;
            // The lambda reads info only when a request comes in, so info can be built after the
            // server's root is known.
            HttpListener server = ServeHttp(path => path == "/updates/iseopc2.ini" ? Encoding.UTF8.GetBytes(info)
                : path == "/files/" + file ? update : null, out root);
            // The location is a full address on this server; version, size and date are shown in
            // the product list.
            info = "[Global]\r\nVersion=3.2\r\nSize=" + update.Length + "\r\nDate" + lang + "=1.2.2026\r\nLocation" + lang + "=" + root + "files/" + file + "\r\n";

            string serverBefore = Program.Settings.UpdateServer;
            // The description is asked for under the "updates/" path of the test server.
            Program.Settings.UpdateServer = root + "updates/";
            string saved = Program.PathUpdates + "\\" + file;
            File.Delete(saved);
            try
            {
                using (UpdateManager manager = new UpdateManager())
                {
                    Click(manager, "btnRefresh_Click");
                    ListView products = (ListView)Field(manager, "listProducts");
                    Button refresh = (Button)Field(manager, "btnRefresh");
                    // The refresh button is enabled again when the refresh has finished.
                    WaitFor(() => refresh.Enabled);
                    Assert.Equal(1, products.Items.Count);
                    // The product name that the list shows for this description.
                    Assert.Equal("Ixvara PC 2", products.Items[0].Text);
                    Assert.Equal("3.2", products.Items[0].SubItems[2].Text);

                    IntPtr handle = products.Handle;
                    products.Items[0].Selected = true;
                    Click(manager, "btnDownload_Click");
                    ListView downloads = (ListView)Field(manager, "listDownloads");
                    Assert.Equal(file, downloads.Items[0].Text);
                    // The downloads list's fourth column holds the index of the web client that
                    // runs this download.
                    WebClient client = ((WebClient[])Field(manager, "webClients"))[int.Parse(downloads.Items[0].SubItems[3].Text)];
                    // The client is no longer busy once the download has finished, so the file is
                    // complete.
                    WaitFor(() => !client.IsBusy);
                    Assert.Equal(update, File.ReadAllBytes(saved));
                }
            }
            finally
            {
                Program.Settings.UpdateServer = serverBefore;
                server.Close();
                File.Delete(saved);
                // The description file the refresh left in the updates folder is removed along
                // with the download.
                File.Delete(Program.PathUpdates + "\\iseopc2.ini");
            }
        }
    }
}
