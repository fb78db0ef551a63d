using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SharedLibrary.Network;
using Xunit;

namespace SCDesigner.Tests.Designer001
{
    /// <summary>
    /// The panel server of the designer: started as the program starts it, it listens on the
    /// port of the settings, lists a panel that connects and greets it with its server info.
    /// The panel is played by a TCP client on this machine.
    /// </summary>
    [Collection("Main window")]
    public class NetworkServerTests
    {
        private readonly MainWindowFixture window;

        public NetworkServerTests(MainWindowFixture window)
        {
            this.window = window;
        }

        private static int FreePort()
        {
            // Port 0 makes the system pick a free port. The listener is stopped at once so the
            // server can bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void PanelConnectingToTheSetPortIsListedAndGetsServerInfo()
        {
            int port = FreePort();
            // The settings hold the port as a string.
            Program.Settings.NetworkServerPort = port.ToString();
            // Cleared so that Assert.Single counts only this panel.
            Program.IxvaraEntities.Clear();
            Program.NetworkServerStart();
            try
            {
                using (TcpClient panel = new TcpClient())
                {
                    // Connection attempts repeat for up to 10 seconds in case the server is not
                    // listening yet; after that the SocketException is thrown again.
                    DateTime end = DateTime.Now.AddSeconds(10);
                    while (!panel.Connected)
                    {
                        try { panel.Connect(IPAddress.Loopback, port); }
                        catch (SocketException) { if (DateTime.Now > end) throw; Thread.Sleep(100); }
                    }
                    // A read that gets no data within 10 seconds throws instead of hanging the
                    // test.
                    panel.ReceiveTimeout = 10000;
                    byte[] buffer = new byte[4096];
                    StringBuilder text = new StringBuilder();
                    // A message may arrive over several reads, so reading goes on until its end
                    // marker. A read of 0 bytes means the server closed the connection.
                    while (!text.ToString().Contains("MSG]"))
                    {
                        int n = panel.GetStream().Read(buffer, 0, buffer.Length);
                        Assert.True(n > 0, "connection closed");
                        text.Append(Encoding.UTF8.GetString(buffer, 0, n));
                    }
                    // Only the first message is parsed; + 4 keeps the four characters of the
                    // marker.
                    NetworkMessage info = new NetworkMessage(text.ToString().Substring(0, text.ToString().IndexOf("MSG]") + 4));
                    Assert.Equal(NetworkMessageFlag.SERVERINFO, info.Type);
                    Assert.Equal(port.ToString(), info.Body[2]);
                    Assert.Single(Program.IxvaraEntities);
                }
            }
            finally
            {
                // Stopped in finally so the listener is released for the other tests.
                Program.NetworkServerStop();
            }
        }
    }
}
