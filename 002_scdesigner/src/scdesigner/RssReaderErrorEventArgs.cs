/*
 * Event arguments carrying a single settable message string.
 */
using System;


namespace scdesigner
{
	public class RssReaderErrorEventArgs : EventArgs
	{
		private string message;
		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}
    }
}
