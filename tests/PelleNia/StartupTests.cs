/*
 * Starts the app in its different modes and checks what happens at start: branding from
 * product.dat, loading a saved contact list, the first-run dialogs, the credit query, About, the
 * update check against version.txt, and the no-contacts balloon. Most tests build an App, change
 * its settings or files before Start, and then look at the form, the app's registry key and the
 * gateway. One test runs PelleNia as separate processes through sh. VersionServer serves a fixed
 * version.txt body on a loopback port, records the request path, and points the app's
 * VersionCheckUrl at itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Balloon.NET;
using Microsoft.Win32;
using PelleNia;
using Xunit;

namespace PelleNiaTests
{
	// Start, first run, credits, About, the update check, the balloon.
	public class StartupTests
	{
		/// <summary>
		/// This is MainForm's assembly version, compared both with the About text and with the
		/// version sent in the update check.
		/// </summary>
		static readonly string Version = typeof(MainForm).Assembly.GetName().Version.ToString();

		// The product's name among product.dat's branding strings.
		static void Brand(App app, string productName)
		{
			string file = Path.Combine(app.Folder, "product.dat");
			// product.dat holds base64 of UTF-8 XML; a data element named App.ProductName is put
			// first inside strings, and the file is then encoded back.
			string xml = Encoding.UTF8.GetString(Convert.FromBase64String(File.ReadAllText(file)));
			xml = xml.Replace("<strings>", "<strings><data name=\"App.ProductName\"><value>" + productName + "</value></data>");
			File.WriteAllText(file, Convert.ToBase64String(Encoding.UTF8.GetBytes(xml)));
		}

		static string Tree(TreeNodeCollection nodes)
		{
			// Renders nodes as text with children in parentheses, as in Contacts(Ann)
			// Groups(Team(Ann)); a node with no children gets no parentheses.
			return String.Join(" ", nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? "(" + Tree(n.Nodes) + ")" : "")));
		}

		static RegistryKey Settings(App app)
		{
			// Opens the key read-only, and callers dispose it.
			return Registry.CurrentUser.OpenSubKey(app.RegistryKey);
		}

		static string Shell(string command, params string[] args)
		{
			// The command is the script for sh -c inside single quotes, and each argument follows
			// a $0 of sh in double quotes, so the script reads them as $1 and onward.
			ProcessStartInfo start = new ProcessStartInfo("sh", "-c '" + command + "' sh " + String.Join(" ", args.Select(a => "\"" + a + "\"")));
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			using (Process p = Process.Start(start))
			{
				// Standard output is read to the end before standard error, and the two are
				// returned as one string.
				string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
				p.WaitForExit();
				return output;
			}
		}

		// PelleNia as start.sh runs it: Mono names other Mono processes after the runtime binary,
		// so the runtime runs as PelleNia, from the folder that holds product.dat.
		static Process RunPelleNia(App app, string args)
		{
			string runtime = Path.Combine(Gateway.BinFolder, "PelleNia");
			// The Mono runtime binary, with symlinks resolved, is copied to PelleNia in the bin
			// folder unless an executable is already there.
			Shell("[ -x \"$1\" ] || cp \"$(readlink -f \"$(command -v mono)\")\" \"$1\"", runtime);
			ProcessStartInfo start = new ProcessStartInfo(runtime, "\"" + Path.Combine(Gateway.BinFolder, "PelleNia.exe") + "\" " + args);
			start.WorkingDirectory = app.Folder;
			start.UseShellExecute = false;
			return Process.Start(start);
		}

		// version.txt on a loopback port, where the App's VersionCheckUrl points.
		class VersionServer : IDisposable
		{
			readonly HttpListener listener = new HttpListener();
			/// <summary>
			/// Path and query of the most recent request, or null until one has been served; tests
			/// wait on this.
			/// </summary>
			public string Request;

			public VersionServer(App app, string versionTxt)
			{
				int port = Gateway.FreePort();
				listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
				listener.Start();
				new Thread(() =>
				{
					try
					{
						while (true)
						{
							// Every request gets the same body; closing the listener makes
							// GetContext throw, which ends this thread quietly.
							HttpListenerContext context = listener.GetContext();
							byte[] body = Encoding.ASCII.GetBytes(versionTxt);
							context.Response.OutputStream.Write(body, 0, body.Length);
							context.Response.Close();
							// Request is set only after the response has been closed, so once a
							// test sees it, the app has already had the body.
							Request = context.Request.Url.PathAndQuery;
						}
					}
					catch (Exception)
					{
					}
				}) { IsBackground = true }.Start();
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(app.RegistryKey, true))
				{
					// The app fills in {0}; the update test expects pellenia there, with current
					// and the version added as a query.
					key.SetValue("VersionCheckUrl", "http://127.0.0.1:" + port + "/{0}/version.txt");
				}
			}

			public void Dispose()
			{
				listener.Close();
			}
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void StartsWithBrandingSettingsAndContacts(bool groups)
		{
			// The supportgroups setting, true or false, decides whether a Groups root is built.
			using (App app = new App("<supportgroups>" + groups.ToString().ToLower() + "</supportgroups>"))
			{
				Brand(app, "Brandly");
				ContactList saved = new ContactList();
				Contact ann = new Contact();
				ann.Nick = "Ann";
				ann.PhoneNumber = "5551230001";
				saved.AddContact(ann);
				ContactGroup team = new ContactGroup();
				team.Name = "Team";
				team.AddMember("Ann");
				saved.AddContactGroup(team);
				// The list is written before Start, one folder above UserAppDataPath, so the app
				// loads it at start.
				using (StreamWriter w = new StreamWriter(Path.Combine(Application.UserAppDataPath, "..", "ContactList.xml")))
				{
					new XmlSerializer(typeof(ContactList)).Serialize(w, saved);
				}

				app.Start();
				Assert.Equal(groups ? "Contacts(Ann) Groups(Team(Ann))" : "Contacts(Ann)", Ui.Run(() => Tree(((TreeView)Ui.Field(app.Form, "mainTree")).Nodes)));
				NotifyIcon tray = (NotifyIcon)Ui.Field(app.Form, "notifyIcon");
				// The product name set in product.dat shows in the window title and in the tray
				// icon's text, and the icon is visible.
				Assert.Equal("Brandly|Brandly|True", Ui.Run(() => app.Form.Text + "|" + tray.Text + "|" + tray.Visible));
				Assert.Equal("Me 5550001111", app.Manager.UserNickname + " " + app.Manager.UserCellNumber);
			}
		}

		[Fact]
		public void AsAProcessTrayStartsHiddenAndASecondInstanceQuits()
		{
			Process first = null;
			using (App app = new App())
			using (VersionServer server = new VersionServer(app, ""))
			{
				try
				{
					Brand(app, "PelleNiaTray");
					first = RunPelleNia(app, "/tray");
					// The update check comes 8 seconds after the main window's load, and so after /tray hid it.
					Ui.Wait(() => server.Request != null || first.HasExited, 90);
					Assert.False(first.HasExited, "PelleNia quit at start (another PelleNia process on this machine?)");
					// xwininfo reporting IsUnMapped shows that the titled window exists but is
					// hidden.
					Assert.Contains("Map State: IsUnMapped", Shell("xwininfo -name \"$1\"", "PelleNiaTray"));

					// A second process started with no arguments is expected to exit with 0 while
					// the first keeps running.
					Process second = RunPelleNia(app, "");
					Ui.Wait(() => second.HasExited, 60);
					Assert.Equal(0, second.ExitCode);
					Assert.False(first.HasExited);
				}
				finally
				{
					if (first != null && !first.HasExited) first.Kill();
				}
			}
		}

		[Fact]
		public void FirstRunStoresTheAccountAndStarts()
		{
			// With account set to false no account is stored, so showing the form brings up the
			// first-run dialog.
			using (App app = new App(account: false).Start(show: false))
			{
				Ui.Post(() => app.Form.Show());
				FirstTimeForm first = Ui.WaitForForm<FirstTimeForm>();
				Ui.Fill(first, "nickTextBox", "Newbie", "cellNumberTextBox", "5550002222", "accountTextBox", Gateway.Account, "passwordTextBox", Gateway.Password);
				Ui.Click(first, "okButton");
				// The account just entered is the one in use, once the main window's load has stored it.
				Ui.Wait(() => app.Manager.CalrarexCreditCountValid);
				using (RegistryKey key = Settings(app))
				{
					Assert.Equal("Newbie 5550002222 tester", key.GetValue("UserNickname") + " " + key.GetValue("UserCellNumber") + " " + key.GetValue("AccountID"));
					// The password is stored as a hash, checked here against a fixed value rather
					// than the text that was typed.
					Assert.Equal("5eb65d433a752f20d1da4eb86c784c8a", key.GetValue("PasswordHash"));
				}
				Assert.True(Ui.Run(() => app.Form.Visible));
			}
		}

		[Theory]
		[InlineData("", typeof(FirstTimeForm))]
		[InlineData("<fixedaccount>true</fixedaccount>", typeof(FixedAccountFirstTimeForm))]
		public void CancelOnTheFirstRunQuits(string settings, Type dialog)
		{
			using (App app = new App(settings, account: false).Start(show: false))
			{
				Ui.Post(() => app.Form.Show());
				Ui.Click(Ui.WaitForForm(f => f.GetType() == dialog), "cancelButton");
				// Cancel is expected to set reallyQuit and dispose the main form, with no nickname
				// stored afterwards.
				Ui.Wait(() => Ui.Run(() => (bool)Ui.Field(app.Form, "reallyQuit") && app.Form.IsDisposed));
				using (RegistryKey key = Settings(app))
				{
					Assert.Null(key.GetValue("UserNickname"));
				}
			}
		}

		[Fact]
		public void FixedAccountFirstRunNeedsANickname()
		{
			using (App app = new App("<fixedaccount>true</fixedaccount>", account: false).Start(show: false))
			{
				Ui.Post(() => app.Form.Show());
				FixedAccountFirstTimeForm first = Ui.WaitForForm<FixedAccountFirstTimeForm>();
				Ui.Post(() => ((Button)Ui.Field(first, "okButton")).PerformClick());
				// OK with an empty nick shows this message and leaves the dialog open to be filled
				// in.
				Assert.Equal("Please enter a nickname.", Ui.AnswerMessageBox("OK"));
				Ui.Fill(first, "nickTextBox", "Fixie", "cellNumberTextBox", "5550003333");
				Ui.Click(first, "okButton");
				// The main window's load goes on once the dialog's loop ends and starts the balloon's timer:
				// disposed before that, the window would get a running timer that fires on it disposed.
				Ui.Wait(() => Ui.Run(() => ((System.Windows.Forms.Timer)Ui.Field(app.Form, "popupHelpTimer")).Enabled));
				using (RegistryKey key = Settings(app))
				{
					// A fixed account isn't the user's to store.
					Assert.Equal("Fixie 5550003333 ", key.GetValue("UserNickname") + " " + key.GetValue("UserCellNumber") + " " + key.GetValue("AccountID"));
				}
			}
		}

		[Theory]
		[InlineData("", true)]
		[InlineData("<fixedaccount>true</fixedaccount>", false)]
		public void CreditsAreQueriedAtStartUnlessTheAccountIsFixed(string settings, bool queried)
		{
			// The gateway is told to report 4242 credits for the account, a count that can be
			// recognised after start.
			Gateway.Get("/credits?account=" + Gateway.Account + "&count=4242");
			using (App app = new App(settings).Start())
			{
				if (queried)
				{
					Ui.Wait(() => app.Manager.CalrarexCreditCountValid && app.Manager.CalrarexCreditCount == 4242);
					return;
				}
				// The message thread works in order: once this SMS is out, a query made at start is answered.
				string text = "sync " + Guid.NewGuid().ToString("N");
				SendMessageContext send = new SendMessageContext(app.Manager);
				send.DestinationPhoneNumber = "5551600000";
				send.MessageText = text;
				send.ReceiptRequested = false;
				app.Manager.QueueMessage(send);
				Ui.Wait(() => Gateway.Outbox.Contains(text));
				Assert.False(app.Manager.CalrarexCreditCountValid);
			}
		}

		[Fact]
		public void AboutShowsTheProductAndVersion()
		{
			using (App app = new App().Start())
			{
				Ui.Post(() => Ui.Call(app.Form, "aboutMenuItem_Click", null, null));
				string text = Ui.AnswerMessageBox("OK");
				Assert.StartsWith("PelleNia", text);
				Assert.EndsWith("Version " + Version, text);
			}
		}

		[Fact]
		public void AboutTheTaltarioBuildIsItsOwnDialog()
		{
			using (App app = new App(buildName: "Taltario").Start())
			{
				Ui.Post(() => Ui.Call(app.Form, "aboutMenuItem_Click", null, null));
				TaltarioAboutForm about = Ui.WaitForForm<TaltarioAboutForm>();
				string text = Ui.Run(() => ((Label)Ui.Field(about, "aboutLabel")).Text);
				Assert.StartsWith(app.Manager.ProductNameString, text);
				Assert.EndsWith("Version " + Version, text);
				Ui.Click(about, "okButton");
				Ui.Wait(() => !Ui.Run(() => about.Visible));
			}
		}

		[Theory]
		[InlineData("9.9.9.9", true)]
		[InlineData("0.9.9.9", false)]
		public void UpdateIsOfferedWhenVersionTxtIsNewer(string offered, bool asks)
		{
			using (App app = new App())
			using (VersionServer server = new VersionServer(app, "CurrentVersion=" + offered + "\r\nUpdateUrl=http://127.0.0.1/update.html\r\n"))
			{
				app.Start();
				Ui.Wait(() => server.Request != null);
				// The request path carries the app's name, and the query carries its own version.
				Assert.Equal("/pellenia/version.txt?current=" + Version, server.Request);
				if (asks)
				{
					// The box is the window's own, on the UI thread, not the check's thread.
					Form box = Ui.WaitForForm(f => f.GetType().Name == "MessageBoxForm");
					Assert.False(Ui.Run(() => box.InvokeRequired));
					Assert.Equal("A new version of PelleNia is available. Do you want to download it now?", Ui.AnswerMessageBox("No"));
				}
				else
				{
					// No box is expected for an older version, so a fixed pause gives the check
					// time to show one before the test looks.
					Thread.Sleep(2000);
				}
				Ui.Wait(() => !Ui.Run(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm")));
				Assert.True(Ui.Run(() => app.Form.Visible));
			}
		}

		[Theory]
		[InlineData("1.0.0.19", "1.0.0.18", true)]
		[InlineData("1.0.0.18", "1.0.0.18", false)]
		[InlineData("1.0.0.9", "1.0.0.18", false)]
		[InlineData("1.0.1.0", "1.0.0.9999", true)]
		[InlineData("2.0.0.0", "1.999.999.9999", true)]
		[InlineData("0.10.0.0", "1.0.0.0", false)]
		public void NewerVersionComparesEachPartAsANumber(string test, string current, bool newer)
		{
			// No constructor runs on an uninitialized MainForm, so no window is made, and
			// SuppressFinalize keeps its finalizer from running on that object.
			object form = FormatterServices.GetUninitializedObject(typeof(MainForm));
			GC.SuppressFinalize(form);
			Assert.Equal(newer, Ui.Call(form, "NewerVersion", test, current));
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void NoContactsBalloonFiveSecondsAfterStart(bool hasContact)
		{
			// Visible balloons that earlier tests left open are taken before start and kept out of
			// the count.
			Func<List<Form>> balloons = () => Ui.Run(() => Application.OpenForms.Cast<Form>().Where(f => f is BalloonHelp && f.Visible).ToList());
			List<Form> before = balloons();
			using (App app = new App().Start())
			{
				DateTime started = DateTime.Now;
				if (hasContact) app.AddContact("Bob", "5551230002");
				// popupHelpTimer being disabled marks that the balloon's delay is over.
				Ui.Wait(() => !Ui.Run(() => ((System.Windows.Forms.Timer)Ui.Field(app.Form, "popupHelpTimer")).Enabled));
				List<Form> shown = balloons().Except(before).ToList();
				Assert.Equal(hasContact ? 0 : 1, shown.Count);
				if (!hasContact)
				{
					// The check requires more than 4 seconds, which leaves slack around the
					// five-second delay.
					Assert.True(DateTime.Now - started > TimeSpan.FromSeconds(4));
					Assert.Equal("No contacts", ((BalloonHelp)shown[0]).Caption);
					Ui.Run(() => shown[0].Close());
				}
			}
		}
	}
}
