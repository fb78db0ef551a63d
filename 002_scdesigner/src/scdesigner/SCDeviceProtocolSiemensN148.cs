/*
 * Runs a tunnelling session over the inherited Connection. Initialize sends a connect request and
 * starts a one-shot 2-second timer that calls Connection.Error unless a reply disposes it first;
 * ProcessOutput sends caller-built frames and starts the same timer when none is pending.
 * ProcessInput dispatches received packets by service type: the connect reply stores ChannelID and
 * starts a once-a-minute state request thread, and data packets are acknowledged, decoded by
 * payload length and cached in GroupAddresses. Both directions pass a readable decode to the
 * controller's logger when one is set, and Shutdown sends a disconnect request and aborts the
 * keep-alive thread.
 */
using System;
using System.Threading;
using System.Text;
using ABB.i_bus.eibN146;

namespace scdesigner
{
	public class SCDeviceProtocolSiemensN148 : SCDeviceProtocol
	{
		/// <summary>
		/// Supplies the connection type code and options that Initialize puts into the connect
		/// request.
		/// </summary>
		private CEMIConnectionTypeInfoContainer connection = new TunnellingConnectionType();

		/// <summary>
		/// Cache of group addresses seen in incoming data, keyed by "main/middle/sub" text;
		/// Initialize resets it to empty, and it is null until then.
		/// </summary>
		public SCEIBGroupAddress[] GroupAddresses;
		public EIB_Address SenderAddress;

		/// <summary>
		/// Channel assigned by the connect reply; zero until then, and reused in state requests,
		/// acknowledgements and disconnect messages.
		/// </summary>
		public byte ChannelID;

		private int innerSequence;

		private Thread ThreadAliveSend;
		private System.Threading.Timer WaitForAck;

		public override void Initialize()
		{
			GroupAddresses = new SCEIBGroupAddress[0];
			Connect_Request connect_request = new Connect_Request(this.connection.getConnectionTypeCode(), this.connection.getConnectionOptions(), Connection.Port);
			Connection.Send(connect_request.toByteArray(), false);
			// If no connect reply arrives within 2 seconds, the timer callback reports
			// Connection.Error.
			StartWaitForTimer();
		}

		private void CreateAliveThread()
		{
			ThreadAliveSend = new Thread(new ThreadStart(this.SendALiveMessage));
			ThreadAliveSend.Priority = ThreadPriority.Highest;
			ThreadAliveSend.Start();
		}

		private void SendALiveMessage()
		{
			// Built once, so the ChannelID present when the thread starts is sent every time.
			Connectionstate_Request requestState = new Connectionstate_Request(this.ChannelID, Connection.Port);
			while (Connection.Connected)
			{
				// Connected is checked before each one-minute sleep, so the loop ends at the first
				// check after Connected becomes false.
				Thread.Sleep(60000);
				Connection.Send(requestState.toByteArray(), false);
			}
		}

		/// <summary>
		/// Yields 0 to 255 and wraps: at 255 the counter reaches 256 and 255 is returned, then the
		/// next call sees 257, resets it to 1 and returns 0; the lock keeps concurrent callers from
		/// getting the same number.
		/// </summary>
		public int Sequence
		{
			get
			{
				int result;
				lock(this)
				{
					innerSequence = innerSequence + 1;
					if (innerSequence > 256)
					{
						innerSequence = 1;
					}
					result = innerSequence - 1;
				}
				return result;
			}
		}

		/// <summary>
		/// Sends the frame as given and returns it unchanged; any send or logging exception is
		/// swallowed, and a logger that throws is set to null so later sends stop logging.
		/// </summary>
		public override byte[] ProcessOutput(byte[] bytes_out)
		{
			try
			{
				Connection.Send(bytes_out, false);
				StartWaitForTimer();
				try
				{
					if (this.Connection.Controller.Logger != null)
					{
						this.Connection.Controller.Logger.BeginInvoke(this.Connection.Controller.Logger.SentDelegate, new object[1] { DecodeEIBMessage(bytes_out) });
					}
				}
				catch (Exception)
				{
					this.Connection.Controller.Logger = null;
				}

			}
			catch (Exception)
			{
				
			}
			return bytes_out;
		}

		/// <summary>
		/// A pending timer is left running, so the 2-second deadline counts from the first
		/// unanswered send, not the latest one.
		/// </summary>
		private void StartWaitForTimer()
		{
			if (WaitForAck == null)
			{
				TimerCallback timer_callback = new TimerCallback(this.WaitForAckMethod);

				WaitForAck = new System.Threading.Timer(timer_callback, null, 2000, Timeout.Infinite);
			}
		}

		private void WaitForAckMethod(object o)
		{
			Connection.Error();
		}

