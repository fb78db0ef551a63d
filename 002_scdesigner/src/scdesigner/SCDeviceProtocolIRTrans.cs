/*
 * Pass-through protocol: Initialize only marks the connection as connected, output bytes go out
 * unchanged, and input bytes are handed to the controller's IncomingBytesProcessor through
 * SCDesigner.App.Invoke, with its exceptions ignored.
 */
using System;
using System.Net.Sockets;

namespace scdesigner
{
	public class SCDeviceProtocolIRTrans : SCDeviceProtocol
	{
		public override void Initialize()
		{
			Connection.Connected = true;
		}

		public override byte[] ProcessOutput(byte[] bytes_out)
		{
			return bytes_out;
		}

		public override void ProcessInput(byte[] received)
		{
			// process input
			if (Connection.Controller.IncomingBytesProcessor != null)
				try{SCDesigner.App.Invoke(Connection.Controller.IncomingBytesProcessor, new object[] { received });}
				catch(Exception){}
		}

		public override void Shutdown()
		{
		}
	}
}
