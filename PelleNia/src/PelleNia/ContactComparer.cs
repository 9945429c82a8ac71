/*
 * Implements the non-generic IComparer so contacts can be ordered by their lowercased nickname.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace PelleNia
{
		// Sorts contacts by nickname, ignoring case.
		public class ContactComparer : IComparer 
		{
			public int Compare(Object x, Object y)
			{
				// The cast throws if either argument is not a Contact.
				Contact s1 = (Contact)x;
				Contact s2 = (Contact)y;

				return s1.Nick.ToLower().CompareTo(s2.Nick.ToLower());
			}
						
		}
}
