/*
 * Shows the greetings of one kind, read line by line from a localized text resource named by
 * GreetingType, and returns the one picked. The caller sets messageManager and GreetingType before
 * showing the form. Load localizes the texts and fills the list. OK or a double-click stores the
 * picked item in SelectedGreeting and closes with DialogResult.OK. Cancel closes without setting
 * it. Paint draws the gradient background through messageManager.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace PelleNia
{
	/// <summary>
	/// List of ready-made greetings of one kind to choose from.
	/// </summary>
	public class GreetingForm : System.Windows.Forms.Form
	{
		public MessageManager messageManager;
		/// <summary>
		/// Base name of the text resource to list, e.g. "AmericanGreetings.Love".
		/// </summary>
		public string GreetingType;
		/// <summary>
		/// Written only by okButton_Click, just before the form closes with DialogResult.OK.
		/// </summary>
		public string SelectedGreeting;

		private System.Windows.Forms.ListBox greetingListBox;
		private ButtonXP okButton;
		private ButtonXP cancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GreetingForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.greetingListBox = new System.Windows.Forms.ListBox();
			this.okButton = new ButtonXP();
			this.cancelButton = new ButtonXP();
			this.SuspendLayout();
			// 
			// greetingListBox
			// 
			this.greetingListBox.HorizontalScrollbar = true;
			this.greetingListBox.Location = new System.Drawing.Point(8, 8);
			this.greetingListBox.Name = "greetingListBox";
			this.greetingListBox.Size = new System.Drawing.Size(376, 199);
			this.greetingListBox.TabIndex = 0;
			this.greetingListBox.DoubleClick += new System.EventHandler(this.greetingListBox_DoubleClick);
			// 
			// okButton
			// 
			this.okButton._Image = null;
			this.okButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.okButton.DefaultScheme = false;
			this.okButton.Image = null;
			this.okButton.Location = new System.Drawing.Point(224, 216);
			this.okButton.Name = "okButton";
			this.okButton.Scheme = ButtonXP.Schemes.Blue;
			this.okButton.Size = new System.Drawing.Size(75, 24);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton._Image = null;
			this.cancelButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.cancelButton.DefaultScheme = false;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Image = null;
			this.cancelButton.Location = new System.Drawing.Point(309, 216);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Scheme = ButtonXP.Schemes.Blue;
			this.cancelButton.Size = new System.Drawing.Size(75, 24);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			// 
			// GreetingForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(392, 248);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.greetingListBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GreetingForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "GreetingForm";
			this.Load += new System.EventHandler(this.GreetingForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.GreetingForm_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reads the greetings of GreetingType, one a line. Empty lines are skipped.
		/// </summary>
		private void GreetingForm_Load(object sender, System.EventArgs e)
		{
			// messageManager and GreetingType must be set before the form is shown.
			this.Icon = messageManager.AppIcon;
			this.Text = messageManager.GetStringResource("GreetingForm.Title");
			okButton.Text = messageManager.GetStringResource("GreetingForm.OK");
			cancelButton.Text = messageManager.GetStringResource("GreetingForm.Cancel");

			Stream s = MessageManager.GetAssemblyLocalizedTextStream(GreetingType);
			StreamReader rdr = new StreamReader(s, System.Text.Encoding.UTF8);
			while (true)
			{
				string ln = rdr.ReadLine();
				if (ln == null)
					break;
				if (ln.Length > 0)
					greetingListBox.Items.Add(ln);
			}
			// Closing the reader also closes the resource stream s it wraps.
			rdr.Close();
			// Preselecting the first line lets Enter, through AcceptButton, pick it at once; with
			// an empty list nothing is selected and OK does nothing.
			if (greetingListBox.Items.Count > 0)
				greetingListBox.SelectedIndex = 0;
		}

		private void GreetingForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			this.messageManager.PaintGradient(this, e);
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// With nothing picked the form stays open.
			if (greetingListBox.SelectedIndex < 0)
				return;
			SelectedGreeting = (string)greetingListBox.SelectedItem;
			// On a modal form this alone ends ShowDialog with OK; Close also covers a form shown
			// modelessly.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void greetingListBox_DoubleClick(object sender, System.EventArgs e)
		{
			// Reuses OK's selection check, so both ways set SelectedGreeting and the result the
			// same.
			okButton_Click(sender, e);
		}
	}
}
