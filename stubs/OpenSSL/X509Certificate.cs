// Stands in for OpenSSL.X509.X509Certificate of the OpenSSL.NET wrapper; the certificate is parsed
// by BouncyCastle.
using System;
using System.IO;
using Org.BouncyCastle.OpenSsl;
using OpenSSL.Core;

namespace OpenSSL.X509
{
	/// <summary>
	/// A certificate read from the next "CERTIFICATE" PEM block of a buffer.
	/// </summary>
	public class X509Certificate
	{
		private readonly Org.BouncyCastle.X509.X509Certificate certificate;

		public X509Certificate(BIO bio)
		{
			string label;
			string pem = bio.ReadPemBlock(delegate (string name) { return name == "CERTIFICATE" || name == "X509 CERTIFICATE" || name == "TRUSTED CERTIFICATE"; }, out label);
			if (pem == null) throw new InvalidOperationException("No certificate in the buffer");
			certificate = new PemReader(new StringReader(pem)).ReadObject() as Org.BouncyCastle.X509.X509Certificate;
			if (certificate == null) throw new InvalidOperationException("Not a certificate: " + label);
		}
	}
}
