/*
 * Drives the designer program's panel network features end to end. Each test runs a job on a
 * background thread; the job builds a runner in the program's own domain and returns the lines it
 * saw, which one Assert.Equal compares. PanelRunner writes the program's network settings into the
 * current user's registry and starts its main window. It then opens the network manager and runs
 * its steps from a timer tick inside that dialog's message loop, restoring the settings
 * afterwards. The Panel class plays a device over loopback TCP, keeping received bytes so that
 * frames and raw file bytes can be read in turn, while a UDP socket plays a multicast device.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SCDesigner.Tests.Designer002;
using Xunit;
using static SCDesigner.Tests.Designer002.ProgramReflection;

namespace SCDesigner.Tests.Network002
{
    /// <summary>
    /// The 002 program's panel server and multicast discovery, started from the program's own
    /// start-up settings, with a panel played by a TCP/UDP client on 127.0.0.1. The steps run in
    /// the program's domain (see ProjectFileTests) while the network manager dialog is open.
    /// </summary>
    [Collection("Program002")]
    public class PanelServerTests
    {
        /// <summary>Runs one job in the program's domain, failing if it is not done within two minutes.</summary>
        static string[] Job(Func<PanelRunner, string, string[]> job)
        {
            // The job's result and any exception leave the thread through these locals. Join
            // returns true only after the thread has finished writing them.
            string[] seen = null;
            Exception failed = null;
            // The job gets its own thread so that Join can enforce the time limit: a job stuck in
            // the program's message loop fails the test instead of hanging it.
            Thread thread = new Thread(delegate ()
            {
                try { seen = job(ProjectFileTests.RunInProgramDomain<PanelRunner>(), ProjectFileTests.ProgramPath()); }
                catch (Exception e) { failed = e; }
            });
            // Marked as a background thread so that a job still running after the timeout does not
            // keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the job did not end within two minutes");
            // The job's exception becomes the inner exception, so the test report still shows
            // where inside the job it was thrown.
            if (failed != null) throw new Exception("job failed", failed);
            return seen;
        }

        /// <summary>
        /// Follows one panel from its first connection to running and ending a project, first
        /// through the manager's buttons and then, once the dialog has closed, through the main
        /// window's tool bar.
        /// </summary>
        [Fact]
        public void PanelConnectsIsListedReceivesProjectAndRunEnd()
        {
            // A step that throws is recorded as a "failed:" line in the result, so a mismatch with
            // the expected lines shows the exception text.
            string[] seen = Job((runner, program) => runner.ProjectToPanel(program));
            Assert.Equal(new[] {
                "greeting names the port: True",
                "listed: Panel 1, 127.0.0.1, idle",
                "admin asks for: 410 420",
                "transfer start: TestProject",
                "file list: transfer.tar",
                "transfer.tar arrived: same bytes as the export, md5 as listed",
                "transfer end answered: 403",
                "projects listed: Old TestProject",
                "run: 407 TestProject",
                "end: 408",
                "tool bar send: transfer.tar arrived",
                "tool bar run: 407 TestProject",
                "tool bar close: 408",
            }, seen);
        }

        /// <summary>
        /// Covers the manager's jobs on one connected panel, then disconnecting it, then stopping
        /// and restarting the server with panels connected afresh.
        /// </summary>
        [Fact]
        public void DeviceJobsReachThePanel()
        {
            // The last expected line takes its port from the result itself, because the runner
            // picks a free server port at run time.
            string[] seen = Job((runner, program) => runner.DeviceJobs(program));
            Assert.Equal(new[] {
                "startup project: 424 Old",
                "delete: 417 Old",
                "reset: 422",
                "wrong unlock key: nothing sent, unlicensed, box emptied",
                "save settings: 423",
                "files listed: log.txt 2KB",
                "download asks for: 404 log.txt",
                "downloaded: same bytes, transfer end 403",
                "updates listed: SCViewer.upd CE1.5",
                "update start: 416 SCViewerCEUpdate.upd, size and md5 of the file",
                "update file arrived: same bytes",
                "disconnected: not listed",
                "server stop: quit 409, list empty",
                "server start: greeting " + Port(seen),
            }, seen);
        }

        /// <summary>The port the panel was greeted with, which the program took from its setting.</summary>
        static string Port(string[] seen)
        {
            // Example: "server start: greeting 50123" gives "50123", because the prefix "server
            // start: greeting " is 23 characters long. Any other last line gives "", and the
            // expected line built from it then cannot match.
            string last = seen[seen.Length - 1];
            return last.StartsWith("server start: greeting ") ? last.Substring(23) : "";
        }

        /// <summary>
        /// Covers the designer's own multicast announcement, a device being listed and unlisted by
        /// its messages, the invitation that answers the device's request, and the designer's quit
        /// announcement.
        /// </summary>
        [Fact]
        public void MulticastAliveListsDeviceAndItsRequestIsAnsweredWithInvitation()
        {
            string[] seen = Job((runner, program) => runner.Multicast(program));
            Assert.Equal(new[] {
                "designer alive: Designer Test",
                "listed: Panel M, Ixvara, 127.0.0.1",
                "invitation: Panel M, server port",
                "quit: not listed",
                "designer quit: Designer Test",
            }, seen);
        }
    }

    /// <summary>
    /// A project's SC Touch Control connection to a remote on 127.0.0.1, which asks the designer
    /// for files by their path, as the file tree names them.
    /// </summary>
    [Collection("Program002")]
    public class TouchControlFileTests
    {
        /// <summary>
        /// Checks that the remote gets a file inside the content lists folder but nothing for a
        /// file one folder above it, whose path is reached through "..".
        /// </summary>
        [Fact]
        public void RemoteGetsFilesOfTheContentListsFolderOnly()
        {
            // The runner is called from the test thread rather than through Job, so this test has
            // no two-minute limit of its own.
            TouchControlRunner runner = ProjectFileTests.RunInProgramDomain<TouchControlRunner>();
            Assert.Equal(new[] {
                "connected: True",
                "beside the content lists: nothing sent",
                "in the content lists: panel list",
            }, runner.RequestFiles(ProjectFileTests.ProgramPath()));
        }
    }

    /// <summary>
    /// Deriving from MarshalByRefObject lets the test side call the runner across the domain
    /// boundary; only the string array comes back.
    /// </summary>
    public class TouchControlRunner : MarshalByRefObject
    {
        /// <summary>
        /// Starts the program's connections with a remote in client mode, then asks for a file one
        /// folder above the content lists and for one in them.
        /// </summary>
        public string[] RequestFiles(string programPath)
        {
            List<string> seen = new List<string>();
            Assembly program = Assembly.LoadFrom(programPath);
            Type form = program.GetType("scdesigner.SCDesigner");
            // The main form is created with an empty argument array, as for a start without
            // command-line arguments.
            Form app = (Form)Activator.CreateInstance(form, new object[] { new string[0] });
            Set(form, "App", app);
            // Reading Handle forces the window and its handle to exist before any connection work
            // starts.
            IntPtr handle = app.Handle;
            // the designer sends a file from the port 10000 above the remote's
            TcpListener remote;
            // Takes free ports from the system until one is below 55000. Port plus 10000, where
            // the designer serves the file, then stays within the 65535 limit; for example, 54000
            // leads to 64000.
            do
            {
                remote = new TcpListener(IPAddress.Loopback, 0);
                remote.Start();
                if (((IPEndPoint)remote.LocalEndpoint).Port < 55000) break;
                remote.Stop();
            }
            while (true);
            int port = ((IPEndPoint)remote.LocalEndpoint).Port;
            // The content lists folder is created if it is missing, and outside.txt is written
            // into that folder's parent.
            string lists = (string)Get(form, "PathContentLists");
            Directory.CreateDirectory(lists);
            File.WriteAllText(lists + "\\panel.txt", "panel list");
            File.WriteAllText(lists + "\\..\\outside.txt", "beside the lists");
            Socket socket = null;
            try
            {
                Call(app, "ProjectNew", false);
                object project = Get(form, "Project");
                Type controller = program.GetType("scdesigner.SCDeviceConnectionController");
                // The controller uses the TCP socket type and the remote protocol, aimed at the
                // loopback listener's port.
                object c = Activator.CreateInstance(controller, Enum.Parse(program.GetType("scdesigner.DeviceSocketType"), "TCP"),
                    Enum.Parse(program.GetType("scdesigner.DeviceProtocolType"), "SCTouchControlRemote"), "127.0.0.1", port, "remote", 3600);
                Set(c, "AdditionalInformation", new object[] { false });
                // The connections are copied into a new array one element longer, typed with the
                // controller class so that it still fits the project's typed member. The new
                // controller goes last.
                Array old = (Array)Get(project, "Connections");
                Array connections = Array.CreateInstance(controller, old.Length + 1);
                Array.Copy(old, connections, old.Length);
                connections.SetValue(c, old.Length);
                Set(project, "Connections", connections);
                // After the start, messages are pumped for up to five seconds until the program's
                // connection attempt shows up as pending on the listener.
                Call(app, "ConnectionsStart");
                DateTime end = DateTime.Now.AddSeconds(5);
                while (!remote.Pending() && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                // Pending is checked again because the loop can also end on time. With no socket,
                // the result reads "connected: False" and no requests are sent.
                socket = remote.Pending() ? remote.AcceptSocket() : null;
                seen.Add("connected: " + (socket != null));
                if (socket != null)
                {
                    // The outside request comes first. Each Request waits for the designer to
                    // close its transfer before the next one is sent.
                    seen.Add("beside the content lists: " + Request(socket, lists + "\\..\\outside.txt", port));
                    seen.Add("in the content lists: " + Request(socket, lists + "\\panel.txt", port));
                }
                Call(app, "ConnectionsStop");
            }
            finally
            {
                // The socket is closed before the listener stops. Both test files are removed, and
                // the static App is cleared before the form is disposed, even when a step threw.
                if (socket != null) socket.Close();
                remote.Stop();
                File.Delete(lists + "\\panel.txt");
                File.Delete(lists + "\\..\\outside.txt");
                Set(form, "App", null);
                app.Dispose();
            }
            return seen.ToArray();
        }

        /// <summary>
        /// Sends a Request File message (0x83, path length, path) in the protocol's frame; when the
        /// designer answers with the transfer parameters (0x82), fetches the file from its port.
        /// </summary>
        static string Request(Socket socket, string path, int port)
        {
            // The path is encoded with the system's default code page, and the file text is read
            // back with the same encoding.
            byte[] name = Encoding.Default.GetBytes(path);
            // Frame layout: byte 255, a length byte counting the name plus four, message byte
            // 0x83, then 0, the name's length and 0, the name, and byte 254. For example, a
            // 40-byte path gives a length byte of 44 and a 47-byte frame.
            List<byte> frame = new List<byte> { 255, (byte)(name.Length + 4), 131, 0, (byte)name.Length, 0 };
            frame.AddRange(name);
            frame.Add(254);
            socket.Send(frame.ToArray());
            byte[] answer = new byte[1024];
            // Poll takes microseconds, so this waits up to one second. No answer, fewer than three
            // bytes, or a third byte other than 0x82 all count as the designer sending nothing.
            if (!socket.Poll(1000000, SelectMode.SelectRead) || socket.Receive(answer) < 3 || answer[2] != 130) return "nothing sent";
            using (TcpClient file = new TcpClient())
            {
                DateTime end = DateTime.Now.AddSeconds(5);
                // Connect is retried every 50 ms for up to five seconds, because the designer's
                // file port may not yet be listening when its answer arrives.
                while (!file.Connected && DateTime.Now < end)
                {
                    try { file.Connect(IPAddress.Loopback, port + 10000); } catch (SocketException) { Thread.Sleep(50); }
                }
                // ReadToEnd returns only when the designer closes the transfer connection, so the
                // returned text is the whole file.
                string text = new StreamReader(file.GetStream(), Encoding.Default).ReadToEnd();
                // the designer takes the next request once it has closed the transfer
                Thread.Sleep(500);
                return text;
            }
        }
    }

    /// <summary>
    /// Starts the 002 program's main window with network settings pointing at this machine, opens
    /// the network manager from its menu and plays one panel.
    /// </summary>
    public class PanelRunner : MarshalByRefObject
    {
        /// <summary>
        /// These flags reach private and static members; WatchMessageBoxes uses them to read a
        /// message box's string fields.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// The registry key under the current user from which the program takes its start-up
        /// settings. Run writes its values here and puts the old ones back at the end.
        /// </summary>
        const string SettingsKey = @"Software\AV Daldetor\IxvaraDesigner2";
        Type form;
        Form app;
        Form manager;
        List<string> seen = new List<string>();
        /// <summary>
        /// Kept in a field so that the afterwards step of ProjectToPanel can reach the panel
        /// connected during the main steps.
        /// </summary>
        Panel panel;
        /// <summary>
        /// Both ports are chosen once per runner, before Run writes them into the settings.
        /// </summary>
        int serverPort = FreePort(false);
        int multicastPort = FreePort(true);
        const string Group = "239.255.77.77";

        static int FreePort(bool udp)
        {
            // Binding to port 0 lets the system pick a free port, which is read back and released
            // again when the socket is disposed. The UDP probe binds to any address, as the
            // multicast device socket does later.
            using (Socket s = new Socket(AddressFamily.InterNetwork, udp ? SocketType.Dgram : SocketType.Stream, udp ? ProtocolType.Udp : ProtocolType.Tcp))
            {
                s.Bind(new IPEndPoint(udp ? IPAddress.Any : IPAddress.Loopback, 0));
                return ((IPEndPoint)s.LocalEndPoint).Port;
            }
        }

        /// <summary>Pumps the window messages until the condition holds or 10 s pass.</summary>
        static bool Pump(Func<bool> done)
        {
            // DoEvents runs before each check so that timers and other window-thread work can go
            // on while the test waits on that same thread. After ten seconds, one final check
            // decides the result.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(10);
            }
            return done();
        }

        /// <summary>
        /// Looks up one of the manager's ListView members by its field name. Item then searches
        /// that list by item text and gives null when nothing matches.
        /// </summary>
        ListView List(string name) { return (ListView)Get(manager, name); }

        ListViewItem Item(string list, string text)
        {
            foreach (ListViewItem item in List(list).Items)
                if (item.Text == text) return item;
            return null;
        }

        void Select(string list, string text)
        {
            // Every selection is cleared first, so the handler that follows sees exactly one
            // selected item. The named item must be listed.
            foreach (ListViewItem item in List(list).Items) item.Selected = false;
            Item(list, text).Selected = true;
        }

        /// <summary>Brings a tab page to the front, as the user does before using its list.</summary>
        void Show(string tabs, string page)
        {
            ((TabControl)Get(manager, tabs)).SelectedTab = (TabPage)Get(manager, page);
            // DoEvents lets the tab change be handled before the next step uses the page's list.
            Application.DoEvents();
        }

        /// <summary>
        /// Waits for the manager's timer to take up the panel's new project list (it asks the
        /// panel for its status once more), so no status request falls among a file's bytes.
        /// </summary>
        void Settle(Panel panel)
        {
            // After the admin view opens, this waits until the active device's Invalidated flag is
            // false. Arrived(0) then spends half a second dropping whatever the server sent
            // meanwhile.
            object active = Get(manager, "ActiveTouchControl");
            Pump(() => !(bool)Get(active, "Invalidated"));
            panel.Arrived(0);
        }

        void Click(string handler)
        {
            // The handler is invoked by name with a null sender and empty event arguments, as a
            // button click would invoke it.
            Call(manager, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Answers are consumed in queue order, one for each visible message box the watch timer
        /// finds.
        /// </summary>
        Queue<DialogResult> answers = new Queue<DialogResult>();

        /// <summary>The next message box the program shows is answered with this button.</summary>
        void Answer(DialogResult result)
        {
            answers.Enqueue(result);
        }

        /// <summary>
        /// Ticks inside every message loop of the window thread: answers the program's message
        /// boxes as queued, and notes and closes one that no step expected.
        /// </summary>
        void WatchMessageBoxes(object sender, EventArgs e)
        {
            // A box is recognised by a type name containing "MessageBox" and by being visible. At
            // most one box is handled per tick.
            foreach (Form open in Application.OpenForms)
            {
                if (open.GetType().Name.Contains("MessageBox") && open.Visible)
                {
                    // With no queued answer, OK is used and the box's string fields are recorded
                    // as an unexpected message, which then appears among the compared lines.
                    DialogResult result = DialogResult.OK;
                    if (answers.Count > 0) result = answers.Dequeue();
                    else
                    {
                        string text = "";
                        foreach (FieldInfo f in open.GetType().GetFields(All))
                            if (f.FieldType == typeof(string)) text += f.GetValue(open) + " ";
                        seen.Add("unexpected message: " + text.Trim());
                    }
                    // The button whose DialogResult matches is clicked. If there is none, the
                    // form's DialogResult is set, which closes a modal form.
                    foreach (Control c in open.Controls)
                    {
                        Button b = c as Button;
                        if (b != null && b.DialogResult == result)
                        {
                            b.PerformClick();
                            return;
                        }
                    }
                    open.DialogResult = result;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets the program's network settings, starts its main window (which starts the server and
        /// multicast from them), runs the steps with the manager dialog open and stops it all.
        /// </summary>
        string[] Run(string programPath, Action steps, Action afterwards = null)
        {
            // All settings are written as strings; the ports, for example, become text through ""
            // + port.
            Dictionary<string, object> settings = new Dictionary<string, object> {
                { "NetworkServerPort", "" + serverPort },
                { "LaunchNetworkServerOnStartup", "True" },
                { "ActivateMulticast", "True" },
                { "MulticastAddress", Group },
                { "MulticastPort", "" + multicastPort },
                { "ServerName", "Designer Test" },
                { "LastConnectToIP", "127.0.0.1" },
                { "SendTime", "False" },
                { "ActivateSCLAN", "False" },
            };
            // Holds each setting's earlier value, or null where it was absent, so the outer
            // finally can restore or delete it.
            Dictionary<string, object> before = new Dictionary<string, object>();
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(SettingsKey);
            foreach (KeyValuePair<string, object> setting in settings)
            {
                before[setting.Key] = key.GetValue(setting.Key);
                key.SetValue(setting.Key, setting.Value);
            }
            try
            {
                Assembly program = Assembly.LoadFrom(programPath);
                form = program.GetType("scdesigner.SCDesigner");
                app = (Form)Activator.CreateInstance(form, new object[] { new string[0] });
                Set(form, "App", app);
                IntPtr handle = app.Handle;
                // The manager dialog is read from the form's static member, and its handle is
                // created before the dialog is shown.
                manager = (Form)Get(form, "TouchControlManager");
                handle = manager.Handle;
                // The watch timer is created on the window thread, so it ticks inside every
                // message loop there, including the loops of message boxes.
                System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer();
                watch.Interval = 100;
                watch.Tick += WatchMessageBoxes;
                watch.Start();
                try
                {
                    Exception failed = null;
                    // The start timer stops on its first tick and runs the steps inside the
                    // dialog's loop. Any exception is caught so that the OK handler still runs and
                    // the dialog closes.
                    System.Windows.Forms.Timer start = new System.Windows.Forms.Timer();
                    start.Interval = 100;
                    start.Tick += delegate
                    {
                        start.Stop();
                        try { steps(); }
                        catch (Exception e) { failed = e; }
                        Call(manager, "button_ok_Click", null, EventArgs.Empty);
                    };
                    start.Start();
                    // the menu item that opens the network manager
                    Call(app, "mi_network_manager_Click", null, EventArgs.Empty);
                    // The afterwards part is skipped when the steps already failed, so only the
                    // first failure is reported.
                    if (failed == null && afterwards != null)
                    {
                        try { afterwards(); }
                        catch (Exception e) { failed = e; }
                    }
                    if (failed != null) seen.Add("failed: " + failed);
                }
                finally
                {
                    // work the server's threads hand to the window ends before the server stops
                    DateTime settle = DateTime.Now.AddMilliseconds(500);
                    while (DateTime.Now < settle) { Application.DoEvents(); Thread.Sleep(10); }
                    watch.Stop();
                    // Each stop is tried on its own, so a failure in one does not skip the other
                    // or the disposal of the window.
                    try { Call(manager, "MulticastDisconnect"); } catch (Exception) { }
                    try { Call(manager, "ServerStop"); } catch (Exception) { }
                    Set(form, "App", null);
                    app.Dispose();
                }
            }
            finally
            {
                // Values that were absent before are deleted; the others get their earlier value
                // back.
                foreach (KeyValuePair<string, object> setting in before)
                {
                    if (setting.Value == null) key.DeleteValue(setting.Key, false);
                    else key.SetValue(setting.Key, setting.Value);
                }
                key.Close();
            }
            return seen.ToArray();
        }

        Panel Connect()
        {
            Panel panel = new Panel();
            // Connection attempts are repeated while messages are pumped, for up to ten seconds,
            // because the server starts during the window's start-up.
            if (!Pump(() => panel.TryConnect(serverPort))) throw new Exception("server not listening on " + serverPort);
            return panel;
        }

        /// <summary>The status a panel reports: name, state, its projects and the running one.</summary>
        static string Status(int state, string projects, string running, string startup)
        {
            return "[MSG(401)127.0.0.1#Panel 1#4050#" + state + "#CE1.0#" + projects + "#" + running + "#DEV42##100#" + startup + "#MSG]";
        }

        public string[] ProjectToPanel(string programPath)
        {
            return Run(programPath, delegate
            {
                Call(app, "ProjectNew", false);
                object project = Get(form, "Project");
                Set(project, "Name", "TestProject");
                // The project is named TestProject and given a close button before it is sent.
                AddCloseButton(project);

                panel = Connect();
                string[] greeting = panel.Expect(401);
                // The server's 401 greeting carries the server port in its third field.
                seen.Add("greeting names the port: " + (greeting[2] == "" + serverPort));
                panel.Send(Status(103, "Old|1.0|", "", "Old"));
                Pump(() => Item("touchcontrol_pool", "Panel 1") != null);
                ListViewItem listed = Item("touchcontrol_pool", "Panel 1");
                // In the device list, sub-item 2 holds the address and sub-item 3 the state.
                seen.Add("listed: " + (listed == null ? "no" : listed.Text + ", " + listed.SubItems[2].Text + ", " + listed.SubItems[3].Text.ToLower()));

                Select("touchcontrol_pool", "Panel 1");
                Click("button_admin_Click");
                // 410 and then 420 must arrive in this order, because Expect drops frames of other
                // types on its way.
                panel.Expect(410);
                panel.Expect(420);
                seen.Add("admin asks for: 410 420");
                Settle(panel);

                Click("button_sendproject_Click");
                // The 402 frame names the project in its first field; the panel answers with its
                // own 402.
                seen.Add("transfer start: " + panel.Expect(402)[0]);
                panel.Send("[MSG(402)MSG]");
                // The 406 frame lists files as triples of name, size and MD5.
                string[] files = panel.Expect(406);
                seen.Add("file list: " + files[0]);
                string export = Path.Combine((string)Get(form, "PathProjectExport"), "TestProject");
                Dictionary<string, byte[]> arrived = new Dictionary<string, byte[]>();
                // The guard i + 2 < Length only lets whole triples through. For each file, earlier
                // status requests are drained, the file is asked for with 404, and exactly its
                // listed size is read.
                for (int i = 0; i + 2 < files.Length; i += 3)
                {
                    panel.Arrived(0);
                    panel.Send("[MSG(404)" + files[i] + "MSG]");
                    arrived[files[i]] = panel.ReadBytes(int.Parse(files[i + 1]));
                }
                // The panel's 403 ends the transfer, and the designer must answer with its own
                // 403.
                panel.Send("[MSG(403)MSG]");
                panel.Expect(403);
                for (int i = 0; i + 2 < files.Length; i += 3)
                {
                    byte[] bytes = arrived[files[i]];
                    byte[] exported = File.ReadAllBytes(Path.Combine(export, files[i]));
                    // Equal Base64 strings mean the bytes are the same; the MD5 is compared in the
                    // program's decimal form.
                    seen.Add(files[i] + " arrived: " + (Convert.ToBase64String(bytes) == Convert.ToBase64String(exported) ? "same bytes as the export" : "other bytes")
                        + ", md5 " + (Md5Decimal(bytes) == files[i + 2] ? "as listed" : "differs"));
                }
                seen.Add("transfer end answered: 403");

                // The new status adds TestProject, so the project list picks it up.
                panel.Send(Status(103, "Old|1.0|TestProject|1.0|", "", "Old"));
                Pump(() => Item("project_pool", "TestProject") != null);
                List<string> projects = new List<string>();
                foreach (ListViewItem item in List("project_pool").Items) projects.Add(item.Text);
                seen.Add("projects listed: " + string.Join(" ", projects.ToArray()));

                Select("project_pool", "TestProject");
                Click("button_exec_Click");
                // 407 names the project to run. The panel then reports state 104 with TestProject
                // running, ending it with 408 brings it back to 103.
                seen.Add("run: 407 " + panel.Expect(407)[0]);
                panel.Send(Status(104, "Old|1.0|TestProject|1.0|", "TestProject", "Old"));
                Click("button_end_Click");
                panel.Expect(408);
                seen.Add("end: 408");
                panel.Send(Status(103, "Old|1.0|TestProject|1.0|", "", "Old"));
            }, delegate
            {
                // the main window's tool bar acts on the panel chosen in the manager, now closed
                Panel panel = this.panel;
                Settle(panel);
                // The tool bar send repeats the transfer protocol for the panel chosen in the
                // manager. "whole" compares the number of bytes read with the listed size.
                Call(app, "tb_send_to_device_Click", null, EventArgs.Empty);
                panel.Expect(402);
                panel.Send("[MSG(402)MSG]");
                string[] files = panel.Expect(406);
                panel.Arrived(0);
                panel.Send("[MSG(404)" + files[0] + "MSG]");
                bool whole = panel.ReadBytes(int.Parse(files[1])).Length == int.Parse(files[1]);
                panel.Send("[MSG(403)MSG]");
                panel.Expect(403);
                seen.Add("tool bar send: " + files[0] + (whole ? " arrived" : " cut short"));
                Call(app, "tb_run_on_device_Click", null, EventArgs.Empty);
                seen.Add("tool bar run: 407 " + panel.Expect(407)[0]);
                Call(app, "tb_close_on_device_Click", null, EventArgs.Empty);
                panel.Expect(408);
                seen.Add("tool bar close: 408");
                panel.Dispose();
                // Removes the exported project folder that both sends wrote.
                Directory.Delete(Path.Combine((string)Get(form, "PathProjectExport"), "TestProject"), true);
            });
        }

        public string[] DeviceJobs(string programPath)
        {
            return Run(programPath, delegate
            {
                string updates = (string)Get(form, "PathUpdates");
                Directory.CreateDirectory(updates);
                string updateFile = Path.Combine(updates, "SCViewer.upd");
                WriteUpdate(updateFile);
                try
                {
                    Panel panel = Connect();
                    panel.Expect(401);
                    // The startup field is empty at first; "None" is reported only after the admin
                    // view has opened.
                    panel.Send(Status(103, "Old|1.0|", "", ""));
                    Pump(() => Item("touchcontrol_pool", "Panel 1") != null);
                    Select("touchcontrol_pool", "Panel 1");
                    Click("button_admin_Click");
                    panel.Expect(420);
                    Settle(panel);
                    // the panel reports its startup project after the admin view opened
                    panel.Send(Status(103, "Old|1.0|", "", "None"));
                    Pump(() => Item("project_pool", "Old") != null);
                    Select("project_pool", "Old");
                    Click("check_launch_on_startup_Click");
                    // With Old selected, the launch-on-startup check box must send 424 naming that
                    // project.
                    seen.Add("startup project: 424 " + panel.Expect(424)[0]);

                    // The answer is queued before the click, because the confirmation box opens
                    // inside the handler and the watch timer answers it there.
                    Answer(DialogResult.Yes);
                    Click("button_delete_Click");
                    seen.Add("delete: 417 " + panel.Expect(417)[0]);

                    Answer(DialogResult.Yes);
                    Click("button_reset_Click");
                    panel.Expect(422);
                    seen.Add("reset: 422");

                    ((TextBox)Get(manager, "unlock_key")).Text = "12345";
                    Answer(DialogResult.OK);
                    Click("button_copy_unlock_code_Click");
                    string licence = ((Label)Get(manager, "license_type")).Text;
                    // For the wrong key, no 412 may arrive within half a second, the licence label
                    // must end with " Version", and the key box must be emptied.
                    seen.Add("wrong unlock key: " + (panel.Arrived(412) ? "sent" : "nothing sent") + ", "
                        + (licence.EndsWith(" Version") ? "unlicensed" : licence) + ", "
                        + (((TextBox)Get(manager, "unlock_key")).Text == "" ? "box emptied" : "box kept"));

                    Answer(DialogResult.OK);
                    Click("button_save_settings_Click");
                    panel.Expect(423);
                    seen.Add("save settings: 423");

                    byte[] log = new byte[2048];
                    // A fixed seed makes the 2048 log bytes the same on every run; they are listed
                    // as "2KB".
                    new Random(7).NextBytes(log);
                    Show("tc_touch_control", "tp_tc_files");
                    // The panel's 421 frame offers the file by name, size and decimal MD5.
                    panel.Send("[MSG(421)log.txt#" + log.Length + "#" + Md5Decimal(log) + "MSG]");
                    Pump(() => Item("available_files_on_device", "log.txt") != null);
                    ListViewItem file = Item("available_files_on_device", "log.txt");
                    seen.Add("files listed: " + (file == null ? "none" : file.Text + " " + file.SubItems[1].Text));

                    string downloaded = Path.Combine((string)Get(form, "PathDownloadedFiles"), "log.txt");
                    // Any earlier download is deleted first, so File.Exists proves that this
                    // download worked.
                    File.Delete(downloaded);
                    Select("available_files_on_device", "log.txt");
                    Click("button_download_file_Click");
                    seen.Add("download asks for: 404 " + panel.Expect(404)[0]);
                    // the file's bytes come in one piece with a status of the panel
                    panel.Send(Encoding.ASCII.GetBytes(Status(103, "Old|1.0|", "", "None")).Concat(log).ToArray());
                    string[] end = panel.Expect(403);
                    seen.Add("downloaded: " + (File.Exists(downloaded) && Convert.ToBase64String(File.ReadAllBytes(downloaded)) == Convert.ToBase64String(log) ? "same bytes" : "missing")
                        + ", transfer end " + (end != null ? "403" : "none"));

                    Show("tc_touch_control", "tp_tc_update");
                    ListViewItem update = Item("available_update_files", "SCViewer.upd");
                    // The update list is read from PathUpdates; sub-item 2 shows the archive's
                    // DisplayVersion.
                    seen.Add("updates listed: " + (update == null ? "none" : update.Text + " " + update.SubItems[2].Text));
                    Select("available_update_files", "SCViewer.upd");
                    Click("button_update_Click");
                    // The 416 frame's fields are the name on the panel, the size and the decimal
                    // MD5, checked against the file.
                    string[] start = panel.Expect(416);
                    byte[] sent = File.ReadAllBytes(updateFile);
                    seen.Add("update start: 416 " + start[0] + ", " + (start[1] == "" + sent.Length && start[2] == Md5Decimal(sent) ? "size and md5 of the file" : "other size or md5"));
                    panel.Arrived(0);
                    panel.Send("[MSG(404)" + start[0] + "MSG]");
                    seen.Add("update file arrived: " + (Convert.ToBase64String(panel.ReadBytes(sent.Length)) == Convert.ToBase64String(sent) ? "same bytes" : "other bytes"));

                    // After disconnecting, the panel must leave the list; its socket is then
                    // closed on this side.
                    Click("button_disconnect_device_Click");
                    Pump(() => Item("touchcontrol_pool", "Panel 1") == null);
                    seen.Add("disconnected: " + (Item("touchcontrol_pool", "Panel 1") == null ? "not listed" : "still listed"));
                    panel.Dispose();

                    Panel again = Connect();
                    again.Expect(401);
                    again.Send(Status(103, "Old|1.0|", "", ""));
                    Pump(() => Item("touchcontrol_pool", "Panel 1") != null);
                    // a panel closes its end on Quit, which the server waits for while it stops
                    bool quit = false;
                    // CloseOnQuit runs on its own thread because the stop handler blocks the
                    // window thread while the server waits for the panel to close. Join allows ten
                    // seconds.
                    Thread closing = new Thread(delegate () { quit = again.CloseOnQuit(); });
                    closing.IsBackground = true;
                    closing.Start();
                    Click("button_server_stop_Click");
                    closing.Join(10000);
                    seen.Add("server stop: " + (quit ? "quit 409" : "no quit") + ", " + (List("touchcontrol_pool").Items.Count == 0 ? "list empty" : "still listed"));
                    Click("button_server_start_Click");
                    // A third panel connects after the restart and reads the port from its
                    // greeting.
                    Panel third = Connect();
                    seen.Add("server start: greeting " + third.Expect(401)[2]);
                    third.Dispose();
                }
                finally
                {
                    // Removes the update archive, the downloaded log and the update copy the
                    // designer leaves in PathTemp, even when a step failed.
                    File.Delete(updateFile);
                    File.Delete(Path.Combine((string)Get(form, "PathDownloadedFiles"), "log.txt"));
                    File.Delete(Path.Combine((string)Get(form, "PathTemp"), "SCViewerCEUpdate.upd"));
                }
            });
        }

        public string[] Multicast(string programPath)
        {
            // The device socket is set up before Run, so it is already bound when the designer
            // announces itself at start-up.
            using (Socket device = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // the device joins the group on the loopback, so nothing leaves this machine
                IPAddress group = IPAddress.Parse(Group);
                // ReuseAddress must be set before Bind so that another socket, such as the
                // designer's, can bind the same port on this machine.
                device.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                device.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.Loopback.GetAddressBytes());
                device.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 0);
                device.Bind(new IPEndPoint(IPAddress.Any, multicastPort));
                device.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(group, IPAddress.Loopback));
                return Run(programPath, delegate
                {
                    IPEndPoint to = new IPEndPoint(group, multicastPort);

                    // The designer's 401 announcement carries its server name in the first field.
                    string[] alive = Receive(device, 401, "Designer Test");
                    seen.Add("designer alive: " + (alive == null ? "none" : alive[0]));

                    Show("tabControl1", "tp_multicast");
                    // A device announces itself with 401: name, address and a further field. The
                    // device list shows the address in sub-item 2.
                    device.SendTo(Encoding.ASCII.GetBytes("[MSG(401)Panel M#127.0.0.1#1MSG]"), to);
                    Pump(() => Item("multicast_devices", "Panel M") != null);
                    ListViewItem listed = Item("multicast_devices", "Panel M");
                    seen.Add("listed: " + (listed == null ? "no" : listed.Text + ", " + listed.SubItems[1].Text + ", " + listed.SubItems[2].Text));

                    device.SendTo(Encoding.ASCII.GetBytes("[MSG(419)Designer Test#Panel MMSG]"), to);
                    // The 419 request names the designer and then the device. The 414 answer names
                    // the device first and the server port second.
                    string[] invitation = Receive(device, 414, "Panel M");
                    seen.Add("invitation: " + (invitation == null ? "none" : invitation[0] + ", " + (invitation[1] == "" + serverPort ? "server port" : invitation[1])));

                    // A 409 from the device must remove it from the list.
                    device.SendTo(Encoding.ASCII.GetBytes("[MSG(409)Panel MMSG]"), to);
                    Pump(() => Item("multicast_devices", "Panel M") == null);
                    seen.Add("quit: " + (Item("multicast_devices", "Panel M") == null ? "not listed" : "still listed"));

                    Click("button_multicast_disconnect_Click");
                    // Disconnecting must send the designer's own 409 with its name.
                    string[] quit = Receive(device, 409, "Designer Test");
                    seen.Add("designer quit: " + (quit == null ? "none" : quit[0]));
                });
            }
        }

        /// <summary>The body of the first datagram of that type whose first field is the name.</summary>
        static string[] Receive(Socket socket, int type, string first)
        {
            string[] found = null;
            byte[] buffer = new byte[2048];
            // Every available datagram is read on each check for up to ten seconds. Those of
            // another type or with another first field are passed over.
            Pump(delegate
            {
                while (found == null && socket.Available > 0)
                {
                    // Each Receive call takes exactly one datagram, and ASCII decoding gives one
                    // character per byte.
                    string text = Encoding.ASCII.GetString(buffer, 0, socket.Receive(buffer));
                    string[] body = Panel.Body(text, type);
                    if (body != null && body[0] == first) found = body;
                }
                return found != null;
            });
            return found;
        }

        /// <summary>A button on the first page with the event that closes the program on the panel.</summary>
        void AddCloseButton(object project)
        {
            ((ToolStripButton)Get(app, "tb_button_button")).Checked = true;
            // The button tool is checked so that AddObjectFromToolBar places a button at (40, 30)
            // on the first page. The page's first control is then taken as that button.
            object page0 = ((Array)Get(project, "Pages")).GetValue(0);
            Call(app, "AddObjectFromToolBar", page0, new System.Drawing.Point(40, 30));
            Control button = ((Control)page0).Controls[0];
            object programClose = Get(form, "ProgramClose");
            // A clone of ProgramClose becomes the button's only event, so the project carries that
            // event.
            object close = programClose.GetType().GetMethod("Clone").Invoke(programClose, null);
            Array events = Array.CreateInstance(close.GetType(), 1);
            events.SetValue(close, 0);
            Set(button, "events", events);
        }

        /// <summary>The MD5 as the program writes it: each byte in decimal, no separators.</summary>
        static string Md5Decimal(byte[] data)
        {
            StringBuilder s = new StringBuilder();
            // Bytes are appended as unpadded decimals; for example, 10, 255 and 0 give "102550". A
            // 16-byte hash therefore yields 16 to 48 digits.
            foreach (byte b in System.Security.Cryptography.MD5.Create().ComputeHash(data)) s.Append(b);
            return s.ToString();
        }

        /// <summary>An update archive: a tar holding FileInfo.ini, as the update list reads it.</summary>
        static void WriteUpdate(string path)
        {
            // A uniquely named temporary folder keeps runs apart; it is deleted in the finally
            // block.
            string dir = Path.Combine(Path.GetTempPath(), "upd_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // The update list reads these values; DisplayVersion is what appears as "CE1.5".
                File.WriteAllText(Path.Combine(dir, "FileInfo.ini"), "[Global]\r\nName=SCViewer\r\nVersion=120\r\nDisplayVersion=CE1.5\r\nDateDE=01.02.2010\r\nDateEN=2010-02-01\r\n");
                using (Stream output = File.Create(path))
                using (ICSharpCode.SharpZipLib.Tar.TarArchive tar = ICSharpCode.SharpZipLib.Tar.TarArchive.CreateOutputTarArchive(output))
                {
                    // RootPath uses forward slashes, and the entry name is set explicitly, so the
                    // archive holds only "FileInfo.ini" without folder parts.
                    tar.RootPath = dir.Replace('\\', '/');
                    ICSharpCode.SharpZipLib.Tar.TarEntry entry = ICSharpCode.SharpZipLib.Tar.TarEntry.CreateEntryFromFile(Path.Combine(dir, "FileInfo.ini"));
                    entry.Name = "FileInfo.ini";
                    tar.WriteEntry(entry, false);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }

    /// <summary>A panel's end of the TCP link: frames "[MSG(nnn)a#bMSG]" and raw file bytes.</summary>
    class Panel : IDisposable
    {
        TcpClient client;
        /// <summary>
        /// Bytes that arrived but are not yet consumed. Read, Expect, Arrived, ReadBytes and
        /// CloseOnQuit all share this buffer, so anything left here is seen by the next call.
        /// </summary>
        List<byte> received = new List<byte>();

        public bool TryConnect(int port)
        {
            try
            {
                // A fresh client is created on each attempt.
                client = new TcpClient();
                client.Connect(IPAddress.Loopback, port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Send(string frame)
        {
            Send(Encoding.ASCII.GetBytes(frame));
        }

        public void Send(byte[] data)
        {
            client.GetStream().Write(data, 0, data.Length);
        }

        void Read()
        {
            // Only what is already available is read, so this never blocks the window thread.
            while (client.Available > 0)
            {
                byte[] buffer = new byte[client.Available];
                int n = client.GetStream().Read(buffer, 0, buffer.Length);
                for (int i = 0; i < n; i++) received.Add(buffer[i]);
            }
        }

        /// <summary>
        /// Whether a frame of that type arrives within half a second; what came is passed over, as
        /// a panel does with status requests before a file.
        /// </summary>
        public bool Arrived(int type)
        {
            // Always waits the full half second, then checks and clears the buffer. Everything
            // received is dropped whether or not the type was found.
            DateTime end = DateTime.Now.AddMilliseconds(500);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Read();
                Thread.Sleep(10);
            }
            bool arrived = Encoding.ASCII.GetString(received.ToArray()).Contains("[MSG(" + type + ")");
            received.Clear();
            return arrived;
        }

        /// <summary>The body of the next frame of that type; frames of other types before it are passed over.</summary>
        public string[] Expect(int type)
        {
            string[] found = null;
            DateTime end = DateTime.Now.AddSeconds(10);
            while (found == null && DateTime.Now < end)
            {
                Application.DoEvents();
                Read();
                string text = Encoding.ASCII.GetString(received.ToArray());
                // ASCII gives one character per byte, so string positions match buffer positions.
                // The first complete frame and all bytes before it are removed; a frame of another
                // type gives null and the loop goes on.
                int start = text.IndexOf("[MSG(");
                int stop = start < 0 ? -1 : text.IndexOf("MSG]", start);
                if (stop < 0)
                {
                    Thread.Sleep(10);
                    continue;
                }
                received.RemoveRange(0, stop + 4);
                found = Body(text.Substring(start, stop + 4 - start), type);
            }
            // Ten seconds without a frame of that type ends the calling step with a
            // TimeoutException.
            if (found == null) throw new TimeoutException("no frame " + type);
            return found;
        }

        public byte[] ReadBytes(int count)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (received.Count < count && DateTime.Now < end)
            {
                Application.DoEvents();
                Read();
                Thread.Sleep(5);
            }
            // On timeout, fewer bytes than asked for come back; callers compare lengths or
            // contents.
            byte[] data = received.GetRange(0, Math.Min(count, received.Count)).ToArray();
            received.RemoveRange(0, data.Length);
            return data;
        }

        /// <summary>Reads, without the window's messages, until a Quit frame comes, then closes.</summary>
        public bool CloseOnQuit()
        {
            try
            {
                // A ten-second receive timeout surfaces as an IOException and gives false. A read
                // of zero means the server closed its end, which ends the loop.
                client.ReceiveTimeout = 10000;
                string text = Encoding.ASCII.GetString(received.ToArray());
                byte[] buffer = new byte[1024];
                int n;
                while (!text.Contains("[MSG(409)") && (n = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                {
                    text += Encoding.ASCII.GetString(buffer, 0, n);
                }
                return text.Contains("[MSG(409)");
            }
            catch (IOException)
            {
                return false;
            }
            finally
            {
                client.Close();
            }
        }

        internal static string[] Body(string frame, int type)
        {
            // The body starts after "[MSG(" plus three digits and ")", nine characters, and drops
            // the four of "MSG]". For example, "[MSG(402)MSG]" gives a single empty field.
            if (!frame.StartsWith("[MSG(" + type + ")") || !frame.EndsWith("MSG]")) return null;
            return frame.Substring(9, frame.Length - 13).Split('#');
        }

        public void Dispose()
        {
            client.Close();
        }
    }
}
