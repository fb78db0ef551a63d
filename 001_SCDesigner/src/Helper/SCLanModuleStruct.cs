/*
 * A mutable value type holding one SC LAN module record: a detected flag, address and port fields
 * as byte arrays, three single bytes and an I/O slot array.
 */
namespace SCDesigner.Helper
{
    public struct SCLanModuleStruct
    {
        public bool Detected;
        public byte[] MACAddr;
        public byte[] IPAddr;
        public byte[] SubnetMask;
        public byte[] GatewayAddr;
        public byte[] TCPUserPort;
        public byte[] TCPMirrorPort;
        public byte[] UDPUserPort;
        public byte BoxType;
        public byte VendorID;
        public byte Reserved;
        public TIO_SLOT[] IOSlotInfo;
    }//eof struct
}//eof namespace 
