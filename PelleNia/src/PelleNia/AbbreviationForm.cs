/*
 * Shows a tool window listing shorthand entries from a localized text resource. Moving the pointer
 * highlights an entry, and clicking one stores its abbreviation in SelectedAbbreviation and sets
 * an OK result. A click that misses every entry, or the window losing focus, just closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using SoldeTro;

namespace PelleNia
{
	/// <summary>
	/// Pop-up list of shorthand abbreviations to choose from.
	/// </summary>
	public class AbbreviationForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox abbrevListBox;
		/// <summary>
		/// Stays null unless a click lands on a list item.
		/// </summary>
		public string SelectedAbbreviation;

		private System.ComponentModel.Container components = null;

		public AbbreviationForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AbbreviationForm));
			this.abbrevListBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// abbrevListBox
			// 
			this.abbrevListBox.AccessibleDescription = resources.GetString("abbrevListBox.AccessibleDescription");
			this.abbrevListBox.AccessibleName = resources.GetString("abbrevListBox.AccessibleName");
			this.abbrevListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("abbrevListBox.Anchor")));
			this.abbrevListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("abbrevListBox.BackgroundImage")));
			this.abbrevListBox.ColumnWidth = ((int)(resources.GetObject("abbrevListBox.ColumnWidth")));
			this.abbrevListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("abbrevListBox.Dock")));
			this.abbrevListBox.Enabled = ((bool)(resources.GetObject("abbrevListBox.Enabled")));
			this.abbrevListBox.Font = ((System.Drawing.Font)(resources.GetObject("abbrevListBox.Font")));
			this.abbrevListBox.HorizontalExtent = ((int)(resources.GetObject("abbrevListBox.HorizontalExtent")));
			this.abbrevListBox.HorizontalScrollbar = ((bool)(resources.GetObject("abbrevListBox.HorizontalScrollbar")));
			this.abbrevListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("abbrevListBox.ImeMode")));
			this.abbrevListBox.IntegralHeight = ((bool)(resources.GetObject("abbrevListBox.IntegralHeight")));
			this.abbrevListBox.ItemHeight = ((int)(resources.GetObject("abbrevListBox.ItemHeight")));
			this.abbrevListBox.Location = ((System.Drawing.Point)(resources.GetObject("abbrevListBox.Location")));
			this.abbrevListBox.Name = "abbrevListBox";
			this.abbrevListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("abbrevListBox.RightToLeft")));
			this.abbrevListBox.ScrollAlwaysVisible = ((bool)(resources.GetObject("abbrevListBox.ScrollAlwaysVisible")));
			this.abbrevListBox.Size = ((System.Drawing.Size)(resources.GetObject("abbrevListBox.Size")));
			this.abbrevListBox.TabIndex = ((int)(resources.GetObject("abbrevListBox.TabIndex")));
			this.abbrevListBox.Visible = ((bool)(resources.GetObject("abbrevListBox.Visible")));
			this.abbrevListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.abbrevListBox_MouseDown);
			this.abbrevListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.abbrevListBox_MouseMove);
			// 
			// AbbreviationForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.abbrevListBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "AbbreviationForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.TopMost = true;
			this.Load += new System.EventHandler(this.AbbreviationForm_Load);
			this.Deactivate += new System.EventHandler(this.AbbreviationForm_Deactivate);
			this.ResumeLayout(false);
		}
		#endregion

		private void AbbreviationForm_Load(object sender, System.EventArgs e)
		{
			Stream s = MessageManager.GetAssemblyLocalizedTextStream("Shorthand");
			StreamReader rdr = new StreamReader(s, System.Text.Encoding.UTF8);
			while(true)
			{
				string ln = rdr.ReadLine();
				if ( ln == null )
					break;
				// Splits at the first comma only, so a value may hold more commas; a line with no
				// comma, or one that starts with a comma, is skipped. For "brb,be right back" the
				// list shows "brb = be right back".
				int pl = ln.IndexOf(",");
				if ( pl > 0 ) // don't allow null entries
				{
					string Abbrev = ln.Substring(0, pl);
					string Value = ln.Substring(pl + 1);
					abbrevListBox.Items.Add(Abbrev + " = " + Value);
				}
			}
			this.Capture = true;
		}

		private void abbrevListBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int idx = abbrevListBox.IndexFromPoint(e.X, e.Y);
			if ( idx >= 0)
				abbrevListBox.SelectedIndex = idx;
		}

		private void abbrevListBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int idx = abbrevListBox.IndexFromPoint(e.X, e.Y);
			if ( idx >= 0)
			{
				SelectedAbbreviation = (string)abbrevListBox.Items[idx];
				// Keeps the text before the first space, which the " = " added in Load guarantees
				// is present: "brb = be right back" gives "brb".
				SelectedAbbreviation = SelectedAbbreviation.Substring(0, SelectedAbbreviation.IndexOf(" "));
				this.DialogResult = DialogResult.OK;
			}
			// Closes whether or not an item was hit, so a miss closes without an OK result.
			this.Close();
		}

		private void AbbreviationForm_Deactivate(object sender, System.EventArgs e)
		{
			// Losing focus, such as by clicking another window, dismisses the list.
			this.Close();
		}
	}
}
