/*
 * Drives the contact features of the main window end to end: adding, editing, renaming and
 * deleting contacts, checking nicknames and phone numbers per build, groups with drag and drop and
 * group chat, and export and import of the contact list. Each test starts an App, acts through the
 * form's own handlers, controls and dialogs, and then checks three views of the result: the tree
 * nodes, the manager's ContactList and the saved contact-list file. The helpers at the top find
 * nodes, send keys, end label edits and answer Mono's file dialogs. They rely on mainTree having
 * contacts under root 0 and groups under root 1. The last test uses ContactList on its own, with
 * no window.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelleNia;
using Xunit;

namespace PelleNiaTests
{
	public class ContactTests
	{
		/// <summary>
		/// Every helper reaches the tree through this one lookup of the form's mainTree field, so a
		/// change to that field's name is handled here alone.
		/// </summary>
		static TreeView Tree(App app)
		{
			return (TreeView)Ui.Field(app.Form, "mainTree");
		}

		// The node of that text under root 0 (contacts) or 1 (groups), or under a group of root 1.
		static TreeNode Node(App app, int root, string text, string group = null)
		{
			return Ui.Run(() =>
			{
				TreeNodeCollection nodes = Tree(app).Nodes[root].Nodes;
				// foreach keeps walking the collection it started with, so reassigning nodes
				// inside the loop only changes where the second loop searches. If no group has
				// that name, the search stays at root level, and if two groups share the name, the
				// last one wins; root 1, group "Team", text "Ann" finds the Ann node inside Team.
				foreach (TreeNode n in nodes)
				{
					if (group != null && n.Text == group) nodes = n.Nodes;
				}
				foreach (TreeNode n in nodes)
				{
					if (n.Text == text) return n;
				}
				// Returns null rather than throwing when nothing matches, so callers can wait for
				// a node to appear or to vanish.
				return null;
			});
		}

		static void Select(App app, TreeNode node)
		{
			Ui.Run(() => Tree(app).SelectedNode = node);
		}

		static void Key(App app, Keys key)
		{
			// F2 and Delete reach the form through its mainTree_KeyDown handler with the tree as
			// sender, and they act on whichever node Select chose last.
			Ui.Post(() => Ui.Call(app.Form, "mainTree_KeyDown", Tree(app), new KeyEventArgs(key)));
		}

		// Ends the label edit that F2 (or a new group) began, as typing and Enter do.
		static void EndLabelEdit(App app, string text)
		{
			// Goes on only once the selected node reports IsEditing; the text then goes into the
			// tree's edit_text_box field.
			Ui.Wait(() => Ui.Run(() => Tree(app).SelectedNode.IsEditing));
			Ui.Run(() =>
			{
				((TextBox)Ui.Field(Tree(app), "edit_text_box")).Text = text;
				// EndEdit(false) ends the edit without cancelling it, so the form's label-edit
				// handling sees the typed text and can accept or reject it.
				Tree(app).SelectedNode.EndEdit(false);
			});
		}

		// Mono's file dialogs are forms of their own: the file name is typed and Open/Save clicked.
		// Mono's thumbnail thread holds a lock while it waits for the UI thread, and closing the
		// dialog takes that lock on the UI thread, so the thread is stopped from here first.
		static void AnswerFileDialog(string path)
		{
			// The dialog is found by its type name, DialogForm, and its owner field leads back to
			// the FileDialog whose private controls are filled in below.
			Form dialog = Ui.WaitForForm(f => f.GetType().Name == "DialogForm");
			object fd = Ui.Field(dialog, "owner");
			BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
			object view = typeof(FileDialog).GetField("mwfFileView", flags).GetValue(fd);
			// thumbCreator is looked up only once the view has made one, and only then is Stop
			// called on it.
			Ui.Wait(() => Ui.Field(view, "thumbCreator") != null);
			Ui.Call(Ui.Field(view, "thumbCreator"), "Stop");
			Ui.Run(() =>
			{
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(fd)).Text = path;
				((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(fd)).PerformClick();
			});
		}

		static EditContactForm OpenAddContact(App app)
		{
			// Calls addContactButton_Click with a null sender and null arguments, then returns the
			// EditContactForm that the handler brings up.
			Ui.Post(() => Ui.Call(app.Form, "addContactButton_Click", null, null));
			return Ui.WaitForForm<EditContactForm>();
		}

		static void Ok(Form form)
		{
			// After okButton is clicked, the form's checks either close the form or show a message
			// box that the caller must answer.
			Ui.Post(() => ((Button)Ui.Field(form, "okButton")).PerformClick());
		}

		static string Saved(App app)
		{
			// Asserts on this text show that a change reached the file at ContactListPath, not
			// only the list in memory.
			return File.ReadAllText(app.ContactListPath);
		}

		// As the tree's drag does: DragOver decides, and only a drop it allows reaches DragDrop.
		static DragDropEffects Drag(App app, string nick, string group)
		{
			TreeNode contact = Node(app, 0, nick), target = Node(app, 1, group);
			return Ui.Run(() =>
			{
				// The drop point is 2 pixels inside the target's left edge and halfway down it. It
				// is turned into screen coordinates because DragEventArgs carries X and Y that
				// way; for bounds at (20, 40) sized 60x16, the tree point is (22, 48).
				Rectangle r = target.Bounds;
				Point p = Tree(app).PointToScreen(new Point(r.X + 2, r.Y + r.Height / 2));
				// The dragged data is the contact's TreeNode itself, Move is the only allowed
				// effect, and Effect starts at None, so only DragOver can set it to Move.
				DragEventArgs e = new DragEventArgs(new DataObject(contact), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.None);
				Ui.Call(app.Form, "mainTree_DragOver", Tree(app), e);
				// A refused drop never reaches mainTree_DragDrop, so the returned effect tells
				// whether the member was added.
				if (e.Effect == DragDropEffects.Move) Ui.Call(app.Form, "mainTree_DragDrop", Tree(app), e);
				return e.Effect;
			});
		}

		static string[] Members(ContactGroup g)
		{
			// Casts each entry of Members to string, keeping the stored order, so the list can be
			// compared with a string array.
			return g.Members.Cast<string>().ToArray();
		}

		[Fact]
		public void AddEditRenameAndDeleteAContact()
		{
			using (App app = new App().Start())
			{
				EditContactForm ecf = OpenAddContact(app);
				// The default build keeps the cell number as it was typed, dashes included.
				Ui.Fill(ecf, "contactNameTextBox", "Ann Example", "nickTextBox", "Ann", "cellNumberTextBox", "555-123-4567");
				Ok(ecf);
				Ui.Wait(() => Node(app, 0, "Ann") != null);
				// This Contact object is kept so that the later edit, rename and delete can be
				// checked against the same instance.
				Contact ann = app.Manager.ContactList.FindByNick("Ann");
				Assert.Equal("555-123-4567", ann.PhoneNumber);
				Assert.Contains("Nick=\"Ann\"", Saved(app));

				// Edit: a new number and a picture (a palette GIF) through the browse button's file
				// dialog; the picture is scaled again when the window is resized.
				string picture = Path.Combine(Directory.CreateDirectory(Path.Combine(app.Folder, "pictures")).FullName, "ann.gif");
				// A 40x20 bitmap saved as GIF gives the picture box a real palette image to load.
				using (Bitmap bitmap = new Bitmap(40, 20)) bitmap.Save(picture, ImageFormat.Gif);
				Select(app, Node(app, 0, "Ann"));
				Ui.Post(() => Ui.Call(app.Form, "editContactMenuItem_Click", null, null));
				ecf = Ui.WaitForForm<EditContactForm>();
				Assert.Equal("555-123-4567", Ui.Run(() => ((TextBox)Ui.Field(ecf, "cellNumberTextBox")).Text));
				Ui.Post(() => ((Button)Ui.Field(ecf, "contactImageSelectButton")).PerformClick());
				AnswerFileDialog(picture);
				// The picture is set only after the browse dialog returns, so the test waits for
				// the image before it resizes the form.
				Ui.Wait(() => Ui.Run(() => ((PictureBox)Ui.Field(ecf, "contactImagePictureBox")).Image != null));
				// Widening the form by 40 pixels makes it scale the loaded picture again before OK
				// is clicked.
				Ui.Run(() => ecf.Width += 40);
				Ui.Fill(ecf, "cellNumberTextBox", "555-123-9999");
				Ok(ecf);
				Ui.Wait(() => Saved(app).Contains("555-123-9999"));
				// ContactImage is expected to hold the full path that was chosen in the dialog.
				Assert.Equal(picture, ann.ContactImage);
				Assert.Contains("ContactImage=\"" + picture + "\"", Saved(app));

				// Rename in place: F2, then the label edit ends.
				Select(app, Node(app, 0, "Ann"));
				Key(app, Keys.F2);
				EndLabelEdit(app, "Annie");
				Ui.Wait(() => Node(app, 0, "Annie") != null);
				Assert.Equal("Annie", ann.Nick);
				Assert.Contains("Nick=\"Annie\"", Saved(app));

				// Delete: "No" keeps the contact, "Yes" removes it.
				Select(app, Node(app, 0, "Annie"));
				Key(app, Keys.Delete);
				// The question names the current nick and the edited number, and answering No
				// leaves the very same Contact in the list.
				Assert.Equal("Delete the contact Annie (555-123-9999)?", Ui.AnswerMessageBox("No"));
				Assert.Same(ann, app.Manager.ContactList.FindByNick("Annie"));
				Key(app, Keys.Delete);
				Ui.AnswerMessageBox("Yes");
				Ui.Wait(() => Node(app, 0, "Annie") == null);
				// The list ends empty because Ann was the only contact this test added.
				Assert.Empty(app.Manager.ContactList.Contacts);
				Assert.DoesNotContain("Annie", Saved(app));
			}
		}

		// Ann (555-123-4567) is there already; null message: accepted, with the number stored.
		[Theory]
		[InlineData("PelleNia", "", "555-999-8888", "Please enter a nickname.", null)]
		[InlineData("PelleNia", "Ann", "555-999-8888", "A contact with this nickname already exists.", null)]
		[InlineData("PelleNia", "Bob", "(555) 123 4567", "A contact with this cell phone number already exists.", null)]
		[InlineData("PelleNia", "Bob", "(555) 999-8888", null, "(555) 999-8888")]
		[InlineData("Taltario", "Bob", "", "Please enter a cell phone number.", null)]
		[InlineData("Taltario", "Bob", "1555999888", "Please enter a cell phone number with its area code.", null)]
		[InlineData("Taltario", "Bob", "555-999-888", "Please enter a cell phone number with its area code.", null)]
		[InlineData("Taltario", "Bob", "+44 555 999 8888", "Please enter a cell phone number with its area code.", null)]
		[InlineData("Taltario", "Bob", "555.123.4567", "A contact with this cell phone number already exists.", null)]
		[InlineData("Taltario", "Bob", "(555) 999-8888", null, "15559998888")]
		[InlineData("Taltario", "Bob", "1 555 999 8888", null, "15559998888")]
		public void EditContactFormChecksNickAndNumber(string build, string nick, string number, string message, string stored)
		{
			// Taltario turns (555) 999-8888 and 1 555 999 8888 alike into 15559998888. It rejects
			// 1555999888 (ten digits led by 1) and 555-999-888 as lacking an area code, while the
			// default build stores (555) 999-8888 as typed.
			using (App app = new App(buildName: build).Start())
			{
				// Ann's number is given in each build's stored form: 11 digits with a leading 1
				// for Taltario, and dashes for the default build.
				app.AddContact("Ann", build == "Taltario" ? "15551234567" : "555-123-4567");
				EditContactForm ecf = OpenAddContact(app);
				Ui.Fill(ecf, "nickTextBox", nick, "cellNumberTextBox", number);
				Ok(ecf);
				// A null message means the form accepts: the new node appears, and the stored
				// number shows both in the list and in the file.
				if (message == null)
				{
					Ui.Wait(() => Node(app, 0, nick) != null);
					Assert.Equal(stored, app.Manager.ContactList.FindByNick(nick).PhoneNumber);
					Assert.Contains("PhoneNumber=\"" + stored + "\"", Saved(app));
				}
				else
				{
					Assert.Equal(message, Ui.AnswerMessageBox("OK"));
					// After the message the form is still visible, and cancelling it leaves only
					// Ann in the list.
					Assert.True(Ui.Run(() => ecf.Visible));
					Ui.Click(ecf, "cancelButton");
					Ui.Wait(() => !Ui.Run(() => ecf.Visible));
					Assert.Single(app.Manager.ContactList.Contacts);
				}
			}
		}

		[Theory]
		[InlineData("PelleNia", "555-12-345", null)]
		[InlineData("PelleNia", "(555) 123-456", "555123456")]
		[InlineData("PelleNia", "+44 555 123 4567", "445551234567")]
		[InlineData("Taltario", "555-123-456", null)]
		[InlineData("Taltario", "(555) 123-4567", "15551234567")]
		[InlineData("Taltario", "1-555-123-4567", "15551234567")]
		[InlineData("Taltario", "+44 555 123 4567", null)]
		public void IsValidPhoneNumberByBuild(string build, string number, string valid)
		{
			using (App app = new App(buildName: build).Start(false))
			{
				// IsValidPhoneNumber returns the number in its stored form, or null when it
				// rejects it. The default build rejects 555-12-345 (8 digits) but passes 9 digits,
				// and +44 with 12 digits, as bare digits. Taltario needs 10 digits, to which it
				// adds a leading 1, or 11 digits starting with 1, so 555-123-456 and +44 555 123
				// 4567 fail.
				Assert.Equal(valid, app.Manager.IsValidPhoneNumber(number));
			}
		}

		// Too long, taken by another contact, empty: the rename is cancelled.
		[Theory]
		[InlineData("abcdefghijklmnopqrstuvwxyz1234567")]
		[InlineData("Bob")]
		[InlineData("")]
		public void RenameInPlaceRejects(string label)
		{
			using (App app = new App().Start())
			{
				// The first label is 33 characters (26 letters and 7 digits), the second is Bob's
				// nick, and the third is empty.
				Contact ann = app.AddContact("Ann", "5551234567");
				app.AddContact("Bob", "5559998888");
				// PopulateMainTree rebuilds the tree so that contacts added straight to the list
				// get nodes.
				Ui.Run(() => Ui.Call(app.Form, "PopulateMainTree"));
				Select(app, Node(app, 0, "Ann"));
				Key(app, Keys.F2);
				EndLabelEdit(app, label);
				// Ann is checked only after the edit has ended, both as the contact and as its
				// node, which shows the rename was dropped rather than applied.
				Ui.Wait(() => !Ui.Run(() => Tree(app).SelectedNode.IsEditing));
				Assert.Equal("Ann", ann.Nick);
				Assert.NotNull(Node(app, 0, "Ann"));
			}
		}

		[Fact]
		public void GroupsCreateRenameFillChatAndDelete()
		{
			using (App app = new App().Start())
			{
				app.AddContact("Ann", "555-201-0001");
				app.AddContact("Bob", "555-201-0002");
				Ui.Run(() => Ui.Call(app.Form, "PopulateMainTree"));
				// createGroupMenuItem_Click adds a group and starts a label edit on its node, and
				// EndLabelEdit then ends that edit.
				Ui.Run(() => Ui.Call(app.Form, "createGroupMenuItem_Click", null, null));
				EndLabelEdit(app, "Team");
				ContactGroup team = app.Manager.ContactList.Groups.Single();
				Assert.Equal("Team", team.Name);
				Assert.Contains("<Group Name=\"Team\">", Saved(app));
				// A second group gets the free base name and can't take a name in use.
				Ui.Run(() => Ui.Call(app.Form, "createGroupMenuItem_Click", null, null));
				EndLabelEdit(app, "Team");
				Assert.Equal(new[] { "Team", "New Group" }, app.Manager.ContactList.Groups.Select(g => g.Name));

				Assert.Equal(DragDropEffects.Move, Drag(app, "Ann", "Team"));
				Assert.Equal(DragDropEffects.Move, Drag(app, "Bob", "Team"));
				// The third drag repeats Bob onto Team and is refused, so the members stay Ann and
				// Bob in the order they were dropped.
				Assert.Equal(DragDropEffects.None, Drag(app, "Bob", "Team"));
				Assert.Equal(new[] { "Ann", "Bob" }, Members(team));
				Assert.Contains("<string>Bob</string>", Saved(app));

				// A member renamed in place is renamed in the group and its tree node.
				Select(app, Node(app, 0, "Bob"));
				Key(app, Keys.F2);
				EndLabelEdit(app, "Rob");
				// With group Team given, Node looks among the group's own children, so this waits
				// for the member node to follow the rename.
				Ui.Wait(() => Node(app, 1, "Rob", "Team") != null);
				Assert.Equal(new[] { "Ann", "Rob" }, Members(team));
				Assert.Contains("<string>Rob</string>", Saved(app));
				// A member's own node can't be renamed, by a slow click or otherwise.
				Ui.Run(() => Node(app, 1, "Ann", "Team").BeginEdit());
				Assert.False(Ui.Run(() => Node(app, 1, "Ann", "Team").IsEditing));

				// The group chat sends to each member with the group in CLIENTDATA, so a reply comes
				// back to the group chat.
				Select(app, Node(app, 1, "Team"));
				Ui.Run(() => Ui.Call(app.Form, "chatWithGroupMenuItem_Click", null, null));
				ChatForm chat = null;
				// The chat form is looked up by the group's GroupID, and the wait's lambda
				// captures it into chat.
				Ui.Wait(() => (chat = Ui.Run(() => app.Manager.FindGroupChatForm(team.GroupID))) != null);
				// A fresh GUID in the text keeps lines from other tests in the shared outbox from
				// matching.
				string text = "Meet at " + Guid.NewGuid().ToString("N");
				Ui.Run(() => ((TextBox)Ui.Field(chat, "MessageTextBox")).Text = text);
				Ui.Click(chat, "SendButton");
				// Each member's number appears in the outbox as digits only; 555-201-0001 shows as
				// 5552010001.
				Ui.Wait(() => Gateway.Outbox.Contains("5552010001 Me: " + text) && Gateway.Outbox.Contains("5552010002 Me: " + text));
				// Exactly two outbox lines end with the text, one for each member.
				Assert.Equal(2, Gateway.Outbox.Split('\n').Count(l => l.EndsWith(text)));
				// The reply from Rob's number is a form-encoded body, with + standing for a space.
				// It is expected in the group chat, and no second chat form opens.
				Gateway.Phone("5552010002", "text=On+my+way");
				Ui.Wait(() => App.ChatText(chat).Contains("On my way"));
				Assert.Single(app.Manager.ChatForms);

				// Remove a member (Delete key on its node), then delete the group.
				Select(app, Node(app, 1, "Ann", "Team"));
				Key(app, Keys.Delete);
				Ui.Wait(() => Ui.Run(() => Members(team)).SequenceEqual(new[] { "Rob" }));
				Assert.DoesNotContain("<string>Ann</string>", Saved(app));
				Select(app, Node(app, 1, "Team"));
				Ui.Run(() => Ui.Call(app.Form, "deleteGroupMenuItem_Click", null, null));
				// Deleting Team leaves New Group as the only group, removes Team's node and drops
				// Team from the file.
				Assert.Equal("New Group", app.Manager.ContactList.Groups.Single().Name);
				Assert.Null(Node(app, 1, "Team"));
				Assert.DoesNotContain("Team", Saved(app));
			}
		}

		// DragDrop itself checks neither, so DragOver must refuse a full group and a member twice.
		[Theory]
		[InlineData(9, false, true)]
		[InlineData(10, false, false)]
		[InlineData(2, true, false)]
		public void DropOntoAGroupNeedsRoomAndANewMember(int members, bool alreadyIn, bool allowed)
		{
			using (App app = new App().Start())
			{
				app.AddContact("Ann", "5551234567");
				// The group is built directly, GroupID included, and added to the list before the
				// tree is rebuilt from it.
				ContactGroup team = new ContactGroup();
				team.GroupID = Guid.NewGuid().ToString();
				team.Name = "Team";
				for (int i = 0; i < members; i++)
				{
					// With alreadyIn, index 1 holds Ann, so (2, true) gives Member0 and Ann. (9,
					// false) gives Member0 to Member8 and leaves room, while 10 members fill the
					// group.
					team.Members.Add(alreadyIn && i == 1 ? "Ann" : "Member" + i);
				}
				app.Manager.ContactList.AddContactGroup(team);
				Ui.Run(() => Ui.Call(app.Form, "PopulateMainTree"));
				Assert.Equal(allowed ? DragDropEffects.Move : DragDropEffects.None, Drag(app, "Ann", "Team"));
				// The count grows by one only for an allowed drop; 9 members become 10.
				Assert.Equal(members + (allowed ? 1 : 0), team.Members.Count);
			}
		}

		[Fact]
		public void ExportAndImportContacts()
		{
			// The temp file name is unique, and the finally block deletes the file whatever the
			// outcome.
			string file = Path.Combine(Path.GetTempPath(), "pellenia-contacts-" + Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				using (App app = new App().Start())
				{
					app.AddContact("Ann", "555-301-0001");
					app.AddContact("Bob", "555-301-0002");
					app.AddContact("Cy", "555-301-0003");
					// A temporary contact made for an unknown number is expected to stay out of
					// the export.
					app.Manager.ContactList.CreateTemporaryContact("5553010009");
					Ui.Post(() => Ui.Call(app.Form, "exportContactsMenuItem_Click", null, null));
					AnswerFileDialog(file);
					// The wait ends only once the closing ContactList tag has been written, so a
					// file still being written is never read.
					Ui.Wait(() => File.Exists(file) && File.ReadAllText(file).Contains("</ContactList>"));
					Assert.Contains("Nick=\"Cy\"", File.ReadAllText(file));
					Assert.DoesNotContain("5553010009", File.ReadAllText(file));
				}
				// Ann clashes with Ann and Ann1 (other numbers): Ann2. Bob has the same number: skipped.
				using (App app = new App().Start())
				{
					app.AddContact("Ann", "555-302-0001");
					app.AddContact("Ann1", "555-302-0002");
					// (555) 301-0002 differs from the exported 555-301-0002 only in punctuation,
					// so the import is expected to treat it as the same number.
					Contact bob = app.AddContact("Bob", "(555) 301-0002");
					Ui.Post(() => Ui.Call(app.Form, "importContactsMenuItem_Click", null, null));
					AnswerFileDialog(file);
					Ui.Wait(() => Node(app, 0, "Ann2") != null && File.Exists(app.ContactListPath) && Saved(app).Contains("Nick=\"Ann2\""));
					Assert.Equal("555-301-0001", app.Manager.ContactList.FindByNick("Ann2").PhoneNumber);
					Assert.Equal("555-301-0003", app.Manager.ContactList.FindByNick("Cy").PhoneNumber);
					// Imported contacts are appended after the existing ones, in file order: Ann2,
					// then Cy.
					Assert.Equal(new[] { "Ann", "Ann1", "Bob", "Ann2", "Cy" }, app.Manager.ContactList.Contacts.Select(c => c.Nick));
					Assert.Same(bob, app.Manager.ContactList.FindByNick("Bob"));
					Assert.NotNull(Node(app, 0, "Cy"));
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ImportOfAnUnreadableFileKeepsTheContacts()
		{
			using (App app = new App().Start())
			{
				app.AddContact("Ann", "5551234567");
				string bad = Path.Combine(app.Folder, "bad.xml");
				File.WriteAllText(bad, "not a contact list");
				// The saved file is deleted first, so its return proves the list was saved again
				// after the failed import.
				File.Delete(app.ContactListPath);
				Ui.Post(() => Ui.Call(app.Form, "importContactsMenuItem_Click", null, null));
				AnswerFileDialog(bad);
				Assert.StartsWith("The contact list could not be read:", Ui.AnswerMessageBox("OK"));
				Ui.Wait(() => File.Exists(app.ContactListPath) && Saved(app).Contains("<ContactList"));
				Assert.Contains("Nick=\"Ann\"", Saved(app));
				Assert.NotNull(app.Manager.ContactList.FindByNick("Ann"));
			}
		}

		[Fact]
		public void ContactListRules()
		{
			// The list is used on its own here, with no App and no window.
			ContactList list = new ContactList();
			Contact ann = new Contact();
			ann.Nick = "Ann";
			ann.PhoneNumber = "(555) 123-4567";
			list.AddContact(ann);
			// Numbers are compared stripped; a known number gets no temporary contact.
			Assert.Same(ann, list.FindByPhoneNumber("555.123.4567"));
			Assert.Same(ann, list.CreateTemporaryContact("5551234567"));
			// An unknown number makes a temporary contact named by that number, and the same
			// number again, even with dashes, returns the same contact.
			Contact temp = list.CreateTemporaryContact("5559998888");
			Assert.True(temp.Temporary);
			Assert.Equal("5559998888", temp.Nick);
			Assert.Same(temp, list.CreateTemporaryContact("555-999-8888"));
			Assert.Equal(new[] { ann, temp }, list.Contacts);
			// ContactsWithoutTemporaryItems leaves out temp while Contacts keeps both contacts, in
			// the order they were added.
			Assert.Equal(new[] { ann }, list.ContactsWithoutTemporaryItems);

			ContactGroup team = new ContactGroup();
			team.Members.Add("Ann");
			team.Members.Add("Bob");
			ContactGroup other = new ContactGroup();
			other.Members.Add("Bob");
			list.AddContactGroup(team);
			list.AddContactGroup(other);
			// UserNickChanged reports whether any group held the old nick, and no group holds Zed.
			Assert.False(list.UserNickChanged("Zed", "Zoe"));
			Assert.True(list.UserNickChanged("Ann", "Annie"));
			// The renamed entry moves to the end of Team, giving Bob then Annie, while the other
			// group is untouched.
			Assert.Equal(new[] { "Bob", "Annie" }, Members(team));
			Assert.Equal(new[] { "Bob" }, Members(other));
			// The contact's own Nick is set separately, because DeleteContact is expected to
			// remove the nick the contact now has, Annie, from every group.
			ann.Nick = "Annie";
			list.DeleteContact(ann);
			Assert.Equal(new[] { "Bob" }, Members(team));
			Assert.Equal(new[] { temp }, list.Contacts);
		}
	}
}
