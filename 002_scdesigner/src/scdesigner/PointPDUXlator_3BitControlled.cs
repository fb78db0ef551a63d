/*
 * Encodes and decodes a point whose value is a direction bit (0x08) plus a 3-bit step field
 * (0x07), for three subtypes stored as rows in one static EICLMap. Both constructors fill that map
 * on first use, and the keyed constructor then selects the subtype's row into pointType_Minor.
 * getASDUasString reads the bits from pdu[0]. setASDUfromString and the setters store direction
 * and step in fields, which getAPDUByteArray packs together with servicetype into two bytes.
 */
using System;

namespace ABB.i_bus.eibN146
{
	public class PointPDUXlator_3BitControlled : PointPDUXlator
	{
		private bool increase;
		private short value;

		/// <summary>
		/// Shared by all instances and filled by initMap only while still null.
		/// </summary>
		private static EICLMap eiclMap = null;

		/// <summary>
		/// Each row holds the type key, a description, then the two direction labels taken from
		/// index 2 and index 3 of a PointPDUXlator_Boolean table.
		/// </summary>
		public static string[] DPT_Control_Dimming = 
		{
			"1.007","Dimming", 
			PointPDUXlator_Boolean.DPT_STEP[2],
			PointPDUXlator_Boolean.DPT_STEP[3]
		};
		public static string[] DPT_Control_Blinds = 
		{
			"1.008", "Blinds", 
			PointPDUXlator_Boolean.DPT_UPDOWN[2],
			PointPDUXlator_Boolean.DPT_UPDOWN[3]
		};
		public static string[] DPT_Mode_Boiler = 
		{
			"1.014", "Boiler", 
			PointPDUXlator_Boolean.DPT_INPUTSOURCE[2],
			PointPDUXlator_Boolean.DPT_INPUTSOURCE[3]
		};	

		public PointPDUXlator_3BitControlled(String _PointType_Minor_Key)
			: base()
		{
			initMap();
			pdu = new short[1];
			// A key other than the three registered ones gives null from the map and is rejected
			// below.
			pointType_Minor =  eiclMap.get(_PointType_Minor_Key);
			if (pointType_Minor == null)
			{
				throw new Exception("Unknown service type");
			}
		}

		public PointPDUXlator_3BitControlled()
			: base()
		{
			initMap();
		}

		private void initMap()
		{
			if(eiclMap == null) 
			{
				eiclMap = new EICLMap();
				eiclMap.put(PointPDUXlator_3BitControlled.DPT_Control_Dimming[0],
					PointPDUXlator_3BitControlled.DPT_Control_Dimming);
				eiclMap.put(PointPDUXlator_3BitControlled.DPT_Control_Blinds[0],
					PointPDUXlator_3BitControlled.DPT_Control_Blinds);
				eiclMap.put(PointPDUXlator_3BitControlled.DPT_Mode_Boiler[0],
					PointPDUXlator_3BitControlled.DPT_Mode_Boiler);
			}
		}

		public short getASDUValueField()
		{
			return (short)(pdu[0] & 0x07);
		}

		public bool getASDUControlBit()
		{
			bool tmpBool = true;	
			if ((pdu[0] & 0x08)==0x00)
				tmpBool = false;	
			return tmpBool;
		}

		public void setASDUControlBit(bool _Direction)
		{
			increase = _Direction;
		}

		/// <summary>
		/// returns the ASDU as a string
		/// </summary>
		/// <returns>string version of the ASDU</returns>
		public override string getASDUasString()
		{
			string retStr = "";
			// The flag is inverted, so a set 0x08 bit selects the label at index 3. Example:
			// dimming with pdu[0] = 0x0B has step 3 and the bit set, giving DPT_STEP[3] + " 3
			// steps".
			bool tmpControlBit = !this.getASDUControlBit();

			// A zero step is shown as "break" whatever the direction bit is.
			if((pdu[0]&0x07) == 0x00)
			{
				retStr += "break";
			}
			else if(pointType_Minor[0].Equals(PointPDUXlator_3BitControlled.DPT_Control_Dimming[0]))
			{
				if(!tmpControlBit) 
				{
					retStr += PointPDUXlator_Boolean.DPT_STEP[3];
				}
				else 
				{
					retStr += PointPDUXlator_Boolean.DPT_STEP[2];
				}
				retStr += " " + this.getASDUValueField() + " steps";
			} 
			else if(pointType_Minor[0].Equals(PointPDUXlator_3BitControlled.DPT_Control_Blinds[0]))
			{
				if(!tmpControlBit) 
				{
					retStr += PointPDUXlator_Boolean.DPT_UPDOWN[3];
				}
				else 
				{
					retStr += PointPDUXlator_Boolean.DPT_UPDOWN[2];
				}
				retStr += " " + this.getASDUValueField() + " steps";
			} 

			else if(pointType_Minor[0].Equals(PointPDUXlator_3BitControlled.DPT_Mode_Boiler[0]))
			{
				if(!tmpControlBit) 
				{
					retStr += PointPDUXlator_Boolean.DPT_INPUTSOURCE[3];
				}
				else
				{
					retStr += PointPDUXlator_Boolean.DPT_INPUTSOURCE[2];
				}
				// For a boiler, the field value 4 is shown as Mode 3, and values 1 and 2 are shown
				// as themselves. setASDUfromString maps 3 back to 4.
				if (this.getASDUValueField() == 4)
				{
					retStr += " Mode " + (this.getASDUValueField()-1);
				}
				else
				{
					retStr += " Mode " + this.getASDUValueField();
				}
			}
			return retStr;
		}

