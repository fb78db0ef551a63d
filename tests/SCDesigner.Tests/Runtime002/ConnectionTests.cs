/*
 * Drives the designer program through reflection to check that its device connections send and
 * receive the expected bytes over loopback sockets, an HTTP listener and a simulated KNX gateway.
 * Each test gets a ConnectionRunner from ProjectFileTests, passes it the program's path and
 * compares the lines it returns with a fixed list. Each runner method loads the assembly and
 * creates the SCDesigner form. It stores the form in the static App field, builds a new project
 * with connections, page objects and events, starts the connections, plays the device's side and
 * records what arrives. The finally blocks close the test's own sockets, clear App and dispose the
 * form even when a step throws. All the classes share the Program002 collection, so xUnit runs
 * them one after another rather than in parallel.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using SCDesigner.Tests.Designer002;
using Xunit;
using static SCDesigner.Tests.Designer002.ProgramReflection;

namespace SCDesigner.Tests.Runtime002
{
    /// <summary>
    /// A project with a TCP, a UDP, an RSS feed, a web resource and a KNX tunnelling device, all
    /// pointed at listeners on 127.0.0.1, run through the program's Start connections.
    /// </summary>
    [Collection("Program002")]
    public class ConnectionTests
    {
        [Fact]
        public void StartedConnectionsCarryButtonFeedKnxAndScheduledEvents()
        {
            // The runner is a MarshalByRefObject, so calls reach it through a proxy, and the
            // string arrays it returns come back as copies.
            ConnectionRunner runner = ProjectFileTests.RunInProgramDomain<ConnectionRunner>();
            string[] seen = runner.Run(ProjectFileTests.ProgramPath());
            // The expected lines follow the order in which Run appends them, not the order in
            // which the bytes arrive; each line waits on its own socket or property.
            Assert.Equal(new[] {
                "knx connect request: 06 10 02 05 00 1A, tunnel connection",
                "tcp: 01 02 03",
                "udp: 04 05 06",
                "udp log: > 04 05 06",
                "knx: 06 10 04 20 00 15, channel 7, L_Data.req 11, ctrl BC E0, from 1.1.5 to 1/2/3, 01 00 81",
                "textfield: First - Second",
                "web textfield: from the web",
                "scheduled udp: 09 08",
                "knx connected after the acknowledge: True",
            }, seen);
        }
    }

    /// <summary>
    /// In the same collection as the other classes here, so it never runs at the same time as them.
    /// </summary>
    [Collection("Program002")]
    public class WingsPlatinumTests
    {
        [Fact]
        public void DesignerServesWingsPlatinumButtonCommandAndStatus()
        {
            ConnectionRunner runner = ProjectFileTests.RunInProgramDomain<ConnectionRunner>();
            string[] seen = runner.RunWings(ProjectFileTests.ProgramPath());
            Assert.Equal(new[] {
                "connected: True",
                "play: 05 00 03 00 00",
                "status: Play",
            }, seen);
        }
    }

    /// <summary>
    /// Covers connections that end or are replaced, plus a parameter value that does not fit its
    /// type.
    /// </summary>
    [Collection("Program002")]
    public class DisconnectTests
    {
        [Fact]
        public void WingsPlatinumThatClosedItsConnectionCanConnectAgainAndGetsCommands()
        {
            ConnectionRunner runner = ProjectFileTests.RunInProgramDomain<ConnectionRunner>();
            Assert.Equal(new[] { "first connected: True", "second gets play: 05 00 03 00 00" }, runner.RunWingsReconnect(ProjectFileTests.ProgramPath()));
        }

        [Fact]
        public void TcpDeviceThatClosesTheConnectionIsShownDisconnected()
        {
            ConnectionRunner runner = ProjectFileTests.RunInProgramDomain<ConnectionRunner>();
            Assert.Equal(new[] { "connected: True", "connected after the device closed: False" }, runner.RunTcpDeviceCloses(ProjectFileTests.ProgramPath()));
        }

        [Fact]
        public void ByteParameterKeepsItsPlaceholderWhenTheValueDoesNotFit()
        {
            ConnectionRunner runner = ProjectFileTests.RunInProgramDomain<ConnectionRunner>();
            // 300 cannot be written as one byte, so the parameter must still hold its %Value%
            // placeholder afterwards rather than any part of the value.
            Assert.Equal("%Value%", runner.PlaceholderAfterValueTooLarge(ProjectFileTests.ProgramPath()));
        }
    }

    /// <summary>
    /// Checks the project-level event that fires while the connections start.
    /// </summary>
    [Collection("Program002")]
    public class OnLoadTests
    {
        [Fact]
        public void OnLoadEventOfTheProjectReachesUdpDevice()
        {
            ConnectionRunner runner = ProjectFileTests.RunInProgramDomain<ConnectionRunner>();
            Assert.Equal("on load udp: 07 01", runner.RunOnLoad(ProjectFileTests.ProgramPath()));
        }
    }

    /// <summary>
    /// Holds the loaded program, its SCDesigner type and the form instance for the helpers. Each
    /// public method loads the program itself first. Deriving from MarshalByRefObject lets an
    /// instance created in another application domain be called through a proxy.
    /// </summary>
    public class ConnectionRunner : MarshalByRefObject
    {
        /// <summary>
        /// Covers instance and static members of any access, so the static App field is found
        /// however it is declared.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        Assembly program;
        Type form;
        object app;

        /// <summary>
        /// Parses a member of a scdesigner enum by name, for example Enum("EventTrigger",
        /// "OnClick"). An unknown type name makes GetType return null, and Enum.Parse then throws.
        /// </summary>
        object Enum(string type, string value)
        {
            return System.Enum.Parse(program.GetType("scdesigner." + type), value);
        }

        /// <summary>
        /// Polls done every 20 ms while pumping the message queue with DoEvents, so the designer's
        /// timers and posted work run on this thread during the wait. Returns true as soon as done
        /// holds, otherwise the result of one last check after the deadline. With 0 ms the loop is
        /// skipped and done is asked once. WaitFor(() =&gt; false, n) serves as a plain
        /// n-millisecond pump.
        /// </summary>
        static bool WaitFor(Func<bool> done, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// BitConverter gives "01-02-03"; the dashes become spaces to match the expected lines.
        /// </summary>
        static string Hex(byte[] bytes, int start, int count)
        {
            return BitConverter.ToString(bytes, start, count).Replace("-", " ");
        }

        /// <summary>
        /// Appends a new SCDeviceConnectionController to the project's Connections by copying the
        /// array into one a slot longer. Returns the old length, which is the new connection's
        /// index, boxed as object, hence the (int) casts at the callers. With two connections
        /// already there, the new one goes to slot 2 and 2 is returned.
        /// </summary>
        object AddConnection(object project, string socket, string device, string ip, int port, string name, object[] info)
        {
            Type controller = program.GetType("scdesigner.SCDeviceConnectionController");
            object c = Activator.CreateInstance(controller, Enum("DeviceSocketType", socket), Enum("DeviceProtocolType", device), ip, port, name, 3600);
            // The info entries depend on the device type: the feed address for RSSFeed, or the
            // 1.1.5 source address that the KNX frame later shows for EIBN148.
            Set(c, "AdditionalInformation", info);
            Array old = (Array)Get(project, "Connections");
            Array connections = Array.CreateInstance(controller, old.Length + 1);
            Array.Copy(old, connections, old.Length);
            connections.SetValue(c, old.Length);
            Set(project, "Connections", connections);
            return old.Length;
        }

        /// <summary>
        /// Builds an SCEvent for one connection, with one Byte parameter per value, named p0, p1
        /// and so on. A string value is marked String, any other value Decimal. The trigger name
        /// also chooses the event type: OnChange gives Get, every other trigger gives Send.
        /// </summary>
        object NewEvent(string name, byte[] value, int connection, object[] parameters, string trigger)
        {
            Type parameterType = program.GetType("scdesigner.SCParameter");
            Array ps = Array.CreateInstance(parameterType, parameters.Length);
            for (int i = 0; i < parameters.Length; i++)
            {
                ConstructorInfo ctor = null;
                // Uses the SCParameter constructor with four arguments whose second is a string.
                // If several match, the last one found wins; if none matches, ctor stays null and
                // the next line throws.
                foreach (ConstructorInfo c in parameterType.GetConstructors())
                    if (c.GetParameters().Length == 4 && c.GetParameters()[1].ParameterType == typeof(string)) ctor = c;
                // The constructor's fourth parameter is the enum that tells String from Decimal,
                // so its type is read from the constructor rather than named.
                Type valueType = ctor.GetParameters()[3].ParameterType;
                object kind = System.Enum.Parse(valueType, parameters[i] is string ? "String" : "Decimal");
                ps.SetValue(ctor.Invoke(new object[] { Enum("ControlParameterType", "Byte"), "p" + i, parameters[i], kind }), i);
            }
            // The empty string and the connection index go straight to SCEvent's constructor; only
            // Trigger is set afterwards, as an int.
            object e = Activator.CreateInstance(program.GetType("scdesigner.SCEvent"), name, "", value, connection, ps, Enum("EventType", trigger == "OnChange" ? "Get" : "Send"));
            Set(e, "Trigger", (int)Enum("EventTrigger", trigger));
            return e;
        }

        /// <summary>
        /// Packs the events into an array of the program's SCEvent type, because an object[] could
        /// not be assigned to the typed events properties through reflection.
        /// </summary>
        Array Events(params object[] events)
        {
            Array a = Array.CreateInstance(program.GetType("scdesigner.SCEvent"), events.Length);
            for (int i = 0; i < events.Length; i++) a.SetValue(events[i], i);
            return a;
        }

        /// <summary>
        /// Adds a page object the way the toolbar does: check the tool's button, call
        /// AddObjectFromToolBar with the page and point, then uncheck the button so the next call
        /// starts clear. The new control is found by comparing the page's controls with a snapshot
        /// taken before. Null comes back when nothing was added.
        /// </summary>
        System.Windows.Forms.Control AddObject(object page, string tool, int x, int y)
        {
            System.Windows.Forms.ToolStripButton button = (System.Windows.Forms.ToolStripButton)Get(app, tool);
            button.Checked = true;
            System.Windows.Forms.Control.ControlCollection controls = ((System.Windows.Forms.Control)page).Controls;
            List<System.Windows.Forms.Control> before = new List<System.Windows.Forms.Control>();
            foreach (System.Windows.Forms.Control c in controls) before.Add(c);
            Call(app, "AddObjectFromToolBar", page, new System.Drawing.Point(x, y));
            button.Checked = false;
            foreach (System.Windows.Forms.Control c in controls)
                if (!before.Contains(c)) return c;
            return null;
        }

        /// <summary>
        /// Checks all five connections of one project on a single thread, in this order: the KNX
        /// handshake, one click reaching TCP, UDP and KNX, the feed and web texts, and the
        /// scheduled send.
        /// </summary>
        public string[] Run(string programPath)
        {
            List<string> seen = new List<string>();
            program = Assembly.LoadFrom(programPath);
            form = program.GetType("scdesigner.SCDesigner");
            // The empty array fills the form's string[] constructor argument. The form is stored
            // in the static App field before any project work.
            app = Activator.CreateInstance(form, new object[] { new string[0] });
            form.GetField("App", All).SetValue(null, app);
            // Reading Handle makes WinForms create the form's window without showing it; the
            // variable itself is not used.
            IntPtr handle = ((System.Windows.Forms.Form)app).Handle;

            // Port 0 lets the system pick free ports; the ports it chose are read back from the
            // endpoints for the connections.
            TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            Socket udp = BoundUdp(0);
            Socket knx = BoundUdp(0);
            int knxPort = ((IPEndPoint)knx.LocalEndPoint).Port;
            HttpListener http = new HttpListener();
            // HttpListener needs a concrete port in its prefix, so a TcpListener on port 0 finds a
            // free one and is stopped before the prefix is added.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int httpPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
            http.Start();
            // GetContext blocks, so the feed is served from its own thread; IsBackground keeps
            // that thread from holding the process open.
            Thread feed = new Thread(() => ServeFeed(http));
            feed.IsBackground = true;
            feed.Start();
            try
            {
                // ProjectNew(false) gives an empty project whose Connections, Pages and
                // ScheduledOperations the steps below set.
                Call(app, "ProjectNew", false);
                object project = Get(form, "Project");
                int tcpIndex = (int)AddConnection(project, "TCP", "Raw", "127.0.0.1", ((IPEndPoint)tcp.LocalEndpoint).Port, "tcp", new object[0]);
                int udpIndex = (int)AddConnection(project, "UDP", "Raw", "127.0.0.1", ((IPEndPoint)udp.LocalEndPoint).Port, "udp", new object[0]);
                // The feed and web connections take no address and port 0 is replaced by -1; their
                // URLs come from AdditionalInformation or from the event's parameters.
                int rssIndex = (int)AddConnection(project, "UDP", "RSSFeed", "", -1, "rss", new object[] { "http://127.0.0.1:" + httpPort + "/feed.xml", 1, null, false });
                int webIndex = (int)AddConnection(project, "UDP", "WebResource", "", -1, "web", new object[] { null, null });
                // The KNX connection points at the test's gateway socket.
                int knxIndex = (int)AddConnection(project, "UDP", "EIBN148", "127.0.0.1", knxPort, "knx", new object[] { "1.1.5" });

                object page = ((Array)Get(project, "Pages")).GetValue(0);
                System.Windows.Forms.Control button = AddObject(page, "tb_button_button", 20, 20);
                // One click fires three events, one per connection. The KNX event carries the
                // group address 1/2/3, which the frame's destination must decode to.
                Set(button, "events", Events(
                    NewEvent("tcp", new byte[] { 1, 2, 3 }, tcpIndex, new object[0], "OnClick"),
                    NewEvent("udp", new byte[] { 4, 5, 6 }, udpIndex, new object[0], "OnClick"),
                    NewEvent("knx", new byte[] { 0, 0 }, knxIndex, new object[] { "1/2/3", 2, "1" }, "OnClick")));
                System.Windows.Forms.Control textfield = AddObject(page, "tb_button_textfield", 20, 120);
                // The " - " parameter is the separator expected between the feed's two item
                // titles, which gives "First - Second".
                Set(textfield, "events", Events(
                    NewEvent("rss", new byte[] { 3, 0 }, rssIndex, new object[] { 1000, " - ", 0 }, "OnChange")));

                System.Windows.Forms.Control webText = AddObject(page, "tb_button_textfield", 20, 170);
                // The first parameter points at /text.txt, which ServeFeed answers with "from the
                // web".
                Set(webText, "events", Events(
                    NewEvent("GetText", Encoding.Default.GetBytes("GetText xxx zzz"), webIndex, new object[] { "http://127.0.0.1:" + httpPort + "/text.txt", 1, "failed" }, "OnChange")));

                // a scheduled operation for a minute the scheduler's 10 s checks meet
                DateTime at = DateTime.Now.AddSeconds(15);
                // at.Hour, at.Minute and the property named after at's weekday, such as Monday,
                // set when the operation runs. Example: if the test starts at 10:00:50, at is
                // 10:01:05, so the operation is set for 10:01, which begins 10 s later.
                object operation = Activator.CreateInstance(program.GetType("scdesigner.SCScheduledOperation"));
                Set(operation, "Events", Events(NewEvent("scheduled", new byte[] { 9, 8 }, udpIndex, new object[0], "OnTimer")));
                Set(operation, "Hours", at.Hour);
                Set(operation, "Minutes", at.Minute);
                Set(operation, at.DayOfWeek.ToString(), true);
                Array operations = Array.CreateInstance(operation.GetType(), 1);
                operations.SetValue(operation, 0);
                Set(project, "ScheduledOperations", operations);

                // DeclaredOnly picks the Text declared on SCObject itself, not the Text inherited
                // from Control.
                PropertyInfo text = program.GetType("scdesigner.SCObject").GetProperty("Text", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                // The text before the start is kept so a later wait can tell when the feed has
                // changed it. started anchors the deadline for the scheduled send.
                object initialText = text.GetValue(textfield, null);
                DateTime started = DateTime.Now;
                Call(app, "ConnectionsStart");
                // DeviceLog is called for the UDP connection before the click; the logged send is
                // later read from that connection's Logger list view.
                Call(app, "DeviceLog", udpIndex);

                // the tunnelling gateway: the connect request, answered from another socket to
                // the designer's port, which the test's listener shares
                byte[] request = Receive(knx, 3000);
                // Shows the connect request by its first six bytes. ", tunnel connection" is added
                // when byte 0x17 is 4, and "none" is shown when nothing came within 3 s.
                seen.Add("knx connect request: " + (request == null ? "none" : Hex(request, 0, 6) + (request.Length > 0x17 && request[0x17] == 4 ? ", tunnel connection" : "")));
                // Closing the test's socket leaves the designer's socket alone on the shared port,
                // so the reply sent next is delivered to it. The port is bound again straight
                // after to catch the tunnelling frame.
                knx.Close();
                using (Socket reply = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    // The reply carries the port as a high and a low byte, and 7 at index 6. That
                    // 7 is the channel the later tunnelling frame is expected to name.
                    reply.SendTo(new byte[] { 0x06, 0x10, 0x02, 0x06, 0x00, 0x14, 7, 0, 0x08, 0x01, 127, 0, 0, 1, (byte)(knxPort >> 8), (byte)knxPort, 0x04, 0x04, 0x11, 0x05 },
                        new IPEndPoint(IPAddress.Loopback, knxPort));
                }
                knx = BoundUdp(knxPort);
                object knxController = ((Array)Get(project, "Connections")).GetValue(knxIndex);
                // Waits up to 3 s for the controller to report that the handshake is done.
                WaitFor(() => (bool)Get(knxController, "Connected"), 3000);
                // the tunnel stays up while the gateway is quiet
                WaitFor(() => !(bool)Get(knxController, "Connected"), 2500);

                // Calls the protected OnMouseDown with a left-button press so that the button
                // fires as a click would. Its three OnClick events are then checked one socket at
                // a time.
                Call(button, "OnMouseDown", new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 5, 5, 0));

                tcp.Server.ReceiveTimeout = 3000;
                byte[] tcpBytes = null;
                // Poll counts microseconds, so 3000000 waits 3 s for the designer's connection.
                // Without a connection, the line reads "none".
                if (tcp.Server.Poll(3000000, SelectMode.SelectRead))
                {
                    using (Socket client = tcp.AcceptSocket())
                    {
                        // Only the first read is kept. A connection that closes before sending
                        // gives an empty array, and so an empty hex string.
                        tcpBytes = Receive(client, 3000);
                    }
                }
                seen.Add("tcp: " + (tcpBytes == null ? "none" : Hex(tcpBytes, 0, tcpBytes.Length)));
                byte[] udpBytes = Receive(udp, 3000);
                seen.Add("udp: " + (udpBytes == null ? "none" : Hex(udpBytes, 0, udpBytes.Length)));
                // The log is the list view of the UDP controller's Logger. Subitems 1 and 3 of the
                // first row, joined, are expected to give "> 04 05 06".
                System.Windows.Forms.ListView log = (System.Windows.Forms.ListView)Get(Get(((Array)Get(project, "Connections")).GetValue(udpIndex), "Logger"), "log");
                WaitFor(() => log.Items.Count > 0, 2000);
                seen.Add("udp log: " + (log.Items.Count > 0 ? log.Items[0].SubItems[1].Text + " " + log.Items[0].SubItems[3].Text : "empty"));
                byte[] knxBytes = Receive(knx, 3000);
                seen.Add("knx: " + DescribeTunnelling(knxBytes));
                // Closed before the acknowledge for the same reason as before the connect reply.
                knx.Close();
                // The acknowledge echoes bytes 7 and 8 of the received frame: the channel and the
                // byte after it. It is only sent when the frame has more than nine bytes.
                if (knxBytes != null && knxBytes.Length > 9)
                {
                    using (Socket reply = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                    {
                        reply.SendTo(new byte[] { 0x06, 0x10, 0x04, 0x21, 0x00, 0x0A, 0x04, knxBytes[7], knxBytes[8], 0 }, new IPEndPoint(IPAddress.Loopback, knxPort));
                    }
                }

                // the object's own text (SCObject.Text), which its refresh timer fills from the feed
                WaitFor(() => !initialText.Equals(text.GetValue(textfield, null)), 5000);
                seen.Add("textfield: " + text.GetValue(textfield, null));
                // The feed text has no fixed value to wait for, so the earlier wait ends on any
                // change. The web text is compared with the exact body.
                WaitFor(() => "from the web".Equals(text.GetValue(webText, null)), 5000);
                seen.Add("web textfield: " + text.GetValue(webText, null));

                byte[] scheduled = null;
                // Receive with 1 ms keeps DoEvents running between checks. The minute chosen
                // begins at most 15 s after start, and one 10 s check falls inside it within
                // another 10 s. So 26 s leaves a second to spare, and the 30 s limit is never
                // reached first.
                WaitFor(() => (scheduled = Receive(udp, 1)) != null || DateTime.Now > started.AddSeconds(26), 30000);
                seen.Add("scheduled udp: " + (scheduled == null ? "none" : Hex(scheduled, 0, scheduled.Length)));
                // Read after all the waits above, so the tunnel must stay up through them once the
                // acknowledge is sent.
                seen.Add("knx connected after the acknowledge: " + Get(knxController, "Connected"));

                Call(app, "ConnectionsStop");
            }
            finally
            {
                // Closing the HTTP listener also makes GetContext in ServeFeed throw, which ends
                // that thread. Clearing App means nothing in this domain reaches the disposed form
                // through it.
                tcp.Stop();
                udp.Close();
                knx.Close();
                http.Close();
                form.GetField("App", All).SetValue(null, null);
                ((IDisposable)app).Dispose();
            }
            return seen.ToArray();
        }

        /// <summary>
        /// Wings Platinum connects to the designer, gets a button's Play and reports its status,
        /// which a text field shows.
        /// </summary>
        public string[] RunWings(string programPath)
        {
            List<string> seen = new List<string>();
            program = Assembly.LoadFrom(programPath);
            form = program.GetType("scdesigner.SCDesigner");
            app = Activator.CreateInstance(form, new object[] { new string[0] });
            form.GetField("App", All).SetValue(null, app);
            IntPtr handle = ((System.Windows.Forms.Form)app).Handle;
            // The same free-port search as in Run. Here the designer listens on the port and the
            // test connects as Wings Platinum.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            TcpClient wings = new TcpClient();
            try
            {
                Call(app, "ProjectNew", false);
                object project = Get(form, "Project");
                int index = (int)AddConnection(project, "TCP", "WingsPlatinum", "127.0.0.1", port, "wings", new object[0]);
                object page = ((Array)Get(project, "Pages")).GetValue(0);
                System.Windows.Forms.Control button = AddObject(page, "tb_button_button", 20, 20);
                // SCWings.Play is cloned, then its Parameter array, then each parameter. This way,
                // setting the first parameter's Value to 3 leaves the static Play untouched. 3 is
                // the third byte of the expected "05 00 03 00 00".
                object play = Call(Get(program.GetType("scdesigner.SCWings"), "Play"), "Clone");
                Array parameters = (Array)((Array)Get(play, "Parameter")).Clone();
                for (int i = 0; i < parameters.Length; i++) parameters.SetValue(Call(parameters.GetValue(i), "Clone"), i);
                Set(parameters.GetValue(0), "Value", 3);
                Set(play, "Parameter", parameters);
                // The clone is pointed at the new connection and fires on click.
                Set(play, "ConnectionIndex", index);
                Set(play, "Trigger", (int)Enum("EventTrigger", "OnClick"));
                Set(button, "events", Events(play));
                System.Windows.Forms.Control status = AddObject(page, "tb_button_textfield", 20, 120);
                Set(status, "events", Events(NewEvent("status", new byte[] { 76, 0 }, index, new object[0], "OnChange")));

                Call(app, "ConnectionsStart");
                object controller = ((Array)Get(project, "Connections")).GetValue(index);
                DateTime end = DateTime.Now.AddSeconds(5);
                // Connecting is retried every 100 ms for up to 5 s, until the designer's side
                // accepts after ConnectionsStart.
                while (!wings.Connected && DateTime.Now < end)
                {
                    try { wings.Connect(IPAddress.Loopback, port); } catch (SocketException) { Thread.Sleep(100); }
                }
                WaitFor(() => (bool)Get(controller, "Connected"), 3000);
                seen.Add("connected: " + Get(controller, "Connected"));

                Call(button, "OnMouseDown", new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 5, 5, 0));
                byte[] command = Receive(wings.Client, 3000);
                seen.Add("play: " + (command == null ? "none" : Hex(command, 0, command.Length)));

                // The reply starts with 76, the first code byte of the status event, after which
                // the text field is expected to read "Play".
                wings.Client.Send(new byte[] { 76, 1 });
                PropertyInfo text = program.GetType("scdesigner.SCObject").GetProperty("Text", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                WaitFor(() => "Play".Equals(text.GetValue(status, null)), 3000);
                seen.Add("status: " + text.GetValue(status, null));

                Call(app, "ConnectionsStop");
            }
            finally
            {
                wings.Close();
                form.GetField("App", All).SetValue(null, null);
                ((IDisposable)app).Dispose();
            }
            return seen.ToArray();
        }

        /// <summary>
        /// Wings Platinum connects, closes its connection and connects again; a button's Play
        /// reaches the second connection.
        /// </summary>
        public string[] RunWingsReconnect(string programPath)
        {
            List<string> seen = new List<string>();
            program = Assembly.LoadFrom(programPath);
            form = program.GetType("scdesigner.SCDesigner");
            app = Activator.CreateInstance(form, new object[] { new string[0] });
            form.GetField("App", All).SetValue(null, app);
            IntPtr handle = ((System.Windows.Forms.Form)app).Handle;
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            TcpClient first = new TcpClient();
            TcpClient second = new TcpClient();
            try
            {
                Call(app, "ProjectNew", false);
                object project = Get(form, "Project");
                int index = (int)AddConnection(project, "TCP", "WingsPlatinum", "127.0.0.1", port, "wings", new object[0]);
                object page = ((Array)Get(project, "Pages")).GetValue(0);
                System.Windows.Forms.Control button = AddObject(page, "tb_button_button", 20, 20);
                object play = Call(Get(program.GetType("scdesigner.SCWings"), "Play"), "Clone");
                Array parameters = (Array)((Array)Get(play, "Parameter")).Clone();
                for (int i = 0; i < parameters.Length; i++) parameters.SetValue(Call(parameters.GetValue(i), "Clone"), i);
                Set(parameters.GetValue(0), "Value", 3);
                Set(play, "Parameter", parameters);
                Set(play, "ConnectionIndex", index);
                Set(play, "Trigger", (int)Enum("EventTrigger", "OnClick"));
                Set(button, "events", Events(play));

                Call(app, "ConnectionsStart");
                object controller = ((Array)Get(project, "Connections")).GetValue(index);
                DateTime end = DateTime.Now.AddSeconds(5);
                while (!first.Connected && DateTime.Now < end)
                {
                    try { first.Connect(IPAddress.Loopback, port); } catch (SocketException) { Thread.Sleep(100); }
                }
                WaitFor(() => (bool)Get(controller, "Connected"), 3000);
                seen.Add("first connected: " + Get(controller, "Connected"));
                // After the first client closes, half a second of pumping gives the designer time
                // to notice before the second client connects.
                first.Close();
                WaitFor(() => false, 500);

                end = DateTime.Now.AddSeconds(5);
                while (!second.Connected && DateTime.Now < end)
                {
                    try { second.Connect(IPAddress.Loopback, port); } catch (SocketException) { Thread.Sleep(100); }
                }
                // Another second lets the designer take the new connection before the click.
                WaitFor(() => false, 1000);
                Call(button, "OnMouseDown", new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 5, 5, 0));
                // Receive is skipped when the second client never connected, which yields "none".
                byte[] command = second.Connected ? Receive(second.Client, 3000) : null;
                seen.Add("second gets play: " + (command == null ? "none" : Hex(command, 0, command.Length)));

                Call(app, "ConnectionsStop");
            }
            finally
            {
                first.Close();
                second.Close();
                form.GetField("App", All).SetValue(null, null);
                ((IDisposable)app).Dispose();
            }
            return seen.ToArray();
        }

        /// <summary>A TCP device that closes the connection the designer opened to it.</summary>
        public string[] RunTcpDeviceCloses(string programPath)
        {
            List<string> seen = new List<string>();
            program = Assembly.LoadFrom(programPath);
            form = program.GetType("scdesigner.SCDesigner");
            app = Activator.CreateInstance(form, new object[] { new string[0] });
            form.GetField("App", All).SetValue(null, app);
            IntPtr handle = ((System.Windows.Forms.Form)app).Handle;
            TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            try
            {
                Call(app, "ProjectNew", false);
                object project = Get(form, "Project");
                int index = (int)AddConnection(project, "TCP", "Raw", "127.0.0.1", ((IPEndPoint)tcp.LocalEndpoint).Port, "tcp", new object[0]);
                Call(app, "ConnectionsStart");
                object controller = ((Array)Get(project, "Connections")).GetValue(index);
                // If the designer does not connect within 3 s, the "connected" line is missing and
                // the arrays differ in length.
                if (tcp.Server.Poll(3000000, SelectMode.SelectRead))
                {
                    Socket device = tcp.AcceptSocket();
                    WaitFor(() => (bool)Get(controller, "Connected"), 3000);
                    seen.Add("connected: " + Get(controller, "Connected"));
                    // Closing the accepted socket is the device hanging up; the controller then
                    // has 3 s to show itself disconnected.
                    device.Close();
                }
                WaitFor(() => !(bool)Get(controller, "Connected"), 3000);
                seen.Add("connected after the device closed: " + Get(controller, "Connected"));
                Call(app, "ConnectionsStop");
            }
            finally
            {
                tcp.Stop();
                form.GetField("App", All).SetValue(null, null);
                ((IDisposable)app).Dispose();
            }
            return seen.ToArray();
        }

        /// <summary>
        /// A Byte parameter holding the %Value% placeholder filled with a value above 255; what
        /// the parameter holds afterwards.
        /// </summary>
        public string PlaceholderAfterValueTooLarge(string programPath)
        {
            program = Assembly.LoadFrom(programPath);
            Type parameterType = program.GetType("scdesigner.SCParameter");
            // The six arguments go to SCParameter's constructor; the third, "%Value%", is the text
            // ProcessValue is asked to fill.
            object parameter = Activator.CreateInstance(parameterType, 2, "Level", "%Value%", Enum("ParameterType", "Byte"), 0, 255);
            Array parameters = Array.CreateInstance(parameterType, 1);
            parameters.SetValue(parameter, 0);
            try
            {
                // ProcessValue gets a code, the single parameter and 300. Only what the parameter
                // holds afterwards counts, so the exception is dropped.
                Call(Activator.CreateInstance(program.GetType("scdesigner.SCValueProcessor")), "ProcessValue", new byte[] { 1, 0, 0 }, parameters, 300);
            }
            catch (Exception)
            {
                // the value does not fit in a byte
            }
            // Concatenating with "" turns a null Value into an empty string instead of throwing.
            return "" + Get(parameter, "Value");
        }

        /// <summary>The project's on-load event to a UDP device, sent when connections start.</summary>
        public string RunOnLoad(string programPath)
        {
            program = Assembly.LoadFrom(programPath);
            form = program.GetType("scdesigner.SCDesigner");
            app = Activator.CreateInstance(form, new object[] { new string[0] });
            form.GetField("App", All).SetValue(null, app);
            IntPtr handle = ((System.Windows.Forms.Form)app).Handle;
            Socket udp = BoundUdp(0);
            try
            {
                Call(app, "ProjectNew", false);
                object project = Get(form, "Project");
                int index = (int)AddConnection(project, "UDP", "Raw", "127.0.0.1", ((IPEndPoint)udp.LocalEndPoint).Port, "udp", new object[0]);
                // The on-load event is set on the project itself rather than on a page object, and
                // is expected to send 07 01 during ConnectionsStart.
                Set(project, "events", Events(NewEvent("hello", new byte[] { 7, 1 }, index, new object[0], "OnLoad")));
                Call(app, "ConnectionsStart");
                byte[] sent = Receive(udp, 3000);
                Call(app, "ConnectionsStop");
                return "on load udp: " + (sent == null ? "none" : Hex(sent, 0, sent.Length));
            }
            finally
            {
                udp.Close();
                form.GetField("App", All).SetValue(null, null);
                ((IDisposable)app).Dispose();
            }
        }

        /// <summary>
        /// Shared start-up for the later helpers: load the program, create and register the form,
        /// create its window and start an empty project. Close is its counterpart.
        /// </summary>
        void Open(string programPath)
        {
            program = Assembly.LoadFrom(programPath);
            form = program.GetType("scdesigner.SCDesigner");
            app = Activator.CreateInstance(form, new object[] { new string[0] });
            form.GetField("App", All).SetValue(null, app);
            IntPtr handle = ((System.Windows.Forms.Form)app).Handle;
            Call(app, "ProjectNew", false);
        }

        /// <summary>
        /// Must follow Open, because form and app are set there.
        /// </summary>
        void Close()
        {
            form.GetField("App", All).SetValue(null, null);
            ((IDisposable)app).Dispose();
        }

        /// <summary>An event of the own device (connection 0) with the given code and parameter values.</summary>
        object OwnEvent(string name, byte[] value, string trigger, string type, params object[] values)
        {
            // Unlike NewEvent, this uses the SCParameter constructor taking the index, name, value
            // and a ParameterType. The single event comes back already packed in an array.
            Type parameterType = program.GetType("scdesigner.SCParameter");
            Array ps = Array.CreateInstance(parameterType, values.Length);
            for (int i = 0; i < values.Length; i++)
                ps.SetValue(Activator.CreateInstance(parameterType, i, "p" + i, values[i], Enum("ParameterType", values[i] is string ? "String" : "Decimal")), i);
            object e = Activator.CreateInstance(program.GetType("scdesigner.SCEvent"), name, "", value, 0, ps, Enum("EventType", type));
            Set(e, "Trigger", (int)Enum("EventTrigger", trigger));
            return Events(e);
        }

        /// <summary>
        /// A click on the first button sets the Value of the second; the second's OnChange event
        /// writes "changed" into the text of the third.
        /// </summary>
        public string SetValueFromButton(string programPath)
        {
            Open(programPath);
            try
            {
                object page = ((Array)Get(Get(form, "Project"), "Pages")).GetValue(0);
                // shown and target are added before the objects whose events name them, so their
                // Id values exist when those events are built. The click sets target's property 0
                // to 7; target's OnChange then writes into shown's property 2.
                System.Windows.Forms.Control shown = AddObject(page, "tb_button_button", 20, 220);
                System.Windows.Forms.Control target = AddObject(page, "tb_button_button", 20, 120);
                Set(target, "events", OwnEvent("SetObjectProperty", new byte[] { 0x97, 0, 0, 0, 0, 0, 0 }, "OnChange", "Send", Get(shown, "Id"), 2, "changed"));
                System.Windows.Forms.Control button = AddObject(page, "tb_button_button", 20, 20);
                Set(button, "events", OwnEvent("SetObjectProperty", new byte[] { 0x97, 0, 0, 0, 0, 0, 0 }, "OnClick", "Send", Get(target, "Id"), 0, 7));
                Call(app, "ConnectionsStart");
                Call(button, "OnMouseDown", new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 5, 5, 0));
                // Property 2 is read as the object's text, as in DateTimeText.
                Func<object> text = () => Get(((Array)Get(shown, "Properties")).GetValue(2), "Value");
                WaitFor(() => "changed".Equals(text()), 3000);
                Call(app, "ConnectionsStop");
                return "" + text();
            }
            finally
            {
                Close();
            }
        }

        /// <summary>The text a date-time event of a text field writes for the given template.</summary>
        public string DateTimeText(string programPath, string template)
        {
            Open(programPath);
            try
            {
                object page = ((Array)Get(Get(form, "Project"), "Pages")).GetValue(0);
                System.Windows.Forms.Control textfield = AddObject(page, "tb_button_textfield", 20, 20);
                object events = OwnEvent("GetDateTime", new byte[] { 0xc2, 0 }, "OnChange", "Get", template);
                Array triggers = Array.CreateInstance(program.GetType("scdesigner.EventTrigger"), 1);
                triggers.SetValue(Enum("EventTrigger", "OnChange"), 0);
                // The executor is built directly from the events, the text field and a one-element
                // OnChange trigger array. Start(false) is called without starting any connection,
                // and the result is read from property 2.
                object executor = Activator.CreateInstance(program.GetType("scdesigner.SCEventExecutor"), events, textfield, triggers);
                Call(executor, "Start", false);
                return "" + Get(((Array)Get(textfield, "Properties")).GetValue(2), "Value");
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// The text of the frame that the 3-bit translator of the given type builds for a written
        /// value text.
        /// </summary>
        public string ThreeBitRoundTrip(string programPath, string type, string text)
        {
            program = Assembly.LoadFrom(programPath);
            // The translator is created for the given type, set to service type 2, fed the text
            // and asked for its frame bytes. Those bytes are not kept; the string read afterwards
            // is what is compared.
            object point = Activator.CreateInstance(program.GetType("ABB.i_bus.eibN146.PointPDUXlator_3BitControlled"), type);
            Call(point, "setServiceType", 2);
            Call(point, "setASDUfromString", text);
            Call(point, "getAPDUByteArray");
            return (string)Call(point, "getASDUasString");
        }
        static Socket BoundUdp(int port)
        {
            // the designer's UDP connections listen on the device's port on all addresses, so the
            // device's side shares the port
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // ReuseAddress must be set before Bind for the socket to share a port that is already
            // bound.
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
            s.Bind(new IPEndPoint(IPAddress.Loopback, port));
            return s;
        }

        /// <summary>
        /// Waits up to the given milliseconds (Poll counts microseconds) and returns null on
        /// timeout. Otherwise it does one Receive into a 1024-byte buffer and trims the result to
        /// the bytes read.
        /// </summary>
        static byte[] Receive(Socket s, int milliseconds)
        {
            if (!s.Poll(milliseconds * 1000, SelectMode.SelectRead)) return null;
            byte[] buffer = new byte[1024];
            int n = s.Receive(buffer);
            byte[] result = new byte[n];
            Array.Copy(buffer, result, n);
            return result;
        }

        /// <summary>
        /// Turns a tunnelling frame into the readable line the test expects. Frames shorter than 21
        /// bytes are shown as raw hex, and a null frame as "none".
        /// </summary>
        static string DescribeTunnelling(byte[] f)
        {
            if (f == null || f.Length < 21) return f == null ? "none" : Hex(f, 0, f.Length);
            // Byte 6 is the length of the connection header, so the cEMI message starts right
            // after it; with a length of 4 it starts at index 10.
            int cemi = 6 + f[6];
            // The destination splits 5/3/8 bits: 0x0A03 gives 1/2/3.
            int group = (f[cemi + 6] << 8) | f[cemi + 7];
            // The source splits 4/4/8 bits: 0x1105 gives 1.1.5.
            int source = (f[cemi + 4] << 8) | f[cemi + 5];
            return Hex(f, 0, 6) + ", channel " + f[7] + ", L_Data.req " + f[cemi].ToString("X2") + ", ctrl " + Hex(f, cemi + 2, 2)
                + ", from " + (source >> 12) + "." + ((source >> 8) & 0xf) + "." + (source & 0xff)
                + " to " + (group >> 11) + "/" + ((group >> 8) & 7) + "/" + (group & 0xff)
                + ", " + Hex(f, cemi + 8, f.Length - cemi - 8);
        }

        /// <summary>
        /// Answers requests while the listener runs. /text.txt gets plain text in Encoding.Default;
        /// every other path gets the two-item RSS document. Both are labelled as RSS. Closing the
        /// listener makes GetContext throw, and the empty catch lets the thread end.
        /// </summary>
        static void ServeFeed(HttpListener http)
        {
            try
            {
                while (http.IsListening)
                {
                    HttpListenerContext context = http.GetContext();
                    byte[] body = context.Request.Url.AbsolutePath == "/text.txt" ? Encoding.Default.GetBytes("from the web") : Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Local</title>"
                        + "<item><title>First</title></item><item><title>Second</title></item></channel></rss>");
                    context.Response.ContentType = "application/rss+xml";
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
