/*
 * Serves as a connection protocol that downloads an RSS or RDF feed on a background thread and
 * exposes its items to callers. Initialize starts a thread that refetches the feed from URL every
 * RefreshInterval minutes and sets Connection.Connected after each success. Any error other than
 * an abort stops the loop and reports through Connection. GetCurrentItem and GetAllRSSHeadlines
 * read whichever Feed the thread stored last.
 */
using System;
using System.Threading;

namespace scdesigner
{
	public class SCDeviceProtocolRSSFeed : SCDeviceProtocol
	{
		Thread DownloadItemsThread;
		public string URL;
		public int RefreshInterval = 1;
		/// <summary>
		/// Starts a century in the past, so the first download always counts as newer.
		/// </summary>
		public DateTime LastUpdate = DateTime.Now.AddYears(-100);
		public bool RDF;
		RssReader Reader;
		RssFeed Feed;

		public override void Initialize()
		{
			DownloadItemsThread = new Thread(new ThreadStart(Download));		
			DownloadItemsThread.Priority = ThreadPriority.BelowNormal;
			DownloadItemsThread.Start();
		}

		void Download()
		{
			try
			{
				// Loops until aborted or until a retrieval fails; a failure ends polling for good,
				// because the catch blocks sit outside the loop.
				while(true)
				{
					Reader = new RssReader();
					Reader.RdfMode = this.RDF;

					Feed = Reader.Retrieve(URL);
					LastUpdate = DateTime.Now;
					Connection.Connected = true;
					// RefreshInterval is in minutes: the default of 1 sleeps 60000 ms.
					Thread.Sleep(RefreshInterval*60000);
				}
			}
			catch(ThreadAbortException)
			{
			}
			catch(Exception e)
			{
				Connection.Connected = false;
				Connection.ErrorMessage = e.Message;
				Connection.Error();
			}
		}

		public override void ProcessInput(byte[] bytes_in)
		{
		}
		
		public override byte[] ProcessOutput(byte[] bytes_out)
		{
			return bytes_out;

		}

		public override void Shutdown()
		{
			Connection.Connected = false;

			try
			{
				DownloadItemsThread.Abort();
			}
			catch(Exception)
			{
			}
			Reader = null;
			DownloadItemsThread = null;
		}

		internal RssItem GetCurrentItem(int offset)
		{
			RssItem item;
			lock(this)
			{
				try
				{
					// Any failure, such as an offset past the end or no feed downloaded yet, falls
					// through to an empty item.
					item = (RssItem)Feed.Items[offset];
				}
				catch(Exception)
				{
					item = new RssItem();
				}
			}
			return item;
		}

		/// <summary>
		/// Reads Feed directly, so it needs a completed download. Example: titles A, B, C with
		/// max_number 2 and separator " - " give "A - B"; line_break 1 gives "A\r\n - \r\nB".
		/// </summary>
		internal string GetAllRSSHeadlines(int max_number, string separator, int line_break)
		{
			string feeds="";
			for(int x=0;x<Feed.Items.Count;x++)
			{
				if(x>=max_number) break;
				feeds += ((RssItem)Feed.Items[x]).Title;
				// Adds a separator only between titles, never after the last one shown.
				if(x<Feed.Items.Count-1 && x<max_number-1) 
				{
					if(line_break==1) feeds += "\r\n";
					feeds += separator;
					if(line_break==1) feeds += "\r\n";
				}
			}
			return feeds;
		}
	}
}
