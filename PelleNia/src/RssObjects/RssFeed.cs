/*
 * Plain data for one feed, written out as part of the feed list.
 */
using System;

namespace RssObjects {
	//------------------------------------------------------------------------------------
	public class RssFeed {
		public string Url;
		public string Title;
		public string ShortName;
		public bool Subscribed;
	}
}
