/*
 * Edits an existing contact or collects the fields for a new one. Load copies ContactToEdit's
 * name, number, nick and image path into the controls. OK validates the number and the nick
 * against every contact in messageManager's list, copies the values back, and closes with
 * DialogResult.OK. The chosen file path is kept in imagePath and the decoded original in
 * contactImage, while the picture box shows a scaled copy that is rebuilt on each resize.
 * messageManager must be assigned before the form is shown, and ContactToEdit before Load runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelleNia
{
	/// <summary>
	/// Summary description for EditContactForm.
	/// </summary>
	public class EditContactForm : System.Windows.Forms.Form
	{
		// -- Local Variables
		public MessageManager messageManager;
		/// <summary>
		/// Null means a new contact is being created.
		/// </summary>
		public Contact ContactToEdit = null;
		
		/// <summary>
		/// This is the form's AcceptButton, so pressing Enter runs okButton_Click.
		/// </summary>
		private ButtonXP okButton;
		/// <summary>
		/// This is the form's CancelButton and has no click handler, so closing depends on the
		/// DialogResult it gets from resources.
		/// </summary>
		private ButtonXP cancelButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label contactNameLabel;
		internal System.Windows.Forms.TextBox contactNameTextBox;
		internal System.Windows.Forms.TextBox cellNumberTextBox;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.TextBox nickTextBox;

		private System.Windows.Forms.Label cellNumberLabel;
		private System.Windows.Forms.GroupBox contactImageGroupBox;

		private System.Windows.Forms.PictureBox contactImagePictureBox;
		private System.Windows.Forms.Label contactImageLabel;
		/// <summary>
		/// This is the decoded original from imagePath. It stays null until an image loads, and
		/// removeImageButton_Click sets it back to null.
		/// </summary>
		private System.Drawing.Image contactImage;
		private ButtonXP contactImageSelectButton;
		private ButtonXP removeImageButton;
		/// <summary>
		/// After OK, this holds the path the dialog ended with, or null if no image was chosen or
		/// it was removed.
		/// </summary>
		public string imagePath = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EditContactForm()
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
			// Owned components are released only on an explicit Dispose, not from the finalizer.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditContactForm));
			this.okButton = new ButtonXP();
			this.cancelButton = new ButtonXP();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.nickTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cellNumberTextBox = new System.Windows.Forms.TextBox();
			this.contactNameTextBox = new System.Windows.Forms.TextBox();
			this.cellNumberLabel = new System.Windows.Forms.Label();
			this.contactNameLabel = new System.Windows.Forms.Label();
			this.contactImageGroupBox = new System.Windows.Forms.GroupBox();
			this.removeImageButton = new ButtonXP();
			this.contactImageLabel = new System.Windows.Forms.Label();
			this.contactImagePictureBox = new System.Windows.Forms.PictureBox();
			this.contactImageSelectButton = new ButtonXP();
			this.groupBox1.SuspendLayout();
			this.contactImageGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton._Image = null;
			this.okButton.AccessibleDescription = resources.GetString("okButton.AccessibleDescription");
			this.okButton.AccessibleName = resources.GetString("okButton.AccessibleName");
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("okButton.Anchor")));
			this.okButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("okButton.BackgroundImage")));
			this.okButton.DefaultScheme = false;
			this.okButton.DialogResult = ((System.Windows.Forms.DialogResult)(resources.GetObject("okButton.DialogResult")));
			this.okButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("okButton.Dock")));
			this.okButton.Enabled = ((bool)(resources.GetObject("okButton.Enabled")));
			this.okButton.Font = ((System.Drawing.Font)(resources.GetObject("okButton.Font")));
			this.okButton.Image = null;
			this.okButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("okButton.ImeMode")));
			this.okButton.Location = ((System.Drawing.Point)(resources.GetObject("okButton.Location")));
			this.okButton.Name = "okButton";
			this.okButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("okButton.RightToLeft")));
			this.okButton.Scheme = ButtonXP.Schemes.Blue;
			this.okButton.Size = ((System.Drawing.Size)(resources.GetObject("okButton.Size")));
			this.okButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
			this.okButton.Text = resources.GetString("okButton.Text");
			this.okButton.Visible = ((bool)(resources.GetObject("okButton.Visible")));
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton._Image = null;
			this.cancelButton.AccessibleDescription = resources.GetString("cancelButton.AccessibleDescription");
			this.cancelButton.AccessibleName = resources.GetString("cancelButton.AccessibleName");
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancelButton.Anchor")));
			this.cancelButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BackgroundImage")));
			this.cancelButton.DefaultScheme = false;
			this.cancelButton.DialogResult = ((System.Windows.Forms.DialogResult)(resources.GetObject("cancelButton.DialogResult")));
			this.cancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancelButton.Dock")));
			this.cancelButton.Enabled = ((bool)(resources.GetObject("cancelButton.Enabled")));
			this.cancelButton.Font = ((System.Drawing.Font)(resources.GetObject("cancelButton.Font")));
			this.cancelButton.Image = null;
			this.cancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancelButton.ImeMode")));
			this.cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancelButton.RightToLeft")));
			this.cancelButton.Scheme = ButtonXP.Schemes.Blue;
			this.cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
			this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
			this.cancelButton.Text = resources.GetString("cancelButton.Text");
			this.cancelButton.Visible = ((bool)(resources.GetObject("cancelButton.Visible")));
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.nickTextBox);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.cellNumberTextBox);
			this.groupBox1.Controls.Add(this.contactNameTextBox);
			this.groupBox1.Controls.Add(this.cellNumberLabel);
			this.groupBox1.Controls.Add(this.contactNameLabel);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// nickTextBox
			// 
			this.nickTextBox.AccessibleDescription = resources.GetString("nickTextBox.AccessibleDescription");
			this.nickTextBox.AccessibleName = resources.GetString("nickTextBox.AccessibleName");
			this.nickTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nickTextBox.Anchor")));
			this.nickTextBox.AutoSize = ((bool)(resources.GetObject("nickTextBox.AutoSize")));
			this.nickTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("nickTextBox.BackgroundImage")));
			this.nickTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nickTextBox.Dock")));
			this.nickTextBox.Enabled = ((bool)(resources.GetObject("nickTextBox.Enabled")));
			this.nickTextBox.Font = ((System.Drawing.Font)(resources.GetObject("nickTextBox.Font")));
			this.nickTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nickTextBox.ImeMode")));
			this.nickTextBox.Location = ((System.Drawing.Point)(resources.GetObject("nickTextBox.Location")));
			this.nickTextBox.MaxLength = ((int)(resources.GetObject("nickTextBox.MaxLength")));
			this.nickTextBox.Multiline = ((bool)(resources.GetObject("nickTextBox.Multiline")));
			this.nickTextBox.Name = "nickTextBox";
			this.nickTextBox.PasswordChar = ((char)(resources.GetObject("nickTextBox.PasswordChar")));
			this.nickTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nickTextBox.RightToLeft")));
			this.nickTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("nickTextBox.ScrollBars")));
			this.nickTextBox.Size = ((System.Drawing.Size)(resources.GetObject("nickTextBox.Size")));
			this.nickTextBox.TabIndex = ((int)(resources.GetObject("nickTextBox.TabIndex")));
			this.nickTextBox.Text = resources.GetString("nickTextBox.Text");
			this.nickTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nickTextBox.TextAlign")));
			this.nickTextBox.Visible = ((bool)(resources.GetObject("nickTextBox.Visible")));
			this.nickTextBox.WordWrap = ((bool)(resources.GetObject("nickTextBox.WordWrap")));
			this.nickTextBox.TextChanged += new System.EventHandler(this.nickTextBox_TextChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// cellNumberTextBox
			// 
			this.cellNumberTextBox.AccessibleDescription = resources.GetString("cellNumberTextBox.AccessibleDescription");
			this.cellNumberTextBox.AccessibleName = resources.GetString("cellNumberTextBox.AccessibleName");
			this.cellNumberTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cellNumberTextBox.Anchor")));
			this.cellNumberTextBox.AutoSize = ((bool)(resources.GetObject("cellNumberTextBox.AutoSize")));
			this.cellNumberTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cellNumberTextBox.BackgroundImage")));
			this.cellNumberTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cellNumberTextBox.Dock")));
			this.cellNumberTextBox.Enabled = ((bool)(resources.GetObject("cellNumberTextBox.Enabled")));
			this.cellNumberTextBox.Font = ((System.Drawing.Font)(resources.GetObject("cellNumberTextBox.Font")));
			this.cellNumberTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cellNumberTextBox.ImeMode")));
			this.cellNumberTextBox.Location = ((System.Drawing.Point)(resources.GetObject("cellNumberTextBox.Location")));
			this.cellNumberTextBox.MaxLength = ((int)(resources.GetObject("cellNumberTextBox.MaxLength")));
			this.cellNumberTextBox.Multiline = ((bool)(resources.GetObject("cellNumberTextBox.Multiline")));
			this.cellNumberTextBox.Name = "cellNumberTextBox";
			this.cellNumberTextBox.PasswordChar = ((char)(resources.GetObject("cellNumberTextBox.PasswordChar")));
			this.cellNumberTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cellNumberTextBox.RightToLeft")));
			this.cellNumberTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("cellNumberTextBox.ScrollBars")));
			this.cellNumberTextBox.Size = ((System.Drawing.Size)(resources.GetObject("cellNumberTextBox.Size")));
			this.cellNumberTextBox.TabIndex = ((int)(resources.GetObject("cellNumberTextBox.TabIndex")));
			this.cellNumberTextBox.Text = resources.GetString("cellNumberTextBox.Text");
			this.cellNumberTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("cellNumberTextBox.TextAlign")));
			this.cellNumberTextBox.Visible = ((bool)(resources.GetObject("cellNumberTextBox.Visible")));
			this.cellNumberTextBox.WordWrap = ((bool)(resources.GetObject("cellNumberTextBox.WordWrap")));
			// 
			// contactNameTextBox
			// 
			this.contactNameTextBox.AccessibleDescription = resources.GetString("contactNameTextBox.AccessibleDescription");
			this.contactNameTextBox.AccessibleName = resources.GetString("contactNameTextBox.AccessibleName");
			this.contactNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("contactNameTextBox.Anchor")));
			this.contactNameTextBox.AutoSize = ((bool)(resources.GetObject("contactNameTextBox.AutoSize")));
			this.contactNameTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("contactNameTextBox.BackgroundImage")));
			this.contactNameTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("contactNameTextBox.Dock")));
			this.contactNameTextBox.Enabled = ((bool)(resources.GetObject("contactNameTextBox.Enabled")));
			this.contactNameTextBox.Font = ((System.Drawing.Font)(resources.GetObject("contactNameTextBox.Font")));
			this.contactNameTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("contactNameTextBox.ImeMode")));
			this.contactNameTextBox.Location = ((System.Drawing.Point)(resources.GetObject("contactNameTextBox.Location")));
			this.contactNameTextBox.MaxLength = ((int)(resources.GetObject("contactNameTextBox.MaxLength")));
			this.contactNameTextBox.Multiline = ((bool)(resources.GetObject("contactNameTextBox.Multiline")));
			this.contactNameTextBox.Name = "contactNameTextBox";
			this.contactNameTextBox.PasswordChar = ((char)(resources.GetObject("contactNameTextBox.PasswordChar")));
			this.contactNameTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contactNameTextBox.RightToLeft")));
			this.contactNameTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("contactNameTextBox.ScrollBars")));
			this.contactNameTextBox.Size = ((System.Drawing.Size)(resources.GetObject("contactNameTextBox.Size")));
			this.contactNameTextBox.TabIndex = ((int)(resources.GetObject("contactNameTextBox.TabIndex")));
			this.contactNameTextBox.Text = resources.GetString("contactNameTextBox.Text");
			this.contactNameTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("contactNameTextBox.TextAlign")));
			this.contactNameTextBox.Visible = ((bool)(resources.GetObject("contactNameTextBox.Visible")));
			this.contactNameTextBox.WordWrap = ((bool)(resources.GetObject("contactNameTextBox.WordWrap")));
			// 
			// cellNumberLabel
			// 
			this.cellNumberLabel.AccessibleDescription = resources.GetString("cellNumberLabel.AccessibleDescription");
			this.cellNumberLabel.AccessibleName = resources.GetString("cellNumberLabel.AccessibleName");
			this.cellNumberLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cellNumberLabel.Anchor")));
			this.cellNumberLabel.AutoSize = ((bool)(resources.GetObject("cellNumberLabel.AutoSize")));
			this.cellNumberLabel.BackColor = System.Drawing.Color.Transparent;
			this.cellNumberLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cellNumberLabel.Dock")));
			this.cellNumberLabel.Enabled = ((bool)(resources.GetObject("cellNumberLabel.Enabled")));
			this.cellNumberLabel.Font = ((System.Drawing.Font)(resources.GetObject("cellNumberLabel.Font")));
			this.cellNumberLabel.Image = ((System.Drawing.Image)(resources.GetObject("cellNumberLabel.Image")));
			this.cellNumberLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cellNumberLabel.ImageAlign")));
			this.cellNumberLabel.ImageIndex = ((int)(resources.GetObject("cellNumberLabel.ImageIndex")));
			this.cellNumberLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cellNumberLabel.ImeMode")));
			this.cellNumberLabel.Location = ((System.Drawing.Point)(resources.GetObject("cellNumberLabel.Location")));
			this.cellNumberLabel.Name = "cellNumberLabel";
			this.cellNumberLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cellNumberLabel.RightToLeft")));
			this.cellNumberLabel.Size = ((System.Drawing.Size)(resources.GetObject("cellNumberLabel.Size")));
			this.cellNumberLabel.TabIndex = ((int)(resources.GetObject("cellNumberLabel.TabIndex")));
			this.cellNumberLabel.Text = resources.GetString("cellNumberLabel.Text");
			this.cellNumberLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cellNumberLabel.TextAlign")));
			this.cellNumberLabel.Visible = ((bool)(resources.GetObject("cellNumberLabel.Visible")));
			// 
			// contactNameLabel
			// 
			this.contactNameLabel.AccessibleDescription = resources.GetString("contactNameLabel.AccessibleDescription");
			this.contactNameLabel.AccessibleName = resources.GetString("contactNameLabel.AccessibleName");
			this.contactNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("contactNameLabel.Anchor")));
			this.contactNameLabel.AutoSize = ((bool)(resources.GetObject("contactNameLabel.AutoSize")));
			this.contactNameLabel.BackColor = System.Drawing.Color.Transparent;
			this.contactNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("contactNameLabel.Dock")));
			this.contactNameLabel.Enabled = ((bool)(resources.GetObject("contactNameLabel.Enabled")));
			this.contactNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("contactNameLabel.Font")));
			this.contactNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("contactNameLabel.Image")));
			this.contactNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("contactNameLabel.ImageAlign")));
			this.contactNameLabel.ImageIndex = ((int)(resources.GetObject("contactNameLabel.ImageIndex")));
			this.contactNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("contactNameLabel.ImeMode")));
			this.contactNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("contactNameLabel.Location")));
			this.contactNameLabel.Name = "contactNameLabel";
			this.contactNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contactNameLabel.RightToLeft")));
			this.contactNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("contactNameLabel.Size")));
			this.contactNameLabel.TabIndex = ((int)(resources.GetObject("contactNameLabel.TabIndex")));
			this.contactNameLabel.Text = resources.GetString("contactNameLabel.Text");
			this.contactNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("contactNameLabel.TextAlign")));
			this.contactNameLabel.Visible = ((bool)(resources.GetObject("contactNameLabel.Visible")));
			// 
			// contactImageGroupBox
			// 
			this.contactImageGroupBox.AccessibleDescription = resources.GetString("contactImageGroupBox.AccessibleDescription");
			this.contactImageGroupBox.AccessibleName = resources.GetString("contactImageGroupBox.AccessibleName");
			this.contactImageGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("contactImageGroupBox.Anchor")));
			this.contactImageGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.contactImageGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("contactImageGroupBox.BackgroundImage")));
			this.contactImageGroupBox.Controls.Add(this.removeImageButton);
			this.contactImageGroupBox.Controls.Add(this.contactImageLabel);
			this.contactImageGroupBox.Controls.Add(this.contactImagePictureBox);
			this.contactImageGroupBox.Controls.Add(this.contactImageSelectButton);
			this.contactImageGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("contactImageGroupBox.Dock")));
			this.contactImageGroupBox.Enabled = ((bool)(resources.GetObject("contactImageGroupBox.Enabled")));
			this.contactImageGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("contactImageGroupBox.Font")));
			this.contactImageGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("contactImageGroupBox.ImeMode")));
			this.contactImageGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("contactImageGroupBox.Location")));
			this.contactImageGroupBox.Name = "contactImageGroupBox";
			this.contactImageGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contactImageGroupBox.RightToLeft")));
			this.contactImageGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("contactImageGroupBox.Size")));
			this.contactImageGroupBox.TabIndex = ((int)(resources.GetObject("contactImageGroupBox.TabIndex")));
			this.contactImageGroupBox.TabStop = false;
			this.contactImageGroupBox.Text = resources.GetString("contactImageGroupBox.Text");
			this.contactImageGroupBox.Visible = ((bool)(resources.GetObject("contactImageGroupBox.Visible")));
			// 
			// removeImageButton
			// 
			this.removeImageButton._Image = null;
			this.removeImageButton.AccessibleDescription = resources.GetString("removeImageButton.AccessibleDescription");
			this.removeImageButton.AccessibleName = resources.GetString("removeImageButton.AccessibleName");
			this.removeImageButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("removeImageButton.Anchor")));
			this.removeImageButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.removeImageButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("removeImageButton.BackgroundImage")));
			this.removeImageButton.DefaultScheme = false;
			this.removeImageButton.DialogResult = ((System.Windows.Forms.DialogResult)(resources.GetObject("removeImageButton.DialogResult")));
			this.removeImageButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("removeImageButton.Dock")));
			this.removeImageButton.Enabled = ((bool)(resources.GetObject("removeImageButton.Enabled")));
			this.removeImageButton.Font = ((System.Drawing.Font)(resources.GetObject("removeImageButton.Font")));
			this.removeImageButton.Image = null;
			this.removeImageButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("removeImageButton.ImeMode")));
			this.removeImageButton.Location = ((System.Drawing.Point)(resources.GetObject("removeImageButton.Location")));
			this.removeImageButton.Name = "removeImageButton";
			this.removeImageButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("removeImageButton.RightToLeft")));
			this.removeImageButton.Scheme = ButtonXP.Schemes.Blue;
			this.removeImageButton.Size = ((System.Drawing.Size)(resources.GetObject("removeImageButton.Size")));
			this.removeImageButton.TabIndex = ((int)(resources.GetObject("removeImageButton.TabIndex")));
			this.removeImageButton.Text = resources.GetString("removeImageButton.Text");
			this.removeImageButton.Visible = ((bool)(resources.GetObject("removeImageButton.Visible")));
			this.removeImageButton.Click += new System.EventHandler(this.removeImageButton_Click);
			// 
			// contactImageLabel
			// 
			this.contactImageLabel.AccessibleDescription = resources.GetString("contactImageLabel.AccessibleDescription");
			this.contactImageLabel.AccessibleName = resources.GetString("contactImageLabel.AccessibleName");
			this.contactImageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("contactImageLabel.Anchor")));
			this.contactImageLabel.AutoSize = ((bool)(resources.GetObject("contactImageLabel.AutoSize")));
			this.contactImageLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("contactImageLabel.Dock")));
			this.contactImageLabel.Enabled = ((bool)(resources.GetObject("contactImageLabel.Enabled")));
			this.contactImageLabel.Font = ((System.Drawing.Font)(resources.GetObject("contactImageLabel.Font")));
			this.contactImageLabel.Image = ((System.Drawing.Image)(resources.GetObject("contactImageLabel.Image")));
			this.contactImageLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("contactImageLabel.ImageAlign")));
			this.contactImageLabel.ImageIndex = ((int)(resources.GetObject("contactImageLabel.ImageIndex")));
			this.contactImageLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("contactImageLabel.ImeMode")));
			this.contactImageLabel.Location = ((System.Drawing.Point)(resources.GetObject("contactImageLabel.Location")));
			this.contactImageLabel.Name = "contactImageLabel";
			this.contactImageLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contactImageLabel.RightToLeft")));
			this.contactImageLabel.Size = ((System.Drawing.Size)(resources.GetObject("contactImageLabel.Size")));
			this.contactImageLabel.TabIndex = ((int)(resources.GetObject("contactImageLabel.TabIndex")));
			this.contactImageLabel.Text = resources.GetString("contactImageLabel.Text");
			this.contactImageLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("contactImageLabel.TextAlign")));
			this.contactImageLabel.Visible = ((bool)(resources.GetObject("contactImageLabel.Visible")));
			// 
			// contactImagePictureBox
			// 
			this.contactImagePictureBox.AccessibleDescription = resources.GetString("contactImagePictureBox.AccessibleDescription");
			this.contactImagePictureBox.AccessibleName = resources.GetString("contactImagePictureBox.AccessibleName");
			this.contactImagePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("contactImagePictureBox.Anchor")));
			this.contactImagePictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("contactImagePictureBox.BackgroundImage")));
			this.contactImagePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.contactImagePictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("contactImagePictureBox.Dock")));
			this.contactImagePictureBox.Enabled = ((bool)(resources.GetObject("contactImagePictureBox.Enabled")));
			this.contactImagePictureBox.Font = ((System.Drawing.Font)(resources.GetObject("contactImagePictureBox.Font")));
			this.contactImagePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("contactImagePictureBox.Image")));
			this.contactImagePictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("contactImagePictureBox.ImeMode")));
			this.contactImagePictureBox.Location = ((System.Drawing.Point)(resources.GetObject("contactImagePictureBox.Location")));
			this.contactImagePictureBox.Name = "contactImagePictureBox";
			this.contactImagePictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contactImagePictureBox.RightToLeft")));
			this.contactImagePictureBox.Size = ((System.Drawing.Size)(resources.GetObject("contactImagePictureBox.Size")));
			this.contactImagePictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("contactImagePictureBox.SizeMode")));
			this.contactImagePictureBox.TabIndex = ((int)(resources.GetObject("contactImagePictureBox.TabIndex")));
			this.contactImagePictureBox.TabStop = false;
			this.contactImagePictureBox.Text = resources.GetString("contactImagePictureBox.Text");
			this.contactImagePictureBox.Visible = ((bool)(resources.GetObject("contactImagePictureBox.Visible")));
			// 
			// contactImageSelectButton
			// 
			this.contactImageSelectButton._Image = null;
			this.contactImageSelectButton.AccessibleDescription = resources.GetString("contactImageSelectButton.AccessibleDescription");
			this.contactImageSelectButton.AccessibleName = resources.GetString("contactImageSelectButton.AccessibleName");
			this.contactImageSelectButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("contactImageSelectButton.Anchor")));
			this.contactImageSelectButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.contactImageSelectButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("contactImageSelectButton.BackgroundImage")));
			this.contactImageSelectButton.DefaultScheme = false;
			this.contactImageSelectButton.DialogResult = ((System.Windows.Forms.DialogResult)(resources.GetObject("contactImageSelectButton.DialogResult")));
			this.contactImageSelectButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("contactImageSelectButton.Dock")));
			this.contactImageSelectButton.Enabled = ((bool)(resources.GetObject("contactImageSelectButton.Enabled")));
			this.contactImageSelectButton.Font = ((System.Drawing.Font)(resources.GetObject("contactImageSelectButton.Font")));
			this.contactImageSelectButton.Image = null;
			this.contactImageSelectButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("contactImageSelectButton.ImeMode")));
			this.contactImageSelectButton.Location = ((System.Drawing.Point)(resources.GetObject("contactImageSelectButton.Location")));
			this.contactImageSelectButton.Name = "contactImageSelectButton";
			this.contactImageSelectButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contactImageSelectButton.RightToLeft")));
			this.contactImageSelectButton.Scheme = ButtonXP.Schemes.Blue;
			this.contactImageSelectButton.Size = ((System.Drawing.Size)(resources.GetObject("contactImageSelectButton.Size")));
			this.contactImageSelectButton.TabIndex = ((int)(resources.GetObject("contactImageSelectButton.TabIndex")));
			this.contactImageSelectButton.Text = resources.GetString("contactImageSelectButton.Text");
			this.contactImageSelectButton.Visible = ((bool)(resources.GetObject("contactImageSelectButton.Visible")));
			this.contactImageSelectButton.Click += new System.EventHandler(this.contactImageSelectButton_Click);
			// 
			// EditContactForm
			// 
			this.AcceptButton = this.okButton;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.contactImageGroupBox);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "EditContactForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.SizeChanged += new System.EventHandler(this.EditContactForm_SizeChanged);
			this.Load += new System.EventHandler(this.EditContactForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.EditContactForm_Paint);
			this.groupBox1.ResumeLayout(false);
			this.contactImageGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The checks run in order and stop at the first failure, leaving the form open. The
		/// contact is updated only after the number and the nick both pass.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// ValidateCellNumber shows its own message box, so a null result only needs focus
			// moved here.
			string strippedPhoneNumber = ValidateCellNumber(cellNumberTextBox.Text);

			if (strippedPhoneNumber == null)
			{
				cellNumberTextBox.Focus();
				return;
			}
			else
			{
				// Writes the normalized number back so the contact below receives it.
				cellNumberTextBox.Text = strippedPhoneNumber;
			}
			// If the nick check fails, the number box keeps the normalized text already written
			// back above.
			if (!ValidateNick())
			{
				return;
			}

			// With no ContactToEdit, nothing is copied. The entered values remain in the text
			// boxes and imagePath.
			if (ContactToEdit != null)
			{
				ContactToEdit.Name = contactNameTextBox.Text;
				ContactToEdit.PhoneNumber = cellNumberTextBox.Text;
				ContactToEdit.Nick = nickTextBox.Text;
				ContactToEdit.ContactImage = imagePath;
			}
			// Setting DialogResult before Close is what a ShowDialog caller reads as OK.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The background drawing is handed to messageManager, which throws if messageManager was
		/// never set.
		/// </summary>
		private void EditContactForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			this.messageManager.PaintGradient(this, e);
		}

		private void EditContactForm_Load(object sender, System.EventArgs e)
		{
			// messageManager must be set before the form is shown, since Load and Paint use it.
			this.Icon = this.messageManager.AppIcon;
			// For a new contact, the boxes keep the text they were given from resources.
			if (ContactToEdit != null)
			{
				contactNameTextBox.Text = ContactToEdit.Name;
				cellNumberTextBox.Text = ContactToEdit.PhoneNumber;
				nickTextBox.Text = ContactToEdit.Nick;


				// An empty path is treated the same as no image, so imagePath stays null.
				if (ContactToEdit.ContactImage != null && ContactToEdit.ContactImage.Length > 0)
				{
					imagePath = ContactToEdit.ContactImage;
					LoadContactImage();
				}
			}
		}

		/// <summary>
		/// For the "Taltario" build only digits are kept, and a 10-digit number not starting with 1
		/// gets a leading 1, e.g. "(555) 123-4567" becomes "15551234567". Other builds pass the
		/// text through as typed. Returns null once a message has been shown.
		/// </summary>
		private string ValidateCellNumber(string cellNum)
		{
			// In the "Taltario" path this collects digits only. Every other build replaces it with
			// the text as typed.
			string phoneNumber = "";
			// find out if this is a known build
			if (messageManager.GetBuildName() == "Taltario")
			{
				// This checks the text box rather than cellNum. They are the same here because the
				// only caller passes the box text.
				if (cellNumberTextBox.Text.Length == 0)
				{
					MessageBox.Show(this, messageManager.GetStringResource("EditContactForm.NoPhoneNumberEntered"), messageManager.ProductNameString);
					return null;
				}
				foreach (char myChar in cellNum)
				{
					if (System.Char.IsDigit(myChar))
					{
						phoneNumber += myChar;
					}
				}

				// For example, "1555123456" is ten digits starting with 1 and is rejected, because
				// prefixing it would give "11555123456".
				if (phoneNumber.Length == 10)
				{
					if (phoneNumber[0] == '1')
					{
						MessageBox.Show(this, messageManager.GetStringResource("General.BadPhoneNumberFormat"), messageManager.ProductNameString);
						return null;
					}
					else
					{
						phoneNumber = "1" + phoneNumber;
					}
				}
				// Any count other than 11 after prefixing is rejected. Seven digits fail, and "1
				// 555 123 4567" passes with eleven digits unchanged.
				if (phoneNumber.Length != 11)
				{
					MessageBox.Show(this, messageManager.GetStringResource("General.BadPhoneNumberFormat"), messageManager.ProductNameString);
					return null;
				}
			}
			else
			{
				phoneNumber = cellNum;
			}
			// The stripped form is used only for the duplicate check. The method returns
			// phoneNumber, not this value.
			string strippedPhoneNumber = Contact.StripPhoneNumber(phoneNumber);

			// Duplicates are found by comparing stripped forms, so differently formatted copies of
			// one number still clash. The contact being edited is skipped.
			foreach (Contact contact in messageManager.ContactList.Contacts)
			{

				if (Contact.StripPhoneNumber(contact.PhoneNumber) == strippedPhoneNumber)
				{
					// found a matching phone number now make sure it is not this one
					if (contact != ContactToEdit)
					{
						MessageBox.Show(this, messageManager.GetStringResource("General.ContactDuplicatePhoneNumber"), messageManager.ProductNameString);
						return null;
					}
				}
			}
			return phoneNumber;
		}

		/// <summary>
		/// Returns false after showing a message and focusing the nick box, either for an empty
		/// nick or for one already used by another contact.
		/// </summary>
		private bool ValidateNick()
		{
			if (nickTextBox.Text.Length == 0)
			{
				MessageBox.Show(this, messageManager.GetStringResource("EditContactForm.NoNickEntered"), messageManager.ProductNameString);
				nickTextBox.Focus();
				return false;
			}
			foreach (Contact contact in messageManager.ContactList.Contacts)
			{

				// Exact, case-sensitive match. An empty nick is rejected above.
				if (contact.Nick == nickTextBox.Text)
				{
					// found a matching nick now make sure it is not this one
					if (contact != ContactToEdit)
					{
						MessageBox.Show(this, messageManager.GetStringResource("EditContactForm.DuplicateNickEntered"), messageManager.ProductNameString);
						nickTextBox.Focus();
						return false;
					}
				}
			}
			return true;
		}

		private void nickTextBox_TextChanged(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Called from Load and after a file is picked. The remove button is enabled only when
		/// decoding succeeds.
		/// </summary>
		private void LoadContactImage()
		{
			if (imagePath != null)
			{
				// Any failure to open or decode is ignored. The previous picture stays shown, and
				// imagePath keeps the path it was given.
				try
				{
					// The image reads its stream for as long as it lives, so it gets a copy of the
					// file in memory, and the file is closed at once.
					contactImage = Image.FromStream(new MemoryStream(File.ReadAllBytes(imagePath)));
					ScaleImageToPictureBox(this.contactImagePictureBox, this.contactImage);
					removeImageButton.Enabled = true;
				}
				catch (Exception)
				{
				}
			}
		}
		/// <summary>
		/// newW is the width at full box height, and newH is the height at full box width.
		/// Whichever one fits decides the final size, and integer division truncates both.
		/// </summary>
		public static void ScaleImageToPictureBox(PictureBox DestPictureBox, Image SrcImage)
		{
			int pbH = DestPictureBox.ClientSize.Height;
			int pbW = DestPictureBox.ClientSize.Width;
			// Example: a 100x80 box and a 400x200 image give 160 wide, which exceeds 100, so the
			// result is 100x50, keeping the aspect ratio.
			int newW = pbH * SrcImage.Width / SrcImage.Height;
			// In the other case, a 100x80 box and a 100x200 image give newW 40, which fits, so the
			// result is 40x80.
			int newH = pbW * SrcImage.Height / SrcImage.Width;
			if (newW > pbW)
			{
				// Fix the picture's width, adjust its height
				newW = pbW;
			}
			else
			{
				// Fix the picture's height, adjust its width
				newH = pbH;
			}
			// The copy takes the default 32-bit format: an indexed one (a palette GIF or PNG) can't
			// be drawn on.
			Image temp = new Bitmap(newW, newH);
			// The Graphics object is disposed after drawing. The bitmap is handed to the picture
			// box and is not disposed here.
			Graphics g = Graphics.FromImage(temp);

			g.DrawImage(SrcImage, 0, 0, newW, newH);
			g.Dispose();

			DestPictureBox.Image = temp;
		}

		private void contactImageSelectButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			// Presetting FileName opens the dialog on the current image. If the dialog is
			// cancelled, imagePath and the shown image stay as they were.
			ofd.FileName = imagePath;
			ofd.Filter = messageManager.GetStringResource("General.ImageFilter");
			DialogResult dr = ofd.ShowDialog();

			if (dr == DialogResult.OK)
			{
				imagePath = ofd.FileName;
				LoadContactImage();
			}
			// The dialog is disposed on both the OK path and the cancel path.
			ofd.Dispose();
		}

		private void EditContactForm_SizeChanged(object sender, System.EventArgs e)
		{
			// Rescales from the kept original image rather than the shown copy, so repeated
			// resizing loses no detail.
			if (this.contactImage != null)
			{
				// The picture box size may have changed with the form, so the scaled copy is
				// rebuilt to fit it.
				ScaleImageToPictureBox(this.contactImagePictureBox, this.contactImage);
			}
		}

		private void removeImageButton_Click(object sender, System.EventArgs e)
		{
			contactImage = null;
			// With imagePath cleared, OK stores null as the contact's image.
			imagePath = null;
			this.contactImagePictureBox.Image = null;
			// The button stays disabled until LoadContactImage succeeds again.
			removeImageButton.Enabled = false;
		}
	}
}
