namespace ICSharpCode.SharpZipLib.Zip
{
	/// <summary>
	/// The possible compression methods.
	/// </summary>
	public enum CompressionMethod
	{
		/// <summary>
		/// Store uncompressed
		/// </summary>
		Stored   = 0,
		/// <summary>
		/// Compressed using Deflate algorithm
		/// </summary>
		Deflated = 8,
		/// <summary>
		/// Compressed using the enhanced deflate algorithm
		/// </summary>
		Deflate64 = 9,
		/// <summary>
		/// BZip2
		/// </summary>
		BZip2 = 11,
		/// <summary>
		/// WinZip special for AES encryption
		/// </summary>
		WinZipAES = 99,
	}
}
