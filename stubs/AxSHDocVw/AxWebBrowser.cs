// Stand-in for AxSHDocVw.AxWebBrowser, the ActiveX wrapper of the Internet Explorer
// control (shdocvw.dll) that ChatForm shows its chat in. Mono has no ActiveX: this is a
// plain control that shows the text of the file Navigate2 names, with the tags left out.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control, ISupportInitialize
	{
		private TextBox textBox;
		private ContainerControl containingControl;
		private AxHost.State ocxState;
		private bool rightToLeft;

		public AxWebBrowser()
		{
			textBox = new TextBox();
			textBox.Multiline = true;
			textBox.ReadOnly = true;
			textBox.ScrollBars = ScrollBars.Vertical;
			textBox.BackColor = SystemColors.Window;
			Controls.Add(textBox);
		}

		public ContainerControl ContainingControl
		{
			get { return containingControl; }
			set { containingControl = value; }
		}

		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		public new bool RightToLeft
		{
			get { return rightToLeft; }
			set
			{
				rightToLeft = value;
				textBox.RightToLeft = value ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
			}
		}

		// Fills the control by hand: Mono does not lay out a docked child of a control
		// that is resized before it is shown.
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			textBox.Bounds = ClientRectangle;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Shows the text of the file that URL names (a path or a file:// URL), without its tags.
		/// The other arguments are ignored.
		/// </summary>
		public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			string path = URL.ToString();
			if (path.StartsWith("file://"))
				path = path.Substring("file://".Length);

			string[] lines = File.ReadAllLines(path);
			for (int i = 0; i < lines.Length; i++)
			{
				lines[i] = Regex.Replace(lines[i], @"<(style|script)\b.*?</\1>|<[^>]*>", "", RegexOptions.IgnoreCase);
				lines[i] = WebUtility.HtmlDecode(lines[i]).Trim();
			}
			textBox.Text = String.Join("\r\n", lines);
			textBox.SelectionStart = textBox.Text.Length;
			textBox.ScrollToCaret();
		}
	}
}