		private void DisposeWaitForTimer()
		{
			// When no timer exists the Dispose call throws and the catch ignores it, so calling
			// this without a pending timer is harmless.
			try
			{
				WaitForAck.Dispose();
				WaitForAck = null;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds the logger text: source, destination, the destination's name when the controller
		/// knows it, service type and decoded value, as Encoding.Default bytes; the input comes
		/// back unchanged for a 5-byte payload or when decoding throws.
		/// </summary>
		private object DecodeEIBMessage(byte[] bytes)
		{
			string StringOut;
			try
			{
				CEMI_L_DATA3 l_data_out = new CEMI_L_DATA3(bytes, this);
				byte[] data_bytes = l_data_out.getData();
				PointPDUXlator xlator = null;
				// The payload length picks the translator, e.g. 2 bytes decode as a boolean, 4 as
				// a 2-byte float, 6 as a 4-byte unsigned count and any unlisted length as ASCII
				// text.
				switch (data_bytes.Length)
				{
					case 2:
						xlator = new PointPDUXlator_Boolean();
						((PointPDUXlator_Boolean)xlator).pointType_Minor = PointPDUXlator_Boolean.DPT_NONE;
						break;
					case 3:
						xlator = new PointPDUXlator_8BitUnsigned();
						((PointPDUXlator_8BitUnsigned)xlator).pointType_Minor = PointPDUXlator_8BitUnsigned.DPT_NONE;
						break;
					case 4:
						xlator = new PointPDUXlator_2ByteFloat();
						((PointPDUXlator_2ByteFloat)xlator).pointType_Minor = PointPDUXlator_2ByteFloat.DPT_NONE;
						break;
					case 5:
						xlator = null;
						break;
					case 6:
						xlator = new PointPDUXlator_4ByteUnsigned();
						xlator.pointType_Minor = PointPDUXlator_4ByteUnsigned.DPT_VALUE_4_UCOUNT;
						break;
					default:
						xlator = new PointPDUXlator_String();
						((PointPDUXlator_String)xlator).pointType_Minor = PointPDUXlator_String.DPT_String_ASCII;
						break;
				}

				if (xlator != null)
				{
					xlator.setAPDUByteArray(data_bytes);

					StringOut = "From Address: " + l_data_out.getSourceAddress().toString() + "\r\n";
					StringOut = StringOut + "To Address: " + l_data_out.getDestinationAddress().toString() + "\r\n";
					string _toName = this.Connection.Controller.GetGroupAddressName(l_data_out.getDestinationAddress().toString(), l_data_out.getDestinationAddress().toByteArray());
					if (_toName != null)
						StringOut = StringOut + "To Name: " + _toName + "\r\n";
					string serviceType = "Unknown";
					switch (xlator.getServiceType())
					{
						case 0:
							serviceType = "Read";
							break;
						case 64:
							serviceType = "Response";
							break;
						case 128:
							serviceType = "Write";
							break;
					}
					StringOut = StringOut + "Service Type: " + serviceType + "\r\n";
					StringOut = StringOut + "Data: " + xlator.getASDUasString() + "\r\n\r\n";
					return Encoding.Default.GetBytes(StringOut);
				}
			}
			catch (Exception)
			{
			}
			return bytes;
		}

		/// <summary>
		/// Ignores null or empty input and any service type other than the four handled below.
		/// </summary>
		public override void ProcessInput(byte[] bytes_out)
		{
			if (bytes_out != null && bytes_out.Length > 0)
			{
				EIBnetIPPacket eip_packet = new EIBnetIPPacket(bytes_out, bytes_out.Length);
				switch (eip_packet.getServiceType())
				{
					case 518:
					{
						// The connect response is the answer the timer of Initialize waits for.
						DisposeWaitForTimer();
						Connect_Response connect_response = new Connect_Response(eip_packet.getBody());
						ChannelID = (byte)connect_response.getChannelID();
						Connection.Connected = true;
						CreateAliveThread();
						break;
					}

					case 521:
					{
						//feldbus wurde vom server unterbrochen 
						//antwirt mit einer disconnect_response
						Disconnect_Response eip_packet_disconnect_response = new Disconnect_Response((short)ChannelID, 0);
						Connection.Send(eip_packet_disconnect_response.toByteArray(), false);
						Connection.Error();
						break;
					}

					case 1057:
					{
						//ack datenpaket response
						//ackholung unterbrochen
						DisposeWaitForTimer();
						break;
					}

					case 1056:
					{
						//eci_l_data.con auf ack warten
						//eigentlichen wert holen
						CEMI_Connection_Ack cemi_cfm_out = new CEMI_Connection_Ack(1057, ChannelID, 0, 0);
						Connection.Send(cemi_cfm_out.toByteArray(), false);
						CEMI_L_DATA3 l_data_out = new CEMI_L_DATA3(bytes_out, this);
						byte[] data_bytes = l_data_out.getData();
						PointPDUXlator xlator = null;
						// Stored as SCEIBGroupAddress.Type: 2, 3, 4 and 5 for 2-, 3-, 4-byte and
						// other lengths, while a 6-byte payload keeps 0; unlike DecodeEIBMessage,
						// a 5-byte payload is read as text here.
						int type_code = 0;
						switch (data_bytes.Length)
						{
							case 2:
								xlator = new PointPDUXlator_Boolean();
								((PointPDUXlator_Boolean)xlator).pointType_Minor = PointPDUXlator_Boolean.DPT_NONE;
								type_code = 2;
								break;
							case 3:
								xlator = new PointPDUXlator_8BitUnsigned();
								((PointPDUXlator_8BitUnsigned)xlator).pointType_Minor = PointPDUXlator_8BitUnsigned.DPT_NONE;
								type_code = 3;
								break;
							case 4:
								xlator = new PointPDUXlator_2ByteFloat();
								((PointPDUXlator_2ByteFloat)xlator).pointType_Minor = PointPDUXlator_2ByteFloat.DPT_NONE;
								type_code = 4;
								break;
							case 6:
								xlator = new PointPDUXlator_4ByteUnsigned();
								xlator.pointType_Minor = PointPDUXlator_4ByteUnsigned.DPT_VALUE_4_UCOUNT;
								break;
							default:
								xlator = new PointPDUXlator_String();
								((PointPDUXlator_String)xlator).pointType_Minor = PointPDUXlator_String.DPT_String_ASCII;
								type_code = 5;
								break;
						}

						if (xlator != null)
						{
							xlator.setAPDUByteArray(data_bytes);
						}

						// A service type of 0, which DecodeEIBMessage shows as Read, leaves the
						// cache and the logger untouched.
						if (xlator.getServiceType() > 0)
						{


							EIB_Address addr_out = new EIB_Address(l_data_out.getDestinationAddress().toByteArray(), true);
							// Formats the destination as main/middle/sub, e.g. "1/2/3", the same
							// key FindGroupAddress and GetGroupAddressValue search for.
							string groupaddress = addr_out.getMainGroup().ToString() + "/" + addr_out.getMiddleGroup().ToString() + "/" + addr_out.getSubGroup8().ToString();
							SCEIBGroupAddress matched_group = FindGroupAddress(groupaddress);
							string _current_value = xlator.getASDUasString();
							if (matched_group != null)
							{
								bool _mismatch = false;
								// Compared before the overwrite below, so linked objects are
								// refreshed only when the value actually changed.
								if (_current_value.Equals(matched_group.Value) == false)
								{
									_mismatch = true;
								}
								matched_group.Type = type_code;
								matched_group.Value = xlator.getASDUasString();
								matched_group.LastWriteTime = DateTime.Now.Ticks;
								if (_mismatch && matched_group.LinkedObjects.Length > 0)
								{
									SCDesigner.App.BeginInvoke(matched_group.UpdateLinkedObjectsDelegate);
								}
							}
							else
							{
								SCEIBGroupAddress groupaddr = new SCEIBGroupAddress(type_code, groupaddress, _current_value);
								GroupAddresses = (SCEIBGroupAddress[])SCDesigner.add(GroupAddresses, groupaddr);
							}
							try
							{
								if (this.Connection.Controller.Logger != null)
								{
									this.Connection.Controller.Logger.BeginInvoke(this.Connection.Controller.Logger.ReceivedDelegate, new object[1] { DecodeEIBMessage(bytes_out) });
								}
							}
							catch (Exception)
							{
								this.Connection.Controller.Logger = null;

							}
						}
						break;
					}

				}
			}
		}

		/// <summary>
		/// Linear search by exact address text; returns null when nothing matches or when the
		/// search throws, e.g. while GroupAddresses is still null.
		/// </summary>
		internal SCEIBGroupAddress FindGroupAddress(string group_address)
		{
			try
			{
				for (int i = 0; i < GroupAddresses.Length; i++)
				{
					if (GroupAddresses[i].Address.Equals(group_address))
					{
						return GroupAddresses[i];

					}
				}
			}
			catch (Exception)
			{
			}
			return null;
		}

		internal string GetGroupAddressValue(string group_address)
		{
			try
			{
				for (int i = 0; i < GroupAddresses.Length; i++)
				{
					if (GroupAddresses[i].Address.Equals(group_address))
					{
						return GroupAddresses[i].Value;

					}
				}
			}
			catch (Exception)
			{
			}
			return "";
		}

		private bool CompareByteArrays(byte[] bytes1, byte[] bytes2)
		{
			if (bytes1 != null && bytes2 != null && bytes1.Length == bytes2.Length)
			{
				for (int i = 0; i < bytes1.Length; i++)
				{
					if (bytes1[i] != bytes2[i])
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}

		public override void Shutdown()
		{
			// Uses the current ChannelID; the keep-alive thread is then aborted if it was ever
			// started.
			Disconnect_Request eip_packet_disconnect_request = new Disconnect_Request((short)this.ChannelID, Connection.Port);
			Connection.Send(eip_packet_disconnect_request.toByteArray(), false);
			if (ThreadAliveSend != null)
			{
				ThreadAliveSend.Abort();
			}
		}
	}
}
