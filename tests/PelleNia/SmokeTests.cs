using System;
using PelleNia;
using Xunit;

namespace PelleNiaTests
{
	public class SmokeTests
	{
		[Fact]
		public void ReceivesAndSends()
		{
			using (App app = new App().Start())
			{
				Gateway.Phone("5557770001", "text=Hi+there");
				ChatForm chat = null;
				Ui.Wait(() => (chat = Ui.Run(() => app.Manager.FindChatFormForContact(app.Manager.ContactList.FindByPhoneNumber("5557770001")))) != null);
				Ui.Wait(() => App.ChatText(chat).Contains("Hi there"));
				Ui.Run(() => ((System.Windows.Forms.TextBox)Ui.Field(chat, "MessageTextBox")).Text = "Back at you");
				Ui.Click(chat, "SendButton");
				Ui.Wait(() => Gateway.Outbox.Contains("5557770001 Me: Back at you"));
				Assert.True(new PelleNia.IdleTracker().GetIdleTicks() >= 0);
				Gateway.Phone("5557770001", "text=Again");
				Ui.Wait(() => App.ChatText(chat).Contains("Again"));
			}
		}
	}
}
