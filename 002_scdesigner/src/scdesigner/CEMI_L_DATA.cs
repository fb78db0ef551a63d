using System;
using System.IO;
namespace ABB.i_bus.eibN146
{
	/// <summary>
	/// CEMI L-Data Structure
	/// </summary>
	public class CEMI_L_DATA : CEMI 
	{

		public const byte PRIORITY_SYSTEM = 0x00;
		public const byte PRIORITY_URGENT = 0x02 << 2;
		public const byte PRIORITY_NORMAL = 0x01 << 2;
		public const byte PRIORITY_LOW = 0x03 << 2;
		public const short MC_L_DATASET = 0x10;
		public const short MC_L_DATAREQ = 0x11;
		public const short MC_L_DATACON = 0x2E;
		public const short MC_L_DATAIND = 0x29;

		private short messagecode;
		private short addilength;
		private ushort ctrl1;
		private ushort ctrl2;
		private EIB_Address saddr;
		private EIB_Address daddr;
		private short apci_length;
		private byte[] data;

		/// <summary>
		/// _Data must not be null. The message code must be one of the four MC_ values, the source
		/// must not be a group address, and _Data must hold at most 16 bytes.
		/// </summary>
		public CEMI_L_DATA(short _Messagecode, EIB_Address _Source, EIB_Address _Dest, byte[] _Data)
		{
			// Check Messagecode
			switch (_Messagecode) 
			{
				case MC_L_DATAREQ:
				case MC_L_DATACON:
				case MC_L_DATAIND:
				case MC_L_DATASET:
					break;
				
				default:
					throw new Exception("Unknown message code");
			}
			messagecode = _Messagecode;
			// toByteArray writes its own fixed additional-info bytes whatever this field holds.
			addilength = 0x00; // At the moment, no addi informations are supported

			// ctrl1:
			// 1	Ack Service byte[0]
			// 2	reserved(0)
			// 2	Hop count byte[0]
			// 3	Repeated byte[0]
			// 0	reserved(0)

			// ctrl2:
			// 1	Group= 1\ byte[1]
			// 2	Privileg= 0\Hop count Byte[1]
			// 1	extended frame format
			// 4	0

			// CONTROL1 FIELD
			ctrl1 = 0x00;
			// CONTROL2 FIELD
			ctrl2 = 0x60;// First 4 bit = 0(extended frame format), bit 6 = reserved, bit 7 = Hop count = 110 = 6

			// CONTROL1 FIELD -> priority
			setPriority(CEMI_L_DATA.PRIORITY_NORMAL);

			// Bit 7 of ctrl2 marks a group destination.
			if(_Dest.isGroupAddress()) 
			{
				ctrl2 =(ushort)(ctrl2 | 0x80);
			}
			else
			{
				ctrl2 = (ushort)(ctrl2 & 0xFF7F);
			}

			// This must follow the group bit. The mask 0xF0 keeps bit 7 and the hop count. ctrl1
			// ends as 0x84, and ctrl2 ends as 0xE0 for a group destination or 0x60 otherwise.
			setFrameFormatStandard();

			// Check if Source is valid individual address
			saddr = _Source;
			if (saddr.isGroupAddress()) 
			{
				throw new Exception("Source address can't be of type group address");
			}
			daddr = _Dest;

			// Set APCI length 
			data = _Data;
			// Built this way, apci_length equals data.Length. For 2 bytes, toByteArray writes the
			// length byte 0xD1.
			apci_length =(short) this.data.Length;
			if(data.Length > 16)
			{
				throw new Exception("Maximum allowable TPDU length is 16 octets in this implementation");
			}
		}

