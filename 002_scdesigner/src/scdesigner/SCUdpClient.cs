/*
 * Connects to one device over UDP. The constructor picks a DeviceProtocol implementation from the
 * protocol type, configures it from Controller.AdditionalInformation and links it back to this
 * connection. Main opens a send socket connected to IP at Port plus RemotePortOffset and a receive
 * socket bound on Port plus LocalPortOffset, initializes the protocol, then polls the receiver
 * forever and passes each datagram to ProcessInput. For four protocol types, or without an
 * address, no sockets are opened and only Initialize runs. Send optionally wraps data through
 * ProcessOutput and updates counters and the logger.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Security.Cryptography;
using System.Threading;
using ABB.i_bus.eibN146;

namespace scdesigner
{
	public class SCUdpClient : SCDeviceConnection
	{
		private Socket Transmitter;
		private Socket Receiver;
		public int SendPort;
		public int ReceivePort;
		/// <summary>
		/// Offsets added to Port in Main, e.g. Port 5000 with remote offset 1 and local offset 2
		/// sends to 5001 and listens on 5002.
		/// </summary>
		private int LocalPortOffset;
		private int RemotePortOffset;

		public SCUdpClient(SCDeviceConnectionController Controller, DeviceProtocolType DeviceProtocolType, string IP, int Port, int RemotePortOffset, int LocalPortOffset)
		{
			this.RemotePortOffset = RemotePortOffset;
			this.LocalPortOffset = LocalPortOffset;
			this.IP = IP;
			this.Port = Port;
			this.Controller = Controller;
			switch (DeviceProtocolType)
			{
				case scdesigner.DeviceProtocolType.SCMaster16:
					DeviceProtocol = new SCDeviceProtocolSCMaster16();
					break;
				case scdesigner.DeviceProtocolType.SCMaster4:
					DeviceProtocol = new SCDeviceProtocolSCMaster4();
					break;
				case scdesigner.DeviceProtocolType.SCMasterLite:
					DeviceProtocol = new SCDeviceProtocolSCMasterLite();
					break;
				case scdesigner.DeviceProtocolType.WebResource:
					DeviceProtocol = new SCDeviceProtocolWebResource();
					break;
				case scdesigner.DeviceProtocolType.WingsPlatinum:
					DeviceProtocol = new SCDeviceProtocolWingsPlatinum();
					break;
				case scdesigner.DeviceProtocolType.EIBN146:
					DeviceProtocol = new SCDeviceProtocolSiemensN146();
					// Entry 0 is taken as the sender address; an empty string, a missing or
					// non-string entry, or any exception from the address constructor leaves the
					// default address.
					try
					{
						if (((string)Controller.AdditionalInformation[0]).Length > 0)
						{
							((SCDeviceProtocolSiemensN146)DeviceProtocol).SenderAddress = new EIB_Address((string)Controller.AdditionalInformation[0]);
						}
						else
						{
							((SCDeviceProtocolSiemensN146)DeviceProtocol).SenderAddress = new EIB_Address();
						}
					}
					catch (Exception)
					{
						((SCDeviceProtocolSiemensN146)DeviceProtocol).SenderAddress = new EIB_Address();
					}
					break;
				case scdesigner.DeviceProtocolType.EIBN148:
					DeviceProtocol = new SCDeviceProtocolSiemensN148();
					try
					{
						if (((string)Controller.AdditionalInformation[0]).Length > 0)
						{
							((SCDeviceProtocolSiemensN148)DeviceProtocol).SenderAddress = new EIB_Address((string)Controller.AdditionalInformation[0]);
						}
						else
						{
							((SCDeviceProtocolSiemensN148)DeviceProtocol).SenderAddress = new EIB_Address();
						}
					}
					catch (Exception)
					{
						((SCDeviceProtocolSiemensN148)DeviceProtocol).SenderAddress = new EIB_Address();
					}
					break;
				case scdesigner.DeviceProtocolType.ABBIPGateway:
					DeviceProtocol = new SCDeviceProtocolABBIPGateway();
					try
					{
						if (((string)Controller.AdditionalInformation[0]).Length > 0)
						{
							((SCDeviceProtocolABBIPGateway)DeviceProtocol).SenderAddress = new EIB_Address((string)Controller.AdditionalInformation[0]);
						}
						else
						{
							((SCDeviceProtocolABBIPGateway)DeviceProtocol).SenderAddress = new EIB_Address();
						}
					}
					catch (Exception)
					{
						((SCDeviceProtocolABBIPGateway)DeviceProtocol).SenderAddress = new EIB_Address();
					}
					break;
				case scdesigner.DeviceProtocolType.MIX16x4:
					DeviceProtocol = new SCDeviceProtocolMIX16x4();
					break;
				case scdesigner.DeviceProtocolType.SCLanIR:
					DeviceProtocol = new SCDeviceProtocolIRTrans();
					break;
				case scdesigner.DeviceProtocolType.SCNetModule:
					DeviceProtocol = new SCDeviceProtocolSCNetModule();
					break;
				case scdesigner.DeviceProtocolType.SCPCControl:
					DeviceProtocol = new SCDeviceProtocolSCPCControl();
					break;
				case scdesigner.DeviceProtocolType.SCMediaEnginePlayer:
					DeviceProtocol = new SCDeviceProtocolSCMediaEnginePlayer();
					break;
				case scdesigner.DeviceProtocolType.SCTouchControlRemote:
					DeviceProtocol = new SCDeviceProtocolSCTouchControl();
					break;
				case DeviceProtocolType.OutlookCalendar:
					DeviceProtocol = new SCDeviceProtocolOutlookCalendar();
					// Entries 0 and 1 set profile and password, and if either fails both become
					// "". Entry 2 falls back to "" and entry 3 to 1 when missing or of the wrong
					// type.
					try
					{
						((SCDeviceProtocolOutlookCalendar)DeviceProtocol).Profile = (string)Controller.AdditionalInformation[0];
						((SCDeviceProtocolOutlookCalendar)DeviceProtocol).Password = (string)Controller.AdditionalInformation[1];
						try
						{
							((SCDeviceProtocolOutlookCalendar)DeviceProtocol).Folder = (string)Controller.AdditionalInformation[2];
						}
						catch (Exception) { ((SCDeviceProtocolOutlookCalendar)DeviceProtocol).Folder = ""; }
						try
						{
							((SCDeviceProtocolOutlookCalendar)DeviceProtocol).RefreshInterval = (int)Controller.AdditionalInformation[3];
						}
						catch (Exception) { ((SCDeviceProtocolOutlookCalendar)DeviceProtocol).RefreshInterval = 1; }
					}
					catch (Exception)
					{
						((SCDeviceProtocolOutlookCalendar)DeviceProtocol).Profile = "";
						((SCDeviceProtocolOutlookCalendar)DeviceProtocol).Password = "";
					}
					break;
				case DeviceProtocolType.SCLanDMX512InOut:
				case DeviceProtocolType.SCLanRelayOut8:
				case DeviceProtocolType.SCLanSwitchIn:
					// These reads have no try block, so a missing or mistyped entry 0 or 1 throws
					// out of the constructor.
					DeviceProtocol = new SCDeviceProtocolSCLan();
					((SCDeviceProtocolSCLan)DeviceProtocol).PortReceiving = (int)Controller.AdditionalInformation[0];
					((SCDeviceProtocolSCLan)DeviceProtocol).AutoPoll = (bool)Controller.AdditionalInformation[1];		
					break;
				case DeviceProtocolType.RSSFeed:
					DeviceProtocol = new SCDeviceProtocolRSSFeed();
					((SCDeviceProtocolRSSFeed)DeviceProtocol).URL = (string)Controller.AdditionalInformation[0];
					// URL from entry 0 is read without protection; RDF is overridden only when
					// entry 3 exists and is a bool.
					try
					{ 
						// we only want to change the value if is was saved in the file otherwise autodetect
						if (Controller.AdditionalInformation[3].GetType()==typeof(bool))
						{
							((SCDeviceProtocolRSSFeed)DeviceProtocol).RDF = (bool)Controller.AdditionalInformation[3];
						}
					}
					catch (Exception)
					{}
					break;
				case DeviceProtocolType.UPnP:
					DeviceProtocol = new SCDeviceProtocolUPnP();
					break;
				// Any protocol type not listed above gets the raw protocol.
				default:
					DeviceProtocol = new SCDeviceProtocolRaw();
					break;
			}
			DeviceProtocol.Connection = this;
			// The endpoint exists only for a non-empty IP and Port of 0 or more; Main checks for
			// it before opening sockets. IPAddress.Parse accepts only literal addresses.
			if (IP != null && IP.Length > 0 && Port > -1)
			{
				RemoteEnd = new IPEndPoint(IPAddress.Parse(IP), Port);
			}
		}

		public override void Main()
		{
			try
			{
				if (IP != null && IP.Length > 0 && RemoteEnd != null)
				{
					// Refreshes the stored endpoint from the current IP and Port, without the
					// offsets.
					RemoteEnd.Address = IPAddress.Parse(IP);
					RemoteEnd.Port = Port;

					if (DeviceProtocol.GetType()!=typeof(SCDeviceProtocolABBIPGateway) &&
						DeviceProtocol.GetType()!=typeof(SCDeviceProtocolWebResource) && 
						DeviceProtocol.GetType()!=typeof(SCDeviceProtocolOutlookCalendar) && 
						DeviceProtocol.GetType()!=typeof(SCDeviceProtocolSCLan))
					{
						Transmitter = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
						Receiver = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
						IPAddress BroadcastAddress = IPAddress.Parse(this.IP);
						// This local endpoint shadows the field and carries the offset port;
						// SendPort and ReceivePort record the ports actually used.
						IPEndPoint RemoteEnd = new IPEndPoint(BroadcastAddress, this.Port + this.RemotePortOffset);
						IPEndPoint LocalEnd; LocalEnd = new IPEndPoint(IPAddress.Any, this.Port + this.LocalPortOffset);
						SendPort = RemoteEnd.Port;
						ReceivePort = LocalEnd.Port;

						// ReuseAddress is set before Bind so the local port can be bound even if
						// another socket already uses it; all buffers are 32768 bytes.
						Receiver.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
						Receiver.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 32768);
						Transmitter.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 32768);
						Receiver.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 32768);
						Transmitter.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 32768);
						// Connecting a UDP socket fixes its default destination, so Send later
						// needs no endpoint.
						Transmitter.Connect(RemoteEnd);
						Receiver.Bind(LocalEnd);
						DeviceProtocol.Initialize();
						// Receive never returns, so this thread stays here for the rest of the
						// connection.
						Receive();
					}
					else
					{
						DeviceProtocol.Initialize();
					}
				}
				else
				{
					DeviceProtocol.Initialize();
				}
			}
			catch (ThreadAbortException)
			{
				Close();
			}
			catch (SocketException e)
			{
				ErrorMessage = e.Message;
				Error();
			}
		}

		private void Receive()
		{
			while (true)
			{
				try
				{
					// Drains every queued datagram, sizing each buffer by Available and copying
					// the received bytes into an exact-length array.
					while (Receiver.Available > 0)
					{
						byte[] InBytes = new byte[Receiver.Available];
						int iBytesReceived = Receiver.Receive(InBytes);
						Bytes = new byte[iBytesReceived];
						Array.Copy(InBytes, Bytes, iBytesReceived); InBytes = null;
						DeviceProtocol.ProcessInput(Bytes);
						// IMPORTANT: do not use the port logger for EIB because of refresh problems
						if (Controller.DeviceType!=DeviceProtocolType.EIBN148)
						{
							// If the logger call throws, the logger is dropped so later traffic
							// skips it.
							try
							{ if (this.Controller.Logger != null) Controller.Logger.BeginInvoke(this.Controller.Logger.ReceivedDelegate, new object[] { Bytes }); } 
							catch (Exception) { this.Controller.Logger = null; }
						}
			
						Controller.BytesIn += iBytesReceived;
						// Only payloads under 1000 bytes update LastReceivedString, decoded as
						// ASCII.
						if (Bytes.Length < 1000)
						{ Controller.LastReceivedString = Encoding.ASCII.GetString(Bytes, 0, Bytes.Length); }
					}
				}
				catch (Exception) { ; }
				Thread.Sleep(10);
			}
		}

		public override void Send(byte[] toSend, bool wrapProtocol)
		{
			try
			{
				// With wrapping, the protocol's output replaces the data, and BytesOut counts that
				// wrapped length.
				if (wrapProtocol)
				{
					toSend = DeviceProtocol.ProcessOutput(toSend);
				}
				// Without a transmitter (socketless protocols or after Close) nothing is sent and
				// no counters change.
				if (Transmitter != null)
				{
					Transmitter.Send(toSend);
					// IMPORTANT: do not use the port logger for EIB because of refresh problems
					if (Controller.DeviceType!=DeviceProtocolType.EIBN148)
					{
						try
						{ if (this.Controller.Logger != null) Controller.Logger.BeginInvoke(this.Controller.Logger.SentDelegate, new object[] { toSend }); }
						catch (Exception) { this.Controller.Logger = null; }
					}
					Controller.BytesOut += toSend.Length;
				}
			}
			catch (ThreadAbortException)
			{
				Close();
			}
			catch (SocketException)
			{
				Error();
			}
			catch (ObjectDisposedException)
			{
				Close();
			}
		}

		/// <summary>
		/// Protocol shutdown errors are ignored so the sockets are still closed; fields are nulled
		/// so Send becomes a no-op.
		/// </summary>
		public override void Close()
		{
			try
			{
				DeviceProtocol.Shutdown();
			}
			catch (Exception) { ;}
			try
			{
				Connected = false;
				if (Transmitter != null)
				{
					Transmitter.Close();
					Transmitter = null;
				}
				if (Receiver != null)
				{
					Receiver.Close();
					Receiver = null;
				}
			}
			catch (Exception) { ; }
}
	}
}
