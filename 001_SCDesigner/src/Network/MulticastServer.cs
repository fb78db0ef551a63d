/*
 * Server side of the multicast link. While connected, it sends an alive message every 10 seconds
 * with the server name, Program.ServerIP and the server-alive flag, optionally followed by the
 * current time. Each received message is parsed and passed to Program.HandleMulticastMessage.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using SharedLibrary.Network;

namespace SCDesigner.Network
{
    public class MulticastServer : Multicast
    {
        public MulticastServer(String ip, int port, bool sendTime)
            : base(ip, port, sendTime)
        {
            // The link uses the interface of the address devices are invited to (LastConnectToIP)
            // when it is the loopback or one of this host's addresses.
            IPAddress local;
            if (IPAddress.TryParse(Program.Settings.LastConnectToIP ?? "", out local) && local.AddressFamily == AddressFamily.InterNetwork
                && (IPAddress.IsLoopback(local) || Array.IndexOf(Program.ServerIP.Split(','), local.ToString()) > -1))
                LocalAddress = local;
        }

        protected override void RegenerateAliveMessage()
        {
            // The bytes are built here and kept in aliveMessageBytes. The name and addresses are
            // read at the moment of this call.
            NetworkMessage msg = new NetworkMessage(new List<String>() { Program.Settings.ServerName, Program.ServerIP, ((int)MulticastMessageFlag.FLAG_ALIVE_SERVER).ToString() }, NetworkMessageFlag.FLAG_MULTICAST_ALIVE);
            aliveMessageBytes = msg.GetBytes();
            msg = null;
        }

        protected override void AliveSendMethod()
        {
            while (Connected)
            {
                SendAliveMessage();
                if (sendTime)
                    SendTimeInformation();
                Thread.Sleep(10000);
            }
        }

        protected override void HandleMessage(String msgString)
        {
            Program.HandleMulticastMessage(new NetworkMessage(msgString));
        }

        public override void Close()
        {
            base.Close();
            // Waits two seconds after the base close, then reads the main window's Handle,
            // ignoring any exception that read throws.
            Thread.Sleep(2000);
            try
            {
                Object tmp = Program.MainApplication.Handle;
            }
            catch (Exception)
            {
            }
        }

        private void SendTimeInformation()
        {
            // DateTime.Now ticks are local time in 100-nanosecond units since year 1, sent as a
            // decimal string.
            NetworkMessage msg = new NetworkMessage(new List<String>() { DateTime.Now.Ticks + "" }, NetworkMessageFlag.FLAG_MULTICAST_TIME);
            Send(msg.GetBytes());
            msg = null;
        }
    }
}
