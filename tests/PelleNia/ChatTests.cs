/*
 * Each test starts an App, works its forms through private field and handler names on the UI
 * thread using the Ui helpers, simulates a phone's traffic with Gateway.Phone, and checks sends as
 * "destination text" lines in Gateway.Outbox. Waits are polls, because incoming messages and
 * receipts open and fill chats asynchronously. Several tests change shared state such as PATH, the
 * thread culture or the X server's idle count, and put it back or start it over themselves.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using PelleNia;
using Xunit;

namespace PelleNiaTests
{
	// The chat window, sending and receiving, text to speech and idle forwarding. Numbers
	// 5557300xxx are this file's own, so the gateway's CLIENTDATA memory of other tests can't
	// reach them.
	public class ChatTests
	{
		static string Text(object form, string control)
		{
			// WinForms controls are read on the UI thread, so the read goes through Ui.Run.
			return Ui.Run(() => ((Control)Ui.Field(form, control)).Text);
		}

		static void Type(ChatForm chat, string text)
		{
			Ui.Run(() => ((TextBox)Ui.Field(chat, "MessageTextBox")).Text = text);
		}

		static ChatForm WaitForChat(App app, string number)
		{
			ChatForm chat = null;
			// An incoming message opens its chat asynchronously, so the lookup is polled until a
			// form turns up.
			Ui.Wait(() => (chat = Ui.Run(() => app.Manager.FindChatFormForContact(app.Manager.ContactList.FindByPhoneNumber(number)))) != null);
			return chat;
		}

		static bool Sent(string destination, string text)
		{
			// The trailing newline makes the match stop at the end of the message, so a longer
			// text with the same start does not count.
			return Gateway.Outbox.Contains(destination + " " + text + "\n");
		}

		/// <summary>
		/// max is the length of one message: 160 characters of plain text or 70 in Unicode.
		/// </summary>
		[Theory]
		[InlineData(false, 160)]
		[InlineData(true, 70)]
		public void CountsCharactersLeftAndSendsUnicodeWhenChosen(bool unicode, int max)
		{
			using (App app = new App(unicode ? "<supportunicode>true</supportunicode>" : "").Start())
			{
				ChatForm chat = app.ChatWith("5557300001");
				Assert.Equal(unicode, Ui.Run(() => ((CheckBox)Ui.Field(chat, "unicodeCheckBox")).Visible));
				Ui.Run(() => ((CheckBox)Ui.Field(chat, "unicodeCheckBox")).Checked = unicode);
				// Counting "Me: ", max - 5 letters use max - 1 characters, so 1 is left; with max
				// - 3 letters the count goes to -1 and Send is disabled.
				Type(chat, new string('a', max - 5));	// after "Me: "
				Assert.Equal("1 character remaining", Text(chat, "CharsRemainingLabel"));
				Type(chat, new string('a', max - 3));
				Assert.Equal("-1 characters remaining", Text(chat, "CharsRemainingLabel"));
				Assert.False(Ui.Run(() => ((Control)Ui.Field(chat, "SendButton")).Enabled));
				// Eight characters plus the four of "Me: " leave max - 12.
				Type(chat, "Γειά σου");
				Assert.Equal((max - 12) + " characters remaining", Text(chat, "CharsRemainingLabel"));
				Ui.Click(chat, "SendButton");
				// Without Unicode, each Greek letter goes out as "?".
				Ui.Wait(() => Sent("5557300001", "Me: " + (unicode ? "Γειά σου" : "???? ???")));
			}
		}

		[Fact]
		public void SendsCompressedTextAndShowsTheReceipt()
		{
			using (App app = new App().Start())
			{
				app.AddContact("Bob", "5557300002");
				ChatForm chat = app.ChatWith("5557300002");
				string text = "See you tomorrow, please translate it";
				// The preview and the count use the compressed text, not the text that was typed.
				string compressed = TextCompress.CompressString(text);
				Assert.NotEqual(text, compressed);
				Type(chat, text);
				Ui.Run(() => ((CheckBox)Ui.Field(chat, "compressionEnabledCheckBox")).Checked = true);
				Assert.Equal("Me: " + compressed, Text(chat, "previewLabel"));
				// 156 is 160 less the four characters of "Me: ".
				Assert.Equal((156 - compressed.Length) + " characters remaining", Text(chat, "CharsRemainingLabel"));
				Ui.Click(chat, "SendButton");
				Ui.Wait(() => Sent("5557300002", "Me: " + compressed));
				Assert.Equal("", Text(chat, "MessageTextBox"));
				// The gateway's receipt shows up as a line in the chat.
				Ui.Wait(() => App.ChatText(chat).Contains("Bob's phone received the message."));
				Assert.Contains("<b>Me:</b> " + compressed, App.ChatText(chat));
			}
		}

		[Fact]
		public void ShorthandAndGreetingsFillTheMessage()
		{
			using (App app = new App().Start())
			{
				ChatForm plain = app.ChatWith("5557300003");
				// The greeting button is hidden until IncludeJalvoVio is set; a chat opened after
				// that shows it.
				Assert.False(Ui.Run(() => ((Control)Ui.Field(plain, "loveButton")).Visible));
				app.Manager.IncludeJalvoVio = true;
				ChatForm chat = app.ChatWith("5557300004");

				Ui.Post(() => Ui.Call(chat, "abbreviationButton_MouseDown", null, null));
				AbbreviationForm abbreviations = Ui.WaitForForm<AbbreviationForm>();
				// A left click near the top of the list picks its first entry, which is inserted
				// followed by a space.
				Ui.Run(() => Ui.Call(abbreviations, "abbrevListBox_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
				Ui.Wait(() => Text(chat, "MessageTextBox") == "AFAIK ");

				Assert.True(Ui.Run(() => ((Control)Ui.Field(chat, "loveButton")).Visible));
				Ui.Post(() => Ui.Call(chat, "loveButton_MouseDown", null, null));
				GreetingForm greetings = Ui.WaitForForm<GreetingForm>();
				string second = Ui.Run(() =>
				{
					ListBox list = (ListBox)Ui.Field(greetings, "greetingListBox");
					list.SelectedIndex = 1;
					return (string)list.Items[1];
				});
				Ui.Click(greetings, "okButton");
				Ui.Wait(() => Text(chat, "MessageTextBox") == second);
			}
		}

		[Fact]
		public void FontAndSizeRenderTheHeadSaveAndClear()
		{
			using (App app = new App().Start())
			{
				app.AddContact("Carol", "5557300005");
				ChatForm chat = app.ChatWith("5557300005");
				Ui.Run(() => chat.AppendTextToHTML("Hello Carol"));
				string font = Ui.Run(() =>
				{
					ComboBox fonts = (ComboBox)Ui.Field(chat, "fontComboBox");
					fonts.SelectedIndex = fonts.Items.Count - 1;
					((ComboBox)Ui.Field(chat, "fontSizeComboBox")).SelectedIndex = 3;
					return (string)fonts.SelectedItem;
				});
				string head = String.Format(app.Manager.GetStringResource("ChatForm.WelcomeHtml"), font, 4, "Carol");
				Assert.Equal(font, app.Manager.ChatFontName);
				Assert.Equal("large", app.Manager.ChatFontSize);
				Assert.StartsWith(head + "\n", App.ChatText(chat));
				string page = (string)Ui.Field(chat, "htmlPath");
				// The page file on disk starts with the same head line.
				Assert.Equal(head, File.ReadAllLines(page)[0]);

				// Save: the handler's SaveFileDialog, Mono's own form, answered with a file name.
				string saved = Path.Combine(app.Folder, "saved.html");
				Ui.Post(() => Ui.Call(chat, "saveButton_Click", null, null));
				Form dialog = Ui.WaitForForm(f => f.GetType().Name == "DialogForm");
				Ui.Run(() =>
				{
					FileDialog owner = (FileDialog)Ui.Field(dialog, "owner");
					// The suggested file name is built from the contact's name and today's date.
					Assert.Equal("Chat with Carol " + DateTime.Now.ToString("yyyy-MM-dd") + ".html", owner.FileName);
					((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner)).Text = saved;
					((Button)typeof(FileDialog).GetField("openSaveButton", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner)).PerformClick();
				});
				Ui.Wait(() => File.Exists(saved));
				// The saved file is the chat page plus an end anchor.
				Assert.Equal(App.ChatText(chat) + "<a name=eof></a>\n", File.ReadAllText(saved));

				Ui.Click(chat, "ClearButton");
				// Clear keeps the head and drops the messages, in the view and in the page file
				// alike.
				Assert.Equal(head + "\n", App.ChatText(chat));
				Assert.DoesNotContain("Hello Carol", File.ReadAllText(page));
			}
		}

		[Theory]
		[InlineData(false, "5557300006")]
		[InlineData(true, "5557300007")]
		public void KeepsHistoryOnlyWhenAsked(bool save, string number)
		{
			using (App app = new App().Start())
			{
				app.Manager.SaveChatHistory = save;
				ChatForm chat = app.ChatWith(number);
				Ui.Run(() => chat.AppendTextToHTML("Remember me"));
				// After the chat is closed and reopened, the old line shows only when
				// SaveChatHistory was on.
				Ui.Run(() => chat.Close());
				chat = app.ChatWith(number);
				Assert.Equal(save, App.ChatText(chat).Contains("Remember me"));
			}
		}

		[Fact]
		public void ThrottleRefusesASendPastTheHourlyLimit()
		{
			using (App app = new App().Start())
			{
				ChatForm chat = app.ChatWith("5557300008");
				// Each call that returns 0 counts as a send, so the loop uses up the hour's
				// allowance.
				for (int i = 0; i < app.Manager.MaxMessagesPerHour; i++)
				{
					Assert.Equal(0, app.Manager.SendMessageThrottleCheck());
				}
				Type(chat, "One too many");
				Ui.Post(() => ((Button)Ui.Field(chat, "SendButton")).PerformClick());
				Match box = Regex.Match(Ui.AnswerMessageBox(), "at most 50 messages an hour. Please wait ([0-9]+) seconds");
				// All counted sends happened moments ago, so the wait is close to a full hour.
				Assert.InRange(int.Parse(box.Groups[1].Value), 3590, 3600);
				Assert.Equal("One too many", Text(chat, "MessageTextBox"));

				// The wait is until the oldest send of the hour is an hour old.
				((DateTime[])Ui.Field(app.Manager, "RecentMessages"))[17] = DateTime.Now.AddMinutes(-50);
				Assert.InRange(app.Manager.SendMessageThrottleCheck(), 590, 600);
				Assert.DoesNotContain("One too many", Gateway.Outbox);
			}
		}

		[Fact]
		public void SendErrorIsTranslatedInTheChat()
		{
			using (App app = new App().Start())
			{
				ChatForm chat = app.ChatWith("5557300009");
				// An account string the gateway rejects makes the send fail, and the chat shows
				// the error translated.
				app.Manager.CalrarexAccountString = "nobody";
				Type(chat, "Hello?");
				Ui.Click(chat, "SendButton");
				Ui.Wait(() => App.ChatText(chat).Contains("The message to 5557300009 could not be sent: The account or password is not valid."));
			}
		}

		// Each event opens the chat it belongs to and shows itself there.
		[Theory]
		[InlineData("", "5557300010", "text=Hi+there", "<b>5557300010:</b> Hi there")]
		[InlineData("<supportunicode>true</supportunicode>", "5557300011", "text=%CE%93%CE%B5%CE%B9%CE%AC", "Γειά")]
		[InlineData("", "5557300012", "notify=BUSY", "The message to 5557300012 could not be delivered.")]
		[InlineData("", "5557300013", "notify=FAIL", "The message to 5557300013 could not be delivered.")]
		[InlineData("", "5557300014", "error=E42%3A+Message+authorization+failed.+Insufficient+credit(s).",
			"The message to 5557300014 could not be sent: You do not have enough credits to send this message.")]
		[InlineData("", "5557300015", "error=Out+of+order", "The message to 5557300015 could not be sent: Out of order")]
		public void ShowsWhatArrives(string settings, string from, string query, string shown)
		{
			using (App app = new App(settings).Start())
			{
				// The query is what the phone sends: text= for a message, notify= for a delivery
				// failure, error= for a send error, which is translated when its ending is known
				// and shown as it is otherwise.
				Gateway.Phone(from, query);
				ChatForm chat = WaitForChat(app, from);
				Ui.Wait(() => App.ChatText(chat).Contains(shown));
			}
		}

		[Fact]
		public void GroupRepliesReachTheGroupChat()
		{
			using (App app = new App().Start())
			{
				app.AddContact("Gina", "5557300020");
				app.AddContact("Hal", "5557300021");
				ContactGroup group = new ContactGroup();
				group.GroupID = Guid.NewGuid().ToString();
				group.Name = "Team";
				group.Members.Add("Gina");
				group.Members.Add("Hal");
				app.Manager.ContactList.AddContactGroup(group);
				// The group chat is opened by calling the form's handler directly on the UI
				// thread.
				Ui.Run(() => Ui.Call(app.Form, "OpenGroupChatForm", group));
				ChatForm chat = Ui.Run(() => app.Manager.FindGroupChatForm(group.GroupID));
				Type(chat, "Meeting at five");
				Ui.Click(chat, "SendButton");
				Ui.Wait(() => Sent("5557300020", "Me: Meeting at five") && Sent("5557300021", "Me: Meeting at five"));
				// Each member's receipt is shown separately in the group chat.
				Ui.Wait(() => App.ChatText(chat).Contains("Gina's phone received") && App.ChatText(chat).Contains("Hal's phone received"));
				Ui.Run(() => chat.Close());

				// The chat is closed, so the member's reply has to reopen the group chat, not a
				// single chat, and it is shown under the member's nick.
				Gateway.Phone("5557300021", "text=On+my+way");
				Ui.Wait(() => (chat = Ui.Run(() => app.Manager.FindGroupChatForm(group.GroupID))) != null);
				Ui.Wait(() => App.ChatText(chat).Contains("<b>Hal:</b> On my way"));
			}
		}

		// A message forwarded to the user's cell carries "<cell> FWDFROM <sender>"; the reply from
		// that cell goes on to the sender. Only the relay's receipt shows, not the forward's.
		[Fact]
		public void FwdFromRepliesGoToTheOriginalSender()
		{
			using (App app = new App().Start())
			{
				app.Manager.UserCellNumber = "5557300098";
				app.AddContact("Ivy", "5557300030");
				SendMessageContext forward = new SendMessageContext(app.Manager);
				forward.DestinationPhoneNumber = "5557300098";
				forward.MessageText = "Ivy: Are you there?";
				// ContextString links the forward to its sender, which is how the reply from the
				// cell finds its way back.
				forward.ContextString = "FWDFROM 5557300030";
				app.Manager.QueueMessage(forward);
				Ui.Wait(() => Sent("5557300098", "Ivy: Are you there?"));

				Gateway.Phone("5557300098", "text=Yes+I+am");
				Ui.Wait(() => Sent("5557300030", "Me: Yes I am"));
				ChatForm chat = WaitForChat(app, "5557300030");
				Ui.Wait(() => App.ChatText(chat).Contains("Yes I am") && App.ChatText(chat).Contains("Ivy's phone received"));
				// Only one receipt shows, as the comment above the test says.
				Assert.Single(Regex.Matches(App.ChatText(chat), "received the message"));
			}
		}

		[Theory]
		[InlineData("Jay", "5557300040")]
		[InlineData("(555) 730-0041", "5557300041")]
		[InlineData("12", null)]
		public void SendTextOpensAChatForANickOrNumber(string typed, string number)
		{
			using (App app = new App().Start())
			{
				app.AddContact("Jay", "5557300040");
				Ui.Post(() => Ui.Call(app.Form, "sendTxtButton_Click", null, null));
				StartChatForm start = Ui.WaitForForm<StartChatForm>();
				Ui.Fill(start, "contactCombo", typed);
				Ui.Click(start, "okButton");
				if (number == null)
				{
					// The start form still closes even when no chat opens.
					Ui.Wait(() => !Ui.Run(() => start.Visible));
					Assert.Empty(Ui.Run(() => app.Manager.ChatForms.ToArray()));
				}
				else
				{
					WaitForChat(app, number);
				}
			}
		}

		[Fact]
		public void SpeaksIncomingMessagesWhenTurnedOn()
		{
			using (App app = new App().Start())
			{
				// espeak-ng, as the SpeechLib stand-in runs it, is a script that notes what it says.
				string bin = Path.Combine(app.Folder, "bin");
				string said = Path.Combine(app.Folder, "said.txt");
				Directory.CreateDirectory(bin);
				File.WriteAllText(Path.Combine(bin, "espeak-ng"), "#!/bin/sh\necho \"$@\" >> '" + said + "'\n");
				// The script has to be executable to be run from PATH.
				Process.Start("chmod", "+x " + Path.Combine(bin, "espeak-ng")).WaitForExit();
				string path = Environment.GetEnvironmentVariable("PATH");
				// Put first on PATH so this script is found before any installed espeak-ng; the
				// finally block puts PATH back for the other tests.
				Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
				try
				{
					Assert.False(app.Manager.UseTextToSpeech);
					Gateway.Phone("5557300050", "text=Quiet+please");
					ChatForm chat = WaitForChat(app, "5557300050");
					Ui.Wait(() => App.ChatText(chat).Contains("Quiet please"));
					Ui.Run(() => Ui.Call(app.Form, "ttsMenuItem_Click", null, null));
					Assert.True(app.Manager.UseTextToSpeech);
					Assert.True(Ui.Run(() => ((MenuItem)Ui.Field(app.Form, "ttsMenuItem")).Checked));
					Gateway.Phone("5557300050", "text=Speak+to+me");
					Ui.Wait(() => File.Exists(said) && File.ReadAllText(said).Contains("Speak to me"));
					// A message that arrived before text to speech was on is not spoken.
					Assert.DoesNotContain("Quiet", File.ReadAllText(said));
					// The second message reuses the chat that is already open.
					Assert.Same(chat, WaitForChat(app, "5557300050"));
					Assert.Contains("Speak to me", App.ChatText(chat));
					Ui.Run(() => Ui.Call(app.Form, "ttsMenuItem_Click", null, null));
					Assert.False(app.Manager.UseTextToSpeech);
				}
				finally
				{
					Environment.SetEnvironmentVariable("PATH", path);
				}
			}
		}

		// The one slow test: nothing sends X input, so the user becomes idle after 5 minutes.
		[Fact]
		public void ForwardsToTheCellWhenIdle()
		{
			using (App app = new App().Start())
			{
				app.Manager.UseIdleTracking = true;
				app.Manager.UserCellNumber = "5557300099";
				app.AddContact("Kim", "5557300060");
				if (app.Manager.IsUserIdle)
				{
					// an earlier part of the run let the X server go idle: start its count again
					Ui.UserIsActive();
				}
				Assert.False(app.Manager.IsUserIdle);
				Gateway.Phone("5557300060", "text=Early");
				ChatForm chat = WaitForChat(app, "5557300060");
				Ui.Wait(() => App.ChatText(chat).Contains("Early"));

				// The longer timeout covers the five-minute idle time.
				Ui.Wait(() => app.Manager.IsUserIdle, 360);
				// A message that came while the user was active is not forwarded later.
				Assert.DoesNotContain("5557300099 Kim: Early", Gateway.Outbox);
				Gateway.Phone("5557300060", "text=While+away");
				Ui.Wait(() => Sent("5557300099", "Kim: While away"));
				// The reply from the cell goes on to the sender whose message was forwarded.
				Gateway.Phone("5557300099", "text=Back+soon");
				Ui.Wait(() => Sent("5557300060", "Me: Back soon"));
			}
		}

		/// <summary>
		/// Word replacements, shortened day and month names, and collapsed double spaces.
		/// </summary>
		[Theory]
		[InlineData("See you tomorrow", "c u 2moro")]
		[InlineData("Monday, 3 January!", "Mon, 3 Jan!")]
		[InlineData("translate", "xl8")]
		[InlineData("Great forecast, next specs", "gr8 4ecast, nxt spx")]
		[InlineData("Hello  there", "Hello there")]
		public void CompressesText(string text, string compressed)
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// The invariant culture keeps the result from depending on the machine's culture.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				Assert.Equal(compressed, TextCompress.CompressString(text));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		/// <summary>
		/// A known ending after the "E7: " code maps to its resource; text after the ending stops
		/// the match, and the message comes back unchanged.
		/// </summary>
		[Theory]
		[InlineData("No devices", "Error.NoDevices")]
		[InlineData("Invalid account.", "Error.InvalidAccount")]
		[InlineData("Message authorization failed. Insufficient credit(s).", "Error.AuthFailedInsufficientCredits")]
		[InlineData("Connection Refused.", "Error.ConnectionRefused")]
		[InlineData("Cant reserve devices.", "Error.CantReserveDevices")]
		[InlineData("Database error: Cancel request failed.", "Error.CancelRequestFailed")]
		[InlineData("Invalid account. Try later", null)]
		public void TranslatesErrorsByTheirEnding(string ending, string resource)
		{
			using (App app = new App())
			{
				MessageManager manager = new MessageManager(null);
				string expected = resource == null ? "E7: " + ending : manager.GetStringResource(resource);
				// Keeps a missing resource from making both sides empty and passing.
				Assert.False(String.IsNullOrEmpty(expected));
				Assert.Equal(expected, manager.TranslateErrorString("E7: " + ending));
			}
		}
	}
}
