using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SoldeTro.Network;
using Xunit;

namespace SoldeTroTests
{
	public class Calrarex1202Tests
	{
		static string Rows(DataSet ds)
		{
			return string.Join(";", ds.Tables[0].Rows.Cast<DataRow>().Select(r => string.Format("{0},{1},{2},{3},{4},{5},{6}",
				r["transid"], r["groupid"], r["rowid"], r["rowtype"], r["dataname"], r["datatype"],
				((string)r["datatype"] == "UCS2" ? Encoding.Unicode : Encoding.ASCII).GetString((byte[])r["datavalue"]))));
		}

		// A request DataSet goes out through Transaction, the listening side reads it
		// and answers, and the answer comes back as rows.
		[Fact]
		public void TransactionSendsTheRowsAndReadsTheReply()
		{
			Calrarex1202 server = new Calrarex1202();
			Socket listen = server.Listen(0, 0);
			IPEndPoint ep = (IPEndPoint)listen.LocalEndPoint;

			Calrarex1202 client = new Calrarex1202();
			Socket s = client.Connect(ep.Address.ToString(), ep.Port);
			s.ReceiveTimeout = 5000;
			DataSet request = client.CreatePacketDS();
			client.AddRow(request, "7", "0", "1", "QUERY", "GREETING", "CHAR", "hello", Encoding.ASCII);
			client.AddRow(request, "7", "0", "2", "QUERY", "NAME", "UCS2", "Pellé", Encoding.Unicode);

			Socket accepted = server.Accept(listen, 0, 1000);
			accepted.ReceiveTimeout = 5000;
			// The accepted side reads before the client has sent, and waits for the whole message.
			Task<DataSet> read = Task.Run(() => server.ConnectorGetMessageS(accepted));
			Thread.Sleep(300);
			Task<DataSet> reply = Task.Run(() => client.Transaction(s, request));
			DataSet got = read.Result;
			// The second field carries the value's byte count, so it comes back as the group id.
			Assert.Equal("7,5,1,QUERY,GREETING,CHAR,hello;7,10,2,QUERY,NAME,UCS2,Pellé", Rows(got));

			DataSet answer = server.CreatePacketDS();
			server.AddRow(answer, "7", "0", "1", "REPLY", "ECHO", "CHAR", (byte[])got.Tables[0].Rows[0]["datavalue"]);
			Assert.True(server.ConnectorSendMessageS(accepted, answer));
			Assert.Equal("7,5,1,REPLY,ECHO,CHAR,hello", Rows(reply.Result));
			client.Disconnect(s);
			server.Disconnect(accepted);
			server.Disconnect(listen);
		}

		[Fact]
		public void ListenOnAPortInUseGivesNull()
		{
			Calrarex1202 server = new Calrarex1202();
			Socket listen = server.Listen(0, 0);
			Assert.Null(server.Listen(((IPEndPoint)listen.LocalEndPoint).Port, 1));
			server.Disconnect(listen);
		}

		static byte[] Packet(string length, string type, string hex)
		{
			byte[] p = new byte[1202];
			Encoding.ASCII.GetBytes(string.Format("{0,-10}{1,-10}{2,-10}{3,-10}{4,-128}{5,-10}", "1", length, "1", "ROW", "NAME", type)).CopyTo(p, 0);
			for (int i = 0; i < 1024; i++)
			{
				p[178 + i] = hex == "*" ? (byte)'x' : i < hex.Length / 2 ? Convert.ToByte(hex.Substring(i * 2, 2), 16) : (byte)0;
			}
			return p;
		}

		// The length field (offsets 10-19) is taken when it is 1..1024; otherwise the value ends at
		// the first zero byte (CHAR) or the first aligned zero pair (UCS2), or fills all 1024 bytes.
		// Both readers, Calrarex1202's over a socket and CalrarexTransport.RowFromPacket, keep to it.
		[Theory]
		[InlineData("3", "CHAR", "610062", 3)]
		[InlineData("", "CHAR", "616263", 3)]
		[InlineData("2000", "UCS2", "410000420000", 4)]
		[InlineData("0", "CHAR", "*", 1024)]
		[InlineData("0", "UCS2", "*", 1024)]
		public void RowValueLengthComesFromTheFieldOrTheTerminator(string length, string type, string hex, int expected)
		{
			byte[] packet = Packet(length, type, hex);
			byte[] value = packet.Skip(178).Take(expected).ToArray();
			Assert.Equal(value, CalrarexTransport.RowFromPacket(packet).DataValue);

			Socket[] pair = Loopback.Pair();
			pair[0].Send(Encoding.ASCII.GetBytes("BEGIN_MESSAGE00000000001202"));
			pair[0].Send(packet);
			pair[0].Send(Encoding.ASCII.GetBytes("END_MESSAGE"));
			DataSet ds = new Calrarex1202().ConnectorGetMessageS(pair[1]);
			Assert.Equal(value, (byte[])ds.Tables[0].Rows.Cast<DataRow>().Single()["datavalue"]);
			pair[0].Close();
			pair[1].Close();
		}

		// END_MESSAGE ends a message after its rows, so two messages sent back to back are read
		// as two, by either reader.
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void EndMarkerSeparatesMessagesOnOneStream(bool transport)
		{
			Calrarex1202 c = new Calrarex1202();
			Socket[] pair = Loopback.Pair();
			foreach (string names in new string[] { "A,B", "C" })
			{
				DataSet ds = c.CreatePacketDS();
				foreach (string name in names.Split(','))
				{
					c.AddRow(ds, "1", "0", "1", "ROW", name, "CHAR", name.ToLower(), Encoding.ASCII);
				}
				Assert.True(c.ConnectorSendMessageS(pair[0], ds));
			}

			CalrarexTransport t = new CalrarexTransport(pair[1]);
			for (int i = 0; i < 2; i++)
			{
				string got;
				if (transport)
				{
					got = string.Join(",", CalrarexTransportTests.Receive(t).Rows.Cast<CalrarexMessageRow>().Select(r => r.DataName + "=" + r.DataValueString));
				}
				else
				{
					got = string.Join(",", c.ConnectorGetMessageS(pair[1]).Tables[0].Rows.Cast<DataRow>().Select(r => r["dataname"] + "=" + Encoding.ASCII.GetString((byte[])r["datavalue"])));
				}
				Assert.Equal(i == 0 ? "A=a,B=b" : "C=c", got);
			}
			pair[0].Close();
			t.Disconnect();
		}
	}
}
