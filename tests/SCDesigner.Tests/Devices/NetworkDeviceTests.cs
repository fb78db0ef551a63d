using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SharedLibrary.Devices;
using Xunit;

namespace SCDesigner.Tests.Devices
{
    /// <summary>
    /// Each device runs against a listener on loopback, and every wait is bounded by Limit.
    /// </summary>
    public class NetworkDeviceTests
    {
        /// <summary>
        /// Every poll asserts against this bound, so a device that never answers fails the test
        /// instead of hanging it.
        /// </summary>
        static readonly TimeSpan Limit = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Binding to port 0 lets the system choose a free port. The socket closes on return, so
        /// the port is only likely to still be free when it is used.
        /// </summary>
        static int FreePort(SocketType type, ProtocolType protocol)
        {
            using (Socket s = new Socket(AddressFamily.InterNetwork, type, protocol))
            {
                s.Bind(new IPEndPoint(IPAddress.Any, 0));
                return ((IPEndPoint)s.LocalEndPoint).Port;
            }
        }

        /// <summary>
        /// Starts the device, accepts its connection and returns the bytes of its first send.
        /// </summary>
        static byte[] SendOverTcp(IxvaraNetworkDevice device, TcpListener listener, byte[] command, out TcpClient peer)
        {
            device.Start();
            Stopwatch watch = Stopwatch.StartNew();
            // Polling Pending instead of calling a blocking Accept keeps this wait bounded.
            while (!listener.Pending())
            {
                Assert.True(watch.Elapsed < Limit, "the device did not connect");
                Thread.Sleep(20);
            }
            peer = listener.AcceptTcpClient();
            NetworkStream stream = peer.GetStream();
            // The device has the connection once its connect call returns; until then Send drops
            // the bytes, so they are sent again until they arrive.
            while (!stream.DataAvailable)
            {
                Assert.True(watch.Elapsed < Limit, "nothing arrived");
                device.Send(command);
                Thread.Sleep(50);
            }
            // The pause lets the rest of a send arrive before the single Read.
            Thread.Sleep(50);
            byte[] buffer = new byte[1024];
            int n = stream.Read(buffer, 0, buffer.Length);
            return buffer.Take(n).ToArray();
        }

        [Fact]
        public void TcpDeviceSendsItsCommandAndRaisesTheReply()
        {
            // Port 0 gives a free port; it is read back from LocalEndpoint for the device.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            DeviceITachRelay device = new DeviceITachRelay("iTach Module", null, 21);
            device.IPAddress = "127.0.0.1";
            device.SendPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            byte[] received = null;
            ManualResetEvent replied = new ManualResetEvent(false);
            device.BytesReceivedEvent += delegate(byte[] bytes) { received = bytes; replied.Set(); };
            TcpClient peer = null;
            try
            {
                byte[] command = device.CreateCommand("SetChannelValue").Values.ToArray();
                Assert.Equal(new byte[] { 1, 0, 0 }, SendOverTcp(device, listener, command, out peer));

                byte[] reply = Encoding.ASCII.GetBytes("relay 1 on");
                peer.GetStream().Write(reply, 0, reply.Length);
                // The reply event may fire on another thread, so the test waits on the event
                // rather than checking at once.
                Assert.True(replied.WaitOne(Limit), "the reply was not raised");
                Assert.Equal(reply, received);
                Assert.Equal("relay 1 on", device.LastReceivedString);
            }
            finally
            {
                // The device is stopped before its peer and the listener are closed.
                device.Stop();
                if (peer != null) peer.Close();
                listener.Stop();
            }
        }

        [Fact]
        public void UdpDeviceSendsItsCommandAndRaisesTheReplyToItsPort()
        {
            int port = FreePort(SocketType.Dgram, ProtocolType.Udp);
            Socket listener = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // ReuseAddress lets the device bind this same port to receive while this socket still
            // holds it.
            listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
            listener.Bind(new IPEndPoint(IPAddress.Loopback, port));
            DevicePCControl device = new DevicePCControl("SC PC-Control", null, 10);
            device.IPAddress = "127.0.0.1";
            device.SendPort = port;
            byte[] received = null;
            ManualResetEvent replied = new ManualResetEvent(false);
            device.BytesReceivedEvent += delegate(byte[] bytes) { received = bytes; replied.Set(); };
            try
            {
                // PC-Control uses UDP without anything being set here.
                Assert.Equal(DeviceSocketType.UDP, device.Protocol);
                var trigger = device.CreateCommand("PcTriggerExecute");
                byte[] command = trigger.Values.ToArray();
                device.Start();
                Stopwatch watch = Stopwatch.StartNew();
                // UDP has no connection to wait for, so the command is resent until a datagram is
                // waiting.
                while (listener.Available == 0)
                {
                    Assert.True(watch.Elapsed < Limit, "nothing arrived");
                    device.Send(command);
                    Thread.Sleep(50);
                }
                byte[] buffer = new byte[1024];
                int n = listener.Receive(buffer);
                Assert.Equal(new byte[] { 46, 0, 0, 0, 0 }, buffer.Take(n).ToArray());
                // This socket is closed so the reply reaches only the device's socket on the
                // shared port.
                listener.Close();

                // The device listens on the port it sends to, so the reply goes there.
                byte[] reply = { 46, 1, 7 };
                using (Socket answer = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    // The reply is resent every 100 ms until the event fires, in case the device's
                    // receiving socket is not bound yet.
                    while (!replied.WaitOne(100))
                    {
                        Assert.True(watch.Elapsed < Limit, "the reply was not raised");
                        answer.SendTo(reply, new IPEndPoint(IPAddress.Loopback, port));
                    }
                }
                Assert.Equal(reply, received);
            }
            finally
            {
                device.Stop();
                // A second Close after the one above is harmless for a Socket.
                listener.Close();
            }
        }

        [Fact]
        public void ITachIRSendsOnItsOutputAndRaisesTheCompletedLine()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            DeviceITachIR device = new DeviceITachIR("iTach IR", null, 22);
            device.IPAddress = "127.0.0.1";
            device.SendPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            device.IROutput = 3;
            string received = null;
            ManualResetEvent replied = new ManualResetEvent(false);
            device.BytesReceivedEvent += delegate(byte[] bytes) { received = Encoding.ASCII.GetString(bytes); replied.Set(); };
            TcpClient peer = null;
            try
            {
                // The command is written for the address 2:1; the device is expected to replace
                // it.
                byte[] command = Encoding.ASCII.GetBytes("sendir,2:1,1,38000,1,1,342,171\r");
                byte[] sent = SendOverTcp(device, listener, command, out peer);
                // The address becomes 1:3, where 3 is IROutput; the rest of the line is sent
                // unchanged.
                Assert.Equal("sendir,1:3,1,38000,1,1,342,171\r", Encoding.ASCII.GetString(sent));

                byte[] reply = Encoding.ASCII.GetBytes("completeir,1:3,1\r\n");
                peer.GetStream().Write(reply, 0, reply.Length);
                Assert.True(replied.WaitOne(Limit), "the reply was not raised");
                // The raised line comes without its trailing CR LF.
                Assert.Equal("completeir,1:3,1", received);
            }
            finally
            {
                device.Stop();
                if (peer != null) peer.Close();
                listener.Stop();
            }
        }
    }
}
