using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PelleNia;
using Xunit;

// MainForm takes product.dat from the working directory, so PelleNia's tests can't run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelleNiaTests
{
	// One UI thread for the whole run, with a message loop, as PelleNia's Main gives its forms.
	public static class Ui
	{
		static readonly Control marshal = Start();

		// The thread can't touch this class's statics while they are being set up.
		static Control Start()
		{
			Control control = null;
			ManualResetEvent ready = new ManualResetEvent(false);
			Thread thread = new Thread(() =>
			{
				control = new Control();
				control.CreateControl();
				ready.Set();
				Application.Run();
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			ready.WaitOne();
			return control;
		}

		public static T Run<T>(Func<T> f)
		{
			return (T)marshal.Invoke(f);
		}

		public static void Run(Action a)
		{
			marshal.Invoke(a);
		}

		// Starts what may open a modal dialog, without waiting for it to end.
		public static void Post(Action a)
		{
			marshal.BeginInvoke(a);
		}

		// The first open form that fits, waited for.
		public static Form WaitForForm(Func<Form, bool> fits)
		{
			Form found = null;
			Wait(() => (found = Run(() =>
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f.Visible && fits(f)) return f;
				}
				return (Form)null;
			})) != null);
			return found;
		}

		public static T WaitForForm<T>() where T : Form
		{
			return (T)WaitForForm(f => f is T);
		}

		// A dialog once its Shown event is past: Mono makes a form visible before its Load has run.
		public static T WaitForShown<T>() where T : Form
		{
			T form = WaitForForm<T>();
			FieldInfo shown = typeof(Form).GetField("shown_raised", BindingFlags.Instance | BindingFlags.NonPublic);
			Wait(() => Run(() => (bool)shown.GetValue(form)));
			return form;
		}

		// Mono's MessageBox is a form of its own: its text is read and the button named is clicked
		// (none: the box is closed).
		public static string AnswerMessageBox(string button = null)
		{
			Form box = WaitForForm(f => f.GetType().Name == "MessageBoxForm");
			return Run(() =>
			{
				string text = (string)Field(box, "msgbox_text");
				if (button == null)
				{
					box.Close();
				}
				foreach (Button b in (Button[])Field(box, "buttons"))
				{
					if (b != null && b.Text == button) b.PerformClick();
				}
				return text;
			});
		}

		[DllImport("libX11.so.6")]
		static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11.so.6")]
		static extern int XResetScreenSaver(IntPtr display);
		[DllImport("libX11.so.6")]
		static extern int XCloseDisplay(IntPtr display);

		// What a key press does to the X server's idle time (xset s reset), for runs past 5 minutes.
		public static void UserIsActive()
		{
			IntPtr display = XOpenDisplay(IntPtr.Zero);
			XResetScreenSaver(display);
			XCloseDisplay(display);
		}

		public static void Wait(Func<bool> done, int seconds = 20)
		{
			DateTime until = DateTime.Now.AddSeconds(seconds);
			while (!done())
			{
				Assert.True(DateTime.Now < until, "timed out");
				Thread.Sleep(100);
			}
		}

		public static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		public static void SetField(object o, string name, object value)
		{
			o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
		}

		public static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(o, args);
		}

		// Sets a control's text and clicks a button of a form, on the UI thread.
		public static void Fill(Form form, params string[] fieldsAndTexts)
		{
			Run(() =>
			{
				for (int i = 0; i < fieldsAndTexts.Length; i += 2)
				{
					((Control)Field(form, fieldsAndTexts[i])).Text = fieldsAndTexts[i + 1];
				}
			});
		}

		public static void Click(object form, string button)
		{
			Run(() => ((Button)Field(form, button)).PerformClick());
		}
	}

	// The gateway stand-in (stubs/gateway), one for the run, on a free loopback port.
	public static class Gateway
	{
		public const string Account = "tester";
		public const string Password = "secret";
		public static readonly int Port;
		static Process process;

		static Gateway()
		{
			// HttpUtility keeps a failure of its first use: a PelleNia thread aborted then (a Dispose
			// right after Start) would fail every later request of the run.
			System.Web.HttpUtility.UrlEncode("warm up");
			Port = FreePort();
			string accounts = Path.Combine(Path.GetTempPath(), "pellenia-tests-accounts-" + Port);
			File.WriteAllText(accounts, Account + " " + OptionsForm.GetMd5Sum(Password) + "\n");
			ProcessStartInfo start = new ProcessStartInfo("mono", String.Format("\"{0}\" {1} \"{2}\"", Path.Combine(BinFolder, "Gateway.exe"), Port, accounts));
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			process = Process.Start(start);
			process.StandardOutput.ReadLine();
			new Thread(() => { while (process.StandardOutput.ReadLine() != null) { } }) { IsBackground = true }.Start();
			AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { process.Kill(); } catch (Exception) { } };
		}

		public static string BinFolder
		{
			get { return Path.GetDirectoryName(new Uri(typeof(Gateway).Assembly.CodeBase).LocalPath); }
		}

		// PelleNia keeps the port in a short.
		public static int FreePort()
		{
			for (int port = new Random().Next(20000, 30000); ; port++)
			{
				try
				{
					TcpListener l = new TcpListener(IPAddress.Loopback, port);
					l.Start();
					l.Stop();
					return port;
				}
				catch (SocketException)
				{
				}
			}
		}

		public static string Get(string pathAndQuery)
		{
			using (WebClient client = new WebClient())
			{
				return client.DownloadString("http://127.0.0.1:" + Port + pathAndQuery);
			}
		}

		// The phones' side: a message from a number, once PelleNia's listen session has it.
		public static void Phone(string from, string query)
		{
			Ui.Wait(() => Get("/phone?from=" + from + "&" + query) != "delivered to 0 session(s)\n");
		}

		public static string Outbox
		{
			get { return Get("/outbox"); }
		}
	}

	// PelleNia as MainForm.Main starts it: product.dat in the working directory, settings under the
	// registry key it names, files under the user's application data, the gateway on loopback.
	public class App : IDisposable
	{
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "pellenia-test-" + Guid.NewGuid().ToString("N"));
		public readonly string RegistryKey;
		public MainForm Form;
		public MessageManager Manager;

		public App(string settings = "", bool account = true, string buildName = "PelleNia")
		{
			Directory.CreateDirectory(Folder);
			RegistryKey = "Software\\PelleNiaTests\\" + Path.GetFileName(Folder);
			string features = "<fixedaccount>false</fixedaccount><supportgroups>true</supportgroups><supportrss>true</supportrss>" +
				"<supportreminders>true</supportreminders><supporttexttospeech>true</supporttexttospeech><supportunicode>false</supportunicode>" +
				"<supportpeertopeer>true</supportpeertopeer><idletracking>true</idletracking>";
			// GetSetting reads the first match, so the test's own settings go first.
			string xml = "<product><internalname>" + buildName + "</internalname><settings>" + settings + features + "</settings>" +
				"<strings><data name=\"App.RegistryKey\"><value>" + RegistryKey + "</value></data></strings></product>";
			File.WriteAllText(Path.Combine(Folder, "product.dat"), Convert.ToBase64String(Encoding.UTF8.GetBytes(xml)));

			RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKey);
			key.SetValue("ProxyServerName", "127.0.0.1");
			key.SetValue("ProxyServerPort", Gateway.Port.ToString());
			key.SetValue("InternalServerName", "127.0.0.1");
			key.SetValue("ConnectUrl", "/proxy.aspx");
			key.SetValue("InstantMessengerUrl", "http://127.0.0.1:" + Gateway.Port + "/Pickup.aspx?PhoneNumber={0}");
			key.SetValue("VersionCheckUrl", "http://127.0.0.1:" + Gateway.Port + "/{0}/version.txt");
			key.SetValue("MessageArrivedWaveFile", Path.Combine(Folder, "none.wav"));
			if (account)
			{
				key.SetValue("AccountID", Gateway.Account);
				key.SetValue("PasswordHash", OptionsForm.GetMd5Sum(Gateway.Password));
				key.SetValue("UserNickname", "Me");
				key.SetValue("UserCellNumber", "5550001111");
			}
			key.Close();

			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
			Environment.CurrentDirectory = Folder;
		}

		// Builds the main window, as Main does, and shows it (MainForm_Load starts the threads).
		public App Start(bool show = true)
		{
			Form = Ui.Run(() => new MainForm());
			Manager = Form.messageManager;
			// A disposed App's listen reply stays open (PelleNia's process exit would end it), and
			// MessageManager allows 10 connections to a server: the run's Apps get more.
			ServicePointManager.FindServicePoint(new Uri("http://127.0.0.1:" + Gateway.Port + "/")).ConnectionLimit = 1000;
			if (show)
			{
				Ui.Post(() => Form.Show());
				Ui.Wait(() => Ui.Run(() => Form.Visible));
			}
			return this;
		}

		public string ContactListPath
		{
			get { return Manager.GetContactListPath(); }
		}

		public Contact AddContact(string nick, string number)
		{
			Contact c = new Contact();
			c.Nick = nick;
			c.PhoneNumber = number;
			Manager.ContactList.AddContact(c);
			return c;
		}

		public ChatForm ChatWith(string number)
		{
			Ui.Run(() => Form.OpenChatForm(number));
			return Ui.Run(() => Manager.FindChatFormForContact(Manager.ContactList.FindByPhoneNumber(number)));
		}

		// The chat as the user reads it: the page the chat window renders.
		public static string ChatText(ChatForm chat)
		{
			return Ui.Run(() =>
			{
				StringBuilder text = new StringBuilder();
				foreach (string line in (System.Collections.Specialized.StringCollection)Ui.Field(chat, "chatHistory"))
				{
					text.Append(line).Append('\n');
				}
				return text.ToString();
			});
		}

		public void Dispose()
		{
			if (Form != null)
			{
				Ui.Run(() =>
				{
					foreach (ChatForm chat in Manager.ChatForms.ToArray())
					{
						chat.Dispose();
					}
					Ui.SetField(Form, "reallyQuit", true);
					Form.Close();
					Manager.Shutdown();
					Form.Dispose();
				});
				// The aborted listen thread's reply stays open (and a failed version check's too):
				// closed here, or the run's apps use up the 10 connections PelleNia allows a server.
				ServicePointManager.FindServicePoint(new Uri("http://127.0.0.1:" + Gateway.Port + "/")).CloseConnectionGroup(null);
			}
			Registry.CurrentUser.DeleteSubKeyTree(RegistryKey, false);
			Environment.CurrentDirectory = Path.GetTempPath();
			try { Directory.Delete(Folder, true); } catch (Exception) { }
		}
	}
}
