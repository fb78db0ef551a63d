/*
 * Base for device protocols that initialize, handle outgoing and incoming bytes, and shut down
 * over Connection.
 */
using System.Management;

namespace scdesigner
{
	public abstract class SCDeviceProtocol
	{
		public SCDeviceConnection Connection = null;

		public abstract void Initialize();
		public abstract byte[] ProcessOutput(byte[] bytes_out);
		public abstract void ProcessInput(byte[] bytes_out);
		public abstract void Shutdown();
	}
}
