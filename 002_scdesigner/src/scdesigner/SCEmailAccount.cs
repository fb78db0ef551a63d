/*
 * Declares an ApplicationException subtype that can carry a message, and a struct that pairs an
 * integer EmailId with a Uid string.
 */
using System;
using System.Net.Sockets;
namespace scdesigner
{
	public class Pop3Exception : ApplicationException
	{
		public Pop3Exception() 
		{
		}
		public Pop3Exception(string ErrorMessage) : base(ErrorMessage) 
		{
		}
	}
	public struct EmailUid
	{
		public int EmailId;
		public string Uid;
		public EmailUid(int EmailId, string Uid)
		{
			this.EmailId = EmailId;
			this.Uid = Uid;
		}
	}

}
