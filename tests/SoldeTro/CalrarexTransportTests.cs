/*
 * Checks a loopback-connected pair of CalrarexTransport endpoints. Connected listens on a free
 * port, connects a client and accepts the server side, returning client then server; each test
 * waits at most five seconds and disconnects all three transports.
 */
using System;
using System.Linq;
using System.Text;
using SoldeTro.Network;
using Xunit;

namespace SoldeTroTests
{
	public class CalrarexTransportTests
	{
		internal static CalrarexMessage Receive(CalrarexTransport t)
		{
			IAsyncResult r = t.BeginConnectorGetMessage();
			Assert.True(r.AsyncWaitHandle.WaitOne(5000), "no message within 5 seconds");
			return t.EndConnectorGetMessage(r);
		}

		/// <summary>
		/// Listen must come before Connect so the client has an endpoint to reach.
		/// </summary>
		static CalrarexTransport[] Connected(out CalrarexTransport listener)
		{
			int port = Loopback.FreePort();
			listener = new CalrarexTransport();
			listener.Listen(port, 0);
			CalrarexTransport client = new CalrarexTransport();
			client.Connect("127.0.0.1", port);
			return new CalrarexTransport[] { client, listener.Accept() };
		}

		// Connect, listen and accept, then a message sent on one side arrives on the other
		// through the asynchronous receive.
		[Fact]
		public void MessageSentArrivesThroughTheAsynchronousReceive()
		{
			CalrarexTransport listener;
			CalrarexTransport[] t = Connected(out listener);
			// The receive is begun before anything is sent, so an already pending operation must
			// pick up the message.
			IAsyncResult pending = t[1].BeginConnectorGetMessage();
			CalrarexMessage m = new CalrarexMessage();
			m.AddRow(3, 1, "SEND", "DESTINATION", "5551234", Encoding.ASCII);
			m.AddRow(3, 2, "SEND", "USERTEXT", "héllo", Encoding.Unicode);
			t[0].ConnectorSendMessage(m);

			Assert.True(pending.AsyncWaitHandle.WaitOne(5000));
			CalrarexMessage got = t[1].EndConnectorGetMessage(pending);
			// The ASCII row reports CHAR and the Unicode row reports UCS2, in the order the rows
			// were added.
			Assert.Equal("3,7,1,SEND,DESTINATION,CHAR,5551234|3,10,2,SEND,USERTEXT,UCS2,héllo",
				string.Join("|", got.Rows.Cast<CalrarexMessageRow>().Select(r => r.ToString())));
			t[0].Disconnect();
			t[1].Disconnect();
			listener.Disconnect();
		}

		[Fact]
		public void DisconnectEndsAPendingReceiveWithNoMessage()
		{
			CalrarexTransport listener;
			CalrarexTransport[] t = Connected(out listener);
			IAsyncResult pending = t[1].BeginConnectorGetMessage();
			// Disconnecting the receiving side completes the pending wait with a null message.
			t[1].Disconnect();
			Assert.True(pending.AsyncWaitHandle.WaitOne(5000));
			Assert.Null(t[1].EndConnectorGetMessage(pending));
			t[0].Disconnect();
			listener.Disconnect();
		}
	}
}
