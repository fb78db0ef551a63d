/*
 * Declares three shared group-address event templates (write, read, link) for the designer, plus a
 * device protocol that exchanges EIB frames with a multicast UDP endpoint. Initialize opens a
 * transmit socket connected to the configured address and a receive socket bound to the same port,
 * then runs the Receive polling loop on the calling thread. Each datagram goes to the controller's
 * incoming-bytes processor, is logged as decoded text, and is parsed by ProcessInput. ProcessInput
 * keeps the latest value per group address in GroupAddresses and schedules linked-object updates
 * when a value changes. Shutdown closes both sockets.
 */
using System;
using SharedLibrary.Controls;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ABB.i_bus.eibN146;

namespace scdesigner
{
	#region *** SCSiemensN146 ***
	public class SCSiemensN146
	{
		/// <summary>
		/// Static, so every instance shares these templates and the settings UpdateNode writes into
		/// them; the leading byte of the array is 0 here, 1 for the read event and 2 for the link
		/// event.
		/// </summary>
		public static SCEvent GroupAddressWrite = new SCEvent(
			"GroupAddressWrite",
			"",
			new byte[] { 0, 0, 0, 0, 0 },
			0,
			new SCParameter[] {
				new SCParameter(2, "Group Address", "0/0/0", ParameterType.String, -255, -255),
				new SCParameter(3, "Value Type", 0, ParameterType.Byte, 0, 100),
				new SCParameter(4, "Value", 0, ParameterType.String, -255, -255)
			},
			EventType.Send);

		public static SCEvent GroupAddressRead = new SCEvent(
			"GroupAddressRead",
			"",
			new byte[] { 1, 0, 0, 0, 0 },
			0,
			new SCParameter[] {
				new SCParameter(2, "Group Address", "0/0/0", ParameterType.String, -255, -255),
				new SCParameter(3, "Request Update", 0, ParameterType.Byte, 0, 1)
			},
			EventType.Get);

		public static SCEvent GroupAddressLink = new SCEvent(
			"GroupAddressLink",
			"",
			new byte[] { 2, 0, 0, 0, 0 },
			0,
			new SCParameter[] {
				new SCParameter(1, "Group Address", "0/0/0", ParameterType.String, -255, -255),
				new SCParameter(2, "Value Type", 0, ParameterType.Byte, 0, 100),
				new SCParameter(3, "Send", 1, ParameterType.Byte, 0, 1)
			},
			EventType.Link);

		/// <summary>
		/// Rebuilt by UpdateNode; ordered Link, Read, Write.
		/// </summary>
		public SCEvent[] EventCollection = new SCEvent[] { };

		public SCSiemensN146()
		{
			UpdateNode();
		}

		public void UpdateNode()
		{
			// Reset first so repeated calls rebuild the list instead of appending the same three
			// events again.
			EventCollection = new SCEvent[] { };
			EventCollection = (SCEvent[])SCDesigner.add(EventCollection, GroupAddressLink);
			EventCollection = (SCEvent[])SCDesigner.add(EventCollection, GroupAddressRead);
			EventCollection = (SCEvent[])SCDesigner.add(EventCollection, GroupAddressWrite);

			// Only the read event gets a value range; the other two keep whatever their
			// constructor set.
			GroupAddressRead.MinValue = 0;
			GroupAddressRead.MaxValue = 255;

			GroupAddressRead.AllowedObjectTypes = new ObjectType[] {	ObjectType.Textfield,
																		ObjectType.SystemVariable,
																		ObjectType.Indicator,
																		ObjectType.Statusbar};

			GroupAddressWrite.AllowedObjectTypes = new ObjectType[] {ObjectType.Textfield,
																		ObjectType.SystemVariable,
																		ObjectType.Indicator,
																		ObjectType.Statusbar,
																		ObjectType.Button,
																		ObjectType.FaderHorizontal,
																		ObjectType.FaderVertical,
																		ObjectType.Image,
																		ObjectType.Label};

			GroupAddressLink.AllowedObjectTypes = new ObjectType[] {	ObjectType.Button,
																		ObjectType.FaderHorizontal,
																		ObjectType.FaderVertical};

			GroupAddressRead.AllowedTriggerTypes = new EventTrigger[] {EventTrigger.OnChange};

			GroupAddressWrite.AllowedTriggerTypes = new EventTrigger[] {	EventTrigger.OnButtonDown,
																			EventTrigger.OnButtonUp,
																			EventTrigger.OnClick,
																			EventTrigger.OnDoubleClick,
																			EventTrigger.OnHoldDown,
																			EventTrigger.OnIndicatorOff,
																			EventTrigger.OnIndicatorOn,
																			EventTrigger.OnLoad,
																			EventTrigger.OnSpecialValue,
																			EventTrigger.OnTimer,
																			EventTrigger.OnChange};

			GroupAddressLink.AllowedTriggerTypes = new EventTrigger[] {	EventTrigger.OnButtonDown,
																		EventTrigger.OnButtonUp,
																		EventTrigger.OnClick,
																		EventTrigger.OnDoubleClick,
																		EventTrigger.OnHoldDown,
																		EventTrigger.OnIndicatorOff,
																		EventTrigger.OnIndicatorOn,
																		EventTrigger.OnLoad,
																		EventTrigger.OnSpecialValue,
																		EventTrigger.OnTimer,
																		EventTrigger.OnChange};
		}

