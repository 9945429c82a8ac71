/*
 * Sends Calrarex rows to a gateway as a URL-encoded HTTP POST and parses the streamed text reply
 * back into rows. BeginSend builds the body and starts the request, and OnGetRequestStream writes
 * that body. OnGetResponse opens the reply stream, and OnRead appends into a 64 KiB buffer and
 * hands it to ProcessBuffer, which consumes whole rows and keeps any partial tail for the next
 * read. EndRequest closes the response and sets the done event that Send waits on. A failure on a
 * callback thread is stored in toThrow and rethrown by EndSend.
 */
using System;
using System.Net;
using System.Threading;
using System.IO;
using System.Text;
using System.Data;
using System.Collections.Specialized;
using System.Web;

namespace SoldeTro.Network
{
    #region Support Classes

    /// <summary>
    /// Carries only the wait handle: the callbacks signal doneEvent through EndRequest, and the
    /// other members return fixed values.
    /// </summary>
    internal class CalrarexProxyClientAsyncResult: IAsyncResult {

        # region Implement IAsyncResult interface
        public object AsyncState { get { return null;} }
        public Boolean CompletedSynchronously { get { return false; } }
        public WaitHandle AsyncWaitHandle {get { return doneEvent; } }
        public Boolean IsCompleted { get { return false; }}
        #endregion

        internal AutoResetEvent doneEvent;

        internal CalrarexProxyClientAsyncResult() 
        {
            doneEvent = new AutoResetEvent(false);
        }
    }
    #endregion

    public class CalrarexProxyClient {

        #region Constructor
        public CalrarexProxyClient() 
        {
            responseSet = new CalrarexMessage();
			unicodeEncoder =  Encoding.BigEndianUnicode.GetEncoder();
			unicodeDecoder =  Encoding.BigEndianUnicode.GetDecoder();
        }
        #endregion

        #region Private state
        private CalrarexMessage responseSet;
        private CalrarexMessage requestSet = new CalrarexMessage();
        protected WebRequest WebRequest;
        protected WebResponse WebResponse;
        protected Stream ReadStream;
        protected IAsyncResult asyncState;
        /// <summary>
        /// Response bytes not yet consumed occupy readBuffer[0..bytesInReadBuffer); ProcessBuffer
        /// shifts consumed bytes out so the next read appends at the tail.
        /// </summary>
        private byte[] readBuffer = new byte[65536];
        private int bytesInReadBuffer = 0;
        /// <summary>
        /// Holds an exception caught on a callback thread so EndSend can throw it on the caller's
        /// thread; BeginSend resets it.
        /// </summary>
        private Exception toThrow;

        internal CalrarexProxyClientAsyncResult asyncResult;

        #endregion
        #region Public properties
        public CalrarexMessage Response { get { return responseSet; } }
        /// <summary>
        /// Milliseconds, applied both to the WebRequest and to Send's wait; -1 means no limit.
        /// </summary>
        public int Timeout = -1;
        /// <summary>
        /// When set, this is called with the collected rows at each '$' message end; returning
        /// false stops the stream.
        /// </summary>
        public MessageReceivedDelegate messageReceivedCallback = null;
        private string postBody;
        public bool UseUnicode = false;
        public bool KeepAlive;
        public bool FireAndForget;
        private System.Text.Encoder unicodeEncoder;
        private System.Text.Decoder unicodeDecoder;

        public string ProxyServerUrl;
        public string InternalServerName;
        public short InternalServerPort;
        #endregion

        #region Methods called by async I/O

        /// <summary>
        /// First callback: writes the prepared post body, then chains to the response; any failure
        /// ends the request so the waiter is released.
        /// </summary>
        internal void OnGetRequestStream(IAsyncResult ar) {
            try {
                StreamWriter writer = new
                StreamWriter(WebRequest.EndGetRequestStream(ar));

                writer.Write(postBody);
                writer.Close();

                asyncState = WebRequest.BeginGetResponse(new AsyncCallback(OnGetResponse), null);
            } catch(Exception e) {
                toThrow = e;
                EndRequest();
            }
        }

