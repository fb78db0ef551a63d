/*
 * Connection-type container that returns fixed tunnelling codes: type 0x0004, options 0x0002 and
 * 0x0000, plus EIBConnection's request and ack values.
 */
using System;

namespace ABB.i_bus.eibN146
{
	public class TunnellingConnectionType : CEMIConnectionTypeInfoContainer 
	{
		override public Int16 getConnectionTypeCode() 
		{
			return 0x0004;
		}

		override public Int16[] getConnectionOptions()
		{
			// A new array on each call, so callers cannot alter each other's copy.
			return new Int16[2] { 0x0002, 0x0000 };
		}

		override public Int16 getRequest()
		{
			return EIBConnection.TUNNELLING_REQUEST;
		}

		override public Int16 getAck()
		{
			return EIBConnection.TUNNELLING_ACK;
		}
	}
}
