// Stand-in for the Calrarex gateway: the SMS provider's proxy page (ConnectUrl, where
// CalrarexProxyClient posts its rows and reads rows streamed back) and its peer-to-peer pickup
// page (InstantMessengerUrl). The real server drives GSM devices; this one keeps an outbox and
// lets GET /phone play the phones' side. See shared/GATEWAY.md.
//
//   mono Gateway.exe PORT ACCOUNTSFILE      (ACCOUNTSFILE: one "account md5-of-password" a line)
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace Gateway {

	// A listen session: the open reply of a CONNECT post, to which events are written.
	class Session {
		public string ClientGuid;
		public string Account;
		public bool BinData;
		public HttpListenerResponse Response;
	}

	// One posted row: R{i}C3..C6.
	class PostedRow {
		public string RowType;
		public string DataName;
		public string DataType;
		public byte[] Value;

		public string Text {
			get { return DataType == "UCS2" ? Encoding.Unicode.GetString(Value) : Encoding.UTF8.GetString(Value); }
		}
	}

	class CalrarexGateway {
		Hashtable accounts = new Hashtable();		// account -> password hash
		Hashtable credits = new Hashtable();		// account -> credit count, set by GET /credits
		Hashtable sessions = new Hashtable();		// client guid -> Session
		Hashtable lastClientData = new Hashtable();	// destination -> CLIENTDATA of the last send to it
		Hashtable lastSender = new Hashtable();		// destination -> account of the last send to it
		Hashtable pickup = new Hashtable();			// phone -> ArrayList of "201 sender text" lines
		Hashtable lastPoll = new Hashtable();		// phone -> DateTime of its last pickup poll
		ArrayList outbox = new ArrayList();			// "destination text"
		object sync = new object();
		Timer keepAliveTimer;

		static void Main(string[] args) {
			CalrarexGateway gateway = new CalrarexGateway();
			foreach (string line in File.ReadAllLines(args[1])) {
				string[] fields = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (fields.Length == 2) gateway.accounts[fields[0]] = fields[1];
			}

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
			listener.Start();
			Console.WriteLine("Calrarex gateway stand-in listening on http://127.0.0.1:{0}/", args[0]);

			// A lone '=' a minute keeps idle listen replies from timing out on the client's side.
			gateway.keepAliveTimer = new Timer(new TimerCallback(gateway.KeepAlive), null, 60000, 60000);

			for (;;) {
				HttpListenerContext context = listener.GetContext();
				ThreadPool.QueueUserWorkItem(new WaitCallback(gateway.Handle), context);
			}
		}

		void Handle(object state) {
			HttpListenerContext context = (HttpListenerContext)state;
			try {
				if (context.Request.HttpMethod == "POST") {
					HandlePost(context);
				} else {
					HandleGet(context);
				}
			} catch (Exception e) {
				Console.WriteLine("{0} {1}: {2}", context.Request.HttpMethod, context.Request.RawUrl, e.Message);
				try { context.Response.Abort(); } catch (Exception) {}
			}
		}

		//--------------------------------------------------------------------
		// The proxy page: rows posted by CalrarexProxyClient.
		void HandlePost(HttpListenerContext context) {
			string body = new StreamReader(context.Request.InputStream, Encoding.ASCII).ReadToEnd();
			NameValueCollection form = HttpUtility.ParseQueryString(body);
			bool binData = form["BinData"] == "1";

			ArrayList rows = new ArrayList();
			for (int i = 0; form["R" + i + "C3"] != null; i++) {
				PostedRow row = new PostedRow();
				row.RowType = form["R" + i + "C3"];
				row.DataName = form["R" + i + "C4"];
				row.DataType = form["R" + i + "C5"];
				string value = form["R" + i + "C6"] ?? "";
				row.Value = binData ? Convert.FromBase64String(value) : Encoding.UTF8.GetBytes(value);
				rows.Add(row);
			}

			string account = CheckAccount(Find(rows, "ACCOUNTID"));
			if (rows.Count == 0 || account == null) {
				Reply(context, "ERR&ERR&Invalid account.");
				return;
			}

			switch (((PostedRow)rows[0]).RowType) {
				case "CONNECT":
					Connect(context, account, Find(rows, "CONNECT").Text, binData);
					break;
				case "SEND":
					SendSms(context, account, rows);
					break;
				case "QUERY":
					int count;
					lock (sync) {
						count = credits[account] == null ? 0 : (int)credits[account];
					}
					Reply(context, Row(0, "QUERY", "CREDITS", "CHAR", Encoding.ASCII.GetBytes(count.ToString()), binData) + "$DONE&DONE&");
					break;
				default:
					Reply(context, "ERR&ERR&Unknown request.");
					break;
			}
		}

		// ACCOUNTID: account first, password hash last, commas between.
		string CheckAccount(PostedRow accountRow) {
			if (accountRow == null) return null;
			string[] fields = accountRow.Text.Split(',');
			string hash = (string)accounts[fields[0]];
			if (hash == null || String.Compare(hash, fields[fields.Length - 1], true) != 0) return null;
			return fields[0];
		}

		static PostedRow Find(ArrayList rows, string dataName) {
			foreach (PostedRow row in rows) {
				if (row.DataName == dataName) return row;
			}
			return null;
		}

		// Listen: the PROMPT message, then the reply stays open for events.
		void Connect(HttpListenerContext context, string account, string clientGuid, bool binData) {
			Session session = new Session();
			session.ClientGuid = clientGuid;
			session.Account = account;
			session.BinData = binData;
			session.Response = context.Response;
			context.Response.ContentType = "text/plain";
			context.Response.SendChunked = true;

			if (!Write(session,
				Row(0, "PROMPT", "PROMPT", "CHAR", Encoding.ASCII.GetBytes("READY"), binData) +
				Row(1, "CONNECT", "CONNECT", "CHAR", Encoding.ASCII.GetBytes(clientGuid), binData) + "$")) return;

			Session old;
			lock (sync) {
				old = (Session)sessions[clientGuid];
				sessions[clientGuid] = session;
			}
			if (old != null) {
				try { old.Response.Close(); } catch (Exception) {}
			}
			Console.WriteLine("listen: {0} ({1})", account, clientGuid);
		}

		void SendSms(HttpListenerContext context, string account, ArrayList rows) {
			string destination = Value(rows, "DESTINATION");
			string text = Value(rows, "USERTEXT") ?? "";
			string clientData = Value(rows, "CLIENTDATA") ?? destination;

			lock (sync) {
				lastClientData[destination] = clientData;
				lastSender[destination] = account;
				object polled = lastPoll[destination];
				if (Value(rows, "P2P") == "1" && polled != null && DateTime.Now - (DateTime)polled < TimeSpan.FromMinutes(1)) {
					if (pickup[destination] == null) pickup[destination] = new ArrayList();
					((ArrayList)pickup[destination]).Add("201 " + Value(rows, "SENDER") + " " + text);
				} else {
					outbox.Add(destination + " " + text);
				}
			}
			Console.WriteLine("send: {0} -> {1}: {2}", account, destination, text);

			Reply(context, "DONE&DONE&");
			if (Value(rows, "RECEIPT") == "1") Deliver(account, "RECEIPT", "RECEIPT", "1", clientData);
		}

		static string Value(ArrayList rows, string dataName) {
			PostedRow row = Find(rows, dataName);
			return row == null ? null : row.Text;
		}

		//--------------------------------------------------------------------
		// The phones' side, the test-only credit count, and the pickup page.
		void HandleGet(HttpListenerContext context) {
			NameValueCollection query = context.Request.QueryString;
			string path = context.Request.Url.AbsolutePath;

			if (path == "/phone") {
				string from = query["from"];
				string account, clientData;
				lock (sync) {
					account = (string)lastSender[from];
					clientData = (string)lastClientData[from] ?? from;
				}
				int delivered = 0;
				if (query["text"] != null) {
					delivered = Deliver(account, "MESSAGE", "USERTEXT", query["text"], clientData);
				} else if (query["notify"] != null) {
					delivered = Deliver(account, "NOTIFY", "NOTIFY", query["notify"], clientData);
				} else if (query["error"] != null) {
					delivered = Deliver(account, "ERROR", "SMSERROR", query["error"], clientData);
				}
				Reply(context, "delivered to " + delivered + " session(s)\n");
			} else if (path == "/outbox") {
				StringBuilder list = new StringBuilder();
				lock (sync) {
					foreach (string line in outbox) list.Append(line + "\n");
				}
				Reply(context, list.ToString());
			} else if (path == "/credits") {
				lock (sync) {
					credits[query["account"]] = int.Parse(query["count"]);
				}
				Reply(context, "OK\n");
			} else if (query["PhoneNumber"] != null) {
				StringBuilder lines = new StringBuilder();
				lock (sync) {
					string phone = query["PhoneNumber"];
					lastPoll[phone] = DateTime.Now;
					if (pickup[phone] != null) {
						foreach (string line in (ArrayList)pickup[phone]) lines.Append(line + "\n");
						pickup.Remove(phone);
					}
				}
				Reply(context, lines.ToString());
			} else {
				context.Response.StatusCode = 404;
				Reply(context, "Not found\n");
			}
		}

		//--------------------------------------------------------------------
		// Writes one event (the data row, then its CLIENTDATA row) to the listen sessions of the
		// account, or of every account when none is known; returns how many took it.
		int Deliver(string account, string rowType, string dataName, string text, string clientData) {
			ArrayList targets = new ArrayList();
			lock (sync) {
				foreach (Session session in sessions.Values) {
					if (account == null || session.Account == account) targets.Add(session);
				}
			}

			int delivered = 0;
			foreach (Session session in targets) {
				string dataType = "CHAR";
				byte[] value = Encoding.UTF8.GetBytes(text);
				if (dataName == "USERTEXT") {
					if (session.BinData) {
						dataType = "UCS2";
						value = Encoding.Unicode.GetBytes(text);
					} else {
						value = Encoding.ASCII.GetBytes(text);
					}
				}
				if (Write(session,
					Row(0, rowType, dataName, dataType, value, session.BinData) +
					Row(1, rowType, "CLIENTDATA", "CHAR", Encoding.UTF8.GetBytes(clientData), session.BinData) + "$")) delivered++;
			}
			return delivered;
		}

		void KeepAlive(object state) {
			ArrayList targets;
			lock (sync) {
				targets = new ArrayList(sessions.Values);
			}
			foreach (Session session in targets) Write(session, "=");
		}

		// Writes to a listen session; a session that can't be written to is dropped.
		bool Write(Session session, string text) {
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			try {
				lock (session) {
					session.Response.OutputStream.Write(bytes, 0, bytes.Length);
					session.Response.OutputStream.Flush();
				}
				return true;
			} catch (Exception) {
				lock (sync) {
					if (sessions[session.ClientGuid] == session) sessions.Remove(session.ClientGuid);
				}
				Console.WriteLine("listen closed: {0} ({1})", session.Account, session.ClientGuid);
				return false;
			}
		}

		// A reply row as CalrarexProxyClient.ProcessBuffer reads it; values are Base64 when the
		// request had BinData=1.
		static string Row(int rowId, string rowType, string dataName, string dataType, byte[] value, bool binData) {
			string text = binData ? Convert.ToBase64String(value) : Encoding.UTF8.GetString(value);
			return String.Format("0&0&{0}&{1}&{2}&{3}&{4}/", rowId, rowType, dataName, dataType, HttpUtility.UrlEncode(text));
		}

		static void Reply(HttpListenerContext context, string text) {
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}
}
