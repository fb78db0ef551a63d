/*
 * Abstract base for devices reached over IP. It saves and restores address, ports, send interval,
 * socket protocol and a local-endpoint flag, using defaults for missing keys. Start launches a
 * connection thread running Main, which waits briefly and then opens either a TcpClient stream
 * (for DeviceITachIR) or TCP/UDP sockets. On that same thread, Receive keeps reading and passes
 * each chunk to BytesReceivedEvent subscribers and to LastReceivedString. Send writes through the
 * stream or the transmitter socket, and Stop closes both connection paths. The alive flag pairs
 * Start with Stop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Drawing;
using SharedLibrary.Code;
using System.Net.Sockets;
using System.Threading;
using System.Net;
using System.Windows.Forms;

namespace SharedLibrary.Devices
{
    [Serializable]
    public abstract class IxvaraNetworkDevice : IxvaraDevice, ISerializable
	{
		#region variables

		private int sendPort;

		private int receivePort;

		private int sendInterval;

		private Thread readerThread;

		private bool useLocalEndPoint;

        #region eventhandler for bytes received
        public delegate void BytesReceived(byte[] bytes);            

		BytesReceived  bytesReceivedHandler;
		
		#endregion
		
		/// <summary>
		/// Set true by Start just before the connection thread starts and false by Stop, so
		/// repeated Start or Stop calls do nothing.
		/// </summary>
		private bool alive;

		/// <summary>
		/// Records whether the last connect or send attempt succeeded.
		/// </summary>
		private bool connected;
		
		private string ipAddress = "0.0.0.0";

		private DeviceSocketType protocol = DeviceSocketType.TCP;

		private Thread connectionThread;
			
		private IPEndPoint remoteEnd;

		// connection objects
		private Socket transmitter;
		private Socket receiver;

		private int localPortOffset;
		private int remotePortOffset;

		/// <summary>
		/// Holds the message of the last exception caught by Start or by a socket failure in Main.
		/// </summary>
		public string ErrorMessage = "";

		
		// bytes that were received
		protected byte[] bytes;

        /// <summary>
        /// Text form of the latest received data, updated on the connection thread.
        /// </summary>
        public string LastReceivedString = "";

		#endregion

		#region constructors

		public IxvaraNetworkDevice() : 
			this("", null, 0){ }

		public IxvaraNetworkDevice(string name, Image icon, int imageIndex) : 
			base(name, icon, imageIndex) 
		{
		}  

		protected IxvaraNetworkDevice(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			try
			{
				sendPort = info.GetInt32("SendPort");
			}
			catch
			{
				sendPort = 0;
			}
			try
			{
				receivePort = info.GetInt32("ReceivePort");
			}
			catch
			{
				receivePort = 0;
			}
			try
			{
				sendInterval = info.GetInt32("SendInterval");
			}
			catch
			{
				sendInterval = 0;
			}
			try
			{
				ipAddress = info.GetString("IPAddress");
			}
			catch
			{
				ipAddress = "0.0.0.0";
			}
			try
			{
				protocol = (DeviceSocketType)info.GetValue(
					"Protocol", typeof(DeviceSocketType));
			}
			catch
			{
				protocol = DeviceSocketType.TCP;
			}
			try
			{
				useLocalEndPoint = info.GetBoolean("UseLocalEndPoint");
			}
			catch
			{
				useLocalEndPoint = false;
			}
		}

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
            base.GetObjectData(info, ctxt);
			info.AddValue("SendPort", sendPort);
			info.AddValue("ReceivePort", receivePort);
			info.AddValue("SendInterval", sendInterval);
			info.AddValue("IPAddress", ipAddress);
			info.AddValue("Protocol", protocol);
			info.AddValue("UseLocalEndPoint", useLocalEndPoint);
		}

		public override string ToString()
		{
			return displayName + ": " + ipAddress + ":" + sendPort.ToString() + 
				"(" + protocol.ToString() + ")" + IsActiveString;
		}
		#endregion

		#region public properties

		public int SendPort
		{
			get 
			{
				return sendPort;
			}
			set 
			{
				sendPort = value;
			}
		}

		public int ReceivePort
		{
			get 
			{
				return receivePort;
			}
			set 
			{
				receivePort = value;
			}
		}

		public int SendInterval
		{
			get 
			{
				return sendInterval;
			}
			set 
			{
				sendInterval = value;
			}
		}

		public string IPAddress
		{
			get 
			{
				return ipAddress;
			}
			set 
			{
				ipAddress = value;
			}
		}
			
		public DeviceSocketType Protocol
		{
			get 
			{
				return protocol;
			}
			set 
			{
				protocol = value;
			}
		}

		public bool UseLocalEndPoint
		{
			get 
			{
				return this.useLocalEndPoint;
			}
			set 
			{
				this.useLocalEndPoint = value;
			}
		}



		#endregion

		#region public events

		/// <summary>
		/// Each accessor reads the current delegate, combines or removes the handler, and swaps the
		/// result in only if the field has not changed meanwhile. Otherwise it retries with the
		/// value it saw, so concurrent subscriptions are not lost.
		/// </summary>
		public event BytesReceived BytesReceivedEvent
		{ 
		    add 
 			{
				BytesReceived handler = bytesReceivedHandler;
 				BytesReceived oldHandler;

 				do 
 				{ 
 					oldHandler = handler; 
 					BytesReceived newOperation = (BytesReceived) System.Delegate.Combine(oldHandler, value); 
 					handler = System.Threading.Interlocked.CompareExchange<BytesReceived>(ref bytesReceivedHandler, newOperation, oldHandler);					 
 				} while (handler != oldHandler);
 			}
 			remove 
 			{
				BytesReceived handler = bytesReceivedHandler;
 				BytesReceived oldHandler;

 				do 
 				{ 
 					oldHandler = handler; 
 					BytesReceived newOperation = (BytesReceived) System.Delegate.Remove(oldHandler, value); 
 					handler = System.Threading.Interlocked.CompareExchange<BytesReceived>(ref bytesReceivedHandler, newOperation, oldHandler); 
 				} while (handler != oldHandler);
			}
		}
		#endregion

		#region pulic methods

        /// <summary>
        /// The iTach stream and client are closed before the threads are aborted, then the sockets
        /// are closed. Every reference is set to null so a later Start begins from a clean state.
        /// </summary>
        public void Stop() 
		{
			if (alive)
			{
				alive = false;

				if (iTachStream != null)
				{
					iTachStream.Close();
					iTachStream = null;
				}
				if (iTachIRClient != null)
				{
					iTachIRClient.Close();
					iTachIRClient = null;
				}
				
				if (connectionThread != null)
				{
					connectionThread.Abort();
					connectionThread = null;
				}

				if (readerThread != null)
				{
					readerThread.Abort();
					readerThread = null;
				}

				CloseSockets();
			}
		}

		
		/// <summary>
		/// In TCP mode both fields refer to one socket, so that socket is closed once through each
		/// reference.
		/// </summary>
		private void CloseSockets()
		{
			if (transmitter != null)
			{
				transmitter.Close();
				transmitter = null;
			}
			if (receiver != null)
			{
				receiver.Close();
				receiver = null;
			}
		}

		/// <summary>
		/// The endpoint is built only for a non-empty address and a non-negative port. An
		/// unparsable address throws, ErrorMessage is set and alive stays false, so Start can be
		/// retried. alive is set before the thread starts, so a second Start returns at once.
		/// </summary>
		public void Start()
		{
			if(!alive) 
			{
			 	try
				{
					if (IPAddress != null && IPAddress.Length > 0 && SendPort > -1)
					{
						remoteEnd = 
							new IPEndPoint(
								System.Net.IPAddress.Parse(IPAddress), 
								SendPort);
					}

					#region start main-thread only if not already running

					connectionThread = new Thread(new ThreadStart(Main));
					// The connection thread takes over the caller's UI culture.
					connectionThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
					connectionThread.Priority = System.Threading.ThreadPriority.Normal;

					if (connectionThread != null)
					{
						alive = true;
						connectionThread.Start();
					}

					#endregion
 
				}
				catch(Exception e)
				{
					ErrorMessage = e.Message;
				}
			}
		}

		#endregion

        #region path of connection
		
		#region methods for initializing a connection

		/// <summary>
		/// The thread waits 500 ms, then connects only if Start produced an endpoint; otherwise it
		/// marks the device disconnected and ends.
		/// </summary>
		void Main()
		{
			System.Threading.Thread.Sleep(500);
			try
			{
                if (IPAddress != null && IPAddress.Length > 0 && remoteEnd != null)
                {
                    // iTach IR devices use a TcpClient stream instead of raw sockets. Receive then
                    // blocks on that stream for the life of the connection.
                    if (this is DeviceITachIR)
                    {
                        iTachIRClient = new TcpClient(IPAddress, SendPort);
                        iTachStream = iTachIRClient.GetStream();
                        Receive();
                    }
                    else
                    {
                        // Refreshes the endpoint from the current properties in case they changed
                        // after Start.
                        remoteEnd.Address = System.Net.IPAddress.Parse(IPAddress);
                        remoteEnd.Port = this.SendPort;

                        if (Protocol == DeviceSocketType.TCP)
                        {
                            // The replies come back on the connection, so one socket sends and
                            // receives.
                            transmitter = receiver =
                                    new Socket(
                                    AddressFamily.InterNetwork,
                                    SocketType.Stream, ProtocolType.Tcp);
                        }
                        else
                        {
                            // UDP uses two sockets: the transmitter is connected to the device,
                            // and the receiver is bound locally to take replies.
                            transmitter =
                                    new Socket(
                                    AddressFamily.InterNetwork,
                                    SocketType.Dgram, ProtocolType.Udp);

                            receiver =
                                new Socket(
                                    AddressFamily.InterNetwork,
                                    SocketType.Dgram, ProtocolType.Udp);
                        }


                        // set sockets
                        System.Net.IPAddress ip = System.Net.IPAddress.Parse(IPAddress);

                        // The connect target is SendPort plus remotePortOffset on the device
                        // address, and the local bind (UDP only) is SendPort plus localPortOffset
                        // on any interface. For example, SendPort 4998 with both offsets at 0
                        // connects to 4998 and binds 4998.
                        IPEndPoint localEnd = new IPEndPoint(ip, SendPort + remotePortOffset);
                        IPEndPoint sendEnd;

                        sendEnd = new IPEndPoint(System.Net.IPAddress.Any, SendPort + localPortOffset);

                        // The computed ports are written back, so any port offsets show up in
                        // SendPort and ReceivePort.
                        SendPort = localEnd.Port;
                        ReceivePort = sendEnd.Port;


                        // set socket-options for receiver and transmitter
                        // reuse address
                        receiver.SetSocketOption(
                                                SocketOptionLevel.Socket,
                                                SocketOptionName.ReuseAddress, 1);

                        // Both sockets get 32768-byte send and receive buffers.
                        receiver.SetSocketOption(
                            SocketOptionLevel.Socket,
                            SocketOptionName.ReceiveBuffer,
                            32768);
                        transmitter.SetSocketOption(
                            SocketOptionLevel.Socket,
                            SocketOptionName.ReceiveBuffer,
                            32768);
                        receiver.SetSocketOption(
                            SocketOptionLevel.Socket,
                            SocketOptionName.SendBuffer,
                            32768);
                        transmitter.SetSocketOption(
                            SocketOptionLevel.Socket,
                            SocketOptionName.SendBuffer,
                            32768);
                        // connect

                        transmitter.Connect(localEnd);
                        // Only the separate UDP receiver needs a local bind; in TCP the connected
                        // socket already receives.
                        if (receiver != transmitter)
                        {
                            receiver.Bind(sendEnd);
                        }

                        connected = true;

                        // On the socket path Receive loops forever, so this call returns only if
                        // the thread is aborted.
                        Receive();
                    }
                }
                else 
                {
                    connected = false;
                }
			}
			catch(ThreadAbortException)
			{
				// Stop aborts this thread, which lands here and marks the device disconnected.
				connected=false;
			}
			catch (SocketException e)
			{
				// A failed connect keeps its message and closes any sockets already created.
				ErrorMessage = e.Message;
				connected = false;
				CloseSockets();
			}
		}
		


        #endregion

		/// <summary>
		/// Runs on the connection thread, so subscriber handlers run there too. The iTach path
		/// returns when the stream closes or fails; the socket path never returns.
		/// </summary>
		private void Receive()
		{
			#region iTachIR receive
			if (this is DeviceITachIR)
			{
                // Reads up to 256 bytes at a time as ASCII and collects them in oldMessage. A
                // chunk containing "sendir" starts a new buffer. A chunk containing "IR" clears
                // the buffer and is not reported. Any other chunk is appended. When a chunk
                // without "IR" contains CRLF, the buffer is reported with every CRLF removed. For
                // example, "sendir,1:1,5" followed by ",6\r\n" reports "sendir,1:1,5,6".
                Byte[] data = new Byte[256];
                String message = String.Empty;
                String oldMessage = String.Empty;

                Int32 bytes;
                try
                {
                    while (true)
                    {
                        // Loop to receive all the data sent by the client.
                        bytes = iTachStream.Read(data, 0, data.Length);   // Blocks
                        // A zero-byte read means the peer closed the connection, so the loop ends.
                        if (bytes == 0)
                        {
                            return;
                        }

                        // Translate data bytes to a ASCII string.
                        message = System.Text.Encoding.ASCII.GetString(data, 0, bytes);

                       // Message contains 'sendir'
                        if (message.Contains("sendir"))
                        {
                            oldMessage = message;
                        }
                        // Message contains 'IR'
                        else if (message.Contains("IR"))
                        {
                            oldMessage = "";
                        }
                        else 
                        {
                            oldMessage += message;
                        }


                        // Message does not contain 'IR'
                        if (!message.Contains("IR"))
                        {
                            // Message ends with '\r\n'
                            if (message.Contains("\r\n"))
                            {
                                oldMessage = oldMessage.Replace("\r\n", "");
                                byte[] bytes2 = new ASCIIEncoding().GetBytes(oldMessage);
                                LastReceivedString = oldMessage;
                                if (bytesReceivedHandler != null)
                                {
                                    bytesReceivedHandler(bytes2);
                                }
                            }
                        }
                    }
                    
                }
                catch
                {
                    return;
                }
			}
			#endregion

			#region normal receive
            // Polls every 10 ms and drains all available bytes, copying each read into the
            // protected bytes field. Exceptions are swallowed so polling continues until the
            // thread is aborted.
            while (true)
			{
				try
				{
					while (receiver.Available > 0)
					{
						byte[] recBytes = new byte[receiver.Available];
						int bytesRead = receiver.Receive(recBytes);
						bytes = new byte[bytesRead];
						Array.Copy(recBytes, bytes, bytesRead);
                        // Chunks of 1000 bytes or more still reach handlers but leave
                        // LastReceivedString unchanged.
                        if (bytes.Length < 1000)
                        {
                            LastReceivedString = ASCIIEncoding.ASCII.GetString(bytes, 0, bytes.Length);
                        }
						if (bytesReceivedHandler != null)
						{
                            bytesReceivedHandler(bytes);
						}
					}

				}
				catch
				{ 
				}
				Thread.Sleep(10);	
			}
			#endregion
		}

        /// <summary>
        /// Nothing is sent before Main has connected. Thread-abort, socket and disposed-object
        /// errors only mark the device disconnected. Other exceptions, such as an IOException from
        /// the stream write, reach the caller.
        /// </summary>
        public void Send(byte[] toSend)
		{
			try
			{
                if (this is DeviceITachIR)
                {
					DeviceITachIR deviceITachIR = (DeviceITachIR)this;

                    if (iTachIRClient != null && iTachStream != null)
					{
                        // Translate the message to ASCII and set the IR output
                        string strToSend = new ASCIIEncoding().GetString(toSend);
						// Rewrites output "2:1" to module 1 with the configured output. For
						// example, IROutput 2 yields "sendir,1:2".
						strToSend = strToSend.Replace("sendir,2:1", "sendir,1:" + deviceITachIR.IROutput);
						toSend = new ASCIIEncoding().GetBytes(strToSend);
                        // Send the message to the connected TcpServer.
                        iTachStream.Write(toSend, 0, toSend.Length);
					}
                }
                else
                {
                    if (transmitter != null)
                    {
                        // Send without an address works in UDP too, because the transmitter was
                        // connected to the device in Main.
                        transmitter.Send(toSend);
                    }
                }
			}
			catch(ThreadAbortException )
			{
				connected=false;
			}
			catch(SocketException )
			{
				connected=false;
			}
			catch (ObjectDisposedException )
			{
				connected = false;
			}
		}

		#endregion

		#region iTach specific variables
        /// <summary>
        /// Used only for DeviceITachIR: created in Main, read by Receive, written by Send and
        /// closed by Stop.
        /// </summary>
        private TcpClient iTachIRClient;
        private NetworkStream iTachStream;
		#endregion

	}
}
