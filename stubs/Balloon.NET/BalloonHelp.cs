// Stand-in for Balloon.NET.BalloonHelp, the third-party balloon tip that MainForm shows
// beside a control. This one is a small borderless popup with the caption and the text,
// closed by a click.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Balloon.NET
{
	public class BalloonHelp : Form
	{
		private string caption = "";
		private string content = "";
		private bool showCloseButton = true;
		private bool closeOnMouseClick = false;
		private Icon icon = null;
		private Rectangle closeRect;

		public BalloonHelp()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			TopMost = true;
			BackColor = SystemColors.Info;
			ForeColor = SystemColors.InfoText;
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value; }
		}

		public string Content
		{
			get { return content; }
			set { content = value; }
		}

		public bool ShowCloseButton
		{
			get { return showCloseButton; }
			set { showCloseButton = value; }
		}

		public bool CloseOnMouseClick
		{
			get { return closeOnMouseClick; }
			set { closeOnMouseClick = value; }
		}

		/// <summary>
		/// Drawn before the caption; null for none.
		/// </summary>
		public new Icon Icon
		{
			get { return icon; }
			set { icon = value; }
		}

		/// <summary>
		/// Shows the balloon below the middle of control, kept on its screen.
		/// </summary>
		public void ShowBalloon(Control control)
		{
			using (Graphics g = CreateGraphics())
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				SizeF captionSize = g.MeasureString(caption, bold, 250);
				SizeF contentSize = g.MeasureString(content, Font, 270);
				Width = 290;
				Height = (int)(captionSize.Height + contentSize.Height) + 30;
			}
			closeRect = new Rectangle(Width - 20, 4, 16, 16);

			Point p = control.PointToScreen(new Point(control.Width / 2, control.Height));
			Rectangle screen = Screen.FromControl(control).WorkingArea;
			Location = new Point(Math.Max(screen.Left, Math.Min(p.X, screen.Right - Width)),
				Math.Max(screen.Top, Math.Min(p.Y, screen.Bottom - Height)));
			Show();
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			int x = 10;
			e.Graphics.DrawRectangle(SystemPens.InfoText, 0, 0, Width - 1, Height - 1);
			if (icon != null)
			{
				e.Graphics.DrawIcon(icon, new Rectangle(x, 8, 16, 16));
				x += 20;
			}
			using (Font bold = new Font(Font, FontStyle.Bold))
			using (Brush brush = new SolidBrush(ForeColor))
			{
				SizeF captionSize = e.Graphics.MeasureString(caption, bold, 250);
				e.Graphics.DrawString(caption, bold, brush, new RectangleF(x, 8, 250, captionSize.Height));
				e.Graphics.DrawString(content, Font, brush, new RectangleF(10, 16 + captionSize.Height, 270, Height));
				if (showCloseButton)
					e.Graphics.DrawString("x", bold, brush, closeRect.Location);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (closeOnMouseClick || (showCloseButton && closeRect.Contains(e.Location)))
				Close();
		}
	}
}
