using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SCDesigner.App.TCForms;
using SCDesigner.Tests.Designer001;
using SharedLibrary.Network;
using Xunit;

namespace SCDesigner.Tests.Network001
{
    /// <summary>
    /// The designer's multicast link, started as the program starts it from its settings, with a
    /// panel played by a UDP socket that joins the group on the loopback, so nothing leaves this
    /// machine.
    /// </summary>
    [Collection("Main window")]
    public class MulticastTests
    {
        private readonly MainWindowFixture window;

        public MulticastTests(MainWindowFixture window)
        {
            this.window = window;
        }

        private const string Group = "239.255.77.78";

        /// <summary>
        /// The first datagram of that type whose first field is the name, or null after 10 s; on the
        /// window thread the window messages are pumped meanwhile.
        /// </summary>
        private static NetworkMessage Receive(Socket socket, NetworkMessageFlag type, string first, bool pump = true)
        {
            byte[] buffer = new byte[2048];
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end)
            {
                if (pump)
                    Application.DoEvents();
                while (socket.Available > 0)
                {
                    NetworkMessage msg = new NetworkMessage(Encoding.UTF8.GetString(buffer, 0, socket.Receive(buffer)));
                    if (msg.Type == type && msg.Body.Count > 0 && msg.Body[0] == first)
                        return msg;
                }
                Thread.Sleep(20);
            }
            return null;
        }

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
            panel.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            panel.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.Loopback.GetAddressBytes());
            panel.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 0);
            panel.Bind(new IPEndPoint(IPAddress.Any, port));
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
            string serverName = Program.Settings.ServerName, lastConnectToIP = Program.Settings.LastConnectToIP;
            Program.Settings.ServerName = "Designer Test";
            Program.Settings.LastConnectToIP = "127.0.0.1";
            Program.Settings.NetworkServerPort = "4150";
            Program.MulticastDevices.Clear();
            IPEndPoint to = new IPEndPoint(IPAddress.Parse(Group), port);
            using (Socket panel = JoinGroup(port))
            {
                Program.MulticastConnect(Group, port, false);
                try
                {
                    Assert.NotNull(Receive(panel, NetworkMessageFlag.FLAG_MULTICAST_ALIVE, "Designer Test"));

                    panel.SendTo(new NetworkMessage(new List<string> { "Panel M", "127.0.0.1", ((int)MulticastDeviceType.OSIxvara).ToString() }, NetworkMessageFlag.Alive).GetBytes(), to);
                    WaitFor(() => Program.MulticastDevices.Exists(d => d.Text == "Panel M"));
                    using (DeviceConnectionManager manager = new DeviceConnectionManager())
                    {
                        manager.RefreshLists();
                        ListView list = (ListView)typeof(DeviceConnectionManager).GetField("listViewMulticast", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
                        ListViewItem item = list.FindItemWithText("Panel M");
                        Assert.Equal("127.0.0.1", item.SubItems[1].Text);
                        Assert.Equal("OSIxvara", item.SubItems[2].Text);

                        // The user invites the selected device.
                        IntPtr handle = list.Handle;
                        item.Selected = true;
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
                    Program.MulticastDisconnect();
                    Program.Settings.ServerName = serverName;
                    Program.Settings.LastConnectToIP = lastConnectToIP;
                }
                Assert.NotNull(Receive(panel, NetworkMessageFlag.HostDisconnect, "Designer Test"));
                Assert.Empty(Program.MulticastDevices);
            }
        }

        /// <summary>The next message of the TCP stream, read through the buffer of what came before.</summary>
        private static NetworkMessage Read(NetworkStream stream, List<byte> buffer)
        {
            while (true)
            {
                string text = Encoding.UTF8.GetString(buffer.ToArray());
                int end = text.IndexOf("MSG]");
                if (end >= 0)
                {
                    string line = text.Substring(0, end + 4);
                    buffer.RemoveRange(0, Encoding.UTF8.GetByteCount(line));
                    return new NetworkMessage(line.Substring(line.IndexOf("[MSG(")));
                }
                byte[] chunk = new byte[65536];
                int n = stream.Read(chunk, 0, chunk.Length);
                if (n <= 0) throw new IOException("connection closed");
                buffer.AddRange(new ArraySegment<byte>(chunk, 0, n));
            }
        }

        private static void Send(NetworkStream stream, NetworkMessageFlag type, params string[] body)
        {
            byte[] bytes = new NetworkMessage(new List<string>(body), type).GetBytes();
            stream.Write(bytes, 0, bytes.Length);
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
            Program.IxvaraEntities.Clear();
            Directory.CreateDirectory(Program.PathUpdates);
            string ini = Program.PathUpdates + "\\iseopc2.ini";
            string file = "IxvaraPC2_" + Guid.NewGuid().ToString("N") + ".msi";
            string update = Program.PathUpdates + "\\" + file;
            byte[] content = Encoding.UTF8.GetBytes("converter update 3.3");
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
                    invitation = Receive(converter, NetworkMessageFlag.NetworkServerInit, "Converter 1", false);
                    using (TcpClient client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, int.Parse(invitation.Body[1]));
                        client.ReceiveTimeout = 15000;
                        NetworkStream stream = client.GetStream();
                        List<byte> buffer = new List<byte>();
                        Read(stream, buffer);
                        Send(stream, NetworkMessageFlag.Register, "127.0.0.1", "Converter 1", "4051", "Idle", "1.0", "", "", "CONV-1", "", "3.0", "");
                        do announce = Read(stream, buffer);
                        while (announce.Type != NetworkMessageFlag.CARD_COMMAND_UPDATE);
                        Send(stream, NetworkMessageFlag.RequestFile, announce.Body[0]);
                        while (buffer.Count < content.Length)
                        {
                            byte[] chunk = new byte[65536];
                            int n = stream.Read(chunk, 0, chunk.Length);
                            if (n <= 0) break;
                            buffer.AddRange(new ArraySegment<byte>(chunk, 0, n));
                        }
                        received = buffer.ToArray();
                    }
                }
                catch (Exception e) { failed = e; }
            });
            device.IsBackground = true;

            // The message box that reports the updated devices is noted and closed.
            string report = null;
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
                WaitFor(() => Program.NetworkServer.Connected);
                Assert.NotNull(Receive(converter, NetworkMessageFlag.FLAG_MULTICAST_ALIVE, "Designer Test"));
                converter.SendTo(new NetworkMessage(new List<string> { "Converter 1", "127.0.0.1", ((int)MulticastDeviceType.cIxvaraConverterPlusRC).ToString() }, NetworkMessageFlag.Alive).GetBytes(), to);
                WaitFor(() => Program.MulticastDevices.Exists(d => d.Text == "Converter 1"));
                device.Start();
                using (MultipleRemoteUpdate dialog = new MultipleRemoteUpdate())
                {
                    // Shown and closed as the user does, so its refresh timer stops with it.
                    dialog.Show();
                    ListView list = (ListView)typeof(MultipleRemoteUpdate).GetField("listViewMulticastDevices", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    Assert.True(list.Enabled);
                    ListViewItem item = list.FindItemWithText("Converter 1");
                    IntPtr handle = list.Handle;
                    item.Selected = true;
                    boxes.Start();
                    typeof(MultipleRemoteUpdate).GetMethod("btnUpdate_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    dialog.Close();
                }
                Assert.True(device.Join(15000), "the converter did not get the update");
                Assert.True(failed == null, "" + failed);
                Assert.Equal(serverPort.ToString(), invitation.Body[1]);
                Assert.Contains("Converter 1 (", report);
                Assert.Equal(NetworkMessageFlag.CARD_COMMAND_UPDATE, announce.Type);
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
                File.Delete(update + ".temp1");
            }
        }
    }
}
