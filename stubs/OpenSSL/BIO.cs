// Stands in for OpenSSL.Core.BIO of the OpenSSL.NET wrapper: a memory buffer read from the front.
using System;
using System.Text;

namespace OpenSSL.Core
{
	/// <summary>
	/// A read-once memory buffer of PEM text. Each object read from it moves the read position past
	/// that object, so a certificate and then a key can be read from one buffer in that order.
	/// </summary>
	public class BIO
	{
		private readonly string text;
		private int position;

		public BIO(byte[] buf)
		{
			if (buf == null) throw new ArgumentNullException("buf");
			text = Encoding.ASCII.GetString(buf);
		}

		/// <summary>
		/// Reads up to and including the next PEM block whose label passes the filter; blocks
		/// passed over on the way are consumed too. Returns null, and consumes everything, when
		/// there is none.
		/// </summary>
		internal string ReadPemBlock(Predicate<string> label, out string found)
		{
			found = null;
			while (true)
			{
				int begin = text.IndexOf("-----BEGIN ", position, StringComparison.Ordinal);
				if (begin < 0) break;
				int labelStart = begin + "-----BEGIN ".Length;
				int labelEnd = text.IndexOf("-----", labelStart, StringComparison.Ordinal);
				if (labelEnd < 0) break;
				string name = text.Substring(labelStart, labelEnd - labelStart);
				string endMarker = "-----END " + name + "-----";
				int end = text.IndexOf(endMarker, labelEnd, StringComparison.Ordinal);
				if (end < 0) break;
				position = end + endMarker.Length;
				if (label(name))
				{
					found = name;
					return text.Substring(begin, position - begin);
				}
			}
			position = text.Length;
			return null;
		}
	}
}
