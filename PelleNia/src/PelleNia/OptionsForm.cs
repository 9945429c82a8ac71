/*
 * A modal settings dialog copies values from a shared MessageManager into its controls on Load,
 * lets the user edit them, and writes them back only when OK passes validation. Gradient colours
 * are edited in a private two-element working copy and drawn into a preview bitmap, so they reach
 * the manager only on OK and Cancel discards them. The password is kept as a lowercase hex MD5
 * hash. The password box is loaded with that stored hash, so OK and the account test can tell an
 * untouched box from a newly typed password. The account test runs a credits query on a worker
 * thread and shows the outcome in a label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text;

namespace PelleNia
{
	public class OptionsForm : System.Windows.Forms.Form
	{
		private ButtonXP okButton;
		private ButtonXP cancelButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ColorDialog colorDialog;

		/// <summary>
		/// Must be assigned by the caller before the form is shown, because OptionsForm_Load and
		/// every handler dereference it without a null check.
		/// </summary>
		public MessageManager		messageManager;
		private System.Windows.Forms.TabPage identityTab;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox cellNumberTextBox;
		private System.Windows.Forms.TabPage contactsPage;
		private System.Windows.Forms.Label contactListLabel;
		private ButtonXP addContactButton;
		private ButtonXP deleteContactButton;
		private System.Windows.Forms.ListView contactList;
		private System.Windows.Forms.ColumnHeader nickHeader;
		private System.Windows.Forms.ColumnHeader nameHeader;
		private System.Windows.Forms.ColumnHeader cellHeader;
		private System.Windows.Forms.TabPage accountPage;
		private System.Windows.Forms.Label dontHaveAnAccountLabel;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.GroupBox accountDetailsGroup;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.TextBox accountTextBox;
		private System.Windows.Forms.Label accountIdLabel;
		private ButtonXP testButton;
		private System.Windows.Forms.Label testResultsLabel;
		private System.Windows.Forms.TabPage appearanceTab;
		private System.Windows.Forms.GroupBox backgroundGroupBox;
		/// <summary>
		/// Working copy of the two gradient colours, index 0 and 1. The colour buttons and reset
		/// change it, and okButton_Click copies it into messageManager.BackgroundGradients.
		/// </summary>
		private Color [] workGradients = new Color [2];
		private ButtonXP resetColorsButton;
		private ButtonXP colorTwoButton;
		private ButtonXP colorOneButton;
		private System.Windows.Forms.PictureBox gradientPreviewBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TabPage abbreviationsTab;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.Label compressionPageLabel;
		private System.Windows.Forms.ListView abbreviationList;
		private ButtonXP addAbbreviationButton;
		private ButtonXP editAbbreviationButton;
		private System.Windows.Forms.ColumnHeader wordColumn;
		private System.Windows.Forms.ColumnHeader abbreviationColumn;
		private ButtonXP editContactButton;
		private ButtonXP deleteAbbreviationButton;

		/// <summary>
		/// Set to true by any accepted colour pick or reset and never cleared by this form, even if
		/// the dialog is then cancelled.
		/// </summary>
		public	bool		GradientChanged = false;
		private System.Windows.Forms.TabPage soundsTab;
		private System.Windows.Forms.GroupBox soundFilesGroupBox;
		private System.Windows.Forms.Label messageArrivedSoundLabel;
		private System.Windows.Forms.TextBox messageArrivedFilenameTextBox;
		private ButtonXP messageArrivedBrowseButton;
		private System.Windows.Forms.TextBox nickTextBox;
		private System.Windows.Forms.Label nickLabel;
		private System.Windows.Forms.Label myPhoneNumberLabel;
		private System.Windows.Forms.PictureBox calrarexLogoPictureBox;
		private System.Windows.Forms.CheckBox saveChatCheckBox;
		private System.Windows.Forms.CheckBox forwardCheckBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label colourLabel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OptionsForm()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OptionsForm));
			this.label2 = new System.Windows.Forms.Label();
			this.cancelButton = new ButtonXP();
			this.okButton = new ButtonXP();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.identityTab = new System.Windows.Forms.TabPage();
			this.forwardCheckBox = new System.Windows.Forms.CheckBox();
			this.saveChatCheckBox = new System.Windows.Forms.CheckBox();
			this.calrarexLogoPictureBox = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.nickTextBox = new System.Windows.Forms.TextBox();
			this.nickLabel = new System.Windows.Forms.Label();
			this.cellNumberTextBox = new System.Windows.Forms.TextBox();
			this.myPhoneNumberLabel = new System.Windows.Forms.Label();
			this.contactsPage = new System.Windows.Forms.TabPage();
			this.editContactButton = new ButtonXP();
			this.contactListLabel = new System.Windows.Forms.Label();
			this.addContactButton = new ButtonXP();
			this.deleteContactButton = new ButtonXP();
			this.contactList = new System.Windows.Forms.ListView();
			this.nickHeader = new System.Windows.Forms.ColumnHeader();
			this.nameHeader = new System.Windows.Forms.ColumnHeader();
			this.cellHeader = new System.Windows.Forms.ColumnHeader();
			this.accountPage = new System.Windows.Forms.TabPage();
			this.accountDetailsGroup = new System.Windows.Forms.GroupBox();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.accountTextBox = new System.Windows.Forms.TextBox();
			this.accountIdLabel = new System.Windows.Forms.Label();
			this.testButton = new ButtonXP();
			this.testResultsLabel = new System.Windows.Forms.Label();
			this.dontHaveAnAccountLabel = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.appearanceTab = new System.Windows.Forms.TabPage();
			this.backgroundGroupBox = new System.Windows.Forms.GroupBox();
			this.colourLabel = new System.Windows.Forms.Label();
			this.resetColorsButton = new ButtonXP();
			this.colorTwoButton = new ButtonXP();
			this.colorOneButton = new ButtonXP();
			this.gradientPreviewBox = new System.Windows.Forms.PictureBox();
			this.label4 = new System.Windows.Forms.Label();
			this.abbreviationsTab = new System.Windows.Forms.TabPage();
			this.deleteAbbreviationButton = new ButtonXP();
			this.editAbbreviationButton = new ButtonXP();
			this.addAbbreviationButton = new ButtonXP();
			this.abbreviationList = new System.Windows.Forms.ListView();
			this.wordColumn = new System.Windows.Forms.ColumnHeader();
			this.abbreviationColumn = new System.Windows.Forms.ColumnHeader();
			this.compressionPageLabel = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.soundsTab = new System.Windows.Forms.TabPage();
			this.soundFilesGroupBox = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.messageArrivedBrowseButton = new ButtonXP();
			this.messageArrivedFilenameTextBox = new System.Windows.Forms.TextBox();
			this.messageArrivedSoundLabel = new System.Windows.Forms.Label();
			this.identityTab.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.contactsPage.SuspendLayout();
			this.accountPage.SuspendLayout();
			this.accountDetailsGroup.SuspendLayout();
			this.appearanceTab.SuspendLayout();
			this.backgroundGroupBox.SuspendLayout();
			this.abbreviationsTab.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.soundsTab.SuspendLayout();
			this.soundFilesGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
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
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
			// okButton
			// 
			this.okButton._Image = null;
			this.okButton.AccessibleDescription = resources.GetString("okButton.AccessibleDescription");
			this.okButton.AccessibleName = resources.GetString("okButton.AccessibleName");
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("okButton.Anchor")));
			this.okButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("okButton.BackgroundImage")));
			this.okButton.DefaultScheme = false;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;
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
			// identityTab
			// 
			this.identityTab.AccessibleDescription = resources.GetString("identityTab.AccessibleDescription");
			this.identityTab.AccessibleName = resources.GetString("identityTab.AccessibleName");
			this.identityTab.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("identityTab.Anchor")));
			this.identityTab.AutoScroll = ((bool)(resources.GetObject("identityTab.AutoScroll")));
			this.identityTab.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("identityTab.AutoScrollMargin")));
			this.identityTab.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("identityTab.AutoScrollMinSize")));
			this.identityTab.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("identityTab.BackgroundImage")));
			this.identityTab.Controls.Add(this.forwardCheckBox);
			this.identityTab.Controls.Add(this.saveChatCheckBox);
			this.identityTab.Controls.Add(this.calrarexLogoPictureBox);
			this.identityTab.Controls.Add(this.groupBox1);
			this.identityTab.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("identityTab.Dock")));
			this.identityTab.Enabled = ((bool)(resources.GetObject("identityTab.Enabled")));
			this.identityTab.Font = ((System.Drawing.Font)(resources.GetObject("identityTab.Font")));
			this.identityTab.ImageIndex = ((int)(resources.GetObject("identityTab.ImageIndex")));
			this.identityTab.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("identityTab.ImeMode")));
			this.identityTab.Location = ((System.Drawing.Point)(resources.GetObject("identityTab.Location")));
			this.identityTab.Name = "identityTab";
			this.identityTab.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("identityTab.RightToLeft")));
			this.identityTab.Size = ((System.Drawing.Size)(resources.GetObject("identityTab.Size")));
			this.identityTab.TabIndex = ((int)(resources.GetObject("identityTab.TabIndex")));
			this.identityTab.Text = resources.GetString("identityTab.Text");
			this.identityTab.ToolTipText = resources.GetString("identityTab.ToolTipText");
			this.identityTab.Visible = ((bool)(resources.GetObject("identityTab.Visible")));
			// 
			// forwardCheckBox
			// 
			this.forwardCheckBox.AccessibleDescription = resources.GetString("forwardCheckBox.AccessibleDescription");
			this.forwardCheckBox.AccessibleName = resources.GetString("forwardCheckBox.AccessibleName");
			this.forwardCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("forwardCheckBox.Anchor")));
			this.forwardCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("forwardCheckBox.Appearance")));
			this.forwardCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("forwardCheckBox.BackgroundImage")));
			this.forwardCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("forwardCheckBox.CheckAlign")));
			this.forwardCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("forwardCheckBox.Dock")));
			this.forwardCheckBox.Enabled = ((bool)(resources.GetObject("forwardCheckBox.Enabled")));
			this.forwardCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("forwardCheckBox.FlatStyle")));
			this.forwardCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("forwardCheckBox.Font")));
			this.forwardCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("forwardCheckBox.Image")));
			this.forwardCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("forwardCheckBox.ImageAlign")));
			this.forwardCheckBox.ImageIndex = ((int)(resources.GetObject("forwardCheckBox.ImageIndex")));
			this.forwardCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("forwardCheckBox.ImeMode")));
			this.forwardCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("forwardCheckBox.Location")));
			this.forwardCheckBox.Name = "forwardCheckBox";
			this.forwardCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("forwardCheckBox.RightToLeft")));
			this.forwardCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("forwardCheckBox.Size")));
			this.forwardCheckBox.TabIndex = ((int)(resources.GetObject("forwardCheckBox.TabIndex")));
			this.forwardCheckBox.Text = resources.GetString("forwardCheckBox.Text");
			this.forwardCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("forwardCheckBox.TextAlign")));
			this.forwardCheckBox.Visible = ((bool)(resources.GetObject("forwardCheckBox.Visible")));
			// 
			// saveChatCheckBox
			// 
			this.saveChatCheckBox.AccessibleDescription = resources.GetString("saveChatCheckBox.AccessibleDescription");
			this.saveChatCheckBox.AccessibleName = resources.GetString("saveChatCheckBox.AccessibleName");
			this.saveChatCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("saveChatCheckBox.Anchor")));
			this.saveChatCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("saveChatCheckBox.Appearance")));
			this.saveChatCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("saveChatCheckBox.BackgroundImage")));
			this.saveChatCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("saveChatCheckBox.CheckAlign")));
			this.saveChatCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("saveChatCheckBox.Dock")));
			this.saveChatCheckBox.Enabled = ((bool)(resources.GetObject("saveChatCheckBox.Enabled")));
			this.saveChatCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("saveChatCheckBox.FlatStyle")));
			this.saveChatCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("saveChatCheckBox.Font")));
			this.saveChatCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("saveChatCheckBox.Image")));
			this.saveChatCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("saveChatCheckBox.ImageAlign")));
			this.saveChatCheckBox.ImageIndex = ((int)(resources.GetObject("saveChatCheckBox.ImageIndex")));
			this.saveChatCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("saveChatCheckBox.ImeMode")));
			this.saveChatCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("saveChatCheckBox.Location")));
			this.saveChatCheckBox.Name = "saveChatCheckBox";
			this.saveChatCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("saveChatCheckBox.RightToLeft")));
			this.saveChatCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("saveChatCheckBox.Size")));
			this.saveChatCheckBox.TabIndex = ((int)(resources.GetObject("saveChatCheckBox.TabIndex")));
			this.saveChatCheckBox.Text = resources.GetString("saveChatCheckBox.Text");
			this.saveChatCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("saveChatCheckBox.TextAlign")));
			this.saveChatCheckBox.Visible = ((bool)(resources.GetObject("saveChatCheckBox.Visible")));
			// 
			// calrarexLogoPictureBox
			// 
			this.calrarexLogoPictureBox.AccessibleDescription = resources.GetString("calrarexLogoPictureBox.AccessibleDescription");
			this.calrarexLogoPictureBox.AccessibleName = resources.GetString("calrarexLogoPictureBox.AccessibleName");
			this.calrarexLogoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("calrarexLogoPictureBox.Anchor")));
			this.calrarexLogoPictureBox.BackColor = System.Drawing.Color.White;
			this.calrarexLogoPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("calrarexLogoPictureBox.BackgroundImage")));
			this.calrarexLogoPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.calrarexLogoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.calrarexLogoPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("calrarexLogoPictureBox.Dock")));
			this.calrarexLogoPictureBox.Enabled = ((bool)(resources.GetObject("calrarexLogoPictureBox.Enabled")));
			this.calrarexLogoPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("calrarexLogoPictureBox.Font")));
			this.calrarexLogoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("calrarexLogoPictureBox.Image")));
			this.calrarexLogoPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("calrarexLogoPictureBox.ImeMode")));
			this.calrarexLogoPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("calrarexLogoPictureBox.Location")));
			this.calrarexLogoPictureBox.Name = "calrarexLogoPictureBox";
			this.calrarexLogoPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("calrarexLogoPictureBox.RightToLeft")));
			this.calrarexLogoPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("calrarexLogoPictureBox.Size")));
			this.calrarexLogoPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("calrarexLogoPictureBox.SizeMode")));
			this.calrarexLogoPictureBox.TabIndex = ((int)(resources.GetObject("calrarexLogoPictureBox.TabIndex")));
			this.calrarexLogoPictureBox.TabStop = false;
			this.calrarexLogoPictureBox.Text = resources.GetString("calrarexLogoPictureBox.Text");
			this.calrarexLogoPictureBox.Visible = ((bool)(resources.GetObject("calrarexLogoPictureBox.Visible")));
			this.calrarexLogoPictureBox.Click += new System.EventHandler(this.calrarexLogoPictureBox_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.nickTextBox);
			this.groupBox1.Controls.Add(this.nickLabel);
			this.groupBox1.Controls.Add(this.cellNumberTextBox);
			this.groupBox1.Controls.Add(this.myPhoneNumberLabel);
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
			// 
			// nickLabel
			// 
			this.nickLabel.AccessibleDescription = resources.GetString("nickLabel.AccessibleDescription");
			this.nickLabel.AccessibleName = resources.GetString("nickLabel.AccessibleName");
			this.nickLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nickLabel.Anchor")));
			this.nickLabel.AutoSize = ((bool)(resources.GetObject("nickLabel.AutoSize")));
			this.nickLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nickLabel.Dock")));
			this.nickLabel.Enabled = ((bool)(resources.GetObject("nickLabel.Enabled")));
			this.nickLabel.Font = ((System.Drawing.Font)(resources.GetObject("nickLabel.Font")));
			this.nickLabel.Image = ((System.Drawing.Image)(resources.GetObject("nickLabel.Image")));
			this.nickLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nickLabel.ImageAlign")));
			this.nickLabel.ImageIndex = ((int)(resources.GetObject("nickLabel.ImageIndex")));
			this.nickLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nickLabel.ImeMode")));
			this.nickLabel.Location = ((System.Drawing.Point)(resources.GetObject("nickLabel.Location")));
			this.nickLabel.Name = "nickLabel";
			this.nickLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nickLabel.RightToLeft")));
			this.nickLabel.Size = ((System.Drawing.Size)(resources.GetObject("nickLabel.Size")));
			this.nickLabel.TabIndex = ((int)(resources.GetObject("nickLabel.TabIndex")));
			this.nickLabel.Text = resources.GetString("nickLabel.Text");
			this.nickLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("nickLabel.TextAlign")));
			this.nickLabel.Visible = ((bool)(resources.GetObject("nickLabel.Visible")));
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
			this.cellNumberTextBox.TextChanged += new System.EventHandler(this.cellNumberTextBox_TextChanged);
			// 
			// myPhoneNumberLabel
			// 
			this.myPhoneNumberLabel.AccessibleDescription = resources.GetString("myPhoneNumberLabel.AccessibleDescription");
			this.myPhoneNumberLabel.AccessibleName = resources.GetString("myPhoneNumberLabel.AccessibleName");
			this.myPhoneNumberLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myPhoneNumberLabel.Anchor")));
			this.myPhoneNumberLabel.AutoSize = ((bool)(resources.GetObject("myPhoneNumberLabel.AutoSize")));
			this.myPhoneNumberLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myPhoneNumberLabel.Dock")));
			this.myPhoneNumberLabel.Enabled = ((bool)(resources.GetObject("myPhoneNumberLabel.Enabled")));
			this.myPhoneNumberLabel.Font = ((System.Drawing.Font)(resources.GetObject("myPhoneNumberLabel.Font")));
			this.myPhoneNumberLabel.Image = ((System.Drawing.Image)(resources.GetObject("myPhoneNumberLabel.Image")));
			this.myPhoneNumberLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myPhoneNumberLabel.ImageAlign")));
			this.myPhoneNumberLabel.ImageIndex = ((int)(resources.GetObject("myPhoneNumberLabel.ImageIndex")));
			this.myPhoneNumberLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myPhoneNumberLabel.ImeMode")));
			this.myPhoneNumberLabel.Location = ((System.Drawing.Point)(resources.GetObject("myPhoneNumberLabel.Location")));
			this.myPhoneNumberLabel.Name = "myPhoneNumberLabel";
			this.myPhoneNumberLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myPhoneNumberLabel.RightToLeft")));
			this.myPhoneNumberLabel.Size = ((System.Drawing.Size)(resources.GetObject("myPhoneNumberLabel.Size")));
			this.myPhoneNumberLabel.TabIndex = ((int)(resources.GetObject("myPhoneNumberLabel.TabIndex")));
			this.myPhoneNumberLabel.Text = resources.GetString("myPhoneNumberLabel.Text");
			this.myPhoneNumberLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myPhoneNumberLabel.TextAlign")));
			this.myPhoneNumberLabel.Visible = ((bool)(resources.GetObject("myPhoneNumberLabel.Visible")));
			// 
			// contactsPage
			// 
			this.contactsPage.AccessibleDescription = resources.GetString("contactsPage.AccessibleDescription");
			this.contactsPage.AccessibleName = resources.GetString("contactsPage.AccessibleName");
			this.contactsPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("contactsPage.Anchor")));
			this.contactsPage.AutoScroll = ((bool)(resources.GetObject("contactsPage.AutoScroll")));
			this.contactsPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("contactsPage.AutoScrollMargin")));
			this.contactsPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("contactsPage.AutoScrollMinSize")));
			this.contactsPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("contactsPage.BackgroundImage")));
			this.contactsPage.Controls.Add(this.editContactButton);
			this.contactsPage.Controls.Add(this.contactListLabel);
			this.contactsPage.Controls.Add(this.addContactButton);
			this.contactsPage.Controls.Add(this.deleteContactButton);
			this.contactsPage.Controls.Add(this.contactList);
			this.contactsPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("contactsPage.Dock")));
			this.contactsPage.Enabled = ((bool)(resources.GetObject("contactsPage.Enabled")));
			this.contactsPage.Font = ((System.Drawing.Font)(resources.GetObject("contactsPage.Font")));
			this.contactsPage.ImageIndex = ((int)(resources.GetObject("contactsPage.ImageIndex")));
			this.contactsPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("contactsPage.ImeMode")));
			this.contactsPage.Location = ((System.Drawing.Point)(resources.GetObject("contactsPage.Location")));
			this.contactsPage.Name = "contactsPage";
			this.contactsPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contactsPage.RightToLeft")));
			this.contactsPage.Size = ((System.Drawing.Size)(resources.GetObject("contactsPage.Size")));
			this.contactsPage.TabIndex = ((int)(resources.GetObject("contactsPage.TabIndex")));
			this.contactsPage.Text = resources.GetString("contactsPage.Text");
			this.contactsPage.ToolTipText = resources.GetString("contactsPage.ToolTipText");
			this.contactsPage.Visible = ((bool)(resources.GetObject("contactsPage.Visible")));
			this.contactsPage.Paint += new System.Windows.Forms.PaintEventHandler(this.contactsPage_Paint);
			// 
			// editContactButton
			// 
			this.editContactButton._Image = null;
			this.editContactButton.AccessibleDescription = resources.GetString("editContactButton.AccessibleDescription");
			this.editContactButton.AccessibleName = resources.GetString("editContactButton.AccessibleName");
			this.editContactButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("editContactButton.Anchor")));
			this.editContactButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.editContactButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editContactButton.BackgroundImage")));
			this.editContactButton.DefaultScheme = false;
			this.editContactButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.editContactButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("editContactButton.Dock")));
			this.editContactButton.Enabled = ((bool)(resources.GetObject("editContactButton.Enabled")));
			this.editContactButton.Font = ((System.Drawing.Font)(resources.GetObject("editContactButton.Font")));
			this.editContactButton.Image = null;
			this.editContactButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("editContactButton.ImeMode")));
			this.editContactButton.Location = ((System.Drawing.Point)(resources.GetObject("editContactButton.Location")));
			this.editContactButton.Name = "editContactButton";
			this.editContactButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("editContactButton.RightToLeft")));
			this.editContactButton.Scheme = ButtonXP.Schemes.Blue;
			this.editContactButton.Size = ((System.Drawing.Size)(resources.GetObject("editContactButton.Size")));
			this.editContactButton.TabIndex = ((int)(resources.GetObject("editContactButton.TabIndex")));
			this.editContactButton.Text = resources.GetString("editContactButton.Text");
			this.editContactButton.Visible = ((bool)(resources.GetObject("editContactButton.Visible")));
			// 
			// contactListLabel
			// 
			this.contactListLabel.AccessibleDescription = resources.GetString("contactListLabel.AccessibleDescription");
			this.contactListLabel.AccessibleName = resources.GetString("contactListLabel.AccessibleName");
			this.contactListLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("contactListLabel.Anchor")));
			this.contactListLabel.AutoSize = ((bool)(resources.GetObject("contactListLabel.AutoSize")));
			this.contactListLabel.BackColor = System.Drawing.Color.Transparent;
			this.contactListLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("contactListLabel.Dock")));
			this.contactListLabel.Enabled = ((bool)(resources.GetObject("contactListLabel.Enabled")));
			this.contactListLabel.Font = ((System.Drawing.Font)(resources.GetObject("contactListLabel.Font")));
			this.contactListLabel.Image = ((System.Drawing.Image)(resources.GetObject("contactListLabel.Image")));
			this.contactListLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("contactListLabel.ImageAlign")));
			this.contactListLabel.ImageIndex = ((int)(resources.GetObject("contactListLabel.ImageIndex")));
			this.contactListLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("contactListLabel.ImeMode")));
			this.contactListLabel.Location = ((System.Drawing.Point)(resources.GetObject("contactListLabel.Location")));
			this.contactListLabel.Name = "contactListLabel";
			this.contactListLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contactListLabel.RightToLeft")));
			this.contactListLabel.Size = ((System.Drawing.Size)(resources.GetObject("contactListLabel.Size")));
			this.contactListLabel.TabIndex = ((int)(resources.GetObject("contactListLabel.TabIndex")));
			this.contactListLabel.Text = resources.GetString("contactListLabel.Text");
			this.contactListLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("contactListLabel.TextAlign")));
			this.contactListLabel.Visible = ((bool)(resources.GetObject("contactListLabel.Visible")));
			// 
			// addContactButton
			// 
			this.addContactButton._Image = null;
			this.addContactButton.AccessibleDescription = resources.GetString("addContactButton.AccessibleDescription");
			this.addContactButton.AccessibleName = resources.GetString("addContactButton.AccessibleName");
			this.addContactButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("addContactButton.Anchor")));
			this.addContactButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.addContactButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addContactButton.BackgroundImage")));
			this.addContactButton.DefaultScheme = false;
			this.addContactButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.addContactButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("addContactButton.Dock")));
			this.addContactButton.Enabled = ((bool)(resources.GetObject("addContactButton.Enabled")));
			this.addContactButton.Font = ((System.Drawing.Font)(resources.GetObject("addContactButton.Font")));
			this.addContactButton.Image = null;
			this.addContactButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("addContactButton.ImeMode")));
			this.addContactButton.Location = ((System.Drawing.Point)(resources.GetObject("addContactButton.Location")));
			this.addContactButton.Name = "addContactButton";
			this.addContactButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("addContactButton.RightToLeft")));
			this.addContactButton.Scheme = ButtonXP.Schemes.Blue;
			this.addContactButton.Size = ((System.Drawing.Size)(resources.GetObject("addContactButton.Size")));
			this.addContactButton.TabIndex = ((int)(resources.GetObject("addContactButton.TabIndex")));
			this.addContactButton.Text = resources.GetString("addContactButton.Text");
			this.addContactButton.Visible = ((bool)(resources.GetObject("addContactButton.Visible")));
			this.addContactButton.Click += new System.EventHandler(this.addContactButton_Click);
			// 
			// deleteContactButton
			// 
			this.deleteContactButton._Image = null;
			this.deleteContactButton.AccessibleDescription = resources.GetString("deleteContactButton.AccessibleDescription");
			this.deleteContactButton.AccessibleName = resources.GetString("deleteContactButton.AccessibleName");
			this.deleteContactButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("deleteContactButton.Anchor")));
			this.deleteContactButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.deleteContactButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deleteContactButton.BackgroundImage")));
			this.deleteContactButton.DefaultScheme = false;
			this.deleteContactButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.deleteContactButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("deleteContactButton.Dock")));
			this.deleteContactButton.Enabled = ((bool)(resources.GetObject("deleteContactButton.Enabled")));
			this.deleteContactButton.Font = ((System.Drawing.Font)(resources.GetObject("deleteContactButton.Font")));
			this.deleteContactButton.Image = null;
			this.deleteContactButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("deleteContactButton.ImeMode")));
			this.deleteContactButton.Location = ((System.Drawing.Point)(resources.GetObject("deleteContactButton.Location")));
			this.deleteContactButton.Name = "deleteContactButton";
			this.deleteContactButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("deleteContactButton.RightToLeft")));
			this.deleteContactButton.Scheme = ButtonXP.Schemes.Blue;
			this.deleteContactButton.Size = ((System.Drawing.Size)(resources.GetObject("deleteContactButton.Size")));
			this.deleteContactButton.TabIndex = ((int)(resources.GetObject("deleteContactButton.TabIndex")));
			this.deleteContactButton.Text = resources.GetString("deleteContactButton.Text");
			this.deleteContactButton.Visible = ((bool)(resources.GetObject("deleteContactButton.Visible")));
			// 
			// contactList
			// 
			this.contactList.AccessibleDescription = resources.GetString("contactList.AccessibleDescription");
			this.contactList.AccessibleName = resources.GetString("contactList.AccessibleName");
			this.contactList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("contactList.Alignment")));
			this.contactList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("contactList.Anchor")));
			this.contactList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("contactList.BackgroundImage")));
			this.contactList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.nickHeader,
																						  this.nameHeader,
																						  this.cellHeader});
			this.contactList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("contactList.Dock")));
			this.contactList.Enabled = ((bool)(resources.GetObject("contactList.Enabled")));
			this.contactList.Font = ((System.Drawing.Font)(resources.GetObject("contactList.Font")));
			this.contactList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("contactList.ImeMode")));
			this.contactList.LabelWrap = ((bool)(resources.GetObject("contactList.LabelWrap")));
			this.contactList.Location = ((System.Drawing.Point)(resources.GetObject("contactList.Location")));
			this.contactList.Name = "contactList";
			this.contactList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contactList.RightToLeft")));
			this.contactList.Size = ((System.Drawing.Size)(resources.GetObject("contactList.Size")));
			this.contactList.TabIndex = ((int)(resources.GetObject("contactList.TabIndex")));
			this.contactList.Text = resources.GetString("contactList.Text");
			this.contactList.View = System.Windows.Forms.View.Details;
			this.contactList.Visible = ((bool)(resources.GetObject("contactList.Visible")));
			this.contactList.SelectedIndexChanged += new System.EventHandler(this.contactList_SelectedIndexChanged);
			// 
			// nickHeader
			// 
			this.nickHeader.Text = resources.GetString("nickHeader.Text");
			this.nickHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nickHeader.TextAlign")));
			this.nickHeader.Width = ((int)(resources.GetObject("nickHeader.Width")));
			// 
			// nameHeader
			// 
			this.nameHeader.Text = resources.GetString("nameHeader.Text");
			this.nameHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nameHeader.TextAlign")));
			this.nameHeader.Width = ((int)(resources.GetObject("nameHeader.Width")));
			// 
			// cellHeader
			// 
			this.cellHeader.Text = resources.GetString("cellHeader.Text");
			this.cellHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("cellHeader.TextAlign")));
			this.cellHeader.Width = ((int)(resources.GetObject("cellHeader.Width")));
			// 
			// accountPage
			// 
			this.accountPage.AccessibleDescription = resources.GetString("accountPage.AccessibleDescription");
			this.accountPage.AccessibleName = resources.GetString("accountPage.AccessibleName");
			this.accountPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("accountPage.Anchor")));
			this.accountPage.AutoScroll = ((bool)(resources.GetObject("accountPage.AutoScroll")));
			this.accountPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("accountPage.AutoScrollMargin")));
			this.accountPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("accountPage.AutoScrollMinSize")));
			this.accountPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("accountPage.BackgroundImage")));
			this.accountPage.Controls.Add(this.accountDetailsGroup);
			this.accountPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("accountPage.Dock")));
			this.accountPage.Enabled = ((bool)(resources.GetObject("accountPage.Enabled")));
			this.accountPage.Font = ((System.Drawing.Font)(resources.GetObject("accountPage.Font")));
			this.accountPage.ImageIndex = ((int)(resources.GetObject("accountPage.ImageIndex")));
			this.accountPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("accountPage.ImeMode")));
			this.accountPage.Location = ((System.Drawing.Point)(resources.GetObject("accountPage.Location")));
			this.accountPage.Name = "accountPage";
			this.accountPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("accountPage.RightToLeft")));
			this.accountPage.Size = ((System.Drawing.Size)(resources.GetObject("accountPage.Size")));
			this.accountPage.TabIndex = ((int)(resources.GetObject("accountPage.TabIndex")));
			this.accountPage.Text = resources.GetString("accountPage.Text");
			this.accountPage.ToolTipText = resources.GetString("accountPage.ToolTipText");
			this.accountPage.Visible = ((bool)(resources.GetObject("accountPage.Visible")));
			// 
			// accountDetailsGroup
			// 
			this.accountDetailsGroup.AccessibleDescription = resources.GetString("accountDetailsGroup.AccessibleDescription");
			this.accountDetailsGroup.AccessibleName = resources.GetString("accountDetailsGroup.AccessibleName");
			this.accountDetailsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("accountDetailsGroup.Anchor")));
			this.accountDetailsGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("accountDetailsGroup.BackgroundImage")));
			this.accountDetailsGroup.Controls.Add(this.passwordTextBox);
			this.accountDetailsGroup.Controls.Add(this.passwordLabel);
			this.accountDetailsGroup.Controls.Add(this.accountTextBox);
			this.accountDetailsGroup.Controls.Add(this.accountIdLabel);
			this.accountDetailsGroup.Controls.Add(this.testButton);
			this.accountDetailsGroup.Controls.Add(this.testResultsLabel);
			this.accountDetailsGroup.Controls.Add(this.dontHaveAnAccountLabel);
			this.accountDetailsGroup.Controls.Add(this.linkLabel1);
			this.accountDetailsGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("accountDetailsGroup.Dock")));
			this.accountDetailsGroup.Enabled = ((bool)(resources.GetObject("accountDetailsGroup.Enabled")));
			this.accountDetailsGroup.Font = ((System.Drawing.Font)(resources.GetObject("accountDetailsGroup.Font")));
			this.accountDetailsGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("accountDetailsGroup.ImeMode")));
			this.accountDetailsGroup.Location = ((System.Drawing.Point)(resources.GetObject("accountDetailsGroup.Location")));
			this.accountDetailsGroup.Name = "accountDetailsGroup";
			this.accountDetailsGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("accountDetailsGroup.RightToLeft")));
			this.accountDetailsGroup.Size = ((System.Drawing.Size)(resources.GetObject("accountDetailsGroup.Size")));
			this.accountDetailsGroup.TabIndex = ((int)(resources.GetObject("accountDetailsGroup.TabIndex")));
			this.accountDetailsGroup.TabStop = false;
			this.accountDetailsGroup.Text = resources.GetString("accountDetailsGroup.Text");
			this.accountDetailsGroup.Visible = ((bool)(resources.GetObject("accountDetailsGroup.Visible")));
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.AccessibleDescription = resources.GetString("passwordTextBox.AccessibleDescription");
			this.passwordTextBox.AccessibleName = resources.GetString("passwordTextBox.AccessibleName");
			this.passwordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("passwordTextBox.Anchor")));
			this.passwordTextBox.AutoSize = ((bool)(resources.GetObject("passwordTextBox.AutoSize")));
			this.passwordTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("passwordTextBox.BackgroundImage")));
			this.passwordTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("passwordTextBox.Dock")));
			this.passwordTextBox.Enabled = ((bool)(resources.GetObject("passwordTextBox.Enabled")));
			this.passwordTextBox.Font = ((System.Drawing.Font)(resources.GetObject("passwordTextBox.Font")));
			this.passwordTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("passwordTextBox.ImeMode")));
			this.passwordTextBox.Location = ((System.Drawing.Point)(resources.GetObject("passwordTextBox.Location")));
			this.passwordTextBox.MaxLength = ((int)(resources.GetObject("passwordTextBox.MaxLength")));
			this.passwordTextBox.Multiline = ((bool)(resources.GetObject("passwordTextBox.Multiline")));
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.PasswordChar = ((char)(resources.GetObject("passwordTextBox.PasswordChar")));
			this.passwordTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("passwordTextBox.RightToLeft")));
			this.passwordTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("passwordTextBox.ScrollBars")));
			this.passwordTextBox.Size = ((System.Drawing.Size)(resources.GetObject("passwordTextBox.Size")));
			this.passwordTextBox.TabIndex = ((int)(resources.GetObject("passwordTextBox.TabIndex")));
			this.passwordTextBox.Text = resources.GetString("passwordTextBox.Text");
			this.passwordTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("passwordTextBox.TextAlign")));
			this.passwordTextBox.Visible = ((bool)(resources.GetObject("passwordTextBox.Visible")));
			this.passwordTextBox.WordWrap = ((bool)(resources.GetObject("passwordTextBox.WordWrap")));
			// 
			// passwordLabel
			// 
			this.passwordLabel.AccessibleDescription = resources.GetString("passwordLabel.AccessibleDescription");
			this.passwordLabel.AccessibleName = resources.GetString("passwordLabel.AccessibleName");
			this.passwordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("passwordLabel.Anchor")));
			this.passwordLabel.AutoSize = ((bool)(resources.GetObject("passwordLabel.AutoSize")));
			this.passwordLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("passwordLabel.Dock")));
			this.passwordLabel.Enabled = ((bool)(resources.GetObject("passwordLabel.Enabled")));
			this.passwordLabel.Font = ((System.Drawing.Font)(resources.GetObject("passwordLabel.Font")));
			this.passwordLabel.Image = ((System.Drawing.Image)(resources.GetObject("passwordLabel.Image")));
			this.passwordLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("passwordLabel.ImageAlign")));
			this.passwordLabel.ImageIndex = ((int)(resources.GetObject("passwordLabel.ImageIndex")));
			this.passwordLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("passwordLabel.ImeMode")));
			this.passwordLabel.Location = ((System.Drawing.Point)(resources.GetObject("passwordLabel.Location")));
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("passwordLabel.RightToLeft")));
			this.passwordLabel.Size = ((System.Drawing.Size)(resources.GetObject("passwordLabel.Size")));
			this.passwordLabel.TabIndex = ((int)(resources.GetObject("passwordLabel.TabIndex")));
			this.passwordLabel.Text = resources.GetString("passwordLabel.Text");
			this.passwordLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("passwordLabel.TextAlign")));
			this.passwordLabel.Visible = ((bool)(resources.GetObject("passwordLabel.Visible")));
			// 
			// accountTextBox
			// 
			this.accountTextBox.AccessibleDescription = resources.GetString("accountTextBox.AccessibleDescription");
			this.accountTextBox.AccessibleName = resources.GetString("accountTextBox.AccessibleName");
			this.accountTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("accountTextBox.Anchor")));
			this.accountTextBox.AutoSize = ((bool)(resources.GetObject("accountTextBox.AutoSize")));
			this.accountTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("accountTextBox.BackgroundImage")));
			this.accountTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.accountTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("accountTextBox.Dock")));
			this.accountTextBox.Enabled = ((bool)(resources.GetObject("accountTextBox.Enabled")));
			this.accountTextBox.Font = ((System.Drawing.Font)(resources.GetObject("accountTextBox.Font")));
			this.accountTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("accountTextBox.ImeMode")));
			this.accountTextBox.Location = ((System.Drawing.Point)(resources.GetObject("accountTextBox.Location")));
			this.accountTextBox.MaxLength = ((int)(resources.GetObject("accountTextBox.MaxLength")));
			this.accountTextBox.Multiline = ((bool)(resources.GetObject("accountTextBox.Multiline")));
			this.accountTextBox.Name = "accountTextBox";
			this.accountTextBox.PasswordChar = ((char)(resources.GetObject("accountTextBox.PasswordChar")));
			this.accountTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("accountTextBox.RightToLeft")));
			this.accountTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("accountTextBox.ScrollBars")));
			this.accountTextBox.Size = ((System.Drawing.Size)(resources.GetObject("accountTextBox.Size")));
			this.accountTextBox.TabIndex = ((int)(resources.GetObject("accountTextBox.TabIndex")));
			this.accountTextBox.Text = resources.GetString("accountTextBox.Text");
			this.accountTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("accountTextBox.TextAlign")));
			this.accountTextBox.Visible = ((bool)(resources.GetObject("accountTextBox.Visible")));
			this.accountTextBox.WordWrap = ((bool)(resources.GetObject("accountTextBox.WordWrap")));
			// 
			// accountIdLabel
			// 
			this.accountIdLabel.AccessibleDescription = resources.GetString("accountIdLabel.AccessibleDescription");
			this.accountIdLabel.AccessibleName = resources.GetString("accountIdLabel.AccessibleName");
			this.accountIdLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("accountIdLabel.Anchor")));
			this.accountIdLabel.AutoSize = ((bool)(resources.GetObject("accountIdLabel.AutoSize")));
			this.accountIdLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("accountIdLabel.Dock")));
			this.accountIdLabel.Enabled = ((bool)(resources.GetObject("accountIdLabel.Enabled")));
			this.accountIdLabel.Font = ((System.Drawing.Font)(resources.GetObject("accountIdLabel.Font")));
			this.accountIdLabel.Image = ((System.Drawing.Image)(resources.GetObject("accountIdLabel.Image")));
			this.accountIdLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("accountIdLabel.ImageAlign")));
			this.accountIdLabel.ImageIndex = ((int)(resources.GetObject("accountIdLabel.ImageIndex")));
			this.accountIdLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("accountIdLabel.ImeMode")));
			this.accountIdLabel.Location = ((System.Drawing.Point)(resources.GetObject("accountIdLabel.Location")));
			this.accountIdLabel.Name = "accountIdLabel";
			this.accountIdLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("accountIdLabel.RightToLeft")));
			this.accountIdLabel.Size = ((System.Drawing.Size)(resources.GetObject("accountIdLabel.Size")));
			this.accountIdLabel.TabIndex = ((int)(resources.GetObject("accountIdLabel.TabIndex")));
			this.accountIdLabel.Text = resources.GetString("accountIdLabel.Text");
			this.accountIdLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("accountIdLabel.TextAlign")));
			this.accountIdLabel.Visible = ((bool)(resources.GetObject("accountIdLabel.Visible")));
			// 
			// testButton
			// 
			this.testButton._Image = null;
			this.testButton.AccessibleDescription = resources.GetString("testButton.AccessibleDescription");
			this.testButton.AccessibleName = resources.GetString("testButton.AccessibleName");
			this.testButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("testButton.Anchor")));
			this.testButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.testButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("testButton.BackgroundImage")));
			this.testButton.DefaultScheme = false;
			this.testButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.testButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("testButton.Dock")));
			this.testButton.Enabled = ((bool)(resources.GetObject("testButton.Enabled")));
			this.testButton.Font = ((System.Drawing.Font)(resources.GetObject("testButton.Font")));
			this.testButton.Image = null;
			this.testButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("testButton.ImeMode")));
			this.testButton.Location = ((System.Drawing.Point)(resources.GetObject("testButton.Location")));
			this.testButton.Name = "testButton";
			this.testButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("testButton.RightToLeft")));
			this.testButton.Scheme = ButtonXP.Schemes.Blue;
			this.testButton.Size = ((System.Drawing.Size)(resources.GetObject("testButton.Size")));
			this.testButton.TabIndex = ((int)(resources.GetObject("testButton.TabIndex")));
			this.testButton.Text = resources.GetString("testButton.Text");
			this.testButton.Visible = ((bool)(resources.GetObject("testButton.Visible")));
			this.testButton.Click += new System.EventHandler(this.testButton_Click);
			// 
			// testResultsLabel
			// 
			this.testResultsLabel.AccessibleDescription = resources.GetString("testResultsLabel.AccessibleDescription");
			this.testResultsLabel.AccessibleName = resources.GetString("testResultsLabel.AccessibleName");
			this.testResultsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("testResultsLabel.Anchor")));
			this.testResultsLabel.AutoSize = ((bool)(resources.GetObject("testResultsLabel.AutoSize")));
			this.testResultsLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.testResultsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("testResultsLabel.Dock")));
			this.testResultsLabel.Enabled = ((bool)(resources.GetObject("testResultsLabel.Enabled")));
			this.testResultsLabel.Font = ((System.Drawing.Font)(resources.GetObject("testResultsLabel.Font")));
			this.testResultsLabel.Image = ((System.Drawing.Image)(resources.GetObject("testResultsLabel.Image")));
			this.testResultsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("testResultsLabel.ImageAlign")));
			this.testResultsLabel.ImageIndex = ((int)(resources.GetObject("testResultsLabel.ImageIndex")));
			this.testResultsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("testResultsLabel.ImeMode")));
			this.testResultsLabel.Location = ((System.Drawing.Point)(resources.GetObject("testResultsLabel.Location")));
			this.testResultsLabel.Name = "testResultsLabel";
			this.testResultsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("testResultsLabel.RightToLeft")));
			this.testResultsLabel.Size = ((System.Drawing.Size)(resources.GetObject("testResultsLabel.Size")));
			this.testResultsLabel.TabIndex = ((int)(resources.GetObject("testResultsLabel.TabIndex")));
			this.testResultsLabel.Text = resources.GetString("testResultsLabel.Text");
			this.testResultsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("testResultsLabel.TextAlign")));
			this.testResultsLabel.Visible = ((bool)(resources.GetObject("testResultsLabel.Visible")));
			// 
			// dontHaveAnAccountLabel
			// 
			this.dontHaveAnAccountLabel.AccessibleDescription = resources.GetString("dontHaveAnAccountLabel.AccessibleDescription");
			this.dontHaveAnAccountLabel.AccessibleName = resources.GetString("dontHaveAnAccountLabel.AccessibleName");
			this.dontHaveAnAccountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dontHaveAnAccountLabel.Anchor")));
			this.dontHaveAnAccountLabel.AutoSize = ((bool)(resources.GetObject("dontHaveAnAccountLabel.AutoSize")));
			this.dontHaveAnAccountLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dontHaveAnAccountLabel.Dock")));
			this.dontHaveAnAccountLabel.Enabled = ((bool)(resources.GetObject("dontHaveAnAccountLabel.Enabled")));
			this.dontHaveAnAccountLabel.Font = ((System.Drawing.Font)(resources.GetObject("dontHaveAnAccountLabel.Font")));
			this.dontHaveAnAccountLabel.Image = ((System.Drawing.Image)(resources.GetObject("dontHaveAnAccountLabel.Image")));
			this.dontHaveAnAccountLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dontHaveAnAccountLabel.ImageAlign")));
			this.dontHaveAnAccountLabel.ImageIndex = ((int)(resources.GetObject("dontHaveAnAccountLabel.ImageIndex")));
			this.dontHaveAnAccountLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dontHaveAnAccountLabel.ImeMode")));
			this.dontHaveAnAccountLabel.Location = ((System.Drawing.Point)(resources.GetObject("dontHaveAnAccountLabel.Location")));
			this.dontHaveAnAccountLabel.Name = "dontHaveAnAccountLabel";
			this.dontHaveAnAccountLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dontHaveAnAccountLabel.RightToLeft")));
			this.dontHaveAnAccountLabel.Size = ((System.Drawing.Size)(resources.GetObject("dontHaveAnAccountLabel.Size")));
			this.dontHaveAnAccountLabel.TabIndex = ((int)(resources.GetObject("dontHaveAnAccountLabel.TabIndex")));
			this.dontHaveAnAccountLabel.Text = resources.GetString("dontHaveAnAccountLabel.Text");
			this.dontHaveAnAccountLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("dontHaveAnAccountLabel.TextAlign")));
			this.dontHaveAnAccountLabel.Visible = ((bool)(resources.GetObject("dontHaveAnAccountLabel.Visible")));
			// 
			// linkLabel1
			// 
			this.linkLabel1.AccessibleDescription = resources.GetString("linkLabel1.AccessibleDescription");
			this.linkLabel1.AccessibleName = resources.GetString("linkLabel1.AccessibleName");
			this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkLabel1.Anchor")));
			this.linkLabel1.AutoSize = ((bool)(resources.GetObject("linkLabel1.AutoSize")));
			this.linkLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkLabel1.Dock")));
			this.linkLabel1.Enabled = ((bool)(resources.GetObject("linkLabel1.Enabled")));
			this.linkLabel1.Font = ((System.Drawing.Font)(resources.GetObject("linkLabel1.Font")));
			this.linkLabel1.Image = ((System.Drawing.Image)(resources.GetObject("linkLabel1.Image")));
			this.linkLabel1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel1.ImageAlign")));
			this.linkLabel1.ImageIndex = ((int)(resources.GetObject("linkLabel1.ImageIndex")));
			this.linkLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkLabel1.ImeMode")));
			this.linkLabel1.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkLabel1.LinkArea")));
			this.linkLabel1.Location = ((System.Drawing.Point)(resources.GetObject("linkLabel1.Location")));
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkLabel1.RightToLeft")));
			this.linkLabel1.Size = ((System.Drawing.Size)(resources.GetObject("linkLabel1.Size")));
			this.linkLabel1.TabIndex = ((int)(resources.GetObject("linkLabel1.TabIndex")));
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = resources.GetString("linkLabel1.Text");
			this.linkLabel1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel1.TextAlign")));
			this.linkLabel1.Visible = ((bool)(resources.GetObject("linkLabel1.Visible")));
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// appearanceTab
			// 
			this.appearanceTab.AccessibleDescription = resources.GetString("appearanceTab.AccessibleDescription");
			this.appearanceTab.AccessibleName = resources.GetString("appearanceTab.AccessibleName");
			this.appearanceTab.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("appearanceTab.Anchor")));
			this.appearanceTab.AutoScroll = ((bool)(resources.GetObject("appearanceTab.AutoScroll")));
			this.appearanceTab.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("appearanceTab.AutoScrollMargin")));
			this.appearanceTab.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("appearanceTab.AutoScrollMinSize")));
			this.appearanceTab.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("appearanceTab.BackgroundImage")));
			this.appearanceTab.Controls.Add(this.backgroundGroupBox);
			this.appearanceTab.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("appearanceTab.Dock")));
			this.appearanceTab.Enabled = ((bool)(resources.GetObject("appearanceTab.Enabled")));
			this.appearanceTab.Font = ((System.Drawing.Font)(resources.GetObject("appearanceTab.Font")));
			this.appearanceTab.ImageIndex = ((int)(resources.GetObject("appearanceTab.ImageIndex")));
			this.appearanceTab.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("appearanceTab.ImeMode")));
			this.appearanceTab.Location = ((System.Drawing.Point)(resources.GetObject("appearanceTab.Location")));
			this.appearanceTab.Name = "appearanceTab";
			this.appearanceTab.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("appearanceTab.RightToLeft")));
			this.appearanceTab.Size = ((System.Drawing.Size)(resources.GetObject("appearanceTab.Size")));
			this.appearanceTab.TabIndex = ((int)(resources.GetObject("appearanceTab.TabIndex")));
			this.appearanceTab.Text = resources.GetString("appearanceTab.Text");
			this.appearanceTab.ToolTipText = resources.GetString("appearanceTab.ToolTipText");
			this.appearanceTab.Visible = ((bool)(resources.GetObject("appearanceTab.Visible")));
			// 
			// backgroundGroupBox
			// 
			this.backgroundGroupBox.AccessibleDescription = resources.GetString("backgroundGroupBox.AccessibleDescription");
			this.backgroundGroupBox.AccessibleName = resources.GetString("backgroundGroupBox.AccessibleName");
			this.backgroundGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("backgroundGroupBox.Anchor")));
			this.backgroundGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("backgroundGroupBox.BackgroundImage")));
			this.backgroundGroupBox.Controls.Add(this.colourLabel);
			this.backgroundGroupBox.Controls.Add(this.resetColorsButton);
			this.backgroundGroupBox.Controls.Add(this.colorTwoButton);
			this.backgroundGroupBox.Controls.Add(this.colorOneButton);
			this.backgroundGroupBox.Controls.Add(this.gradientPreviewBox);
			this.backgroundGroupBox.Controls.Add(this.label4);
			this.backgroundGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("backgroundGroupBox.Dock")));
			this.backgroundGroupBox.Enabled = ((bool)(resources.GetObject("backgroundGroupBox.Enabled")));
			this.backgroundGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("backgroundGroupBox.Font")));
			this.backgroundGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("backgroundGroupBox.ImeMode")));
			this.backgroundGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("backgroundGroupBox.Location")));
			this.backgroundGroupBox.Name = "backgroundGroupBox";
			this.backgroundGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("backgroundGroupBox.RightToLeft")));
			this.backgroundGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("backgroundGroupBox.Size")));
			this.backgroundGroupBox.TabIndex = ((int)(resources.GetObject("backgroundGroupBox.TabIndex")));
			this.backgroundGroupBox.TabStop = false;
			this.backgroundGroupBox.Text = resources.GetString("backgroundGroupBox.Text");
			this.backgroundGroupBox.Visible = ((bool)(resources.GetObject("backgroundGroupBox.Visible")));
			// 
			// colourLabel
			// 
			this.colourLabel.AccessibleDescription = resources.GetString("colourLabel.AccessibleDescription");
			this.colourLabel.AccessibleName = resources.GetString("colourLabel.AccessibleName");
			this.colourLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("colourLabel.Anchor")));
			this.colourLabel.AutoSize = ((bool)(resources.GetObject("colourLabel.AutoSize")));
			this.colourLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("colourLabel.Dock")));
			this.colourLabel.Enabled = ((bool)(resources.GetObject("colourLabel.Enabled")));
			this.colourLabel.Font = ((System.Drawing.Font)(resources.GetObject("colourLabel.Font")));
			this.colourLabel.Image = ((System.Drawing.Image)(resources.GetObject("colourLabel.Image")));
			this.colourLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("colourLabel.ImageAlign")));
			this.colourLabel.ImageIndex = ((int)(resources.GetObject("colourLabel.ImageIndex")));
			this.colourLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("colourLabel.ImeMode")));
			this.colourLabel.Location = ((System.Drawing.Point)(resources.GetObject("colourLabel.Location")));
			this.colourLabel.Name = "colourLabel";
			this.colourLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("colourLabel.RightToLeft")));
			this.colourLabel.Size = ((System.Drawing.Size)(resources.GetObject("colourLabel.Size")));
			this.colourLabel.TabIndex = ((int)(resources.GetObject("colourLabel.TabIndex")));
			this.colourLabel.Text = resources.GetString("colourLabel.Text");
			this.colourLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("colourLabel.TextAlign")));
			this.colourLabel.Visible = ((bool)(resources.GetObject("colourLabel.Visible")));
			// 
			// resetColorsButton
			// 
			this.resetColorsButton._Image = null;
			this.resetColorsButton.AccessibleDescription = resources.GetString("resetColorsButton.AccessibleDescription");
			this.resetColorsButton.AccessibleName = resources.GetString("resetColorsButton.AccessibleName");
			this.resetColorsButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resetColorsButton.Anchor")));
			this.resetColorsButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.resetColorsButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resetColorsButton.BackgroundImage")));
			this.resetColorsButton.DefaultScheme = false;
			this.resetColorsButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.resetColorsButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("resetColorsButton.Dock")));
			this.resetColorsButton.Enabled = ((bool)(resources.GetObject("resetColorsButton.Enabled")));
			this.resetColorsButton.Font = ((System.Drawing.Font)(resources.GetObject("resetColorsButton.Font")));
			this.resetColorsButton.Image = null;
			this.resetColorsButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resetColorsButton.ImeMode")));
			this.resetColorsButton.Location = ((System.Drawing.Point)(resources.GetObject("resetColorsButton.Location")));
			this.resetColorsButton.Name = "resetColorsButton";
			this.resetColorsButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("resetColorsButton.RightToLeft")));
			this.resetColorsButton.Scheme = ButtonXP.Schemes.Blue;
			this.resetColorsButton.Size = ((System.Drawing.Size)(resources.GetObject("resetColorsButton.Size")));
			this.resetColorsButton.TabIndex = ((int)(resources.GetObject("resetColorsButton.TabIndex")));
			this.resetColorsButton.Text = resources.GetString("resetColorsButton.Text");
			this.resetColorsButton.Visible = ((bool)(resources.GetObject("resetColorsButton.Visible")));
			this.resetColorsButton.Click += new System.EventHandler(this.resetColorsButton_Click);
			// 
			// colorTwoButton
			// 
			this.colorTwoButton._Image = null;
			this.colorTwoButton.AccessibleDescription = resources.GetString("colorTwoButton.AccessibleDescription");
			this.colorTwoButton.AccessibleName = resources.GetString("colorTwoButton.AccessibleName");
			this.colorTwoButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("colorTwoButton.Anchor")));
			this.colorTwoButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.colorTwoButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colorTwoButton.BackgroundImage")));
			this.colorTwoButton.DefaultScheme = false;
			this.colorTwoButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.colorTwoButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("colorTwoButton.Dock")));
			this.colorTwoButton.Enabled = ((bool)(resources.GetObject("colorTwoButton.Enabled")));
			this.colorTwoButton.Font = ((System.Drawing.Font)(resources.GetObject("colorTwoButton.Font")));
			this.colorTwoButton.Image = null;
			this.colorTwoButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("colorTwoButton.ImeMode")));
			this.colorTwoButton.Location = ((System.Drawing.Point)(resources.GetObject("colorTwoButton.Location")));
			this.colorTwoButton.Name = "colorTwoButton";
			this.colorTwoButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("colorTwoButton.RightToLeft")));
			this.colorTwoButton.Scheme = ButtonXP.Schemes.Blue;
			this.colorTwoButton.Size = ((System.Drawing.Size)(resources.GetObject("colorTwoButton.Size")));
			this.colorTwoButton.TabIndex = ((int)(resources.GetObject("colorTwoButton.TabIndex")));
			this.colorTwoButton.Text = resources.GetString("colorTwoButton.Text");
			this.colorTwoButton.Visible = ((bool)(resources.GetObject("colorTwoButton.Visible")));
			this.colorTwoButton.Click += new System.EventHandler(this.colorTwoButton_Click);
			// 
			// colorOneButton
			// 
			this.colorOneButton._Image = null;
			this.colorOneButton.AccessibleDescription = resources.GetString("colorOneButton.AccessibleDescription");
			this.colorOneButton.AccessibleName = resources.GetString("colorOneButton.AccessibleName");
			this.colorOneButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("colorOneButton.Anchor")));
			this.colorOneButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.colorOneButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("colorOneButton.BackgroundImage")));
			this.colorOneButton.DefaultScheme = false;
			this.colorOneButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.colorOneButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("colorOneButton.Dock")));
			this.colorOneButton.Enabled = ((bool)(resources.GetObject("colorOneButton.Enabled")));
			this.colorOneButton.Font = ((System.Drawing.Font)(resources.GetObject("colorOneButton.Font")));
			this.colorOneButton.Image = null;
			this.colorOneButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("colorOneButton.ImeMode")));
			this.colorOneButton.Location = ((System.Drawing.Point)(resources.GetObject("colorOneButton.Location")));
			this.colorOneButton.Name = "colorOneButton";
			this.colorOneButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("colorOneButton.RightToLeft")));
			this.colorOneButton.Scheme = ButtonXP.Schemes.Blue;
			this.colorOneButton.Size = ((System.Drawing.Size)(resources.GetObject("colorOneButton.Size")));
			this.colorOneButton.TabIndex = ((int)(resources.GetObject("colorOneButton.TabIndex")));
			this.colorOneButton.Text = resources.GetString("colorOneButton.Text");
			this.colorOneButton.Visible = ((bool)(resources.GetObject("colorOneButton.Visible")));
			this.colorOneButton.Click += new System.EventHandler(this.colorOneButton_Click);
			// 
			// gradientPreviewBox
			// 
			this.gradientPreviewBox.AccessibleDescription = resources.GetString("gradientPreviewBox.AccessibleDescription");
			this.gradientPreviewBox.AccessibleName = resources.GetString("gradientPreviewBox.AccessibleName");
			this.gradientPreviewBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gradientPreviewBox.Anchor")));
			this.gradientPreviewBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gradientPreviewBox.BackgroundImage")));
			this.gradientPreviewBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.gradientPreviewBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gradientPreviewBox.Dock")));
			this.gradientPreviewBox.Enabled = ((bool)(resources.GetObject("gradientPreviewBox.Enabled")));
			this.gradientPreviewBox.Font = ((System.Drawing.Font)(resources.GetObject("gradientPreviewBox.Font")));
			this.gradientPreviewBox.Image = ((System.Drawing.Image)(resources.GetObject("gradientPreviewBox.Image")));
			this.gradientPreviewBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gradientPreviewBox.ImeMode")));
			this.gradientPreviewBox.Location = ((System.Drawing.Point)(resources.GetObject("gradientPreviewBox.Location")));
			this.gradientPreviewBox.Name = "gradientPreviewBox";
			this.gradientPreviewBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gradientPreviewBox.RightToLeft")));
			this.gradientPreviewBox.Size = ((System.Drawing.Size)(resources.GetObject("gradientPreviewBox.Size")));
			this.gradientPreviewBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("gradientPreviewBox.SizeMode")));
			this.gradientPreviewBox.TabIndex = ((int)(resources.GetObject("gradientPreviewBox.TabIndex")));
			this.gradientPreviewBox.TabStop = false;
			this.gradientPreviewBox.Text = resources.GetString("gradientPreviewBox.Text");
			this.gradientPreviewBox.Visible = ((bool)(resources.GetObject("gradientPreviewBox.Visible")));
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// abbreviationsTab
			// 
			this.abbreviationsTab.AccessibleDescription = resources.GetString("abbreviationsTab.AccessibleDescription");
			this.abbreviationsTab.AccessibleName = resources.GetString("abbreviationsTab.AccessibleName");
			this.abbreviationsTab.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("abbreviationsTab.Anchor")));
			this.abbreviationsTab.AutoScroll = ((bool)(resources.GetObject("abbreviationsTab.AutoScroll")));
			this.abbreviationsTab.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("abbreviationsTab.AutoScrollMargin")));
			this.abbreviationsTab.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("abbreviationsTab.AutoScrollMinSize")));
			this.abbreviationsTab.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("abbreviationsTab.BackgroundImage")));
			this.abbreviationsTab.Controls.Add(this.deleteAbbreviationButton);
			this.abbreviationsTab.Controls.Add(this.editAbbreviationButton);
			this.abbreviationsTab.Controls.Add(this.addAbbreviationButton);
			this.abbreviationsTab.Controls.Add(this.abbreviationList);
			this.abbreviationsTab.Controls.Add(this.compressionPageLabel);
			this.abbreviationsTab.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("abbreviationsTab.Dock")));
			this.abbreviationsTab.Enabled = ((bool)(resources.GetObject("abbreviationsTab.Enabled")));
			this.abbreviationsTab.Font = ((System.Drawing.Font)(resources.GetObject("abbreviationsTab.Font")));
			this.abbreviationsTab.ImageIndex = ((int)(resources.GetObject("abbreviationsTab.ImageIndex")));
			this.abbreviationsTab.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("abbreviationsTab.ImeMode")));
			this.abbreviationsTab.Location = ((System.Drawing.Point)(resources.GetObject("abbreviationsTab.Location")));
			this.abbreviationsTab.Name = "abbreviationsTab";
			this.abbreviationsTab.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("abbreviationsTab.RightToLeft")));
			this.abbreviationsTab.Size = ((System.Drawing.Size)(resources.GetObject("abbreviationsTab.Size")));
			this.abbreviationsTab.TabIndex = ((int)(resources.GetObject("abbreviationsTab.TabIndex")));
			this.abbreviationsTab.Text = resources.GetString("abbreviationsTab.Text");
			this.abbreviationsTab.ToolTipText = resources.GetString("abbreviationsTab.ToolTipText");
			this.abbreviationsTab.Visible = ((bool)(resources.GetObject("abbreviationsTab.Visible")));
			// 
			// deleteAbbreviationButton
			// 
			this.deleteAbbreviationButton._Image = null;
			this.deleteAbbreviationButton.AccessibleDescription = resources.GetString("deleteAbbreviationButton.AccessibleDescription");
			this.deleteAbbreviationButton.AccessibleName = resources.GetString("deleteAbbreviationButton.AccessibleName");
			this.deleteAbbreviationButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("deleteAbbreviationButton.Anchor")));
			this.deleteAbbreviationButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.deleteAbbreviationButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deleteAbbreviationButton.BackgroundImage")));
			this.deleteAbbreviationButton.DefaultScheme = false;
			this.deleteAbbreviationButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.deleteAbbreviationButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("deleteAbbreviationButton.Dock")));
			this.deleteAbbreviationButton.Enabled = ((bool)(resources.GetObject("deleteAbbreviationButton.Enabled")));
			this.deleteAbbreviationButton.Font = ((System.Drawing.Font)(resources.GetObject("deleteAbbreviationButton.Font")));
			this.deleteAbbreviationButton.Image = null;
			this.deleteAbbreviationButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("deleteAbbreviationButton.ImeMode")));
			this.deleteAbbreviationButton.Location = ((System.Drawing.Point)(resources.GetObject("deleteAbbreviationButton.Location")));
			this.deleteAbbreviationButton.Name = "deleteAbbreviationButton";
			this.deleteAbbreviationButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("deleteAbbreviationButton.RightToLeft")));
			this.deleteAbbreviationButton.Scheme = ButtonXP.Schemes.Blue;
			this.deleteAbbreviationButton.Size = ((System.Drawing.Size)(resources.GetObject("deleteAbbreviationButton.Size")));
			this.deleteAbbreviationButton.TabIndex = ((int)(resources.GetObject("deleteAbbreviationButton.TabIndex")));
			this.deleteAbbreviationButton.Text = resources.GetString("deleteAbbreviationButton.Text");
			this.deleteAbbreviationButton.Visible = ((bool)(resources.GetObject("deleteAbbreviationButton.Visible")));
			// 
			// editAbbreviationButton
			// 
			this.editAbbreviationButton._Image = null;
			this.editAbbreviationButton.AccessibleDescription = resources.GetString("editAbbreviationButton.AccessibleDescription");
			this.editAbbreviationButton.AccessibleName = resources.GetString("editAbbreviationButton.AccessibleName");
			this.editAbbreviationButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("editAbbreviationButton.Anchor")));
			this.editAbbreviationButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.editAbbreviationButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editAbbreviationButton.BackgroundImage")));
			this.editAbbreviationButton.DefaultScheme = false;
			this.editAbbreviationButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.editAbbreviationButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("editAbbreviationButton.Dock")));
			this.editAbbreviationButton.Enabled = ((bool)(resources.GetObject("editAbbreviationButton.Enabled")));
			this.editAbbreviationButton.Font = ((System.Drawing.Font)(resources.GetObject("editAbbreviationButton.Font")));
			this.editAbbreviationButton.Image = null;
			this.editAbbreviationButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("editAbbreviationButton.ImeMode")));
			this.editAbbreviationButton.Location = ((System.Drawing.Point)(resources.GetObject("editAbbreviationButton.Location")));
			this.editAbbreviationButton.Name = "editAbbreviationButton";
			this.editAbbreviationButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("editAbbreviationButton.RightToLeft")));
			this.editAbbreviationButton.Scheme = ButtonXP.Schemes.Blue;
			this.editAbbreviationButton.Size = ((System.Drawing.Size)(resources.GetObject("editAbbreviationButton.Size")));
			this.editAbbreviationButton.TabIndex = ((int)(resources.GetObject("editAbbreviationButton.TabIndex")));
			this.editAbbreviationButton.Text = resources.GetString("editAbbreviationButton.Text");
			this.editAbbreviationButton.Visible = ((bool)(resources.GetObject("editAbbreviationButton.Visible")));
			// 
			// addAbbreviationButton
			// 
			this.addAbbreviationButton._Image = null;
			this.addAbbreviationButton.AccessibleDescription = resources.GetString("addAbbreviationButton.AccessibleDescription");
			this.addAbbreviationButton.AccessibleName = resources.GetString("addAbbreviationButton.AccessibleName");
			this.addAbbreviationButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("addAbbreviationButton.Anchor")));
			this.addAbbreviationButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.addAbbreviationButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addAbbreviationButton.BackgroundImage")));
			this.addAbbreviationButton.DefaultScheme = false;
			this.addAbbreviationButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.addAbbreviationButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("addAbbreviationButton.Dock")));
			this.addAbbreviationButton.Enabled = ((bool)(resources.GetObject("addAbbreviationButton.Enabled")));
			this.addAbbreviationButton.Font = ((System.Drawing.Font)(resources.GetObject("addAbbreviationButton.Font")));
			this.addAbbreviationButton.Image = null;
			this.addAbbreviationButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("addAbbreviationButton.ImeMode")));
			this.addAbbreviationButton.Location = ((System.Drawing.Point)(resources.GetObject("addAbbreviationButton.Location")));
			this.addAbbreviationButton.Name = "addAbbreviationButton";
			this.addAbbreviationButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("addAbbreviationButton.RightToLeft")));
			this.addAbbreviationButton.Scheme = ButtonXP.Schemes.Blue;
			this.addAbbreviationButton.Size = ((System.Drawing.Size)(resources.GetObject("addAbbreviationButton.Size")));
			this.addAbbreviationButton.TabIndex = ((int)(resources.GetObject("addAbbreviationButton.TabIndex")));
			this.addAbbreviationButton.Text = resources.GetString("addAbbreviationButton.Text");
			this.addAbbreviationButton.Visible = ((bool)(resources.GetObject("addAbbreviationButton.Visible")));
			// 
			// abbreviationList
			// 
			this.abbreviationList.AccessibleDescription = resources.GetString("abbreviationList.AccessibleDescription");
			this.abbreviationList.AccessibleName = resources.GetString("abbreviationList.AccessibleName");
			this.abbreviationList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("abbreviationList.Alignment")));
			this.abbreviationList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("abbreviationList.Anchor")));
			this.abbreviationList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("abbreviationList.BackgroundImage")));
			this.abbreviationList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.wordColumn,
																								this.abbreviationColumn});
			this.abbreviationList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("abbreviationList.Dock")));
			this.abbreviationList.Enabled = ((bool)(resources.GetObject("abbreviationList.Enabled")));
			this.abbreviationList.Font = ((System.Drawing.Font)(resources.GetObject("abbreviationList.Font")));
			this.abbreviationList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("abbreviationList.ImeMode")));
			this.abbreviationList.LabelWrap = ((bool)(resources.GetObject("abbreviationList.LabelWrap")));
			this.abbreviationList.Location = ((System.Drawing.Point)(resources.GetObject("abbreviationList.Location")));
			this.abbreviationList.Name = "abbreviationList";
			this.abbreviationList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("abbreviationList.RightToLeft")));
			this.abbreviationList.Size = ((System.Drawing.Size)(resources.GetObject("abbreviationList.Size")));
			this.abbreviationList.TabIndex = ((int)(resources.GetObject("abbreviationList.TabIndex")));
			this.abbreviationList.Text = resources.GetString("abbreviationList.Text");
			this.abbreviationList.View = System.Windows.Forms.View.Details;
			this.abbreviationList.Visible = ((bool)(resources.GetObject("abbreviationList.Visible")));
			// 
			// wordColumn
			// 
			this.wordColumn.Text = resources.GetString("wordColumn.Text");
			this.wordColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("wordColumn.TextAlign")));
			this.wordColumn.Width = ((int)(resources.GetObject("wordColumn.Width")));
			// 
			// abbreviationColumn
			// 
			this.abbreviationColumn.Text = resources.GetString("abbreviationColumn.Text");
			this.abbreviationColumn.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("abbreviationColumn.TextAlign")));
			this.abbreviationColumn.Width = ((int)(resources.GetObject("abbreviationColumn.Width")));
			// 
			// compressionPageLabel
			// 
			this.compressionPageLabel.AccessibleDescription = resources.GetString("compressionPageLabel.AccessibleDescription");
			this.compressionPageLabel.AccessibleName = resources.GetString("compressionPageLabel.AccessibleName");
			this.compressionPageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("compressionPageLabel.Anchor")));
			this.compressionPageLabel.AutoSize = ((bool)(resources.GetObject("compressionPageLabel.AutoSize")));
			this.compressionPageLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("compressionPageLabel.Dock")));
			this.compressionPageLabel.Enabled = ((bool)(resources.GetObject("compressionPageLabel.Enabled")));
			this.compressionPageLabel.Font = ((System.Drawing.Font)(resources.GetObject("compressionPageLabel.Font")));
			this.compressionPageLabel.Image = ((System.Drawing.Image)(resources.GetObject("compressionPageLabel.Image")));
			this.compressionPageLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("compressionPageLabel.ImageAlign")));
			this.compressionPageLabel.ImageIndex = ((int)(resources.GetObject("compressionPageLabel.ImageIndex")));
			this.compressionPageLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("compressionPageLabel.ImeMode")));
			this.compressionPageLabel.Location = ((System.Drawing.Point)(resources.GetObject("compressionPageLabel.Location")));
			this.compressionPageLabel.Name = "compressionPageLabel";
			this.compressionPageLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("compressionPageLabel.RightToLeft")));
			this.compressionPageLabel.Size = ((System.Drawing.Size)(resources.GetObject("compressionPageLabel.Size")));
			this.compressionPageLabel.TabIndex = ((int)(resources.GetObject("compressionPageLabel.TabIndex")));
			this.compressionPageLabel.Text = resources.GetString("compressionPageLabel.Text");
			this.compressionPageLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("compressionPageLabel.TextAlign")));
			this.compressionPageLabel.Visible = ((bool)(resources.GetObject("compressionPageLabel.Visible")));
			// 
			// tabControl
			// 
			this.tabControl.AccessibleDescription = resources.GetString("tabControl.AccessibleDescription");
			this.tabControl.AccessibleName = resources.GetString("tabControl.AccessibleName");
			this.tabControl.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControl.Alignment")));
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControl.Anchor")));
			this.tabControl.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControl.Appearance")));
			this.tabControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControl.BackgroundImage")));
			this.tabControl.Controls.Add(this.identityTab);
			this.tabControl.Controls.Add(this.appearanceTab);
			this.tabControl.Controls.Add(this.soundsTab);
			this.tabControl.Controls.Add(this.accountPage);
			this.tabControl.Controls.Add(this.abbreviationsTab);
			this.tabControl.Controls.Add(this.contactsPage);
			this.tabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControl.Dock")));
			this.tabControl.Enabled = ((bool)(resources.GetObject("tabControl.Enabled")));
			this.tabControl.Font = ((System.Drawing.Font)(resources.GetObject("tabControl.Font")));
			this.tabControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControl.ImeMode")));
			this.tabControl.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControl.ItemSize")));
			this.tabControl.Location = ((System.Drawing.Point)(resources.GetObject("tabControl.Location")));
			this.tabControl.Name = "tabControl";
			this.tabControl.Padding = ((System.Drawing.Point)(resources.GetObject("tabControl.Padding")));
			this.tabControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControl.RightToLeft")));
			this.tabControl.SelectedIndex = 0;
			this.tabControl.ShowToolTips = ((bool)(resources.GetObject("tabControl.ShowToolTips")));
			this.tabControl.Size = ((System.Drawing.Size)(resources.GetObject("tabControl.Size")));
			this.tabControl.TabIndex = ((int)(resources.GetObject("tabControl.TabIndex")));
			this.tabControl.Text = resources.GetString("tabControl.Text");
			this.tabControl.Visible = ((bool)(resources.GetObject("tabControl.Visible")));
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// soundsTab
			// 
			this.soundsTab.AccessibleDescription = resources.GetString("soundsTab.AccessibleDescription");
			this.soundsTab.AccessibleName = resources.GetString("soundsTab.AccessibleName");
			this.soundsTab.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("soundsTab.Anchor")));
			this.soundsTab.AutoScroll = ((bool)(resources.GetObject("soundsTab.AutoScroll")));
			this.soundsTab.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("soundsTab.AutoScrollMargin")));
			this.soundsTab.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("soundsTab.AutoScrollMinSize")));
			this.soundsTab.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("soundsTab.BackgroundImage")));
			this.soundsTab.Controls.Add(this.soundFilesGroupBox);
			this.soundsTab.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("soundsTab.Dock")));
			this.soundsTab.Enabled = ((bool)(resources.GetObject("soundsTab.Enabled")));
			this.soundsTab.Font = ((System.Drawing.Font)(resources.GetObject("soundsTab.Font")));
			this.soundsTab.ImageIndex = ((int)(resources.GetObject("soundsTab.ImageIndex")));
			this.soundsTab.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("soundsTab.ImeMode")));
			this.soundsTab.Location = ((System.Drawing.Point)(resources.GetObject("soundsTab.Location")));
			this.soundsTab.Name = "soundsTab";
			this.soundsTab.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("soundsTab.RightToLeft")));
			this.soundsTab.Size = ((System.Drawing.Size)(resources.GetObject("soundsTab.Size")));
			this.soundsTab.TabIndex = ((int)(resources.GetObject("soundsTab.TabIndex")));
			this.soundsTab.Text = resources.GetString("soundsTab.Text");
			this.soundsTab.ToolTipText = resources.GetString("soundsTab.ToolTipText");
			this.soundsTab.Visible = ((bool)(resources.GetObject("soundsTab.Visible")));
			// 
			// soundFilesGroupBox
			// 
			this.soundFilesGroupBox.AccessibleDescription = resources.GetString("soundFilesGroupBox.AccessibleDescription");
			this.soundFilesGroupBox.AccessibleName = resources.GetString("soundFilesGroupBox.AccessibleName");
			this.soundFilesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("soundFilesGroupBox.Anchor")));
			this.soundFilesGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("soundFilesGroupBox.BackgroundImage")));
			this.soundFilesGroupBox.Controls.Add(this.label1);
			this.soundFilesGroupBox.Controls.Add(this.messageArrivedBrowseButton);
			this.soundFilesGroupBox.Controls.Add(this.messageArrivedFilenameTextBox);
			this.soundFilesGroupBox.Controls.Add(this.messageArrivedSoundLabel);
			this.soundFilesGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("soundFilesGroupBox.Dock")));
			this.soundFilesGroupBox.Enabled = ((bool)(resources.GetObject("soundFilesGroupBox.Enabled")));
			this.soundFilesGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("soundFilesGroupBox.Font")));
			this.soundFilesGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("soundFilesGroupBox.ImeMode")));
			this.soundFilesGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("soundFilesGroupBox.Location")));
			this.soundFilesGroupBox.Name = "soundFilesGroupBox";
			this.soundFilesGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("soundFilesGroupBox.RightToLeft")));
			this.soundFilesGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("soundFilesGroupBox.Size")));
			this.soundFilesGroupBox.TabIndex = ((int)(resources.GetObject("soundFilesGroupBox.TabIndex")));
			this.soundFilesGroupBox.TabStop = false;
			this.soundFilesGroupBox.Text = resources.GetString("soundFilesGroupBox.Text");
			this.soundFilesGroupBox.Visible = ((bool)(resources.GetObject("soundFilesGroupBox.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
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
			// messageArrivedBrowseButton
			// 
			this.messageArrivedBrowseButton._Image = null;
			this.messageArrivedBrowseButton.AccessibleDescription = resources.GetString("messageArrivedBrowseButton.AccessibleDescription");
			this.messageArrivedBrowseButton.AccessibleName = resources.GetString("messageArrivedBrowseButton.AccessibleName");
			this.messageArrivedBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("messageArrivedBrowseButton.Anchor")));
			this.messageArrivedBrowseButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.messageArrivedBrowseButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("messageArrivedBrowseButton.BackgroundImage")));
			this.messageArrivedBrowseButton.DefaultScheme = false;
			this.messageArrivedBrowseButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.messageArrivedBrowseButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("messageArrivedBrowseButton.Dock")));
			this.messageArrivedBrowseButton.Enabled = ((bool)(resources.GetObject("messageArrivedBrowseButton.Enabled")));
			this.messageArrivedBrowseButton.Font = ((System.Drawing.Font)(resources.GetObject("messageArrivedBrowseButton.Font")));
			this.messageArrivedBrowseButton.Image = null;
			this.messageArrivedBrowseButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("messageArrivedBrowseButton.ImeMode")));
			this.messageArrivedBrowseButton.Location = ((System.Drawing.Point)(resources.GetObject("messageArrivedBrowseButton.Location")));
			this.messageArrivedBrowseButton.Name = "messageArrivedBrowseButton";
			this.messageArrivedBrowseButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("messageArrivedBrowseButton.RightToLeft")));
			this.messageArrivedBrowseButton.Scheme = ButtonXP.Schemes.Blue;
			this.messageArrivedBrowseButton.Size = ((System.Drawing.Size)(resources.GetObject("messageArrivedBrowseButton.Size")));
			this.messageArrivedBrowseButton.TabIndex = ((int)(resources.GetObject("messageArrivedBrowseButton.TabIndex")));
			this.messageArrivedBrowseButton.Text = resources.GetString("messageArrivedBrowseButton.Text");
			this.messageArrivedBrowseButton.Visible = ((bool)(resources.GetObject("messageArrivedBrowseButton.Visible")));
			this.messageArrivedBrowseButton.Click += new System.EventHandler(this.messageArrivedBrowseButton_Click);
			// 
			// messageArrivedFilenameTextBox
			// 
			this.messageArrivedFilenameTextBox.AccessibleDescription = resources.GetString("messageArrivedFilenameTextBox.AccessibleDescription");
			this.messageArrivedFilenameTextBox.AccessibleName = resources.GetString("messageArrivedFilenameTextBox.AccessibleName");
			this.messageArrivedFilenameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("messageArrivedFilenameTextBox.Anchor")));
			this.messageArrivedFilenameTextBox.AutoSize = ((bool)(resources.GetObject("messageArrivedFilenameTextBox.AutoSize")));
			this.messageArrivedFilenameTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("messageArrivedFilenameTextBox.BackgroundImage")));
			this.messageArrivedFilenameTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("messageArrivedFilenameTextBox.Dock")));
			this.messageArrivedFilenameTextBox.Enabled = ((bool)(resources.GetObject("messageArrivedFilenameTextBox.Enabled")));
			this.messageArrivedFilenameTextBox.Font = ((System.Drawing.Font)(resources.GetObject("messageArrivedFilenameTextBox.Font")));
			this.messageArrivedFilenameTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("messageArrivedFilenameTextBox.ImeMode")));
			this.messageArrivedFilenameTextBox.Location = ((System.Drawing.Point)(resources.GetObject("messageArrivedFilenameTextBox.Location")));
			this.messageArrivedFilenameTextBox.MaxLength = ((int)(resources.GetObject("messageArrivedFilenameTextBox.MaxLength")));
			this.messageArrivedFilenameTextBox.Multiline = ((bool)(resources.GetObject("messageArrivedFilenameTextBox.Multiline")));
			this.messageArrivedFilenameTextBox.Name = "messageArrivedFilenameTextBox";
			this.messageArrivedFilenameTextBox.PasswordChar = ((char)(resources.GetObject("messageArrivedFilenameTextBox.PasswordChar")));
			this.messageArrivedFilenameTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("messageArrivedFilenameTextBox.RightToLeft")));
			this.messageArrivedFilenameTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("messageArrivedFilenameTextBox.ScrollBars")));
			this.messageArrivedFilenameTextBox.Size = ((System.Drawing.Size)(resources.GetObject("messageArrivedFilenameTextBox.Size")));
			this.messageArrivedFilenameTextBox.TabIndex = ((int)(resources.GetObject("messageArrivedFilenameTextBox.TabIndex")));
			this.messageArrivedFilenameTextBox.Text = resources.GetString("messageArrivedFilenameTextBox.Text");
			this.messageArrivedFilenameTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("messageArrivedFilenameTextBox.TextAlign")));
			this.messageArrivedFilenameTextBox.Visible = ((bool)(resources.GetObject("messageArrivedFilenameTextBox.Visible")));
			this.messageArrivedFilenameTextBox.WordWrap = ((bool)(resources.GetObject("messageArrivedFilenameTextBox.WordWrap")));
			// 
			// messageArrivedSoundLabel
			// 
			this.messageArrivedSoundLabel.AccessibleDescription = resources.GetString("messageArrivedSoundLabel.AccessibleDescription");
			this.messageArrivedSoundLabel.AccessibleName = resources.GetString("messageArrivedSoundLabel.AccessibleName");
			this.messageArrivedSoundLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("messageArrivedSoundLabel.Anchor")));
			this.messageArrivedSoundLabel.AutoSize = ((bool)(resources.GetObject("messageArrivedSoundLabel.AutoSize")));
			this.messageArrivedSoundLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("messageArrivedSoundLabel.Dock")));
			this.messageArrivedSoundLabel.Enabled = ((bool)(resources.GetObject("messageArrivedSoundLabel.Enabled")));
			this.messageArrivedSoundLabel.Font = ((System.Drawing.Font)(resources.GetObject("messageArrivedSoundLabel.Font")));
			this.messageArrivedSoundLabel.Image = ((System.Drawing.Image)(resources.GetObject("messageArrivedSoundLabel.Image")));
			this.messageArrivedSoundLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("messageArrivedSoundLabel.ImageAlign")));
			this.messageArrivedSoundLabel.ImageIndex = ((int)(resources.GetObject("messageArrivedSoundLabel.ImageIndex")));
			this.messageArrivedSoundLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("messageArrivedSoundLabel.ImeMode")));
			this.messageArrivedSoundLabel.Location = ((System.Drawing.Point)(resources.GetObject("messageArrivedSoundLabel.Location")));
			this.messageArrivedSoundLabel.Name = "messageArrivedSoundLabel";
			this.messageArrivedSoundLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("messageArrivedSoundLabel.RightToLeft")));
			this.messageArrivedSoundLabel.Size = ((System.Drawing.Size)(resources.GetObject("messageArrivedSoundLabel.Size")));
			this.messageArrivedSoundLabel.TabIndex = ((int)(resources.GetObject("messageArrivedSoundLabel.TabIndex")));
			this.messageArrivedSoundLabel.Text = resources.GetString("messageArrivedSoundLabel.Text");
			this.messageArrivedSoundLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("messageArrivedSoundLabel.TextAlign")));
			this.messageArrivedSoundLabel.Visible = ((bool)(resources.GetObject("messageArrivedSoundLabel.Visible")));
			// 
			// OptionsForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.tabControl);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "OptionsForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.OptionsForm_Load);
			this.identityTab.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.contactsPage.ResumeLayout(false);
			this.accountPage.ResumeLayout(false);
			this.accountDetailsGroup.ResumeLayout(false);
			this.appearanceTab.ResumeLayout(false);
			this.backgroundGroupBox.ResumeLayout(false);
			this.abbreviationsTab.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.soundsTab.ResumeLayout(false);
			this.soundFilesGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private void OptionsForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void contactList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only the delete button follows the selection; it is enabled when at least one row is
			// selected.
			deleteContactButton.Enabled = contactList.SelectedItems.Count > 0;
		}

		private void addContactButton_Click(object sender, System.EventArgs e)
		{
			EditContactForm form = new EditContactForm();

			form.messageManager = this.messageManager;

			// The edit form is owned by this form. On OK a new contact is built from the edit
			// form's public text boxes, added, and the list is rebuilt. A form shown with
			// ShowDialog is not disposed on close, hence the explicit Dispose.
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				Contact	newContact = new Contact();

				newContact.Name = form.contactNameTextBox.Text;
				newContact.Nick = form.nickTextBox.Text;
				newContact.PhoneNumber = form.cellNumberTextBox.Text;

				messageManager.ContactList.AddContact(newContact);

				PopulateContactList();
			}
			form.Dispose();
		}

		private void contactsPage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The sign-up address comes from the string resources and is opened with the shell's
			// default handler.
			System.Diagnostics.Process.Start(messageManager.GetStringResource("OptionsForm.AccountSignupUrl"));
		}

		private void OptionsForm_Load(object sender, System.EventArgs e)
		{
			Icon = messageManager.AppIcon;

			// hide the stuff that we can't use
			tabControl.Controls.Remove(contactsPage);
			// Removing a page only detaches it from the tab strip. Its controls still exist, so
			// PopulateContactList still fills the hidden list.
			tabControl.Controls.Remove(abbreviationsTab);
			if (messageManager.FixedAccount)
			{
			tabControl.Controls.Remove(accountPage);
			}

			// Reselects the first page that remains after the removals.
			tabControl.SelectedIndex = 0;

			// The box gets the stored hash, not a password. okButton_Click and testButton_Click
			// compare the box with this hash to decide whether the user typed something new.
			passwordTextBox.Text = messageManager.CalrarexPasswordHash;
			accountTextBox.Text = messageManager.CalrarexAccountString;

			cellNumberTextBox.Text = messageManager.UserCellNumber;

			// get the gradient colours
			workGradients[0] = messageManager.BackgroundGradients[0];
			workGradients[1] = messageManager.BackgroundGradients[1];

			saveChatCheckBox.Checked = messageManager.SaveChatHistory;

			nickTextBox.Text = messageManager.UserNickname;

			messageArrivedFilenameTextBox.Text = messageManager.MessageArrivedWaveFile;

			// The checkbox is hidden when tracking is unsupported, but its Checked value is still
			// loaded.
			forwardCheckBox.Visible = messageManager.SupportIdleTracking;
			forwardCheckBox.Checked = messageManager.UseIdleTracking;

			if (cellNumberTextBox.Text.Length == 0)
			{
				forwardCheckBox.Checked = false;
				forwardCheckBox.Enabled = false;
			}
			else
			{
				forwardCheckBox.Enabled = true;
			}

			PopulateContactList();

			RenderGradientPreview();
		}

		private void PopulateContactList()
		{
			// Rebuilds the list from scratch. Each row is Nick with Name and PhoneNumber as
			// sub-items, matching the nick, name and cell column order.
			Contact[]	all = messageManager.ContactList.Contacts;

			contactList.Items.Clear();

			foreach (Contact c in all)
			{
				ListViewItem	item = contactList.Items.Add(c.Nick);

				item.SubItems.Add(c.Name);
				item.SubItems.Add(c.PhoneNumber);
			}
		}

		/// <summary>
		/// ASCII encoding gives one byte per character, so a buffer of str.Length bytes is exact,
		/// and non-ASCII characters are replaced before hashing. Each of the 16 hash bytes becomes
		/// two uppercase hex digits that are then lowercased, for example 0xAB gives "ab", so the
		/// result is always 32 characters. A null argument throws.
		/// </summary>
		public static string GetMd5Sum(string str)
		{
            // First we need to convert the string into bytes,
            // which means using a text encoder.
            Encoder enc = System.Text.Encoding.ASCII.GetEncoder();

           // Create a buffer large enough to hold the string
           byte[] asciiText = new byte[str.Length];
            enc.GetBytes(str.ToCharArray(), 0, str.Length, asciiText, 0, true);

            // Now that we have a byte array we can ask the CSP to hash it
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(asciiText);

            // Build the final string by converting each byte
            // into hex and appending it to a StringBuilder
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
			{
				sb.Append( result[i].ToString("X2"));
			}

			return sb.ToString().ToLower();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			// A nickname is required. Returning here keeps the dialog open and saves nothing.
			if (nickTextBox.Text.Length == 0)
			{
				MessageBox.Show(this, messageManager.GetStringResource("OptionsForm.NoNickEntered"), messageManager.ProductNameString);
				nickTextBox.Focus();
				return;
			}

			messageManager.CalrarexAccountString = accountTextBox.Text;

			// The password is rehashed only when the box differs from the stored hash. An
			// untouched box still holds the hash and is kept as is, rather than being hashed a
			// second time.
			if (passwordTextBox.Text != messageManager.CalrarexPasswordHash)
			{
				messageManager.CalrarexPasswordHash = GetMd5Sum(passwordTextBox.Text);
			}

			messageManager.BackgroundGradients[0] = workGradients[0];
			messageManager.BackgroundGradients[1] = workGradients[1];


			messageManager.MessageArrivedWaveFile = messageArrivedFilenameTextBox.Text;

			messageManager.UserNickname = nickTextBox.Text;
			messageManager.UserCellNumber = cellNumberTextBox.Text;

			messageManager.WriteSettings();

			messageManager.SaveChatHistory = saveChatCheckBox.Checked;

			messageManager.UseIdleTracking = forwardCheckBox.Checked;

			// okButton has DialogResult None, so the result is set here, only after validation has
			// passed.
			DialogResult = DialogResult.OK;

			this.Close();
		}

		private void colorOneButton_Click(object sender, System.EventArgs e)
		{
			// The picker is seeded with the current colour. If the user cancels, neither the
			// colour nor GradientChanged changes.
			colorDialog.Color = workGradients[0];
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				GradientChanged = true;
				workGradients[0] = colorDialog.Color; 
				RenderGradientPreview();
			}
		}

		private void colorTwoButton_Click(object sender, System.EventArgs e)
		{
			colorDialog.Color = workGradients[1];
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				GradientChanged = true;
				workGradients[1] = colorDialog.Color;
				RenderGradientPreview();
			}
		}

		private void resetColorsButton_Click(object sender, System.EventArgs e)
		{
			// Replaces the whole array with the manager's defaults. Later code reads indices 0 and
			// 1, so the returned array needs at least two entries.
			workGradients = messageManager.GetDefaultColors();
			GradientChanged = true;
			RenderGradientPreview();
		}

		private void RenderGradientPreview()
		{
			Bitmap bitmap = new Bitmap(gradientPreviewBox.Width, gradientPreviewBox.Height);

			Graphics graphics = Graphics.FromImage(bitmap);

			// The brush geometry is taken from the form's ClientRectangle at a 15-degree angle,
			// while the fill covers only the preview box's size from the origin.
			System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle, workGradients[0], workGradients[1], 15f, true);

			graphics.FillRectangle(brush, 0, 0, gradientPreviewBox.Width, gradientPreviewBox.Height);
			brush.Dispose();
			graphics.Dispose();

			// Each render allocates a new bitmap, so the previous one is disposed to release its
			// GDI resources before it is replaced.
			if (gradientPreviewBox.Image != null) gradientPreviewBox.Image.Dispose();
			gradientPreviewBox.Image = bitmap;
		}

		private void messageArrivedBrowseButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();

			openFileDialog.Title = messageManager.GetStringResource("OptionsForm.WaveBrowseTitle");
			openFileDialog.Filter = messageManager.GetStringResource("OptionsForm.WaveBrowseFilter");
			openFileDialog.FilterIndex = 0;
			// The picker starts at the current path. Only OK overwrites the box, and the manager
			// is updated later in okButton_Click.
			openFileDialog.FileName = messageArrivedFilenameTextBox.Text;

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				messageArrivedFilenameTextBox.Text = openFileDialog.FileName;
			}
		}

		private void calrarexLogoPictureBox_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start(messageManager.CalrarexUrlString);
		}

		private void cellNumberTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// No cell number means forwarding is unchecked and disabled. Typing any character
			// re-enables the checkbox but leaves it unchecked.
			if (cellNumberTextBox.Text.Length == 0)
			{
				forwardCheckBox.Checked = false;
				forwardCheckBox.Enabled = false;
			}
			else
			{
				forwardCheckBox.Enabled = true;
			}
		}

		private void testButton_Click(object sender, System.EventArgs e)
		{
			// do a test query credits with the supplied account/password, and set the results back into the form
			try
			{
					MessageBox.Show(this, messageManager.GetStringResource("OptionsForm.TestMessage"), messageManager.ProductNameString);
				// The test uses the values currently in the boxes, not the saved settings, so an
				// account can be checked before OK.
				QueryCreditsContext	request = new QueryCreditsContext(messageManager);

				this.Cursor = Cursors.WaitCursor;

				request.AccountId = accountTextBox.Text;
				// Uses the same hash rule as okButton_Click, so an untouched box sends the stored
				// hash unchanged.
				if (passwordTextBox.Text == messageManager.CalrarexPasswordHash)
				{
					request.PasswordHash = messageManager.CalrarexPasswordHash;
				}
				else
				{
					request.PasswordHash = GetMd5Sum(passwordTextBox.Text);
				}

				// Under Mono the request's I/O may resume on the thread that started it, so it must not be
				// this one, which waits for it.
				System.Threading.Thread requestThread = new System.Threading.Thread(new System.Threading.ThreadStart(request.DoRequest));
				requestThread.Start();
				// Join blocks this UI thread until DoRequest returns, and the wait cursor shows
				// for that time.
				requestThread.Join();

				this.Cursor = Cursors.Arrow;

				// The outcome is read from the manager's CalrarexCreditCountValid and
				// CalrarexCreditCount after the worker thread has finished.
				if (messageManager.CalrarexCreditCountValid)
				{
					testResultsLabel.Text = string.Format(messageManager.GetStringResource("OptionsForm.TestResultsOK"), messageManager.CalrarexCreditCount);
				}
				else
				{
					testResultsLabel.Text = messageManager.GetStringResource("OptionsForm.TestResultsFailed");
				}
			}
			catch (Exception)
			{
				// Any exception raised on this thread restores the cursor and shows the failure
				// text instead of propagating.
				this.Cursor = Cursors.Arrow;
				testResultsLabel.Text = messageManager.GetStringResource("OptionsForm.TestResultsFailed");
			}
		}

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
	
		}
	}
}
