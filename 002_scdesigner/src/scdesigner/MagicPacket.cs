using System;
using System.Net;
using System.Net.Sockets;

namespace scdesigner
{
	/// <summary>
	/// Wake-on-LAN: six 0xFF bytes followed by the MAC address sixteen times, sent as a UDP
	/// broadcast to port 9.
	/// </summary>
	public class MagicPacket
	{
		public const int PORT = 9;
		private byte[] mac = new byte[6];
		public IPAddress Target = IPAddress.Broadcast;

		/// <summary>
		/// The MAC address as 12 hex digits, with or without separators between the pairs.
		/// </summary>
		public MagicPacket(string macAddress)
		{
			string digits = macAddress.Replace(":", "").Replace("-", "").Replace(".", "").Replace(" ", "");
			if (digits.Length != 12)
			{
				throw new ArgumentException("MAC address must have 12 hex digits");
			}
			for (int i = 0; i < 6; i++)
			{
				mac[i] = Convert.ToByte(digits.Substring(i * 2, 2), 16);
			}
		}

		public byte[] GetBytes()
		{
			byte[] packet = new byte[6 + 16 * 6];
			for (int i = 0; i < 6; i++) packet[i] = 0xFF;
			for (int i = 0; i < 16; i++) Array.Copy(mac, 0, packet, 6 + i * 6, 6);
			return packet;
		}

		public void WakeUp()
		{
			using (UdpClient client = new UdpClient())
			{
				client.EnableBroadcast = true;
				byte[] packet = GetBytes();
				client.Send(packet, packet.Length, new IPEndPoint(Target, PORT));
			}
		}
	}
}
