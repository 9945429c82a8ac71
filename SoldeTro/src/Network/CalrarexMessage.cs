/*
 * Holds a Calrarex message as an in-memory list of CalrarexMessageRow objects that can be
 * serialized and turned into a DataTable. The typed AddRow overload turns numbers and text into
 * strings and bytes, tags the value UCS2 or CHAR, and passes the row to the string overload, which
 * builds the row object. ToDataTable copies each row's seven fields into a new table, and each row
 * decodes its value by its DataType tag for display.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using System.Collections;
using System.Data;
using System.ServiceProcess;

namespace SoldeTro.Network {
	/// <summary>
	/// XmlInclude lets XmlSerializer write and read the untyped ArrayList elements as
	/// CalrarexMessageRow objects.
	/// </summary>
	[Serializable]
    [XmlInclude(typeof(CalrarexMessageRow))]
	// A Calrarex Message as a list of rows.
	public class CalrarexMessage {
		
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to rebuild the message.
		/// </summary>
		public CalrarexMessage() {}

		ArrayList messageRows = new ArrayList();
		public ArrayList Rows {
			get {
				return (messageRows);
			}
			// Replacing the list means later AddRow calls add to the new list; ToDataTable casts
			// each element to CalrarexMessageRow, so any other object type put in the list throws
			// there.
			set {
				messageRows = value;
			}
		}
        public void AddRow(
            string TransID,
            string GroupID,
            string RowID,
            string RowType,
            string DataName,
            string DataType,
            byte[] DataValue) {

            // The byte array is kept by reference, so changes the caller makes to it afterwards
            // show in the row.
            messageRows.Add(new CalrarexMessageRow(
                TransID,
                GroupID,
                RowID,
                RowType,
                DataName,
                DataType,
                DataValue));
        }

        public void AddRow(
            Int32 TransID,
            Int32 RowID,
            string RowType,
            string DataName,
            string DataValue,
            Encoding encoding) {

            // A null DataValue makes GetBytes throw before any row is added. For example, "AB"
            // with Encoding.Unicode gives 4 bytes, so GroupID becomes "4" and the type UCS2.
            byte[] valueArray = encoding.GetBytes(DataValue);
            String valueType;

            // Only Encoding.Unicode is tagged UCS2; every other encoding is tagged CHAR, so
            // readers decode it as ASCII.
            if (encoding == Encoding.Unicode){
                valueType = "UCS2";
            } else {
                valueType = "CHAR";
            }


            // The group field is filled with the value byte length, matching what the 1202-byte
            // writer sends there.
            AddRow(
                TransID.ToString(),
                valueArray.Length.ToString(),
                RowID.ToString(),
                RowType,
                DataName,
                valueType,
                valueArray);

        }

        // The rows as a table, the row type under "SegmentType", as message callbacks read them.
        public DataTable ToDataTable() {
            DataTable dt = new DataTable("CalrarexMessage");
            // These six string columns, then DataValue, follow the same order as the values passed
            // to Rows.Add below.
            foreach (string column in new string[] { "TransID", "GroupID", "RowID", "SegmentType", "DataName", "DataType" }) {
                dt.Columns.Add(column, typeof(string));
            }
            dt.Columns.Add("DataValue", typeof(byte[]));

            foreach (CalrarexMessageRow row in messageRows) {
                dt.Rows.Add(row.TransID, row.GroupID, row.RowID, row.RowType, row.DataName, row.DataType, row.DataValue);
            }
            return (dt);
        }
	
    }

	[Serializable]
	// The typed key/value individual item of a Calrarex Message.
	public class CalrarexMessageRow {
		
        public string TransID;
        public string GroupID;
        public string RowID;
        public string RowType;
        public string DataName;
        public string DataType;
        public byte[] DataValue;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild rows.
        /// </summary>
        public CalrarexMessageRow() { }
        public CalrarexMessageRow(string TransID,
                             string GroupID,
                             string RowID,
                             string RowType,
                             string DataName,
                             string DataType,
                             byte[] DataValue) {
            this.TransID = TransID;
            this.GroupID = GroupID;
            this.RowID = RowID;
            this.RowType = RowType;
            this.DataName = DataName;
            this.DataType = DataType;
            this.DataValue = DataValue;
        }

        public string DataValueString {
            get {
                // DataType decides the decoding: "UCS2" as UTF-16 little-endian, anything else as
                // ASCII.
                if (DataType == "UCS2") {
                    return (Encoding.Unicode.GetString(DataValue));
                } else {
                    // ASCII decoding turns each byte above 127 into '?'.
                    return (Encoding.ASCII.GetString(DataValue));
                }
            }
        }

        public override string ToString() {

            string s = "";
            if (DataType == "UCS2") {
                s = Encoding.Unicode.GetString(DataValue);
            } else {
                s=Encoding.ASCII.GetString(DataValue);
            }
            // An empty trim set removes trailing white space.
            s = s.TrimEnd(new char[] {});
            // Fields are joined with commas without quoting, e.g. "1,4,2,D,Name,CHAR,abc"; a null
            // DataValue has already thrown in GetString above.
            String format = "{0},{1},{2},{3},{4},{5},{6}";
            object[] parms = {
                (TransID == null) ? "(null)" : TransID,
                (GroupID == null) ? "(null)" : GroupID,
                (RowID == null) ? "(null)" : RowID,
                (RowType == null) ? "(null)" : RowType,
                (DataName == null) ? "(null)" : DataName,
                (DataType == null) ? "(null)" : DataType,
                (s == null) ? "(null)" : s};
            return (String.Format(format, parms));
        }
	
    }
}
