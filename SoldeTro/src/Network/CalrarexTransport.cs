/*
 * Frames messages over a TCP socket as ASCII wrapper text around fixed 1202-byte rows, each a
 * 178-byte space-padded text header followed by a data area of up to 1024 bytes. Sending builds
 * the whole frame in memory and hands it to one Send call. Receiving is delegated to
 * CalrarexConnectorGetMessageAsyncResult built on the current socket, and the transport keeps that
 * pending request so Disconnect can complete it as closed. A transport gets its socket from
 * Connect or BeginConnect, from Listen followed by Accept, which yields one new transport per
 * client, or from the socket constructor.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.IO;

namespace SoldeTro.Network
{
	public class CalrarexTransport
	{
		/// <summary>
		/// A sent frame is this text, then the version, then the length field, then the rows, then
		/// the end text.
		/// </summary>
		const string BeginMessageString = "BEGIN_MESSAGE";
		const string ProtocolVersion = "0000";
		const string MsgLengthString = "0000001202";
		const string EndMessageString = "END_MESSAGE";

		Encoder AsciiEncoder = Encoding.ASCII.GetEncoder();
		Decoder AsciiDecoder = Encoding.ASCII.GetDecoder();
		System.Net.Sockets.Socket socket;
		/// <summary>
		/// The receive request in flight; it is set and cleared under lock(this) so that Disconnect
		/// can complete it.
		/// </summary>
		CalrarexConnectorGetMessageAsyncResult asyncPending;

		public CalrarexTransport()
		{
		}

		public CalrarexTransport(System.Net.Sockets.Socket s)
		{
			this.socket = s;
		}

		/// <summary>
		/// On collection the socket is closed, and any waiting receive is released as closed.
		/// </summary>
		~CalrarexTransport()
		{
			Disconnect();
		}

		/// <summary>
		/// Header fields are decoded as ASCII text, but the data bytes are copied raw from offset
		/// 178.
		/// </summary>
		public static CalrarexMessageRow RowFromPacket(Byte[] Packet)
		{
			// parse the data from the byte array
			char[] charPacket = new char[1202];
			System.Text.StringBuilder rowBuilder = new System.Text.StringBuilder(1202);
			string sStringRow;
			if (Packet == null || Packet.Length < 1202)
			{
				throw new ArgumentException("Packet must contain at least 1202 bytes.", "Packet");
			}
			Encoding.ASCII.GetChars(Packet, 0, 1202, charPacket, 0);
			rowBuilder.Append(charPacket);
			sStringRow = rowBuilder.ToString();
							
			//Length
			int length;
			// An unparsable length field counts as 0, which sends the row down the scanning path.
			if (!Int32.TryParse(sStringRow.Substring(10, 10).Trim(), out length))
			{
				length = 0;
			}
			byte[] data;
			// A length of 1 to 1024 is trusted; any other value makes the data end be found by
			// scanning for a zero terminator.
			if ((length < 1) || (length > 1024))
			{
				//Type
				string type = sStringRow.Substring(168, 10).Trim();
				// UCS2 data is scanned in two-byte units and stops at the first pair that is all
				// zero; a zero pair at i=3 gives 6 bytes, and no zero pair gives all 1024.
				if( type == "UCS2")
				{
					int i = 0;
					int j = 512;
					for(i=0; i < 512; i++)
					{
						if( ( Packet[178+2*i] == 0 ) && ( Packet[179+2*i] == 0 ) )
						{
							j = i;
							break;
						}
					}
					data = new byte[j * 2];
					Array.Copy(Packet, 178, data, 0, data.Length);

				}
				else
				{
					int i = 0;
					int j = 1024;
					// Other types stop at the first zero byte, so "AB" followed by 0 yields 2
					// bytes.
					for(i=0; i < 1024; i++)
					{
						if( Packet[178+i] == 0 )
						{
							j = i;
							break;
						}
					}
					data = new byte[j];
					Array.Copy(Packet, 178, data, 0, data.Length);
				}
			}
			else
			{
				data = new byte[length];
				Array.Copy(Packet, 178, data, 0, length);
			}
			
			
			CalrarexMessageRow row = new CalrarexMessageRow(sStringRow.Substring(0, 10).Trim(), // TransID
												  sStringRow.Substring(10, 10).Trim(), // data length
												  sStringRow.Substring(20, 10).Trim(), // Row ID
												  sStringRow.Substring(30, 10).Trim(), // Row Type
												  sStringRow.Substring(40, 128).Trim(), // Data name
												  sStringRow.Substring(168, 10).Trim(), // Data type
												  data); // data

			return row;
		}
		
		/// <summary>
		/// Pads the fields to widths 10, 10, 10, 10, 128 and 10, 178 characters in all, with the
		/// data at offset 178 and any unused bytes left zero.
		/// </summary>
		private Byte[] RowToPacket(CalrarexMessageRow row)
		{ //Creates packet for the network
			string header;
		
			// The data length is written from DataValue.Length, so a receiver takes the
			// trusted-length path whenever it is 1 to 1024.
			header = string.Format("{0,-10}{1,-10}{2,-10}{3,-10}{4,-128}{5,-10}", row.TransID, row.DataValue.Length, row.RowID, row.RowType, row.DataName, row.DataType);
			Byte[] packet = new Byte[1202];
			Encoding.ASCII.GetBytes(header).CopyTo(packet, 0);
			Array.Copy(row.DataValue, 0, packet, 178, row.DataValue.Length);
			return packet;
		}

		public IAsyncResult BeginConnect(string hostname, int port)
		{	
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			// Only the first resolved address is tried.
			IAsyncResult r = socket.BeginConnect(new IPEndPoint(Dns.Resolve(hostname).AddressList[0], port), null, null);
			return r;
		}

		public void EndConnect(IAsyncResult r)
		{
			socket.EndConnect(r);
		}

        // Added timeout for connect
		public void Connect(string hostName, int port) 
		{
			IAsyncResult connectRes = BeginConnect(hostName, port);
			// Waits up to 30 seconds; the handle is set on failure too, so EndConnect raises a
			// refused or failed connect here.
			if (!connectRes.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30), false))
			{
				throw new Exception("CalrarexTransport.Connect: Timeout connecting to " + hostName + " port " + port.ToString());
			}
			// Rethrows a refused or failed connect.
			EndConnect(connectRes);
		}

		/// <summary>
		/// Uses a backlog of 10; on failure the socket is closed and set to null before the
		/// exception propagates.
		/// </summary>
		public void Listen(int port, int iRetries)
		{
			// iRetries not supported at this time
			try 
			{
				socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				socket.Bind( new IPEndPoint( IPAddress.Any, port ) ); 
				socket.Listen(10);
			}
			catch (Exception)
			{
				if (socket != null) socket.Close();
				socket = null;
				throw;
			}
		}

		/// <summary>
		/// Blocks until a client arrives; the returned transport owns the client socket while this
		/// one keeps listening.
		/// </summary>
		public CalrarexTransport Accept()
		{
			Socket client = socket.Accept();
			return new CalrarexTransport(client);
		}

		/// <summary>
		/// Completes any pending receive, flagged as closed by the client, before closing the
		/// socket.
		/// </summary>
		public void Disconnect()
		{
			lock (this)
			{
				if (asyncPending != null)
				{
					asyncPending.ConnectionClosed = true;
					asyncPending.ClientClosedSocket = true;
					asyncPending.RequestComplete();
				}
							
				if (socket != null)
				{
					socket.Close();
				}
			}
		}
		
		public void ConnectorSendMessage(CalrarexMessage message)
		{
			// If we don't have enough room, we will grow the buffer as needed
			// to keep sending the data.
			MemoryStream writer = new MemoryStream();

			// The length field is this fixed text whatever the number of rows.
			String dataSendString = BeginMessageString + ProtocolVersion + MsgLengthString;

			byte[] dataSend = Encoding.ASCII.GetBytes(dataSendString);
			writer.Write(dataSend, 0, dataSend.Length);

			byte[] rowPacket;
			foreach (CalrarexMessageRow row in message.Rows)
			{
				rowPacket = RowToPacket(row);
				writer.Write(rowPacket, 0, 1202);
			}
			
			byte[] dataEnd = Encoding.ASCII.GetBytes(EndMessageString);
			writer.Write(dataEnd, 0, dataEnd.Length);

			// GetBuffer can be longer than the written data, so Length bounds what is sent.
			byte[] b = writer.GetBuffer();
			socket.Send(b, (int)writer.Length, SocketFlags.None);		
		}
		
		public IAsyncResult BeginConnectorGetMessage()
		{
			lock (this)
			{
				asyncPending = new CalrarexConnectorGetMessageAsyncResult(socket);
			}

			return asyncPending;
		}

		public CalrarexMessage EndConnectorGetMessage(IAsyncResult r)
		{
			lock (this)
			{
				asyncPending = null;
			}

			CalrarexConnectorGetMessageAsyncResult client = (CalrarexConnectorGetMessageAsyncResult)r;
			
			// A closed connection gives null, which callers take as the end of the stream.
			if (client.ConnectionClosed)
			{
				return null;
			}

			return client.Message;			
		}

		/// <summary>
		/// Blocks until a message arrives or Disconnect completes the request.
		/// </summary>
		public CalrarexMessage ConnectorGetMessage()
		{
			IAsyncResult r = BeginConnectorGetMessage();
			r.AsyncWaitHandle.WaitOne();
			return EndConnectorGetMessage(r);
		}
	}
}
