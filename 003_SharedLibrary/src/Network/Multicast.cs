using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SharedLibrary.Network
{
    /// <summary>
    /// UDP multicast link for finding devices: joins the group, sends the alive message and
    /// hands every received message to HandleMessage. Main runs the link on the caller's thread
    /// until Close.
    /// </summary>
    public abstract class Multicast
    {
        private Socket transmitter;
        private Socket receiver;
        private Thread aliveSendThread;

        public string IP;
        public int Port;
        public string ErrorMessage;
        public bool Connected;

        protected byte[] aliveMessageBytes;
        protected bool sendTime;
        /// <summary>The interface the link sends and joins on; Any leaves it to the system.</summary>
        protected IPAddress LocalAddress = IPAddress.Any;

        protected Multicast(string ip, int port, bool sendTime)
        {
            this.IP = ip;
            this.Port = port;
            this.sendTime = sendTime;
            ErrorMessage = "";
            Connected = false;

            RegenerateAliveMessage();
        }

        /// <summary>
        /// Builds aliveMessageBytes; call again when the name or address in it changes.
        /// </summary>
        protected abstract void RegenerateAliveMessage();

        /// <summary>
        /// Runs on its own thread while Connected.
        /// </summary>
        protected abstract void AliveSendMethod();

        protected abstract void HandleMessage(String msgString);

        /// <summary>
        /// Opens the sockets, starts the alive thread and receives until the link is closed.
        /// A failure to open leaves Connected false and the reason in ErrorMessage.
        /// </summary>
        public void Main()
        {
            try
            {
                IPAddress group = IPAddress.Parse(IP);

                transmitter = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                if (!LocalAddress.Equals(IPAddress.Any))
                    transmitter.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, LocalAddress.GetAddressBytes());
                transmitter.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 2);
                transmitter.Connect(new IPEndPoint(group, Port));

                receiver = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                receiver.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                receiver.Bind(new IPEndPoint(IPAddress.Any, Port));
                receiver.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(group, LocalAddress));

                Connected = true;
                aliveSendThread = new Thread(AliveSendMethod);
                aliveSendThread.IsBackground = true;
                aliveSendThread.Start();
            }
            catch (Exception e)
            {
                ErrorMessage = e.Message;
                Close();
                return;
            }
            Receive();
        }

        /// <summary>
        /// Polls the socket every 10 ms so that the loop sees Connected turn false. Only text
        /// starting with "[MSG(" is handed on; a receive error closes the link.
        /// </summary>
        private void Receive()
        {
            while (Connected)
            {
                try
                {
                    while (receiver != null && receiver.Available > 0)
                    {
                        byte[] bytes = new byte[receiver.Available];
                        int i = receiver.Receive(bytes);
                        string message = Encoding.UTF8.GetString(bytes, 0, i);
                        if (message.StartsWith("[MSG("))
                        {
                            HandleMessage(message);
                        }
                    }
                    Thread.Sleep(10);
                }
                catch (Exception e)
                {
                    ErrorMessage = e.Message;
                    Close();
                }
            }
        }

        /// <summary>
        /// A failed send closes the link.
        /// </summary>
        public void Send(byte[] toSend)
        {
            try
            {
                transmitter.Send(toSend, toSend.Length, SocketFlags.None);
            }
            catch (Exception)
            {
                Close();
            }
        }

        public void SendAliveMessage()
        {
            Send(aliveMessageBytes);
        }

        public virtual void Close()
        {
            // Cleared first so both loops stop at their next check.
            Connected = false;
            try
            {
                if (transmitter != null)
                {
                    transmitter.Close();
                    transmitter = null;
                }
            }
            catch (Exception)
            { }
            try
            {
                if (receiver != null)
                {
                    receiver.Close();
                    receiver = null;
                }
            }
            catch (Exception)
            { }
            aliveSendThread = null;
        }
    }
}