		/// <summary>
		/// Create CEMI from byte array
		/// </summary>
		/// <param name="_CEMI">CEMI as byte array</param>
		public CEMI_L_DATA(byte[] _CEMI)
		{
			// Reads the message code, the additional-info length and both control bytes before
			// skipping. The skip therefore counts addilength - 2 bytes, and none when addilength
			// is below 3.
			MemoryStream MemStream = new MemoryStream(_CEMI);
			messagecode = (short)MemStream.ReadByte();
			addilength = (short)MemStream.ReadByte();
			// Skip addi field
			ctrl1 = (ushort)MemStream.ReadByte();
			ctrl2 = (ushort)MemStream.ReadByte();
			// jump over tcp addi field
			for(int i = 0; i < (addilength - 0x02); i++ )
			{
				MemStream.ReadByte();
			}	
			byte[] temp2 = new byte[2];
			MemStream.Read(temp2 , 0 , 2);
			saddr = new EIB_Address(temp2 , false);
			MemStream.Read(temp2,0,2);
			daddr = new EIB_Address(temp2 , true);
			int lengthfield = MemStream.ReadByte();
			// End of stream (-1) and values below 0xCF throw. 0xCF passes with apci_length -1 and
			// yields an empty data array.
			if (lengthfield < 0xCF)
			{
				throw new Exception("Invalid CEMI length field");
			}
			// For example, 0xD1 gives apci_length 1, and two data bytes are read.
			apci_length = (short)(lengthfield - 0xD0); // apci length + data
			// Stops the parse before it reads past the end, where ReadByte would return -1.
			if (apci_length + 0x01 > MemStream.Length - MemStream.Position)
			{
				throw new Exception("CEMI frame shorter than its length field");
			}
			// Here data.Length is apci_length + 1. apci_length is then set to data.Length, as when built from fields.
			data = new byte[apci_length + 0x01];
			for(int i = 0; i < apci_length + 0x01 ; ++i )
			{
				data[i] = (byte)MemStream.ReadByte();
			}
			apci_length = (short)data.Length;
		}

		/// <summary>
		/// Return cemi as byte array
		/// </summary>
		/// <return>cemi as byte array</return>
		public override byte[] toByteArray() {
			// Parsing this output reads 0x06 as addilength, 0x00 and the first fixed byte as the
			// control bytes, and skips the next four. Source and destination then line up.
			MemoryStream MemStream = new MemoryStream();
			try
			{
				MemStream.WriteByte((byte) messagecode);
				MemStream.WriteByte(0x06);
				MemStream.WriteByte(0x00);
					// Only the first of the five fixed bytes varies: 0x0F for two data bytes, 0x10
					// otherwise.
					if(data.Length == 0x02 ) 
					{ // additional information depend on APCI length
						MemStream.WriteByte(0x0F);
						MemStream.WriteByte(0x02);
						// TPDU-Informations
						MemStream.WriteByte(0x01);
						MemStream.WriteByte(0x29);
						MemStream.WriteByte(0xBC);
					}
					else 
					{
						MemStream.WriteByte(0x10);
						MemStream.WriteByte(0x02);
						MemStream.WriteByte(0x01);
						MemStream.WriteByte(0x29);// Data.ind
						MemStream.WriteByte(0xBC);// Frame info
					}

				MemStream.Write(saddr.toByteArray() , 0 , saddr.toByteArray().Length);
				MemStream.Write(daddr.toByteArray() , 0 , daddr.toByteArray().Length);
				// For 2 data bytes this writes 0xD1, which the parser turns back into 2 data
				// bytes.
				MemStream.WriteByte((byte) (0xD0 + apci_length-1));
				MemStream.Write(data , 0 , data.Length );
			}
			catch(IOException ex1)
			{
				throw new Exception(ex1.Message);
			}
			byte[] cemi = new byte[MemStream.Length];
			byte[] temp = MemStream.ToArray();
			Array.Copy(temp,cemi,cemi.Length);
			return cemi;
		}