		/// <summary>
		/// The number before each colon (2 to 5) matches a value_type code that ProcessInput stores
		/// in SCEIBGroupAddress.Type, e.g. "4:2 Byte" pairs with code 4 for a 4-byte data field.
		/// </summary>
		internal static object[] getAllValueTypeItems()
		{
			ImageComboItem[] objs = new ImageComboItem[] { };
			objs = (ImageComboItem[])SCDesigner.add(objs, new ImageComboItem("2:1 Bit", 95));
			objs = (ImageComboItem[])SCDesigner.add(objs, new ImageComboItem("6:3 Bit", 95));
			objs = (ImageComboItem[])SCDesigner.add(objs, new ImageComboItem("3:1 Byte", 95));
			objs = (ImageComboItem[])SCDesigner.add(objs, new ImageComboItem("4:2 Byte", 95));
			objs = (ImageComboItem[])SCDesigner.add(objs, new ImageComboItem("5:String", 95));

			return objs;
		}
	}
	#endregion

	#region *** SCDeviceProtocolSiemensN146 ***
	internal class SCDeviceProtocolSiemensN146 : SCDeviceProtocol
	{
		private Socket Transmitter;
		private Socket Receiver;
		/// <summary>
		/// Cache of group addresses seen on the bus; it grows by one per new destination and is
		/// reset only in Initialize.
		/// </summary>
		public SCEIBGroupAddress[] GroupAddresses;
		public EIB_Address SenderAddress;

		public override void Initialize()
		{
			GroupAddresses = new SCEIBGroupAddress[0];

			Transmitter = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			Receiver = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

			// IPAddress.Parse throws on a malformed address, so Initialize fails before Connected
			// is set or the loop starts.
			IPAddress IP = IPAddress.Parse(Connection.IP);
			IPEndPoint IN = new IPEndPoint(IP, Connection.Port);
			IPEndPoint OUT = new IPEndPoint(IPAddress.Any, Connection.Port);

			// Connecting a UDP socket sets its default remote endpoint, which lets ProcessOutput
			// call Send without an address.
			Transmitter.Connect(IN);
			Transmitter.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(IP));
			Transmitter.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 5);

