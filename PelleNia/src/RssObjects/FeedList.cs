using System;
using System.Collections;
using System.Xml.Serialization;

namespace RssObjects {
	//------------------------------------------------------------------------------------
	// All known feeds, each with its Subscribed flag; saved as feeds.xml.
	public class FeedList {
		[XmlArrayItem(typeof(RssFeed))]
		public ArrayList Feeds = new ArrayList();
		public bool OnlyUpdateWhenIdle = false;
	}
}
