using System;
using System.Globalization;
using System.Text;

namespace ABB.i_bus.eibN146
{
	/// <summary>
	/// Translates between the application data of a group telegram and its text. The APDU is
	/// {TPCI/APCI high byte, APCI low bits with the 6-bit value}, followed by the data bytes of
	/// the longer types; pdu holds the bytes after the first. pointType_Minor is the datapoint
	/// type: {id, name, text for 0, text for 1}.
	/// </summary>
	public abstract class PointPDUXlator
	{
		public const int READ = 0;
		public const int RESPONSE = 1;
		public const int WRITE = 2;

		protected short[] pdu = new short[1];
		protected int servicetype = READ;
		public string[] pointType_Minor;

		protected PointPDUXlator()
		{
		}

		public int getServiceType()
		{
			return servicetype;
		}

		public void setServiceType(int _ServiceType)
		{
			servicetype = _ServiceType;
		}

		/// <summary>
		/// Reads the service type and the value bytes of a received APDU.
		/// </summary>
		public virtual void setAPDUByteArray(byte[] _APDU)
		{
			if (_APDU == null || _APDU.Length < 2)
			{
				throw new Exception("APDU too short");
			}
			servicetype = ((_APDU[0] & 0x03) << 2) | ((_APDU[1] & 0xc0) >> 6);
			pdu = new short[_APDU.Length - 1];
			for (int i = 1; i < _APDU.Length; i++)
			{
				pdu[i - 1] = _APDU[i];
			}
		}

		/// <summary>
		/// The APDU for the service type: a read carries no value.
		/// </summary>
		public virtual byte[] getAPDUByteArray()
		{
			if (servicetype == READ)
			{
				return new byte[] { 0x00, 0x00 };
			}
			byte[] result = new byte[pdu.Length + 1];
			result[0] = (byte)((servicetype >> 2) & 0x03);
			result[1] = (byte)(((servicetype & 0x03) << 6) | (pdu[0] & 0x3f));
			for (int i = 1; i < pdu.Length; i++)
			{
				result[i + 1] = (byte)pdu[i];
			}
			return result;
		}

		public abstract string getASDUasString();

		public abstract void setASDUfromString(string _ASDU);

		public virtual string getPointTypeMinor()
		{
			return pointType_Minor == null ? null : pointType_Minor[0];
		}

		public virtual EICLMap getMinorTypes()
		{
			return null;
		}
	}

	/// <summary>
	/// One bit in the APDU's low byte.
	/// </summary>
	public class PointPDUXlator_Boolean : PointPDUXlator
	{
		public static string[] DPT_NONE = { "1.000", "Boolean", "0", "1" };
		public static string[] DPT_SWITCH = { "1.001", "Switch", "Off", "On" };
		public static string[] DPT_STEP = { "1.007", "Step", "Decrease", "Increase" };
		public static string[] DPT_UPDOWN = { "1.008", "UpDown", "Up", "Down" };
		public static string[] DPT_INPUTSOURCE = { "1.014", "InputSource", "Fixed", "Calculated" };

		public PointPDUXlator_Boolean()
		{
			pointType_Minor = DPT_NONE;
		}

		public override string getASDUasString()
		{
			return pointType_Minor[(pdu[0] & 0x01) == 0 ? 2 : 3];
		}

		public override void setASDUfromString(string _ASDU)
		{
			string value = _ASDU.Trim();
			if (value.Equals(pointType_Minor[3]) || value.Equals("1") || value.ToLower().Equals("true"))
			{
				pdu = new short[] { 1 };
			}
			else if (value.Equals(pointType_Minor[2]) || value.Equals("0") || value.ToLower().Equals("false"))
			{
				pdu = new short[] { 0 };
			}
			else
			{
				throw new Exception("Pdu string not found");
			}
		}
	}

	/// <summary>
	/// One unsigned byte after the APCI.
	/// </summary>
	public class PointPDUXlator_8BitUnsigned : PointPDUXlator
	{
		public static string[] DPT_NONE = { "5.000", "8 Bit unsigned", "0", "255" };

		public PointPDUXlator_8BitUnsigned()
		{
			pointType_Minor = DPT_NONE;
		}

		public override string getASDUasString()
		{
			return pdu.Length > 1 ? pdu[1].ToString() : "0";
		}

