/*
 * Runs a TCP listener that accepts socket connections in a loop. Each connection is wrapped in a
 * handler, queued to a client service pool, registered as a program entity and sent a server-info
 * message with this machine's IPv4 addresses, host name and port. The constructor fills the shared
 * static fields that message reads. StartListening blocks its thread until accepting fails or Stop
 * ends the loop, and its finally block may restart the server through Program.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using SCDesigner.App.AppCode;
using SCDesigner.App.TCForms;
using SharedLibrary.Network;
using SharedLibrary.Components;

namespace SCDesigner.Network
{
    public class NetworkServer
    {
        /// <summary>
        /// Static and read both when binding and in every server-info message, so a change made
        /// before StartListening affects both.
        /// </summary>
        public static int Port = 4050;
        public static string IP;
        public static string StatusText;
        public static string Hostname;

        private ClientService clientTask;
        private TcpListener listener;
        private bool connected;
        private IPAddress[] ips;
        private ClientHandler clientHandler;
        private ClientConnectionPool ConnectionPool;

        public NetworkServer()
        {
            Hostname = Dns.GetHostName();
            ips = Dns.GetHostEntry(Hostname).AddressList;
            IP = "";
            for (int i = 0; i < ips.Length; i++)
            {
                // don't include IPv6 addresses
                if (!(ips[i].ToString().Contains(":") || ips[i].IsIPv6LinkLocal || ips[i].IsIPv6Multicast || ips[i].IsIPv6SiteLocal))
                {
                    // Each kept address is followed by one space, so two addresses come out joined
                    // by a single space and the Trim below drops the trailing one.
                    IP += ips[i].ToString() + " ";
                }
            }
            IP = IP.Trim();
        }

        public bool Connected
        {
            get { return connected; }
        }

        public void StartListening()
        {
            try
            {
                // Set before the listener exists, so the restart test in finally also checks that
                // the listener was bound.
                connected = true;
                ConnectionPool = new ClientConnectionPool();
                clientTask = new ClientService(this.ConnectionPool);
                clientTask.Start();
                listener = new TcpListener(IPAddress.Any, Port);
                listener.Start();
                while (connected)
                {
                    StatusText = RM.GetString("READY");
                    Socket client = null;
                    // Blocks until a client connects. When Stop closes the listener from another
                    // thread this throws, which reaches the catch, and since connected is already
                    // false no restart follows.
                    client = listener.AcceptSocket();

                    if (client == null) break;

                    clientHandler = new ClientHandler(client, null);
                    ConnectionPool.Enqueue(clientHandler);

                    Program.IxvaraEntities.Add(new IxvaraEntity(clientHandler));
                    // Takes the last list entry as the entity just added, which holds only if
                    // nothing else appends between these two lines.
                    clientHandler.parent = Program.IxvaraEntities[Program.IxvaraEntities.Count-1];

                    List<string> serverInfo = new List<string>();
                    serverInfo.Add(NetworkServer.IP);
                    serverInfo.Add(NetworkServer.Hostname);
                    serverInfo.Add(NetworkServer.Port + "");
                    NetworkMessage message = new NetworkMessage(serverInfo, NetworkMessageFlag.SERVERINFO);
                    clientHandler.Send(message);

                    // Records the connection time and the client's remote endpoint in the device
                    // log.
                    DeviceConnectionManager.LogItems.Add(new ListViewItem(new string[] { DateTime.Now.ToLongTimeString(), "Connected: " + client.RemoteEndPoint.ToString() }, 21));
                }
            }
            catch (Exception exc)
            {
                StatusText = exc.ToString();
            }
            finally
            {
                // Runs on every exit path, including a failed start or an exception, so the
                // listener and client service are always shut down here. Only a server whose
                // listener had started is restarted, so a failed start does not retry forever.
                bool restart = connected && listener != null && listener.Server.IsBound;
                Stop();
                if (restart)
                {
                    try
                    {
                        // Restart server
                        Program.NetworkServerStart();
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show("Exception in NetworkServer_StartListening(): " + exc.ToString());
                    }
                }
            }
        }

        // Synchronized: the server thread calls Stop as its loop ends while the caller of
        // Program.NetworkServerStop is still inside it.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void Stop()
        {
            connected = false;
            if (listener != null)
            {
                listener.Stop();
                listener = null;
            }
            if (clientTask != null)
            {
                clientTask.Stop();
                clientTask = null;
            }

            // Dropped so that the next StartListening builds a fresh pool and service.
            this.ConnectionPool = null;
        }
    }
}
