using System;
using System.Data;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Threading;

namespace SoldeTro.Network
{
    /// <summary>
    /// A set of functions to operate on a sockets connection or on a
    /// DataSet according to the layout and operations defined in 
    /// the Calrarex 1202 Byte Searchable Data Format.
    /// 
    /// <seealso cref="CalrarexTransport"/>
    /// </summary>
    public class Calrarex1202
    {
        #region Calrarex 1202 Constant Strings
        private const string BeginMessageString = "BEGIN_MESSAGE"; // This is always this.
        private const string ProtocolVersion = "0000"; // This is always 0000 until we have a new one.
        private const string MsgLengthString = "0000001202"; // This should always be the same, but is ignored.
        private const string EndMessageString = "END_MESSAGE"; // Always this.
        #endregion

		System.Text.Encoder AsciiEncoder = System.Text.Encoding.ASCII.GetEncoder();
		System.Text.Decoder AsciiDecoder = System.Text.Encoding.ASCII.GetDecoder();

        /// <summary>
        /// Constructor
        /// </summary>
        public Calrarex1202()
        {
        }

        /// <summary>
        /// Create a structure for a new message to be added to.
        /// <seealso cref="SocketsConnectorHost">Calrarex Socket State Machine</seealso>
        /// </summary>
        /// <returns>Opaque DataSet structure to represent a Message.</returns>
        public DataSet CreatePacketDS()
        {
            // Initialize 
            DataSet ds = new DataSet("1202PacketSet");
            DataTable dt = ds.Tables.Add("1202PacketTable");

            // Define the 1202 Packet layout in the DataSet
            dt.Columns.Add("transid", Type.GetType("System.String"));
            dt.Columns.Add("groupid", Type.GetType("System.String"));
            dt.Columns.Add("rowid", Type.GetType("System.String"));
            dt.Columns.Add("rowtype", Type.GetType("System.String"));
            dt.Columns.Add("dataname", Type.GetType("System.String"));
            dt.Columns.Add("datatype", Type.GetType("System.String"));
            dt.Columns.Add("datavalue", Type.GetType("System.Byte[]"));
            dt.Columns.Add("intdatavalue", Type.GetType("System.Int32"));

            return (ds);
        }

        /// <summary>
        /// Adds a row to a structure that is or will be sent as a message.
        /// <seealso cref="SocketsConnectorHost">Calrarex Socket State Machine</seealso>
        /// </summary>
        /// <returns>True</returns>
        public bool AddRow(DataSet RequestDS,
            string trans,
            string group,
            string row,
            string rowtype,
            string dataname,
            string datatype,
            byte[] datavalue)
        {
            // Create the row and add it to the set
            object[] rowData = { 
                                   trans, 
                                   group, 
                                   row,
                                   rowtype,
                                   dataname,
                                   datatype,
                                   datavalue};
            RequestDS.Tables[0].Rows.Add(rowData);
            return (true);

        }
        /// <summary>
        /// Adds a row to a structure that is or will be sent as a message.
        /// <seealso cref="SocketsConnectorHost">Calrarex Socket State Machine</seealso>
        /// </summary>
        /// <returns>True</returns>
        public bool AddRow(DataSet RequestDS,
            string trans,
            string group,
            string row,
            string rowtype,
            string dataname,
            string datatype,
            string datavalue, Encoding encoding)
        {

            // Create the row and add it to the set
            object[] rowData = { 
                                   trans, 
                                   group, 
                                   row,
                                   rowtype,
                                   dataname,
                                   datatype,
                                   encoding.GetBytes(datavalue)};
            RequestDS.Tables[0].Rows.Add(rowData);
            return (true);
        }

