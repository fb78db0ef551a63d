using System;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// Defines the contents of the general bit flags field for an archive entry.
	/// </summary>
	[Flags]
	enum GeneralBitFlags : int
	{
		/// <summary>
		/// Bit flags, so values combine with bitwise OR; Method is a two-bit mask (0x0006) rather
		/// than a single flag.
		/// </summary>
		Encrypted = 0x0001,
		Method = 0x0006,
		Descriptor = 0x0008,
		Reserved = 0x0010,
		Patched = 0x0020,
		StrongEncryption = 0x0040,
		EnhancedCompress = 0x1000,
		HeaderMasked = 0x2000
	}
}
