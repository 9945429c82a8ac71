/*
 * Collects the nickname, cell number, account and password on first run. Load fills in the
 * localized labels, and Paint draws the shared gradient. OK requires only a nickname, then copies
 * the four fields into messageManager and returns DialogResult.OK. okButton has DialogResult None,
 * so the form stays open until validation passes. Enter triggers OK through AcceptButton and Esc
 * triggers Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelleNia
{
	/// <summary>
	/// First run when the account is not fixed: nickname, cell number, account and password.
	/// OK stores them in the message manager; MainForm writes the settings, and quits on Cancel.
	/// </summary>
	public class FirstTimeForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Must be assigned before the form is shown. It receives the entered values, and this form
		/// writes nothing to disk itself.
		/// </summary>
		public MessageManager messageManager;

		private System.Windows.Forms.Label introLabel;
		private System.Windows.Forms.Label nickLabel;
		private System.Windows.Forms.TextBox nickTextBox;
		private System.Windows.Forms.Label myPhoneNumberLabel;
		private System.Windows.Forms.TextBox cellNumberTextBox;
		private System.Windows.Forms.Label accountIdLabel;
		private System.Windows.Forms.TextBox accountTextBox;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.TextBox passwordTextBox;
		private ButtonXP okButton;
		private ButtonXP cancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FirstTimeForm()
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
			this.introLabel = new System.Windows.Forms.Label();
			this.nickLabel = new System.Windows.Forms.Label();
			this.nickTextBox = new System.Windows.Forms.TextBox();
			this.myPhoneNumberLabel = new System.Windows.Forms.Label();
			this.cellNumberTextBox = new System.Windows.Forms.TextBox();
			this.accountIdLabel = new System.Windows.Forms.Label();
			this.accountTextBox = new System.Windows.Forms.TextBox();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new ButtonXP();
			this.cancelButton = new ButtonXP();
			this.SuspendLayout();
			// 
			// introLabel
			// 
			this.introLabel.BackColor = System.Drawing.Color.Transparent;
			this.introLabel.Location = new System.Drawing.Point(8, 8);
			this.introLabel.Name = "introLabel";
			this.introLabel.Size = new System.Drawing.Size(304, 32);
			this.introLabel.TabIndex = 0;
			// 
			// nickLabel
			// 
			this.nickLabel.BackColor = System.Drawing.Color.Transparent;
			this.nickLabel.Location = new System.Drawing.Point(8, 51);
			this.nickLabel.Name = "nickLabel";
			this.nickLabel.Size = new System.Drawing.Size(116, 16);
			this.nickLabel.TabIndex = 1;
			// 
			// nickTextBox
			// 
			this.nickTextBox.Location = new System.Drawing.Point(128, 48);
			this.nickTextBox.Name = "nickTextBox";
			this.nickTextBox.Size = new System.Drawing.Size(184, 20);
			this.nickTextBox.TabIndex = 2;
			// 
			// myPhoneNumberLabel
			// 
			this.myPhoneNumberLabel.BackColor = System.Drawing.Color.Transparent;
			this.myPhoneNumberLabel.Location = new System.Drawing.Point(8, 79);
			this.myPhoneNumberLabel.Name = "myPhoneNumberLabel";
			this.myPhoneNumberLabel.Size = new System.Drawing.Size(116, 16);
			this.myPhoneNumberLabel.TabIndex = 3;
			// 
			// cellNumberTextBox
			// 
			this.cellNumberTextBox.Location = new System.Drawing.Point(128, 76);
			this.cellNumberTextBox.Name = "cellNumberTextBox";
			this.cellNumberTextBox.Size = new System.Drawing.Size(184, 20);
			this.cellNumberTextBox.TabIndex = 4;
			// 
			// accountIdLabel
			// 
			this.accountIdLabel.BackColor = System.Drawing.Color.Transparent;
			this.accountIdLabel.Location = new System.Drawing.Point(8, 107);
			this.accountIdLabel.Name = "accountIdLabel";
			this.accountIdLabel.Size = new System.Drawing.Size(116, 16);
			this.accountIdLabel.TabIndex = 5;
			// 
			// accountTextBox
			// 
			this.accountTextBox.Location = new System.Drawing.Point(128, 104);
			this.accountTextBox.Name = "accountTextBox";
			this.accountTextBox.Size = new System.Drawing.Size(184, 20);
			this.accountTextBox.TabIndex = 6;
			// 
			// passwordLabel
			// 
			this.passwordLabel.BackColor = System.Drawing.Color.Transparent;
			this.passwordLabel.Location = new System.Drawing.Point(8, 135);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new System.Drawing.Size(116, 16);
			this.passwordLabel.TabIndex = 7;
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.Location = new System.Drawing.Point(128, 132);
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.PasswordChar = '*';
			this.passwordTextBox.Size = new System.Drawing.Size(184, 20);
			this.passwordTextBox.TabIndex = 8;
			// 
			// okButton
			// 
			this.okButton._Image = null;
			this.okButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.okButton.DefaultScheme = false;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.okButton.Image = null;
			this.okButton.Location = new System.Drawing.Point(156, 168);
			this.okButton.Name = "okButton";
			this.okButton.Scheme = ButtonXP.Schemes.Blue;
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 9;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton._Image = null;
			this.cancelButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.cancelButton.DefaultScheme = false;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Image = null;
			this.cancelButton.Location = new System.Drawing.Point(237, 168);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Scheme = ButtonXP.Schemes.Blue;
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 10;
			// 
			// FirstTimeForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(320, 200);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.passwordTextBox);
			this.Controls.Add(this.passwordLabel);
			this.Controls.Add(this.accountTextBox);
			this.Controls.Add(this.accountIdLabel);
			this.Controls.Add(this.cellNumberTextBox);
			this.Controls.Add(this.myPhoneNumberLabel);
			this.Controls.Add(this.nickTextBox);
			this.Controls.Add(this.nickLabel);
			this.Controls.Add(this.introLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FirstTimeForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.FirstTimeForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FirstTimeForm_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		private void FirstTimeForm_Load(object sender, System.EventArgs e)
		{
			// messageManager must be set before the form is shown, since Load and Paint use it.
			this.Icon = messageManager.AppIcon;
			// The title resource is used as a format string, with the product name as argument 0.
			this.Text = String.Format(messageManager.GetStringResource("FirstTimeForm.Title"), messageManager.ProductNameString);
			introLabel.Text = messageManager.GetStringResource("FirstTimeForm.Intro");
			nickLabel.Text = messageManager.GetStringResource("FirstTimeForm.NickLabel");
			myPhoneNumberLabel.Text = messageManager.GetStringResource("FirstTimeForm.CellNumberLabel");
			accountIdLabel.Text = messageManager.GetStringResource("FirstTimeForm.AccountLabel");
			passwordLabel.Text = messageManager.GetStringResource("FirstTimeForm.PasswordLabel");
			okButton.Text = messageManager.GetStringResource("General.OK");
			cancelButton.Text = messageManager.GetStringResource("General.Cancel");
		}

		private void FirstTimeForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			messageManager.PaintGradient(this, e);
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Only the nickname is required, and a nickname of spaces passes. The cell number,
			// account and password may be empty.
			if (nickTextBox.Text.Length == 0)
			{
				MessageBox.Show(this, messageManager.GetStringResource("OptionsForm.NoNickEntered"), messageManager.ProductNameString);
				nickTextBox.Focus();
				return;
			}

			messageManager.UserNickname = nickTextBox.Text;
			messageManager.UserCellNumber = cellNumberTextBox.Text;
			messageManager.CalrarexAccountString = accountTextBox.Text;
			// The password text goes through OptionsForm.GetMd5Sum and only the result is stored;
			// an empty password is passed through too.
			messageManager.CalrarexPasswordHash = OptionsForm.GetMd5Sum(passwordTextBox.Text);

			// Setting DialogResult here is what ends ShowDialog with OK, because okButton itself
			// carries DialogResult None.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