        internal void OnGetResponse(IAsyncResult ar) {
            try {
                WebResponse = WebRequest.EndGetResponse(ar);
                ReadStream = WebResponse.GetResponseStream();

                // The first read fills from the start of the buffer; later reads in OnRead append
                // after the bytes kept from an unfinished row.
                asyncState = ReadStream.BeginRead(readBuffer, 0, readBuffer.Length, new AsyncCallback(OnRead), null);
            } catch (Exception e ) {
                toThrow = e;
                EndRequest();
            }
        }

        internal void OnRead(IAsyncResult ar) {
            try {
            
                int bytesRead = ReadStream.EndRead(ar);

                // End of stream: finish the request, keeping whatever rows were already parsed.
                if (bytesRead == 0) {
                    EndRequest();
                    return;
                }

                bytesInReadBuffer += bytesRead;

                // ProcessBuffer returns false once it has ended the request itself (on DONE, on
                // ERR or when the callback refuses), so no further read is issued.
                if (ProcessBuffer())
                    asyncState = ReadStream.BeginRead(readBuffer, bytesInReadBuffer, readBuffer.Length - bytesInReadBuffer, new AsyncCallback(OnRead), null);
            } catch (Exception e ) {
                toThrow = e;
                EndRequest();
            }
        }

        /// <summary>
        /// Every ending path comes through here; the finally block sets doneEvent even if closing a
        /// stream throws, so Send's wait is released.
        /// </summary>
        private void EndRequest()
        {
            try
            {
                if (ReadStream != null)
                {
                    ReadStream.Close();
                    ReadStream = null;
                }
                if (WebResponse != null)
                {
                    WebResponse.Close();
                    WebResponse = null;
                }
            }
            finally
            {
                asyncResult.doneEvent.Set();
            }
        }
        #endregion

        /// <summary>
        /// Builds the form body, for example
        /// ServerName=host&amp;PortNumber=7000&amp;KeepAlive=0&amp;FireAndForget=0&amp;R0C0=T1&amp;R0C1=...,
        /// with one R{row}C{column} key per field, rows numbered from 0 and columns 0 to 6.
        /// </summary>
        private string EncodeRowsForPost(CalrarexMessage rowSet)
        {
            StringCollection postBodyDataCollection = new System.Collections.Specialized.StringCollection();

            postBodyDataCollection.Add("ServerName="+HttpUtility.UrlEncode(InternalServerName));
            postBodyDataCollection.Add("PortNumber="+InternalServerPort.ToString());
            postBodyDataCollection.Add("KeepAlive="+(this.KeepAlive ? "1" : "0"));
            postBodyDataCollection.Add("FireAndForget="+(this.FireAndForget ? "1" : "0"));

            // BinData=1 is sent together with Base64 C6 values; ProcessBuffer likewise
            // Base64-decodes the reply's data field when UseUnicode is set.
            if (this.UseUnicode) postBodyDataCollection.Add("BinData=1");
            
            int rowCt = 0;

            foreach (CalrarexMessageRow row in rowSet.Rows)
            {
                postBodyDataCollection.Add(string.Format("R{0}C0={1}", rowCt, HttpUtility.UrlEncode(row.TransID)));
                postBodyDataCollection.Add(string.Format("R{0}C1={1}", rowCt, HttpUtility.UrlEncode(row.GroupID)));
                postBodyDataCollection.Add(string.Format("R{0}C2={1}", rowCt, HttpUtility.UrlEncode(row.RowID)));
                postBodyDataCollection.Add(string.Format("R{0}C3={1}", rowCt, HttpUtility.UrlEncode(row.RowType)));
                postBodyDataCollection.Add(string.Format("R{0}C4={1}", rowCt, HttpUtility.UrlEncode(row.DataName)));
                postBodyDataCollection.Add(string.Format("R{0}C5={1}", rowCt, HttpUtility.UrlEncode(row.DataType)));

                string convertedDataValue;

                // Base64 can carry any bytes; the other branch reads the bytes as UTF-8 text, so
                // it suits data that is already UTF-8.
                if (this.UseUnicode)
                    convertedDataValue = HttpUtility.UrlEncode(Convert.ToBase64String(row.DataValue, 0, row.DataValue.Length));
                else
                    convertedDataValue = HttpUtility.UrlEncode(Encoding.UTF8.GetString(row.DataValue));

                postBodyDataCollection.Add(string.Format("R{0}C6={1}", rowCt, convertedDataValue));

                rowCt++;
            }

            StringBuilder postBodyData = new StringBuilder();
            foreach (string kvpair in postBodyDataCollection)
            {
                if (postBodyData.Length > 0)
                    postBodyData.Append("&");
                postBodyData.Append(kvpair);
            }

            return postBodyData.ToString();
        }

