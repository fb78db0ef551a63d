/*
 * Base class for device connections. Subclasses supply Main, Close and Send, while this class
 * holds the shared address, protocol and controller. It turns changes to Connected and
 * ErrorMessage into a status refresh posted through SCDesigner.App.BeginInvoke. Error just closes
 * the connection.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace scdesigner
{
	public abstract class SCDeviceConnection
	{
		public string IP;
		public int Port = 0;
		bool innerConnected = false;
		string innerErrorMessage = "";
		public string ErrorMessage
		{
			get { return innerErrorMessage; }
			set
			{
				// Equal strings skip the refresh; a null on either side always counts as a change.
				bool equals = false;
				if (innerErrorMessage == null || value == null) equals = false;
				else equals = innerErrorMessage.Equals(value);
				if (!equals)
				{
					innerErrorMessage = value;
					UpdateStatusListViewItem();
				}
			}
		}
		public abstract void Main();
		public abstract void Close();
		protected byte[] Bytes;
		protected IPEndPoint RemoteEnd;
		public void Error()
		{
			Close();
		}
		public abstract void Send(byte[] bytes, bool wrapProtocol);
		public SCDeviceProtocol DeviceProtocol;
		public bool Connected
		{
			get { return innerConnected; }
			set
			{
				// With no Controller the value is stored but nothing is refreshed; with one, only
				// a real change refreshes.
				if (Controller != null)
				{
					if (innerConnected != value)
					{
						innerConnected = value;
						UpdateStatusListViewItem();
					}
				}
				else
				{
					innerConnected = value;
				}
			}
		}
		public SCDeviceConnectionController Controller;

		void UpdateStatusListViewItem()
		{
			try
			{
				if (Controller != null)
				{
					// The refresh is queued without waiting, so worker threads do not block on it;
					// exceptions from posting are discarded.
					SCDesigner.App.BeginInvoke(new EventHandler(Controller.UpdateStatusListViewItem));
				}
			}
			catch (Exception ex)
			{
			}
		}
	}
}
