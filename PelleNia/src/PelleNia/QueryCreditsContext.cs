/*
 * Sends one QUERY for the account's credits through a new proxy client and handles the reply in
 * CreditsReceived, which the proxy calls back. CalrarexCreditCountValid is cleared at the start,
 * so it reads true only after a CREDITS row has been parsed.
 */
using System;
using System.Data;
using System.Text;
using SoldeTro.Network;

namespace PelleNia {
	//------------------------------------------------------------------------------------
	// Asks the gateway for the account's credit count; the answer goes to
	// messageManager.CalrarexCreditCount and CalrarexCreditCountValid.
	public class QueryCreditsContext : MessageContext {
		public string AccountId;
		public string PasswordHash;

		/// <summary>
		/// Account and hash are copied when the context is built, so later settings changes do not
		/// alter a query already queued.
		/// </summary>
		public QueryCreditsContext(MessageManager MessageManager) : base(MessageManager) {
			AccountId = messageManager.CalrarexAccountString;
			PasswordHash = messageManager.CalrarexPasswordHash;
		}

		public override void DoRequest() {
			messageManager.CalrarexCreditCountValid = false;
			try {
				CalrarexProxyClient calrarexProxy = messageManager.CreateProxyClient();

				string accountIdString = messageManager.GetAccountIdString(AccountId, PasswordHash);

				calrarexProxy.AddRow(SerialNumber.ToString(), "0", "0", "QUERY", "ACCOUNTID", "1", accountIdString, Encoding.ASCII);
				calrarexProxy.messageReceivedCallback = new CalrarexProxyClient.MessageReceivedDelegate(this.CreditsReceived);
				calrarexProxy.Send();
			} catch (Exception) {
				messageManager.CalrarexCreditCountValid = false;
			}
		}

		private bool CreditsReceived(DataTable responseRows) {
			foreach(DataRow row in responseRows.Rows) {
				if ((string)row["DataName"] == "CREDITS") {
					string credits;
					if ((string)row["DataType"] == "UCS2") {
						// UCS2 values are decoded as UTF-16 and anything else as ASCII, then
						// trimmed, so the bytes of " 42 " give 42.
						credits = Encoding.Unicode.GetString((byte[])row["DataValue"]);
					} else {
						credits = Encoding.ASCII.GetString((byte[])row["DataValue"]);
					}
					messageManager.CalrarexCreditCount = int.Parse(credits.Trim());
					messageManager.CalrarexCreditCountValid = true;
				}
			}
			return true;
		}
	}
}