		public override byte[] getAPDUByteArray()
		{
			pdu = new short[1];
			// servicetype goes to bits 6 and up, and only service type 2 adds the direction and
			// step bits. Example: servicetype 2, increase true, value 5 gives 0x80|0x08|0x05 =
			// 0x8D, returned high byte first as {0x00, 0x8D}.
			pdu[0] = (short)(servicetype<<6);

			if(servicetype == 0x02)
			{
				if(increase) 
				{
					pdu[0] = (short)(pdu[0] | 0x08);
				} 
				else 
				{
					pdu[0] = (short)(pdu[0] & ~(0x08));
				}
				pdu[0] = (short)((pdu[0] | (value & 0x07)));
			}
			return new byte[] { (byte)((pdu[0] & 0xff00) >> 8), (byte)(pdu[0] & 0x00ff)};
		}

		public void setASDUValueField(short stepValue)
		{
			// The boiler check runs before the range check, so a boiler value of 3 gets the boiler
			// message.
			if(pointType_Minor[0].Equals(PointPDUXlator_3BitControlled.DPT_Mode_Boiler[0])
				&& stepValue != 0x00 
				&& stepValue != 0x01 
				&& stepValue != 0x02 
				&& stepValue != 0x04) 
			{
				throw new Exception("Value must be 0, 1, 2 or 4");
			}
			if(stepValue < 0x00 || stepValue > 0x07) 
			{
				throw new Exception("Value must be inside [0..7]");
			}
			value = stepValue;
		}

		public override void setASDUfromString(String _ASDU)
		{	
			String[] tmpSValues;
			// Accepts "<label> <n>" or "<label> Mode <n>", the forms getASDUasString produces. A
			// missing token throws IndexOutOfRangeException and a non-numeric token throws
			// FormatException.
			tmpSValues = _ASDU.Split(new char[] {' '});
			string tmp1 = tmpSValues[0];
			// change the direction with respect to the app_note_eicl_dpt
			if(tmp1.Equals(PointPDUXlator_Boolean.DPT_INPUTSOURCE[3])
				|| tmp1.Equals(PointPDUXlator_Boolean.DPT_UPDOWN[3])
				|| tmp1.Equals(PointPDUXlator_Boolean.DPT_STEP[3]))
			{
				// A label from index 3 sets increase, matching the set 0x08 bit that
				// getASDUasString shows with that label.
				this.increase = true;
			} 
			else if(tmp1.Equals(PointPDUXlator_Boolean.DPT_INPUTSOURCE[2])
				|| tmp1.Equals(PointPDUXlator_Boolean.DPT_UPDOWN[2])
				|| tmp1.Equals(PointPDUXlator_Boolean.DPT_STEP[2]))
			{
				this.increase = false;
			}
			else
			{
				throw new Exception("Pdu string not found");
			}
			// A boiler point reads "<label> Mode <n>", as getASDUasString shows it: mode 3 is the value 4.
			if(tmpSValues[1].Equals("Mode"))
			{
				short tmpMode = Convert.ToInt16(tmpSValues[2]);
				this.setASDUValueField(tmpMode == 3 ? (short)4 : tmpMode);
				return;
			}
			this.setASDUValueField(Convert.ToInt16(tmpSValues[1]));
		}

		public override String getPointTypeMinor()
		{
			return pointType_Minor[0];
		}

		public override EICLMap getMinorTypes()
		{
			// Returns the shared static map itself, so changes made through it affect every
			// instance.
			return eiclMap;
		}
	}
}
