using System;
using System.ComponentModel;
using System.Net;

namespace scdesigner
{
	/// <summary>
	/// A web client that downloads in the background and reports each download, finished,
	/// failed or cancelled, through one callback with the caller's user state and the text to show
	/// when the download failed.
	/// </summary>
	public class WebClient : System.Net.WebClient
	{
		public SCDeviceProtocolWebResource.DownloadCompleted DownloadCompletedCallback;

		public WebClient()
		{
			DownloadDataCompleted += new DownloadDataCompletedEventHandler(WebClient_DownloadDataCompleted);
		}

		public void DownloadDataAsync(Uri address, object userState, string alternateText)
		{
			DownloadDataAsync(address, new object[] { userState, alternateText });
		}

		public void CancelRequest()
		{
			if (IsBusy)
			{
				CancelAsync();
			}
		}

		private void WebClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
		{
			object[] state = e.UserState as object[];
			object userState = state != null ? state[0] : e.UserState;
			string alternateText = state != null ? (string)state[1] : "";
			byte[] result = (e.Cancelled || e.Error != null) ? null : e.Result;
			if (DownloadCompletedCallback != null)
			{
				DownloadCompletedCallback(e.Cancelled, userState, result, alternateText);
			}
		}
	}
}