        /// <summary>
        /// Internal function to add a row to a DataSet based on a byte array of size 1202
        /// </summary>
        /// <param name="Packet">Incoming packet in byte array form (see Calrarex 1202 Byte Searchable Data Format standard</param>
        /// <returns>True</returns>
        private bool AddRowFromPacket(byte[] Packet, DataSet ds)
        {
            // The whole 1202-byte record is decoded as ASCII so fixed character offsets match byte
            // offsets.
            Char[] ch = new Char[1202];
            StringBuilder sb = new StringBuilder(1202);
			string strPacket = null;
            byte[] datavalue;

			AsciiDecoder.GetChars(Packet, 0, 1202, ch, 0);
            sb.Append(ch);

			strPacket = sb.ToString();

			int datalength;
			// Header field 2 (offsets 10-19) holds the byte count of the value; an unparsable
			// count falls to 0, which sends decoding down the terminator-scan path below.
			if (!int.TryParse(strPacket.Substring(10, 10).Trim(), out datalength)) {
				datalength = 0;
			}
			
			string datatype = strPacket.Substring(168, 10).Trim();
            
			// Counts outside 1..1024 cannot be trusted, so the value length is found by scanning
			// the 1024-byte value area (offsets 178-1201) for a terminator instead.
			if (datalength < 1 || datalength > 1024) {
                if (datatype == "UCS2") {
                    // UCS2 values end at the first aligned pair of zero bytes; with no pair found
                    // all 512 characters (1024 bytes) are kept.
                    int i = 512;
                    for (int b = 0; b < 512; b++) {
						if (Packet[178 + b * 2] == 0 && Packet[179 + b * 2] == 0) {
                            i = b;
                            break;
                        }
                    }

                    // i counts characters, so the copy is i * 2 bytes; e.g. a terminator at
                    // character 3 keeps bytes 178-183.
                    datavalue = new byte[i * 2];
                    Array.Copy(Packet, 178, datavalue, 0, datavalue.Length);
				} else {
                    // Single-byte values end at the first zero byte, or take the whole 1024-byte
                    // area when none is found.
                    int i = 1024;
                    for (int b = 0; b < 1024; b++) {
						if (Packet[178+b] == 0) {
							i = b;
							break;
                        }
                    }
                    datavalue = new byte[i];
                    Array.Copy(Packet, 178, datavalue, 0, datavalue.Length);
                }
			} else {
				// A count in range is taken as is, so embedded zero bytes survive inside the
				// value.
				datavalue = new byte[datalength];
                Array.Copy(Packet, 178, datavalue, 0, datalength);
			}

			// Field offsets: transid 0, group/length 10, rowid 20, rowtype 30, dataname 40 (128
			// wide), datatype 168, value from 178. The second field fills the groupid column,
			// because the sender writes the value length there.
			AddRow(ds,
                strPacket.Substring(0, 10).Trim(),
                strPacket.Substring(10, 10).Trim(),
                strPacket.Substring(20, 10).Trim(),
                strPacket.Substring(30, 10).Trim(),
                strPacket.Substring(40, 128).Trim(),
                strPacket.Substring(168, 10).Trim(),
                datavalue);

            return (true);
        }

        /// <summary>
        /// Internal function that converts a DataRow into a Calrarex Network Packet.
        /// <seealso cref="SocketsConnectorHost">Calrarex Socket State Machine</seealso>
        /// </summary>
        /// <returns>A Calrarex Network Packet as a 1202-byte array</returns>
        private byte[] DataRowToPacket(DataRow row) {
            byte [] value  = (byte[])row["datavalue"];
            // Left-aligned padded fields give a 178-character header: 10+10+10+10+128+10. Longer
            // values are not cut, so an over-wide field shifts every later offset.
            string preamble = "{0,-10}{1,-10}{2,-10}{3,-10}{4,-128}{5,-10}";
            string s = string.Format(preamble,
                row["transid"],
                value.Length,
                row["rowid"],
                row["rowtype"],
                row["dataname"],
                row["datatype"]);


            // Unused bytes stay zero, which is the terminator the reader scans for when a length
            // is missing.
            byte[] data = new byte[1202];

            Encoding.ASCII.GetBytes(s).CopyTo(data, 0);
            // Values longer than 1024 bytes overrun the 1202-byte record and throw here.
            Array.Copy(value, 0, data, 178, value.Length);
            return data;
        }


        /// <summary>
        /// Duplicates the DataSet structure with a new copy of the underlying data.
        /// </summary>
        /// <param name="ds">The DataSet to duplicate</param>
        /// <returns>A duplicated structure and data as a DataSet</returns>
        public DataSet DuplicateDataSet(System.Data.DataSet ds) {
            return (ds.Copy());
        }

        /// <summary>
        /// Duplicates the DataTable structure with a new copy of the underlying data.
        /// </summary>
        /// <param name="dt">The DataTable to duplicate</param>
        /// <returns>A duplicated structure and data as a DataTable</returns>
        public DataTable DuplicateDataSet(System.Data.DataTable dt) {
            return (dt.Copy());
        }

        public Socket Connect() {
            return Connect("localhost", 5001);
        }

        public Socket Connect(string hostname) {
            return Connect(hostname, 5001);
        }

