using System;
using System.IO;

namespace ABB.i_bus.eibN146
{
	/// <summary>
	/// An L_Data frame inside a KNXnet/IP tunnelling request: header, connection header
	/// (length 4, channel, sequence, status) and the cEMI frame (message code, no additional
	/// information, two control bytes, source, destination, length, APDU). The channel and the
	/// sequence come from the tunnelling connection.
	/// </summary>
	public class CEMI_L_DATA3 : CEMI
	{
		private short messagecode;
		private byte ctrl1 = 0xBC;
		private byte ctrl2;
		private EIB_Address saddr;
		private EIB_Address daddr;
		private byte[] data;
		private byte channelid;
		private byte sequence;

		public CEMI_L_DATA3(short _Messagecode, EIB_Address _Source, EIB_Address _Dest, byte[] _Data, scdesigner.SCDeviceProtocolSiemensN148 _Connection)
		{
			if (_Data == null || _Data.Length < 2 || _Data.Length > 16)
			{
				throw new Exception("APDU length must be inside [2..16]");
			}
			// The callers send with the stack's set code (0x10); over a tunnel a send is the cEMI
			// L_Data.req.
			messagecode = _Messagecode == CEMI_L_DATA.MC_L_DATASET ? CEMI_L_DATA.MC_L_DATAREQ : _Messagecode;
			saddr = _Source;
			daddr = _Dest;
			data = _Data;
			// group destination, hop count 6
			ctrl2 = (byte)(_Dest.isGroupAddress() ? 0xE0 : 0x60);
			channelid = _Connection.ChannelID;
			sequence = (byte)_Connection.Sequence;
		}

		public CEMI_L_DATA3(byte[] _Packet, scdesigner.SCDeviceProtocolSiemensN148 _Connection)
		{
			EIBnetIPPacket packet = new EIBnetIPPacket(_Packet, _Packet.Length);
			byte[] body = packet.getBody();
			if (body.Length < 4 + 10)
			{
				throw new Exception("Tunnelling frame too short");
			}
			channelid = body[1];
			sequence = body[2];
			int pos = body[0];
			messagecode = body[pos];
			int addilength = body[pos + 1];
			pos = pos + 2 + addilength;
			ctrl1 = body[pos];
			ctrl2 = body[pos + 1];
			saddr = new EIB_Address(new byte[] { body[pos + 2], body[pos + 3] }, false);
			daddr = new EIB_Address(new byte[] { body[pos + 4], body[pos + 5] }, (ctrl2 & 0x80) != 0);
			int length = body[pos + 6];
			if (pos + 7 + length + 1 > body.Length)
			{
				throw new Exception("CEMI frame shorter than its length field");
			}
			data = new byte[length + 1];
			Array.Copy(body, pos + 7, data, 0, data.Length);
		}

		public override byte[] toByteArray()
		{
			MemoryStream stream = new MemoryStream();
			byte[] header = new EIBnetIPPacket(EIBConnection.TUNNELLING_REQUEST, 6 + 4 + getStructLength()).toByteArray();
			stream.Write(header, 0, header.Length);
			stream.WriteByte(0x04);
			stream.WriteByte(channelid);
			stream.WriteByte(sequence);
			stream.WriteByte(0x00);
			stream.WriteByte((byte)messagecode);
			stream.WriteByte(0x00);
			stream.WriteByte(ctrl1);
			stream.WriteByte(ctrl2);
			stream.Write(saddr.toByteArray(), 0, 2);
			stream.Write(daddr.toByteArray(), 0, 2);
			stream.WriteByte((byte)(data.Length - 1));
			stream.Write(data, 0, data.Length);
			return stream.ToArray();
		}

		public override byte[] getData()
		{
			return data;
		}

		public override int getStructLength()
		{
			return 9 + data.Length;
		}

		public override short getMessageCode()
		{
			return messagecode;
		}

		public EIB_Address getSourceAddress()
		{
			return saddr;
		}

		public EIB_Address getDestinationAddress()
		{
			return daddr;
		}
	}
}
