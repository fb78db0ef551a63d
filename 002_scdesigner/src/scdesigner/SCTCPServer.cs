/*
 * Serves one device connection as a TCP listener. The constructor picks the protocol object that
 * frames and parses data for the chosen device type. Main accepts one client at a time and feeds
 * each received chunk to that protocol. Received and sent bytes are also queued to the
 * controller's logger, and Send serializes its callers with a lock on the instance. Changes to
 * Connected and ErrorMessage go through the base class to the controller's status display.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace scdesigner
{
	public class SCTcpServer : SCDeviceConnection
	{
		/// <summary>
		/// The listener and accepted socket of the current pass; Main replaces both each time it
		/// listens again, and Close releases them.
		/// </summary>
		TcpListener Server;
		Socket Handler;
		public SCTcpServer(SCDeviceConnectionController Controller, DeviceProtocolType DeviceProtocolType, int Port)
		{
			this.Port = Port;
			this.Controller = Controller;
			// Unknown types fall back to SCDeviceProtocolRaw, so DeviceProtocol is set for every
			// type.
			switch (DeviceProtocolType)
			{
				case DeviceProtocolType.SCMaster16:
					DeviceProtocol = new SCDeviceProtocolSCMaster16();
					break;
				case DeviceProtocolType.SCMaster4:
					DeviceProtocol = new SCDeviceProtocolSCMaster4();
					break;
				case DeviceProtocolType.SCMasterLite:
					DeviceProtocol = new SCDeviceProtocolSCMasterLite();
					break;
				case DeviceProtocolType.WingsPlatinum:
					DeviceProtocol = new SCDeviceProtocolWingsPlatinum();
					break;
				case DeviceProtocolType.MIX16x4:
					DeviceProtocol = new SCDeviceProtocolMIX16x4();
					break;
				case DeviceProtocolType.SCLanIR:
					DeviceProtocol = new SCDeviceProtocolIRTrans();
					break;
				case DeviceProtocolType.WebResource:
					DeviceProtocol = new SCDeviceProtocolWebResource();
					break;
				case DeviceProtocolType.SCNetModule:
					DeviceProtocol = new SCDeviceProtocolSCNetModule();
					break;
				case DeviceProtocolType.SCPCControl:
					DeviceProtocol = new SCDeviceProtocolSCPCControl();
					break;
				case DeviceProtocolType.SCMediaEnginePlayer:
					DeviceProtocol = new SCDeviceProtocolSCMediaEnginePlayer();
					break;
				case DeviceProtocolType.SCTouchControlRemote:
					DeviceProtocol = new SCDeviceProtocolSCTouchControl();
					break;
				default:
					DeviceProtocol = new SCDeviceProtocolRaw();
					break;
			}
			// Links the protocol back to this connection before Main starts using it.
			DeviceProtocol.Connection = this;
		}
		/// <summary>
		/// Each pass opens a listener, accepts one client and receives until the client disconnects or an exception occurs.
		/// Close then stops the listener and the loop listens again, so only one client is served
		/// at a time.
		/// </summary>
		public override void Main()
		{
			while (true)
			{
				try
				{
					ErrorMessage = "";
					// A new listener is created on every pass. Binding to all interfaces on Port
					// throws a SocketException while the port is taken, and the handler below
					// retries after one second.
					Server = new TcpListener(IPAddress.Any, Port);
					Server.Start();
					Handler = Server.AcceptSocket();
					// The protocol is initialized only after a client is accepted, so it restarts
					// for each client.
					DeviceProtocol.Initialize();
					IP = ((IPEndPoint)Handler.RemoteEndPoint).Address.ToString();
					Connected = true;
					ErrorMessage = "";
					Receive();
					Close();
				}
				catch (System.Threading.ThreadAbortException)
				{
					// The runtime rethrows a ThreadAbortException at the end of this block, so
					// after Close the loop ends instead of listening again.
					Close();
				}
				catch (System.Net.Sockets.SocketException ex)
				{
					// The one-second pause keeps a lasting socket failure from retrying in a tight
					// loop.
					System.Threading.Thread.Sleep(1000);
					ErrorMessage = ex.Message;
					Error();
				}
				catch (Exception exc)
				{
					// Other failures close and retry at once, with ErrorMessage still empty from
					// the start of the pass.
					Error();
				}
			}
		}

		/// <summary>
		/// Leaves when the client closes the connection, or through an exception, such as a socket error or an abort.
		/// </summary>
		void Receive()
		{
			Handler.ReceiveBufferSize = Handler.ReceiveBufferSize;
			while (true)
			{
				// 262144 bytes is 256 KiB, and a new buffer is allocated for every read.
				Byte[] Bytes = new Byte[262144];
				int i = Handler.Receive(Bytes, 0, Bytes.Length, SocketFlags.None);
				if (i > 0)
				{
					Byte[] newBytes = new Byte[i];
					// Only the bytes actually read are passed on, so the protocol never sees
					// leftover buffer content.
					Array.Copy(Bytes, newBytes, newBytes.Length);

					DeviceProtocol.ProcessInput(newBytes);

					try
					{
						if (Controller.Logger != null)
						{
							// BeginInvoke queues the logging without waiting. If it throws, the
							// logger is dropped so later reads stop trying.
							Controller.Logger.BeginInvoke(Controller.Logger.ReceivedDelegate, new object[] { newBytes });
						}
					}
					catch (Exception ex)
					{
						Controller.Logger = null;
					}
					// Only chunks under 1000 bytes update LastReceivedString, decoded as ASCII;
					// larger chunks keep the previous value.
					if (newBytes.Length < 1000)
					{
						Controller.LastReceivedString = System.Text.Encoding.ASCII.GetString(newBytes, 0, newBytes.Length);
					}

					newBytes = null;
				}
				else
				{
					// A zero-byte read means the client closed the connection, so the loop ends.
					return;
				}
				Bytes = null;
			}
		}


		/// <summary>
		/// Each release has its own try, so a failure closing the socket still lets the listener
		/// stop. Shutdown runs only when a client had been accepted, and Connected is cleared only
		/// when a listener exists.
		/// </summary>
		public override void Close()
		{
			try
			{
				if (Handler != null)
				{
					Handler.Close();
					DeviceProtocol.Shutdown();
				}
			}
			catch (Exception ex)
			{
			}
			try
			{
				if (Server != null)
				{
					Connected = false;
					Server.Stop();
				}
			}
			catch (Exception ex)
			{
			}
		}

		public override void Send(byte[] byteData, bool wrapProtocol)
		{
			// Locking the instance keeps concurrent senders from interleaving bytes on the socket.
			lock (this)
			{
				try
				{
					if (Handler != null && Handler.Connected)
					{
						// With wrapProtocol the payload is framed first, so the logger receives
						// the framed bytes.
						if (wrapProtocol)
							byteData = DeviceProtocol.ProcessOutput(byteData);
						Handler.Send(byteData, 0, byteData.Length, SocketFlags.None);
						try
						{
							if (Controller.Logger != null)
							{
								Controller.Logger.BeginInvoke(Controller.Logger.SentDelegate, new object[] { byteData });
							}
						}
						catch (Exception ex)
						{
							Controller.Logger = null;
						}
					}
					else
					{
						// With no connected socket the data is dropped and Connected goes false,
						// which refreshes the status if it changed.
						Connected = false;
					}
				}
				catch (Exception ex)
				{
				}
			}
		}
	}
}
