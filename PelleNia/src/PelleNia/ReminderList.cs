using System;
using System.Collections;
using System.Xml.Serialization;

namespace PelleNia {
	//------------------------------------------------------------------------------------
	// Saved to Reminders.xml by MessageManager; AlertThread sends each due one once.
	public class ReminderList {
		[XmlArrayItem(typeof(Reminder))]
		public ArrayList Reminders = new ArrayList();
	}

	//------------------------------------------------------------------------------------
	public class Reminder {
		public string PhoneNumber;
		public string Message;
		public DateTime SendNext;
		public bool Sent;
	}
}
