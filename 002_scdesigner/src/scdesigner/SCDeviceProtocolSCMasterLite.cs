
/*
 * A pass-through device protocol: initializing marks the connection as connected at once, outgoing
 * bytes come back unchanged, and input and shutdown do nothing.
 */
namespace scdesigner
{
    public class SCDeviceProtocolSCMasterLite : SCDeviceProtocol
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
