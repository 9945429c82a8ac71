/*
 * Value struct holding two 32-bit integers, cbSize and dwTime.
 */
using System.Windows.Forms;

namespace PelleNia
{
	public struct LASTINPUTINFO
	{
		public int cbSize; 
		public int dwTime;
	}
}