        /// <summary>
        /// Returns a Socket that is connected to the host and port specified or a null value if a connection can not be made.
        /// </summary>
        /// <param name="hostname">The host specified by name to connect to.</param>
        /// <param name="port">The port number at that host to connect to.</param>
        public Socket Connect(string hostname, int port) {
			IPHostEntry ipHostInfo = null;
			Socket connectSocket = null;

            try {
				// Resolve the hostname to an IP address.
				ipHostInfo = Dns.Resolve(hostname);

                // We will try to connect to each IP address until we succeed or run out.
                // This gives better reliability.
                foreach(IPAddress x in ipHostInfo.AddressList) {
                    IPEndPoint ep = new IPEndPoint(x, port);


                    // Create the socket object passing in the IP family (most often internetwork),
                    // socket type (stream), and protocol (TCP).

                    Socket tempSocket =
                        new Socket(ep.AddressFamily, SocketType.Stream,
                        ProtocolType.Tcp);

                    // Attempt the connect; an address that refuses leaves the next one to try.
                    try {
                        tempSocket.Connect(ep);
                    } catch (SocketException e) {
                        Console.Write (e.ToString());
                        tempSocket.Close();
                        continue;
                    }

                    // If the socket is connected, we break out of the for statement,
                    // leaving the last connection open.
                    if (tempSocket.Connected) {
                        connectSocket = tempSocket;
                        break;
                    }
                }
			} catch (SocketException e) {
				Console.Write (e.ToString());
			} catch (Exception e) {
				Console.Write (e.ToString());
            }
            // Null when no connection was made; errors are only written to the console.
            return (connectSocket);
        }

        /// <summary>
        /// Opens the passive-side of a with a Listen, suitable for use in a main-loop or thread.
        /// </summary>
        /// <param name="port">The port number on this machine to listen on.</param>
        /// <param name="iRetries">The number of retries to bind and listen.</param>
        public Socket Listen(int port, int iRetries) {


            // Look up information about the host. We are going to bind
            // to this machine's outside address.
            IPHostEntry ipHostInfo = Dns.Resolve(Dns.GetHostName());

            // This machine may have multiple network cards, so let's use the first.
            IPAddress ipAddress = ipHostInfo.AddressList[0];

            // Create the socket object
            Socket listenSocket =
                new Socket(AddressFamily.InterNetwork,
                           SocketType.Stream,
                           ProtocolType.Tcp);

            // Disable the linger count
            LingerOption lingerOption = new LingerOption(false, 0);
            listenSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Linger, lingerOption);

            // Set the receive timeout
            listenSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000); 

