using System;

namespace scdesigner
{
    /// <summary>
    /// Outgoing bytes are sent unchanged.
    /// </summary>
    public class SCDeviceProtocolSCMaster16 : SCDeviceProtocol
    {
        public override void Initialize()
        {
            Connection.Connected = true;
        }

        /// <summary>
        /// called when sending a command or smartdata object
        /// transforms a byte[] using the current protocol so that the device
        /// at the other end can make sense of the data
        /// </summary>
        /// <param name="bytes_out"></param>
        /// <returns></returns>
        public override Byte[] ProcessOutput(Byte[] bytes_out)
        {
            return (bytes_out);
        }
        /// <summary>
        /// Incoming bytes are discarded, so no awaited response is ever matched through this
        /// protocol.
        /// </summary>
        public override void ProcessInput(Byte[] bytes_out)
        {
        }

        /// <summary>
        /// Unlike Initialize, this leaves Connection.Connected unchanged.
        /// </summary>
        public override void Shutdown()
        {

        }
    }
}
