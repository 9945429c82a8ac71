/*
 * Keeps an address book of contacts and named groups, and lets it be saved and loaded as XML with
 * XmlSerializer. Groups refer to their members by nick string, not by object, so deleting a
 * contact or renaming a nick must also rewrite every group's member list. ContactList holds two
 * ArrayLists: its array properties hand out snapshot copies when read and replace the whole
 * contents when set, which is how the serializer reads and writes them. Contacts created on demand
 * for an unknown phone number are flagged temporary; they stay in memory, but the serialized
 * property filters them out.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace PelleNia
{
	///----------------------------------------------------------
	/// Represents a contact.
	///----------------------------------------------------------
	public class Contact
	{
        /// ---------------------------------------------------------
        /// Name of the contact.
        /// ---------------------------------------------------------
        [XmlAttribute("Name")]
        public String Name;

		/// ---------------------------------------------------------
		/// Nick of the contact.
		/// AIM or Skype Nick is also nothing's wrong if it's used as a Nick.
		/// ---------------------------------------------------------
		[XmlAttribute("Nick")]
		public String Nick;
		
		/// ---------------------------------------------------------
		/// Phone number of the contact.
		/// ---------------------------------------------------------
		[XmlAttribute("PhoneNumber")]
		public String PhoneNumber;
		
		/// ---------------------------------------------------------
		/// File name of ContactImage ( For example 'Contact.jpg' )
		/// ---------------------------------------------------------
		[XmlAttribute("ContactImage")]
		public String ContactImage;

        /// ---------------------------------------------------------
        /// Is this contact temporary? Temporary contacts will not be saved.
        /// ---------------------------------------------------------
        [XmlIgnore]
        public bool Temporary;


		public Contact()
		{
			// Temporary is never read from XML, so every contact the serializer builds passes
			// through here and loads as permanent.
			Temporary = false;
		}

        /// ---------------------------------------------------------
        /// Returns only digits as a string from a given string.
        /// ---------------------------------------------------------
        public static string StripPhoneNumber( string PhoneNumber)
        {
            // Keeps only characters for which Char.IsDigit is true, so "+358 (40) 123-45" becomes
            // "3584012345". The argument must not be null, because foreach over a null string
            // throws.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Remove all non digits from PhoneNumber
            foreach( char c in PhoneNumber)
            {
                if (Char.IsDigit(c) )
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }

    ///----------------------------------------------------------
    /// Represents a contact group. Can include one or more contacts.
    /// ContactGroups can have own groups. In that way we can create
    /// trees with messages and contacts.
    ///----------------------------------------------------------
    public class ContactGroup
	{

        /// ---------------------------------------------------------
        /// ID of the contact group
        /// ---------------------------------------------------------
        public string GroupID;
        
		/// ---------------------------------------------------------
		/// Name of the contact group (For example 'Club members' )
		/// ---------------------------------------------------------
		[XmlAttribute("Name")]
		public String Name;

		public void AddMember(String memberName)
		{
			// Members normally starts as an empty collection, but it can have been set to null, so
			// it is recreated here. The same nick can be added twice.
			if(Members == null)
			{
				Members = new StringCollection();
			}
			 
			Members.Add(memberName);
		}

		/// ---------------------------------------------------------
		/// List of contact nicks
		/// NOTE: Serializable as an array of Nicks.
		/// ---------------------------------------------------------
		[XmlArray("Members")]
		public StringCollection Members = new StringCollection();
	}

	/* ==========================================================================
	// Name:	ContactList
	// Desc:	List of Contacts and ContactGroups
	// ========================================================================== */
	[XmlRoot("ContactList")]
	public class ContactList
	{
		// Contacts and ContactGroups as an ArrayList
		private ArrayList contactList;
		/// <summary>
		/// Holds ContactGroup objects.
		/// </summary>
		private ArrayList groupList;

		// Constructor
		public ContactList()
		{
			// Both lists start empty, so the array getters return empty arrays rather than null.
			contactList = new ArrayList();
			groupList = new ArrayList();
		}

		// Return all contacts NOT marked as temporary
		// Used in serialization. We don't want to save temporary contacts.
		[XmlElement("Contact")]
		public Contact[] ContactsWithoutTemporaryItems
		{
			get
			{
				int noTemp;
				Contact[] returnValue;

				lock(this)
				{
					// Two passes over the list: the first counts the non-temporary contacts so the
					// array can be sized exactly, and the second fills it in the original order.
					// With 5 contacts of which 2 are temporary, the result has 3 elements. Both
					// passes run under the same lock, so the count and the fill see the same list
					// for any caller that also locks.
					noTemp = 0;
					foreach (Contact c in contactList)
					{
						if( c.Temporary == false )
							noTemp ++;
					}

					returnValue = new Contact[noTemp];

					noTemp = 0;
					foreach (Contact c in contactList)
					{
						if(c.Temporary == false )
							returnValue[noTemp++] = c;
					}
				}

				return returnValue;
			}
			set
			{
				// A null array leaves the current contacts untouched. Otherwise the list is
				// cleared and refilled, which is how loading replaces the contacts.
				if (value == null) 
					return;
				
				contactList.Clear();
				foreach (Contact contact in value)
					contactList.Add(contact);
			}
		}

		// Return all contacts as a Contact[] array
		[XmlIgnore]
		public Contact[] Contacts
		{
			get
			{
				Contact[] returnValue;
				
				lock(this)
				{
					// Returns a copy, so changing the array does not change the list, but the
					// Contact objects inside are the same instances.
					returnValue = new Contact[contactList.Count];
					contactList.CopyTo(returnValue);
				}
				
				return returnValue;
			}
			set
			{
				if (value == null) 
					return;
				
				contactList.Clear();
				foreach (Contact contact in value)
					contactList.Add(contact);
			}
		}

		/// <summary>
		/// Each group becomes its own Group element. GroupID has no attribute mapping, so it is
		/// written as a child element.
		/// </summary>
		[XmlElement("Group")]
		public ContactGroup[] Groups
		{
			get
			{
				ContactGroup[] returnValue;
				
				lock(this)
				{
					returnValue = new ContactGroup[groupList.Count];
					groupList.CopyTo(returnValue);
				}

				return returnValue;
			}
			set
			{
				if (value == null) 
					return;
				
				groupList.Clear();
				foreach (ContactGroup group in value)
					groupList.Add(group);
			}		
		}

        // Find a ContactGroup by using GroupID
        public ContactGroup FindGroupByGroupID(string GroupID)
        {

            foreach (ContactGroup c in groupList)
            {
                // Returns the first group whose GroupID matches by ordinal string equality. A null
                // argument matches a group whose GroupID is null.
                if (c.GroupID == GroupID)
                    return c;
            }

            return null;
        }


        // Search and return a contact with a certain nick.  NO => return null
        public Contact FindByNick(String Nick)
		{
			foreach (Contact c in contactList)
			{
				// Nicks are not required to be unique, so only the first contact with a matching
				// nick is returned.
				if(c.Nick == Nick)
					return c;
			}
			return null;
		}

		// Search and return a contact with a certain phone number. NO => null
		public Contact FindByPhoneNumber(String PhoneNumber)
		{
            // The query is reduced to digits once, and each stored number is reduced at comparison
            // time, so "040-123 45" finds a contact stored as "040 12345". A query with no digits
            // becomes empty and matches any stored number that also has no digits. Contacts
            // without a number are skipped.
            PhoneNumber = Contact.StripPhoneNumber(PhoneNumber);

			foreach (Contact c in contactList)
			{
				if( c.PhoneNumber != null && Contact.StripPhoneNumber( c.PhoneNumber ) == PhoneNumber)
					return c;
			}
			return null;
		}

        // Create a temporary contact if not found
        public Contact CreateTemporaryContact( String PhoneNumber )
        {
            // An existing contact, temporary or not, is returned as is, so repeated calls for the
            // same number add only one contact.
            Contact c = FindByPhoneNumber(PhoneNumber);

            if (c == null)
            {
                // Add temporary contact
                c = new Contact();
                // Name and Nick are set to the number exactly as passed in, not the digit-only
                // form.
                c.PhoneNumber = PhoneNumber;
                c.Name = PhoneNumber;
                c.Nick = PhoneNumber;
                c.Temporary = true;

                // Add new contact to list
                contactList.Add(c);
            }

            return c;
        }

		// Adding a contact
		public void AddContact(Contact c)
		{
			// Duplicates are not checked.
			contactList.Add(c);
		}

		// Adding a contact group
		public void AddContactGroup(ContactGroup cg)
		{
			groupList.Add(cg);
		}

		// Delete a contact from contactList
		public void DeleteContact(Contact c)
		{
			// ArrayList.Remove removes the first element equal to c. Groups are then cleaned by
			// nick, and StringCollection.Remove drops only the first matching entry in each group.
			contactList.Remove(c);

			// also remove from groups
			foreach (ContactGroup cg in groupList)
			{
				if(cg.Members.Contains(c.Nick))
					cg.Members.Remove(c.Nick);
			}
		}

		// Delete a contact group from groupList
		public void DeleteGroup(ContactGroup cg)
		{
			// ArrayList.Remove removes the first element equal to cg. Contacts and their nicks are
			// left untouched.
			groupList.Remove(cg);
		}

		// Delete a contactGroup from groupList
		public void DeleteContactGroup(ContactGroup cg)
		{
			groupList.Remove(cg);
		}

		/* ---------------------------------------------------------
		// Name:		UserNickChanged
		// Desc:		Tells whether any groups were actually updated
		// --------------------------------------------------------- */
		public bool UserNickChanged(String OldName, String NewName)
		{
			// Changes only group member lists, so the Contact's own Nick must be changed
			// separately. The new nick is appended, which moves it to the end of each member list.
			// Returns true if at least one group changed.
			bool updated = false;

			foreach (ContactGroup cg in groupList)
			{
				if(cg.Members.Contains(OldName))
				{
					// Replace the old name with the new one
					cg.Members.Remove(OldName);
					cg.Members.Add(NewName);

					// Remember that groups were updated
					updated = true;
				}
			}
			
			return updated;
		}
	}
}
