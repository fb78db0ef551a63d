using System;

namespace ABB.i_bus.eibN146
{
	/// <summary>
	/// A KNX address in its 16-bit form. Group addresses are written main/middle/sub
	/// (5/3/8 bits, or main/sub with 5/11 bits), individual addresses area.line.device (4/4/8 bits).
	/// </summary>
	public class EIB_Address
	{
		private ushort address;
		public bool isGroup;

		/// <summary>
		/// The individual address 0.0.0.
		/// </summary>
		public EIB_Address()
		{
			address = 0;
			isGroup = false;
		}

		public EIB_Address(string _Address)
		{
			string[] parts;
			if (_Address.IndexOf('/') >= 0)
			{
				isGroup = true;
				parts = _Address.Split('/');
				if (parts.Length == 3)
				{
					address = (ushort)(((Convert.ToInt32(parts[0]) & 0x1f) << 11) | ((Convert.ToInt32(parts[1]) & 0x07) << 8) | (Convert.ToInt32(parts[2]) & 0xff));
				}
				else if (parts.Length == 2)
				{
					address = (ushort)(((Convert.ToInt32(parts[0]) & 0x1f) << 11) | (Convert.ToInt32(parts[1]) & 0x7ff));
				}
				else
				{
					throw new Exception("Invalid group address");
				}
			}
			else
			{
				isGroup = false;
				parts = _Address.Split('.');
				if (parts.Length != 3)
				{
					throw new Exception("Invalid individual address");
				}
				address = (ushort)(((Convert.ToInt32(parts[0]) & 0x0f) << 12) | ((Convert.ToInt32(parts[1]) & 0x0f) << 8) | (Convert.ToInt32(parts[2]) & 0xff));
			}
		}

		public EIB_Address(byte[] _Address, bool _IsGroup)
		{
			address = (ushort)((_Address[0] << 8) | _Address[1]);
			isGroup = _IsGroup;
		}

		public bool isGroupAddress()
		{
			return isGroup;
		}

		public int getMainGroup()
		{
			return (address >> 11) & 0x1f;
		}

		public int getMiddleGroup()
		{
			return (address >> 8) & 0x07;
		}

		public int getSubGroup8()
		{
			return address & 0xff;
		}

		public byte[] toByteArray()
		{
			return new byte[] { (byte)(address >> 8), (byte)(address & 0xff) };
		}

		public string toString()
		{
			if (isGroup)
			{
				return getMainGroup() + "/" + getMiddleGroup() + "/" + getSubGroup8();
			}
			return ((address >> 12) & 0x0f) + "." + ((address >> 8) & 0x0f) + "." + (address & 0xff);
		}

		public override string ToString()
		{
			return toString();
		}
	}
}
