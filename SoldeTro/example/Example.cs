using System;
using System.Data;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SoldeTro.Network;
using SoldeTro.Services;

namespace SoldeTroExample
{
	/// <summary>
	/// A Calrarex service started with "-n NAME -d": its service thread answers each Calrarex
	/// 1202 message on 127.0.0.1:5001 with the rows' values in capitals. Main then sends one
	/// message through Calrarex1202.Transaction and prints the rows that come back.
	/// The service's LogFile and ServiceName are read from the registry key BaseKey + NAME.
	/// </summary>
	class ExampleService : CalrarexServiceBase
	{
		const int Port = 5001;
		TcpListener listener;

		protected override void OnStart(string[] args)
		{
			listener = new TcpListener(IPAddress.Loopback, Port);
			listener.Start();
			serviceThread = new Thread(new ThreadStart(Serve));
			serviceThread.Start();
		}

		void Serve()
		{
			while (!StopRequestedEvent.WaitOne(100, false))
			{
				if (!listener.Pending())
				{
					continue;
				}
				CalrarexTransport client = new CalrarexTransport(listener.AcceptSocket());
				CalrarexMessage request = client.ConnectorGetMessage();
				CalrarexMessage reply = new CalrarexMessage();
				int rowId = 1;
				foreach (CalrarexMessageRow row in request.Rows)
				{
					Trace.WriteLine("Received " + row.ToString());
					reply.AddRow(Int32.Parse(row.TransID), rowId++, "REPLY", row.DataName, row.DataValueString.ToUpper(), Encoding.ASCII);
				}
				client.ConnectorSendMessage(reply);
				client.Disconnect();
			}
			listener.Stop();
		}

		static int Main(string[] args)
		{
			ExampleService service = new ExampleService();
			service.ServiceMain(args);
			if (service.serviceThread == null)
			{
				Console.WriteLine("The service did not start: see its event log entry or its log file.");
				return 1;
			}
			Console.WriteLine("Service \"{0}\" started, logging to {1}", service.ServiceName, service.logFileName);

			Calrarex1202 calrarex = new Calrarex1202();
			Socket socket = calrarex.Connect("127.0.0.1", Port);
			DataSet request = calrarex.CreatePacketDS();
			calrarex.AddRow(request, "1", "0", "1", "QUERY", "GREETING", "CHAR", "hello", Encoding.ASCII);
			calrarex.AddRow(request, "1", "0", "2", "QUERY", "NAME", "CHAR", "soldetro", Encoding.ASCII);
			DataSet reply = calrarex.Transaction(socket, request);
			calrarex.Disconnect(socket);

			foreach (DataRow row in reply.Tables[0].Rows)
			{
				Console.WriteLine("{0} {1} {2} {3} = {4}", row["transid"], row["rowid"], row["rowtype"], row["dataname"],
					Encoding.ASCII.GetString((byte[])row["datavalue"]));
			}
			service.Stop();
			return 0;
		}
	}
}
