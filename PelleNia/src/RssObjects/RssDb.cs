/*
 * Keeps a list of RSS feeds, reads and writes it as XML, and polls each subscribed feed, passing
 * every item not yet seen to a callback. AddFeed and UpdateFeeds share SubscribedFeeds.Feeds under
 * its SyncRoot. UpdateFeed fetches one feed over HTTP and reads its items. Seen items are held in
 * memory only, so a new RssDb reports every item again.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;

namespace RssObjects {
	//------------------------------------------------------------------------------------
	public class RssDb {
		/// <summary>
		/// pubDate is the item's parsed pubDate, or the time of the poll when it is missing or
		/// unparsable.
		/// </summary>
		public delegate void NewItemDelegate(RssFeed feed, string ItemTitle, string ItemBody, DateTime pubDate);

		public FeedList SubscribedFeeds;

		// items already handed to the delegate, by feed url and item key
		private Hashtable reportedItems = new Hashtable();

		/// <summary>
		/// A missing file, or one that fails to deserialize, leaves an empty FeedList instead of
		/// throwing.
		/// </summary>
		public RssDb(string CachePath, string FeedListPath) {
			SubscribedFeeds = new FeedList();
			if (!File.Exists(FeedListPath)) {
				return;
			}
			try {
				XmlSerializer serializer = new XmlSerializer(typeof(FeedList));
				TextReader reader = new StreamReader(FeedListPath);
				SubscribedFeeds = (FeedList)serializer.Deserialize(reader);
				reader.Close();
			} catch (Exception) {
				SubscribedFeeds = new FeedList();
			}
		}

		public RssFeed AddFeed(string Url, string Name, bool Subscribed) {
			RssFeed feed = new RssFeed();
			feed.Url = Url;
			feed.ShortName = Name;
			feed.Subscribed = Subscribed;
			lock(SubscribedFeeds.Feeds.SyncRoot) {
				SubscribedFeeds.Feeds.Add(feed);
			}
			return feed;
		}

		public void SaveFeedList(string Path) {
			TextWriter tw = null;
			try {
				XmlSerializer serializer = new XmlSerializer(typeof(FeedList));
				tw = new StreamWriter(Path);
				serializer.Serialize(tw, SubscribedFeeds);
				tw.Close();
			} catch (Exception) {
				if (tw != null) tw.Close();
			}
		}

		//--------------------------------------------------------------------
		public void UpdateFeeds(NewItemDelegate NewItem) {
			object[] feeds;
			// Copying under the lock lets the slow network reads below run without holding it;
			// feeds added meanwhile wait for the next call.
			lock(SubscribedFeeds.Feeds.SyncRoot) {
				feeds = SubscribedFeeds.Feeds.ToArray();
			}

			foreach (RssFeed feed in feeds) {
				if (!feed.Subscribed) continue;
				try {
					UpdateFeed(feed, NewItem);
				} catch (Exception) {
					// a feed that can't be read is tried again next time
				}
			}
		}

		private void UpdateFeed(RssFeed feed, NewItemDelegate NewItem) {
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			WebResponse response = WebRequest.Create(feed.Url).GetResponse();
			try {
				doc.Load(response.GetResponseStream());
			} finally {
				response.Close();
			}

			// RSS 0.9x and 2.0 items sit in <channel>, RSS 1.0 (RDF) items beside it in their namespace
			XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
			nsmgr.AddNamespace("rss", "http://purl.org/rss/1.0/");
			string prefix = "";
			// An RSS 2.0 document matches here; in an RDF document the elements sit in the RSS 1.0
			// namespace and match nothing, so rss: is used for all later paths.
			XmlNodeList items = doc.SelectNodes("//channel/item");
			if (items.Count == 0) {
				prefix = "rss:";
				items = doc.SelectNodes("//rss:item", nsmgr);
			}

			if (feed.Title == null || feed.Title.Length == 0) {
				feed.Title = GetText(doc, "//" + prefix + "channel/" + prefix + "title", nsmgr);
			}

			foreach (XmlNode item in items) {
				string title = GetText(item, prefix + "title", nsmgr);
				string body = GetText(item, prefix + "description", nsmgr);
				// guid and pubDate are looked up without the prefix, so in an RDF feed they come
				// back empty and the key rests on the link and the title.
				string key = feed.Url + "\n" + GetText(item, "guid", nsmgr) + "\n" +
					GetText(item, prefix + "link", nsmgr) + "\n" + title;
				if (reportedItems.ContainsKey(key)) continue;
				// Marked before the callback, so an item whose callback throws is not reported
				// again.
				reportedItems[key] = true;

				DateTime pubDate = DateTime.Now;
				string dateText = GetText(item, "pubDate", nsmgr);
				if (dateText.Length > 0) {
					try {
						pubDate = DateTime.Parse(dateText, CultureInfo.InvariantCulture);
					} catch (Exception) {
					}
				}

				NewItem(feed, title, body, pubDate);
			}
		}

		private static string GetText(XmlNode parent, string XPath, XmlNamespaceManager nsmgr) {
			// A missing node gives an empty string, never null, so callers can concatenate and
			// test Length.
			XmlNode node = parent.SelectSingleNode(XPath, nsmgr);
			if (node == null) {
				return "";
			}
			return node.InnerText.Trim();
		}
	}
}
