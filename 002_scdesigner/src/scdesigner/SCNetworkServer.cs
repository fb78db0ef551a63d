/*
 * Accepts TCP connections on Port on every interface. Each accepted socket gets a ClientHandler,
 * which is queued in a fresh ClientConnectionPool given to ClientService. The handler is also
 * wrapped in a new SCTouchControl appended to SCDesigner.TouchControls and greeted with a Status
 * message carrying this host's addresses, name and port. StartListening blocks in its accept loop
 * until Stop clears Connected or an error ends it; its finally block then calls Stop.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace scdesigner
{
	/// <summary>
	/// SCNetworkServer Kapselt einen TCP/IP Listener um Verbindungen auf dem Port
	/// 4050 vom iPhone/iTouch zu akzeptieren
	/// </summary>
	public class SCNetworkServer
	{
		/// <summary>
		/// Static state shared across the application; IP lists all host addresses separated by
		/// spaces.
		/// </summary>
		public static int Status=0;
		public static int Port=4050;
		public static string IP;
		public static string StatusText;
		public static string Hostname;
		private ClientService ClientTask;
		private TcpListener listener;
		private bool Connected;
		private IPAddress[] ips;
		private ClientHandler clientHandler;
		private ClientConnectionPool ConnectionPool;

		public SCNetworkServer()
		{
			Hostname = Dns.GetHostName();
			ips = Dns.GetHostEntry(Hostname).AddressList;
			IP = "";
			// Each address is followed by a space, so the string ends with one.
			for(int c=0; c<ips.Length; c++)
			{
				IP = IP + ips[c].ToString() + " ";
			}
		}
		

		public void StartListening()
		{
			Connected = true;
			ConnectionPool = new ClientConnectionPool();
			
			ClientTask = new ClientService(ConnectionPool);
			ClientTask.Start();
			listener = new TcpListener(IPAddress.Any, scdesigner.SCNetworkServer.Port);
			try
			{
				listener.Start();
				
				while(Connected)
				{
					StatusText = SCDesigner.RM.GetString("READY");
					
					Socket client = null; 
					// Blocks until a device connects. Stopping the listener from Stop ends this
					// call with an exception, which the catch records in StatusText.
					client = listener.AcceptSocket();
					
					if(client==null)
					{
						break;
					}
					
					// The SCTouchControl needs the handler first, so the parent is assigned just
					// below; until then ProcessDataReceived ignores frames.
					clientHandler = new ClientHandler(client, null);
					ConnectionPool.Enqueue(clientHandler);
					
					SCDesigner.TouchControls = (SCTouchControl[])SCDesigner.add(SCDesigner.TouchControls, new SCTouchControl(clientHandler));
					clientHandler.parent = SCDesigner.TouchControls[SCDesigner.TouchControls.Length-1];
					
					// The greeting carries three fields: addresses, host name and port.
					clientHandler.Send(new SCNetworkMessage(new string[]{IP, Hostname, scdesigner.SCNetworkServer.Port+""}, NetworkMessageFlag.Status));
						
					SCTouchControlManager.LogItems = (System.Windows.Forms.ListViewItem[])SCDesigner.add(SCTouchControlManager.LogItems, new System.Windows.Forms.ListViewItem(new string[] {System.DateTime.Now.ToLongTimeString(), "Connected: " + client.RemoteEndPoint.ToString()}, 21));
				}
			}
			catch(Exception e)
			{
				StatusText = e.ToString();
			}
			finally
			{
				Stop();

				if(Connected)
				{
					try
					{
						SCDesigner.TouchControlManager.BeginInvoke(new EventHandler(SCDesigner.TouchControlManager.button_server_start_Click));
					}
					catch(Exception)
					{
					}
				}
			}
		}
		
		// Synchronized: the listener thread calls Stop as its loop ends while the caller of
		// SCTouchControlManager.ServerStop is still inside it.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void Stop()
		{
			// Clearing Connected ends the accept loop. Listener and ClientTask are nulled after
			// stopping, so a second call skips them.
			Connected = false;
			if(listener != null)
			{
				listener.Stop();
				listener = null;
			}
			if(ClientTask != null)
			{
				ClientTask.Stop();
				ClientTask = null;
			}
			// StartListening creates a new pool on its next run.
			ConnectionPool = null;
		}
	}
}
