/*
 * Edits the scheduled SMS reminders on a working copy of messageManager.Reminders.Reminders. Load
 * copies the list and fills the recipient combo with contact nicks. Add and Delete change only the
 * copy and redraw the list. OK puts the copy in place and writes the settings, while Cancel closes
 * without touching the stored reminders. messageManager must be set before the form is shown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace PelleNia
{
	/// <summary>
	/// Lists the reminders sent by SMS at a set time, and adds and deletes them.
	/// </summary>
	public class ReminderForm : System.Windows.Forms.Form
	{
		public MessageManager messageManager;
		/// <summary>
		/// Working copy of the reminders; it replaces messageManager.Reminders.Reminders on OK,
		/// so AlertThread never sees the list change while it walks it.
		/// </summary>
		private ArrayList reminders;

		private System.Windows.Forms.ListView reminderList;
		private System.Windows.Forms.ColumnHeader toHeader;
		private System.Windows.Forms.ColumnHeader messageHeader;
		private System.Windows.Forms.ColumnHeader whenHeader;
		private ButtonXP deleteButton;
		private System.Windows.Forms.GroupBox addGroupBox;
		private System.Windows.Forms.Label toLabel;
		private System.Windows.Forms.ComboBox toCombo;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.TextBox messageTextBox;
		private System.Windows.Forms.Label whenLabel;
		private System.Windows.Forms.DateTimePicker whenPicker;
		private ButtonXP addButton;
		private ButtonXP okButton;
		private ButtonXP cancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ReminderForm()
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
			this.reminderList = new System.Windows.Forms.ListView();
			this.toHeader = new System.Windows.Forms.ColumnHeader();
			this.messageHeader = new System.Windows.Forms.ColumnHeader();
			this.whenHeader = new System.Windows.Forms.ColumnHeader();
			this.deleteButton = new ButtonXP();
			this.addGroupBox = new System.Windows.Forms.GroupBox();
			this.toLabel = new System.Windows.Forms.Label();
			this.toCombo = new System.Windows.Forms.ComboBox();
			this.messageLabel = new System.Windows.Forms.Label();
			this.messageTextBox = new System.Windows.Forms.TextBox();
			this.whenLabel = new System.Windows.Forms.Label();
			this.whenPicker = new System.Windows.Forms.DateTimePicker();
			this.addButton = new ButtonXP();
			this.okButton = new ButtonXP();
			this.cancelButton = new ButtonXP();
			this.addGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// reminderList
			// 
			this.reminderList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.toHeader,
																						   this.messageHeader,
																						   this.whenHeader});
			this.reminderList.FullRowSelect = true;
			this.reminderList.HideSelection = false;
			this.reminderList.Location = new System.Drawing.Point(8, 8);
			this.reminderList.MultiSelect = false;
			this.reminderList.Name = "reminderList";
			this.reminderList.Size = new System.Drawing.Size(416, 160);
			this.reminderList.TabIndex = 0;
			this.reminderList.View = System.Windows.Forms.View.Details;
			this.reminderList.SelectedIndexChanged += new System.EventHandler(this.reminderList_SelectedIndexChanged);
			// 
			// toHeader
			// 
			this.toHeader.Text = "To";
			this.toHeader.Width = 100;
			// 
			// messageHeader
			// 
			this.messageHeader.Text = "Message";
			this.messageHeader.Width = 190;
			// 
			// whenHeader
			// 
			this.whenHeader.Text = "When";
			this.whenHeader.Width = 120;
			// 
			// deleteButton
			// 
			this.deleteButton._Image = null;
			this.deleteButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.deleteButton.DefaultScheme = false;
			this.deleteButton.Enabled = false;
			this.deleteButton.Image = null;
			this.deleteButton.Location = new System.Drawing.Point(344, 176);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Scheme = ButtonXP.Schemes.Blue;
			this.deleteButton.Size = new System.Drawing.Size(80, 24);
			this.deleteButton.TabIndex = 1;
			this.deleteButton.Text = "Delete";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// addGroupBox
			// 
			this.addGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.addGroupBox.Controls.Add(this.toLabel);
			this.addGroupBox.Controls.Add(this.toCombo);
			this.addGroupBox.Controls.Add(this.messageLabel);
			this.addGroupBox.Controls.Add(this.messageTextBox);
			this.addGroupBox.Controls.Add(this.whenLabel);
			this.addGroupBox.Controls.Add(this.whenPicker);
			this.addGroupBox.Controls.Add(this.addButton);
			this.addGroupBox.Location = new System.Drawing.Point(8, 208);
			this.addGroupBox.Name = "addGroupBox";
			this.addGroupBox.Size = new System.Drawing.Size(416, 128);
			this.addGroupBox.TabIndex = 2;
			this.addGroupBox.TabStop = false;
			this.addGroupBox.Text = "New reminder";
			// 
			// toLabel
			// 
			this.toLabel.Location = new System.Drawing.Point(8, 22);
			this.toLabel.Name = "toLabel";
			this.toLabel.Size = new System.Drawing.Size(72, 16);
			this.toLabel.TabIndex = 0;
			this.toLabel.Text = "To:";
			// 
			// toCombo
			// 
			this.toCombo.Location = new System.Drawing.Point(88, 20);
			this.toCombo.Name = "toCombo";
			this.toCombo.Size = new System.Drawing.Size(200, 21);
			this.toCombo.Sorted = true;
			this.toCombo.TabIndex = 1;
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(8, 50);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(72, 16);
			this.messageLabel.TabIndex = 2;
			this.messageLabel.Text = "Message:";
			// 
			// messageTextBox
			// 
			this.messageTextBox.Location = new System.Drawing.Point(88, 48);
			this.messageTextBox.Name = "messageTextBox";
			this.messageTextBox.Size = new System.Drawing.Size(320, 20);
			this.messageTextBox.TabIndex = 3;
			this.messageTextBox.Text = "";
			// 
			// whenLabel
			// 
			this.whenLabel.Location = new System.Drawing.Point(8, 78);
			this.whenLabel.Name = "whenLabel";
			this.whenLabel.Size = new System.Drawing.Size(72, 16);
			this.whenLabel.TabIndex = 4;
			this.whenLabel.Text = "When:";
			// 
			// whenPicker
			// 
			this.whenPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.whenPicker.Location = new System.Drawing.Point(88, 76);
			this.whenPicker.Name = "whenPicker";
			this.whenPicker.Size = new System.Drawing.Size(200, 20);
			this.whenPicker.TabIndex = 5;
			// 
			// addButton
			// 
			this.addButton._Image = null;
			this.addButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.addButton.DefaultScheme = false;
			this.addButton.Image = null;
			this.addButton.Location = new System.Drawing.Point(328, 96);
			this.addButton.Name = "addButton";
			this.addButton.Scheme = ButtonXP.Schemes.Blue;
			this.addButton.Size = new System.Drawing.Size(80, 24);
			this.addButton.TabIndex = 6;
			this.addButton.Text = "Add";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// okButton
			// 
			this.okButton._Image = null;
			this.okButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.okButton.DefaultScheme = false;
			this.okButton.Image = null;
			this.okButton.Location = new System.Drawing.Point(264, 344);
			this.okButton.Name = "okButton";
			this.okButton.Scheme = ButtonXP.Schemes.Blue;
			this.okButton.Size = new System.Drawing.Size(75, 24);
			this.okButton.TabIndex = 3;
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
			this.cancelButton.Location = new System.Drawing.Point(349, 344);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Scheme = ButtonXP.Schemes.Blue;
			this.cancelButton.Size = new System.Drawing.Size(75, 24);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			// 
			// ReminderForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(432, 376);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.addGroupBox);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.reminderList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReminderForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ReminderForm";
			this.Load += new System.EventHandler(this.ReminderForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ReminderForm_Paint);
			this.addGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void ReminderForm_Load(object sender, System.EventArgs e)
		{
			// messageManager must be set before the form is shown, since Load and Paint use it.
			this.Icon = messageManager.AppIcon;
			this.Text = messageManager.GetStringResource("ReminderForm.Title");
			toHeader.Text = messageManager.GetStringResource("ReminderForm.ToHeader");
			messageHeader.Text = messageManager.GetStringResource("ReminderForm.MessageHeader");
			whenHeader.Text = messageManager.GetStringResource("ReminderForm.WhenHeader");
			deleteButton.Text = messageManager.GetStringResource("ReminderForm.DeleteButton");
			addGroupBox.Text = messageManager.GetStringResource("ReminderForm.AddGroup");
			toLabel.Text = messageManager.GetStringResource("ReminderForm.ToLabel");
			messageLabel.Text = messageManager.GetStringResource("ReminderForm.MessageLabel");
			whenLabel.Text = messageManager.GetStringResource("ReminderForm.WhenLabel");
			addButton.Text = messageManager.GetStringResource("ReminderForm.AddButton");
			okButton.Text = messageManager.GetStringResource("ReminderForm.OK");
			cancelButton.Text = messageManager.GetStringResource("ReminderForm.Cancel");

			// A reminder goes out as one message.
			messageTextBox.MaxLength = messageManager.MaxMessageLength;
			DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
			// The picker shows date and time in the current culture's short patterns, such as
			// M/d/yyyy h:mm tt under en-US, and starts at the present moment.
			whenPicker.CustomFormat = dtf.ShortDatePattern + " " + dtf.ShortTimePattern;
			whenPicker.Value = DateTime.Now;

			// Only nicks go into the combo; addButton_Click also accepts a typed number.
			foreach (Contact c in messageManager.ContactList.Contacts)
			{
				toCombo.Items.Add(c.Nick);
			}

			// ArrayList's copy constructor makes a new list holding the same Reminder objects, so
			// adding or removing here leaves the stored list alone.
			reminders = new ArrayList(messageManager.Reminders.Reminders);
			PopulateReminderList();
		}

		/// <summary>
		/// A number that belongs to a contact is shown as the contact's nick.
		/// </summary>
		private void PopulateReminderList()
		{
			// Rows are rebuilt in the order of reminders, so a row's index is its index in the
			// list; deleteButton_Click relies on this, and sorting the view would break it.
			reminderList.Items.Clear();

			foreach (Reminder r in reminders)
			{
				Contact c = messageManager.ContactList.FindByPhoneNumber(r.PhoneNumber);
				ListViewItem item = reminderList.Items.Add(c != null ? c.Nick : r.PhoneNumber);

				item.SubItems.Add(r.Message);
				// The "g" format gives the current culture's short date and short time.
				item.SubItems.Add(r.SendNext.ToString("g"));
			}
			// Clearing the items drops the selection, so Delete stays disabled until a row is
			// picked again.
			deleteButton.Enabled = false;
		}

		private void ReminderForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			this.messageManager.PaintGradient(this, e);
		}

		private void reminderList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			deleteButton.Enabled = reminderList.SelectedItems.Count > 0;
		}

		private void deleteButton_Click(object sender, System.EventArgs e)
		{
			if (reminderList.SelectedIndices.Count == 0)
				return;
			// MultiSelect is off, so at most one index is selected.
			reminders.RemoveAt(reminderList.SelectedIndices[0]);
			PopulateReminderList();
		}

		/// <summary>
		/// The recipient is a contact's nick or a number; a nick is turned into the contact's number.
		/// </summary>
		private void addButton_Click(object sender, System.EventArgs e)
		{
			if (toCombo.Text.Length == 0)
			{
				MessageBox.Show(this, messageManager.GetStringResource("ReminderForm.NoRecipientEntered"), messageManager.ProductNameString);
				toCombo.Focus();
				return;
			}
			string phoneNumber;
			// A matching nick wins over reading the text as a number; otherwise IsValidPhoneNumber
			// gives the number to store, or null when it rejects the text.
			Contact c = messageManager.ContactList.FindByNick(toCombo.Text);
			if (c != null)
			{
				phoneNumber = c.PhoneNumber;
			}
			else
			{
				phoneNumber = messageManager.IsValidPhoneNumber(toCombo.Text);
			}
			// The recipient is checked before the message text, and each failure puts focus on the
			// field at fault.
			if (phoneNumber == null)
			{
				MessageBox.Show(this, messageManager.GetStringResource("General.BadPhoneNumberFormat"), messageManager.ProductNameString);
				toCombo.Focus();
				return;
			}
			if (messageTextBox.Text.Length == 0)
			{
				MessageBox.Show(this, messageManager.GetStringResource("ReminderForm.NoMessageEntered"), messageManager.ProductNameString);
				messageTextBox.Focus();
				return;
			}

			Reminder r = new Reminder();
			r.PhoneNumber = phoneNumber;
			r.Message = messageTextBox.Text;
			r.SendNext = whenPicker.Value;
			// A new reminder starts unsent at the picked time.
			r.Sent = false;
			reminders.Add(r);

			PopulateReminderList();
			// Only the message is cleared, so several reminders to the same recipient and time can
			// be entered in turn.
			messageTextBox.Text = "";
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// The list reference is handed over, not copied, and WriteSettings then saves it.
			messageManager.Reminders.Reminders = reminders;
			messageManager.WriteSettings();

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