        /*
         * Handling of the text stream from the Calrarex gateway
         * 
         * Each row arrives as seven '&'-separated fields terminated by '/'. The last field holds
         * the URL-encoded data value (Base64 when UseUnicode is set).
         * '=' separates rows and '$' marks the end of a message, which is then handed to
         * messageReceivedCallback.
         * "ERR&ERR&" reports an error and "DONE&DONE&" ends the stream.
         * 
         * The decoded records are added to the response rowset.
         * 
         * The function will return false when there's no more data to read.
         */
        public bool ProcessBuffer() {

            // The reader decodes ASCII, one char per byte, so the char counts tracked below are
            // also byte counts into readBuffer.
            MemoryStream textStream = new MemoryStream(readBuffer, 0, bytesInReadBuffer, false, false);
            StreamReader textReader = new StreamReader(textStream, System.Text.Encoding.ASCII);
            char[] buffer = new char[65536];

            int bufferBytesRead = textReader.Read(buffer, 0, 65536);

            int bytesToCopy = 0;

            while (bufferBytesRead > 0)
            {
                // Separators are consumed one char at a time: '=' just advances, while '$' first
                // delivers the message to the callback and starts a fresh responseSet. Without a
                // callback, rows from all messages stay in one Response.
                if (buffer[0] == '=' || buffer[0] == '$')
                {
                    if (buffer[0] == '$' && messageReceivedCallback != null)
                    {
                        if (!messageReceivedCallback(responseSet.ToDataTable()))
                        {
                            EndRequest();
                            return (false);
                        }

                        responseSet = new CalrarexMessage();
                    }
                    bufferBytesRead--;
                    bytesToCopy++;
                    Array.Copy(buffer, 1, buffer, 0, bufferBytesRead);
                }
                else
                {
                    string rowLine = new string(buffer, 0, bufferBytesRead);

                    //check for errors
                    if (rowLine.StartsWith("ERR&ERR&"))
                    {
                        // Everything in the buffer after the eight-char prefix becomes the
                        // exception message, e.g. "ERR&ERR&no host" gives "no host".
                        toThrow = new Exception(rowLine.Substring(8, bufferBytesRead-8));
                        EndRequest();
                        return (false);
                    }

                    //check for DONE
                    if (rowLine.StartsWith("DONE&DONE&"))
                    {
                        EndRequest();
                        return (false);
                    }                    

                    //look for the next packet delimiter
                    int nextBufferDelimiter = rowLine.IndexOf('/');

                    // A row whose '/' has not arrived yet is left in the buffer; the bytes before
                    // it are already counted in bytesToCopy.
                    if (nextBufferDelimiter < 0)
                        //it means we don't have enough data - wait until next read
                        break;

                    rowLine = rowLine.Substring(0, nextBufferDelimiter);

                    // Fields 0 to 5 are stored as received; only field 6 is URL-decoded and then
                    // decoded as Base64 or UTF-8.
                    string[] rowFields = rowLine.Split(new char[] { '&' });

                    byte[] dataValue;

                    if (this.UseUnicode){
                        dataValue = System.Convert.FromBase64String(HttpUtility.UrlDecode(rowFields[6]));
                    }else {
                        dataValue = System.Text.Encoding.UTF8.GetBytes(HttpUtility.UrlDecode(rowFields[6]));
                    }

                    responseSet.AddRow(
                        rowFields[0],
                        rowFields[1],
                        rowFields[2],
                        rowFields[3],
                        rowFields[4],
                        rowFields[5],
                        dataValue);

                    //get ready to move the buffer forward
                    bufferBytesRead -= nextBufferDelimiter + 1;
                    // Example: for "a&b&c&d&e&f&g/=..." the '/' sits at index 13, so 14 chars are
                    // dropped from the char buffer and counted for readBuffer; the following '='
                    // then adds one more.
                    bytesToCopy += nextBufferDelimiter + 1;

                    Array.Copy(buffer, nextBufferDelimiter + 1, buffer, 0, bufferBytesRead);
                }
            }

            // Shift the unconsumed bytes to the front; returning true tells OnRead to keep
            // reading.
            Array.Copy(readBuffer, bytesToCopy, readBuffer, 0, bytesInReadBuffer - bytesToCopy);
            bytesInReadBuffer -= bytesToCopy;

            return (true);
        }

