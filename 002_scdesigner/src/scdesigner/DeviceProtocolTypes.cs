/*
 * Declares callback signatures, a read-mode enum and two module discovery records:
 * TDISCOVERY_STRUCT holds its fields in inline fixed-size byte buffers, while SCLanModuleStruct
 * has the same named fields as managed arrays, with IOSlotInfo as a TIO_SLOT array.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Management;
using scdesigner.IPhone;

namespace scdesigner
{
    public delegate void TraceHandler(String TraceText);
    public delegate void WarningHandler(String WarningText, String Response);

    // Wings check
    public enum WingsReadMode
    {
	    Normal = 0,
	    MsgOpenExpectLength = 1,
	    MsgOpenExpectFlag = 2,
	    MsgOpenExpectBody = 3,
    }
    // SCLan discovery module structure
    public struct SCLanModuleStruct
    {
	    public bool Detected;
	    /// <summary>
	    /// These arrays stay null until assigned, and copying the struct copies only the
	    /// references.
	    /// </summary>
	    public Byte[] MACAddr;
	    public Byte[] IPAddr;
	    public Byte[] SubnetMask;
	    public Byte[] GatewayAddr;
	    public Byte[] TCPUserPort;
	    public Byte[] TCPMirrorPort;
	    public Byte[] UDPUserPort;
	    public Byte BoxType;
	    public Byte VendorID;
	    public Byte Reserved;
	    public TIO_SLOT[] IOSlotInfo;
    }

    //sccomm
    public struct TDISCOVERY_STRUCT
    {
        public Boolean Detected;
        /// <summary>
        /// Fixed buffers need an unsafe context and keep the bytes inside the struct itself.
        /// </summary>
        public unsafe fixed byte MACAddr[6];
        public unsafe fixed byte IPAddr[4];
        public unsafe fixed byte SubnetMask[4];
        public unsafe fixed byte GatewayAddr[4];
        public unsafe fixed byte TCPUserPort[2];
        public unsafe fixed byte TCPMirrorPort[2];
        public unsafe fixed byte UDPUserPort[2];
        public Byte BoxType;
        public Byte VendorID;
        public Byte Reserved;
        /// <summary>
        /// Sixteen bytes fit eight two-byte TIO_SLOT entries.
        /// </summary>
        public unsafe fixed byte IOSlotInfo[8 * 2];
    }
    public struct TIO_SLOT
    {
        public Byte IOType;
        public Byte IOVendor;
    }
}
