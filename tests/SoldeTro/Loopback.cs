using System.Net;
using System.Net.Sockets;

namespace SoldeTroTests
{
	// Sockets on 127.0.0.1 for the tests; receives time out after 5 seconds, so a reader that
	// waits for bytes that never come fails the test instead of hanging it.
	static class Loopback
	{
		public static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		// [0] writes, [1] reads.
		public static Socket[] Pair()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			Socket a = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			a.Connect(l.LocalEndpoint);
			Socket b = l.AcceptSocket();
			l.Stop();
			a.ReceiveTimeout = b.ReceiveTimeout = 5000;
			return new Socket[] { a, b };
		}
	}
}