		/// <summary>
		/// Return message code as short
		/// </summary>
		/// <return>message code</return>
		public override short getMessageCode() 
		{
			return messagecode;
		}
		/// <summary>
		/// Return EIB source address
		/// </summary>
		/// <return>EIB_Address</return>
		public EIB_Address getSourceAddress() 
		{
			return saddr;
		}
		/// <summary>
		/// Return EIB destination address
		/// </summary>
		/// <return>EIB_Address</return>
		public EIB_Address getDestinationAddress() 
		{
			return daddr;
		}
		/// <summary>
		/// Return data as byte array
		/// </summary>
		/// <return>byte array</return>
		public override byte[] getData() 
		{
			return data;
		}
		/// <summary>
		/// Return true if CEMI frame is extended
		/// </summary>
		/// <return>bool</return>
		public bool isExtendedFrame() 
		{
			// True when bit 7 of ctrl1 is clear. setFrameFormatStandard sets that bit, so
			// constructed frames report false.
			if((ctrl1 & 128) == 0x00) 
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Return true if CEMI frame is a repeated frame
		/// </summary>
		/// <return>bool</return>
		public bool isRepeatedFrame() 
		{
			// The flag is inverted: bit 5 clear means repeated.
			return(((ctrl1 & 32) == 0) ? true : false);//repeated flag
		}

		/// <summary>
		/// Set repeat frame flag
		/// </summary>
		/// <param name="_Repeat">true repeat frame, false don't repeat frame</param>
		public void setRepeatFlag(bool _Repeat) 
		{
			if (_Repeat) 
			{
				// The mask 0xDF also clears bits above the low byte.
				ctrl1 = (ushort)(ctrl1 & 0xDF); // SET REPEAT FLAG ZERO
			}
			else 
			{
				ctrl1 = (ushort)(ctrl1 | 0x20);// SET REPEAT FLAG ONE
			}
		}



		/// <summary>
		/// Return priority
		/// </summary>
		/// <return>priority byte</return>
		public Byte getPriority() 
		{
			// Priority lives in bits 2-3 and matches the PRIORITY_* constants, e.g. 0x04 for
			// normal.
			return (Byte)(ctrl1 & 0x0C);
		}
		/// <summary>
		/// Set priority
		/// </summary>
		/// <param name="_Priority">CEMI_L_DATA.PRIORITY_*</param>
		public void setPriority(Byte _Priority) 
		{
			// Clearing bits 2-3 first makes the new priority replace the old one. Values other
			// than PRIORITY_* would set further bits.
			ctrl1 = (ushort)(ctrl1 & 0xFFF3);
			ctrl1 = (ushort)(ctrl1 | _Priority);
		}

		/// <summary>
		/// Return true if an acknowledgment on this telegram is requested
		/// </summary>
		/// <return>bool</return>
		public bool getAcknowledgeRequested() 
		{
			// Bit 1 of ctrl1 is the acknowledge request.
			if((ctrl1 & 0x02) == 0) 
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Set acknowledgement request flag
		/// </summary>
		/// <param name="_bool">bool</param>
		public void setAcknowledgeRequest(bool _bool) 
		{
			if (_bool) 
			{
				ctrl1 = (ushort)(ctrl1 | 0x02);
			}
			else 
			{
				ctrl1 = (ushort)(ctrl1 & 0xFFFD);
			}
		}

		/// <summary>
		///  Return true if acknowledge frame is a positive one
		/// </summary>
		///  <return>bool</return>
		public bool isPositiveConfirmation() 
		{
			// Bit 0 set marks a negative confirmation.
			if((ctrl1 & 0x01) == 0x01) 
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Return Hop count
		/// </summary>
		/// <return>Hop count as byte</return>
		public byte getHopCount() 
		{
			// Hop count is bits 4-6 of ctrl2. The default 0x60 gives 6.
			return (byte) ((ctrl2 & 0x70) >> 4);
		}
		/// <summary>
		/// Sets Hop count, value can be between 0 and 7
		/// </summary>
		/// <param name="_hopcount">Hop count value between 0 and 7</param>
		public void setHopCount(byte _hopcount) 
		{
			// Values above 7 throw.
			if(_hopcount> 7 || _hopcount <0) throw new Exception("Hop count out of range");
			// The mask 0x8F keeps the group bit and the low nibble. For example, 0xE0 with hop
			// count 3 becomes 0xB0.
			ctrl2 = (ushort)(ctrl2 & 0x8F);
			ctrl2 =(ushort) (ctrl2 | (_hopcount << 4));
		}

		/// <summary>
		/// Set frameformat
		/// </summary>
		private void setFrameFormatStandard() 
		{
			ctrl1 = (ushort)(ctrl1 | 0x80);// SET FRAMEFORMAT ONE
			// Sets bit 7 of ctrl1 and clears the low nibble of ctrl2, keeping the group bit and
			// hop count.
			ctrl2 = (ushort)(ctrl2 & 0xF0);// SET FRAMEFORMAT ZERO
		}

		/// <summary>
		/// Return length of cemi structrure
		/// </summary>
		/// <return>cemi structure as int</return>
		public override int getStructLength()
		{
			// Nine plus apci_length, which equals data.Length.
			return 9+apci_length;
		}

	}
}
