/*
 * Connects to a device over TCP and passes data between the socket and a device protocol object
 * chosen from the protocol type. The constructor picks the protocol and links it back to this
 * connection. Main, which blocks, opens the socket, initialises the protocol, sets Connected and
 * then loops in Receive, handing each chunk to ProcessInput and the controller's logger. Send can
 * wrap outgoing bytes through ProcessOutput, Close shuts the socket and the protocol, and socket
 * failures end in Error().
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Data;

namespace scdesigner
{
	/// <summary>
	/// TCP Client
	/// </summary>
	public class SCTcpClient : SCDeviceConnection
	{
		//samit variable für den socket
		private Socket Client;
		
		//konstruktor
		public SCTcpClient(SCDeviceConnectionController Controller,DeviceProtocolType DeviceProtocolType,string IP, int Port)
		{
			//device controller übergeben
			this.IP = IP;
			this.Port = Port;
			this.Controller = Controller;

			//richtiges device protocol erzeugen
			switch (DeviceProtocolType)
			{
					//sc device protocol features 16 addyresses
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
				// The three SCLan types share one protocol class, set up from the controller's
				// AdditionalInformation: item 0 must be an int receive port and item 1 a bool
				// auto-poll flag, or the casts throw.
				case DeviceProtocolType.SCLanDMX512InOut:
				case DeviceProtocolType.SCLanRelayOut8:
				case DeviceProtocolType.SCLanSwitchIn:
					DeviceProtocol = new SCDeviceProtocolSCLan();
					((SCDeviceProtocolSCLan)DeviceProtocol).PortReceiving = (int)Controller.AdditionalInformation[0];
					((SCDeviceProtocolSCLan)DeviceProtocol).AutoPoll = (bool)Controller.AdditionalInformation[1];
					break;
				// Any other protocol type falls back to the raw protocol.
				default:
					DeviceProtocol = new SCDeviceProtocolRaw();
					break;
			}
			// The protocol gets a back-reference to this connection.
			DeviceProtocol.Connection = this;
			// IPAddress.Parse throws FormatException when IP is not a literal address; host names
			// are not resolved here.
			RemoteEnd = new IPEndPoint(IPAddress.Parse(IP),Port );
		}

		public override void Main()
		{
			// IP and Port are read again on every run, so values changed after construction apply
			// on the next connect.
			RemoteEnd.Address = IPAddress.Parse(IP);
			RemoteEnd.Port = Port;
			try 
			{
				Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				Client.Connect(RemoteEnd);
				// The protocol is initialised only after Connect succeeds, and Connected is set
				// only after that.
				DeviceProtocol.Initialize();
				Connected = true;
				
				//jetzt wird mitgehört 
				Receive();
			}
			catch (ThreadAbortException) 
			{
				// Aborting the thread that runs Main closes the connection instead of reporting an
				// error.
				Close();
			}
			catch (SocketException e)
			{
				// The socket's error text is kept in ErrorMessage before Error() runs; other
				// exceptions call Error() without setting a message.
				ErrorMessage = e.Message;
				Error();
			}
			catch(Exception) 
			{
				Error();
			}
		}

//Hörthread		
		private void Receive()
		{
			// Blocks on the socket until the thread is aborted, Receive throws or the remote end
			// closes the connection; Main turns the exception into Error().
			while (true)
			{
				// Each read returns at most 1024 bytes, and the received count is copied into an
				// array of exact size so the protocol never sees unused buffer bytes.
				byte[] ReceiveBuffer = new byte[1024];
				int ReceivedBytes = Client.Receive(ReceiveBuffer,0,ReceiveBuffer.Length,SocketFlags.None);				
				if (ReceivedBytes > 0)
				{
					byte[] NewReceive = new byte[ReceivedBytes];
					Array.Copy(ReceiveBuffer, NewReceive, NewReceive.Length);
			
					DeviceProtocol.ProcessInput(NewReceive);

					try
					{
						if (Controller.Logger!=null)
						{
							// BeginInvoke queues the bytes for the logger without waiting; if the
							// call throws, the logger reference is dropped and logging stops.
							Controller.Logger.BeginInvoke(Controller.Logger.ReceivedDelegate, new object[]{NewReceive});
						}
					} catch (Exception)
					{
						//logger reference was deleted
						Controller.Logger = null;
					}

					//aber nur die strings
					if (NewReceive.Length < 1000)
					{
						// Chunks of 1000 bytes or more are not stored as the last received string;
						// bytes are decoded as ASCII, so values above 127 become '?'.
						Controller.LastReceivedString = Encoding.ASCII.GetString(NewReceive,0,NewReceive.Length);
					}
					NewReceive = null;

				} else {
					// zero bytes: the remote end has closed the connection
					throw new SocketException(10054);
				}
				ReceiveBuffer = null;
			}
		}

		public override void Close() 
		{
			try 
			{
				// Close acts only on a connected socket; it clears Connected, closes the socket,
				// then shuts the protocol down, ignoring any exception.
				if ((Client != null) && (Client.Connected))
				{
					Connected = false;
					if (Client!=null) 
					{
						Client.Close();
					}
					DeviceProtocol.Shutdown();
				}
			} catch(Exception) { }
		}

		public override void Send(byte[] byteData, bool wrapProtocol) 
		{
			try 
			{
				if ((Client != null) && (Client.Connected)) 
				{
					// With wrapProtocol the protocol frames the payload first, and the logger
					// receives the bytes as actually sent.
					if (wrapProtocol) byteData = DeviceProtocol.ProcessOutput(byteData);

					Client.Send(byteData,0,byteData.Length, SocketFlags.None);

					try
					{
						if (Controller.Logger!=null)
						{
							Controller.Logger.BeginInvoke(Controller.Logger.SentDelegate,new object[]{byteData});
						}
					} catch (Exception)
					{
						//logger reference was deleted
						Controller.Logger = null;
					}

				} else
				{ 
					// Without a connected socket the data is dropped and only Connected is
					// cleared.
					Connected = false;
				}
			}	
			catch(Exception) 
			{
				Error();
			}
		}
	}
}
