/*
 * Joins a UDP multicast group at a given address and port, with one socket for sending and one for
 * receiving. Main opens both sockets, starts a background thread that sends a prebuilt status
 * message every ten seconds (and the local time if asked), then polls for incoming messages every
 * 10 ms. Incoming messages that start with "[MSG(" are parsed and posted to the touch control
 * window when it is visible, otherwise to the main window. The Connected flag ends both loops, and
 * Close, reached from any send or receive failure, clears it, closes the sockets and aborts the
 * alive thread.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace scdesigner
{
    public class SCMulticast
    {

        private Socket Transmitter;
        private Socket Receiver;

        private string IP;
        private int Port;
        public string ErrorMessage;
        public bool Connected;

        private Thread AliveSendThread;

        private byte[] AliveMessageBytes;
        /// <summary>
        /// When true, each alive cycle also sends a Time message.
        /// </summary>
        private bool SendTime;

        /// <summary>
        /// Constructor, initializes variables
        /// </summary>
        public SCMulticast(string IP, int Port, bool SendTime)
        {
            this.SendTime = SendTime;
            this.IP = IP;
            this.Port = Port;
            ErrorMessage = "";
            Connected = false;

            RegenerateAliveMessage();
        }
        /// <summary>
        /// Builds the status message from the server name and IP as they are when called, and
        /// caches its bytes; later changes reach the alive message only after this method is called
        /// again.
        /// </summary>
        public void RegenerateAliveMessage()
        {
            SCNetworkMessage SCNM = new SCNetworkMessage(new string[] { SCTouchControlManager.ServerName, SCTouchControlManager.ServerIP, "0" }, NetworkMessageFlag.Status);
            AliveMessageBytes = SCNM.GetBytes();
            SCNM = null;
        }
        /// <summary>
        /// Opens the link and then stays in the receive loop until it is closed, so it runs on its
        /// own thread. The alive messages go out on a second thread.
        /// </summary>
        public void Main()
        {
            try
            {
                IPAddress group = IPAddress.Parse(IP);
                IPAddress local = LocalAddress();

                Transmitter = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                Receiver = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                // Both sockets use the interface of the address the alive message announces.
                Transmitter.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, local.GetAddressBytes());
                // Each multicast packet may cross at most five router hops.
                Transmitter.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 5);
                // Connecting a UDP socket only sets its default destination, so Send needs no
                // endpoint.
                Transmitter.Connect(new IPEndPoint(group, Port));

                // ReuseAddress before Bind lets several programs on one machine listen on the port.
                Receiver.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                Receiver.Bind(new IPEndPoint(IPAddress.Any, Port));
                // Joins the group on the chosen local interface; Bind must come first.
                Receiver.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(group, local));

                Connected = true;

                AliveSendThread = new Thread(new ThreadStart(AliveSendMethod));
                // A background thread does not keep the process alive after the other threads end.
                AliveSendThread.IsBackground = true;
                AliveSendThread.Start();

                // Blocks here until Connected becomes false.
                Receive();

                // A link that broke rather than being closed by the user is opened again.
                SCDesigner.App.BeginInvoke(new EventHandler(SCDesigner.App.VerifyMulticastClosing));
            }
            catch (ThreadAbortException)
            {
                // Close runs when the thread running Main is aborted; the runtime raises the abort
                // again once this handler ends.
                Close();
            }
            catch (Exception ex)
            {
                // Setup failures such as an unparsable group address or a failed bind land here
                // with the message kept and Connected false.
                ErrorMessage = ex.Message;
                Connected = false;
            }
        }

        /// <summary>
        /// The address devices are invited to connect to (LastConnectToIP) when it is one of this
        /// host's addresses or the loopback, otherwise the host's first IPv4 address.
        /// </summary>
        private static IPAddress LocalAddress()
        {
            // ServerIP holds this host's addresses separated by commas.
            string[] ips = SCTouchControlManager.ServerIP.Split(',');
            IPAddress address;
            // The ?? "" turns a missing setting into a string TryParse rejects, so the loop below
            // takes over.
            if (IPAddress.TryParse(SCDesigner.Settings.LastConnectToIP ?? "", out address) && address.AddressFamily == AddressFamily.InterNetwork
                && (IPAddress.IsLoopback(address) || Array.IndexOf(ips, address.ToString()) > -1))
            {
                return address;
            }
            for (int i = 0; i < ips.Length; i++)
            {
                if (IPAddress.TryParse(ips[i], out address) && address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return address;
                }
            }
            // With no IPv4 entry in ServerIP, Any lets the system choose the interface.
            return IPAddress.Any;
        }
        /// <summary>
        /// Sends a NetworkScan message with no arguments to the group.
        /// </summary>
        public void ScanNetwork()
        {
            SCNetworkMessage SCNM = new SCNetworkMessage(new string[] { }, NetworkMessageFlag.NetworkScan);
            Send(SCNM.GetBytes());
            SCNM = null;
        }
        /// <summary>
        /// Receives network messages and passes them on to the visible window
        /// </summary>
        private void Receive()
        {
            while (Connected)
            {
                try
                {
                    {
                        // Drains every queued datagram before sleeping. The buffer is sized to all
                        // bytes waiting, which is at least the next datagram, and Receive returns
                        // one datagram, whose length i bounds the decoded text.
                        while (Receiver.Available > 0)
                        {
                            byte[] Bytes = new byte[Receiver.Available];
                            int i = Receiver.Receive(Bytes);
                            string Message = Encoding.ASCII.GetString(Bytes, 0, i);
                            // Text without the "[MSG(" prefix is dropped.
                            if (Message.StartsWith("[MSG("))
                            {
                                SCNetworkMessage SCNM = new SCNetworkMessage(Message);
                                // BeginInvoke hands the message to the window's own thread; when
                                // the touch window is hidden and App is null, the message is
                                // dropped.
                                if (SCDesigner.TouchControlManager.Visible)
                                {
                                    SCDesigner.TouchControlManager.BeginInvoke(SCDesigner.TouchControlManager.MulticastMessageDelegate, new object[] { SCNM});
                                }
                                else if (SCDesigner.App != null)
                                {
                                SCDesigner.App.BeginInvoke(SCDesigner.App.MulticastMessageDelegate, new object[]{SCNM});
                                }
                         }
                            Message = null;
                            Bytes = null;
                        }
                    }
                    // A 10 ms poll keeps the loop from spinning while nothing is queued.
                    Thread.Sleep(10);
                }
                catch (Exception E)
                {
                    ErrorMessage = E.Message;
                    // Close sets Connected false, so the loop ends and Main continues after
                    // Receive.
                    Close();
                }
            }
        }
        /// <summary>
        /// Sends a message 
        /// </summary>
        /// <param name="toSend">Message</param>
        public void Send(byte[] toSend)
        {
            try
            {
                // Any send failure closes the whole link, receiver included.
                Transmitter.Send(toSend, toSend.Length, SocketFlags.None);
            
            }
            catch (Exception)
            {
                Close();
            }
        }



        /// <summary>
        /// Closes the socket
        /// </summary>
        public void Close()
        {
            // Cleared first so the receive and alive loops stop at their next check.
            Connected = false;

            try
            {
                if (Transmitter != null)
                {
                    Transmitter.Close();
                    Transmitter = null;
                }
            }
            catch (Exception)
            { }
            try
            {
                if (Receiver != null)
                {
                    Receiver.Close();
                    Receiver = null;
                }
            }
            catch (Exception)
            { }
            try
            {
                AliveSendThread.Abort();
                AliveSendThread = null;
            }
            catch (Exception)
            { }

            // Every Close blocks its caller for two seconds, including calls made from Send.
            Thread.Sleep(2000);
        }

        private void AliveSendMethod()
        {
            while (Connected)
            {
                SendAliveMessage();
                if (SendTime)
                {
                SendTimeInformation();
                }
                // Connected is checked once per ten-second cycle.
                Thread.Sleep(10000);
            }
        }

        private void SendTimeInformation()
        {
            // The time goes out as DateTime.Now.Ticks in text, counting 100 ns steps of local
            // time.
            SCNetworkMessage SCNM = new SCNetworkMessage(new string[] { DateTime.Now.Ticks + "" }, NetworkMessageFlag.Time);
            Send(SCNM.GetBytes());
            SCNM = null;
        }

        public void SendAliveMessage()
        {
            Send(AliveMessageBytes);
        }
    }
}
