/*
 * Joins an IPv4 UDP multicast group given by address and port, using one socket to send and one to
 * receive. Main sets up both sockets, sets Connected and then blocks in Receive's polling loop
 * until Connected is cleared. Send relies on the transmitter that Main connects. Close clears
 * Connected, which ends the loop, and closes both sockets.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace scdesigner
{
    public class SCVariableExchange
    {
        private Socket Transmitter, Receiver;
        private String IP;
        private int Port;

        public String ErrorMessage;
        public bool Connected;

        public SCVariableExchange(String IP, int Port)
        {
            this.IP = IP;
            this.Port = Port;

            ErrorMessage = "";
            Connected = false;
        }

        public void Main()
        {
            try
            {
                ErrorMessage = "";

                Transmitter = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                Receiver = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                // IPAddress.Parse throws on a malformed address, and the general catch then stores
                // the message in ErrorMessage.
                IPAddress ipAddress = IPAddress.Parse(IP);
                IPEndPoint ipTransmitEndPoint = new IPEndPoint(ipAddress, Port);
                IPEndPoint ipReceiveEndPoint = new IPEndPoint(IPAddress.Any, Port);

                Transmitter.Connect(ipTransmitEndPoint);
                Transmitter.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(ipAddress));
                // Outgoing datagrams may cross at most 5 routers.
                Transmitter.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 5);

                // ReuseAddress is set before Bind so other sockets on this machine can bind the
                // same port. Joining on IPAddress.Any lets the system pick the interface.
                Receiver.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                Receiver.Bind(ipReceiveEndPoint);
                Receiver.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(ipAddress, IPAddress.Any));

                Connected = true;

                Receive();
            }
            catch (ThreadAbortException)
            {
                Close();
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                Error();
            }
        }

        private void Error()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private void Receive()
        {
            try
            {
                while (Connected)
                {
                    // Each pass reads whatever is queued into a buffer of exactly the available
                    // size and drops it. It then sleeps 10 ms and checks again.
                    while (Receiver.Available > 0)
                    {
                        byte[] data = new byte[Receiver.Available];
                        Receiver.Receive(data);
                        data = null;
                    }

                    Thread.Sleep(10);
                }
            }
            catch (ThreadAbortException)
            {
                Close();
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                Error();
            }
        }

        public void Send( byte[] toSend )
        {
            try
            {
                // No destination is passed because Main connected Transmitter to the group
                // endpoint. Before Main runs, Transmitter is null and the resulting exception
                // reaches the general catch.
                Transmitter.Send(toSend, toSend.Length, SocketFlags.None);
            }
            catch (ThreadAbortException)
            {
                Close();
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                Error();
            }
        }

        public void Close()
        {
            // Each socket is closed in its own try, so a failure on one still lets the other
            // close. Both are then set to null, so a repeated Close does nothing.
            Connected = false;

            try
            {
                if (Transmitter != null)
                {
                    Transmitter.Close();
                    Transmitter = null;
                }
            }
            catch (Exception) { }

            try
            {
                if (Receiver != null)
                {
                    Receiver.Close();
                    Receiver = null;
                }
            }
            catch (Exception) { }
        }
    }
}
