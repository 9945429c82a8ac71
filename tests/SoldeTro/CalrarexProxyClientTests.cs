using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SoldeTro.Network;
using Xunit;

namespace SoldeTroTests
{
	public class CalrarexProxyClientTests
	{
		string posted;
		List<DataTable> messages = new List<DataTable>();

		static string Value(DataRow r)
		{
			return ((string)r["DataType"] == "UCS2" ? Encoding.Unicode : Encoding.UTF8).GetString((byte[])r["DataValue"]);
		}

		// Posts one row to a proxy on 127.0.0.1 that answers with the reply's pieces ('|' between
		// them), each written on its own after a pause so that it arrives in a read of its own.
		// Returns the messages handed to the callback, '|', the rows left in Response, and '!' with
		// the error that Send raised.
		string Send(string reply, bool unicode, string value, Encoding encoding)
		{
			string url = "http://127.0.0.1:" + Loopback.FreePort() + "/proxy/";
			HttpListener http = new HttpListener();
			http.Prefixes.Add(url);
			http.Start();
			Task server = Task.Run(() => {
				HttpListenerContext ctx = http.GetContext();
				posted = new StreamReader(ctx.Request.InputStream).ReadToEnd();
				ctx.Response.SendChunked = true;
				try
				{
					foreach (string piece in reply.Split('|'))
					{
						byte[] b = Encoding.ASCII.GetBytes(piece);
						ctx.Response.OutputStream.Write(b, 0, b.Length);
						ctx.Response.OutputStream.Flush();
						Thread.Sleep(300);
					}
					ctx.Response.Close();
				}
				catch (Exception)
				{
					// the client may close the reply before its end
				}
			});

			CalrarexProxyClient client = new CalrarexProxyClient();
			client.ProxyServerUrl = url;
			client.InternalServerName = "gw host";
			client.InternalServerPort = 5001;
			client.UseUnicode = unicode;
			client.messageReceivedCallback = delegate(DataTable t) { messages.Add(t); return true; };
			client.AddRow("1", "0", "1", "SEND", "USERTEXT", unicode ? "UCS2" : "CHAR", value, encoding);
			string error = "";
			try
			{
				Assert.True(Task.Run(() => client.Send()).Wait(10000), "Send did not return");
			}
			catch (AggregateException e)
			{
				error = "!" + e.InnerException.Message;
			}
			server.Wait(5000);
			http.Close();
			return string.Concat(messages.Select(t => string.Concat(t.Rows.Cast<DataRow>().Select(r => r["DataName"] + "=" + Value(r) + ",")) + "$"))
				+ "|" + string.Concat(client.Response.Rows.Cast<CalrarexMessageRow>().Select(r => r.DataName + "=" + Encoding.UTF8.GetString(r.DataValue) + ","))
				+ error;
		}

		// The rows are posted as form fields (Base64 values with BinData=1) and the
		// streamed reply comes back to the callback as a table.
		[Theory]
		[InlineData(false, "a b&é", "CHAR", "a+b%26%c3%a9", "")]
		[InlineData(true, "é!", "UCS2", "6QAhAA%3d%3d", "&BinData=1")]
		public void PostsTheRowsAndHandsTheReplyToTheCallback(bool unicode, string value, string type, string wire, string binData)
		{
			Encoding encoding = unicode ? Encoding.Unicode : Encoding.UTF8;
			Assert.Equal("ECHO=" + value + ",$|", Send("7&5&2&REPLY&ECHO&" + type + "&" + wire + "/$DONE&DONE&", unicode, value, encoding));
			Assert.Equal("ServerName=gw+host&PortNumber=5001&KeepAlive=0&FireAndForget=0" + binData
				+ "&R0C0=1&R0C1=0&R0C2=1&R0C3=SEND&R0C4=USERTEXT&R0C5=" + type + "&R0C6=" + wire, posted);
			DataRow row = messages[0].Rows[0];
			Assert.Equal("7,5,2,REPLY,ECHO," + type, string.Join(",", new string[] { "TransID", "GroupID", "RowID", "SegmentType", "DataName", "DataType" }.Select(c => row[c])));
		}

		// '=' only separates rows; '$' hands the message to the callback and starts a new one; a row
		// cut between reads waits for its '/'; DONE&DONE& ends the reply and ERR&ERR& raises its text
		// from Send, leaving unfinished rows in Response.
		[Theory]
		[InlineData("1&0&1&ROW&A&CHAR&x/=1&0&2&ROW&B&CHAR&y%2fz/$1&0&3&ROW&C&CHAR&w/$DONE&DONE&", "A=x,B=y/z,$C=w,$|")]
		[InlineData("1&0&1&ROW&A&CH|AR&x/$|DONE&DONE&", "A=x,$|")]
		[InlineData("1&0&1&ROW&A&CHAR&x/DONE&DONE&1&0&2&ROW&B&CHAR&y/$", "|A=x,")]
		[InlineData("1&0&1&ROW&A&CHAR&x/ERR&ERR&Invalid account.", "|A=x,!Invalid account.")]
		public void ReplyStreamIsParsedByItsMarkers(string reply, string expected)
		{
			Assert.Equal(expected, Send(reply, false, "hi", Encoding.UTF8));
		}

		// One client, three sends: an error is raised by its own send only, and a proxy that never
		// answers fails the send once the client's Timeout is past.
		[Fact]
		public void EachSendRaisesItsOwnErrorAndAStalledProxyTimesOut()
		{
			string url = "http://127.0.0.1:" + Loopback.FreePort() + "/proxy/";
			HttpListener http = new HttpListener();
			http.Prefixes.Add(url);
			http.Start();
			Task server = Task.Run(() => {
				foreach (string reply in new string[] { "ERR&ERR&No devices", "DONE&DONE&" })
				{
					HttpListenerContext ctx = http.GetContext();
					byte[] b = Encoding.ASCII.GetBytes(reply);
					ctx.Response.OutputStream.Write(b, 0, b.Length);
					ctx.Response.Close();
				}
				http.GetContext();
			});

			CalrarexProxyClient client = new CalrarexProxyClient();
			client.ProxyServerUrl = url;
			client.Timeout = 2000;
			client.AddRow("1", "0", "1", "QUERY", "ACCOUNTID", "1", "tester", Encoding.ASCII);
			Assert.Equal("No devices", Assert.Throws<Exception>(() => client.Send()).Message);
			client.Send();
			Task stalled = Task.Run(() => client.Send());
			Assert.True(((IAsyncResult)stalled).AsyncWaitHandle.WaitOne(10000), "Send did not return");
			Assert.Equal(WebExceptionStatus.Timeout, ((WebException)stalled.Exception.InnerException).Status);
			server.Wait(5000);
			http.Close();
		}
	}
}
