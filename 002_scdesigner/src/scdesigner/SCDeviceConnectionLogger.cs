using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace scdesigner
{
	/// <summary>
	/// The log window of one connection: each sent and received message with its time, as text
	/// and as hex bytes. Connections hand their messages over with BeginInvoke on the two
	/// delegates; a message is a byte array or an already decoded text.
	/// </summary>
	public class SCDeviceConnectionLogger : Form
	{
		public delegate void LogMessage(object message);
		public LogMessage SentDelegate;
		public LogMessage ReceivedDelegate;

		private ListView log = new ListView();
		private const int MAX_ENTRIES = 1000;

		public SCDeviceConnectionLogger(SCDeviceConnectionController controller)
		{
			Text = controller.Name;
			Size = new Size(600, 300);
			ShowInTaskbar = false;
			log.Dock = DockStyle.Fill;
			log.View = View.Details;
			log.FullRowSelect = true;
			log.Columns.Add("Time", 80);
			log.Columns.Add("", 30);
			log.Columns.Add("Text", 220);
			log.Columns.Add("Hex", 250);
			Controls.Add(log);
			SentDelegate = new LogMessage(Sent);
			ReceivedDelegate = new LogMessage(Received);
			FormClosing += new FormClosingEventHandler(logger_FormClosing);
		}

		private void Sent(object message)
		{
			Add(">", message);
		}

		private void Received(object message)
		{
			Add("<", message);
		}

		private void Add(string direction, object message)
		{
			string text, hex = "";
			byte[] bytes = message as byte[];
			if (bytes != null)
			{
				text = Encoding.Default.GetString(bytes);
				StringBuilder builder = new StringBuilder();
				foreach (byte b in bytes) builder.Append(b.ToString("X2")).Append(' ');
				hex = builder.ToString().TrimEnd();
			}
			else
			{
				text = message == null ? "" : message.ToString();
			}
			if (log.Items.Count >= MAX_ENTRIES)
			{
				log.Items.RemoveAt(0);
			}
			ListViewItem item = log.Items.Add(new ListViewItem(new string[] { DateTime.Now.ToLongTimeString(), direction, text.Replace("\r", " ").Replace("\n", " "), hex }));
			item.EnsureVisible();
		}

		/// <summary>
		/// Closing only hides the log, so the connection keeps its logger.
		/// </summary>
		private void logger_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}