            // We want an endpoint based on the IP number of the server that we just
            // resoved and the port we want to connect to.
            for (int i = 0; i <= iRetries ; i++) {
                try {
                    listenSocket.Bind(new IPEndPoint(ipAddress, port));
                    try {
                        listenSocket.Listen(10);
                        if (listenSocket != null){
                            i = iRetries;  // Got out of here.
                        }
                    } catch (SocketException){
                    } catch (ObjectDisposedException){
                    }
                } catch (ArgumentNullException) {
                } catch (SocketException) {
                } catch (ObjectDisposedException) {
                } catch (System.Security.SecurityException) {
                }
            }// for
            // Null when no try could bind, as Connect and Accept give null on failure.
            if (!listenSocket.IsBound) {
                listenSocket.Close();
                return (null);
            }
            return (listenSocket);
        }
        /// <summary>
        /// Accepts a connection on a listening socket
        /// </summary>
        /// <param name="listenSocket">The listening socket to accept a connection on.</param>
        /// <param name="iRetries">Not used.</param>
        /// <param name="iTimeoutInterval">The poll timeout in microseconds.</param>
        public Socket Accept(Socket listenSocket,int iRetries, int iTimeoutInterval) {
            Socket acceptSocket = null ;
            if (!listenSocket.Connected) {
                try {
                    // Accept blocks until a client connects; the poll results below do not change
                    // what is returned.
                    do{
                        acceptSocket = listenSocket.Accept();
                    } while (!acceptSocket.Connected);
                    // Left blocking, so the readers wait for the client's bytes and Send takes all of a message.
                    acceptSocket.Blocking = true;
                    bool pollresult = false;
                    if(!(pollresult = listenSocket.Poll(iTimeoutInterval, SelectMode.SelectWrite))){
                        if(!(pollresult = listenSocket.Poll(iTimeoutInterval, SelectMode.SelectRead))){
                            pollresult = listenSocket.Poll(iTimeoutInterval, SelectMode.SelectError);
                        }
                    }
                } catch  (SocketException ){
                } catch (ObjectDisposedException ){
                } catch (System.InvalidOperationException ){
                } catch (Exception){
                }
            } 
            // Null when the listening socket was already connected or accepting failed.
            return ((acceptSocket != null && acceptSocket.Connected) ? acceptSocket : null) ;
        }

        /// <summary>
        /// Disconnects the specified already-open Socket.
        /// </summary>
        /// <param name="Socket">The socket to close.</param>
		public void Disconnect(Socket Socket) {
            Socket.Close();
		}

        /// <summary>
        /// Returns the bytes read so far when the stream ends early, or -1 when nothing was read.
        /// </summary>
        private int ReadBytes(NetworkStream SocketStream, byte[] buffer, int offset, int length)
        {
            int bytesRequired = length;
            int bytesAvailable = 0;

            while (bytesRequired > 0)
            {
                if (SocketStream.CanRead)
                {
                    
                    int bytesRead = SocketStream.Read(buffer, offset, bytesRequired);

                    if (bytesRead <= 0)
                    {
                        if (bytesAvailable > 0)
                            return bytesAvailable;
                        else
                            return -1;
                    }

                    bytesAvailable += bytesRead;
                    offset += bytesRead;
                    bytesRequired -= bytesRead;
                }
                else
                {
                    Thread.Sleep(0);
                }
            }
            return bytesAvailable;
        }

        /// <summary>
        /// Sends but doesn't wait for return message from a Socket. Useful to test TCP stack.
        /// </summary>
        /// <param name="socket">The socket to use to communicate</param>
		/// <param name="ds">The dataset (structure) that defines the message and connects to the data.</param>
		public bool ConnectorSendMessageS(Socket socket, DataSet ds) {
            try {

                MemoryStream msg = new MemoryStream();
                // Begin marker, protocol version "0000" and length "0000001202" sent as one
                // 27-byte header, matching the rcvheader size the reader expects.
                string preamble = BeginMessageString + ProtocolVersion + MsgLengthString;
                byte[] data = Encoding.ASCII.GetBytes(preamble);
                msg.Write(data,0,data.Length);

                foreach(DataRow row in ds.Tables[0].Rows) {
                    byte[] d = DataRowToPacket(row);
                    msg.Write(d, 0, 1202);
                }

                byte[] end = Encoding.ASCII.GetBytes(EndMessageString);
                msg.Write(end, 0, end.Length);

                // GetBuffer can be longer than the written data, so only msg.Length bytes are
                // sent.
                byte[] all = msg.GetBuffer();

                // Any exception is reported only as false; on a blocking socket, as Accept gives,
                // Send returns once the whole message is taken.
                socket.Send(all, (int)msg.Length, SocketFlags.None);

            } catch(SocketException){
                return (false);
            } catch(Exception) {
                return(false);
            }
            return (true);
		}

        /// <summary>
        /// Multithreaded function to get a packet from a sockets connection where the other side framed its packet.
        /// Blocking, does not return until a full packet is read. This function works for packets that
        /// are segmented.
        /// Returns an empty dataset if no packet is read or an error has occurred. Returns a packet only if 
        /// header and tail are verified.
        /// </summary>
        /// <param name="socket">The socket on which to listen and return after receiving a packet.</param>
        /// <returns>A DataSet containing set of rows from the message</returns>
        public DataSet ConnectorGetMessageS(Socket socket) {
            return (ConnectorGetMessageS(socket, "Default", 0, false));
		}

        /// <summary>
        /// Multithreaded function to get a packet from a sockets connection where the other side framed its packet.
        /// Blocking, does not return until a full packet is read. This function works for packets that
        /// are segmented.
        /// Returns an empty dataset if no packet is read or an error has occurred. Returns a packet only if 
        /// header and tail are verified.
        /// </summary>
        /// <param name="socket">The socket on which to listen and return after receiving a packet.</param>
        /// <param name="sThreadName">A name to label this in a debug summary for multithreaded operations.</param>
        /// <returns>A DataSet containing set of rows from the message</returns>
        public DataSet ConnectorGetMessageS(Socket socket, string sThreadName) {
            return (ConnectorGetMessageS(socket, sThreadName, 0, false));
		}

		/// <summary>
        /// Multithreaded function to get a packet from a sockets connection where the other side framed its packet.
        /// Returns based on iMaxRetries. Returns an empty dataset if no packet is read or an error has occurred.
        /// Returns a packet only if header and tail are verified.
        /// </summary>
        /// <param name="socket">The socket on which to receive the message.</param>
        /// <param name="iMaxRetries">The maximum number of retries to confirm that no bytes are available.</param>
        /// <returns>A DataSet containing set of rows from the message</returns>
        public DataSet ConnectorGetMessageS(Socket socket, int iMaxRetries) {
            return (ConnectorGetMessageS(socket, "Default", iMaxRetries, false));
		}

        /// <summary>
        /// Multithreaded function to get a packet from a sockets connection where the other side framed its packet.
        /// Returns based on iMaxRetries. Returns an empty dataset if no packet is read or an error has occurred.
        /// Returns a packet only if header and tail are verified.
        /// </summary>
        /// <param name="socket">The socket on which to receive the message.</param>
        /// <param name="sThreadName">A name to label this in a debug summary for multithreaded operations.</param>
        /// <param name="iMaxRetries">The maximum number of retries to confirm that no bytes are available.</param>
        /// <returns>A DataSet containing set of rows from the message</returns>
        public DataSet ConnectorGetMessageS(Socket socket, string sThreadName, int iMaxRetries) {
            // sThreadName is not passed on; "Default" is always used.
            return (ConnectorGetMessageS(socket, "Default", iMaxRetries, false));
		}

		/// <summary>
		/// Multithreaded function to get a packet from a sockets connection where the other side framed its packet.
		/// Returns based on iMaxRetries. Returns an empty dataset if no packet is read or an error has occurred.
		/// Returns a packet only if header and tail are verified.
		/// </summary>
		/// <param name="socket">The socket on which to receive the message.</param>
		/// <param name="sThreadName">A name to label this in a debug summary for multithreaded operations.</param>
		/// <param name="iMaxRetries">The maximum number of retries to confirm that no bytes are available.</param>
		/// <param name="SingleOnly">Operate as message-at-a-time mode rather than streaming.</param>
		/// <returns>A DataSet containing set of rows from the message</returns>
        public DataSet ConnectorGetMessageS(Socket socket, string sThreadName, int iMaxRetries, bool SingleOnly) {
            #region local variables

            // 13 + 4 + 10 = 27 bytes; reused afterwards as the 11-byte look-ahead buffer.
            byte[] rcvheader = new byte[(
                BeginMessageString.Length +
                ProtocolVersion.Length +
                MsgLengthString.Length)];
            byte[] packet = new byte[1202];

            #endregion

            // Always look for the header first.
 			SocketReceive(socket, rcvheader, 0, rcvheader.Length);
            DataSet ds = CreatePacketDS();
            // Take what comes after the header one packet (as limited by the length) at a time.
            while (true) {
              
                // Each record is told apart from the end marker by its first 11 bytes; a record
                // whose transid starts with "END_MESSAGE" would end the message early.
                SocketReceive(socket, rcvheader, 0, EndMessageString.Length);
                Char[] ch = new Char[EndMessageString.Length];
				AsciiDecoder.GetChars(rcvheader, 0, ch.Length, ch, 0);
				String endstring = new string(ch);
                if (endstring == EndMessageString) {
                    break;
                }
               
               // We didn't get the EndOfMessage string back, keep collecting packets
                rcvheader.CopyTo(packet, 0);
                SocketReceive(socket, packet, EndMessageString.Length, 1202 - EndMessageString.Length);
                AddRowFromPacket(packet, ds);
            }
            return (ds);
        }


        public DataSet Transaction(Socket Socket, DataSet RequestDS) {
            // The send result is ignored; a failed send still blocks on the receive.
            ConnectorSendMessageS(Socket, RequestDS);
            return(ConnectorGetMessageS(Socket));
        }

        /// <summary>
        /// Receives synchronously, but always waits until specified number of bytes is received.
        /// </summary>
        /// <param name="s">The socket ref.</param>
        /// <param name="data">The byte array in which to read the data on input and from which to return the data to the caller.</param>
        /// <param name="offset">The offset into the data array.</param>
        /// <param name="bytesRequired">The number of bytes that need to be read from the stream.</param>
        public void SocketReceive(Socket s, byte[] data, int offset, int bytesRequired)
        {
            int ibytesTotal = bytesRequired;
            int r = -1;

            // Loops until every requested byte arrives, because Receive may return fewer bytes
            // than asked.
            while (ibytesTotal > 0)
            {
                r = s.Receive(data, offset, ibytesTotal, SocketFlags.None);
                // If r == 0 and we are SocketFlags.Peek, we can't get/peek any more as we've read them all!
                if (r <= 0)
                {
                    throw new SocketException((int)SocketError.ConnectionReset);
                }
                ibytesTotal -= r;
                offset += r;
            }
        }
    } // public class Calrarex1202
} //namespace