        public delegate bool MessageReceivedDelegate(DataTable response);

        public void AddRow(string TransID, string GroupID, string RowID, string RowType, string DataName, string DataType, string DataValue, Encoding encoding)
        {
            requestSet.AddRow(TransID, GroupID, RowID, RowType, DataName, DataType, encoding.GetBytes(DataValue));
        }

        /// <summary>
        /// Starts the request and returns at once; the returned handle is signalled by EndRequest
        /// when the exchange ends or fails.
        /// </summary>
        public IAsyncResult BeginSend(CalrarexMessage rowSet)
        {

            asyncResult = new CalrarexProxyClientAsyncResult();
            toThrow = null;
            postBody = EncodeRowsForPost(rowSet);

            WebRequest = System.Net.WebRequest.Create(ProxyServerUrl);
            WebRequest.Timeout = Timeout;
            // The character count serves as the byte count because the URL-encoded body is ASCII.
            WebRequest.ContentLength = postBody.Length;
            WebRequest.Method = "POST";
            WebRequest.ContentType = "application/x-www-form-urlencoded";

            asyncState = WebRequest.BeginGetRequestStream(new AsyncCallback(OnGetRequestStream), null);

            return (asyncResult);
        }

        /// <summary>
        /// Only rethrows a stored callback failure; call it after the wait handle is signalled.
        /// </summary>
        public void EndSend(IAsyncResult ar) 
        {
            if (toThrow != null)
                throw (toThrow);
        }

        /// <summary>
        /// Synchronous wrapper: blocks on the handle from BeginSend, then surfaces any stored
        /// failure.
        /// </summary>
        public void Send(CalrarexMessage rowSet)
        {
            IAsyncResult result = BeginSend(rowSet);
            // The WebRequest Timeout does not limit asynchronous calls, so the wait takes it (-1: none).
            if (!result.AsyncWaitHandle.WaitOne(Timeout))
            {
                // Aborting cancels the pending request before the timeout is reported.
                WebRequest.Abort();
                throw new WebException("The request timed out.", WebExceptionStatus.Timeout);
            }
            EndSend(result);
        }

        public void Send()
        {
            Send(requestSet);
        }

        /// <summary>
        /// Closes the response still held, if any; the field keeps its reference.
        /// </summary>
        public void Disconnect()
        {
            if(WebResponse!=null)  {
                WebResponse.Close();
            }
        }
    }
}
