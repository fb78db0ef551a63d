using System;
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

        /// <summary>The first datagram of that type whose first field is the name, or null after 10 s.</summary>
        private static NetworkMessage Receive(Socket socket, NetworkMessageFlag type, string first)
        {
            byte[] buffer = new byte[2048];
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end)
            {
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

        /// <summary>
        /// The designer announces itself, lists the panel whose alive message it hears in the
        /// connection manager, invites it from there and when the panel asks for it, and signs off.
        /// </summary>
        [Fact]
        public void AlivePanelIsListedAndInvited()
        {
            int port;
            using (Socket free = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                free.Bind(new IPEndPoint(IPAddress.Any, 0));
                port = ((IPEndPoint)free.LocalEndPoint).Port;
            }
            string serverName = Program.Settings.ServerName, lastConnectToIP = Program.Settings.LastConnectToIP;
            Program.Settings.ServerName = "Designer Test";
            Program.Settings.LastConnectToIP = "127.0.0.1";
            Program.Settings.NetworkServerPort = "4150";
            Program.MulticastDevices.Clear();
            IPAddress group = IPAddress.Parse(Group);
            IPEndPoint to = new IPEndPoint(group, port);
            using (Socket panel = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                panel.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                panel.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.Loopback.GetAddressBytes());
                panel.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 0);
                panel.Bind(new IPEndPoint(IPAddress.Any, port));
                panel.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(group, IPAddress.Loopback));

                Program.MulticastConnect(Group, port, false);
                try
                {
                    Assert.NotNull(Receive(panel, NetworkMessageFlag.FLAG_MULTICAST_ALIVE, "Designer Test"));

                    panel.SendTo(new NetworkMessage(new System.Collections.Generic.List<string> { "Panel M", "127.0.0.1", ((int)MulticastDeviceType.OSIxvara).ToString() }, NetworkMessageFlag.Alive).GetBytes(), to);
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
                    panel.SendTo(new NetworkMessage(new System.Collections.Generic.List<string> { "Designer Test", "Panel M" }, NetworkMessageFlag.DeviceConnectInit).GetBytes(), to);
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
    }
}
