/*
 * Acts as the central hub of the messaging client. It loads branding from an encrypted product
 * file, reads user settings from the registry, and stores contacts, reminders and feeds as XML
 * files. It also runs the background threads that send and receive messages. Outgoing work goes
 * through QueueMessage, which numbers each message, saves the settings, enqueues it and signals
 * the message thread to run it. The listen thread keeps a proxy connection open and routes each
 * incoming response through CalrarexMessageArrived and ForwardMessageToForm to the right ChatForm
 * on the UI thread. Reset must be called to start the threads, and Shutdown saves state and stops
 * them.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Net;
using System.Globalization;
using System.Drawing;
using System.Collections.Specialized;
using System.Drawing.Drawing2D;
using SoldeTro;
using SoldeTro.Network;
using System.Resources;
using System.Reflection;
using Microsoft.Win32;

using RssObjects;

using SpeechLib;

namespace PelleNia {
	//------------------------------------------------------------------------------------
	public class MessageManager {
		/// <summary>
		/// Every message the message thread dequeues is appended here before it runs, and nothing
		/// in this class ever removes an entry.
		/// </summary>
		internal ArrayList SentMessages = new ArrayList();
		/// <summary>
		/// Shared by producers on any thread and the single message thread, so every access takes a
		/// lock on its SyncRoot.
		/// </summary>
		protected Queue queuedMessages = new Queue();
		private Thread proxyListenThread = null;
		private Thread messageThread = null;
		private Thread alertThread = null;
		/// <summary>
		/// Set once per enqueue. Because it is auto-reset, several Set calls before the consumer
		/// wakes merge into one, so the consumer drains the whole queue on each wake.
		/// </summary>
		protected AutoResetEvent newMessageEvent = new AutoResetEvent(false);
		/// <summary>
		/// Searched by the lookup methods under a lock on its SyncRoot, so code that adds or
		/// removes forms needs the same lock.
		/// </summary>
		public ArrayList ChatForms = new ArrayList();
		private Thread imThread= null;

		// rss and reminders are still single thread.
		// might use threadpool for these things, but that's more
		// threadsynch code to write.
		
		//--------------------------------------------------------------------
		public string CalrarexAccountIdString {
			// Uses the current account and password hash, so the value changes whenever
			// ReadSettings or other code replaces them.
			get {
				return GetAccountIdString(CalrarexAccountString, CalrarexPasswordHash);
			}
		}

		public string GetAccountIdString(string AccountString, string PasswordHash) {
				string assemblyVersionStr = 
					Assembly.GetExecutingAssembly().GetName().Version.ToString();

				string urlTemplate =
					",{0},http://download.zimsms.com/pellenia/{1}/update.html,,,,"; 
	
				return 
					AccountString + "," + 
					CalrarexProductCode + 
					String.Format(urlTemplate, 
					assemblyVersionStr,
					GetBuildName().ToLower()) + 
					PasswordHash;			
		}

		//--------------------------------------------------------------------
		public int MaxMessagesPerHour = 50;
		/// <summary>
		/// A sliding window of send times with one slot per allowed message in an hour. The array
		/// is sized once in the constructor, so changing MaxMessagesPerHour later does not resize
		/// it.
		/// </summary>
		DateTime[] RecentMessages;
		//--------------------------------------------------------------------
		private string cachedBuildName;

		//--------------------------------------------------------------------
		private string UserRegistryKeyName;
		public string CalrarexAccountString;
		public string CalrarexPasswordHash;
		public string ProductNameString;
		public string ClientGuidString;

		/// <summary>
		/// Parses the branding hex strings as 32-bit ARGB values. For example, "ff0000ff" has alpha
		/// ff and blue ff. A string that is not valid hex throws FormatException.
		/// </summary>
		public Color[] GetDefaultColors( ) {						
			Color[] c = new Color[2];
			// NumberStyles.HexNumber accepts the eight-digit value without a prefix. Values above
			// 7fffffff become negative ints, which FromArgb still reads bit for bit.
			c[0] = Color.FromArgb( Int32.Parse(DefaultGradient1, System.Globalization.NumberStyles.HexNumber  ) );				
			c[1] = Color.FromArgb( Int32.Parse(DefaultGradient2, System.Globalization.NumberStyles.HexNumber  ) );								
			return c;
		}

		public string UserCellNumber;
		
		public int CalrarexCreditCount;
		public bool CalrarexCreditCountValid;

		public bool IncludeJalvoVio = false;

		public ContactList ContactList;
		public MainForm ParentForm;
		/// <summary>
		/// Caches string lookups by identifier so the branding XPath searches and resource lookups
		/// run only once for each key.
		/// </summary>
		private StringDictionary stringCache = new StringDictionary();
		/// <summary>
		/// Sets the first message serial number. ReadSettings overwrites it from the "SN" registry
		/// value, and QueueMessage advances it.
		/// </summary>
		private int nextAvailableSerialNumber = 100;
		
		/// <summary>
		/// The order of steps matters here. The resource manager and brandingDoc must exist before
		/// any GetStringResource or GetSetting call, BackgroundGradients must be set before
		/// ReadSettings uses them as defaults, and branding values are read before registry values
		/// so the registry overrides them.
		/// </summary>
		public MessageManager(MainForm ParentForm) {
			// Allows up to ten concurrent connections per host, so the long-lived listen
			// connection, the IM poll and outgoing requests do not block each other.
			ServicePointManager.DefaultConnectionLimit = 10;

			this.ParentForm = ParentForm;

			// Stamps every throttle slot two hours in the past, so all MaxMessagesPerHour slots
			// count as free at startup.
			DateTime now = DateTime.Now.Subtract(TimeSpan.FromHours(2));
			RecentMessages = new DateTime[MaxMessagesPerHour];
			for(int i=0; i<MaxMessagesPerHour; i++) {
				RecentMessages[i] = now;
			}

			Assembly EmbeddedAssembly = Assembly.GetExecutingAssembly();
			resourceManager = new ResourceManager("PelleNia.Strings", EmbeddedAssembly);

			// The branding document is required. If it cannot be read, decrypted or parsed, the
			// user is told, the main form is closed, and the constructor returns with the
			// remaining fields left at their defaults.
			try {
				brandingDoc = new XmlDocument();
				StreamReader sr = File.OpenText("product.dat");
				string s = sr.ReadToEnd();
				sr.Close();
				// The file content is passed through Encryption.Decrypt, and the result must be
				// well-formed XML for LoadXml.
				string s2 = Encryption.Decrypt(s);				
				brandingDoc.LoadXml(s2);
			} catch (Exception) {
				string errmsg = resourceManager.GetString("Error.MissingBrandingFile");
				MessageBox.Show(errmsg);
				ParentForm.Close();
				return;
			}

			// Must run before ReadSettings, which uses these colors as the fallback when parsing
			// the stored gradients.
			this.BackgroundGradients = GetDefaultColors();

			string resourceName = "PelleNia.Images.CalrarexLogo.png";
			string default_calrarex_logo = "PelleNia.Images.calrarex-transparent.gif";

			// UserRegistryKeyName must be set before ReadSettings and WriteSettings, which both
			// open this key under HKEY_CURRENT_USER.
			UserRegistryKeyName = GetStringResource("App.RegistryKey");

			ProductUrlString = GetStringResource("App.ProductUrl");
			CalrarexUrlString = GetStringResource("App.CalrarexUrl");

			ProductNameString = GetStringResource("App.ProductName");

			// Each branding setting falls back to the current field value when its node is
			// missing. bool.Parse accepts only true or false text, with any case, so any other
			// text throws out of the constructor.
			FixedAccount = bool.Parse(GetSetting("fixedaccount", FixedAccount.ToString() ));

			CalrarexAccountString = GetSetting("account", CalrarexAccountString);
			CalrarexPasswordHash = GetSetting("key", CalrarexPasswordHash);
			CalrarexInternalServerName=GetSetting("aspname", CalrarexInternalServerName );
			SupportGroups = bool.Parse(GetSetting("supportgroups", SupportGroups.ToString() ));
			SupportIdleTracking = bool.Parse(GetSetting("idletracking", SupportIdleTracking.ToString() ));
			UseIdleTracking = SupportIdleTracking;
			SupportTextToSpeech = bool.Parse(GetSetting("supporttexttospeech", SupportTextToSpeech.ToString() ));
			SupportUnicode = bool.Parse(GetSetting("supportunicode", SupportUnicode.ToString() ));
			ShowUserPictureInChat = bool.Parse(GetSetting("showuserpictureinchat", ShowUserPictureInChat.ToString() ));
			SupportPeerToPeer = bool.Parse(GetSetting("supportpeertopeer", SupportPeerToPeer.ToString() ));
			SupportRSS = bool.Parse(GetSetting("supportrss", SupportRSS.ToString() ));
			SupportReminders = bool.Parse(GetSetting("supportreminders", SupportReminders.ToString() ));
			CalrarexProductCode = GetSetting("aspproductcode", CalrarexProductCode);

			// Both logo names can be overridden from the branding file, and each name may be
			// either an embedded resource name or a file path.
			resourceName = GetSetting("productlogo", resourceName);
			default_calrarex_logo = GetSetting("zimlogo", default_calrarex_logo);
			DefaultGradient1 = GetSetting("gradient1", DefaultGradient1);
			DefaultGradient2 = GetSetting("gradient2", DefaultGradient2);
			ShowLogoOnMainWindow = bool.Parse(
				GetSetting("showlogoonmainwindow", ShowLogoOnMainWindow.ToString()));
			ShowLogoOnChatWindow = bool.Parse(
				GetSetting("showlogoonchatwindow", ShowLogoOnMainWindow.ToString() ));
			CalrarexRegAuthString = GetSetting("regauthstring", CalrarexRegAuthString);

			// Embedded resources are tried first, and when no resource has that name, the same
			// string is loaded as a file path instead.
			Stream logostream = EmbeddedAssembly.GetManifestResourceStream(resourceName);
			if (logostream == null) {
				BrandingLogoImage = Image.FromFile(resourceName);
			} else {
				this.BrandingLogoImage = Image.FromStream(logostream); 
			}

			Stream calrarexLogoStream = EmbeddedAssembly.GetManifestResourceStream(default_calrarex_logo);
			if (calrarexLogoStream == null) {
				CalrarexLogoImage = Image.FromFile(default_calrarex_logo);
			} else {
				CalrarexLogoImage = Image.FromStream(calrarexLogoStream);
			}

			// This image has no file fallback, so the resource must be embedded in the assembly.
			Stream noUserStream = EmbeddedAssembly.GetManifestResourceStream("PelleNia.Images.noimage.bmp");
			this.NoUserImageImage = Image.FromStream(noUserStream);
			 
			// Without an IdleTracker, IsUserIdle always reports false.
			if (SupportIdleTracking) {
				idleTracker = new IdleTracker();
			}
			
			// Registry values are read last so they override both the built-in defaults and the
			// branding settings.
			ReadSettings();			
		}

		public bool IsUserIdle {
			get {
				if (idleTracker==null) {
					return false;
				}
				// The variable name gives the threshold in milliseconds, so 300000 is five
				// minutes.
				int MsecIdleBeforeIdle = 300000;
				return (idleTracker.GetIdleTicks() > MsecIdleBeforeIdle);
			}
		}
		/// <summary>
		/// Returns 0 and claims a slot when any slot's time is more than an hour old. Otherwise it
		/// returns the number of seconds until the oldest slot ages out. For example, if the oldest
		/// send was 59 minutes 30 seconds ago, span is 30 seconds and the method returns 30.
		/// </summary>
		public int SendMessageThrottleCheck() {
			// subtle race conditions here.  worst possible case is 
			// someone gets throttled.  no danger of loosing data or 
			// crashing.	
			DateTime leastRecent = RecentMessages[0];
			// A slot counts as free once its time is earlier than this cutoff.
			DateTime oneHourAgo = DateTime.Now.Subtract(TimeSpan.FromHours(1));

			// The first free slot found is claimed by stamping it with the current time, so a zero
			// result also records the send.
			for (int i=0; i<RecentMessages.Length; i++) {
				if (RecentMessages[i] < oneHourAgo) {
					RecentMessages[i] = DateTime.Now;
					return 0;						
				} else if (RecentMessages[i] < leastRecent) {
					leastRecent = RecentMessages[i];
				}
			}

			// must wait until oldest
			TimeSpan span = leastRecent.AddHours(1).Subtract(DateTime.Now);
			// Rounding up keeps a wait of 0.2 seconds from reporting 0, and Math.Max clamps a
			// negative span caused by clock movement to 0.
			return Math.Max((int)Math.Ceiling(span.TotalSeconds), 0);
		}

		/// <summary>
		/// Matches on the end of the server text because server errors can carry a prefix. Any
		/// unrecognised error text is returned unchanged.
		/// </summary>
		public string TranslateErrorString(string ErrString) {
			if (ErrString.EndsWith("No devices")) {
				return GetStringResource("Error.NoDevices");
			}
			
			if (ErrString.EndsWith("Invalid account.")) {
				return GetStringResource("Error.InvalidAccount");
			}
						 
			if (ErrString.EndsWith("Message authorization failed. Insufficient credit(s).")) {
				return GetStringResource("Error.AuthFailedInsufficientCredits");
			}

			if (ErrString.EndsWith("Connection Refused.")) {
				return GetStringResource("Error.ConnectionRefused");
			}
			
			if (ErrString.EndsWith("Cant reserve devices.")) {
				return GetStringResource("Error.CantReserveDevices");
			}

			if (ErrString.EndsWith("Database error: Cancel request failed.")) {
				return GetStringResource("Error.CancelRequestFailed");
			}

			return ErrString;
		}

		/// <summary>
		/// Looks up a child element of any settings element in the branding document. A missing
		/// node returns defaultValue, and a present but empty node returns an empty string rather
		/// than the default.
		/// </summary>
		private string GetSetting(string settingName, string defaultValue) {
			XmlNode node = brandingDoc.SelectSingleNode(String.Format("//settings/{0}", settingName));
			if (node == null) {
				return defaultValue;
			}
			return node.InnerText;
		}

		public string CalrarexProductCode = "0015";
		public string CalrarexProxyServerName = "aspssl.zimsms.com";
		public short CalrarexProxyServerPort = 443;
		public string CalrarexInternalServerName = "asp.zimsms.com";
		public short CalrarexInternalPortNumber = 9002;
		public string CalrarexConnectUrl = "/zimproxy/proxy.aspx";
		public string InstantMessengerUrl = "https://aspssl.zimsms.com/CalrarexIMS/PickupMessages.aspx?PhoneNumber={0}";
		public string UserNickname = null;
		public string MessageArrivedWaveFile = "MessageReceived.wav";
		public string VersionCheckUrl = "http://download.zimsms.com/pellenia/{0}/version.txt";

		public string ProductUrlString = null;
		public string CalrarexUrlString = "http://www.calrarex.biz";		
		public string ChatFontName = "Tahoma";
		public string ChatFontSize = "small";
		public bool SaveChatHistory = false;
		public bool SupportUnicode = false;
		public bool UseUnicode = false;
		public bool SupportGroups = false;
		public bool SupportPeerToPeer = false;
		public bool SupportReminders = true;
		public bool SupportRSS = true;
		public bool SupportIdleTracking = true;
		public bool UseIdleTracking = true;
		public bool UseTextToSpeech = false;
		public bool SupportTextToSpeech = false;
		public bool FixedAccount = true;
		public string CalrarexRegAuthString = "[APPCODE]ZIMPROD[ACCESS]PRODZIM";
		public bool ShowLogoOnMainWindow = true;
		public bool ShowLogoOnChatWindow = true;
		public string DefaultGradient1 = "ffe6e6fa";
		public string DefaultGradient2 = "ffadd8e6";
		public bool ShowUserPictureInChat = false;

		
		//-------------------------------------------------
		public string GetContactListPath() {
			// Application.UserAppDataPath ends in a version-specific folder, so going up one level
			// keeps these data files shared across application versions. The reminder and feed
			// paths follow the same rule.
			string Folder = Path.Combine(Application.UserAppDataPath,"..");
			string Filename = Path.Combine(Folder,"ContactList.xml");
			return Filename;
		}

		public string GetReminderListPath() {
			string Folder = Path.Combine(Application.UserAppDataPath,"..");
			string Filename = Path.Combine(Folder,"Reminders.xml");
			return Filename;
		}

		public string GetFeedListPath() {
			string Folder = Path.Combine(Application.UserAppDataPath,"..");
			string Filename = Path.Combine(Folder,"feeds.xml");
			return Filename;
		}
		
		//-------------------------------------------------
		public void ReadSettings() {
			// CreateSubKey opens the key if it exists and creates it otherwise, so the reads below
			// always have a key and fall back to their defaults on first run.
			RegistryKey app = Registry.CurrentUser.CreateSubKey(UserRegistryKeyName);

			UserNickname = (string)app.GetValue("UserNickname");
			CalrarexAccountString = (string)app.GetValue("AccountID", CalrarexAccountString);
			CalrarexPasswordHash = (string)app.GetValue("PasswordHash", CalrarexPasswordHash);
			CalrarexProxyServerName = (string)app.GetValue("ProxyServerName", CalrarexProxyServerName);
			// The port comes back as an object whose stored type may vary, so it is converted
			// through text and short.Parse. A value outside the short range throws.
			CalrarexProxyServerPort = short.Parse(app.GetValue("ProxyServerPort", CalrarexProxyServerPort).ToString());
			CalrarexInternalServerName = (string)app.GetValue("InternalServerName", CalrarexInternalServerName);
			CalrarexInternalPortNumber = short.Parse(app.GetValue("InternalServerPort", CalrarexInternalPortNumber.ToString()).ToString());
			CalrarexConnectUrl = (string)app.GetValue("ConnectUrl", CalrarexConnectUrl);
			UserCellNumber = (string)app.GetValue("UserCellNumber");
			VersionCheckUrl = (string)app.GetValue("VersionCheckUrl", VersionCheckUrl);
			MessageArrivedWaveFile = (string)app.GetValue("MessageArrivedWaveFile", MessageArrivedWaveFile);
			InstantMessengerUrl = (string)app.GetValue("InstantMessengerUrl", InstantMessengerUrl);			
			ProductUrlString = (string)app.GetValue("ProductUrl", ProductUrlString);

			// Restores the serial counter persisted by WriteSettings, so numbering continues after
			// a restart instead of starting again at 100.
			nextAvailableSerialNumber = int.Parse(app.GetValue("SN", "100").ToString());
			ChatFontName = (string)app.GetValue("ChatFontName", ChatFontName);
			ChatFontSize = app.GetValue("ChatFontSize", ChatFontSize).ToString();
			// These flags are stored as 1 or 0 DWORDs, and the cast to int requires that stored
			// type.
			SaveChatHistory = ((int)app.GetValue("SaveChatHistory", 0) == 1);
			UseUnicode = ((int)app.GetValue("UseUnicode", 0) == 1);
			UseTextToSpeech = ((int)app.GetValue("UseTextToSpeech", 0) == 1);
			UseIdleTracking = ((int)app.GetValue("UseIdleTracking", 0) == 1);
			
			// A new GUID is used only when none is stored. WriteSettings then saves it, so the
			// client keeps a stable identity across runs.
			Guid randomGuid = Guid.NewGuid();			
			ClientGuidString = (string)app.GetValue("ClientGuidString", randomGuid.ToString());
		
			// Stored gradients are accepted either as a known color name or as an ARGB hex string.
			// If nothing is stored, the default is the Color.ToString text, which is neither, so
			// the parse throws and the catch restores GetDefaultColors.
			try {
				string gradientStr = (string)app.GetValue("Gradient1", 
					this.BackgroundGradients[0].ToString());

				// Color.FromName returns a color with alpha 0 for an unknown name, which is the
				// signal to try hex parsing instead. WriteSettings stores Color.Name, which is the
				// hex form for colors built with FromArgb.
				this.BackgroundGradients[0] = Color.FromName(gradientStr);
				if (this.BackgroundGradients[0].A == 0) {
					this.BackgroundGradients[0] = Color.FromArgb( Int32.Parse(gradientStr, System.Globalization.NumberStyles.HexNumber  ) );				
				}
				
				gradientStr = (string)app.GetValue("Gradient2", 
					this.BackgroundGradients[1].ToString());
				this.BackgroundGradients[1] = Color.FromName(gradientStr);
				if (this.BackgroundGradients[1].A == 0) {
					this.BackgroundGradients[1] = Color.FromArgb( Int32.Parse(gradientStr, System.Globalization.NumberStyles.HexNumber  ) );				
				}

			} catch (Exception  ) {
				this.BackgroundGradients = this.GetDefaultColors();
			}

			// Not an import, so the saved contact list replaces the current one, and a missing or
			// bad file leaves an empty list.
			ReadContactsFromFile(GetContactListPath(), false); 
			ReadRemindersFromFile(GetReminderListPath());
			if (SupportRSS) {
				// Checked before RssDb is constructed, because that object is given the same path.
				// The default feeds are added only when no feed file existed yet.
				bool CreateFeedList = !File.Exists(GetFeedListPath());
				RssDB = new RssDb(null, GetFeedListPath());
				if (CreateFeedList) {	
					RssDB.AddFeed("http://slashdot.org/slashdot.rss", "Slashdot", false);
					RssDB.AddFeed("http://www.infoworld.com/rss/wireless.rdf", "InfoWorld Wireless", false);
					RssDB.AddFeed("http://rss.news.yahoo.com/rss/topstories", "Yahoo TopStories", false);
					RssDB.AddFeed("http://rss.news.yahoo.com/rss/world", "Yahoo World", false);
					RssDB.AddFeed("http://rss.news.yahoo.com/rss/science", "Yahoo Science", false);
					RssDB.AddFeed("http://rss.news.yahoo.com/rss/health", "Yahoo Health", false);
					RssDB.AddFeed("http://rss.news.yahoo.com/rss/business", "Yahoo Business", false);
					RssDB.AddFeed("http://rss.news.yahoo.com/rss/sports", "Yahoo Sports", false);
					RssDB.AddFeed("http://rss.news.yahoo.com/rss/mostviewed", "Yahoo Most Viewed", false);
               RssDB.AddFeed("http://news.bbc.co.uk/rss/newsonline_world_edition/technology/rss091.xml", "BBC Technology", false);
					RssDB.AddFeed("http://rss.pcworld.com/rss/latestnews.rss","PC World Latest News", false);
					RssDB.AddFeed("http://partners.userland.com/nytrss/national.xml","NYT National", false);
					RssDB.AddFeed("http://partners.userland.com/nytrss/health.xml","NYT Health", false);
					RssDB.AddFeed("http://partners.userland.com/nytrss/nytHomepage.xml","NYT Front Page", false);
					RssDB.AddFeed("http://www.wired.com/news_drop/netcenter/netcenter.rdf","Wired News", false);
					RssDB.AddFeed("http://www.sample-notebook.example/notebook/rss.jsp;jsessionid=EHAAEPPOCJEC","Sample Notebook", false);
					RssDB.AddFeed("http://www.rollingstone.com/rssxml/music_news.xml", "Rolling Stone Music News", false);
					RssDB.AddFeed("http://my.abcnews.go.com/rsspublic/world_rss093.xml", "ABC World News", false);
					RssDB.AddFeed("http://my.abcnews.go.com/rsspublic/siliconinsider_rss093.xml", "ABC Silicon Insider", false);
					RssDB.AddFeed("http://my.abcnews.go.com/rsspublic/business_rss093.xml", "ABC Business News", false);
				}
			}
		}
		//-------------------------------------------------
		// The UI, alert and listen threads all queue messages, and each queued message saves the settings.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void WriteSettings() {
			// Nothing is saved before a nickname exists, which keeps a first run that has no
			// nickname from writing empty settings.
			if (UserNickname == null) return;
			
			RegistryKey app = Registry.CurrentUser.CreateSubKey(UserRegistryKeyName);
			// With a fixed account the credentials come from the branding file, so they are never
			// written to the registry.
			if (!FixedAccount) {
				if (CalrarexAccountString!=null) app.SetValue("AccountID", CalrarexAccountString);
				if (CalrarexPasswordHash!=null) app.SetValue("PasswordHash", CalrarexPasswordHash);
			}

			if (UserCellNumber != null) {
				app.SetValue("UserCellNumber", UserCellNumber);
			}

			app.SetValue("UserNickname", UserNickname);
			app.SetValue("ProxyServerName", CalrarexProxyServerName);
			app.SetValue("ProxyServerPort", CalrarexProxyServerPort);
			app.SetValue("InternalServerName", CalrarexInternalServerName);
			app.SetValue("InternalServerPort", CalrarexInternalPortNumber);
			app.SetValue("ConnectUrl", CalrarexConnectUrl);
			app.SetValue("VersionCheckUrl", VersionCheckUrl);
			app.SetValue("MessageArrivedWaveFile", MessageArrivedWaveFile);
			app.SetValue("ClientGuidString", ClientGuidString);
			app.SetValue("Gradient1", BackgroundGradients[0].Name);
			app.SetValue("Gradient2", BackgroundGradients[1].Name);
			app.SetValue("ProductUrl", ProductUrlString);
			app.SetValue("SN", nextAvailableSerialNumber);
			app.SetValue("ChatFontName", ChatFontName);
			app.SetValue("ChatFontSize", ChatFontSize);
			app.SetValue("SaveChatHistory", (SaveChatHistory?1:0));
			app.SetValue("UseTextToSpeech", (UseTextToSpeech?1:0));
			// Optional features write their values only when the branding enables them.
			if (SupportUnicode) app.SetValue("UseUnicode", (UseUnicode?1:0));
			if (SupportIdleTracking) app.SetValue("UseIdleTracking", (UseIdleTracking?1:0));
			if (SupportPeerToPeer) app.SetValue("InstantMessengerUrl", InstantMessengerUrl);
			app.Close();

			// Contacts, reminders and feeds are saved on every WriteSettings call, and
			// QueueMessage calls it once per queued message.
			WriteContactsToFile(GetContactListPath());
			WriteRemindersToFile(GetReminderListPath());
			if (SupportRSS) {
				RssDB.SaveFeedList(GetFeedListPath());
			}
		}

		/// <summary>
		/// Serializes the whole ReminderList, replacing the file's contents. Any failure closes the
		/// writer and reports the exception message in a message box instead of throwing.
		/// </summary>
		public void WriteRemindersToFile(String Filename) {
			TextWriter tw=null;
			try {
				XmlSerializer serializer = new XmlSerializer(typeof(ReminderList));
				tw = new StreamWriter(Filename);
				serializer.Serialize(tw, Reminders);
				tw.Close();
			} catch (Exception ex) {
				if (tw!=null) tw.Close();
				MessageBox.Show(ParentForm, String.Format(GetStringResource("MessageManager.ErrorWritingReminderList"), ex.Message), ProductNameString);
			}
		}

		public void WriteContactsToFile(String Filename) {
			TextWriter tw=null;
			try {
				XmlSerializer serializer = new XmlSerializer(typeof(ContactList));
				tw = new StreamWriter(Filename);
				serializer.Serialize(tw, ContactList);
				tw.Close();
			} catch (Exception ex) {
				if (tw!=null) tw.Close();
				MessageBox.Show(ParentForm, String.Format(GetStringResource("MessageManager.ErrorWritingContactList"), ex.Message), ProductNameString);
			} 
		}

		/// <summary>
		/// With UserImport false, a successfully read list replaces ContactList. With UserImport
		/// true, the read contacts are merged into the existing list and errors are shown to the
		/// user instead of resetting the list.
		/// </summary>
		public void ReadContactsFromFile(String Filename, bool UserImport) {
			TextReader reader=null;
			try {
				XmlSerializer serializer = new XmlSerializer(typeof(ContactList));
				reader = new StreamReader(Filename);
				ContactList Temp = (ContactList)serializer.Deserialize(reader);
				reader.Close();
				// A contact is skipped when an existing contact has the same nick and the same
				// stripped phone number. When the nick is taken by a different number, a counter
				// is appended until the nick is free: "Bob" becomes "Bob1", then "Bob2".
				if (UserImport) {
					foreach(Contact c in Temp.Contacts) {
						int counter = 1;
						bool bAddIt = true;
						string nick = c.Nick;
						// Keeps searching because the renamed nick may itself collide. The suffix
						// is always added to the original nick held in nick, so it never grows to
						// "Bob12".
						while (true) {
							Contact tc = ContactList.FindByNick(c.Nick);
							if (tc == null) break;
							//phone numbers are same?
							if (Contact.StripPhoneNumber(tc.PhoneNumber) == Contact.StripPhoneNumber(c.PhoneNumber)) {
								bAddIt = false;
								break;
							}
							c.Nick = nick + counter.ToString();
							counter++;
						}
						if (bAddIt) ContactList.AddContact(c);
					}
				} else {
					// The old list object is dropped and replaced by the deserialized one.
					ContactList = Temp;
				}
			} catch (Exception ex) {
				if (reader!=null) reader.Close();
				if (UserImport) {
					MessageBox.Show(ParentForm, String.Format(GetStringResource("MessageManager.ErrorReadingContactList"), ex.Message), ProductNameString);
				}
				// A failed startup read leaves a usable empty list, so later code can rely on
				// ContactList being non-null.
				if (!UserImport) ContactList = new ContactList();
			}			
		}

		/// <summary>
		/// Any failure, including a missing file on first run, silently gives an empty
		/// ReminderList.
		/// </summary>
		public void ReadRemindersFromFile(string Filename) {
			TextReader reader=null;
			try {
				XmlSerializer serializer = new XmlSerializer(typeof(ReminderList));
				reader = new StreamReader(Filename);
				Reminders = (ReminderList)serializer.Deserialize(reader);
				reader.Close();
			} catch (Exception  ) {
				if (reader!=null) reader.Close();
				Reminders = new ReminderList();
			}			
		}

		//--------------------------------------------------------------------
		public string GetBuildName() {
			// The build name is read from brandingDoc only once, and later calls return the cached
			// value.
			if (cachedBuildName != null) {
				return cachedBuildName;
			}
			
			// Requires an internalname element anywhere in the branding document, because
			// InnerText is read without a null check.
			XmlNode node = brandingDoc.SelectSingleNode("//internalname");
			cachedBuildName = node.InnerText;
			return cachedBuildName;
		}

		//--------------------------------------------------------------------
		public string GetStringResource(string Identifier) {
			// see if we've already found this object and cached it.
			string x = (string)stringCache[Identifier];
			// Cached values are returned first. A null stored for a missing key reads back the
			// same as a key that is absent, so identifiers that are found nowhere are searched
			// again on every call.
			if (x!=null) return x;

			// first, try the fully specified language name (like "fr-FR")
			XmlNode node = brandingDoc.SelectSingleNode(String.Format("//strings[@language=\"{0}\"]/data[@name=\"{1}\"]/value", 
				Thread.CurrentThread.CurrentUICulture.Name.ToLower(), Identifier));
			if (node != null) {
				stringCache[Identifier] = node.InnerText;
				return node.InnerText;
			}

			// next, try the language by itself (like "fr")
			node = brandingDoc.SelectSingleNode(String.Format("//strings[@language=\"{0}\"]/data[@name=\"{1}\"]/value", 
				Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower(), Identifier));
			if (node != null) {
				stringCache[Identifier] = node.InnerText;
				return node.InnerText;
			}

			// lastly, try the default
			node = brandingDoc.SelectSingleNode(String.Format("//strings/data[@name=\"{0}\"]/value", Identifier));			
			if (node != null) {
				stringCache[Identifier] = node.InnerText;
				return node.InnerText;
			}

			// we didn't find it in the config file, so now look in resource dll
			string buildName = this.GetBuildName();
			string k = resourceManager.GetString(buildName + "." + Identifier);
			if (k==null) {
				k = resourceManager.GetString(Identifier);
			}
			// May cache and return null when no source has the identifier.
			stringCache[Identifier] = k;	
			return k;
		}

		//--------------------------------------------------------------------
		public CalrarexProxyClient CreateProxyClient() {
			// Builds a fresh client from the current settings for each request, so changes made by
			// ReadSettings apply to the next call.
			CalrarexProxyClient proxy = new CalrarexProxyClient();

			proxy.ProxyServerUrl = 
				(CalrarexProxyServerPort == 443 ? "https://" : " http://") +
				CalrarexProxyServerName + 
				":" + 
				CalrarexProxyServerPort.ToString() + 
				CalrarexConnectUrl;

			proxy.InternalServerName = CalrarexInternalServerName;
			proxy.InternalServerPort = CalrarexInternalPortNumber;
			proxy.KeepAlive = false;
			proxy.FireAndForget = false;
			proxy.UseUnicode = UseUnicode;
			return proxy;
		}
		//--------------------------------------------------------------------
		public void QueueMessage(MessageContext mc) {
			// Interlocked.Increment returns the new value, so subtracting one gives the value
			// before the increment. With a counter of 100, this message gets 100 and the counter
			// becomes 101, even when several threads call at once.
			mc.SerialNumber = Interlocked.Increment(ref nextAvailableSerialNumber) - 1;
			// Saves the advanced counter before the message is sent, so a restart does not reuse a
			// serial number.
			WriteSettings();		
			lock(queuedMessages.SyncRoot) {
				queuedMessages.Enqueue(mc);
			}

			// Wakes the message thread only after the enqueue, so it always finds the item.
			newMessageEvent.Set();
		}

		//--------------------------------------------------------------------
		public void MessageThreadEntry() {
			// Runs forever on the message thread and sends queued messages one at a time in queue
			// order.
			for(;;) {
				newMessageEvent.WaitOne();
				// Drains everything queued, including items added while earlier ones were running,
				// before waiting on the event again.
				for(;;) {
					MessageContext mc = null;
					lock(queuedMessages.SyncRoot) {
						if (queuedMessages.Count > 0) {
							mc = (MessageContext)queuedMessages.Dequeue();
						}
					}

					if (mc == null) break;
					SentMessages.Add(mc);

					// Errors from one request are swallowed so that a failed send does not stop
					// the thread or the messages behind it.
					try {
						mc.DoRequest();
					} catch(Exception  ) {
					}
				}
			}
		}
		//--------------------------------------------------------------------
		public void AlertThreadEntry() {
			// All alert work is done by constructing AlertThread on this thread and passing it
			// this manager.
			new AlertThread(this);
		}

		//--------------------------------------------------------------------
		public ReminderList Reminders;
		private XmlDocument brandingDoc;

		public Image BrandingLogoImage;
		public Image CalrarexLogoImage;
		public Image NoUserImageImage;

		public RssDb RssDB;

		/// <summary>
		/// The destination comes from the first CLIENTDATA row, decoded as UTF-8. A response
		/// without such a row is ignored.
		/// </summary>
		public void CalrarexMessageArrived(DataTable responseRows) {
			string destinationString = null;
			foreach(DataRow dr in responseRows.Rows) {
				string dataName = dr["DataName"].ToString();
				if (dataName == "CLIENTDATA") {
					byte[] b = (byte[])dr["DataValue"];
					destinationString = Encoding.UTF8.GetString(b);
					break;
				}
			}

			if (destinationString!=null) {
				ForwardMessageToForm(destinationString, responseRows);
			}

		}

		/// <summary>
		/// Matches only forms that chat with exactly one contact, and compares stripped numbers so
		/// different formatting of the same number still matches.
		/// </summary>
		private ChatForm FindOneOnOneChatForm(string PhoneNumber) {
			lock(ChatForms.SyncRoot) {
				PhoneNumber = Contact.StripPhoneNumber(PhoneNumber);
				foreach(ChatForm c in ChatForms) {
					if (c.ChattingWith.Count==1) {
						Contact contact = (Contact)c.ChattingWith[0];
						if (Contact.StripPhoneNumber(contact.PhoneNumber) == PhoneNumber) {
							return c;
						}
					}
				}					
			}
			return null;
		}

		//------------------------------------------------------------------------
		public Icon AppIcon {
			// Looks for an icon named after the build, then falls back to the "mobile" icon. A new
			// Icon is built on each access.
			get {
				Assembly EmbeddedAssembly = Assembly.GetExecutingAssembly();
				Stream iconStream = EmbeddedAssembly.GetManifestResourceStream("PelleNia.Images." + this.GetBuildName() + ".ico");
				if (iconStream == null) {
					iconStream = EmbeddedAssembly.GetManifestResourceStream("PelleNia.Images."+ "mobile" + ".ico");
				}
	
				Icon I = new Icon(iconStream);
				iconStream.Close();
				return I;
			}
		}		
		
		//------------------------------------------------------------------------
		public ChatForm FindGroupChatForm(string GroupID) {
			// Compares the group ID exactly against each form's ChatGroupGuid while holding the
			// ChatForms lock.
			lock(ChatForms.SyncRoot) {
				foreach(ChatForm c in ChatForms) {
					if (c.ChatGroupGuid == GroupID) return c;
				}					
			}
			return null;
		}

		//------------------------------------------------------------------------
		private void ForwardMessageToForm(string DestinationString, DataTable messageData) {
			// Split with no arguments splits on whitespace. One token means a one-on-one chat.
			// "sender FWDFROM recipient" is a forward. Any other multi-token string is taken as
			// the phone number followed by the group ID.
			string [] PhoneStrings = DestinationString.Split();
			string RecipPhoneNumber = null;
			string SenderPhoneNumber = null;			
			string GroupID = null;
			bool bIsGroupMessage = false;
			ChatForm cf = null;
			bool DisplayReceivedMessage = true;
			string UnicodeText=null;

			// This first pass finds the first row that is RECEIPT, NOTIFY, SMSERROR or USERTEXT,
			// testing them in the same order as the dispatch loop below, and captures USERTEXT
			// text for forwarding.
			foreach(DataRow row in messageData.Rows) {
				if ((string)row["DataName"] == "RECEIPT") {
					DisplayReceivedMessage = false;
					break;
				}

				if ((string)row["SegmentType"] == "NOTIFY") {
					DisplayReceivedMessage = false;
					break;
				}

				if ((string)row["DataName"] == "SMSERROR") {
					DisplayReceivedMessage = false;
					break;
				}

				if ((string)row["DataName"] == "USERTEXT") {
					string encoding = (string)row["DataType"];
					if (encoding == "UCS2") {
						UnicodeText = System.Text.Encoding.Unicode.GetString((byte[])row["DataValue"]);
					} else {
						// ascii, important
						UnicodeText = System.Text.Encoding.ASCII.GetString((byte[])row["DataValue"]);
					}
					DisplayReceivedMessage = false;
					break;
				}
			}

			// The flag stays true only when no recognised row was found, and then the response is
			// dropped.
			if (DisplayReceivedMessage) {
				return;
			}

			// A forward re-sends the received text, with the chat prefix added, to the third token
			// as a new queued message. It then shows the result in that recipient's one-on-one
			// form and credits the text to the first token.
			if (PhoneStrings.Length == 3 && PhoneStrings[1] == "FWDFROM") {
				// special case for My Calrarex public message content type.
				if (UnicodeText==null) return;
				DestinationString = PhoneStrings[2];
				RecipPhoneNumber = DestinationString;
				Contact c = ContactList.FindByPhoneNumber(DestinationString);

				SendMessageContext mc = new SendMessageContext(this);
				mc.DestinationPhoneNumber = Contact.StripPhoneNumber(DestinationString);
				mc.DestinationContact = c;
				mc.MessageText = ChatForm.GetPrefixText(this) + UnicodeText;
				QueueMessage(mc);
				cf = this.FindOneOnOneChatForm(DestinationString);					
				SenderPhoneNumber = PhoneStrings[0];
			} else if (PhoneStrings.Length > 1) {
				bIsGroupMessage = true;
				RecipPhoneNumber = Contact.StripPhoneNumber(PhoneStrings[0]);
				GroupID=PhoneStrings[1];

				cf = this.FindGroupChatForm(GroupID);
				
			} else {
				bIsGroupMessage = false;
				RecipPhoneNumber = Contact.StripPhoneNumber(PhoneStrings[0]);
				cf = this.FindOneOnOneChatForm(RecipPhoneNumber);
			}

			// When no form exists, the UI thread is asked to open one. Invoke blocks until
			// OpenChatForm returns, and the lookup is then repeated after a short pause.
			if (cf == null) {
				MainForm.OpenChatFormDelegate acf = new MainForm.OpenChatFormDelegate(ParentForm.OpenChatForm);
				// This runs on the listen thread, so the form must be created on the UI thread
				// through Invoke.
				ParentForm.Invoke(acf, new object[] { DestinationString});
				Thread.Sleep(100);						
				if (bIsGroupMessage) {
					cf = this.FindGroupChatForm(GroupID);
				} else {
					cf = this.FindOneOnOneChatForm(RecipPhoneNumber);
				}						
			}

			// Dispatches only the first recognised row to the form, each through Invoke because
			// forms must be touched on their own thread.
			foreach(DataRow row in messageData.Rows) {
				if ((string)row["DataName"] == "RECEIPT") {
					// A receipt only acknowledges delivery to RecipPhoneNumber and carries no
					// text.
					cf.Invoke(new ChatForm.ReceiptAcknowledgementDelegate(cf.ReceiptAcknowledgement), new string[] {RecipPhoneNumber} );
					break;
				}

				// UCS2 data is decoded as UTF-16, and any other data type is decoded as ASCII.
				if ((string)row["SegmentType"] == "NOTIFY") {
					string [] parms = new string[2];
					parms[0] = RecipPhoneNumber;					
					string encoding = (string)row["DataType"];
					if (encoding == "UCS2") {
						parms[1] = System.Text.Encoding.Unicode.GetString((byte[])row["DataValue"]);
					} else {
						// ascii, important
						parms[1] = System.Text.Encoding.ASCII.GetString((byte[])row["DataValue"]);
					}

					cf.Invoke(new ChatForm.DeliveryNotificationDelegate(cf.DeliveryNotification), parms );
					break;
				}

				// Server error text arrives as UTF-8 bytes.
				if ((string)row["DataName"] == "SMSERROR") {
					string ErrString = Encoding.UTF8.GetString((byte[])row["DataValue"]);
					// try to undo Calrarex's internal error codes for things like insufficient credit,
					// which admintool users don't want to see in a text message
					string TranslatedErrString = TranslateErrorString(ErrString);
				
					cf.Invoke(new ChatForm.AppendTextToHTMLDelegate(cf.AppendTextToHTML),
						new string[] {String.Format(GetStringResource("SendMessageContext.ErrorSendingToPhone"), 
					RecipPhoneNumber, TranslatedErrString) } );
					break;
				}
				
				// Text from a forward is credited to the original sender, and otherwise to the
				// number the message came from.
				if ((string)row["DataName"] == "USERTEXT") {
					string [] parms = new string[2];
					if (SenderPhoneNumber != null) {
						parms[0] = Contact.StripPhoneNumber(SenderPhoneNumber);
					} else {
						parms[0] = Contact.StripPhoneNumber(RecipPhoneNumber);
					}
					
					string encoding = (string)row["DataType"];
					if (encoding == "UCS2") {
						parms[1] = System.Text.Encoding.Unicode.GetString((byte[])row["DataValue"]);
					} else {
						// ascii, important
						parms[1] = System.Text.Encoding.ASCII.GetString((byte[])row["DataValue"]);
					}

					cf.Invoke(new ChatForm.MessageResponseDelegate(cf.MessageResponse), parms );
					break;
				}
			}
		}

		//--------------------------------------------------------------------
		public void Shutdown() {
			// Settings are saved first, while all state is still intact.
			if (UserNickname !=null) {
				WriteSettings();
			}

			// Every thread is aborted before any join, so the threads unwind in parallel and
			// shutdown does not wait for each one in turn.
			if (imThread != null) imThread.Abort();
			if (proxyListenThread != null) proxyListenThread.Abort();
			if (messageThread != null) messageThread.Abort();
			if (alertThread != null) alertThread.Abort();

			if (imThread != null) imThread.Join();
			if (proxyListenThread != null) proxyListenThread.Join();
			if (messageThread != null) messageThread.Join();
			if (alertThread != null) alertThread.Join();
		}

		//------------------------------------------------------------------------
		public void Reset() {
			// Each existing thread is stopped and joined before its replacement starts, so two
			// listen or message loops never run at once.
			if (proxyListenThread != null) {
				proxyListenThread.Abort();
				proxyListenThread.Join();
			}
			if (messageThread != null) {
				messageThread.Abort();
				messageThread.Join();
			}
			if (alertThread != null) {
				alertThread.Abort();
				alertThread.Join();
			}
			if (imThread != null) {
				imThread.Abort();
				imThread.Join();
			}

			// A new listen loop is started, and it opens a fresh proxy connection right away.
			proxyListenThread = new Thread(new ThreadStart( ListenThreadEntry));
			proxyListenThread.Start();

			messageThread = new Thread(new ThreadStart( MessageThreadEntry ));
			messageThread.Start();

			// The alert thread runs only when RSS or reminders are enabled, and the IM poll runs
			// only with peer-to-peer support.
			if (SupportRSS || SupportReminders) {
				alertThread = new Thread(new ThreadStart( AlertThreadEntry ));
				alertThread.Start();
			}

			if (SupportPeerToPeer) {
				imThread = new Thread(new ThreadStart( IMThreadEntry ));
				imThread.Start();
			}

			// For accounts the user can change, a credit query is queued right away. It also goes
			// through QueueMessage, which takes a serial number and saves the settings.
			if (!FixedAccount) {
				QueryCreditsContext qc = new QueryCreditsContext(this);
				QueueMessage(qc);
			}
		}

		//------------------------------------------------------------------------
		private void IMThreadEntry() {
			// Polls the pickup URL for the user's stripped cell number. Each pass reads the whole
			// response and then waits ten seconds, and any error ends the pass without stopping
			// the loop.
			while (true) {
				try {
					// The URL template has a {0} placeholder for the number.
					string Url = String.Format(InstantMessengerUrl, Contact.StripPhoneNumber(UserCellNumber));
					WebRequest request = WebRequest.Create(Url);				
					WebResponse response = request.GetResponse();
					StreamReader reader = new StreamReader(response.GetResponseStream());
					while (true) {
						string lin = reader.ReadLine();
						if (lin == null) break;
						if (lin.Length ==0) continue;
						// Each line is a three-character code, one separator character, then the
						// data. The whitespace-split fields give the phone number as the second
						// token.
						string code = lin.Substring(0,3);
						string data = lin.Substring(4);
						string [] fields = lin.Split();

						// Only code 201 is handled. An unknown number gets a temporary contact so
						// that a chat window can still open.
						if (code == "201") {
							string DestinationString = fields[1];
							Contact c = this.ContactList.FindByPhoneNumber(DestinationString);
							if (c == null) {
								c = this.ContactList.CreateTemporaryContact(DestinationString);
							}

							if (c != null) {
								ChatForm cf = this.FindChatFormForContact(c);
								// Opens the form on the UI thread and looks it up again, the same
								// way ForwardMessageToForm does.
								if (cf == null) {
									MainForm.OpenChatFormDelegate acf = new MainForm.OpenChatFormDelegate(ParentForm.OpenChatForm);
									ParentForm.Invoke(acf, new object[] { c.PhoneNumber});
									Thread.Sleep(100);						
									cf = this.FindChatFormForContact(c);
								}							
								
								if (cf != null) {
									string [] args = new string[2];
									args[0] = code;
									args[1] = data;
									ChatForm.ServerMessageDelegate csmd = new ChatForm.ServerMessageDelegate(cf.ServerMessage);
									cf.Invoke(csmd, args);
								}
							}
						}
					}
					// Under Mono a response read to its end still holds its connection until closed.
					response.Close();
				} catch(Exception ) {
				}
				// The wait happens after both success and failure, so a server that keeps failing
				// is retried every ten seconds.
				Thread.Sleep(TimeSpan.FromSeconds(10));
			}
		}
		//------------------------------------------------------------------------
		private bool ListenThreadMessageReceived(DataTable responseRows) {			
			// The first response on a connection must have exactly two rows, with the first one a
			// PROMPT, to complete the handshake. Until then, other responses return false to the
			// client and are not forwarded.
			if (proxyThreadInitDone == false) {
				if (responseRows.Rows.Count == 2 && 
					responseRows.Rows[0]["SegmentType"].ToString() == "PROMPT") {
					proxyThreadInitDone = true;
					return true;
				} else {
					return false;
				}
			}

			CalrarexMessageArrived(responseRows);	
			return true;
		}
		//--------------------------------------------------------------------
		private bool proxyThreadInitDone = false;

		//--------------------------------------------------------------------
		private void ListenThreadEntry() {
			// Keeps one long-lived proxy connection. When Send ends or throws, it waits 30 seconds
			// and reconnects with a new client.
			for (;;) {
				try {
					// Unicode is forced on when the branding supports it, whatever the user's
					// UseUnicode choice.
					CalrarexProxyClient calrarexProxy = CreateProxyClient();
					if (SupportUnicode) calrarexProxy.UseUnicode = true;

					// Each new connection must pass the PROMPT handshake again before its messages
					// are forwarded.
					proxyThreadInitDone = false;

					// The two CONNECT rows send the client GUID and the account identity record.
					// ClientGuidString must already be set by ReadSettings.
					calrarexProxy.AddRow("0", "0", "0", "CONNECT", "CONNECT", "1", ClientGuidString, System.Text.Encoding.ASCII);
					calrarexProxy.AddRow("0", "0", "1", "CONNECT", "ACCOUNTID", "1", CalrarexAccountIdString, System.Text.Encoding.ASCII);

					calrarexProxy.messageReceivedCallback = new CalrarexProxyClient.MessageReceivedDelegate(this.ListenThreadMessageReceived);
					// KeepAlive is set after the callback so this connection stays open and
					// receives server pushes through ListenThreadMessageReceived.
					calrarexProxy.KeepAlive = true;
					try {
						calrarexProxy.Send();
					} catch (Exception) {
						
					}
				} catch(Exception) {
				}
				Thread.Sleep(TimeSpan.FromSeconds(30));
			}
		}
		
		//--------------------------------------------------------------------
		public Color[] BackgroundGradients;
		/// <summary>
		/// Fills the whole form with a 15-degree linear gradient between the two background colors.
		/// Forms 10 pixels wide or narrower are skipped, and the brush is disposed after each
		/// paint.
		/// </summary>
		internal void PaintGradient(Form form, PaintEventArgs e) {
			if (form.ClientRectangle.Width > 10) {
				LinearGradientBrush brush = new LinearGradientBrush(form.ClientRectangle, this.BackgroundGradients[0], this.BackgroundGradients[1], 15.0f, true);				
				e.Graphics.FillRectangle(brush, 0, 0, form.Width, form.Height);
				brush.Dispose();
			}
		}
		/// <summary>
		/// Created in the constructor from the embedded PelleNia.Strings resources, and used only
		/// when the branding document lacks a string.
		/// </summary>
		ResourceManager resourceManager;
		
		//--------------------------------------------------------------------
		public string IsValidPhoneNumber(string cellNum) {
			// Returns the stripped number, or null when it is shorter than nine characters.
			string cellPhoneNumber = Contact.StripPhoneNumber(cellNum);
			if (cellPhoneNumber.Length < 9) {
				return null;
			}
			// For the Taltario build, a ten-character number gets a leading "1", so "5551234567"
			// becomes "15551234567". Anything that does not end up eleven characters long is
			// rejected.
			if (GetBuildName() == "Taltario") {
				if (cellPhoneNumber.Length == 10)  {
					cellPhoneNumber = "1" + cellPhoneNumber;
				}
				if (cellPhoneNumber.Length != 11) {
					return null;
				}
			}
			return cellPhoneNumber;				
		}

		/// <summary>
		/// Created only when the branding enables idle tracking, and null otherwise.
		/// </summary>
		private IdleTracker idleTracker;
		
		//--------------------------------------------------------------------
		public int MaxMessageLength {
			// Single SMS limits: 160 characters in the default 7-bit alphabet, or 70 characters
			// when text is sent as UCS-2.
			get {
				if (this.UseUnicode) {
					return 70;
				}
				return 160;
			}
		}

		/// <summary>
		/// Resolves the text first as a phone number and then as a nick. Failing both, a valid
		/// number gets a temporary contact, and anything else returns null.
		/// </summary>
		public Contact GetContactFromString(string ContactString) {
			Contact cp = this.ContactList.FindByPhoneNumber(ContactString);
			if (cp == null) {
				cp = this.ContactList.FindByNick(ContactString);
				if (cp == null) {
					string test = IsValidPhoneNumber(ContactString);
					if (test != null) {
						cp = this.ContactList.CreateTemporaryContact(test);
					}
				}
			}
			return cp;
		}

		//--------------------------------------------------------------------
		public ChatForm FindChatFormForContact(Contact c) {
			// Returns only a one-on-one form whose ChattingWith list contains this contact, using
			// ArrayList.Contains equality.
			lock(ChatForms.SyncRoot) {
				foreach(ChatForm w in this.ChatForms) {
					if (w.ChattingWith.Contains(c) && w.ChattingWith.Count==1) {
						return w;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Looks for an embedded text resource for the current UI culture, trying the full name
		/// such as "&lt;asm&gt;.&lt;base&gt;-fr-FR.txt", then the language such as
		/// "&lt;asm&gt;.&lt;base&gt;-fr.txt", then the culture-free "&lt;asm&gt;.&lt;base&gt;.txt".
		/// Returns null if none exists.
		/// </summary>
		public static System.IO.Stream GetAssemblyLocalizedTextStream(string BaseName) {
			string AssemblyName = Assembly.GetExecutingAssembly().GetName().Name;
			string Name = string.Format("{0}.{1}-{2}.txt", AssemblyName,
				BaseName, Thread.CurrentThread.CurrentUICulture.Name);
			
			
			Assembly EmbeddedAssembly = Assembly.GetExecutingAssembly();
			Stream textStream = EmbeddedAssembly.GetManifestResourceStream(Name);
			if (textStream == null) {
				Name = string.Format("{0}.{1}-{2}.txt", AssemblyName,
					BaseName, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
				textStream = EmbeddedAssembly.GetManifestResourceStream(Name);
				if (textStream == null) {
					Name = string.Format("{0}.{1}.txt", AssemblyName,
						BaseName, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
					textStream = EmbeddedAssembly.GetManifestResourceStream(Name);
				}
			}
			return textStream;
		}
	}
}
