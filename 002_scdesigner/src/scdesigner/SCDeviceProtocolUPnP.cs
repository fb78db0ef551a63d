/*
 * Implements a protocol whose Initialize starts a below-normal-priority thread running
 * FindDevices. That method is empty, so the thread exits at once. Output passes through unchanged
 * and input is ignored. Shutdown aborts the thread and marks the connection disconnected.
 */
using System;
using System.Threading;

namespace scdesigner
{
	public class SCDeviceProtocolUPnP : SCDeviceProtocol
	{
		Thread FindDevicesThread;
	
		public override void Initialize()
		{
			FindDevicesThread = new Thread(new ThreadStart(FindDevices));		
			FindDevicesThread.Priority = ThreadPriority.BelowNormal;
			FindDevicesThread.Start();
		}

		void FindDevices()
		{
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
			try
			{
				// Abort errors, such as an unstarted or null thread, are swallowed so the
				// connection is still marked disconnected.
				FindDevicesThread.Abort();
			}
			catch(Exception)
			{
			}
			FindDevicesThread = null;
			Connection.Connected = false;

		}
	}
}
