using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelleNia
{
	/// <summary>
	/// Asks who to send a text to: a contact picked from the list, or a nick or number typed in.
	/// MainForm turns contactCombo.Text into a contact with GetContactFromString.
	/// </summary>
	public class StartChatForm : System.Windows.Forms.Form
	{
		public MessageManager messageManager;

		private System.Windows.Forms.Label contactLabel;
		internal System.Windows.Forms.ComboBox contactCombo;
		private ButtonXP okButton;
		private ButtonXP cancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public StartChatForm()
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
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.contactLabel = new System.Windows.Forms.Label();
			this.contactCombo = new System.Windows.Forms.ComboBox();
			this.okButton = new ButtonXP();
			this.cancelButton = new ButtonXP();
			this.SuspendLayout();
			// 
			// contactLabel
			// 
			this.contactLabel.BackColor = System.Drawing.Color.Transparent;
			this.contactLabel.Location = new System.Drawing.Point(8, 12);
			this.contactLabel.Name = "contactLabel";
			this.contactLabel.Size = new System.Drawing.Size(276, 16);
			this.contactLabel.TabIndex = 0;
			// 
			// contactCombo
			// 
			this.contactCombo.Location = new System.Drawing.Point(8, 32);
			this.contactCombo.Name = "contactCombo";
			this.contactCombo.Size = new System.Drawing.Size(276, 21);
			this.contactCombo.Sorted = true;
			this.contactCombo.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton._Image = null;
			this.okButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.okButton.DefaultScheme = false;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.okButton.Image = null;
			this.okButton.Location = new System.Drawing.Point(128, 68);
			this.okButton.Name = "okButton";
			this.okButton.Scheme = ButtonXP.Schemes.Blue;
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton._Image = null;
			this.cancelButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.cancelButton.DefaultScheme = false;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Image = null;
			this.cancelButton.Location = new System.Drawing.Point(209, 68);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Scheme = ButtonXP.Schemes.Blue;
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			// 
			// StartChatForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(292, 100);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.contactCombo);
			this.Controls.Add(this.contactLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartChatForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.StartChatForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.StartChatForm_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		private void StartChatForm_Load(object sender, System.EventArgs e)
		{
			// messageManager must be set before the form is shown, since Load and Paint use it.
			this.Icon = messageManager.AppIcon;
			this.Text = messageManager.GetStringResource("StartChatForm.Title");
			contactLabel.Text = messageManager.GetStringResource("StartChatForm.ContactLabel");
			okButton.Text = messageManager.GetStringResource("General.OK");
			cancelButton.Text = messageManager.GetStringResource("General.Cancel");

			// Temporary contacts are left out, as the tree leaves them out.
			foreach (Contact c in messageManager.ContactList.Contacts)
			{
				if (!c.Temporary)
				{
					contactCombo.Items.Add(c.Nick);
				}
			}
		}

		private void StartChatForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			messageManager.PaintGradient(this, e);
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