			// ReuseAddress must be set before Bind to take effect; it lets other sockets share the
			// same port.
			Receiver.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
			Receiver.Bind(OUT);
			Receiver.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(IP, IPAddress.Any));

			// Must be set before Receive, whose loop exits at once while Connected is false;
			// Initialize only returns after Connected turns false.
			Connection.Connected = true;

			Receive();
		}

		#region DataFlow Management
		/// <summary>
		/// Sends the bytes, then queues a decoded copy to the logger asynchronously; send errors
		/// are swallowed and the input array is returned unchanged.
		/// </summary>
		public override byte[] ProcessOutput(byte[] bytes_out)
		{
			try
			{
				Transmitter.Send((byte[])bytes_out, bytes_out.Length, SocketFlags.None);
				try
				{
					if (Connection.Controller.Logger != null)
					{
						Connection.Controller.Logger.BeginInvoke(
							Connection.Controller.Logger.SentDelegate, new object[] { DecodeEIBMessage((byte[])bytes_out) });
					}
				}
				catch (Exception) { Connection.Controller.Logger = null; }
			}
			catch (Exception) { }

			return bytes_out;
		}

		/// <summary>
		/// Polls every 100 ms and drains every pending datagram before sleeping; any exception is
		/// swallowed so the loop keeps running while Connected stays true.
		/// </summary>
		private void Receive()
		{
			while (Connection.Connected)
			{
				try
				{
					while (Receiver.Available > 0)
					{
						// A datagram longer than 1024 bytes makes Receive throw; the outer catch
						// absorbs it and the loop continues.
						byte[] bytes_in = new byte[1024];
						int length = Receiver.Receive(bytes_in);
						// Trims to the received length, e.g. a 17-byte datagram yields a 17-byte
						// array.
						byte[] bytes_in_comp = new byte[length];
						Array.Copy(bytes_in, bytes_in_comp, length);
						bytes_in = null;
						if (Connection.Controller.IncomingBytesProcessor != null)
						{
							try
							{
								// Invoke runs the processor synchronously on the UI thread, so
								// reception waits until it returns.
								SCDesigner.App.Invoke(Connection.Controller.IncomingBytesProcessor, new object[] { bytes_in_comp });
							}
							catch (Exception) { }
						}
						try
						{
							if (Connection.Controller.Logger != null)
							{
								Connection.Controller.Logger.BeginInvoke(
									Connection.Controller.Logger.ReceivedDelegate, new object[] { DecodeEIBMessage((byte[])bytes_in_comp) });
							}
						}
						catch (Exception) { Connection.Controller.Logger = null; }
						ProcessInput(bytes_in_comp);
						bytes_in_comp = null;
					}

					Thread.Sleep(100);
				}
				catch (Exception) { }
			}
		}

		/// <summary>
		/// Builds a readable text summary from the frame's data field. The translator is chosen by
		/// data length: 2 gives boolean, 3 gives 8-bit unsigned, 4 gives 2-byte float, 6 gives
		/// 4-byte unsigned, 5 gives none, and any other length gives ASCII string. The result is
		/// Encoding.Default bytes; for length 5 or any parse error the original bytes are returned
		/// instead.
		/// </summary>
		private object DecodeEIBMessage(byte[] bytes)
		{
			try
			{
				CEMI_L_DATA2 frame = new CEMI_L_DATA2(bytes);
				byte[] data = frame.getData();

				PointPDUXlator PDU = null;

				switch (data.Length)
				{
					case 2:
						PDU = new PointPDUXlator_Boolean();
						PDU.pointType_Minor = PointPDUXlator_Boolean.DPT_NONE;
						break;
					case 3:
						PDU = new PointPDUXlator_8BitUnsigned();
						PDU.pointType_Minor = PointPDUXlator_8BitUnsigned.DPT_NONE;
						break;
					case 4:
						PDU = new PointPDUXlator_2ByteFloat();
						PDU.pointType_Minor = PointPDUXlator_2ByteFloat.DPT_NONE;
						break;
					case 5:
						PDU = null;
						break;
					case 6:
						PDU = new PointPDUXlator_4ByteUnsigned();
						PDU.pointType_Minor = PointPDUXlator_4ByteUnsigned.DPT_VALUE_4_UCOUNT;
						break;
					default:
						PDU = new PointPDUXlator_String();
						PDU.pointType_Minor = PointPDUXlator_String.DPT_String_ASCII;
						break;
				}

				if (PDU != null)
				{
					PDU.setAPDUByteArray(data);
					String stringToDisplay = "From Address: " + (frame.getSourceAddress()).toString() + "\r\n";
					stringToDisplay += "To Address: " + (frame.getDestinationAddress()).toString() + "\r\n";
					// May return null, in which case the name line is left out.
					String desAddr = Connection.Controller.GetGroupAddressName(frame.getDestinationAddress().toString(), frame.getDestinationAddress().toByteArray());
					if (desAddr != null)
					{
						stringToDisplay += "To Name: " + desAddr + "\r\n";
					}

					String str = "Unknown";

					// Maps 0x00 to Read, 0x40 to Response and 0x80 to Write; every other code
					// shows as Unknown.
					switch (PDU.getServiceType())
					{
						case 0x00:
							str = "Read";
							break;
						case 0x40:
							str = "Response";
							break;
						case 0x80:
							str = "Write";
							break;
						default:
							str = "Unknown";
							break;
					}

					stringToDisplay += "Service Type: " + str + "\r\n";
					stringToDisplay += "Data: " + PDU.getASDUasString() + "\r\n\r\n";

					return Encoding.Default.GetBytes(stringToDisplay);
				}
			}
			catch (Exception) { }

			return bytes;
		}

		/// <summary>
		/// Uses the same length-based translator choice as DecodeEIBMessage, but length 5 falls to
		/// the string translator (code 5), and length 6 leaves value_type at 0.
		/// </summary>
		public override void ProcessInput(byte[] bytes_out)
		{
			if (bytes_out != null && bytes_out.Length > 0)
			{
				CEMI_L_DATA2 recvFrame = new CEMI_L_DATA2(bytes_out);
				byte[] data = recvFrame.getData();

				PointPDUXlator PDU = null;

				int value_type = 0;
				switch (data.Length)
				{
					case 2:
						PDU = new PointPDUXlator_Boolean();
						PDU.pointType_Minor = PointPDUXlator_Boolean.DPT_NONE;
						value_type = 2;
						break;
					case 3:
						PDU = new PointPDUXlator_8BitUnsigned();
						PDU.pointType_Minor = PointPDUXlator_8BitUnsigned.DPT_NONE;
						value_type = 3;
						break;
					case 4:
						PDU = new PointPDUXlator_2ByteFloat();
						PDU.pointType_Minor = PointPDUXlator_2ByteFloat.DPT_NONE;
						value_type = 4;
						break;
					case 6:
						PDU = new PointPDUXlator_4ByteUnsigned();
						PDU.pointType_Minor = PointPDUXlator_4ByteUnsigned.DPT_VALUE_4_UCOUNT;
						break;
					default:
						PDU = new PointPDUXlator_String();
						PDU.pointType_Minor = PointPDUXlator_String.DPT_String_ASCII;
						value_type = 5;
						break;
				}

				if (PDU != null)
				{
					PDU.setAPDUByteArray(data);
				}

				// Service type 0 (a read request) is skipped, so only frames with a nonzero
				// service type, such as responses and writes, update the cache.
				if (PDU.getServiceType() > 0)
				{
					EIB_Address recvDestAddress = new EIB_Address(recvFrame.getDestinationAddress().toByteArray(), true);
					// Formats the destination as main/middle/sub, e.g. "1/2/3", the same form as
					// the "0/0/0" defaults of the event parameters, so lookups by string match.
					String recvDestinationGroupAddress =
						recvDestAddress.getMainGroup() + "/" + recvDestAddress.getMiddleGroup() + "/" + recvDestAddress.getSubGroup8();

					SCEIBGroupAddress addr = FindGroupAddress(recvDestinationGroupAddress);
					String recvValue = PDU.getASDUasString();

					if (addr != null)
					{
						bool val_changed = false;

						// The change check runs before Value is overwritten; it compares against
						// the previous string.
						if (!recvValue.Equals(addr.Value))
						{
							val_changed = true;
						}

						addr.Type = value_type;
						addr.Value = PDU.getASDUasString();
						// DateTime.Now.Ticks counts 100-nanosecond intervals, so consecutive
						// writes compare by their tick values.
						addr.LastWriteTime = DateTime.Now.Ticks;

						if (val_changed && addr.LinkedObjects.Length > 0)
						{
							// Posted with BeginInvoke so the receive loop does not wait for the UI
							// update; it fires only on a real change and only when objects are
							// linked.
							SCDesigner.App.BeginInvoke(addr.UpdateLinkedObjectsDelegate);
						}
					}
					else
					{
						// A newly seen address is appended with its first value, and no update is
						// fired for it.
						GroupAddresses = (SCEIBGroupAddress[])SCDesigner.add(GroupAddresses, new SCEIBGroupAddress(value_type, recvDestinationGroupAddress, recvValue));
					}
				}

			}
		}

		/// <summary>
		/// Linear scan returning the first entry whose Address string matches exactly; any
		/// exception, such as GroupAddresses still null before Initialize, yields null.
		/// </summary>
		internal SCEIBGroupAddress FindGroupAddress(string group_address)
		{
			try
			{
				for (int ii = 0; ii < GroupAddresses.Length; ii++)
				{
					if (GroupAddresses[ii].Address.Equals(group_address))
					{
						return GroupAddresses[ii];
					}
				}
			}
			catch (Exception) { }

			return null;
		}

		/// <summary>
		/// Same scan as FindGroupAddress, but it returns the value, or an empty string when there
		/// is no match or an exception occurs.
		/// </summary>
		internal String GetGroupAddressValue(string group_address)
		{
			try
			{
				for (int ii = 0; ii < GroupAddresses.Length; ii++)
				{
					if (GroupAddresses[ii].Address.Equals(group_address))
					{
						return GroupAddresses[ii].Value;
					}
				}
			}
			catch (Exception) { }

			return "";
		}

		/// <summary>
		/// Returns false if either array is null or the lengths differ; two empty arrays compare as
		/// equal.
		/// </summary>
		private bool CompareByteArrays(byte[] bytes1, byte[] bytes2)
		{
			if (bytes1 != null && bytes2 != null && bytes1.Length == bytes2.Length)
			{
				for (int ii = 0; ii < bytes1.Length; ii++)
				{
					if (bytes1[ii] != bytes2[ii]) { return false; }
				}
				return true;
			}

			return false;
		}
		#endregion

		#region De-Initialization
		/// <summary>
		/// Each socket is closed and nulled, so a second call finds both null and does nothing.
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
		#endregion
	}
	#endregion
}
