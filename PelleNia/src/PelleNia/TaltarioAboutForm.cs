/*
 * Shows the about box with the branding logo, a single OK button and a text built from the product
 * name and the executing assembly's version. The caller must set messageManager before showing it,
 * because Load, Paint and the logo click all read it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelleNia
{
	/// <summary>
	/// About box of the "Taltario" build: the branding logo, product name and version.
	/// </summary>
	public class TaltarioAboutForm : System.Windows.Forms.Form
	{
		public MessageManager messageManager;

		private System.Windows.Forms.PictureBox logoPictureBox;
		private System.Windows.Forms.Label aboutLabel;
		/// <summary>
		/// This button is both AcceptButton and CancelButton and returns OK, so Enter and Escape
		/// close the box the same way.
		/// </summary>
		private ButtonXP okButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TaltarioAboutForm()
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
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.aboutLabel = new System.Windows.Forms.Label();
			this.okButton = new ButtonXP();
			this.SuspendLayout();
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.BackColor = System.Drawing.Color.Transparent;
			this.logoPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.logoPictureBox.Location = new System.Drawing.Point(8, 8);
			this.logoPictureBox.Name = "logoPictureBox";
			this.logoPictureBox.Size = new System.Drawing.Size(304, 72);
			this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.logoPictureBox.TabIndex = 0;
			this.logoPictureBox.TabStop = false;
			this.logoPictureBox.Click += new System.EventHandler(this.logoPictureBox_Click);
			// 
			// aboutLabel
			// 
			this.aboutLabel.BackColor = System.Drawing.Color.Transparent;
			this.aboutLabel.Location = new System.Drawing.Point(8, 88);
			this.aboutLabel.Name = "aboutLabel";
			this.aboutLabel.Size = new System.Drawing.Size(304, 64);
			this.aboutLabel.TabIndex = 1;
			this.aboutLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// okButton
			// 
			this.okButton._Image = null;
			this.okButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.okButton.DefaultScheme = false;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Image = null;
			this.okButton.Location = new System.Drawing.Point(122, 160);
			this.okButton.Name = "okButton";
			this.okButton.Scheme = ButtonXP.Schemes.Blue;
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			// 
			// TaltarioAboutForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(320, 192);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.aboutLabel);
			this.Controls.Add(this.logoPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TaltarioAboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.TaltarioAboutForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.TaltarioAboutForm_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		private void TaltarioAboutForm_Load(object sender, System.EventArgs e)
		{
			// messageManager must be set before the form is shown, since Load and Paint use it.
			this.Icon = messageManager.AppIcon;
			this.Text = String.Format(messageManager.GetStringResource("TaltarioAboutForm.Title"), messageManager.ProductNameString);
			logoPictureBox.Image = messageManager.BrandingLogoImage;
			// The about text's {0} gets the product name and {1} the four-part assembly version
			// string.
			aboutLabel.Text = String.Format(messageManager.GetStringResource("MainForm.AboutText"),
				messageManager.ProductNameString,
				System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
			okButton.Text = messageManager.GetStringResource("General.OK");
		}

		private void TaltarioAboutForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			messageManager.PaintGradient(this, e);
		}

		private void logoPictureBox_Click(object sender, System.EventArgs e)
		{
			// Process.Start hands the product URL to the shell, which opens it in the default
			// handler; the hand cursor on the logo marks it as clickable.
			System.Diagnostics.Process.Start(messageManager.ProductUrlString);
		}
	}
}
