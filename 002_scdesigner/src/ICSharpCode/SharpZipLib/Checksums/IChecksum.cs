using System;

namespace ICSharpCode.SharpZipLib.Checksums
{
	/// <summary>
	/// Interface to compute a data checksum
	/// </summary>
	public interface IChecksum
	{
		/// <summary>
		/// Returns the data checksum computed so far.
		/// </summary>
		long Value
		{
			// The value is a long, so checksums wider than int fit without sign loss.
			get;
		}
		
		/// <summary>
		/// Resets the data checksum as if no update was ever called.
		/// </summary>
		void Reset();
		
		/// <summary>
		/// Adds one byte to the data checksum.
		/// </summary>
		/// <param name="bval">the data value to add. The high byte of the int is ignored.</param>
		void Update(int bval);
		
		/// <summary>
		/// Updates the data checksum with the bytes taken from the array.
		/// </summary>
		/// <param name="buffer">Buffer to update the checksum with</param>
		void Update(byte[] buffer);
	
		/// <summary>
		/// Adds the byte array to the data checksum.
		/// </summary>
		/// <param name="buf">The buffer which contains the data</param>
		/// <param name="off">The offset in the buffer where the data starts</param>
		/// <param name="len">the number of data bytes to add.</param>
		void Update(byte[] buf, int off, int len);
	}
}
