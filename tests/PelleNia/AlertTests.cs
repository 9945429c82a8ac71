/*
 * Tests feed alerts, reminders and peer-to-peer pickup against an App, a gateway whose Outbox
 * records sends as "destination text" lines, and a loopback feed server. Because AlertThread's
 * loop never returns, Alerts builds its feed callback on an uninitialized instance, and AlertPass
 * runs the constructor on a background thread that the test aborts after its wait. Queued reads
 * the manager's message queue when no thread drains it. Data files are written before the app
 * starts, so the app loads them.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using PelleNia;
using RssObjects;
using Xunit;

namespace PelleNiaTests
{
	// RSS alerts, reminders and peer-to-peer pickup, and AlertThread's rules.
	public class AlertTests
	{
		// A file beside ContactList.xml, where MessageManager keeps feeds.xml and Reminders.xml.
		static string DataFile(string name)
		{
			// UserAppDataPath ends in a version folder; the ".." steps out of it.
			return Path.Combine(Application.UserAppDataPath, "..", name);
		}

		// AlertThread's constructor never returns, so its feed callback is reached on a bare instance.
		static RssDb.NewItemDelegate Alerts(MessageManager manager)
		{
			// GetUninitializedObject runs no constructor, so only messageManager is set; the
			// callback must not need any other field.
			object alerts = FormatterServices.GetUninitializedObject(typeof(AlertThread));
			Ui.SetField(alerts, "messageManager", manager);
			MethodInfo callback = typeof(AlertThread).GetMethod("NewItemCallback", BindingFlags.Instance | BindingFlags.NonPublic);
			return (RssDb.NewItemDelegate)Delegate.CreateDelegate(typeof(RssDb.NewItemDelegate), alerts, callback);
		}

		// What the message queue holds, as "destination text", when no message thread empties it.
		static string[] Queued(MessageManager manager)
		{
			// A queue that is emptied by a running send thread would show nothing here.
			return ((Queue)Ui.Field(manager, "queuedMessages")).Cast<SendMessageContext>()
				.Select(m => m.DestinationPhoneNumber + " " + m.MessageText).ToArray();
		}

		static Thread AlertPass(MessageManager manager)
		{
			// Being a background thread, the pass can't keep the test process alive; tests abort
			// it once they have seen what they wait for.
			Thread pass = new Thread(() => new AlertThread(manager)) { IsBackground = true };
			pass.Start();
			return pass;
		}

		static int Count(string text, string line)
		{
			// Counts whole lines, so a message sent twice gives 2 where Contains would only show
			// that it is there.
			return text.Split('\n').Count(l => l == line);
		}

		static Reminder Due(string number, string message, double minutes, bool sent = false)
		{
			Reminder r = new Reminder();
			r.PhoneNumber = number;
			r.Message = message;
			r.SendNext = DateTime.Now.AddMinutes(minutes);
			r.Sent = sent;
			return r;
		}

		// Feeds served on loopback; the paths asked for are kept.
		class FeedServer : IDisposable
		{
			/// <summary>
			/// HttpListener prefixes must end in "/", hence the trailing slash.
			/// </summary>
			public readonly string Url = "http://127.0.0.1:" + Gateway.FreePort() + "/";
			public readonly ArrayList Asked = ArrayList.Synchronized(new ArrayList());
			HttpListener listener = new HttpListener();

			public FeedServer()
			{
				listener.Prefixes.Add(Url);
				listener.Start();
				new Thread(Serve) { IsBackground = true }.Start();
			}

			void Serve()
			{
				try
				{
					// The loop ends when Dispose closes the listener and GetContext throws, which
					// the catch below takes.
					for (;;)
					{
						HttpListenerContext c = listener.GetContext();
						// Every path is logged before the answer, so a test can prove that a feed
						// was never fetched.
						Asked.Add(c.Request.Url.AbsolutePath);
						// "/rdf" gives an RSS 1.0 document with its elements in the default RSS
						// 1.0 namespace; any other path gives the same RSS 2.0 feed with one item
						// whose guid is a1.
						string xml = c.Request.Url.AbsolutePath == "/rdf"
							? "<rdf:RDF xmlns:rdf='http://www.w3.org/1999/02/22-rdf-syntax-ns#' xmlns='http://purl.org/rss/1.0/'><channel rdf:about='r'><title>RDF Feed</title></channel>" +
								"<item rdf:about='r1'><title>Headline R</title><description>Body R</description></item></rdf:RDF>"
							: "<rss version='2.0'><channel><title>Feed Two</title><item><title>Headline A</title><description>Body A</description><guid>a1</guid></item></channel></rss>";
						byte[] bytes = Encoding.UTF8.GetBytes(xml);
						c.Response.OutputStream.Write(bytes, 0, bytes.Length);
						c.Response.Close();
					}
				}
				catch (Exception)
				{
				}
			}

			public void Dispose()
			{
				listener.Close();
			}
		}

		[Fact]
		public void RssAlertsGoToOwnCell()
		{
			using (FeedServer feeds = new FeedServer())
			using (App app = new App())
			{
				// A path that does not exist gives an empty list to start from.
				RssDb db = new RssDb(null, "none");
				db.AddFeed(feeds.Url + "off", "Off", false);
				// No short name, so the alert uses the channel title read on the first poll.
				db.AddFeed(feeds.Url + "rss2", null, true);
				// Saved before app.Start so the app loads these two feeds.
				db.SaveFeedList(DataFile("feeds.xml"));
				app.Start();
				// The alert thread's pass at start: the channel title stands in for the missing short name.
				Ui.Wait(() => Gateway.Outbox.Contains("5550001111 Feed Two-Headline A: Body A\n"));

				Ui.Post(() => Ui.Call(app.Form, "rssMenuItem_Click", null, null));
				FeedForm form = Ui.WaitForShown<FeedForm>();
				CheckedListBox list = (CheckedListBox)Ui.Field(form, "feedListBox");
				Assert.Equal(new[] { "Off", "Feed Two" }, Ui.Run(() => list.Items.Cast<string>().ToArray()));
				Assert.Equal(new[] { 1 }, Ui.Run(() => list.CheckedIndices.Cast<int>().ToArray()));
				Ui.Post(() => ((Button)Ui.Field(form, "addButton")).PerformClick());
				// Clicking Add with an empty address brings up a message box with this resource
				// text.
				Assert.Equal(app.Manager.GetStringResource("FeedForm.NoAddressEntered"), Ui.AnswerMessageBox());
				Ui.Fill(form, "urlTextBox", feeds.Url + "rdf", "nameTextBox", "Rdf");
				Ui.Click(form, "addButton");
				Ui.Click(form, "okButton");

				// Reading the file back through a fresh RssDb shows that OK saved all three feeds
				// in order.
				FeedList saved = new RssDb(null, DataFile("feeds.xml")).SubscribedFeeds;
				Assert.Equal(new[] { false, true, true }, saved.Feeds.Cast<RssFeed>().Select(f => f.Subscribed).ToArray());
				Assert.Equal("Rdf", ((RssFeed)saved.Feeds[2]).ShortName);

				// A later pass sends only the new feed's item; the unsubscribed feed is never read.
				app.Manager.RssDB.UpdateFeeds(Alerts(app.Manager));
				Ui.Wait(() => Gateway.Outbox.Contains("5550001111 Rdf-Headline R: Body R\n"));
				Assert.Equal(1, Count(Gateway.Outbox, "5550001111 Feed Two-Headline A: Body A"));
				Assert.DoesNotContain("/off", feeds.Asked.Cast<string>());
			}
		}

		[Theory]
		[InlineData("News", "Item", 20, 1)]
		[InlineData(null, "", 20, 1)]
		[InlineData("News", "Item", 400, 3)]
		[InlineData("News", "Item", 2000, 5)]
		public void FeedItemsAreCutIntoSmsParts(string shortName, string itemTitle, int length, int parts)
		{
			using (App app = new App().Start(false))
			{
				RssFeed feed = new RssFeed();
				feed.Title = "Channel";
				feed.ShortName = shortName;
				// A body of a..z repeated, length characters long, so a missing or reordered part
				// changes the joined text.
				string body = string.Concat(Enumerable.Range(0, length).Select(i => (char)('a' + i % 26)));
				Alerts(app.Manager)(feed, itemTitle, body, DateTime.Now);

				string title = shortName ?? "Channel";
				string tag = itemTitle.Length > 0 ? title + "-" + itemTitle : title;
				string[] sent = Queued(app.Manager);
				Assert.Equal(parts, sent.Length);
				if (parts == 1)
				{
					Assert.Equal("5550001111 " + tag + ": " + body, sent[0]);
					return;
				}
				string text = "";
				for (int i = 0; i < parts; i++)
				{
					// The first part carries "title-itemTitle n/parts: ", later parts only "title
					// n/parts: ".
					string head = "5550001111 " + (i == 0 ? tag : title) + " " + (i + 1) + "/" + parts + ": ";
					Assert.StartsWith(head, sent[i]);
					// Each part, header included and the destination prefix left out, stays within
					// 160 characters.
					Assert.True(sent[i].Length - "5550001111 ".Length <= 160);
					text += sent[i].Substring(head.Length);
				}
				// Past the fifth part the rest is dropped.
				Assert.Equal(parts < 5 ? body : body.Substring(0, text.Length), text);
				Assert.True(parts < 5 || text.Length < body.Length);
			}
		}

		[Fact]
		public void IdleOnlyHoldsAlertsBackWhileUserIsActive()
		{
			using (App app = new App().Start(false))
			{
				Ui.Post(() => Ui.Call(app.Form, "rssMenuItem_Click", null, null));
				FeedForm form = Ui.WaitForShown<FeedForm>();
				Ui.Run(() => ((CheckBox)Ui.Field(form, "idleCheckBox")).Checked = true);
				Ui.Click(form, "okButton");
				// The idle check box is saved into the feed list as OnlyUpdateWhenIdle.
				Assert.True(new RssDb(null, DataFile("feeds.xml")).SubscribedFeeds.OnlyUpdateWhenIdle);

				RssFeed feed = new RssFeed();
				feed.ShortName = "News";
				Ui.UserIsActive();
				Assert.False(app.Manager.IsUserIdle);
				// The held item is not kept for later: the next call queues only "sent".
				Alerts(app.Manager)(feed, "Item", "held back", DateTime.Now);
				Assert.Empty(Queued(app.Manager));
				app.Manager.RssDB.SubscribedFeeds.OnlyUpdateWhenIdle = false;
				Alerts(app.Manager)(feed, "Item", "sent", DateTime.Now);
				Assert.Equal(new[] { "5550001111 News-Item: sent" }, Queued(app.Manager));
			}
		}

		[Fact]
		public void DueRemindersAreSentOnce()
		{
			using (App app = new App())
			{
				ReminderList list = new ReminderList();
				// A is a minute overdue, B 31 minutes overdue and C due in ten minutes.
				list.Reminders.Add(Due("5557770001", "Remind A", -1));
				list.Reminders.Add(Due("5557770001", "Remind B", -31));
				list.Reminders.Add(Due("5557770001", "Remind C", 10));
				using (StreamWriter w = new StreamWriter(DataFile("Reminders.xml")))
				{
					new XmlSerializer(typeof(ReminderList)).Serialize(w, list);
				}
				app.Start();
				app.AddContact("Bob", "5557770002");
				Ui.Wait(() => Gateway.Outbox.Contains("5557770001 Remind A\n"));
				// Waiting for Sent too means the form below shows, and saves, the updated flag.
				Ui.Wait(() => ((Reminder)app.Manager.Reminders.Reminders[0]).Sent);

				Ui.Post(() => Ui.Call(app.Form, "remindersMenuItem_Click", null, null));
				Form form = Ui.WaitForShown<ReminderForm>();
				ListView shown = (ListView)Ui.Field(form, "reminderList");
				// Index 1 is B; deleting it leaves A and C before the new reminder is added.
				Ui.Run(() => shown.Items[1].Selected = true);
				Ui.Click(form, "deleteButton");
				// The contact is picked by nick, and the saved reminder holds its number, as
				// asserted below.
				Ui.Fill(form, "toCombo", "Bob", "messageTextBox", "Remind D");
				Ui.Run(() => ((DateTimePicker)Ui.Field(form, "whenPicker")).Value = DateTime.Now.AddMinutes(-1));
				Ui.Click(form, "addButton");
				Assert.Equal(new[] { "5557770001", "5557770001", "Bob" }, Ui.Run(() => shown.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
				Ui.Click(form, "okButton");

				ReminderList saved;
				using (StreamReader r = new StreamReader(DataFile("Reminders.xml")))
				{
					saved = (ReminderList)new XmlSerializer(typeof(ReminderList)).Deserialize(r);
				}
				// B is gone, A kept its Sent flag, and the new reminder is saved unsent.
				Assert.Equal(new[] { "Remind A True", "Remind C False", "Remind D False" }, saved.Reminders.Cast<Reminder>().Select(x => x.Message + " " + x.Sent).ToArray());
				Assert.Equal("5557770002", ((Reminder)saved.Reminders[2]).PhoneNumber);

				// A second pass sends the new one only; A would have been queued before it.
				Thread pass = AlertPass(app.Manager);
				Ui.Wait(() => Gateway.Outbox.Contains("5557770002 Remind D\n"));
				pass.Abort();
				string outbox = Gateway.Outbox;
				Assert.Equal(1, Count(outbox, "5557770001 Remind A"));
				Assert.DoesNotContain("Remind B", outbox);
				Assert.DoesNotContain("Remind C", outbox);
			}
		}

		[Fact]
		public void RemindersGoOutOnlyWithinThirtyMinutesAfterTheirTime()
		{
			using (App app = new App().Start(false))
			{
				// Sends go out only up to 30 minutes after SendNext: -29.5 is sent, -30.5 is
				// skipped and stays unsent, +0.5 is not yet due, and one already sent is passed
				// over.
				app.Manager.Reminders.Reminders.Add(Due("5557770001", "late", -29.5));
				app.Manager.Reminders.Reminders.Add(Due("5557770001", "too late", -30.5));
				app.Manager.Reminders.Reminders.Add(Due("5557770001", "early", 0.5));
				app.Manager.Reminders.Reminders.Add(Due("5557770001", "again", -1, true));
				app.Manager.Reminders.Reminders.Add(Due("5557770002", "last", -1));
				Thread pass = AlertPass(app.Manager);
				// Waiting on the last entry relies on the pass handling the list in order.
				Ui.Wait(() => ((Reminder)app.Manager.Reminders.Reminders[4]).Sent);
				pass.Abort();
				Assert.Equal(new[] { "5557770001 late", "5557770002 last" }, Queued(app.Manager));
				Assert.Equal(new[] { true, false, false, true, true }, app.Manager.Reminders.Reminders.Cast<Reminder>().Select(r => r.Sent).ToArray());
			}
		}

		[Fact]
		public void PeerToPeerMessagesArePickedUp()
		{
			using (App app = new App().Start())
			{
				// The gateway holds a peer-to-peer send for a number that polled in the last minute.
				Gateway.Get("/Pickup.aspx?PhoneNumber=5550001111");
				SendMessageContext send = new SendMessageContext(app.Manager);
				send.DestinationPhoneNumber = "5550001111";
				send.MessageText = "Straight to you";
				// With AllowPeerToPeer the polling client picks the message up, so it shows in the
				// chat and never reaches the outbox.
				send.AllowPeerToPeer = true;
				send.ReceiptRequested = false;
				app.Manager.QueueMessage(send);

				ChatForm chat = null;
				// The lookup runs on the UI thread inside each poll, because the chat opens
				// asynchronously.
				Ui.Wait(() => (chat = Ui.Run(() => app.Manager.FindChatFormForContact(app.Manager.ContactList.FindByPhoneNumber("5550001111")))) != null);
				Ui.Wait(() => App.ChatText(chat).Contains("Straight to you"));
				Assert.DoesNotContain("Straight to you", Gateway.Outbox);
			}
		}
	}
}
