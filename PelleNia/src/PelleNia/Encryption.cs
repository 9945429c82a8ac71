using System;
using System.Text;

namespace PelleNia {
	//------------------------------------------------------------------------------------
	// product.dat holds the branding XML as Base64 of its UTF-8 text.
	public class Encryption {
		public static string Decrypt(string Text) {
			return Encoding.UTF8.GetString(Convert.FromBase64String(Text));
		}
	}
}
