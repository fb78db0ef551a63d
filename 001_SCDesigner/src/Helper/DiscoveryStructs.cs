/*
 * Declares fixed-layout records for a discovered network device, with addresses and ports stored
 * as inline byte arrays, plus a two-byte I/O slot entry.
 */
namespace SCDesigner.Helper
{
    /// <summary>
    /// Fixed byte buffers keep every address field inline in the struct, which requires the unsafe
    /// modifier and pointer-style access to read elements.
    /// </summary>
    public unsafe struct TDISCOVERY_STRUCT
    {
        public bool Detected;
        public fixed byte MACAddr[6];
        public fixed byte IPAddr[4];
        public fixed byte SubnetMask[4];
        public fixed byte GatewayAddr[4];
        public fixed byte TCPUserPort[2];
        public fixed byte TCPMirrorPort[2];
        public fixed byte UDPUserPort[2];
        public byte BoxType;
        public byte VendorID;
        public byte Reserved;
        public fixed byte IOSlotInfo[16];
    }

    public struct TIO_SLOT
    {
        public byte IOType;
        public byte IOVendor;
    }
}
