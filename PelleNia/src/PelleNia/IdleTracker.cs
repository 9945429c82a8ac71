/*
 * Measures user idle time as the gap between now and the last keyboard or mouse input Windows
 * recorded.
 */
using System;
using System.Runtime.InteropServices;

namespace PelleNia {
	//------------------------------------------------------------------------------------
	public class IdleTracker {
		[DllImport("USER32.DLL")]
		static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

		// milliseconds since the last keyboard or mouse input
		public int GetIdleTicks() {
			LASTINPUTINFO lastInputInfo = new LASTINPUTINFO();
			lastInputInfo.cbSize = 8;
			if (!GetLastInputInfo(ref lastInputInfo)) {
				// A failed call reads as no idle time.
				return 0;
			}
			return Environment.TickCount - lastInputInfo.dwTime;
		}
	}
}
