// Stands in for MapiMailMessage of the Simple MAPI mail helper. There is no MAPI mail program
// here: ShowDialog files the message as an RFC 822 draft (.eml) in the drafts folder instead of
// opening the mail program's compose window.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace SCDesigner.Helper
{
	/// <summary>
	/// A mail with subject, body, recipients and attached files, handed to the mail program by
	/// ShowDialog.
	/// </summary>
	public class MapiMailMessage
	{
		/// <summary>
		/// The recipient class passed to the mail program.
		/// </summary>
		public enum RecipientType : int
		{
			To = 1,
			CC = 2,
			BCC = 3
		}

		/// <summary>
		/// The structures handed to the mail program.
		/// </summary>
		internal class MAPIHelperInterop
		{
			[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			public struct MapiRecipDesc
			{
				public int Reserved;
				public int RecipientClass;
				public string Name;
				public string Address;
				public int eIDSize;
				public IntPtr EntryID;
			}
		}

		private string subject;
		private string body;
		private RecipientCollection recipients = new RecipientCollection();
		private List<string> files = new List<string>();

		public MapiMailMessage(string subject, string body)
		{
			this.subject = subject;
			this.body = body;
		}

		public RecipientCollection Recipients
		{
			get { return recipients; }
		}

		public List<string> Files
		{
			get { return files; }
		}

		/// <summary>
		/// The folder the drafts are filed in: MAPI_DRAFTS if set, else "mapi-drafts" in the temp
		/// folder.
		/// </summary>
		private static string DraftsFolder
		{
			get
			{
				string folder = Environment.GetEnvironmentVariable("MAPI_DRAFTS");
				return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "mapi-drafts") : folder;
			}
		}

		/// <summary>
		/// Hands the message to the mail program, which files it as a draft. The recipients go
		/// through their interop representation, as the mail program receives them. A file that
		/// does not exist fails the whole message.
		/// </summary>
		public void ShowDialog()
		{
			foreach (string file in files)
			{
				if (!File.Exists(file)) throw new FileNotFoundException("Attachment not found", file);
			}

			List<string> to = new List<string>();
			List<string> cc = new List<string>();
			using (RecipientCollection.InteropRecipientCollection interop = recipients.GetInteropRepresentation())
			{
				int size = Marshal.SizeOf(typeof(MAPIHelperInterop.MapiRecipDesc));
				for (int i = 0; i < recipients.Count; i++)
				{
					MAPIHelperInterop.MapiRecipDesc desc = (MAPIHelperInterop.MapiRecipDesc)Marshal.PtrToStructure(new IntPtr(interop.Handle.ToInt64() + (long)i * size), typeof(MAPIHelperInterop.MapiRecipDesc));
					string address = desc.Address == null ? desc.Name : desc.Name + " <" + desc.Address + ">";
					if (desc.RecipientClass == (int)RecipientType.To) to.Add(address);
					else if (desc.RecipientClass == (int)RecipientType.CC) cc.Add(address);
				}
			}

			string boundary = "=_" + Guid.NewGuid().ToString("N");
			StringBuilder mail = new StringBuilder();
			mail.Append("To: ").Append(string.Join(", ", to.ToArray())).Append("\r\n");
			if (cc.Count > 0) mail.Append("Cc: ").Append(string.Join(", ", cc.ToArray())).Append("\r\n");
			mail.Append("Subject: ").Append(EncodeHeader(subject ?? "")).Append("\r\n");
			mail.Append("Date: ").Append(DateTime.UtcNow.ToString("r")).Append("\r\n");
			mail.Append("X-Unsent: 1\r\n");
			mail.Append("MIME-Version: 1.0\r\n");
			mail.Append("Content-Type: multipart/mixed; boundary=\"").Append(boundary).Append("\"\r\n\r\n");
			mail.Append("--").Append(boundary).Append("\r\n");
			mail.Append("Content-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\n");
			mail.Append(Base64Lines(Encoding.UTF8.GetBytes(body ?? "")));
			foreach (string file in files)
			{
				mail.Append("--").Append(boundary).Append("\r\n");
				mail.Append("Content-Type: application/octet-stream; name=\"").Append(EncodeHeader(Path.GetFileName(file))).Append("\"\r\n");
				mail.Append("Content-Disposition: attachment; filename=\"").Append(EncodeHeader(Path.GetFileName(file))).Append("\"\r\n");
				mail.Append("Content-Transfer-Encoding: base64\r\n\r\n");
				mail.Append(Base64Lines(File.ReadAllBytes(file)));
			}
			mail.Append("--").Append(boundary).Append("--\r\n");

			Directory.CreateDirectory(DraftsFolder);
			File.WriteAllText(Path.Combine(DraftsFolder, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + boundary.Substring(2, 8) + ".eml"), mail.ToString(), Encoding.ASCII);
		}

		private static string EncodeHeader(string text)
		{
			foreach (char c in text)
			{
				if (c > 126 || c < 32 || c == '"') return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "?=";
			}
			return text;
		}

		private static string Base64Lines(byte[] data)
		{
			string encoded = Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks);
			return encoded.Length == 0 ? "" : encoded + "\r\n";
		}
	}
}
