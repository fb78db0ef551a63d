// Stands in for OpenSSL.Crypto (CryptoKey, MessageDigest, MessageDigestContext) of the OpenSSL.NET
// wrapper; key reading and signing are done by BouncyCastle.
using System;
using System.IO;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using OpenSSL.Core;

namespace OpenSSL.Crypto
{
	/// <summary>
	/// A private key read from PEM: PKCS#8 ("PRIVATE KEY", "ENCRYPTED PRIVATE KEY") or the
	/// traditional RSA/DSA/EC forms, encrypted or not.
	/// </summary>
	public class CryptoKey
	{
		internal readonly AsymmetricKeyParameter Key;

		private CryptoKey(AsymmetricKeyParameter key)
		{
			Key = key;
		}

		public static CryptoKey FromPrivateKey(BIO bio, string passwd)
		{
			string label;
			string pem = bio.ReadPemBlock(delegate (string name) { return name.EndsWith("PRIVATE KEY", StringComparison.Ordinal); }, out label);
			if (pem == null) throw new InvalidOperationException("No private key in the buffer");
			object read = new PemReader(new StringReader(pem), new Password(passwd)).ReadObject();
			AsymmetricCipherKeyPair pair = read as AsymmetricCipherKeyPair;
			AsymmetricKeyParameter key = pair != null ? pair.Private : read as AsymmetricKeyParameter;
			if (key == null || !key.IsPrivate) throw new InvalidOperationException("Not a private key: " + label);
			return new CryptoKey(key);
		}

		private class Password : IPasswordFinder
		{
			private readonly string password;

			public Password(string password)
			{
				this.password = password;
			}

			public char[] GetPassword()
			{
				return (password ?? "").ToCharArray();
			}
		}
	}

	/// <summary>
	/// A digest algorithm by name.
	/// </summary>
	public class MessageDigest
	{
		internal readonly string Name;

		private MessageDigest(string name)
		{
			Name = name;
		}

		public static MessageDigest SHA1
		{
			get { return new MessageDigest("SHA1"); }
		}
	}

	/// <summary>
	/// Signs with a digest: the digest of the data, signed with the key (PKCS#1 v1.5 for RSA).
	/// </summary>
	public class MessageDigestContext
	{
		private readonly MessageDigest digest;

		public MessageDigestContext(MessageDigest md)
		{
			if (md == null) throw new ArgumentNullException("md");
			digest = md;
		}

		public byte[] Sign(byte[] msg, CryptoKey pkey)
		{
			string algorithm = pkey.Key is Org.BouncyCastle.Crypto.Parameters.RsaKeyParameters ? "RSA"
				: pkey.Key is Org.BouncyCastle.Crypto.Parameters.DsaKeyParameters ? "DSA" : "ECDSA";
			ISigner signer = SignerUtilities.GetSigner(digest.Name + "with" + algorithm);
			signer.Init(true, pkey.Key);
			signer.BlockUpdate(msg, 0, msg.Length);
			return signer.GenerateSignature();
		}
	}
}
