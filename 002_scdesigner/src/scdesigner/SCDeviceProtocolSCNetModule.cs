/*
 * Pass-through protocol driver for the SCNetModule device: Initialize only marks the inherited
 * Connection as connected, and ProcessOutput hands outgoing bytes back unchanged.
 */
using System.Net.Sockets;

namespace scdesigner
{	
	/// <summary>
	/// This class defines a SCNetModule Protocol Driver.
	/// </summary>
	public class SCDeviceProtocolSCNetModule : SCDeviceProtocol
	{		
		public override void Initialize()
		{			
			Connection.Connected = true;
		}       

        public override byte[] ProcessOutput(byte[] bytes_out)
        {
            return bytes_out;
        }

        public override void ProcessInput(byte[] bytes_out)
        {           
            
        }

        public override void Shutdown()
		{     		
		}
	}
}
