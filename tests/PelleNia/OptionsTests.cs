/*
 * Drives the options dialog through the main form's menu on the UI thread and checks what it
 * stores. Helpers open the dialog, switch tabs and press Test, while the tests fill boxes, press
 * OK and compare the message manager's values with what was typed. They also compare a second
 * manager that reads the same registry key. OpenOptions must come first: its event is set only
 * after OK has closed the dialog and the menu handler has returned.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PelleNia;
using Xunit;

namespace PelleNiaTests
{
	// The options dialog, what it keeps, and OptionsForm's MD5.
	public class OptionsTests
	{
		// MainForm's options menu; the event is set once the dialog and what follows it are done.
		static OptionsForm OpenOptions(App app, ManualResetEvent closed)
		{
			// Posted rather than run, because the menu handler shows the dialog modally and does
			// not return until it closes.
			Ui.Post(() => { Ui.Call(app.Form, "optionsMenuItem_Click", null, null); closed.Set(); });
			return Ui.WaitForShown<OptionsForm>();
		}

		static void ShowTab(OptionsForm form, string page)
		{
			Ui.Run(() => ((TabControl)Ui.Field(form, "tabControl")).SelectedTab = (TabPage)Ui.Field(form, page));
		}

		// The Test button: a notice first, then the result in the label.
		static string Test(OptionsForm form)
		{
			// The label is cleared first, so the wait below sees only the text this click
			// produces.
			Label label = (Label)Ui.Field(form, "testResultsLabel");
			ShowTab(form, "accountPage");
			Ui.Run(() => label.Text = "");
			// Posted, because the click shows a message box that blocks the UI thread until
			// AnswerMessageBox dismisses it.
			Ui.Post(() => ((Button)Ui.Field(form, "testButton")).PerformClick());
			Ui.AnswerMessageBox();
			string text = "";
			Ui.Wait(() => (text = Ui.Run(() => label.Text)).Length > 0);
			return text;
		}

		[Fact]
		public void OptionsAreKeptAndReadBack()
		{
			using (App app = new App())
			using (ManualResetEvent closed = new ManualResetEvent(false))
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(app.RegistryKey, true))
				{
					// Written before Start, so the manager reads these gradient colours when it
					// starts.
					key.SetValue("Gradient1", "Red");
					key.SetValue("Gradient2", "Green");
				}
				app.Start();
				MessageManager m = app.Manager;
				Assert.Equal(System.Drawing.Color.Red.ToArgb(), m.BackgroundGradients[0].ToArgb());
				// The gateway is given a count of 7 for this account, which the OK text below is
				// formatted with.
				Gateway.Get("/credits?account=tester&count=7");
				OptionsForm form = OpenOptions(app, closed);

				// The box shows the stored hash, which is tested as it is; anything typed is hashed.
				string ok = string.Format(m.GetStringResource("OptionsForm.TestResultsOK"), 7);
				Assert.Equal(ok, Test(form));
				// A typed password is hashed before testing, so "wrong" fails and the real
				// password passes.
				Ui.Fill(form, "passwordTextBox", "wrong");
				Assert.Equal(m.GetStringResource("OptionsForm.TestResultsFailed"), Test(form));
				Ui.Fill(form, "passwordTextBox", Gateway.Password);
				Assert.Equal(ok, Test(form));

				Ui.Fill(form, "nickTextBox", "");
				// OK with an empty nickname shows a notice and leaves the dialog open, with the
				// stored nickname still "Me".
				Ui.Post(() => ((Button)Ui.Field(form, "okButton")).PerformClick());
				Assert.Equal(m.GetStringResource("OptionsForm.NoNickEntered"), Ui.AnswerMessageBox());
				Assert.Equal("Me", m.UserNickname);

				string wav = Path.Combine(app.Folder, "bell.wav");
				Ui.Fill(form, "nickTextBox", "Neo", "cellNumberTextBox", "5550002222", "accountTextBox", "tester2",
					"passwordTextBox", "new secret", "messageArrivedFilenameTextBox", wav);
				Ui.Run(() =>
				{
					((CheckBox)Ui.Field(form, "saveChatCheckBox")).Checked = true;
					((CheckBox)Ui.Field(form, "forwardCheckBox")).Checked = true;
				});
				ShowTab(form, "appearanceTab");
				// Resetting the colours sets GradientChanged and stores the default colours.
				Ui.Click(form, "resetColorsButton");
				Ui.Click(form, "okButton");
				Assert.True(closed.WaitOne(20000));
				Assert.True(form.GradientChanged);

				// A new message manager reads it all back from the same registry key.
				MessageManager read = Ui.Run(() => new MessageManager(app.Form));
				// The live manager and a freshly built one must agree, which shows the values
				// reached the registry.
				foreach (MessageManager k in new[] { m, read })
				{
					Assert.Equal(new object[] { "Neo", "5550002222", "tester2", OptionsForm.GetMd5Sum("new secret"), wav, true, true },
						new object[] { k.UserNickname, k.UserCellNumber, k.CalrarexAccountString, k.CalrarexPasswordHash, k.MessageArrivedWaveFile, k.SaveChatHistory, k.UseIdleTracking });
					Assert.Equal(m.GetDefaultColors().Select(c => c.ToArgb()), k.BackgroundGradients.Select(c => c.ToArgb()));
				}
			}
		}

		// An untouched password box keeps the hash; the account page and the restart after OK
		// are only for accounts that are not fixed.
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void OkWithoutChanges(bool fixedAccount)
		{
			using (App app = new App(fixedAccount ? "<fixedaccount>true</fixedaccount>" : "").Start())
			using (ManualResetEvent closed = new ManualResetEvent(false))
			{
				// Kept so the check at the end can see whether OK replaced the message thread,
				// which means a restart.
				object thread = Ui.Field(app.Manager, "messageThread");
				OptionsForm form = OpenOptions(app, closed);
				Assert.Equal(!fixedAccount, Ui.Run(() => ((TabControl)Ui.Field(form, "tabControl")).TabPages.Contains((TabPage)Ui.Field(form, "accountPage"))));
				Ui.Click(form, "okButton");
				Assert.True(closed.WaitOne(20000));
				Assert.Equal(OptionsForm.GetMd5Sum(Gateway.Password), app.Manager.CalrarexPasswordHash);
				Assert.False(form.GradientChanged);
				// A fixed account keeps the same thread object; any other account gets a new one.
				Assert.Equal(fixedAccount, thread == Ui.Field(app.Manager, "messageThread"));
			}
		}

		/// <summary>
		/// Known MD5 test vectors, including the empty string, expected as lower-case hex.
		/// </summary>
		[Theory]
		[InlineData("", "d41d8cd98f00b204e9800998ecf8427e")]
		[InlineData("abc", "900150983cd24fb0d6963f7d28e17f72")]
		[InlineData("The quick brown fox jumps over the lazy dog", "9e107d9d372bb6826bd81d3542a419d6")]
		public void PasswordHashIsLowerCaseMd5(string password, string hash)
		{
			Assert.Equal(hash, OptionsForm.GetMd5Sum(password));
		}
	}
}
