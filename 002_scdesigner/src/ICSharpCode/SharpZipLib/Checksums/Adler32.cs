using System;

namespace ICSharpCode.SharpZipLib.Checksums
{
	/// <summary>
	/// Computes Adler32 checksum for a stream of data.
	/// </summary>
	/// <remarks>
	/// An Adler32 checksum is not as reliable as a CRC32 checksum but a 
	/// lot faster to compute.<para/>
	/// The specification for Adler32 may be found in RFC 1950. 
	/// ZLIB Compressed Data Format Specification version 3.3)
	/// <para/>
	/// From that document:<para/>
	/// "ADLER32 (Adler-32 checksum)
	/// This contains a checksum value of the uncompressed data
	/// (excluding any dictionary data) computed according to Adler-32
	/// algorithm. This algorithm is a 32-bit extension and improvement
	/// of the Fletcher algorithm, used in the ITU-T X.224 / ISO 8073
	/// standard. See references [4] and [5] in Chapter 3, below)
	/// <para/>
	/// Adler-32 is composed of two sums accumulated per byte: s1 is
	/// the sum of all bytes, s2 is the sum of all s1 values. Both sums
	/// are done modulo 65521. s1 is initialized to 1, s2 to zero.  The
	/// Adler-32 checksum is stored as s2*65536 + s1 in most-
	/// significant-byte first (network) order."
	/// <para/>
	/// "8.2. The Adler-32 algorithm
	/// <para/>
	/// The Adler-32 algorithm is much faster than the CRC32 algorithm yet
	/// still provides an extremely low probability of undetected errors.
	/// <para/>
	/// The modulo on unsigned long accumulators can be delayed for 5552
	/// bytes, so the modulo operation time is negligible.  If the bytes
	/// are a, b, c, the second sum is 3a + 2b + c + 3, and so is a good
	/// checksum.  It is specified in Appendix D, with sample C code."<para/>
	/// Usage example:
	/// <code>
	/// Adler32 adlerChecksum = new Adler32();
	/// adlerChecksum.Update(myByteArray);
	/// Console.WriteLine("Adler32 checksum is: " + adlerChecksum.Value);
	/// </code>
	/// or
	/// <code>
	/// Adler32 adlerChecksum = new Adler32();
	/// adlerChecksum.Update(myByte);
	/// Console.WriteLine("Adler32 checksum is: " + adlerChecksum.Value);
	/// </code>
	/// </remarks>
	public sealed class Adler32 : IChecksum
	{
		#region Instance Fields
		/// <summary>
		/// Holds s2 in the high 16 bits and s1 in the low 16 bits. Between calls both halves stay
		/// below BASE.
		/// </summary>
		uint checksum;
		#endregion Instance Fields

		/// <summary>
		/// largest prime smaller than 65536
		/// </summary>
		static readonly uint BASE = 65521;

		#region Public API

		/// <summary>
		/// Returns the Adler32 checksum.
		/// </summary>
		public long Value {
			get {
				// The uint widens to long, so Value is never negative.
				return checksum;
			}
		}

		/// <summary>
		/// Creates a new instance of the Adler32 class.
		/// </summary>
		public Adler32()
		{
			Reset();
		}

		/// <summary>
		/// Resets the Adler32 checksum to the initial value.
		/// </summary>
		public void Reset()
		{
			// A value of 1 means s1 = 1 and s2 = 0, as the algorithm starts. An empty input leaves
			// Value at 1.
			checksum = 1;
		}

		/// <summary>
		/// Updates the checksum with the byte b.
		/// </summary>
		/// <param name="bval">
		/// the data value to add. The high byte of the int is ignored.
		/// </param>
		public void Update(int bval)
		{
			// We could make a length 1 byte array and call update again, but I
			// would rather not have that overhead
			uint s1 = checksum & 0xFFFF;
			uint s2 = checksum >> 16;

			// Only the low byte of bval is summed, so 0x1FF adds 255.
			s1 = (s1 + ((uint)bval & 0xFF)) % BASE;
			// s2 accumulates every s1. Two bytes a and b from the start state give s2 = 2a + b +
			// 2.
			s2 = (s1 + s2) % BASE;

			checksum = (s2 << 16) + s1;
		}

		/// <summary>
		/// Updates the checksum with an array of bytes.
		/// </summary>
		/// <param name="buffer">
		/// The source of the data to update with.
		/// </param>
		public void Update(byte[] buffer)
		{
			Update(buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Updates the checksum with the bytes taken from the array.
		/// </summary>
		/// <param name="buf">
		/// buffer an array of bytes
		/// </param>
		/// <param name="off">
		/// the start of the data used for this update
		/// </param>
		/// <param name="len">
		/// the number of bytes to use for this update
		/// </param>
		public void Update(byte[] buf, int off, int len)
		{
			if ( buf == null ) {
				throw new ArgumentNullException("buf");
			}

			// A len of zero passes and leaves the checksum unchanged.
			if ( (off < 0) || (len < 0) || ((off + len) > buf.Length) ) {
				throw new ArgumentOutOfRangeException();
			}

			uint s1 = checksum & 0xFFFF;
			uint s2 = checksum >> 16;

			while (len > 0) {
				// We can defer the modulo operation:
				// s1 maximally grows from 65521 to 65521 + 255 * 3800
				// s2 maximally grows by 3800 * median(s1) = 2090079800 < 2^31
				int n = 3800;
				if ( n > len ) {
					n = len;
				}
				len -= n;
				while ( --n >= 0 ) {
					s1 = s1 + (uint)(buf[off++] & 0xFF);
					s2 = s2 + s1;
				}
				s1 %= BASE;
				s2 %= BASE;
			}
			// Both s1 and s2 are below BASE here, so this gives the same result as the '+' in
			// Update(int).
			checksum = (s2 << 16) | s1;
		}
		#endregion
	}
}