		public override void setASDUfromString(string _ASDU)
		{
			int value = Convert.ToInt32(_ASDU.Trim());
			if (value < 0 || value > 255)
			{
				throw new Exception("Value must be inside [0..255]");
			}
			pdu = new short[] { 0, (short)value };
		}
	}

	/// <summary>
	/// KNX two-byte float: sign, 4-bit exponent, 11-bit mantissa; value = 0.01 * M * 2^E.
	/// </summary>
	public class PointPDUXlator_2ByteFloat : PointPDUXlator
	{
		public static string[] DPT_NONE = { "9.000", "2 Byte float", "-671088.64", "670760.96" };

		public PointPDUXlator_2ByteFloat()
		{
			pointType_Minor = DPT_NONE;
		}

		public override string getASDUasString()
		{
			if (pdu.Length < 3) return "0";
			int raw = ((pdu[1] & 0xff) << 8) | (pdu[2] & 0xff);
			int exponent = (raw >> 11) & 0x0f;
			int mantissa = raw & 0x07ff;
			if ((raw & 0x8000) != 0)
			{
				mantissa = mantissa - 2048;
			}
			double value = 0.01 * mantissa * Math.Pow(2, exponent);
			return Math.Round(value, 2).ToString(CultureInfo.InvariantCulture);
		}

		public override void setASDUfromString(string _ASDU)
		{
			double value = Double.Parse(_ASDU.Trim().Replace(',', '.'), CultureInfo.InvariantCulture);
			int mantissa = (int)Math.Round(value * 100);
			int exponent = 0;
			while ((mantissa < -2048 || mantissa > 2047) && exponent < 15)
			{
				mantissa = mantissa >> 1;
				exponent++;
			}
			if (mantissa < -2048 || mantissa > 2047)
			{
				throw new Exception("Value out of range");
			}
			int raw = (exponent << 11) | (mantissa & 0x07ff);
			if (mantissa < 0)
			{
				raw = raw | 0x8000;
			}
			pdu = new short[] { 0, (short)((raw >> 8) & 0xff), (short)(raw & 0xff) };
		}
	}

	/// <summary>
	/// Four unsigned bytes after the APCI, most significant first.
	/// </summary>
	public class PointPDUXlator_4ByteUnsigned : PointPDUXlator
	{
		public static string[] DPT_VALUE_4_UCOUNT = { "12.001", "Counter pulses", "0", "4294967295" };

		public PointPDUXlator_4ByteUnsigned()
		{
			pointType_Minor = DPT_VALUE_4_UCOUNT;
		}

		public override string getASDUasString()
		{
			uint value = 0;
			for (int i = 1; i < pdu.Length && i < 5; i++)
			{
				value = (value << 8) | (uint)(pdu[i] & 0xff);
			}
			return value.ToString();
		}

		public override void setASDUfromString(string _ASDU)
		{
			uint value = Convert.ToUInt32(_ASDU.Trim());
			pdu = new short[] { 0, (short)((value >> 24) & 0xff), (short)((value >> 16) & 0xff), (short)((value >> 8) & 0xff), (short)(value & 0xff) };
		}
	}

	/// <summary>
	/// Up to 14 ASCII characters after the APCI, padded with zeros.
	/// </summary>
	public class PointPDUXlator_String : PointPDUXlator
	{
		public static string[] DPT_String_ASCII = { "16.000", "String ASCII", "", "" };

		public PointPDUXlator_String()
		{
			pointType_Minor = DPT_String_ASCII;
		}

		public override string getASDUasString()
		{
			StringBuilder result = new StringBuilder();
			for (int i = 1; i < pdu.Length; i++)
			{
				if (pdu[i] == 0) break;
				result.Append((char)(pdu[i] & 0x7f));
			}
			return result.ToString();
		}

		public override void setASDUfromString(string _ASDU)
		{
			if (_ASDU.Length > 14)
			{
				throw new Exception("Maximum string length is 14 characters");
			}
			pdu = new short[15];
			byte[] ascii = Encoding.ASCII.GetBytes(_ASDU);
			for (int i = 0; i < ascii.Length; i++)
			{
				pdu[i + 1] = ascii[i];
			}
		}
	}
}
