/*
 * Lists the RSS feeds with check boxes, queues feeds the user adds, and saves only when OK is
 * pressed. Load fills one row per feed in RssDB.SubscribedFeeds.Feeds, checked as that feed's
 * Subscribed flag, and sets the idle box. Add validates both fields, appends the address and name
 * pair to newFeeds and appends a checked row. OK maps rows back by index: the first rows go to the
 * known feeds and the later rows, in order, to newFeeds through AddFeed. Then it saves the idle
 * flag and calls WriteSettings. Rows are only ever appended, never removed, which keeps this index
 * mapping valid.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RssObjects;

namespace PelleNia
{
	/// <summary>
	/// Lets the user pick the RSS feeds sent as alerts, add feeds, and choose idle-only alerts.
	/// </summary>
	public class FeedForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Supplies the strings, icon, gradient painting, RssDB and WriteSettings used here; the
		/// caller assigns it.
		/// </summary>
		public MessageManager messageManager;
		/// <summary>
		/// Feeds added here as {address, name}; they reach RssDB only on OK.
		/// </summary>
		private ArrayList newFeeds = new ArrayList();

		private System.Windows.Forms.Label feedsLabel;
		private System.Windows.Forms.CheckedListBox feedListBox;
		private System.Windows.Forms.GroupBox addGroupBox;
		private System.Windows.Forms.Label urlLabel;
		private System.Windows.Forms.TextBox urlTextBox;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.TextBox nameTextBox;
		private ButtonXP addButton;
		private System.Windows.Forms.CheckBox idleCheckBox;
		private ButtonXP okButton;
		private ButtonXP cancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FeedForm()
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
			this.feedsLabel = new System.Windows.Forms.Label();
			this.feedListBox = new System.Windows.Forms.CheckedListBox();
			this.addGroupBox = new System.Windows.Forms.GroupBox();
			this.urlLabel = new System.Windows.Forms.Label();
			this.urlTextBox = new System.Windows.Forms.TextBox();
			this.nameLabel = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.addButton = new ButtonXP();
			this.idleCheckBox = new System.Windows.Forms.CheckBox();
			this.okButton = new ButtonXP();
			this.cancelButton = new ButtonXP();
			this.addGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// feedsLabel
			// 
			this.feedsLabel.BackColor = System.Drawing.Color.Transparent;
			this.feedsLabel.Location = new System.Drawing.Point(8, 8);
			this.feedsLabel.Name = "feedsLabel";
			this.feedsLabel.Size = new System.Drawing.Size(376, 16);
			this.feedsLabel.TabIndex = 0;
			this.feedsLabel.Text = "Feeds:";
			// 
			// feedListBox
			// 
			this.feedListBox.CheckOnClick = true;
			this.feedListBox.Location = new System.Drawing.Point(8, 28);
			this.feedListBox.Name = "feedListBox";
			this.feedListBox.Size = new System.Drawing.Size(376, 184);
			this.feedListBox.TabIndex = 1;
			// 
			// addGroupBox
			// 
			this.addGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.addGroupBox.Controls.Add(this.urlLabel);
			this.addGroupBox.Controls.Add(this.urlTextBox);
			this.addGroupBox.Controls.Add(this.nameLabel);
			this.addGroupBox.Controls.Add(this.nameTextBox);
			this.addGroupBox.Controls.Add(this.addButton);
			this.addGroupBox.Location = new System.Drawing.Point(8, 220);
			this.addGroupBox.Name = "addGroupBox";
			this.addGroupBox.Size = new System.Drawing.Size(376, 80);
			this.addGroupBox.TabIndex = 2;
			this.addGroupBox.TabStop = false;
			this.addGroupBox.Text = "Add a feed";
			// 
			// urlLabel
			// 
			this.urlLabel.Location = new System.Drawing.Point(8, 22);
			this.urlLabel.Name = "urlLabel";
			this.urlLabel.Size = new System.Drawing.Size(64, 16);
			this.urlLabel.TabIndex = 0;
			this.urlLabel.Text = "Address:";
			// 
			// urlTextBox
			// 
			this.urlTextBox.Location = new System.Drawing.Point(80, 20);
			this.urlTextBox.Name = "urlTextBox";
			this.urlTextBox.Size = new System.Drawing.Size(288, 20);
			this.urlTextBox.TabIndex = 1;
			this.urlTextBox.Text = "";
			// 
			// nameLabel
			// 
			this.nameLabel.Location = new System.Drawing.Point(8, 50);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(64, 16);
			this.nameLabel.TabIndex = 2;
			this.nameLabel.Text = "Name:";
			// 
			// nameTextBox
			// 
			this.nameTextBox.Location = new System.Drawing.Point(80, 48);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Size = new System.Drawing.Size(200, 20);
			this.nameTextBox.TabIndex = 3;
			this.nameTextBox.Text = "";
			// 
			// addButton
			// 
			this.addButton._Image = null;
			this.addButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.addButton.DefaultScheme = false;
			this.addButton.Image = null;
			this.addButton.Location = new System.Drawing.Point(288, 46);
			this.addButton.Name = "addButton";
			this.addButton.Scheme = ButtonXP.Schemes.Blue;
			this.addButton.Size = new System.Drawing.Size(80, 24);
			this.addButton.TabIndex = 4;
			this.addButton.Text = "Add";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// idleCheckBox
			// 
			this.idleCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.idleCheckBox.Location = new System.Drawing.Point(8, 306);
			this.idleCheckBox.Name = "idleCheckBox";
			this.idleCheckBox.Size = new System.Drawing.Size(376, 20);
			this.idleCheckBox.TabIndex = 3;
			this.idleCheckBox.Text = "Only when idle";
			// 
			// okButton
			// 
			this.okButton._Image = null;
			this.okButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.okButton.DefaultScheme = false;
			this.okButton.Image = null;
			this.okButton.Location = new System.Drawing.Point(224, 334);
			this.okButton.Name = "okButton";
			this.okButton.Scheme = ButtonXP.Schemes.Blue;
			this.okButton.Size = new System.Drawing.Size(75, 24);
			this.okButton.TabIndex = 4;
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
			this.cancelButton.Location = new System.Drawing.Point(309, 334);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Scheme = ButtonXP.Schemes.Blue;
			this.cancelButton.Size = new System.Drawing.Size(75, 24);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "Cancel";
			// 
			// FeedForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(392, 366);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.idleCheckBox);
			this.Controls.Add(this.addGroupBox);
			this.Controls.Add(this.feedListBox);
			this.Controls.Add(this.feedsLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FeedForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FeedForm";
			this.Load += new System.EventHandler(this.FeedForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FeedForm_Paint);
			this.addGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void FeedForm_Load(object sender, System.EventArgs e)
		{
			// messageManager must be set before the form is shown, since Load and Paint use it.
			this.Icon = messageManager.AppIcon;
			this.Text = messageManager.GetStringResource("FeedForm.Title");
			feedsLabel.Text = messageManager.GetStringResource("FeedForm.FeedsLabel");
			addGroupBox.Text = messageManager.GetStringResource("FeedForm.AddFeedGroup");
			urlLabel.Text = messageManager.GetStringResource("FeedForm.AddressLabel");
			nameLabel.Text = messageManager.GetStringResource("FeedForm.NameLabel");
			addButton.Text = messageManager.GetStringResource("FeedForm.AddButton");
			idleCheckBox.Text = messageManager.GetStringResource("FeedForm.OnlyWhenIdle");
			okButton.Text = messageManager.GetStringResource("FeedForm.OK");
			cancelButton.Text = messageManager.GetStringResource("FeedForm.Cancel");

			// The rows follow the order of Feeds, so row i is Feeds[i].
			foreach (RssFeed feed in messageManager.RssDB.SubscribedFeeds.Feeds)
			{
				// The label comes from GetFeedName, and the check mirrors feed.Subscribed.
				feedListBox.Items.Add(GetFeedName(feed), feed.Subscribed);
			}
			idleCheckBox.Checked = messageManager.RssDB.SubscribedFeeds.OnlyUpdateWhenIdle;
		}

		/// <summary>
		/// The short name as AlertThread uses it, else the title, else the address.
		/// </summary>
		private string GetFeedName(RssFeed feed)
		{
			// A feed with no ShortName but a Title shows its title; with neither, it shows its
			// Url.
			if (feed.ShortName != null)
				return feed.ShortName;
			if (feed.Title != null)
				return feed.Title;
			return feed.Url;
		}

		private void FeedForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			this.messageManager.PaintGradient(this, e);
		}

		private void addButton_Click(object sender, System.EventArgs e)
		{
			// The address is checked first, so when both boxes are empty only the address message
			// appears. Text is not trimmed, so an address of spaces passes.
			if (urlTextBox.Text.Length == 0)
			{
				MessageBox.Show(this, messageManager.GetStringResource("FeedForm.NoAddressEntered"), messageManager.ProductNameString);
				urlTextBox.Focus();
				return;
			}
			if (nameTextBox.Text.Length == 0)
			{
				MessageBox.Show(this, messageManager.GetStringResource("FeedForm.NoNameEntered"), messageManager.ProductNameString);
				nameTextBox.Focus();
				return;
			}
			// newFeeds and the appended rows grow in the same order, which okButton_Click depends
			// on.
			newFeeds.Add(new string[] {urlTextBox.Text, nameTextBox.Text});
			// A new feed starts subscribed.
			feedListBox.Items.Add(nameTextBox.Text, true);
			// Duplicates are not checked, so the same address can be queued twice and both copies
			// reach AddFeed.
			urlTextBox.Text = "";
			nameTextBox.Text = "";
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			FeedList feeds = messageManager.RssDB.SubscribedFeeds;
			// This is captured before any AddFeed call. For example, with 3 known feeds and 2
			// added ones, rows 0 to 2 update Feeds and rows 3 and 4 go to newFeeds[0] and
			// newFeeds[1].
			int knownCount = feeds.Feeds.Count;

			for (int i = 0; i < knownCount; i++)
			{
				((RssFeed)feeds.Feeds[i]).Subscribed = feedListBox.GetItemChecked(i);
			}
			// The added feeds follow the known ones in the list.
			for (int i = 0; i < newFeeds.Count; i++)
			{
				string[] newFeed = (string[])newFeeds[i];
				// newFeed[0] is the address and newFeed[1] the name. A new row may have been
				// unchecked since it was added, so its current state is passed.
				messageManager.RssDB.AddFeed(newFeed[0], newFeed[1], feedListBox.GetItemChecked(knownCount + i));
			}
			feeds.OnlyUpdateWhenIdle = idleCheckBox.Checked;

			// This is the only place changes are persisted; Cancel closes through its DialogResult
			// without touching RssDB.
			messageManager.WriteSettings();

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
