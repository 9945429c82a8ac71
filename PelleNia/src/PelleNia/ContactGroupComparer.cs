using System;
using System.Collections;
using System.Windows.Forms;

namespace PelleNia
{
	// Sorts contact groups by name, ignoring case.
	public class ContactGroupComparer : IComparer 
	{
		public int Compare(Object x, Object y)
		{
			ContactGroup s1 = (ContactGroup)x;
			ContactGroup s2 = (ContactGroup)y;

			// Lowercasing follows the current culture; a null Name or a non-ContactGroup argument
			// throws.
			return s1.Name.ToLower().CompareTo(s2.Name.ToLower());
		}
						
	}
}
