namespace scdesigner
{
	public partial class SCLanApi
	{
		/// <summary>
		/// Copies a discovered module out of the native structure's fixed buffers into the managed
		/// module description.
		/// </summary>
		internal static unsafe SCLanModuleStruct CopyData(TDISCOVERY_STRUCT module)
		{
			SCLanModuleStruct result = new SCLanModuleStruct();
			result.Detected = module.Detected;
			// Copy reads exactly the given count: 6 bytes for the MAC, 4 for each address, 2 for
			// each port.
			result.MACAddr = Copy(module.MACAddr, 6);
			result.IPAddr = Copy(module.IPAddr, 4);
			result.SubnetMask = Copy(module.SubnetMask, 4);
			result.GatewayAddr = Copy(module.GatewayAddr, 4);
			result.TCPUserPort = Copy(module.TCPUserPort, 2);
			result.TCPMirrorPort = Copy(module.TCPMirrorPort, 2);
			result.UDPUserPort = Copy(module.UDPUserPort, 2);
			result.BoxType = module.BoxType;
			result.VendorID = module.VendorID;
			result.Reserved = module.Reserved;
			result.IOSlotInfo = new TIO_SLOT[8];
			// The native slot info holds 8 interleaved byte pairs: type at 2i, vendor at 2i+1.
			// Slot 3, for example, uses bytes 6 and 7.
			for (int i = 0; i < 8; i++)
			{
				result.IOSlotInfo[i].IOType = module.IOSlotInfo[i * 2];
				result.IOSlotInfo[i].IOVendor = module.IOSlotInfo[i * 2 + 1];
			}
			return result;
		}

		/// <summary>
		/// There is no bounds check, so source must hold at least length bytes.
		/// </summary>
		private static unsafe byte[] Copy(byte* source, int length)
		{
			byte[] result = new byte[length];
			for (int i = 0; i < length; i++)
			{
				result[i] = source[i];
			}
			return result;
		}
	}
}
