/*
 * Sends and receives KNX frames over UDP multicast and keeps the latest value of each group
 * address seen on the bus. Initialize opens a send socket aimed at Connection.IP:Port and a
 * receive socket bound to any local address, joins both to that group, and then runs Receive on
 * the calling thread. Receive loops until Connection.Connected is false, so Initialize does not
 * return before then. Each received frame goes to the controller's IncomingBytesProcessor, to the
 * Logger as decoded text, and to ProcessInput. ProcessInput updates or adds an SCEIBGroupAddress,
 * which pushes changed values to its linked buttons and faders.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ABB.i_bus.eibN146;
using SharedLibrary.Helper;

namespace scdesigner
{
	internal class SCDeviceProtocolABBIPGateway : SCDeviceProtocol
	{
		/// <summary>
		/// Connected to the gateway endpoint in Initialize, so Send in ProcessOutput needs no
		/// destination.
		/// </summary>
		private Socket Transmitter;
		private Socket Receiver;
		public SCEIBGroupAddress[] GroupAddresses;
		public EIB_Address SenderAddress;

		public override void Initialize()
		{
			// Starts empty; ProcessInput appends one entry for each new destination address it
			// decodes.
			GroupAddresses = new SCEIBGroupAddress[]{};

			Transmitter = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			Receiver = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

			// Connection.IP must parse as an IP address; the same address is used as the multicast
			// group joined by both sockets.
			IPAddress send_to = IPAddress.Parse(Connection.IP);
			IPEndPoint rcv_from = new IPEndPoint(send_to, Connection.Port);
			IPEndPoint any = new IPEndPoint(IPAddress.Any, Connection.Port);

			Transmitter.Connect(rcv_from);
			MulticastOption option1 = new MulticastOption(send_to);
			Transmitter.SetSocketOption(SocketOptionLevel.IP,SocketOptionName.AddMembership,option1);
			// Limits outgoing multicast datagrams to 5 router hops.
			Transmitter.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 5);
			
			// Set before Bind so other sockets on this host can also bind the same port.
			Receiver.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
			Receiver.Bind(any);
			MulticastOption option2 = new MulticastOption(send_to, IPAddress.Any);
			Receiver.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, option2);
			Connection.Connected = true;
			// Blocks here: Receive only returns once Connection.Connected turns false.
			Receive();




		}

		/// <summary>
		/// Send failures are swallowed, and the input array is returned unchanged either way.
		/// </summary>
		public override byte[] ProcessOutput(byte[] bytes_out)
		{
			try
			{
				Transmitter.Send(bytes_out, bytes_out.Length, SocketFlags.None);
				try
				{
					// If posting to the logger throws, Logger is set to null so later frames stop
					// trying to log.
					if (Connection.Controller.Logger != null)
						Connection.Controller.Logger.BeginInvoke(Connection.Controller.Logger.SentDelegate, new object[]{DecodeEIBMessage(bytes_out)});
				}
				catch(Exception)
				{
					Connection.Controller.Logger = null;					
				}
			}
			catch(Exception){}

			return bytes_out;
		}


		private void Receive()
		{
			while(Connection.Connected)
			{
				try
				{
					while (Receiver.Available>0)
					{
						// Each datagram is copied into an array of exactly _b bytes, so later
						// steps see only the received bytes and not the rest of the 1024-byte
						// buffer.
						byte[] bytes_in = new byte[1024];
						int _b = Receiver.Receive(bytes_in);

						byte[] KNXMessage = new byte[_b];

						System.Array.Copy(bytes_in, KNXMessage, _b); 
						bytes_in = null;

						// process input
						if (Connection.Controller.IncomingBytesProcessor != null)
							try
							{
								// Exceptions from the processor are ignored so one failing handler
								// does not stop the receive loop.
								SCDesigner.App.Invoke(Connection.Controller.IncomingBytesProcessor, new object[]{KNXMessage});
							}
							catch(Exception){}

						try
						{
							if (Connection.Controller.Logger != null)
								Connection.Controller.Logger.BeginInvoke(Connection.Controller.Logger.ReceivedDelegate, new object[]{DecodeEIBMessage(KNXMessage)});
						}
						catch(Exception)
						{
							Connection.Controller.Logger = null;					
						}
	
						ProcessInput(KNXMessage);
						KNXMessage = null;
					}
					// Sleeps only after the queue has been drained, so a burst of frames is read
					// without delay.
					System.Threading.Thread.Sleep(100);
				}
				catch(Exception){}
			}
		}

		/// <summary>
		/// Always returns bytes: the decoded text, or the fixed "Cannot decode Message" text when
		/// the payload length is unhandled or decoding throws.
		/// </summary>
		private object DecodeEIBMessage(byte[] bytes)
		{
			try
			{
				CEMI_L_DATA cemi_sc = new CEMI_L_DATA(bytes);
				byte[] packet = cemi_sc.getData();

				PointPDUXlator data = null;
				// The payload length picks the translator, e.g. a 4-byte payload is read as a
				// 2-byte float; length 5 and any other length leave data null.
				switch(packet.Length)
				{
					case 2: data = new PointPDUXlator_Boolean(); ((PointPDUXlator_Boolean)data).pointType_Minor = PointPDUXlator_Boolean.DPT_NONE;break;
					case 3: data = new PointPDUXlator_8BitUnsigned(); ((PointPDUXlator_8BitUnsigned)data).pointType_Minor = PointPDUXlator_8BitUnsigned.DPT_NONE;break;
					case 4: data = new PointPDUXlator_2ByteFloat(); ((PointPDUXlator_2ByteFloat)data).pointType_Minor = PointPDUXlator_2ByteFloat.DPT_NONE;break;
					case 5: data = null; break;
					case 6: data = new PointPDUXlator_4ByteUnsigned(); data.pointType_Minor = PointPDUXlator_4ByteUnsigned.DPT_VALUE_4_UCOUNT;break;
				}

				if (data != null)
				{

					data.setAPDUByteArray(packet);

					String rs = "From Address: "+cemi_sc.getSourceAddress().toString()+"\r\n";
					rs += "To Address: "+cemi_sc.getDestinationAddress().toString()+"\r\n";

					// Names come from the controller; when it returns null the "To Name" line is
					// left out.
					String to_name = Connection.Controller.GetGroupAddressName(
						cemi_sc.getDestinationAddress().toString(), 
						cemi_sc.getDestinationAddress().toByteArray());

					if (to_name != null)
						rs += "To Name: "+to_name+"\r\n";
					
					String ser_type = "Unknown";
					switch(data.getServiceType())
					{
						case PointPDUXlator.READ: ser_type = "Read"; break;
						case PointPDUXlator.RESPONSE: ser_type = "Response"; break;
						case PointPDUXlator.WRITE: ser_type = "Write"; break;
					}

					rs += "Service Type: "+ser_type+"\r\n";

					rs += "Data: "+data.getASDUasString()+"\r\n\r\n";


					// Encoding.Default uses the system's default code page.
					return System.Text.Encoding.Default.GetBytes(rs);
				}
			}
			catch (Exception){}

			return System.Text.Encoding.Default.GetBytes("Cannot decode Message\r\n\r\n");
		}

		
		public override void ProcessInput(byte[] bytes_out)
		{
			if (bytes_out != null && bytes_out.Length>0)
			{

				CEMI_L_DATA cemi_sc = new CEMI_L_DATA(bytes_out);
				byte[] packet = cemi_sc.getData();

				PointPDUXlator data = null;
				int ValueType = 0;
				// ValueType stays 0 for 6-byte payloads and for lengths with no translator; those
				// lengths also leave data null, so the frame is ignored.
				switch(packet.Length)
				{
					case 2: data = new PointPDUXlator_Boolean(); ((PointPDUXlator_Boolean)data).pointType_Minor = PointPDUXlator_Boolean.DPT_NONE; ValueType = 2; break;
					case 3: data = new PointPDUXlator_8BitUnsigned(); ((PointPDUXlator_8BitUnsigned)data).pointType_Minor = PointPDUXlator_8BitUnsigned.DPT_NONE; ValueType = 3; break;
					case 4: data = new PointPDUXlator_2ByteFloat(); ((PointPDUXlator_2ByteFloat)data).pointType_Minor = PointPDUXlator_2ByteFloat.DPT_NONE; ValueType = 4; break;
					case 6: data = new PointPDUXlator_4ByteUnsigned(); data.pointType_Minor = PointPDUXlator_4ByteUnsigned.DPT_VALUE_4_UCOUNT; break;
				}

				if (data != null)
					data.setAPDUByteArray(packet);

				// Only frames whose service type is positive change the address table.
				if (data != null && data.getServiceType() >0)
				{
					EIB_Address dest = new EIB_Address(cemi_sc.getDestinationAddress().toByteArray(), true);
					// Builds the key in main/middle/sub form, e.g. groups 1, 2 and 3 give "1/2/3";
					// FindGroupAddress matches this string exactly.
					String _address = dest.getMainGroup()+"/"+dest.getMiddleGroup()+"/"+dest.getSubGroup8();

					SCEIBGroupAddress group_address =FindGroupAddress(_address);
					String new_address_value = data.getASDUasString();
					if (group_address != null)
					{
						// test whether new value differs from old value
						bool send_Update = false;
						// Compared before the overwrite below, so a repeated value does not
						// trigger an update, while LastWriteTime still advances.
						if (!new_address_value.Equals(group_address.Value))
							send_Update = true;

						// update value
						group_address.Type = ValueType;
						group_address.Value = data.getASDUasString();
						group_address.LastWriteTime = DateTime.Now.Ticks;

						// send update
						if (send_Update && group_address.LinkedObjects.Length>0)
							SCDesigner.App.BeginInvoke(group_address.UpdateLinkedObjectsDelegate);

					}
					else
						GroupAddresses = SCDesigner.add(GroupAddresses,new SCEIBGroupAddress(ValueType, _address, new_address_value));
				}

			}

		}

	    /// <summary>
	    /// Linear search by exact string; returns null when nothing matches or when the search
	    /// throws.
	    /// </summary>
	    internal SCEIBGroupAddress FindGroupAddress(String group_address)
		{
			try
			{
				for(int c=0;c<GroupAddresses.Length;c++)
					if (GroupAddresses[c].Address.Equals(group_address))
						return GroupAddresses[c];
			}
			catch(Exception){}

			return null;
		}

		/// <summary>
		/// Returns "" rather than null when the address is not known.
		/// </summary>
		internal String GetGroupAddressValue(String group_address)
		{
			try
			{
				for(int c=0;c<GroupAddresses.Length;c++)
					if (GroupAddresses[c].Address.Equals(group_address))
						return GroupAddresses[c].Value;
			}
			catch(Exception){}
			return "";
		}



		/// <summary>
		/// True only for two non-null arrays of equal length with equal bytes; two nulls compare as
		/// false.
		/// </summary>
		private bool CompareByteArrays(byte[] bytes1, byte[] bytes2)
		{
			if (bytes1 != null && bytes2 != null && bytes1.Length == bytes2.Length)
			{

				for(int c=0;c<bytes1.Length;c++)
					if (bytes1[c] != bytes2[c])
						return false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Closes both sockets and clears the fields, so a second call does nothing.
		/// </summary>
		public override void Shutdown()
		{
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

	}

	/// <summary>
	/// Latest known value of one KNX group address, plus the UI objects that display it.
	/// </summary>
	public class SCEIBGroupAddress
	{
		public delegate void UpdateLinkedObjects();

		public String Address;
		public SCObject[] LinkedObjects = new SCObject[]{};
		public String Value = ""; 
		public int Type;
		/// <summary>
		/// Bound to UpdateLinkedObjectsMethod in the constructor so ProcessInput can post it
		/// through BeginInvoke.
		/// </summary>
		public UpdateLinkedObjects UpdateLinkedObjectsDelegate;
		public long LastWriteTime;

		public SCEIBGroupAddress(int Type, String Address, String Value)
		{
			this.Address = Address;
			this.Value = Value;
			LastWriteTime = DateTime.Now.Ticks;
			UpdateLinkedObjectsDelegate = new UpdateLinkedObjects(UpdateLinkedObjectsMethod);
		}

		internal void UpdateLinkedObjectsMethod()
		{
			for(int c=0;c<LinkedObjects.Length;c++)
			{
				switch(LinkedObjects[c].Type)
				{
					// A button is set to 1 only when Value is exactly "1"; any other text gives 0.
					case ObjectType.Button:	if (Value.Equals("1"))
												((SCButton)LinkedObjects[c]).UpdateValueMethod(1);
											else
												((SCButton)LinkedObjects[c]).UpdateValueMethod(0);
											break;

					case ObjectType.FaderHorizontal:
					case ObjectType.FaderVertical:	
						// Faders are skipped while the mouse is down on them.
						if (((SCFaderBase)LinkedObjects[c]).Status != ObjectStatus.MouseDown) // don't adjust a fader that is controlled by the user.
						{
							// The fader is also skipped unless its last mouse move is more than
							// SCSecond.Second*6 ticks old; the value is parsed as a double and
							// rounded, e.g. "42.6" becomes 43.
							if (((SCFaderBase)LinkedObjects[c]).LastMouseMove < DateTime.Now.Ticks - SCSecond.Second*6) // don't adjust a fader that is controlled by the user.
								LinkedObjects[c].Value = (int)Math.Round(double.Parse(Value));	
						}
						break;
					default: break;
				}
			}
		}
	}
}
