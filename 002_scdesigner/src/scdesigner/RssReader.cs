using System;
using System.Net;
using System.Xml;

namespace scdesigner
{
	/// <summary>
	/// Reads an RSS 2.0 feed, or in RdfMode an RSS 1.0 (RDF) feed, whose items stand beside the
	/// channel instead of inside it. Errors are reported in the feed's ErrorMessage.
	/// </summary>
	public class RssReader
	{
		public bool RdfMode = false;

		/// <summary>
		/// Never throws. Download, parse and missing-channel errors end up in ErrorMessage. Items
		/// added before the error stay in Items, and fields not yet reached keep their defaults.
		/// </summary>
		public RssFeed Retrieve(string url)
		{
			RssFeed feed = new RssFeed();
			feed.Items = new RssItems();
			try
			{
				XmlDocument document = new XmlDocument();
				using (System.Net.WebClient client = new System.Net.WebClient())
				{
					document.LoadXml(client.DownloadString(url));
				}
				// Only direct children of the root are searched, and by local name, so a namespace
				// prefix on channel does not stop it being found.
				XmlNode channel = FindChild(document.DocumentElement, "channel");
				if (channel == null)
				{
					throw new Exception("No channel in feed");
				}
				feed.Title = Text(channel, "title");
				feed.Description = Text(channel, "description");
				feed.Link = Text(channel, "link");
				feed.Language = Text(channel, "language");
				feed.Copyright = Text(channel, "copyright");
				feed.Webmaster = Text(channel, "webMaster");
				feed.PubDate = Text(channel, "pubDate");
				feed.LastBuildDate = Text(channel, "lastBuildDate");
				feed.Category = Text(channel, "category");
				feed.Generator = Text(channel, "generator");
				feed.Ttl = Text(channel, "ttl");
				feed.Rating = Text(channel, "rating");
				feed.Skiphours = Text(channel, "skipHours");
				feed.Skipdays = Text(channel, "skipDays");
				feed.ManagingEditor = Text(channel, "managingEditor");

				// In RdfMode the items are siblings of channel under the root; otherwise they are
				// children of channel.
				XmlNode itemParent = RdfMode ? document.DocumentElement : channel;
				foreach (XmlNode node in itemParent.ChildNodes)
				{
					if (node.LocalName != "item") continue;
					RssItem item = new RssItem();
					item.Title = Text(node, "title");
					item.Description = Text(node, "description");
					item.Link = Text(node, "link");
					item.Author = Text(node, "author");
					item.Comments = Text(node, "comments");
					item.Pubdate = Text(node, "pubDate");
					item.Guid = Text(node, "guid");
					XmlNode enclosure = FindChild(node, "enclosure");
					// An enclosure without a url attribute gives "", the same as no enclosure.
					item.Enclosure = (enclosure != null && enclosure.Attributes["url"] != null) ? enclosure.Attributes["url"].Value : "";
					feed.Items.Add(item);
				}
			}
			catch (Exception e)
			{
				feed.ErrorMessage = e.Message;
			}
			return feed;
		}

		private static XmlNode FindChild(XmlNode parent, string name)
		{
			foreach (XmlNode node in parent.ChildNodes)
			{
				if (node.LocalName == name) return node;
			}
			return null;
		}

		/// <summary>
		/// A missing element yields "" rather than null, so every feed and item field is a string.
		/// </summary>
		private static string Text(XmlNode parent, string name)
		{
			XmlNode node = FindChild(parent, name);
			return node == null ? "" : node.InnerText;
		}
	}
}
