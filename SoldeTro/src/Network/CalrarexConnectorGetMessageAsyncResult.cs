/*
 * Receives one framed message asynchronously from a socket and gathers its rows into Message. The
 * constructor starts the first BeginReceive, and OnReceive then re-arms itself after every chunk.
 * It moves from InHeader (27 header bytes) to InBody, where each step reads 11 bytes and either
 * finds END_MESSAGE or reads on to a full 1202-byte packet. DoneEvent, exposed as AsyncWaitHandle,
 * is set when the end marker arrives, the peer closes, or EndReceive throws. Callers wait on it
 * and then inspect ConnectionClosed and Message.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SoldeTro.Network
{
    internal class CalrarexConnectorGetMessageAsyncResult:IAsyncResult
    {
        const string BeginMessageString = "BEGIN_MESSAGE"; // This is always this.
        const string ProtocolVersion = "0000"; // This is always 0000 until we have a new one.
        const string MsgLengthString = "0000001202"; // This should always be the same, but is ignored.
        const string EndMessageString = "END_MESSAGE"; // Always this.

        Socket socket;

        /// <summary>
        /// Set from outside to make later callbacks return at once, without re-arming a receive or
        /// setting DoneEvent.
        /// </summary>
        public bool ClientClosedSocket;

        public CalrarexMessage Message = new CalrarexMessage();

        public enum AsyncRequestState{ Idle = 0, InHeader = 1,InBody = 2}

        public AsyncRequestState requestState = AsyncRequestState.Idle;

        public bool ConnectionClosed;

        public AutoResetEvent DoneEvent = new AutoResetEvent(false);
        public IAsyncResult receiveState;

        public byte[] header;
        public byte[] packet;

        public char[] endmsg;

        /// <summary>
        /// readSize is the byte target of the current phase and readCur how many of those bytes
        /// have arrived; each receive asks only for the difference.
        /// </summary>
        public int readSize;
        public int readCur;

        public CalrarexConnectorGetMessageAsyncResult(Socket s) {
            socket = s;

            // 13 + 4 + 10 = 27 bytes, the same fixed preamble that
            // Calrarex1202.ConnectorSendMessageS writes before the first packet.
            this.header = new byte[(
                    BeginMessageString.Length +
                    ProtocolVersion.Length +
                    MsgLengthString.Length)];
            this.packet = new byte[1202];
            this.readCur = 0;
            this.readSize = this.header.Length;
            this.endmsg = EndMessageString.ToCharArray();
            this.requestState = AsyncRequestState.InHeader;
            this.receiveState = socket.BeginReceive(this.header, 0,
                readSize, SocketFlags.None,
                new System.AsyncCallback(this.OnReceive),this);
        }

        #region IAsyncResult Members

        public object AsyncState
        {
            get
            {
                return null;
            }
        }

        public bool CompletedSynchronously
        {
            get
            {
                return false;
            }
        }

        public System.Threading.WaitHandle AsyncWaitHandle
        {
            get
            {
                return DoneEvent;
            }
        }

        public bool IsCompleted
        {
            get
            {
                return false;
            }
        }

        #endregion

        public void OnReceive(IAsyncResult ar)
        {
            if (ClientClosedSocket) return;

            int avail;
            try {
                avail = socket.EndReceive(ar);
            } catch (Exception ) {
                ConnectionClosed = true;
                RequestComplete();
                return;
            }

            // Zero bytes means the peer closed the stream, so the wait is released with
            // ConnectionClosed set and whatever rows were already gathered.
            if (avail == 0)
            {
                ConnectionClosed = true;
                RequestComplete();
                return;
            }
            this.readCur += avail;
            if (this.requestState == AsyncRequestState.InHeader)
            {
                if (this.readSize != this.readCur)
                {
                    socket.BeginReceive(this.header, this.readCur,
                        this.readSize - this.readCur, SocketFlags.None,
                        new System.AsyncCallback(this.OnReceive), this);
                    return;
                }
                // The header is complete, so the body starts by reading only 11 bytes, enough to
                // tell the end marker from the start of a packet.
                this.requestState = AsyncRequestState.InBody;
                this.readCur = 0;
                this.readSize = EndMessageString.Length;
                socket.BeginReceive(this.packet, this.readCur,
                    this.readSize - this.readCur, SocketFlags.None,
                    new System.AsyncCallback(this.OnReceive), this);
                return;
            }

            if (this.readCur < EndMessageString.Length)
            {
                socket.BeginReceive(this.packet, this.readCur,
                    this.readSize - this.readCur, SocketFlags.None,
                    new System.AsyncCallback(this.OnReceive), this);
                return;
            }

            // The first 11 bytes are decoded again after each later chunk of the same packet; they
            // are still not the marker, so reading goes on.
            Char[] ch = new Char[EndMessageString.Length];
            System.Text.Encoding.ASCII.GetChars(this.packet,
                0, ch.Length, ch, 0);

            String endstring = new string(ch);

            if (endstring == EndMessageString)
            {
                RequestComplete();
                return;
            }

            // These 11 bytes are not the marker, so they open a data packet: the target widens to
            // 1202 and the next receives fill the remaining 1191 bytes after them.
            this.readSize = 1202;
            // A whole packet has arrived; it becomes a row and the target drops back to 11 bytes
            // for the next marker-or-packet decision.
            if (this.readCur == 1202)
            {
                CalrarexMessageRow row = CalrarexTransport.RowFromPacket(this.packet);
                Message.Rows.Add(row);
                this.readSize = EndMessageString.Length;
                this.readCur = 0;
            }
            socket.BeginReceive(this.packet, this.readCur,
                this.readSize - this.readCur, SocketFlags.None,
                new System.AsyncCallback(this.OnReceive), this);
        }
        internal void RequestComplete() {
            DoneEvent.Set();
        }
    }
}
