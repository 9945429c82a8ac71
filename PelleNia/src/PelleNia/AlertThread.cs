/*
 * Runs an endless polling loop that turns new feed items and due reminders into queued text
 * messages. Each pass has the feed database update with NewItemCallback as the per-item callback,
 * then scans the reminders, then sleeps for a minute. NewItemCallback splits an item into lines of
 * at most 160 characters and queues each one to the user's cell number. The loop runs inside the
 * constructor, so creating the object never returns and blocks the calling thread.
 */
using System;
using System.Collections.Specialized;
using SoldeTro;

namespace PelleNia
{
	/// <summary>
	/// Background loop that sends feed alerts and due reminders.
	/// </summary>
	public class AlertThread
	{
		private MessageManager messageManager;
		// Remove the given number of leading characters
		private string RemoveStart(string str, int chars)
		{
			// A string shorter than the count gives an empty string instead of throwing.
			if(str.Length >= chars)
			{
				return str.Substring(chars);
			}
			return "";
		}
		void NewItemCallback(RssObjects.RssFeed feed, string ItemTitle, string ItemBody, System.DateTime pubDate)
		{
			bool IssueAlert = true;

			// When feeds update only while idle and the user is active, the lines are still built
			// but none are queued.
			if(messageManager.RssDB.SubscribedFeeds.OnlyUpdateWhenIdle == true)
			{
				if(messageManager.IsUserIdle == false)
				{
					IssueAlert = false; // don't send message
				}
			}
			string Title = feed.Title;
			if(feed.ShortName != null)
			{
				Title = feed.ShortName;
			}

			// Gotta deal with 160 character message limit, so chop them up
			StringCollection Lines = new StringCollection();
			string TagStr;
			if(ItemTitle == null || ItemTitle.Length == 0)
			{
				TagStr = Title;
			}
			else
			{
				TagStr = Title + "-" + ItemTitle;
			}
			string SubjectStr = ItemBody;
			// Fits in one message: for title "News", item "Storm" and a 100-character body, 10 + 2
			// + 100 = 112.
			if((TagStr.Length + 2 + SubjectStr.Length) <= 160) // ': ' delimiter
			{
				Lines.Add(TagStr + ": " + SubjectStr);
			}
			else
			{
				string firstTag = TagStr + " 1/10: ";
				string subsequentTag = Title + " 1/10: ";
				// Estimates the segment count with the wider "1/10" placeholder, so each estimated
				// segment holds one character fewer than the real single-digit "1/N" tag allows.
				// For tag "News-Storm" and a 300-character body, the first segment holds 143 and
				// leaves 157; later segments hold 149 each, so 157 → 8 → -141 gives 3 segments.
				int totalLen = SubjectStr.Length - (160 - firstTag.Length);
				int totalSegs = 1;
				while(totalLen > 0)
				{
					totalLen -= 160 - subsequentTag.Length;
					totalSegs++;
				}
				if(totalSegs > 5)
				{
					// Text past the fifth segment is dropped.
					totalSegs = 5; // limit overflow
				}

				string curTag = String.Format("{0} 1/{1}: ", TagStr, totalSegs);
				// For that example, "News-Storm 1/3: " is 16 characters, so 144 body characters
				// fit and 156 remain.
				int firstLen = 160 - curTag.Length;
				curTag += SubjectStr.Substring(0, firstLen);
				Lines.Add(curTag); // first one
				SubjectStr = this.RemoveStart(SubjectStr, firstLen);

				// Stops when the body runs out or the cap is reached. Continuations carry only the
				// feed title: "News 2/3: " leaves room for 150 characters, and the last 6 go into
				// part 3.
				for(int i = 2; (SubjectStr.Length > 0) && (i <= totalSegs); i++)
				{
					curTag = String.Format("{0} {1}/{2}: ", Title, i, totalSegs);
					int currLen = 160 - curTag.Length;
					if(SubjectStr.Length >= currLen)
					{
						curTag += SubjectStr.Substring(0, currLen);
						SubjectStr = SubjectStr.Substring(currLen);
					}
					else
					{
						curTag += SubjectStr;
						SubjectStr = "";
					}
					Lines.Add(curTag);
				}
			}
			if(IssueAlert == true)
			{
				foreach(string curLine in Lines)
				{
					// send to the msg queue for processing
					SendMessageContext sendMsgContext = new SendMessageContext(messageManager);
					sendMsgContext.DestinationPhoneNumber = Contact.StripPhoneNumber(messageManager.UserCellNumber);
					sendMsgContext.DestinationContact = null;
					sendMsgContext.TargetForm = null;
					sendMsgContext.ReceiptRequested = false;
					sendMsgContext.MessageText = curLine;
					messageManager.QueueMessage(sendMsgContext);
				}
			}
		}
		public AlertThread(MessageManager messageManager)
		{
			this.messageManager = messageManager;
			while(true)
			{
				if(messageManager.RssDB != null)
				{
					messageManager.RssDB.UpdateFeeds(new RssObjects.RssDb.NewItemDelegate(NewItemCallback));
				}
				if(messageManager.Reminders != null)
				{
					foreach(Reminder curEntry in messageManager.Reminders.Reminders)
					{
						// A reminder fires only in the 30 minutes after SendNext; one missed for
						// longer stays unsent unless SendNext changes.
						if((curEntry.Sent == false) &&
							(System.DateTime.Now > curEntry.SendNext) &&
							(System.DateTime.Now < curEntry.SendNext.AddMinutes(30)))
						{
							SendMessageContext sendMsgContext = new SendMessageContext(messageManager);
							sendMsgContext.DestinationPhoneNumber = Contact.StripPhoneNumber(curEntry.PhoneNumber);
							sendMsgContext.DestinationContact = null;
							sendMsgContext.TargetForm = null;
							sendMsgContext.ReceiptRequested = false;
							sendMsgContext.MessageText = curEntry.Message;
							messageManager.QueueMessage(sendMsgContext);
							// Marking it as sent stops the next minute's pass from queuing it
							// again.
							curEntry.Sent = true;
						}
					}
				}
				System.Threading.Thread.Sleep(60000); // 60 seconds
			}
		}
	}
}
