using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PelleNia
{
	/// <summary>
	/// Summary description for ChatForm.
	/// </summary>
	public class ChatForm : System.Windows.Forms.Form
	{
		[DllImport("USER32.DLL", SetLastError=true)]
			static extern uint FlashWindow(uint hwnd, int bInvert);
		private ButtonXP SendButton;
		private System.Windows.Forms.TextBox MessageTextBox;
		private System.Windows.Forms.Label CharsRemainingLabel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private ButtonXP ClearButton;
		private AxSHDocVw.AxWebBrowser axWebBrowser;
		private System.Windows.Forms.Panel BrowserPanel;
		private string htmlPath;
		private System.Windows.Forms.GroupBox bottomGroupBox;
		private System.Windows.Forms.Label chattingWithLabel;
		private string chattingWithNickList;
		private System.Windows.Forms.Label previewLabel;
		private System.Windows.Forms.Label label2;



		private System.Windows.Forms.CheckBox compressionEnabledCheckBox;
		private System.Windows.Forms.Button abbreviationButton;
		private System.Windows.Forms.ComboBox fontComboBox;
		private System.Windows.Forms.ComboBox fontSizeComboBox;
		private System.Windows.Forms.PictureBox logoPictureBox;
		private string[] htmlFontSizeStrings = {"x-small", "small", "medium", "large", "x-large"};
		private ButtonXP saveButton;
		private System.Windows.Forms.Button loveButton;
		private System.Windows.Forms.Button christmasButton;
		private System.Windows.Forms.Button birthdayButton;
		internal MessageManager messageManager = null;
		public string ChatGroupGuid;
        private System.Windows.Forms.CheckBox unicodeCheckBox;
		private System.Windows.Forms.PictureBox calrarexPictureBox;
		private StringCollection chatHistory = new StringCollection();
		public ArrayList ChattingWith = new ArrayList();
		private System.Windows.Forms.ToolTip chattingWithToolTip;

		public ChatForm()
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChatForm));
			this.SendButton = new ButtonXP();
			this.MessageTextBox = new System.Windows.Forms.TextBox();
			this.axWebBrowser = new AxSHDocVw.AxWebBrowser();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.bottomGroupBox = new System.Windows.Forms.GroupBox();
			this.unicodeCheckBox = new System.Windows.Forms.CheckBox();
			this.calrarexPictureBox = new System.Windows.Forms.PictureBox();
			this.birthdayButton = new System.Windows.Forms.Button();
			this.christmasButton = new System.Windows.Forms.Button();
			this.loveButton = new System.Windows.Forms.Button();
			this.abbreviationButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.previewLabel = new System.Windows.Forms.Label();
			this.compressionEnabledCheckBox = new System.Windows.Forms.CheckBox();
			this.CharsRemainingLabel = new System.Windows.Forms.Label();
			this.ClearButton = new ButtonXP();
			this.BrowserPanel = new System.Windows.Forms.Panel();
			this.chattingWithLabel = new System.Windows.Forms.Label();
			this.fontComboBox = new System.Windows.Forms.ComboBox();
			this.fontSizeComboBox = new System.Windows.Forms.ComboBox();
			this.saveButton = new ButtonXP();
			this.chattingWithToolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).BeginInit();
			this.bottomGroupBox.SuspendLayout();
			this.BrowserPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// SendButton
			// 
			this.SendButton._Image = null;
			this.SendButton.AccessibleDescription = resources.GetString("SendButton.AccessibleDescription");
			this.SendButton.AccessibleName = resources.GetString("SendButton.AccessibleName");
			this.SendButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SendButton.Anchor")));
			this.SendButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.SendButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SendButton.BackgroundImage")));
			this.SendButton.DefaultScheme = false;
			this.SendButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.SendButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SendButton.Dock")));
			this.SendButton.Enabled = ((bool)(resources.GetObject("SendButton.Enabled")));
			this.SendButton.Font = ((System.Drawing.Font)(resources.GetObject("SendButton.Font")));
			this.SendButton.Image = null;
			this.SendButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SendButton.ImeMode")));
			this.SendButton.Location = ((System.Drawing.Point)(resources.GetObject("SendButton.Location")));
			this.SendButton.Name = "SendButton";
			this.SendButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SendButton.RightToLeft")));
			this.SendButton.Scheme = PelleNia.ButtonXP.Schemes.Blue;
			this.SendButton.Size = ((System.Drawing.Size)(resources.GetObject("SendButton.Size")));
			this.SendButton.TabIndex = ((int)(resources.GetObject("SendButton.TabIndex")));
			this.SendButton.Text = resources.GetString("SendButton.Text");
			this.chattingWithToolTip.SetToolTip(this.SendButton, resources.GetString("SendButton.ToolTip"));
			this.SendButton.Visible = ((bool)(resources.GetObject("SendButton.Visible")));
			this.SendButton.Click += new System.EventHandler(this.SendButton_Click);

			// 
			// MessageTextBox
			// 
			this.MessageTextBox.AccessibleDescription = resources.GetString("MessageTextBox.AccessibleDescription");
			this.MessageTextBox.AccessibleName = resources.GetString("MessageTextBox.AccessibleName");
			this.MessageTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MessageTextBox.Anchor")));
			this.MessageTextBox.AutoSize = ((bool)(resources.GetObject("MessageTextBox.AutoSize")));
			this.MessageTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MessageTextBox.BackgroundImage")));
			this.MessageTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MessageTextBox.Dock")));
			this.MessageTextBox.Enabled = ((bool)(resources.GetObject("MessageTextBox.Enabled")));
			this.MessageTextBox.Font = ((System.Drawing.Font)(resources.GetObject("MessageTextBox.Font")));
			this.MessageTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MessageTextBox.ImeMode")));
			this.MessageTextBox.Location = ((System.Drawing.Point)(resources.GetObject("MessageTextBox.Location")));
			this.MessageTextBox.MaxLength = ((int)(resources.GetObject("MessageTextBox.MaxLength")));
			this.MessageTextBox.Multiline = ((bool)(resources.GetObject("MessageTextBox.Multiline")));
			this.MessageTextBox.Name = "MessageTextBox";
			this.MessageTextBox.PasswordChar = ((char)(resources.GetObject("MessageTextBox.PasswordChar")));
			this.MessageTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MessageTextBox.RightToLeft")));
			this.MessageTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("MessageTextBox.ScrollBars")));
			this.MessageTextBox.Size = ((System.Drawing.Size)(resources.GetObject("MessageTextBox.Size")));
			this.MessageTextBox.TabIndex = ((int)(resources.GetObject("MessageTextBox.TabIndex")));
			this.MessageTextBox.Text = resources.GetString("MessageTextBox.Text");
			this.MessageTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("MessageTextBox.TextAlign")));
			this.chattingWithToolTip.SetToolTip(this.MessageTextBox, resources.GetString("MessageTextBox.ToolTip"));
			this.MessageTextBox.Visible = ((bool)(resources.GetObject("MessageTextBox.Visible")));
			this.MessageTextBox.WordWrap = ((bool)(resources.GetObject("MessageTextBox.WordWrap")));
			this.MessageTextBox.TextChanged += new System.EventHandler(this.MessageTextBox_TextChanged);
			// 
			// axWebBrowser
			// 
			this.axWebBrowser.AccessibleDescription = resources.GetString("axWebBrowser.AccessibleDescription");
			this.axWebBrowser.AccessibleName = resources.GetString("axWebBrowser.AccessibleName");
			this.axWebBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("axWebBrowser.Anchor")));
			this.axWebBrowser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("axWebBrowser.BackgroundImage")));
			this.axWebBrowser.ContainingControl = this;
			this.axWebBrowser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("axWebBrowser.Dock")));
			this.axWebBrowser.Enabled = ((bool)(resources.GetObject("axWebBrowser.Enabled")));
			this.axWebBrowser.Font = ((System.Drawing.Font)(resources.GetObject("axWebBrowser.Font")));
			this.axWebBrowser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("axWebBrowser.ImeMode")));
			this.axWebBrowser.Location = ((System.Drawing.Point)(resources.GetObject("axWebBrowser.Location")));
			this.axWebBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser.OcxState")));
			this.axWebBrowser.RightToLeft = ((bool)(resources.GetObject("axWebBrowser.RightToLeft")));
			this.axWebBrowser.Size = ((System.Drawing.Size)(resources.GetObject("axWebBrowser.Size")));
			this.axWebBrowser.TabIndex = ((int)(resources.GetObject("axWebBrowser.TabIndex")));
			this.axWebBrowser.Text = resources.GetString("axWebBrowser.Text");
			this.chattingWithToolTip.SetToolTip(this.axWebBrowser, resources.GetString("axWebBrowser.ToolTip"));
			this.axWebBrowser.Visible = ((bool)(resources.GetObject("axWebBrowser.Visible")));
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.AccessibleDescription = resources.GetString("logoPictureBox.AccessibleDescription");
			this.logoPictureBox.AccessibleName = resources.GetString("logoPictureBox.AccessibleName");
			this.logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("logoPictureBox.Anchor")));
			this.logoPictureBox.BackColor = System.Drawing.Color.White;
			this.logoPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.BackgroundImage")));
			this.logoPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.logoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.logoPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("logoPictureBox.Dock")));
			this.logoPictureBox.Enabled = ((bool)(resources.GetObject("logoPictureBox.Enabled")));
			this.logoPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("logoPictureBox.Font")));
			this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
			this.logoPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("logoPictureBox.ImeMode")));
			this.logoPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("logoPictureBox.Location")));
			this.logoPictureBox.Name = "logoPictureBox";
			this.logoPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("logoPictureBox.RightToLeft")));
			this.logoPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("logoPictureBox.Size")));
			this.logoPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("logoPictureBox.SizeMode")));
			this.logoPictureBox.TabIndex = ((int)(resources.GetObject("logoPictureBox.TabIndex")));
			this.logoPictureBox.TabStop = false;
			this.logoPictureBox.Text = resources.GetString("logoPictureBox.Text");
			this.chattingWithToolTip.SetToolTip(this.logoPictureBox, resources.GetString("logoPictureBox.ToolTip"));
			this.logoPictureBox.Visible = ((bool)(resources.GetObject("logoPictureBox.Visible")));
			this.logoPictureBox.Click += new System.EventHandler(this.logoPictureBox_Click);
			// 
			// bottomGroupBox
			// 
			this.bottomGroupBox.AccessibleDescription = resources.GetString("bottomGroupBox.AccessibleDescription");
			this.bottomGroupBox.AccessibleName = resources.GetString("bottomGroupBox.AccessibleName");
			this.bottomGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bottomGroupBox.Anchor")));
			this.bottomGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.bottomGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bottomGroupBox.BackgroundImage")));
			this.bottomGroupBox.Controls.Add(this.unicodeCheckBox);
			this.bottomGroupBox.Controls.Add(this.calrarexPictureBox);
			this.bottomGroupBox.Controls.Add(this.birthdayButton);
			this.bottomGroupBox.Controls.Add(this.christmasButton);
			this.bottomGroupBox.Controls.Add(this.loveButton);
			this.bottomGroupBox.Controls.Add(this.abbreviationButton);
			this.bottomGroupBox.Controls.Add(this.label2);
			this.bottomGroupBox.Controls.Add(this.previewLabel);
			this.bottomGroupBox.Controls.Add(this.compressionEnabledCheckBox);
			this.bottomGroupBox.Controls.Add(this.CharsRemainingLabel);
			this.bottomGroupBox.Controls.Add(this.MessageTextBox);
			this.bottomGroupBox.Controls.Add(this.SendButton);
			this.bottomGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bottomGroupBox.Dock")));
			this.bottomGroupBox.Enabled = ((bool)(resources.GetObject("bottomGroupBox.Enabled")));
			this.bottomGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("bottomGroupBox.Font")));
			this.bottomGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bottomGroupBox.ImeMode")));
			this.bottomGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("bottomGroupBox.Location")));
			this.bottomGroupBox.Name = "bottomGroupBox";
			this.bottomGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bottomGroupBox.RightToLeft")));
			this.bottomGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("bottomGroupBox.Size")));
			this.bottomGroupBox.TabIndex = ((int)(resources.GetObject("bottomGroupBox.TabIndex")));
			this.bottomGroupBox.TabStop = false;
			this.bottomGroupBox.Text = resources.GetString("bottomGroupBox.Text");
			this.chattingWithToolTip.SetToolTip(this.bottomGroupBox, resources.GetString("bottomGroupBox.ToolTip"));
			this.bottomGroupBox.Visible = ((bool)(resources.GetObject("bottomGroupBox.Visible")));
			// 
			// unicodeCheckBox
			// 
			this.unicodeCheckBox.AccessibleDescription = resources.GetString("unicodeCheckBox.AccessibleDescription");
			this.unicodeCheckBox.AccessibleName = resources.GetString("unicodeCheckBox.AccessibleName");
			this.unicodeCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("unicodeCheckBox.Anchor")));
			this.unicodeCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("unicodeCheckBox.Appearance")));
			this.unicodeCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("unicodeCheckBox.BackgroundImage")));
			this.unicodeCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("unicodeCheckBox.CheckAlign")));
			this.unicodeCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("unicodeCheckBox.Dock")));
			this.unicodeCheckBox.Enabled = ((bool)(resources.GetObject("unicodeCheckBox.Enabled")));
			this.unicodeCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("unicodeCheckBox.FlatStyle")));
			this.unicodeCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("unicodeCheckBox.Font")));
			this.unicodeCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("unicodeCheckBox.Image")));
			this.unicodeCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("unicodeCheckBox.ImageAlign")));
			this.unicodeCheckBox.ImageIndex = ((int)(resources.GetObject("unicodeCheckBox.ImageIndex")));
			this.unicodeCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("unicodeCheckBox.ImeMode")));
			this.unicodeCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("unicodeCheckBox.Location")));
			this.unicodeCheckBox.Name = "unicodeCheckBox";
			this.unicodeCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("unicodeCheckBox.RightToLeft")));
			this.unicodeCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("unicodeCheckBox.Size")));
			this.unicodeCheckBox.TabIndex = ((int)(resources.GetObject("unicodeCheckBox.TabIndex")));
			this.unicodeCheckBox.Text = resources.GetString("unicodeCheckBox.Text");
			this.unicodeCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("unicodeCheckBox.TextAlign")));
			this.chattingWithToolTip.SetToolTip(this.unicodeCheckBox, resources.GetString("unicodeCheckBox.ToolTip"));
			this.unicodeCheckBox.Visible = ((bool)(resources.GetObject("unicodeCheckBox.Visible")));
			this.unicodeCheckBox.CheckedChanged += new System.EventHandler(this.unicodeCheckBox_CheckedChanged);
			// 
			// calrarexPictureBox
			// 
			this.calrarexPictureBox.AccessibleDescription = resources.GetString("calrarexPictureBox.AccessibleDescription");
			this.calrarexPictureBox.AccessibleName = resources.GetString("calrarexPictureBox.AccessibleName");
			this.calrarexPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("calrarexPictureBox.Anchor")));
			this.calrarexPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("calrarexPictureBox.BackgroundImage")));
			this.calrarexPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.calrarexPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("calrarexPictureBox.Dock")));
			this.calrarexPictureBox.Enabled = ((bool)(resources.GetObject("calrarexPictureBox.Enabled")));
			this.calrarexPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("calrarexPictureBox.Font")));
			this.calrarexPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("calrarexPictureBox.Image")));
			this.calrarexPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("calrarexPictureBox.ImeMode")));
			this.calrarexPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("calrarexPictureBox.Location")));
			this.calrarexPictureBox.Name = "calrarexPictureBox";
			this.calrarexPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("calrarexPictureBox.RightToLeft")));
			this.calrarexPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("calrarexPictureBox.Size")));
			this.calrarexPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("calrarexPictureBox.SizeMode")));
			this.calrarexPictureBox.TabIndex = ((int)(resources.GetObject("calrarexPictureBox.TabIndex")));
			this.calrarexPictureBox.TabStop = false;
			this.calrarexPictureBox.Text = resources.GetString("calrarexPictureBox.Text");
			this.chattingWithToolTip.SetToolTip(this.calrarexPictureBox, resources.GetString("calrarexPictureBox.ToolTip"));
			this.calrarexPictureBox.Visible = ((bool)(resources.GetObject("calrarexPictureBox.Visible")));
			this.calrarexPictureBox.Click += new System.EventHandler(this.calrarexPictureBox_Click);
			// 
			// birthdayButton
			// 
			this.birthdayButton.AccessibleDescription = resources.GetString("birthdayButton.AccessibleDescription");
			this.birthdayButton.AccessibleName = resources.GetString("birthdayButton.AccessibleName");
			this.birthdayButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("birthdayButton.Anchor")));
			this.birthdayButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("birthdayButton.BackgroundImage")));
			this.birthdayButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("birthdayButton.Dock")));
			this.birthdayButton.Enabled = ((bool)(resources.GetObject("birthdayButton.Enabled")));
			this.birthdayButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("birthdayButton.FlatStyle")));
			this.birthdayButton.Font = ((System.Drawing.Font)(resources.GetObject("birthdayButton.Font")));
			this.birthdayButton.Image = ((System.Drawing.Image)(resources.GetObject("birthdayButton.Image")));
			this.birthdayButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("birthdayButton.ImageAlign")));
			this.birthdayButton.ImageIndex = ((int)(resources.GetObject("birthdayButton.ImageIndex")));
			this.birthdayButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("birthdayButton.ImeMode")));
			this.birthdayButton.Location = ((System.Drawing.Point)(resources.GetObject("birthdayButton.Location")));
			this.birthdayButton.Name = "birthdayButton";
			this.birthdayButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("birthdayButton.RightToLeft")));
			this.birthdayButton.Size = ((System.Drawing.Size)(resources.GetObject("birthdayButton.Size")));
			this.birthdayButton.TabIndex = ((int)(resources.GetObject("birthdayButton.TabIndex")));
			this.birthdayButton.Text = resources.GetString("birthdayButton.Text");
			this.birthdayButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("birthdayButton.TextAlign")));
			this.chattingWithToolTip.SetToolTip(this.birthdayButton, resources.GetString("birthdayButton.ToolTip"));
			this.birthdayButton.Visible = ((bool)(resources.GetObject("birthdayButton.Visible")));
			this.birthdayButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.birthdayButton_MouseDown);
			// 
			// christmasButton
			// 
			this.christmasButton.AccessibleDescription = resources.GetString("christmasButton.AccessibleDescription");
			this.christmasButton.AccessibleName = resources.GetString("christmasButton.AccessibleName");
			this.christmasButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("christmasButton.Anchor")));
			this.christmasButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("christmasButton.BackgroundImage")));
			this.christmasButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("christmasButton.Dock")));
			this.christmasButton.Enabled = ((bool)(resources.GetObject("christmasButton.Enabled")));
			this.christmasButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("christmasButton.FlatStyle")));
			this.christmasButton.Font = ((System.Drawing.Font)(resources.GetObject("christmasButton.Font")));
			this.christmasButton.Image = ((System.Drawing.Image)(resources.GetObject("christmasButton.Image")));
			this.christmasButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("christmasButton.ImageAlign")));
			this.christmasButton.ImageIndex = ((int)(resources.GetObject("christmasButton.ImageIndex")));
			this.christmasButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("christmasButton.ImeMode")));
			this.christmasButton.Location = ((System.Drawing.Point)(resources.GetObject("christmasButton.Location")));
			this.christmasButton.Name = "christmasButton";
			this.christmasButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("christmasButton.RightToLeft")));
			this.christmasButton.Size = ((System.Drawing.Size)(resources.GetObject("christmasButton.Size")));
			this.christmasButton.TabIndex = ((int)(resources.GetObject("christmasButton.TabIndex")));
			this.christmasButton.Text = resources.GetString("christmasButton.Text");
			this.christmasButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("christmasButton.TextAlign")));
			this.chattingWithToolTip.SetToolTip(this.christmasButton, resources.GetString("christmasButton.ToolTip"));
			this.christmasButton.Visible = ((bool)(resources.GetObject("christmasButton.Visible")));
			this.christmasButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.christmasButton_MouseDown);
			// 
			// loveButton
			// 
			this.loveButton.AccessibleDescription = resources.GetString("loveButton.AccessibleDescription");
			this.loveButton.AccessibleName = resources.GetString("loveButton.AccessibleName");
			this.loveButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("loveButton.Anchor")));
			this.loveButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("loveButton.BackgroundImage")));
			this.loveButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("loveButton.Dock")));
			this.loveButton.Enabled = ((bool)(resources.GetObject("loveButton.Enabled")));
			this.loveButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("loveButton.FlatStyle")));
			this.loveButton.Font = ((System.Drawing.Font)(resources.GetObject("loveButton.Font")));
			this.loveButton.Image = ((System.Drawing.Image)(resources.GetObject("loveButton.Image")));
			this.loveButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("loveButton.ImageAlign")));
			this.loveButton.ImageIndex = ((int)(resources.GetObject("loveButton.ImageIndex")));
			this.loveButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("loveButton.ImeMode")));
			this.loveButton.Location = ((System.Drawing.Point)(resources.GetObject("loveButton.Location")));
			this.loveButton.Name = "loveButton";
			this.loveButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("loveButton.RightToLeft")));
			this.loveButton.Size = ((System.Drawing.Size)(resources.GetObject("loveButton.Size")));
			this.loveButton.TabIndex = ((int)(resources.GetObject("loveButton.TabIndex")));
			this.loveButton.Text = resources.GetString("loveButton.Text");
			this.loveButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("loveButton.TextAlign")));
			this.chattingWithToolTip.SetToolTip(this.loveButton, resources.GetString("loveButton.ToolTip"));
			this.loveButton.Visible = ((bool)(resources.GetObject("loveButton.Visible")));
			this.loveButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.loveButton_MouseDown);
			// 
			// abbreviationButton
			// 
			this.abbreviationButton.AccessibleDescription = resources.GetString("abbreviationButton.AccessibleDescription");
			this.abbreviationButton.AccessibleName = resources.GetString("abbreviationButton.AccessibleName");
			this.abbreviationButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("abbreviationButton.Anchor")));
			this.abbreviationButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("abbreviationButton.BackgroundImage")));
			this.abbreviationButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("abbreviationButton.Dock")));
			this.abbreviationButton.Enabled = ((bool)(resources.GetObject("abbreviationButton.Enabled")));
			this.abbreviationButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("abbreviationButton.FlatStyle")));
			this.abbreviationButton.Font = ((System.Drawing.Font)(resources.GetObject("abbreviationButton.Font")));
			this.abbreviationButton.Image = ((System.Drawing.Image)(resources.GetObject("abbreviationButton.Image")));
			this.abbreviationButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("abbreviationButton.ImageAlign")));
			this.abbreviationButton.ImageIndex = ((int)(resources.GetObject("abbreviationButton.ImageIndex")));
			this.abbreviationButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("abbreviationButton.ImeMode")));
			this.abbreviationButton.Location = ((System.Drawing.Point)(resources.GetObject("abbreviationButton.Location")));
			this.abbreviationButton.Name = "abbreviationButton";
			this.abbreviationButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("abbreviationButton.RightToLeft")));
			this.abbreviationButton.Size = ((System.Drawing.Size)(resources.GetObject("abbreviationButton.Size")));
			this.abbreviationButton.TabIndex = ((int)(resources.GetObject("abbreviationButton.TabIndex")));
			this.abbreviationButton.Text = resources.GetString("abbreviationButton.Text");
			this.abbreviationButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("abbreviationButton.TextAlign")));
			this.chattingWithToolTip.SetToolTip(this.abbreviationButton, resources.GetString("abbreviationButton.ToolTip"));
			this.abbreviationButton.Visible = ((bool)(resources.GetObject("abbreviationButton.Visible")));
			this.abbreviationButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.abbreviationButton_MouseDown);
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
			this.chattingWithToolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// previewLabel
			// 
			this.previewLabel.AccessibleDescription = resources.GetString("previewLabel.AccessibleDescription");
			this.previewLabel.AccessibleName = resources.GetString("previewLabel.AccessibleName");
			this.previewLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("previewLabel.Anchor")));
			this.previewLabel.AutoSize = ((bool)(resources.GetObject("previewLabel.AutoSize")));
			this.previewLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.previewLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("previewLabel.Dock")));
			this.previewLabel.Enabled = ((bool)(resources.GetObject("previewLabel.Enabled")));
			this.previewLabel.Font = ((System.Drawing.Font)(resources.GetObject("previewLabel.Font")));
			this.previewLabel.Image = ((System.Drawing.Image)(resources.GetObject("previewLabel.Image")));
			this.previewLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("previewLabel.ImageAlign")));
			this.previewLabel.ImageIndex = ((int)(resources.GetObject("previewLabel.ImageIndex")));
			this.previewLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("previewLabel.ImeMode")));
			this.previewLabel.Location = ((System.Drawing.Point)(resources.GetObject("previewLabel.Location")));
			this.previewLabel.Name = "previewLabel";
			this.previewLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("previewLabel.RightToLeft")));
			this.previewLabel.Size = ((System.Drawing.Size)(resources.GetObject("previewLabel.Size")));
			this.previewLabel.TabIndex = ((int)(resources.GetObject("previewLabel.TabIndex")));
			this.previewLabel.Text = resources.GetString("previewLabel.Text");
			this.previewLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("previewLabel.TextAlign")));
			this.chattingWithToolTip.SetToolTip(this.previewLabel, resources.GetString("previewLabel.ToolTip"));
			this.previewLabel.UseMnemonic = false;
			this.previewLabel.Visible = ((bool)(resources.GetObject("previewLabel.Visible")));
			// 
			// compressionEnabledCheckBox
			// 
			this.compressionEnabledCheckBox.AccessibleDescription = resources.GetString("compressionEnabledCheckBox.AccessibleDescription");
			this.compressionEnabledCheckBox.AccessibleName = resources.GetString("compressionEnabledCheckBox.AccessibleName");
			this.compressionEnabledCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("compressionEnabledCheckBox.Anchor")));
			this.compressionEnabledCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("compressionEnabledCheckBox.Appearance")));
			this.compressionEnabledCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("compressionEnabledCheckBox.BackgroundImage")));
			this.compressionEnabledCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("compressionEnabledCheckBox.CheckAlign")));
			this.compressionEnabledCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("compressionEnabledCheckBox.Dock")));
			this.compressionEnabledCheckBox.Enabled = ((bool)(resources.GetObject("compressionEnabledCheckBox.Enabled")));
			this.compressionEnabledCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("compressionEnabledCheckBox.FlatStyle")));
			this.compressionEnabledCheckBox.Font = ((System.Drawing.Font)(resources.GetObject("compressionEnabledCheckBox.Font")));
			this.compressionEnabledCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("compressionEnabledCheckBox.Image")));
			this.compressionEnabledCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("compressionEnabledCheckBox.ImageAlign")));
			this.compressionEnabledCheckBox.ImageIndex = ((int)(resources.GetObject("compressionEnabledCheckBox.ImageIndex")));
			this.compressionEnabledCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("compressionEnabledCheckBox.ImeMode")));
			this.compressionEnabledCheckBox.Location = ((System.Drawing.Point)(resources.GetObject("compressionEnabledCheckBox.Location")));
			this.compressionEnabledCheckBox.Name = "compressionEnabledCheckBox";
			this.compressionEnabledCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("compressionEnabledCheckBox.RightToLeft")));
			this.compressionEnabledCheckBox.Size = ((System.Drawing.Size)(resources.GetObject("compressionEnabledCheckBox.Size")));
			this.compressionEnabledCheckBox.TabIndex = ((int)(resources.GetObject("compressionEnabledCheckBox.TabIndex")));
			this.compressionEnabledCheckBox.Text = resources.GetString("compressionEnabledCheckBox.Text");
			this.compressionEnabledCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("compressionEnabledCheckBox.TextAlign")));
			this.chattingWithToolTip.SetToolTip(this.compressionEnabledCheckBox, resources.GetString("compressionEnabledCheckBox.ToolTip"));
			this.compressionEnabledCheckBox.Visible = ((bool)(resources.GetObject("compressionEnabledCheckBox.Visible")));
			this.compressionEnabledCheckBox.CheckedChanged += new System.EventHandler(this.compressionEnabledCheckBox_CheckedChanged);
			// 
			// CharsRemainingLabel
			// 
			this.CharsRemainingLabel.AccessibleDescription = resources.GetString("CharsRemainingLabel.AccessibleDescription");
			this.CharsRemainingLabel.AccessibleName = resources.GetString("CharsRemainingLabel.AccessibleName");
			this.CharsRemainingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CharsRemainingLabel.Anchor")));
			this.CharsRemainingLabel.AutoSize = ((bool)(resources.GetObject("CharsRemainingLabel.AutoSize")));
			this.CharsRemainingLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CharsRemainingLabel.Dock")));
			this.CharsRemainingLabel.Enabled = ((bool)(resources.GetObject("CharsRemainingLabel.Enabled")));
			this.CharsRemainingLabel.Font = ((System.Drawing.Font)(resources.GetObject("CharsRemainingLabel.Font")));
			this.CharsRemainingLabel.Image = ((System.Drawing.Image)(resources.GetObject("CharsRemainingLabel.Image")));
			this.CharsRemainingLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CharsRemainingLabel.ImageAlign")));
			this.CharsRemainingLabel.ImageIndex = ((int)(resources.GetObject("CharsRemainingLabel.ImageIndex")));
			this.CharsRemainingLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CharsRemainingLabel.ImeMode")));
			this.CharsRemainingLabel.Location = ((System.Drawing.Point)(resources.GetObject("CharsRemainingLabel.Location")));
			this.CharsRemainingLabel.Name = "CharsRemainingLabel";
			this.CharsRemainingLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CharsRemainingLabel.RightToLeft")));
			this.CharsRemainingLabel.Size = ((System.Drawing.Size)(resources.GetObject("CharsRemainingLabel.Size")));
			this.CharsRemainingLabel.TabIndex = ((int)(resources.GetObject("CharsRemainingLabel.TabIndex")));
			this.CharsRemainingLabel.Text = resources.GetString("CharsRemainingLabel.Text");
			this.CharsRemainingLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CharsRemainingLabel.TextAlign")));
			this.chattingWithToolTip.SetToolTip(this.CharsRemainingLabel, resources.GetString("CharsRemainingLabel.ToolTip"));
			this.CharsRemainingLabel.Visible = ((bool)(resources.GetObject("CharsRemainingLabel.Visible")));
			// 
			// ClearButton
			// 
			this.ClearButton._Image = null;
			 
			this.ClearButton.AccessibleDescription = resources.GetString("ClearButton.AccessibleDescription");
			this.ClearButton.AccessibleName = resources.GetString("ClearButton.AccessibleName");
			this.ClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ClearButton.Anchor")));
			this.ClearButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.ClearButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ClearButton.BackgroundImage")));
			this.ClearButton.DefaultScheme = false;
			this.ClearButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.ClearButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ClearButton.Dock")));
			this.ClearButton.Enabled = ((bool)(resources.GetObject("ClearButton.Enabled")));
			this.ClearButton.Font = ((System.Drawing.Font)(resources.GetObject("ClearButton.Font")));
			this.ClearButton.Image = null;
			this.ClearButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ClearButton.ImeMode")));
			this.ClearButton.Location = ((System.Drawing.Point)(resources.GetObject("ClearButton.Location")));
			this.ClearButton.Name = "ClearButton";
			this.ClearButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ClearButton.RightToLeft")));
			this.ClearButton.Scheme = PelleNia.ButtonXP.Schemes.Blue;
			this.ClearButton.Size = ((System.Drawing.Size)(resources.GetObject("ClearButton.Size")));
			this.ClearButton.TabIndex = ((int)(resources.GetObject("ClearButton.TabIndex")));
			this.ClearButton.Text = resources.GetString("ClearButton.Text");
			this.chattingWithToolTip.SetToolTip(this.ClearButton, resources.GetString("ClearButton.ToolTip"));
			this.ClearButton.Visible = ((bool)(resources.GetObject("ClearButton.Visible")));
			this.ClearButton.Click += new EventHandler(this.ClearButton_Click);
			
			// 
			// BrowserPanel
			// 
			this.BrowserPanel.AccessibleDescription = resources.GetString("BrowserPanel.AccessibleDescription");
			this.BrowserPanel.AccessibleName = resources.GetString("BrowserPanel.AccessibleName");
			this.BrowserPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BrowserPanel.Anchor")));
			this.BrowserPanel.AutoScroll = ((bool)(resources.GetObject("BrowserPanel.AutoScroll")));
			this.BrowserPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("BrowserPanel.AutoScrollMargin")));
			this.BrowserPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("BrowserPanel.AutoScrollMinSize")));
			this.BrowserPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BrowserPanel.BackgroundImage")));
			this.BrowserPanel.Controls.Add(this.axWebBrowser);
			this.BrowserPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BrowserPanel.Dock")));
			this.BrowserPanel.Enabled = ((bool)(resources.GetObject("BrowserPanel.Enabled")));
			this.BrowserPanel.Font = ((System.Drawing.Font)(resources.GetObject("BrowserPanel.Font")));
			this.BrowserPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BrowserPanel.ImeMode")));
			this.BrowserPanel.Location = ((System.Drawing.Point)(resources.GetObject("BrowserPanel.Location")));
			this.BrowserPanel.Name = "BrowserPanel";
			this.BrowserPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BrowserPanel.RightToLeft")));
			this.BrowserPanel.Size = ((System.Drawing.Size)(resources.GetObject("BrowserPanel.Size")));
			this.BrowserPanel.TabIndex = ((int)(resources.GetObject("BrowserPanel.TabIndex")));
			this.BrowserPanel.Text = resources.GetString("BrowserPanel.Text");
			this.chattingWithToolTip.SetToolTip(this.BrowserPanel, resources.GetString("BrowserPanel.ToolTip"));
			this.BrowserPanel.Visible = ((bool)(resources.GetObject("BrowserPanel.Visible")));
			// 
			// chattingWithLabel
			// 
			this.chattingWithLabel.AccessibleDescription = resources.GetString("chattingWithLabel.AccessibleDescription");
			this.chattingWithLabel.AccessibleName = resources.GetString("chattingWithLabel.AccessibleName");
			this.chattingWithLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chattingWithLabel.Anchor")));
			this.chattingWithLabel.AutoSize = ((bool)(resources.GetObject("chattingWithLabel.AutoSize")));
			this.chattingWithLabel.BackColor = System.Drawing.Color.Transparent;
			this.chattingWithLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chattingWithLabel.Dock")));
			this.chattingWithLabel.Enabled = ((bool)(resources.GetObject("chattingWithLabel.Enabled")));
			this.chattingWithLabel.Font = ((System.Drawing.Font)(resources.GetObject("chattingWithLabel.Font")));
			this.chattingWithLabel.Image = ((System.Drawing.Image)(resources.GetObject("chattingWithLabel.Image")));
			this.chattingWithLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chattingWithLabel.ImageAlign")));
			this.chattingWithLabel.ImageIndex = ((int)(resources.GetObject("chattingWithLabel.ImageIndex")));
			this.chattingWithLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chattingWithLabel.ImeMode")));
			this.chattingWithLabel.Location = ((System.Drawing.Point)(resources.GetObject("chattingWithLabel.Location")));
			this.chattingWithLabel.Name = "chattingWithLabel";
			this.chattingWithLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chattingWithLabel.RightToLeft")));
			this.chattingWithLabel.Size = ((System.Drawing.Size)(resources.GetObject("chattingWithLabel.Size")));
			this.chattingWithLabel.TabIndex = ((int)(resources.GetObject("chattingWithLabel.TabIndex")));
			this.chattingWithLabel.Text = resources.GetString("chattingWithLabel.Text");
			this.chattingWithLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chattingWithLabel.TextAlign")));
			this.chattingWithToolTip.SetToolTip(this.chattingWithLabel, resources.GetString("chattingWithLabel.ToolTip"));
			this.chattingWithLabel.Visible = ((bool)(resources.GetObject("chattingWithLabel.Visible")));
			// 
			// fontComboBox
			// 
			this.fontComboBox.AccessibleDescription = resources.GetString("fontComboBox.AccessibleDescription");
			this.fontComboBox.AccessibleName = resources.GetString("fontComboBox.AccessibleName");
			this.fontComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fontComboBox.Anchor")));
			this.fontComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fontComboBox.BackgroundImage")));
			this.fontComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fontComboBox.Dock")));
			this.fontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fontComboBox.Enabled = ((bool)(resources.GetObject("fontComboBox.Enabled")));
			this.fontComboBox.Font = ((System.Drawing.Font)(resources.GetObject("fontComboBox.Font")));
			this.fontComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fontComboBox.ImeMode")));
			this.fontComboBox.IntegralHeight = ((bool)(resources.GetObject("fontComboBox.IntegralHeight")));
			this.fontComboBox.ItemHeight = ((int)(resources.GetObject("fontComboBox.ItemHeight")));
			this.fontComboBox.Items.AddRange(new object[] {
															  resources.GetString("fontComboBox.Items"),
															  resources.GetString("fontComboBox.Items1"),
															  resources.GetString("fontComboBox.Items2"),
															  resources.GetString("fontComboBox.Items3"),
															  resources.GetString("fontComboBox.Items4"),
															  resources.GetString("fontComboBox.Items5"),
															  resources.GetString("fontComboBox.Items6")});
			this.fontComboBox.Location = ((System.Drawing.Point)(resources.GetObject("fontComboBox.Location")));
			this.fontComboBox.MaxDropDownItems = ((int)(resources.GetObject("fontComboBox.MaxDropDownItems")));
			this.fontComboBox.MaxLength = ((int)(resources.GetObject("fontComboBox.MaxLength")));
			this.fontComboBox.Name = "fontComboBox";
			this.fontComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fontComboBox.RightToLeft")));
			this.fontComboBox.Size = ((System.Drawing.Size)(resources.GetObject("fontComboBox.Size")));
			this.fontComboBox.TabIndex = ((int)(resources.GetObject("fontComboBox.TabIndex")));
			this.fontComboBox.Text = resources.GetString("fontComboBox.Text");
			this.chattingWithToolTip.SetToolTip(this.fontComboBox, resources.GetString("fontComboBox.ToolTip"));
			this.fontComboBox.Visible = ((bool)(resources.GetObject("fontComboBox.Visible")));
			this.fontComboBox.SelectedIndexChanged += new System.EventHandler(this.fontComboBox_SelectedIndexChanged);
			// 
			// fontSizeComboBox
			// 
			this.fontSizeComboBox.AccessibleDescription = resources.GetString("fontSizeComboBox.AccessibleDescription");
			this.fontSizeComboBox.AccessibleName = resources.GetString("fontSizeComboBox.AccessibleName");
			this.fontSizeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fontSizeComboBox.Anchor")));
			this.fontSizeComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fontSizeComboBox.BackgroundImage")));
			this.fontSizeComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fontSizeComboBox.Dock")));
			this.fontSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fontSizeComboBox.Enabled = ((bool)(resources.GetObject("fontSizeComboBox.Enabled")));
			this.fontSizeComboBox.Font = ((System.Drawing.Font)(resources.GetObject("fontSizeComboBox.Font")));
			this.fontSizeComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fontSizeComboBox.ImeMode")));
			this.fontSizeComboBox.IntegralHeight = ((bool)(resources.GetObject("fontSizeComboBox.IntegralHeight")));
			this.fontSizeComboBox.ItemHeight = ((int)(resources.GetObject("fontSizeComboBox.ItemHeight")));
			this.fontSizeComboBox.Items.AddRange(new object[] {
																  resources.GetString("fontSizeComboBox.Items"),
																  resources.GetString("fontSizeComboBox.Items1"),
																  resources.GetString("fontSizeComboBox.Items2"),
																  resources.GetString("fontSizeComboBox.Items3"),
																  resources.GetString("fontSizeComboBox.Items4")});
			this.fontSizeComboBox.Location = ((System.Drawing.Point)(resources.GetObject("fontSizeComboBox.Location")));
			this.fontSizeComboBox.MaxDropDownItems = ((int)(resources.GetObject("fontSizeComboBox.MaxDropDownItems")));
			this.fontSizeComboBox.MaxLength = ((int)(resources.GetObject("fontSizeComboBox.MaxLength")));
			this.fontSizeComboBox.Name = "fontSizeComboBox";
			this.fontSizeComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fontSizeComboBox.RightToLeft")));
			this.fontSizeComboBox.Size = ((System.Drawing.Size)(resources.GetObject("fontSizeComboBox.Size")));
			this.fontSizeComboBox.TabIndex = ((int)(resources.GetObject("fontSizeComboBox.TabIndex")));
			this.fontSizeComboBox.Text = resources.GetString("fontSizeComboBox.Text");
			this.chattingWithToolTip.SetToolTip(this.fontSizeComboBox, resources.GetString("fontSizeComboBox.ToolTip"));
			this.fontSizeComboBox.Visible = ((bool)(resources.GetObject("fontSizeComboBox.Visible")));
			this.fontSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.fontSizeComboBox_SelectedIndexChanged);
			// 
			// saveButton
			// 
			this.saveButton._Image = null;
			 
			this.saveButton.AccessibleDescription = resources.GetString("saveButton.AccessibleDescription");
			this.saveButton.AccessibleName = resources.GetString("saveButton.AccessibleName");
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("saveButton.Anchor")));
			this.saveButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)));
			this.saveButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("saveButton.BackgroundImage")));
			this.saveButton.DefaultScheme = false;
			this.saveButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.saveButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("saveButton.Dock")));
			this.saveButton.Enabled = ((bool)(resources.GetObject("saveButton.Enabled")));
			this.saveButton.Font = ((System.Drawing.Font)(resources.GetObject("saveButton.Font")));
			this.saveButton.Image = null;
			this.saveButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("saveButton.ImeMode")));
			this.saveButton.Location = ((System.Drawing.Point)(resources.GetObject("saveButton.Location")));
			this.saveButton.Name = "saveButton";
			this.saveButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("saveButton.RightToLeft")));
			this.saveButton.Scheme = PelleNia.ButtonXP.Schemes.Blue;
			this.saveButton.Size = ((System.Drawing.Size)(resources.GetObject("saveButton.Size")));
			this.saveButton.TabIndex = ((int)(resources.GetObject("saveButton.TabIndex")));
			this.saveButton.Text = resources.GetString("saveButton.Text");
			this.chattingWithToolTip.SetToolTip(this.saveButton, resources.GetString("saveButton.ToolTip"));
			this.saveButton.Visible = ((bool)(resources.GetObject("saveButton.Visible")));
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			
			// 
			// ChatForm
			// 
			this.AcceptButton = this.SendButton;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.fontSizeComboBox);
			this.Controls.Add(this.fontComboBox);
			this.Controls.Add(this.chattingWithLabel);
			this.Controls.Add(this.BrowserPanel);
			this.Controls.Add(this.ClearButton);
			this.Controls.Add(this.bottomGroupBox);
			this.Controls.Add(this.logoPictureBox);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ChatForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.chattingWithToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ChatForm_Closing);
			this.Load += new System.EventHandler(this.ChatForm_Load);
			this.Activated += new System.EventHandler(this.ChatForm_Activated);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ChatForm_Paint);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser)).EndInit();
			this.bottomGroupBox.ResumeLayout(false);
			this.BrowserPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void RenderHTML() {
			
			if (htmlPath == null) return;
			
			if (chatHistory.Count > 0) {
				chatHistory.RemoveAt(0);
				chatHistory.Insert(0, 
					String.Format(messageManager.GetStringResource("ChatForm.WelcomeHtml"), 
					fontComboBox.SelectedItem.ToString(), 
					(fontSizeComboBox.SelectedIndex+1).ToString(), 
					chattingWithNickList
					)  // String.Format
				);  // Insert()
			}

			RenderHTMLToFile(htmlPath);

			// show it in the browser
			Object URL;
			object Flags, TargetFrameName, PostData, Headers;

			try {
				URL = "file://"+htmlPath;
				Flags = "";
				TargetFrameName = "";
				PostData = "";
				Headers = "";
				axWebBrowser.Navigate2(
					ref URL, ref Flags, ref TargetFrameName, 
					ref PostData, ref Headers);				
			}
			catch (Exception ex) {
				MessageBox.Show(this, ex.Message, messageManager.ProductNameString);
			}
		}

		private void RenderHTMLToFile(String htmlPath) {

			if (htmlPath == null) return;

			StreamWriter htmlWriter = File.CreateText(htmlPath);
			
			lock(chatHistory) {
				foreach(String str in chatHistory) {
					htmlWriter.WriteLine(str);
				}
			}

			htmlWriter.WriteLine("<a name=eof></a>");
			htmlWriter.Close();

		}

		private void ChatForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			messageManager.PaintGradient(this, e);
		}

		public static String GetPrefixText(MessageManager mm) {
			return String.Format(mm.GetStringResource("ChatForm.MessagePrefix"), mm.UserNickname);
		}
		 

		private void UpdateCharsRemainingLabel()
		{
			int remaining = 0;
			if (compressionEnabledCheckBox.Checked)
			{
				previewLabel.Text = GetPrefixText(messageManager) + TextCompress.CompressString(MessageTextBox.Text);
			}
			else
			{
				previewLabel.Text = GetPrefixText(messageManager) + MessageTextBox.Text;
			}
			remaining = messageManager.MaxMessageLength - previewLabel.Text.Length;
			if (remaining < 0)
			{
				SendButton.Enabled = false;
				CharsRemainingLabel.ForeColor = Color.Red;
			}
			else
			{
				SendButton.Enabled = true;
				CharsRemainingLabel.ForeColor = Color.Black;
			}
			String printString;
			if (remaining == 1) {
				printString = messageManager.GetStringResource("ChatForm.OneCharsRemaining");
			}
			else {
				printString = messageManager.GetStringResource("ChatForm.CharsRemaining");
			}
			CharsRemainingLabel.Text = String.Format(printString, remaining.ToString());
		}
		
		private void MessageTextBox_TextChanged(object sender, System.EventArgs e)
		{
			UpdateCharsRemainingLabel();
		}
		
		private void SendButton_Click(object sender, System.EventArgs e)
		{
			int retry;

			if (MessageTextBox.Text.Length == 0) return;
			
			retry = messageManager.SendMessageThrottleCheck();
			if (retry > 0) {
				MessageBox.Show(this,
					String.Format(messageManager.GetStringResource("App.Throttled"), 
					messageManager.MaxMessagesPerHour, retry), 
					messageManager.ProductNameString);
				return;
			}

			string SendText = MessageTextBox.Text;

			if (compressionEnabledCheckBox.Checked)
			{
				SendText = TextCompress.CompressString(SendText);
			}

			String sendingMessage = messageManager.GetStringResource("ChatForm.SendingMessage");
			string displayText = String.Format(sendingMessage, 
				HttpUtility.HtmlEncode(messageManager.UserNickname), 
				HttpUtility.HtmlEncode(SendText) );
			AppendTextToHTML(displayText);

			int i = 0;
			foreach (Contact con in ChattingWith) {
				SendMessageContext smc = new SendMessageContext(messageManager);
				smc.DestinationPhoneNumber = Contact.StripPhoneNumber(con.PhoneNumber);
                smc.DestinationContact = con;
				smc.TargetForm = this;
				smc.AllowPeerToPeer = true;
				smc.MessageText = GetPrefixText(messageManager) + SendText;
				if (ChatGroupGuid != null) {
					smc.ContextString = ChatGroupGuid;
				}
				messageManager.QueueMessage(smc);

				i++;
				if (i >= 10) { break; }		// only allow 10 messages at a time
			}

			MessageTextBox.Clear();
		}
		
		private void ChatForm_Load(object sender, System.EventArgs e)
		{
			if (!messageManager.SupportUnicode) {
				unicodeCheckBox.Visible = false;
			}
			logoPictureBox.Image = messageManager.BrandingLogoImage;
			calrarexPictureBox.Image = messageManager.CalrarexLogoImage;
			this.Icon = messageManager.AppIcon;

			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer, true);

			bool foundFont = false;
			foreach (object fontItem in fontComboBox.Items) {
				if ((String)fontItem == messageManager.ChatFontName) {
					foundFont = true;
					fontComboBox.SelectedItem = fontItem;
					break;
				}
			}
			if (foundFont == false) {
				fontComboBox.SelectedIndex = 0;
			}

			unicodeCheckBox.Checked = messageManager.UseUnicode;

			foundFont = false;
			for (int i=0; i<htmlFontSizeStrings.Length; i++) {
				if (messageManager.ChatFontSize == htmlFontSizeStrings[i]) {
					fontSizeComboBox.SelectedIndex = i;
					foundFont = true;
					break;
				} 
			}
			if (foundFont == false) {
				fontSizeComboBox.SelectedIndex = 1;
			}

			// Build a string of nicknames, separated by commas
			bool commaFlag = false;
			foreach (Contact con in ChattingWith) {
				string nick = con.Nick;
				if (nick == null || nick.Length == 0) {
					nick = con.PhoneNumber;
				}
				if (commaFlag) {
					chattingWithNickList += ", " + nick;
				} else {
					chattingWithNickList = nick;
					commaFlag = true;
				}
			}

			if (!messageManager.IncludeJalvoVio) {
				loveButton.Hide();
				birthdayButton.Hide();
				christmasButton.Hide();
				abbreviationButton.Left = loveButton.Left;
			}

			string appDataPath = Path.Combine(Application.UserAppDataPath, "..");
			
			// Create conversation path if it does not exist
			string outDir = Path.Combine(appDataPath, "Conversations");
			if (!System.IO.Directory.Exists(outDir)) {
				System.IO.Directory.CreateDirectory(outDir);
			}

			if (ChatGroupGuid != null && ChatGroupGuid.Length > 0) {
				htmlPath = Path.Combine(outDir, ChatGroupGuid + ".html");
			} else {
				// encode with same calling convention as IE
				String converted = chattingWithNickList;
				// URL encode first
				converted = converted.Replace("&", "&amp;");
				converted = converted.Replace(":", "&cln;");
				converted = converted.Replace("<", "&lt;");
				converted = converted.Replace(">", "&gt;");
				converted = converted.Replace("/", "&fs;");
				converted = converted.Replace(@"\", "&bs;");
				converted = converted.Replace("\"", "&quot;");
				converted = converted.Replace("?", "&qm;");
				converted = converted.Replace("|", "&pip;");
				converted = converted.Replace("*", "&as;");
				htmlPath = Path.Combine(outDir, converted + ".html");
			}
			
			if (messageManager.SaveChatHistory) {
				if (File.Exists(htmlPath)) {
					StreamReader htmlReader = File.OpenText(htmlPath);
					String lineStr;
					while((lineStr = htmlReader.ReadLine())!=null) {
						chatHistory.Add(lineStr);
					}
					htmlReader.Close();
				}
			}

			if (chatHistory.Count == 0) {
				chatHistory.Add(
					String.Format(messageManager.GetStringResource("ChatForm.WelcomeHtml"), fontComboBox.SelectedItem.ToString(), 
					(fontSizeComboBox.SelectedIndex+1).ToString(), chattingWithNickList)  // String.Format
				);
			}
			
			RenderHTML();

			this.Text = messageManager.ProductNameString + " - " + chattingWithNickList;

			String chattingWithText = messageManager.GetStringResource("ChatForm.ChattingWith");
			SetChattingWithLabel(String.Format(chattingWithText, chattingWithNickList));
			
			lock(messageManager.ChatForms.SyncRoot) messageManager.ChatForms.Add(this);
			UpdateCharsRemainingLabel();

			// load up the contact icon, if it is there
			if (messageManager.ShowUserPictureInChat) {
				logoPictureBox.Anchor =  AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right; 
				LoadContactImage();
			}

		}

		private void SetChattingWithLabel(String labelText) {
			
			chattingWithLabel.CreateGraphics().Dispose();
			chattingWithToolTip.SetToolTip(chattingWithLabel, labelText);

            chattingWithLabel.Text = labelText;
		}
 
		private void LoadContactImage() {
			
			if(ChattingWith.Count == 1) {
				
				bool imageLoaded = false;
				try {
					Contact con = (Contact)ChattingWith[0];
					if(con.ContactImage != null && con.ContactImage.Length > 0) {
						// The image reads its stream for as long as it lives: a copy of the file in memory.
						Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(con.ContactImage)));
						EditContactForm.ScaleImageToPictureBox(logoPictureBox, image);
						imageLoaded = true;
					}
				} catch (Exception) {
					// ignore exception
				}
				if (!imageLoaded) {
					EditContactForm.ScaleImageToPictureBox(logoPictureBox, messageManager.NoUserImageImage);
				}

				logoPictureBox.SizeMode = PictureBoxSizeMode.Normal;
				logoPictureBox.BorderStyle = BorderStyle.None;
				logoPictureBox.BackColor = Color.Transparent;
				
			} else {
				// hide the control so it doesn't take up space
				logoPictureBox.Visible = false;
			}
		}
		
		private void ClearButton_Click(object sender, System.EventArgs e)
		{
			chatHistory.Clear();
			chatHistory.Add(
				String.Format(messageManager.GetStringResource("ChatForm.WelcomeHtml"), fontComboBox.SelectedItem.ToString(), 
				(fontSizeComboBox.SelectedIndex+1).ToString(), chattingWithNickList)  // String.Format
			);
			RenderHTML();
		}
		
		private void OptionsButton_Click(object sender, System.EventArgs e)
		{
		}
		
		private void ChatForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			lock(messageManager.ChatForms.SyncRoot) messageManager.ChatForms.Remove(this);
		}

		private void AddToChatHistory(string Msg) {
			chatHistory.Add("<p><font color=#a0a0a0 size=-2>"+
				DateTime.Now.ToShortTimeString()+" </font> "+
				Msg +"</p>");
		}

		public void ReceiptAcknowledgement(string PhoneNumber) {

			PhoneNumber = Contact.StripPhoneNumber(PhoneNumber);

			Contact con = messageManager.ContactList.FindByPhoneNumber(PhoneNumber);
			String displayName = PhoneNumber;
			if (con != null) {
				displayName = con.Nick;
			}
			if (PhoneNumber == messageManager.UserCellNumber) {
				displayName = messageManager.UserNickname;
			}

			AddToChatHistory(String.Format(messageManager.GetStringResource("ChatForm.PhoneReceivedMessage"), 
				HttpUtility.HtmlEncode(displayName)));
			RenderHTML();
		}
		
		public delegate void ReceiptAcknowledgementDelegate(string PhoneNumber);
		
		public void DeliveryNotification(string PhoneNumber, string NotifyType) {
			if (NotifyType == "BUSY" || NotifyType == "FAIL") {
				PhoneNumber = Contact.StripPhoneNumber(PhoneNumber);
				AddToChatHistory(String.Format(messageManager.GetStringResource("SendMessageContext.NoSources"), HttpUtility.HtmlEncode(PhoneNumber)));
				RenderHTML();
			}
		}
		
		public delegate void DeliveryNotificationDelegate(string PhoneNumber, string NotifyType);
		
		public delegate void AppendTextToHTMLDelegate(string MessageText);

		public void AppendTextToHTML(string MessageText) {
			AddToChatHistory(MessageText);
			RenderHTML();
		}

		public delegate void MessageResponseDelegate(string PhoneNumber, string MessageText);

		public void MessageResponse(string PhoneNumber, string MessageText) {
			PhoneNumber = Contact.StripPhoneNumber(PhoneNumber);
			AddMessageFromUser(PhoneNumber + " " + MessageText);

			try {
				// loaded here, so that a missing file fails here and not on the player's own thread
				System.Media.SoundPlayer player = new System.Media.SoundPlayer(messageManager.MessageArrivedWaveFile);
				player.Load();
				player.Play();
			} catch (Exception) {
				// no sound when the wave file is missing
			}
			FlashWindow(uint.Parse(this.Handle.ToString()), 1);

			if (messageManager.UseTextToSpeech) {
				new SpeechLib.SpVoice().Speak(MessageText, SpeechLib.SpeechVoiceSpeakFlags.SVSFlagsAsync);
			}

			// away from the computer: pass it on to the user's own phone, replies come back as FWDFROM
			if (messageManager.UseIdleTracking && messageManager.IsUserIdle) {
				string userCell = Contact.StripPhoneNumber(messageManager.UserCellNumber);
				// the user's own replies from that phone are not sent back to it
				if (PhoneNumber == userCell) return;

				Contact con = messageManager.ContactList.FindByPhoneNumber(PhoneNumber);
				string nick = PhoneNumber;
				if (con != null) {
					nick = con.Nick;
				}

				SendMessageContext smc = new SendMessageContext(messageManager);
				smc.DestinationPhoneNumber = userCell;
				smc.TargetForm = this;
				smc.ReceiptRequested = false;
				smc.MessageText = String.Format(messageManager.GetStringResource("ChatForm.MessagePrefix"), nick) + MessageText;
				smc.ContextString = "FWDFROM " + PhoneNumber;
				messageManager.QueueMessage(smc);
			}
		}
		
		public delegate void ServerMessageDelegate(string Type, string MessageBody);
		
		public void ServerMessage(string Type, string MessageBody) {
			switch (Type) {
				case "100": // informational
					break;
				case "201":
					AddMessageFromUser(MessageBody);
					break;
				case "200":
					AddToChatHistory(HttpUtility.HtmlEncode(MessageBody) + "<br>");
					break;
				case "500": // error
					AddToChatHistory(String.Format(
						messageManager.GetStringResource("ChatForm.GenericErrorMessage"), 
						HttpUtility.HtmlEncode(MessageBody)));
					break;
			}
			RenderHTML();
		}

		private void AddMessageFromUser(string Msg) {
			int position = Msg.IndexOf(" ");
			string PhoneNumber = Msg.Substring(0, position);
			string MessageText = Msg.Substring(position + 1);

			// find the contact to display the nickname
			PhoneNumber = Contact.StripPhoneNumber(PhoneNumber);
			Contact con = messageManager.ContactList.FindByPhoneNumber(PhoneNumber);
			if (con != null) {
				PhoneNumber = con.Nick;
			}

			String msgPrefix = messageManager.GetStringResource("ChatForm.MessageFromUser");
			string AddedHTML = String.Format(msgPrefix, HttpUtility.HtmlEncode(PhoneNumber), 
				HttpUtility.HtmlEncode(MessageText));
			AddToChatHistory(AddedHTML);
			RenderHTML();
		}
	
		private void compressionEnabledCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			MessageTextBox_TextChanged(this, null);
		}
		
		private void abbreviationButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			AbbreviationForm abbrevForm = new AbbreviationForm();
			if (abbrevForm.ShowDialog(abbreviationButton) == DialogResult.OK) {
				MessageTextBox.SelectedText = abbrevForm.SelectedAbbreviation + " ";
			}
		}

		private void fontComboBox_SelectedIndexChanged(object sender, System.EventArgs e) {
			messageManager.ChatFontName = fontComboBox.SelectedItem.ToString();
			messageManager.WriteSettings();
			RenderHTML();
		}

		private void fontSizeComboBox_SelectedIndexChanged(object sender, System.EventArgs e) {
			messageManager.ChatFontSize = this.htmlFontSizeStrings[fontSizeComboBox.SelectedIndex];
			messageManager.WriteSettings();
			RenderHTML();
		}

		private void logoPictureBox_Click(object sender, System.EventArgs e) {
			if (messageManager.ShowUserPictureInChat) {
				if (ChattingWith.Count == 1) {
					Contact c = (Contact)ChattingWith[0];
					EditContactForm ecf = new EditContactForm();
					ecf.messageManager = this.messageManager;
					ecf.ContactToEdit = c;
					ecf.ShowDialog(this);
					LoadContactImage();
				}
			} else {
				System.Diagnostics.Process.Start(messageManager.ProductUrlString);
			}
		}

		private void ChatForm_Activated(object sender, System.EventArgs e) {
			// focus message box whenever we activate the chat window
			MessageTextBox.Focus();
		}

		private void saveButton_Click(object sender, System.EventArgs e) {

			// Read the contents of chatHistory and write it to disk
			string chatFileName = chattingWithNickList.Replace(":", "_");
			chatFileName = chatFileName.Replace("<", "_");
			chatFileName = chatFileName.Replace(">", "_");
			chatFileName = chatFileName.Replace("/", "_");
			chatFileName = chatFileName.Replace(@"\", "_");
			chatFileName = chatFileName.Replace("?", "_");
			chatFileName = chatFileName.Replace("|", "_");
			chatFileName = chatFileName.Replace("\"", "_");
			chatFileName = chatFileName.Replace("*", "_");
			
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.FileName = String.Format(
				messageManager.GetStringResource("ChatForm.SaveHtmlFileName"),
				chatFileName, DateTime.Now
				);
			saveFileDialog.Filter = messageManager.GetStringResource("ChatForm.SaveHtmlFilter");
			saveFileDialog.FilterIndex = 0;
			saveFileDialog.InitialDirectory = 
				Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
				RenderHTMLToFile(saveFileDialog.FileName);
			}
		}

		private void scrollTimer_Tick(object sender, System.EventArgs e) {

		}

		private void loveButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			ShowGreetingsPopup(loveButton, "AmericanGreetings.Love");
		}

		private void christmasButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			ShowGreetingsPopup(christmasButton, "AmericanGreetings.Christmas");
		}

		private void birthdayButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			ShowGreetingsPopup(birthdayButton, "AmericanGreetings.Birthday");
		}

		private void ShowGreetingsPopup(IWin32Window owner, string Type) {
			GreetingForm gf = new GreetingForm();
			gf.GreetingType = Type;
			gf.messageManager = messageManager;
			if (gf.ShowDialog(owner) == DialogResult.OK) {
				MessageTextBox.Text = gf.SelectedGreeting;
			}
		}

        private void unicodeCheckBox_CheckedChanged(object sender, System.EventArgs e) {
            messageManager.UseUnicode = unicodeCheckBox.Checked;
			UpdateCharsRemainingLabel();
        }

		private void calrarexPictureBox_Click(object sender, System.EventArgs e) {
			System.Diagnostics.Process.Start(messageManager.CalrarexUrlString);
		}
	}
}
