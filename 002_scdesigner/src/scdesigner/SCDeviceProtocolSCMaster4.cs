using System.Management;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;


namespace scdesigner
{
	/// <summary>
	/// This is the device protocol for the 
	/// SC Master 4
	/// </summary>
	public class SCDeviceProtocolSCMaster4 : SCDeviceProtocol
	{
		/// <summary>
		/// initialize the device
		/// </summary>
		override public void Initialize()
		{
			// No handshake or reply from the controller is awaited; the connection is flagged as
			// connected as soon as the protocol is initialized.
			this.Connection.Connected = true;
		}

        /// <summary>
        /// Process the stream of bytes sent to the
        /// device
        /// </summary>
        /// <param name="bytes_out">stream of bytes to the device</param>
        /// <returns>the processed bytes</returns>
        override public byte[] ProcessOutput(byte[] bytes_out)
        {
            // Bytes pass through unchanged, with no framing or checksum added, so the same array
            // reference the caller supplied is returned.
            return bytes_out;
        }

        /// <summary>
        /// Process the stream of bytes coming from the device
        /// </summary>
        /// <param name="bytes_out">stream of bytes from the device</param>
        override public void ProcessInput(byte[] bytes_out)
        {

        }

		/// <summary>
		/// virtual protocol to shutdown this device
		/// </summary>
        override public void Shutdown()
		{
		}

    }
}
