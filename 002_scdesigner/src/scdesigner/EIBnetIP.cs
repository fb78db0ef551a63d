using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ABB.i_bus.eibN146
{
	/// <summary>
	/// KNXnet/IP service type codes.
	/// </summary>
	public class EIBConnection
	{
		public const short CONNECT_REQUEST = 0x0205;
		public const short CONNECT_RESPONSE = 0x0206;
		public const short CONNECTIONSTATE_REQUEST = 0x0207;
		public const short CONNECTIONSTATE_RESPONSE = 0x0208;
		public const short DISCONNECT_REQUEST = 0x0209;
		public const short DISCONNECT_RESPONSE = 0x020A;
		public const short TUNNELLING_REQUEST = 0x0420;
		public const short TUNNELLING_ACK = 0x0421;
		public const short ROUTING_INDICATION = 0x0530;
	}

	/// <summary>
	/// The 6-byte KNXnet/IP header (header length 6, version 0x10, service type, total length),
	/// and the body that follows it in a received packet.
	/// </summary>
	public class EIBnetIPPacket
	{
		private short servicetype;
		private int totallength;
		private byte[] body = new byte[0];

		public EIBnetIPPacket(short _ServiceType, int _TotalLength)
		{
			servicetype = _ServiceType;
			totallength = _TotalLength;
		}

		public EIBnetIPPacket(byte[] _Packet, int _Length)
		{
			if (_Packet == null || _Length < 6 || _Packet[0] != 0x06)
			{
				throw new Exception("Invalid EIBnet/IP header");
			}
			servicetype = (short)((_Packet[2] << 8) | _Packet[3]);
			totallength = (_Packet[4] << 8) | _Packet[5];
			int bodylength = Math.Min(totallength, _Length) - 6;
			body = new byte[Math.Max(bodylength, 0)];
			Array.Copy(_Packet, 6, body, 0, body.Length);
		}

		public short getServiceType()
		{
			return servicetype;
		}

		public byte[] getBody()
		{
			return body;
		}

		public byte[] toByteArray()
		{
			return new byte[] { 0x06, 0x10, (byte)(servicetype >> 8), (byte)(servicetype & 0xff), (byte)(totallength >> 8), (byte)(totallength & 0xff) };
		}
	}

	/// <summary>
	/// Host protocol address information: length 8, UDP, IPv4 address and port.
	/// </summary>
	public class HPAI
	{
		private byte[] address = new byte[4];
		private int port;

		/// <summary>
		/// This machine's first IPv4 address (0.0.0.0 when it has none) with the given port.
		/// </summary>
		public HPAI(int _Port)
		{
			port = _Port;
			try
			{
				foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
				{
					if (ip.AddressFamily == AddressFamily.InterNetwork)
					{
						address = ip.GetAddressBytes();
						break;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public HPAI(byte[] _HPAI)
		{
			if (_HPAI.Length < 8)
			{
				throw new Exception("HPAI too short");
			}
			Array.Copy(_HPAI, 2, address, 0, 4);
			port = (_HPAI[6] << 8) | _HPAI[7];
		}

		public int getStructLength()
		{
			return 8;
		}

		public byte[] toByteArray()
		{
			return new byte[] { 0x08, 0x01, address[0], address[1], address[2], address[3], (byte)(port >> 8), (byte)(port & 0xff) };
		}
	}

	/// <summary>
	/// Connection request information (sent) or response data block (received): length,
	/// connection type and its options.
	/// </summary>
	public class CRI_CRD
	{
		private short connectiontype;
		private short[] options;

		public CRI_CRD(short _ConnectionTypeCode, short[] _Options)
		{
			connectiontype = _ConnectionTypeCode;
			options = _Options == null ? new short[0] : _Options;
		}

		public CRI_CRD(byte[] _CRD)
		{
			int length = Math.Min(_CRD[0], _CRD.Length);
			connectiontype = _CRD.Length > 1 ? _CRD[1] : (short)0;
			options = new short[Math.Max(length - 2, 0)];
			for (int i = 0; i < options.Length; i++)
			{
				options[i] = _CRD[i + 2];
			}
		}

		public int getStructLength()
		{
			return 2 + options.Length;
		}

		public byte[] toByteArray()
		{
			byte[] result = new byte[getStructLength()];
			result[0] = (byte)result.Length;
			result[1] = (byte)connectiontype;
			for (int i = 0; i < options.Length; i++)
			{
				result[i + 2] = (byte)options[i];
			}
			return result;
		}
	}

	/// <summary>
	/// Heartbeat of a tunnelling connection: channel, reserved byte, control endpoint.
	/// </summary>
	public class Connectionstate_Request
	{
		private byte channelid;
		private HPAI endpoint;

		public Connectionstate_Request(byte _ChannelID, int _LocalPort)
		{
			channelid = _ChannelID;
			endpoint = new HPAI(_LocalPort);
		}

		public byte[] toByteArray()
		{
			return ChannelPacket.Build(EIBConnection.CONNECTIONSTATE_REQUEST, channelid, endpoint);
		}
	}

	/// <summary>
	/// Closes a tunnelling connection: channel, reserved byte, control endpoint.
	/// </summary>
	public class Disconnect_Request
	{
		private byte channelid;
		private HPAI endpoint;

		public Disconnect_Request(short _ChannelID, int _LocalPort)
		{
			channelid = (byte)_ChannelID;
			endpoint = new HPAI(_LocalPort);
		}

		public byte[] toByteArray()
		{
			return ChannelPacket.Build(EIBConnection.DISCONNECT_REQUEST, channelid, endpoint);
		}
	}

	/// <summary>
	/// Answer to the gateway's disconnect request: channel and status.
	/// </summary>
	public class Disconnect_Response
	{
		private byte channelid;
		private byte status;

		public Disconnect_Response(short _ChannelID, byte _Status)
		{
			channelid = (byte)_ChannelID;
			status = _Status;
		}

		public byte[] toByteArray()
		{
			MemoryStream stream = new MemoryStream();
			byte[] header = new EIBnetIPPacket(EIBConnection.DISCONNECT_RESPONSE, 8).toByteArray();
			stream.Write(header, 0, header.Length);
			stream.WriteByte(channelid);
			stream.WriteByte(status);
			return stream.ToArray();
		}
	}

	/// <summary>
	/// Acknowledge of a tunnelling request: connection header (length 4, channel, sequence,
	/// status) under the given service type.
	/// </summary>
	public class CEMI_Connection_Ack
	{
		private short servicetype;
		private byte channelid;
		private byte sequence;
		private byte status;

		public CEMI_Connection_Ack(short _ServiceType, byte _ChannelID, byte _Sequence, byte _Status)
		{
			servicetype = _ServiceType;
			channelid = _ChannelID;
			sequence = _Sequence;
			status = _Status;
		}

		public byte[] toByteArray()
		{
			MemoryStream stream = new MemoryStream();
			byte[] header = new EIBnetIPPacket(servicetype, 10).toByteArray();
			stream.Write(header, 0, header.Length);
			stream.WriteByte(0x04);
			stream.WriteByte(channelid);
			stream.WriteByte(sequence);
			stream.WriteByte(status);
			return stream.ToArray();
		}
	}

	internal class ChannelPacket
	{
		internal static byte[] Build(short _ServiceType, byte _ChannelID, HPAI _Endpoint)
		{
			MemoryStream stream = new MemoryStream();
			byte[] header = new EIBnetIPPacket(_ServiceType, 6 + 2 + _Endpoint.getStructLength()).toByteArray();
			stream.Write(header, 0, header.Length);
			stream.WriteByte(_ChannelID);
			stream.WriteByte(0x00);
			byte[] hpai = _Endpoint.toByteArray();
			stream.Write(hpai, 0, hpai.Length);
			return stream.ToArray();
		}
	}
}
