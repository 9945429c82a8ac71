/*
 * Builds one SEND request for a single phone as numbered rows on a new proxy client and sends it;
 * DoRequest runs on the message thread. Text goes as UCS2 or ASCII, as the proxy's UseUnicode
 * says. Receipt and peer-to-peer rows are added only when asked for. A failure is written into
 * TargetForm, if there is one.
 */
using System;
using System.Text;
using SoldeTro.Network;

namespace PelleNia {
	//------------------------------------------------------------------------------------
	// One SMS to one phone, sent through the Calrarex proxy by the message thread.
	public class SendMessageContext : MessageContext {
		public string DestinationPhoneNumber;
		public Contact DestinationContact;
		public ChatForm TargetForm;
		public bool ReceiptRequested = true;
		public string MessageText;
		public bool AllowPeerToPeer = false;
		public string ContextString;

		public SendMessageContext(MessageManager MessageManager) : base(MessageManager) {
		}

		public override void DoRequest() {
			try {
				CalrarexProxyClient calrarexProxy = messageManager.CreateProxyClient();
				string trans = SerialNumber.ToString();
				string destination = Contact.StripPhoneNumber(DestinationPhoneNumber);

				// replies and receipts carry this back, see MessageManager.ForwardMessageToForm
				string clientData = destination;
				if (ContextString != null && ContextString.Length > 0) {
					clientData += " " + ContextString;
				}

				calrarexProxy.AddRow(trans, "0", "0", "SEND", "ACCOUNTID", "1", messageManager.CalrarexAccountIdString, Encoding.ASCII);
				calrarexProxy.AddRow(trans, "0", "1", "SEND", "DESTINATION", "1", destination, Encoding.ASCII);
				if (calrarexProxy.UseUnicode) {
					calrarexProxy.AddRow(trans, "0", "2", "SEND", "USERTEXT", "UCS2", MessageText, Encoding.Unicode);
				} else {
					calrarexProxy.AddRow(trans, "0", "2", "SEND", "USERTEXT", "1", MessageText, Encoding.ASCII);
				}
				calrarexProxy.AddRow(trans, "0", "3", "SEND", "CLIENTDATA", "1", clientData, Encoding.ASCII);
				if (ReceiptRequested) {
					calrarexProxy.AddRow(trans, "0", "4", "SEND", "RECEIPT", "1", "1", Encoding.ASCII);
				}
				// Both the context and the manager must allow peer-to-peer; the SENDER row then
				// carries the user's own cell number.
				if (AllowPeerToPeer && messageManager.SupportPeerToPeer) {
					calrarexProxy.AddRow(trans, "0", "5", "SEND", "P2P", "1", "1", Encoding.ASCII);
					calrarexProxy.AddRow(trans, "0", "6", "SEND", "SENDER", "1", Contact.StripPhoneNumber(messageManager.UserCellNumber), Encoding.ASCII);
				}

				calrarexProxy.Send();
			} catch (Exception ex) {
				if (TargetForm != null) {
					// Invoke runs AppendTextToHTML on the form's UI thread, because this code runs
					// on another thread; with no TargetForm the error is dropped.
					TargetForm.Invoke(new ChatForm.AppendTextToHTMLDelegate(TargetForm.AppendTextToHTML),
						new string[] {String.Format(messageManager.GetStringResource("SendMessageContext.ErrorSendingToPhone"),
						DestinationPhoneNumber, messageManager.TranslateErrorString(ex.Message)) } );
				}
			}
		}
	}
}
