/*
 * Runs the main window of a messaging client: a tree of contacts and groups, a tray icon, menus
 * and two timers, all working through one shared MessageManager. The constructor creates that
 * manager, ends a second running instance, builds the controls and fills the tree. MainForm_Load
 * then adapts the layout and features, runs first-time setup and starts the timers. Tree events,
 * context menus and dialogs change the contact list, save it with WriteSettings and mostly rebuild
 * the tree through PopulateMainTree. Closing only hides the window to the tray unless reallyQuit
 * is set, and a background thread checks for a newer version and hands any offer back to the
 * window's thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Balloon.NET;

namespace PelleNia
{
    public class MainForm : System.Windows.Forms.Form
    {
		/// <summary>
		/// Has two top-level nodes loaded from resources. Every node-kind test below compares
		/// against Nodes[0] and Nodes[1], so the tree's root order must not change.
		/// </summary>
		private System.Windows.Forms.TreeView mainTree;
		private ButtonXP addContactButton;
        private System.Windows.Forms.ImageList TreeImageList;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenu notifyMenu;
        private System.Windows.Forms.MenuItem openMenuItem;
        private System.Windows.Forms.MenuItem exitMenuItem;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenu treeContactMenu;
		private System.Windows.Forms.ContextMenu treeGroupMenu;
		private System.Windows.Forms.MenuItem chatWithUserMenuItem;
		private System.Windows.Forms.MenuItem deleteContactMenuItem;
		private System.Windows.Forms.MenuItem chatWithGroupMenuItem;
		private System.Windows.Forms.MenuItem deleteGroupMenuItem;
        /// <summary>
        /// Fires once after load and shows a help balloon only when the contact list is empty.
        /// </summary>
        private System.Windows.Forms.Timer popupHelpTimer;
		private System.Windows.Forms.ContextMenu contactsMenu;
		private System.Windows.Forms.MenuItem addContactMenuItem;


        /// <summary>
        /// Window handles are declared as uint, so callers convert the form's IntPtr Handle by
        /// parsing its decimal string form.
        /// </summary>
        [DllImport("USER32.DLL", SetLastError = true)]
        private static extern uint ShowWindow(uint hwnd, int showCommand);
        [DllImport("USER32.DLL", SetLastError = true)]
        private static extern uint SetForegroundWindow(uint hwnd);

        /// <summary>
        /// With a null class name, FindWindow matches a top-level window by exact title and returns
        /// 0 when none matches.
        /// </summary>
        [DllImport("USER32.DLL", SetLastError = true)]
        private static extern uint FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Shared with every dialog and chat form this window opens. Each one receives it through
        /// its own messageManager field before it is shown.
        /// </summary>
        public MessageManager messageManager = null;

        /// <summary>
        /// Decides whether MainForm_Closing hides the window or lets it close. It is set by the
        /// exit items, a failed first run, an accepted update, the single-instance check and a
        /// session message in WndProc.
        /// </summary>
        private bool reallyQuit = false;
        /// <summary>
        /// Starts the update check on a background thread, once the window is not minimized.
        /// </summary>
        private System.Windows.Forms.Timer autoUpdateTimer;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem mainMenuExitItem;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem optionsMenuItem;
        private System.Windows.Forms.MenuItem aboutMenuItem;
        private System.Windows.Forms.MenuItem editContactMenuItem;
        private System.Windows.Forms.MenuItem mainMenuAddContactItem;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private ButtonXP sendTxtButton;
        private System.Windows.Forms.MenuItem exportContactsMenuItem;
        private System.Windows.Forms.MenuItem importContactsMenuItem;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem helpContentsMenuItem;
		private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.MenuItem renameContactMenuItem;
        private System.Windows.Forms.ContextMenu treeGroupsMenu;
        private System.Windows.Forms.MenuItem createGroupMenuItem;
        private System.Windows.Forms.MenuItem rssMenuItem;
        private System.Windows.Forms.MenuItem remindersMenuItem;
        private System.Windows.Forms.MenuItem ttsMenuItem;

        /// <summary>
        /// Set only by the /tray argument in Main. WndProc clears it on the first show, and
        /// MainForm_Load clears it on a first run so setup can be seen.
        /// </summary>
        private bool startHidden = false;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;

        private System.Windows.Forms.ContextMenu groupMemberMenu;
        private System.Windows.Forms.MenuItem removeFromGroupMenuItem;
        private System.Windows.Forms.MenuItem addGroupMenuItem;
        /// <summary>
        /// Filled from and written back to a native pointer in WndProc, so the sequential layout,
        /// field order and field types must stay as they are.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)] 
        public class _WINDOWPOS 
        { 
            public IntPtr hwnd; 
            public IntPtr hwndInsertAfter; 
            public int x; 
            public int y; 
            public int cx; 
            public int cy; 
            public uint flags; 
        }

        /// <summary>
        /// After the instance check the order matters: InitializeComponent must create ttsMenuItem
        /// and mainTree before they are read, and the tree is filled before Load runs.
        /// </summary>
        public MainForm()
        {
            // Created before the instance check, which is why the early-exit path has to call
            // Shutdown on it.
            messageManager = new MessageManager(this);
            // Single-instance check by process name. When another process with the same name
            // exists, its window is found by a title equal to ProductName and raised, and this
            // instance marks itself to quit. It returns before InitializeComponent, so no controls
            // exist and Main must not run this form.
            try
            {
                System.Diagnostics.Process objThisProc =
                  System.Diagnostics.Process.GetCurrentProcess();
                string strProcName = objThisProc.ProcessName;

                System.Diagnostics.Process[] objProcesses =
                  System.Diagnostics.Process.GetProcessesByName(strProcName);

                // more than one process -> already running.
                if (objProcesses.Length > 1)
                {
                    // The title must match exactly, so the other instance is raised only if its
                    // window text equals this ProductName value. A 0 handle skips raising it, but
                    // this instance still quits.
                    uint hProc = FindWindow(null, ProductName);
                    if (hProc != 0)
                    {
                        ShowWindow(hProc, 1);
                        SetForegroundWindow(hProc);
                    }
                    messageManager.Shutdown();
                    reallyQuit = true;
                    return;
                }
            }
            catch (Exception)
            {
            }
            // Reached after a passed instance check, and also after any exception from it, because
            // the catch ignores errors and goes on to a normal start.
            InitializeComponent();
			// The check mark starts from the stored text-to-speech setting. ttsMenuItem_Click
			// keeps the two in step after that.
			ttsMenuItem.Checked = messageManager.UseTextToSpeech;
            // Set again in MainForm_Load, together with the tray icon.
            Icon = messageManager.AppIcon;
            PopulateMainTree();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here. messageManager is shut down through
            // MainForm_Closing, not through Dispose.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.mainTree = new System.Windows.Forms.TreeView();
            this.TreeImageList = new System.Windows.Forms.ImageList(this.components);
            this.addContactButton = new ButtonXP();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyMenu = new System.Windows.Forms.ContextMenu();
            this.openMenuItem = new System.Windows.Forms.MenuItem();
            this.exitMenuItem = new System.Windows.Forms.MenuItem();
            this.treeContactMenu = new System.Windows.Forms.ContextMenu();
            this.chatWithUserMenuItem = new System.Windows.Forms.MenuItem();
            this.editContactMenuItem = new System.Windows.Forms.MenuItem();
            this.renameContactMenuItem = new System.Windows.Forms.MenuItem();
            this.deleteContactMenuItem = new System.Windows.Forms.MenuItem();
            this.treeGroupMenu = new System.Windows.Forms.ContextMenu();
            this.chatWithGroupMenuItem = new System.Windows.Forms.MenuItem();
            this.deleteGroupMenuItem = new System.Windows.Forms.MenuItem();
            this.popupHelpTimer = new System.Windows.Forms.Timer(this.components);
            this.contactsMenu = new System.Windows.Forms.ContextMenu();
            this.addContactMenuItem = new System.Windows.Forms.MenuItem();
            this.autoUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mainMenuAddContactItem = new System.Windows.Forms.MenuItem();
            this.addGroupMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.importContactsMenuItem = new System.Windows.Forms.MenuItem();
            this.exportContactsMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.mainMenuExitItem = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.remindersMenuItem = new System.Windows.Forms.MenuItem();
            this.rssMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.ttsMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.optionsMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.helpContentsMenuItem = new System.Windows.Forms.MenuItem();
            this.aboutMenuItem = new System.Windows.Forms.MenuItem();
            this.sendTxtButton = new ButtonXP();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.treeGroupsMenu = new System.Windows.Forms.ContextMenu();
            this.createGroupMenuItem = new System.Windows.Forms.MenuItem();
            this.groupMemberMenu = new System.Windows.Forms.ContextMenu();
            this.removeFromGroupMenuItem = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.AccessibleDescription = resources.GetString("logoPictureBox.AccessibleDescription");
            this.logoPictureBox.AccessibleName = resources.GetString("logoPictureBox.AccessibleName");
            this.logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("logoPictureBox.Anchor")));
            this.logoPictureBox.BackColor = System.Drawing.Color.White;
            this.logoPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.BackgroundImage")));
            this.logoPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
            this.logoPictureBox.Visible = ((bool)(resources.GetObject("logoPictureBox.Visible")));
            this.logoPictureBox.Click += new System.EventHandler(this.logoPictureBox_Click);
            // 
            // mainTree
            // 
            this.mainTree.AccessibleDescription = resources.GetString("mainTree.AccessibleDescription");
            this.mainTree.AccessibleName = resources.GetString("mainTree.AccessibleName");
            this.mainTree.AllowDrop = true;
            this.mainTree.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mainTree.Anchor")));
            this.mainTree.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mainTree.BackgroundImage")));
            this.mainTree.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mainTree.Dock")));
            this.mainTree.Enabled = ((bool)(resources.GetObject("mainTree.Enabled")));
            this.mainTree.Font = ((System.Drawing.Font)(resources.GetObject("mainTree.Font")));
            this.mainTree.ImageIndex = ((int)(resources.GetObject("mainTree.ImageIndex")));
            this.mainTree.ImageList = this.TreeImageList;
            this.mainTree.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mainTree.ImeMode")));
            this.mainTree.Indent = ((int)(resources.GetObject("mainTree.Indent")));
            this.mainTree.ItemHeight = ((int)(resources.GetObject("mainTree.ItemHeight")));
            this.mainTree.LabelEdit = true;
            this.mainTree.Location = ((System.Drawing.Point)(resources.GetObject("mainTree.Location")));
            this.mainTree.Name = "mainTree";
            this.mainTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("mainTree.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("mainTree.Nodes1")))});
            this.mainTree.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainTree.RightToLeft")));
            this.mainTree.SelectedImageIndex = ((int)(resources.GetObject("mainTree.SelectedImageIndex")));
            this.mainTree.Size = ((System.Drawing.Size)(resources.GetObject("mainTree.Size")));
            this.mainTree.TabIndex = ((int)(resources.GetObject("mainTree.TabIndex")));
            this.mainTree.Text = resources.GetString("mainTree.Text");
            this.mainTree.Visible = ((bool)(resources.GetObject("mainTree.Visible")));
            this.mainTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainTree_KeyDown);
            this.mainTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainTree_MouseDown);
            this.mainTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mainTree_MouseUp);
            this.mainTree.DragOver += new System.Windows.Forms.DragEventHandler(this.mainTree_DragOver);
            this.mainTree.DoubleClick += new System.EventHandler(this.mainTree_DoubleClick);
            this.mainTree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.mainTree_AfterLabelEdit);
            this.mainTree.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.mainTree_QueryContinueDrag);
            this.mainTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.mainTree_DragEnter);
            this.mainTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.mainTree_ItemDrag);
            this.mainTree.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.mainTree_BeforeLabelEdit);
            this.mainTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.mainTree_DragDrop);
            // 
            // TreeImageList
            // 
            this.TreeImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("TreeImageList.ImageSize")));
            this.TreeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeImageList.ImageStream")));
            this.TreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // addContactButton
            // 
            this.addContactButton._Image = null;
            this.addContactButton.AccessibleDescription = resources.GetString("addContactButton.AccessibleDescription");
            this.addContactButton.AccessibleName = resources.GetString("addContactButton.AccessibleName");
            this.addContactButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("addContactButton.Anchor")));
            this.addContactButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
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
            this.addContactButton.Scheme = PelleNia.ButtonXP.Schemes.Blue;
            this.addContactButton.Size = ((System.Drawing.Size)(resources.GetObject("addContactButton.Size")));
            this.addContactButton.TabIndex = ((int)(resources.GetObject("addContactButton.TabIndex")));
            this.addContactButton.Text = resources.GetString("addContactButton.Text");
            this.addContactButton.Visible = ((bool)(resources.GetObject("addContactButton.Visible")));
            this.addContactButton.Click += new System.EventHandler(this.addContactButton_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenu = this.notifyMenu;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = resources.GetString("notifyIcon.Text");
            this.notifyIcon.Visible = ((bool)(resources.GetObject("notifyIcon.Visible")));
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // notifyMenu
            // 
            this.notifyMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.openMenuItem,
            this.exitMenuItem});
            this.notifyMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("notifyMenu.RightToLeft")));
            this.notifyMenu.Popup += new System.EventHandler(this.notifyMenu_Popup);
            // 
            // openMenuItem
            // 
            this.openMenuItem.DefaultItem = true;
            this.openMenuItem.Enabled = ((bool)(resources.GetObject("openMenuItem.Enabled")));
            this.openMenuItem.Index = 0;
            this.openMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("openMenuItem.Shortcut")));
            this.openMenuItem.ShowShortcut = ((bool)(resources.GetObject("openMenuItem.ShowShortcut")));
            this.openMenuItem.Text = resources.GetString("openMenuItem.Text");
            this.openMenuItem.Visible = ((bool)(resources.GetObject("openMenuItem.Visible")));
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Enabled = ((bool)(resources.GetObject("exitMenuItem.Enabled")));
            this.exitMenuItem.Index = 1;
            this.exitMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("exitMenuItem.Shortcut")));
            this.exitMenuItem.ShowShortcut = ((bool)(resources.GetObject("exitMenuItem.ShowShortcut")));
            this.exitMenuItem.Text = resources.GetString("exitMenuItem.Text");
            this.exitMenuItem.Visible = ((bool)(resources.GetObject("exitMenuItem.Visible")));
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // treeContactMenu
            // 
            this.treeContactMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.chatWithUserMenuItem,
            this.editContactMenuItem,
            this.renameContactMenuItem,
            this.deleteContactMenuItem});
            this.treeContactMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeContactMenu.RightToLeft")));
            // 
            // chatWithUserMenuItem
            // 
            this.chatWithUserMenuItem.DefaultItem = true;
            this.chatWithUserMenuItem.Enabled = ((bool)(resources.GetObject("chatWithUserMenuItem.Enabled")));
            this.chatWithUserMenuItem.Index = 0;
            this.chatWithUserMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("chatWithUserMenuItem.Shortcut")));
            this.chatWithUserMenuItem.ShowShortcut = ((bool)(resources.GetObject("chatWithUserMenuItem.ShowShortcut")));
            this.chatWithUserMenuItem.Text = resources.GetString("chatWithUserMenuItem.Text");
            this.chatWithUserMenuItem.Visible = ((bool)(resources.GetObject("chatWithUserMenuItem.Visible")));
            this.chatWithUserMenuItem.Click += new System.EventHandler(this.chatWithUserMenuItem_Click);
            // 
            // editContactMenuItem
            // 
            this.editContactMenuItem.Enabled = ((bool)(resources.GetObject("editContactMenuItem.Enabled")));
            this.editContactMenuItem.Index = 1;
            this.editContactMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("editContactMenuItem.Shortcut")));
            this.editContactMenuItem.ShowShortcut = ((bool)(resources.GetObject("editContactMenuItem.ShowShortcut")));
            this.editContactMenuItem.Text = resources.GetString("editContactMenuItem.Text");
            this.editContactMenuItem.Visible = ((bool)(resources.GetObject("editContactMenuItem.Visible")));
            this.editContactMenuItem.Click += new System.EventHandler(this.editContactMenuItem_Click);
            // 
            // renameContactMenuItem
            // 
            this.renameContactMenuItem.Enabled = ((bool)(resources.GetObject("renameContactMenuItem.Enabled")));
            this.renameContactMenuItem.Index = 2;
            this.renameContactMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("renameContactMenuItem.Shortcut")));
            this.renameContactMenuItem.ShowShortcut = ((bool)(resources.GetObject("renameContactMenuItem.ShowShortcut")));
            this.renameContactMenuItem.Text = resources.GetString("renameContactMenuItem.Text");
            this.renameContactMenuItem.Visible = ((bool)(resources.GetObject("renameContactMenuItem.Visible")));
            this.renameContactMenuItem.Click += new System.EventHandler(this.renameContactMenuItem_Click);
            // 
            // deleteContactMenuItem
            // 
            this.deleteContactMenuItem.Enabled = ((bool)(resources.GetObject("deleteContactMenuItem.Enabled")));
            this.deleteContactMenuItem.Index = 3;
            this.deleteContactMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("deleteContactMenuItem.Shortcut")));
            this.deleteContactMenuItem.ShowShortcut = ((bool)(resources.GetObject("deleteContactMenuItem.ShowShortcut")));
            this.deleteContactMenuItem.Text = resources.GetString("deleteContactMenuItem.Text");
            this.deleteContactMenuItem.Visible = ((bool)(resources.GetObject("deleteContactMenuItem.Visible")));
            this.deleteContactMenuItem.Click += new System.EventHandler(this.deleteContactMenuItem_Click);
            // 
            // treeGroupMenu
            // 
            this.treeGroupMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.chatWithGroupMenuItem,
            this.deleteGroupMenuItem});
            this.treeGroupMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeGroupMenu.RightToLeft")));
            // 
            // chatWithGroupMenuItem
            // 
            this.chatWithGroupMenuItem.DefaultItem = true;
            this.chatWithGroupMenuItem.Enabled = ((bool)(resources.GetObject("chatWithGroupMenuItem.Enabled")));
            this.chatWithGroupMenuItem.Index = 0;
            this.chatWithGroupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("chatWithGroupMenuItem.Shortcut")));
            this.chatWithGroupMenuItem.ShowShortcut = ((bool)(resources.GetObject("chatWithGroupMenuItem.ShowShortcut")));
            this.chatWithGroupMenuItem.Text = resources.GetString("chatWithGroupMenuItem.Text");
            this.chatWithGroupMenuItem.Visible = ((bool)(resources.GetObject("chatWithGroupMenuItem.Visible")));
            this.chatWithGroupMenuItem.Click += new System.EventHandler(this.chatWithGroupMenuItem_Click);
            // 
            // deleteGroupMenuItem
            // 
            this.deleteGroupMenuItem.Enabled = ((bool)(resources.GetObject("deleteGroupMenuItem.Enabled")));
            this.deleteGroupMenuItem.Index = 1;
            this.deleteGroupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("deleteGroupMenuItem.Shortcut")));
            this.deleteGroupMenuItem.ShowShortcut = ((bool)(resources.GetObject("deleteGroupMenuItem.ShowShortcut")));
            this.deleteGroupMenuItem.Text = resources.GetString("deleteGroupMenuItem.Text");
            this.deleteGroupMenuItem.Visible = ((bool)(resources.GetObject("deleteGroupMenuItem.Visible")));
            this.deleteGroupMenuItem.Click += new System.EventHandler(this.deleteGroupMenuItem_Click);
            // 
            // popupHelpTimer
            // 
            this.popupHelpTimer.Interval = 5000;
            this.popupHelpTimer.Tick += new System.EventHandler(this.popupHelpTimer_Tick);
            // 
            // contactsMenu
            // 
            this.contactsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.addContactMenuItem});
            this.contactsMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contactsMenu.RightToLeft")));
            // 
            // addContactMenuItem
            // 
            this.addContactMenuItem.Enabled = ((bool)(resources.GetObject("addContactMenuItem.Enabled")));
            this.addContactMenuItem.Index = 0;
            this.addContactMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("addContactMenuItem.Shortcut")));
            this.addContactMenuItem.ShowShortcut = ((bool)(resources.GetObject("addContactMenuItem.ShowShortcut")));
            this.addContactMenuItem.Text = resources.GetString("addContactMenuItem.Text");
            this.addContactMenuItem.Visible = ((bool)(resources.GetObject("addContactMenuItem.Visible")));
            this.addContactMenuItem.Click += new System.EventHandler(this.addContactMenuItem_Click);
            // 
            // autoUpdateTimer
            // 
            this.autoUpdateTimer.Interval = 8000;
            this.autoUpdateTimer.Tick += new System.EventHandler(this.autoUpdateTimer_Tick);
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem3,
            this.menuItem2});
            this.mainMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainMenu.RightToLeft")));
            // 
            // menuItem1
            // 
            this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mainMenuAddContactItem,
            this.addGroupMenuItem,
            this.menuItem7,
            this.importContactsMenuItem,
            this.exportContactsMenuItem,
            this.menuItem8,
            this.mainMenuExitItem});
            this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
            this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
            this.menuItem1.Text = resources.GetString("menuItem1.Text");
            this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
            // 
            // mainMenuAddContactItem
            // 
            this.mainMenuAddContactItem.Enabled = ((bool)(resources.GetObject("mainMenuAddContactItem.Enabled")));
            this.mainMenuAddContactItem.Index = 0;
            this.mainMenuAddContactItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mainMenuAddContactItem.Shortcut")));
            this.mainMenuAddContactItem.ShowShortcut = ((bool)(resources.GetObject("mainMenuAddContactItem.ShowShortcut")));
            this.mainMenuAddContactItem.Text = resources.GetString("mainMenuAddContactItem.Text");
            this.mainMenuAddContactItem.Visible = ((bool)(resources.GetObject("mainMenuAddContactItem.Visible")));
            this.mainMenuAddContactItem.Click += new System.EventHandler(this.mainMenuAddContactItem_Click);
            // 
            // addGroupMenuItem
            // 
            this.addGroupMenuItem.Enabled = ((bool)(resources.GetObject("addGroupMenuItem.Enabled")));
            this.addGroupMenuItem.Index = 1;
            this.addGroupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("addGroupMenuItem.Shortcut")));
            this.addGroupMenuItem.ShowShortcut = ((bool)(resources.GetObject("addGroupMenuItem.ShowShortcut")));
            this.addGroupMenuItem.Text = resources.GetString("addGroupMenuItem.Text");
            this.addGroupMenuItem.Visible = ((bool)(resources.GetObject("addGroupMenuItem.Visible")));
            this.addGroupMenuItem.Click += new System.EventHandler(this.addGroupMenuItem_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Enabled = ((bool)(resources.GetObject("menuItem7.Enabled")));
            this.menuItem7.Index = 2;
            this.menuItem7.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem7.Shortcut")));
            this.menuItem7.ShowShortcut = ((bool)(resources.GetObject("menuItem7.ShowShortcut")));
            this.menuItem7.Text = resources.GetString("menuItem7.Text");
            this.menuItem7.Visible = ((bool)(resources.GetObject("menuItem7.Visible")));
            // 
            // importContactsMenuItem
            // 
            this.importContactsMenuItem.Enabled = ((bool)(resources.GetObject("importContactsMenuItem.Enabled")));
            this.importContactsMenuItem.Index = 3;
            this.importContactsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("importContactsMenuItem.Shortcut")));
            this.importContactsMenuItem.ShowShortcut = ((bool)(resources.GetObject("importContactsMenuItem.ShowShortcut")));
            this.importContactsMenuItem.Text = resources.GetString("importContactsMenuItem.Text");
            this.importContactsMenuItem.Visible = ((bool)(resources.GetObject("importContactsMenuItem.Visible")));
            this.importContactsMenuItem.Click += new System.EventHandler(this.importContactsMenuItem_Click);
            // 
            // exportContactsMenuItem
            // 
            this.exportContactsMenuItem.Enabled = ((bool)(resources.GetObject("exportContactsMenuItem.Enabled")));
            this.exportContactsMenuItem.Index = 4;
            this.exportContactsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("exportContactsMenuItem.Shortcut")));
            this.exportContactsMenuItem.ShowShortcut = ((bool)(resources.GetObject("exportContactsMenuItem.ShowShortcut")));
            this.exportContactsMenuItem.Text = resources.GetString("exportContactsMenuItem.Text");
            this.exportContactsMenuItem.Visible = ((bool)(resources.GetObject("exportContactsMenuItem.Visible")));
            this.exportContactsMenuItem.Click += new System.EventHandler(this.exportContactsMenuItem_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Enabled = ((bool)(resources.GetObject("menuItem8.Enabled")));
            this.menuItem8.Index = 5;
            this.menuItem8.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem8.Shortcut")));
            this.menuItem8.ShowShortcut = ((bool)(resources.GetObject("menuItem8.ShowShortcut")));
            this.menuItem8.Text = resources.GetString("menuItem8.Text");
            this.menuItem8.Visible = ((bool)(resources.GetObject("menuItem8.Visible")));
            // 
            // mainMenuExitItem
            // 
            this.mainMenuExitItem.Enabled = ((bool)(resources.GetObject("mainMenuExitItem.Enabled")));
            this.mainMenuExitItem.Index = 6;
            this.mainMenuExitItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mainMenuExitItem.Shortcut")));
            this.mainMenuExitItem.ShowShortcut = ((bool)(resources.GetObject("mainMenuExitItem.ShowShortcut")));
            this.mainMenuExitItem.Text = resources.GetString("mainMenuExitItem.Text");
            this.mainMenuExitItem.Visible = ((bool)(resources.GetObject("mainMenuExitItem.Visible")));
            this.mainMenuExitItem.Click += new System.EventHandler(this.mainMenuExitItem_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
            this.menuItem3.Index = 1;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.remindersMenuItem,
            this.rssMenuItem,
            this.menuItem5,
            this.ttsMenuItem,
            this.menuItem6,
            this.optionsMenuItem});
            this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
            this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
            this.menuItem3.Text = resources.GetString("menuItem3.Text");
            this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
            // 
            // remindersMenuItem
            // 
            this.remindersMenuItem.Enabled = ((bool)(resources.GetObject("remindersMenuItem.Enabled")));
            this.remindersMenuItem.Index = 0;
            this.remindersMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("remindersMenuItem.Shortcut")));
            this.remindersMenuItem.ShowShortcut = ((bool)(resources.GetObject("remindersMenuItem.ShowShortcut")));
            this.remindersMenuItem.Text = resources.GetString("remindersMenuItem.Text");
            this.remindersMenuItem.Visible = ((bool)(resources.GetObject("remindersMenuItem.Visible")));
            this.remindersMenuItem.Click += new System.EventHandler(this.remindersMenuItem_Click);
            // 
            // rssMenuItem
            // 
            this.rssMenuItem.Enabled = ((bool)(resources.GetObject("rssMenuItem.Enabled")));
            this.rssMenuItem.Index = 1;
            this.rssMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("rssMenuItem.Shortcut")));
            this.rssMenuItem.ShowShortcut = ((bool)(resources.GetObject("rssMenuItem.ShowShortcut")));
            this.rssMenuItem.Text = resources.GetString("rssMenuItem.Text");
            this.rssMenuItem.Visible = ((bool)(resources.GetObject("rssMenuItem.Visible")));
            this.rssMenuItem.Click += new System.EventHandler(this.rssMenuItem_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
            this.menuItem5.Index = 2;
            this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
            this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
            this.menuItem5.Text = resources.GetString("menuItem5.Text");
            this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
            // 
            // ttsMenuItem
            // 
            this.ttsMenuItem.Enabled = ((bool)(resources.GetObject("ttsMenuItem.Enabled")));
            this.ttsMenuItem.Index = 3;
            this.ttsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ttsMenuItem.Shortcut")));
            this.ttsMenuItem.ShowShortcut = ((bool)(resources.GetObject("ttsMenuItem.ShowShortcut")));
            this.ttsMenuItem.Text = resources.GetString("ttsMenuItem.Text");
            this.ttsMenuItem.Visible = ((bool)(resources.GetObject("ttsMenuItem.Visible")));
            this.ttsMenuItem.Click += new System.EventHandler(this.ttsMenuItem_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
            this.menuItem6.Index = 4;
            this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
            this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
            this.menuItem6.Text = resources.GetString("menuItem6.Text");
            this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
            // 
            // optionsMenuItem
            // 
            this.optionsMenuItem.Enabled = ((bool)(resources.GetObject("optionsMenuItem.Enabled")));
            this.optionsMenuItem.Index = 5;
            this.optionsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("optionsMenuItem.Shortcut")));
            this.optionsMenuItem.ShowShortcut = ((bool)(resources.GetObject("optionsMenuItem.ShowShortcut")));
            this.optionsMenuItem.Text = resources.GetString("optionsMenuItem.Text");
            this.optionsMenuItem.Visible = ((bool)(resources.GetObject("optionsMenuItem.Visible")));
            this.optionsMenuItem.Click += new System.EventHandler(this.optionsMenuItem_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
            this.menuItem2.Index = 2;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.helpContentsMenuItem,
            this.aboutMenuItem});
            this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
            this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
            this.menuItem2.Text = resources.GetString("menuItem2.Text");
            this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
            // 
            // helpContentsMenuItem
            // 
            this.helpContentsMenuItem.Enabled = ((bool)(resources.GetObject("helpContentsMenuItem.Enabled")));
            this.helpContentsMenuItem.Index = 0;
            this.helpContentsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("helpContentsMenuItem.Shortcut")));
            this.helpContentsMenuItem.ShowShortcut = ((bool)(resources.GetObject("helpContentsMenuItem.ShowShortcut")));
            this.helpContentsMenuItem.Text = resources.GetString("helpContentsMenuItem.Text");
            this.helpContentsMenuItem.Visible = ((bool)(resources.GetObject("helpContentsMenuItem.Visible")));
            this.helpContentsMenuItem.Click += new System.EventHandler(this.helpContentsMenuItem_Click);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Enabled = ((bool)(resources.GetObject("aboutMenuItem.Enabled")));
            this.aboutMenuItem.Index = 1;
            this.aboutMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("aboutMenuItem.Shortcut")));
            this.aboutMenuItem.ShowShortcut = ((bool)(resources.GetObject("aboutMenuItem.ShowShortcut")));
            this.aboutMenuItem.Text = resources.GetString("aboutMenuItem.Text");
            this.aboutMenuItem.Visible = ((bool)(resources.GetObject("aboutMenuItem.Visible")));
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // sendTxtButton
            // 
            this.sendTxtButton._Image = null;
            this.sendTxtButton.AccessibleDescription = resources.GetString("sendTxtButton.AccessibleDescription");
            this.sendTxtButton.AccessibleName = resources.GetString("sendTxtButton.AccessibleName");
            this.sendTxtButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sendTxtButton.Anchor")));
            this.sendTxtButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.sendTxtButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sendTxtButton.BackgroundImage")));
            this.sendTxtButton.DefaultScheme = false;
            this.sendTxtButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.sendTxtButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sendTxtButton.Dock")));
            this.sendTxtButton.Enabled = ((bool)(resources.GetObject("sendTxtButton.Enabled")));
            this.sendTxtButton.Font = ((System.Drawing.Font)(resources.GetObject("sendTxtButton.Font")));
            this.sendTxtButton.Image = null;
            this.sendTxtButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sendTxtButton.ImeMode")));
            this.sendTxtButton.Location = ((System.Drawing.Point)(resources.GetObject("sendTxtButton.Location")));
            this.sendTxtButton.Name = "sendTxtButton";
            this.sendTxtButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sendTxtButton.RightToLeft")));
            this.sendTxtButton.Scheme = PelleNia.ButtonXP.Schemes.Blue;
            this.sendTxtButton.Size = ((System.Drawing.Size)(resources.GetObject("sendTxtButton.Size")));
            this.sendTxtButton.TabIndex = ((int)(resources.GetObject("sendTxtButton.TabIndex")));
            this.sendTxtButton.Text = resources.GetString("sendTxtButton.Text");
            this.sendTxtButton.Visible = ((bool)(resources.GetObject("sendTxtButton.Visible")));
            this.sendTxtButton.Click += new System.EventHandler(this.sendTxtButton_Click);
            // 
            // treeGroupsMenu
            // 
            this.treeGroupsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.createGroupMenuItem});
            this.treeGroupsMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeGroupsMenu.RightToLeft")));
            this.treeGroupsMenu.Popup += new System.EventHandler(this.treeGroupsMenu_Popup);
            // 
            // createGroupMenuItem
            // 
            this.createGroupMenuItem.DefaultItem = true;
            this.createGroupMenuItem.Enabled = ((bool)(resources.GetObject("createGroupMenuItem.Enabled")));
            this.createGroupMenuItem.Index = 0;
            this.createGroupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("createGroupMenuItem.Shortcut")));
            this.createGroupMenuItem.ShowShortcut = ((bool)(resources.GetObject("createGroupMenuItem.ShowShortcut")));
            this.createGroupMenuItem.Text = resources.GetString("createGroupMenuItem.Text");
            this.createGroupMenuItem.Visible = ((bool)(resources.GetObject("createGroupMenuItem.Visible")));
            this.createGroupMenuItem.Click += new System.EventHandler(this.createGroupMenuItem_Click);
            // 
            // groupMemberMenu
            // 
            this.groupMemberMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.removeFromGroupMenuItem});
            this.groupMemberMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupMemberMenu.RightToLeft")));
            // 
            // removeFromGroupMenuItem
            // 
            this.removeFromGroupMenuItem.Enabled = ((bool)(resources.GetObject("removeFromGroupMenuItem.Enabled")));
            this.removeFromGroupMenuItem.Index = 0;
            this.removeFromGroupMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("removeFromGroupMenuItem.Shortcut")));
            this.removeFromGroupMenuItem.ShowShortcut = ((bool)(resources.GetObject("removeFromGroupMenuItem.ShowShortcut")));
            this.removeFromGroupMenuItem.Text = resources.GetString("removeFromGroupMenuItem.Text");
            this.removeFromGroupMenuItem.Visible = ((bool)(resources.GetObject("removeFromGroupMenuItem.Visible")));
            this.removeFromGroupMenuItem.Click += new System.EventHandler(this.removeFromGroupMenuItem_Click);
            // 
            // MainForm
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.sendTxtButton);
            this.Controls.Add(this.addContactButton);
            this.Controls.Add(this.mainTree);
            this.Controls.Add(this.logoPictureBox);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.Menu = this.mainMenu;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "MainForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Each paint draws the full background again and disposes the brush at once, so no GDI
        /// brush is held between paints.
        /// </summary>
        private void MainForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Skipped while the client area is very narrow, for example when minimized, because a
            // zero-width rectangle cannot make a gradient brush.
            if (ClientRectangle.Width > 10)
            {
                // Colors come from BackgroundGradients[0] and [1]. The brush is laid out over
                // ClientRectangle at a 15 degree angle, while the fill covers the whole Width and
                // Height, so any area beyond the client rectangle repeats the gradient.
                System.Drawing.Drawing2D.LinearGradientBrush lgb = 
                    new System.Drawing.Drawing2D.LinearGradientBrush(ClientRectangle,
                    messageManager.BackgroundGradients[0],
                    messageManager.BackgroundGradients[1],
                    15F, true);
                e.Graphics.FillRectangle(lgb, 0, 0, Width, Height);
                lgb.Dispose();
            }
        }


		/// <summary>
		/// Windows Forms needs a single-threaded apartment for drag and drop and the common file
		/// dialogs, which this form uses.
		/// </summary>
		[STAThread]
        static void Main(string[] args) 
        {
            // Must happen before the form is built so that InitializeComponent's ResourceManager
            // loads resources for the user's regional culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            MainForm mainForm = new MainForm();
            // Parsed after construction but before Application.Run, so WndProc already sees
            // startHidden when the form is first shown.
            foreach (string arg in args)
            {
                // The match is exact and case sensitive, and any other argument is ignored.
                if (arg=="/tray")
                {
                    mainForm.startHidden = true;
                }
            }
            // Before the form is shown, only the single-instance check in the constructor can have
            // set reallyQuit.
            if (!mainForm.reallyQuit)
            {
                Application.Run(mainForm);
            }
            else
            {
                // A duplicate instance never starts a message loop, so Main returns right after
                // this call.
                Application.Exit();
            }
        }

        /// <summary>
        /// A gradient change repaints this form and every open chat form at once. The message
        /// manager is reset only for accounts that are not fixed.
        /// </summary>
        private void ShowOptionsForm()
        {
            // The dialog changes settings through the shared messageManager. After OK the tree is
            // rebuilt from whatever it changed.
            OptionsForm of = new OptionsForm();
            of.messageManager = messageManager;
            if (of.ShowDialog(this) == DialogResult.OK)
            {
                if (of.GradientChanged)
                {
                    // Invalidate followed by Update repaints at once instead of waiting for the
                    // next paint message.
                    Invalidate();
                    Update();
                    foreach (ChatForm chatForm in messageManager.ChatForms)
                    {
                        chatForm.Invalidate();
                        chatForm.Update();
                    }
                }
                PopulateMainTree();
                if (!messageManager.FixedAccount)
                {
                    messageManager.Reset();
                }
            }
        }

        /// <summary>
        /// Closing normally just hides the form to the tray. Only when reallyQuit is set does it
        /// close and shut down messageManager.
        /// </summary>
        private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Hide runs in both branches, so even a cancelled close leaves the window hidden in
            // the tray.
            Hide();
            if (!reallyQuit)
            {
                e.Cancel = true;
            }
            else
            {
                // Reached only on a real close, so the manager's Shutdown belongs to the end of
                // the application and not to hiding.
                messageManager.Shutdown();
            }
        }


        /// <summary>
        /// Nodes[0] is the contacts root and Nodes[1] the groups root. Image 17 marks a contact and
        /// 18 a group. Contact nodes are tagged with their Contact and group nodes with their
        /// ContactGroup. Member nodes carry no Tag, so code identifies them only by their text,
        /// which is the nick. Temporary contacts are left out of the tree.
        /// </summary>
        private void PopulateMainTree()
        {
            TreeNode root;
            Contact[] contacts;
            TreeNode newNode;

			// Both roots are cleared and refilled from the contact list, so any node added
			// directly elsewhere, such as a new group node, is replaced by a fresh one. ExpandAll
			// then opens every node, whatever was collapsed before.
			root = mainTree.Nodes[0];
			root.Nodes.Clear();
			contacts = messageManager.ContactList.Contacts;
			foreach (Contact c in contacts)
			{
                if (!c.Temporary)
                {
				    newNode = new TreeNode(c.Nick, 17, 17);
				    newNode.Tag = c;
				    root.Nodes.Add(newNode);
                }
			}

			// The constructor calls this before MainForm_Load removes Nodes[1], and later calls
			// come after it, so Nodes[1] is only touched while groups are supported.
			if (messageManager.SupportGroups)
			{
				root = mainTree.Nodes[1];
				root.Nodes.Clear();
				ContactGroup[] groups = messageManager.ContactList.Groups;

				foreach (ContactGroup cg in groups)
				{
                    TreeNode groupNode;
                    TreeNode memberNode;
					groupNode = new TreeNode(cg.Name, 18, 18);
					groupNode.Tag = cg;
					root.Nodes.Add(groupNode);
					// Members are nick strings, and each one gets a node even when no contact with
					// that nick exists.
					foreach (string s in cg.Members)
					{
						memberNode = new TreeNode(s, 17, 17);
						groupNode.Nodes.Add(memberNode);
					}
				}
			}
			mainTree.ExpandAll();
        }

        /// <summary>
        /// Members whose nick no longer matches a contact are left out. ChatGroupGuid is what
        /// FindGroupChatForm matches on.
        /// </summary>
        private void OpenGroupChatForm(ContactGroup cg)
        {
			// If no member nick matches a contact, the form still opens, with an empty
			// ChattingWith list.
			ChatForm chatForm = new ChatForm();
            chatForm.ChatGroupGuid = cg.GroupID;
			foreach (string s in cg.Members)
			{
				Contact c = messageManager.ContactList.FindByNick(s);
				if (c != null)
				{
					chatForm.ChattingWith.Add(c);
				}
			}
			chatForm.messageManager = messageManager;
			chatForm.Show();
        }

        /// <summary>
        /// Also called with null arguments from the context menus, so it relies only on
        /// SelectedNode. Root nodes and groups with no members do nothing. An existing chat window
        /// is restored and raised instead of a second one being opened.
        /// </summary>
        private void mainTree_DoubleClick(object sender, System.EventArgs e)
        {
            TreeNode tn = mainTree.SelectedNode;
            
            // Group member nodes have a group as parent, so they match neither branch below and a
            // double-click on them does nothing.
            if (tn.Parent != null)
            {
				// Contact nodes open a one-to-one chat keyed by the Contact in the node's Tag, or
				// reuse the chat already open for it.
				if (tn.Parent == mainTree.Nodes[0])
				{
					ChatForm chatForm = messageManager.FindChatFormForContact((Contact)tn.Tag);
					if (chatForm != null)
					{
						if (chatForm.WindowState == FormWindowState.Minimized)
						{
							chatForm.WindowState = FormWindowState.Normal;
						}
						chatForm.BringToFront();
						chatForm.Focus();
					}
					else
					{
						chatForm = new ChatForm();
						chatForm.ChattingWith.Add((Contact)tn.Tag);
						chatForm.messageManager = messageManager;
						chatForm.Show();
					}
					return;
				}

				// SupportGroups is tested first because, without groups, Nodes[1] does not exist
				// and the index would throw.
				if (messageManager.SupportGroups && tn.Parent == mainTree.Nodes[1])
				{
					ContactGroup cg = (ContactGroup)tn.Tag;
					if (cg.Members.Count > 0)
					{
						ChatForm chatForm = messageManager.FindGroupChatForm(cg.GroupID);
						if (chatForm == null)
						{
							OpenGroupChatForm(cg);
						}
						else
						{
							if (chatForm.WindowState == FormWindowState.Minimized)
							{
								chatForm.WindowState = FormWindowState.Normal;
							}
							chatForm.BringToFront();
							chatForm.Focus();
						}
					}
				}
            }
        }

        private void addContactButton_Click(object sender, System.EventArgs e)
        {
            // Stops the "no contacts" balloon from appearing once the user has started adding a
            // contact.
            popupHelpTimer.Stop();

            EditContactForm ecf = new EditContactForm();
            ecf.messageManager = messageManager;
            if (ecf.ShowDialog(this) == DialogResult.OK)
            {
                // The new Contact is built from the dialog's text boxes and image path. They stay
                // readable because the dialog is disposed only after this block.
                Contact c = new Contact();
                c.Name = ecf.contactNameTextBox.Text;
                c.Nick = ecf.nickTextBox.Text;
                c.PhoneNumber = ecf.cellNumberTextBox.Text;
				c.ContactImage = ecf.imagePath;
				messageManager.ContactList.AddContact(c);
                // The list is saved before the tree is rebuilt from it, so the tree shows what was
                // saved.
                messageManager.WriteSettings();
                PopulateMainTree();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // on both the OK and the cancel path.
            ecf.Dispose();
        }

        private void createGroupButton_Click(object sender, System.EventArgs e)
        {
			if (messageManager.SupportGroups)
			{
				TreeNode root = mainTree.Nodes[1];
				string baseGroupName;
				string result;
				int counter;
                TreeNode newNode;
				// The base name is a localized string resource, so the generated names follow the
				// user's language.
				baseGroupName = messageManager.GetStringResource("MainForm.New Group");

				// Picks the first free name: the base name, then the base with 1, 2 and so on
				// appended. For example, if the base is taken the result is the base followed by
				// 1. The node then enters edit mode so the user can rename it at once, with
				// AfterLabelEdit doing the validation.
				result = baseGroupName;
				counter = 0;
				while (true)
				{
					bool exists = false;
					if (counter > 0)
					{
						// Counter 0 tests the base name alone. With the base name and base name
						// plus 1 both taken, counter reaches 2 and the result is the base name
						// followed by 2.
						result = baseGroupName + counter.ToString();
					}
					foreach (ContactGroup cg in messageManager.ContactList.Groups)
					{
						if (cg.Name == result)
						{
							exists = true;
							break;
						}
					}
					if (!exists)
					{
						break;
					}
					counter++;
				}
				ContactGroup newGroup = new ContactGroup();
				// A new Guid string identifies the group. Group chats and FindGroupByGroupID look
				// the group up by this ID, so renaming it does not break them.
				newGroup.GroupID = Guid.NewGuid().ToString();
				newGroup.Name = result;
				messageManager.ContactList.AddContactGroup(newGroup);
				newNode = new TreeNode(newGroup.Name, 18, 18);
				newNode.Tag = newGroup;
				// The node is added directly instead of rebuilding the tree, so that BeginEdit can
				// act on this exact node.
				mainTree.Nodes[1].Nodes.Add(newNode);
				newNode.EnsureVisible();
				mainTree.SelectedNode = newNode;
				newNode.BeginEdit();
				
				// Saved under the generated name. A rename typed by the user is saved again by
				// AfterLabelEdit.
				messageManager.WriteSettings();
			}
        }

        private void mainTree_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            // Contact and group edits are handled separately. Root and member nodes never get
            // here, because BeforeLabelEdit cancels their edits.
            if (IsContactNode(e.Node))
            {
                Contact c = (Contact)e.Node.Tag;
                // A null Label means the edit ended without a new text. Names over 32 characters,
                // empty names and nicks held by another contact are rejected.
                if ((e.Label != null) && (e.Label.Length > 32))
                {
                    e.CancelEdit = true;
                    return;
                }
                // The loop skips the contact being edited, so keeping the same nick is not treated
                // as a clash.
                bool found = false;
                foreach (Contact x in messageManager.ContactList.Contacts)
                {
                    if (x != c)
                    {
                        if (x.Nick == e.Label)
                        {
                            found = true;
                            break;
                        }
                    }
                }

                if (found || e.Label == null || e.Label.Length == 0)
                {
                    // Duplicate name
                    e.CancelEdit = true;
                }
                else
                {
                    string oldNick = c.Nick;
                    c.Nick = e.Label;
					// Group member nodes hold nicks as text, so renamed nicks are updated in them
					// by matching the old text. This only happens when the contact list reports
					// the change.
					if (messageManager.ContactList.UserNickChanged(oldNick, c.Nick))
					{
						if (messageManager.SupportGroups)
						{
							TreeNode groupsRoot = mainTree.Nodes[1];
							foreach (TreeNode treeNode in groupsRoot.Nodes)
							{
								foreach (TreeNode tn in treeNode.Nodes)
								{
									if (tn.Text == oldNick)
									{
										tn.Text = c.Nick;
									}
								}
							}
						}
					}
                }
                // Settings are written after every contact edit, including one that was cancelled.
                messageManager.WriteSettings();
            }
			if (messageManager.SupportGroups)
			{
				if (IsGroupNode(e.Node))
				{
					ContactGroup cg = (ContactGroup)e.Node.Tag;
					// Unlike contact nicks, group names are checked only against the names of
					// existing groups.
					if (e.Label != null)
					{
						// The check includes the group being edited, so an unchanged name is
						// cancelled too.
						foreach (ContactGroup group in messageManager.ContactList.Groups)
						{
							// The loop goes on after a match, and CancelEdit stays true once any
							// group matches.
							if (group.Name == e.Label)
							{
								e.CancelEdit = true;
							}
						}
						if (!e.CancelEdit)
						{
							cg.Name = e.Label;
							messageManager.WriteSettings();
						}
					}
				}
			}
        }

        private void mainTree_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            // The two root nodes cannot be renamed, nor a group's member, which names a contact.
            if (e.Node.Parent == null || IsGroupMemberNode(e.Node))
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Root nodes have no parent, so they never count as contacts.
        /// </summary>
        private bool IsContactNode(TreeNode node)
        {
            return (node.Parent == mainTree.Nodes[0]);
        }

        private bool IsGroupMemberNode(TreeNode node)
        {
			// Without group support Nodes[1] has been removed, so indexing it would fail.
			if (mainTree.Nodes.Count < 2)
			{
				return false;
			}
			else
			{
				// A member node is a grandchild of the groups root. The null check keeps a root
				// node from failing on Parent.Parent.
				return ((node.Parent != null) && (node.Parent.Parent == mainTree.Nodes[1]));
			}
        }

        private bool IsGroupNode(TreeNode node)
        {
			// Relies on the group flag rather than the node count to avoid touching Nodes[1].
			if (!messageManager.SupportGroups)
				return false;
            return (node.Parent == mainTree.Nodes[1]);
        }

        private bool IsContactsNode(TreeNode node)
        {
            // True only for the contacts root itself, not for its children.
            return (node == mainTree.Nodes[0]);
        }

        /// <summary>
        /// Same guard as in IsGroupMemberNode, for when the groups root has been removed.
        /// </summary>
        private bool IsGroupsNode(TreeNode node)
        {
			if (mainTree.Nodes.Count < 2)
			{
				return false;
			}
            return (node == mainTree.Nodes[1]);
        }

        private void mainTree_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            
        }

        private void chatWithGroupMenuItem_Click(object sender, System.EventArgs e)
        {
            mainTree_DoubleClick(this, null);
        }

        private void deleteGroupMenuItem_Click(object sender, System.EventArgs e)
        {
            // This path calls DeleteContactGroup and rebuilds the whole tree. The Delete key path
            // calls DeleteGroup and removes only the node. Neither one asks for confirmation.
            TreeNode tn = mainTree.SelectedNode;
			messageManager.ContactList.DeleteContactGroup((ContactGroup)tn.Tag);
			messageManager.WriteSettings();
            PopulateMainTree();
        }

        private void chatWithUserMenuItem_Click(object sender, System.EventArgs e)
        {
            mainTree_DoubleClick(this, null);
        }

        private void deleteContactMenuItem_Click(object sender, System.EventArgs e)
        {
			// The same routine serves the Delete key and the remove-from-group item. It acts on
			// SelectedNode, which a right-click has already set in MouseDown.
			DeleteSelectedContact();
        }

        private void notifyMenu_Popup(object sender, System.EventArgs e)
        {
        
        }

        private void exitMenuItem_Click(object sender, System.EventArgs e)
        {
            // Must be set before Close, or MainForm_Closing cancels the close. The tray icon is
            // hidden so it does not linger after exit.
            reallyQuit = true;
            notifyIcon.Visible = false;
            Close();
        }

        private void notifyIcon_DoubleClick(object sender, System.EventArgs e)
        {
            // Show comes first because a form hidden to the tray must be visible before its window
            // state and focus can change.
            Show();
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            // The IntPtr handle is turned into the uint that the import expects by parsing its
            // decimal string.
            SetForegroundWindow(uint.Parse(this.Handle.ToString()));
            BringToFront();
            Focus();
        }

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            if (!messageManager.ShowLogoOnMainWindow)
            {
                // With no logo, the buttons move down into its space and the tree grows by the
                // same amount.
                int bottomDelta = logoPictureBox.Bottom - sendTxtButton.Bottom;
                logoPictureBox.Visible = false;
                sendTxtButton.Top += bottomDelta;
                addContactButton.Top += bottomDelta;
                mainTree.Height += bottomDelta;
            }
            // Branding from messageManager replaces the designer's resource text and images for
            // the title, tray tip, logo and both icons.
            this.Text = messageManager.ProductNameString;
            notifyIcon.Text = messageManager.ProductNameString;
            logoPictureBox.Image = messageManager.BrandingLogoImage;
            Icon = messageManager.AppIcon;
            notifyIcon.Icon = messageManager.AppIcon;
            // Double buffering plus redraw on resize keeps the gradient background repainted in
            // full without flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint| //Painting is occurred in WmPaint
                ControlStyles.DoubleBuffer |
                ControlStyles.ResizeRedraw, true);

			bool firstRun = false;
            if (messageManager.FixedAccount)
            {
                firstRun = (messageManager.UserNickname == null) ||
                    (messageManager.UserNickname.Length == 0);
            }
            else
            {
                firstRun = (messageManager.CalrarexAccountString == null) ||
                    (messageManager.CalrarexAccountString.Length == 0);
            }
            // First run, when the account is not set up. The FixedAccount build checks the
            // nickname; otherwise the account string is checked. startHidden is forced off so the
            // setup dialog is seen.
            if (firstRun)
            {
                startHidden = false;
                if (messageManager.FixedAccount)
                {
                    FixedAccountFirstTimeForm ffrm = new FixedAccountFirstTimeForm();
                    ffrm.messageManager = messageManager;
                    // Any result other than OK ends the application before the timers start.
                    if (ffrm.ShowDialog(this) != DialogResult.OK)
                    {
                        messageManager.Shutdown();
                        reallyQuit = true;
                        Close();
                        return;
                    }
                }
                else
                {
                    FirstTimeForm frm = new FirstTimeForm();
                    frm.messageManager = messageManager;
                    // Quits on Cancel, and also when the dialog ends without a password hash being
                    // stored.
                    if ( (frm.ShowDialog(this) == DialogResult.Cancel)||
                        (messageManager.CalrarexPasswordHash.Length == 0))
                    {
                        reallyQuit = true;
                        Close();
                        return;
                    }
                    // Settings are saved only after setup has stored a password hash. A
                    // QueryCreditsContext is then queued on messageManager.
                    messageManager.WriteSettings();

                    QueryCreditsContext qcc = new QueryCreditsContext(messageManager);
                    messageManager.QueueMessage(qcc);
                }
            }
            // Both timers start only after first-time setup has succeeded. popupHelpTimer fires
            // after 5000 ms and autoUpdateTimer every 8000 ms, as set in InitializeComponent.
            popupHelpTimer.Start();
            autoUpdateTimer.Start();
			// From here on Nodes[1] does not exist without group support. That is why
			// IsGroupMemberNode and IsGroupsNode check the node count.
			if (!messageManager.SupportGroups)
			{
				mainTree.Nodes.Remove(mainTree.Nodes[1]);
			}
            if (!messageManager.SupportRSS)
            {
                rssMenuItem.Visible = false;
            }
			// The File menu's add-group item follows the same group flag as the groups root.
			addGroupMenuItem.Visible = messageManager.SupportGroups;
			// Reset runs after first-time setup has had its chance to store the account.
			messageManager.Reset();
			// Mono sends no WM_WINDOWPOSCHANGING, so WndProc can't keep the /tray start hidden.
			if (startHidden)
			{
				// BeginInvoke puts Hide off until the message loop is running, so the form's first
				// show does not undo the hide.
				BeginInvoke(new MethodInvoker(Hide));
			}
        }

        /// <summary>
        /// Fires once, 5 seconds after load. The balloon appears only when the contact list is
        /// empty.
        /// </summary>
        private void popupHelpTimer_Tick(object sender, System.EventArgs e)
        {
            // Stopped first, so the balloon can appear at most once, even if the list is still
            // empty later.
            popupHelpTimer.Stop();
            Contact[] contacts;

            contacts = messageManager.ContactList.Contacts;
            if (contacts.Length == 0)
            {
                BalloonHelp bh = new BalloonHelp();
                bh.ShowCloseButton = false;
                bh.Caption = messageManager.GetStringResource("MainForm.NoContactsBalloonTitle");
                bh.Content = messageManager.GetStringResource("MainForm.NoContactsBalloonBody");
                bh.CloseOnMouseClick = true;
                bh.Icon = null;
                // The balloon points at the add-contact button. addContactButton_Click stops this
                // timer early if the user gets there first.
                bh.ShowBalloon(addContactButton);
            }
        }

        private void addContactMenuItem_Click(object sender, System.EventArgs e)
        {
            addContactButton_Click(sender, null);
        }

        private void mainTree_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
    
        }

        private void mainTree_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
        {
            // The TreeNode itself is the drag data, which the drag handlers read back by its type
            // name.
            mainTree.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void mainTree_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Any TreeNode is accepted on entry. DragOver then narrows the effect while it is over
            // the tree.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode",true))
            {
            e.Effect = DragDropEffects.Move;
            }
        }

        private void mainTree_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode",true))
            {
                TreeNode draggedNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode", true);
                Point pt = mainTree.PointToClient(new Point(e.X, e.Y));
                TreeNode hoverNode = mainTree.GetNodeAt(pt);
                // Only a contact node dropped on a group node adds a member. Every other drop
                // changes nothing.
                if (hoverNode != null && IsGroupNode(hoverNode))
                {
                    if (IsContactNode(draggedNode))
                    {
                        ContactGroup cg = (ContactGroup)hoverNode.Tag;
                        Contact c = (Contact)draggedNode.Tag;
                        // Members are stored by nick, not by Contact reference.
                        cg.AddMember(c.Nick);
                        messageManager.WriteSettings();
                        // Rebuilding shows the new member node under its group.
                        PopulateMainTree();
                    }
                }
            }
        }

        private void mainTree_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {

            Point pt = mainTree.PointToClient(new Point(e.X, e.Y));
            int heightDelta = mainTree.Height - pt.Y;

            // Auto-scroll while dragging. heightDelta is the distance from the bottom edge. For
            // example, with a height of 200 and the pointer at y=150, heightDelta is 50, so the
            // next node is scrolled into view. With the pointer at y=20, heightDelta is 180, so
            // the previous node is scrolled into view. Exactly half way does neither.
            if ((heightDelta < mainTree.Height / 2 && (heightDelta > 0)))
            {
                TreeNode hoverNode = mainTree.GetNodeAt(pt.X, pt.Y);
                if (hoverNode != null && hoverNode.NextVisibleNode != null)
                    hoverNode.NextVisibleNode.EnsureVisible();
            }

            if ((heightDelta > (mainTree.Height / 2)) && (heightDelta < (mainTree.Height)))
            {
                TreeNode hoverNode = mainTree.GetNodeAt(pt.X, pt.Y);
                if (hoverNode != null && hoverNode.PrevVisibleNode != null)
                    hoverNode.PrevVisibleNode.EnsureVisible();
            }

			if (messageManager.SupportGroups)
			{

				// With groups on, a drop is allowed only onto a group node that has fewer than 10
				// member nodes, from a node tagged with a Contact whose nick is not already a
				// member. DragDrop does not repeat the limit and duplicate checks, so they must
				// stay here.
				e.Effect = DragDropEffects.None;
				if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", true))
				{
					Point pt2 = mainTree.PointToClient(new Point(e.X, e.Y));
					TreeNode hoverNode = mainTree.GetNodeAt(pt2);

					// Hovering over the groups root expands it so its groups can be targeted.
					if (hoverNode == mainTree.Nodes[1])
					{
						mainTree.Nodes[1].Expand();
						e.Effect = DragDropEffects.None;
						return;
					}

					if (hoverNode != null && IsGroupNode(hoverNode))
					{
						// A group whose node has 10 member nodes refuses further drops. With 9,
						// one more is allowed.
						if (hoverNode.Nodes.Count < 10)
						{
							ContactGroup cg = (ContactGroup)hoverNode.Tag;
							TreeNode draggedNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode", true);
							// Dragging a group or member node gives a null or non-Contact Tag, and
							// that leaves the effect at None.
							Contact c = draggedNode.Tag as Contact;
							if (c != null && !cg.Members.Contains(c.Nick))
							{
								e.Effect = DragDropEffects.Move;
							}
						}
					}
				}
			}
            
        }

        private bool NewerVersion(string testVersion, string thisVersion)
        {
            string[] testParts;
            string compareString;
            long testVersionValue;
            string[] thisParts;
            long thisVersionValue;


            testParts = testVersion.Split('.');

            compareString = String.Format("{0:000}{1:000}{2:000}{3:0000}",
                int.Parse(testParts[0]),
                int.Parse(testParts[1]),
                int.Parse(testParts[2]),
                int.Parse(testParts[3]));

            testVersionValue = long.Parse(compareString);

            thisParts = thisVersion.Split('.');

            compareString = String.Format("{0:000}{1:000}{2:000}{3:0000}",
                int.Parse(thisParts[0]),
                int.Parse(thisParts[1]),
                int.Parse(thisParts[2]),
                int.Parse(thisParts[3]));

            thisVersionValue = long.Parse(compareString);
            return (testVersionValue > thisVersionValue);
        }

        /// <summary>
        /// Runs on its own thread, started once by autoUpdateTimer. Any exception from the request,
        /// the parsing or a missing UpdateUrl ends the check silently.
        /// </summary>
        private void AutoUpdateThreadEntry()
        {
            // Declared outside the try block, so the finally block can close it on every path.
            System.Net.WebResponse response = null;
            try
            {
                string currentVersionString = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                string buildName = messageManager.GetBuildName().ToLower();

                string versionUrl = messageManager.VersionCheckUrl;
                // VersionCheckUrl is a format string whose {0} takes the lower-cased build name.
                // The running version is then added as a query parameter.
                versionUrl = String.Format(versionUrl, buildName);
                versionUrl = versionUrl + "?current=" + currentVersionString;
                System.Net.WebRequest request = System.Net.WebRequest.Create(versionUrl);
                response = request.GetResponse();
                System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream());
                string updateUrl = null;
                bool foundNewer = false;
                while (true)
                {
                    string line = reader.ReadLine();
                    if (line == null)
                    {
                        reader.Close();
                        break;
                    }
                    // Lines split at the first '='. Lines without '=', or starting with it, are
                    // skipped. Any newer CurrentVersion line sets foundNewer, and the last
                    // UpdateUrl line wins.
                    int i = line.IndexOf("=");
                    if (i > 0)
                    {
                        string key = line.Substring(0, i);
                        string value = line.Substring(i+1);
                        switch (key)
                        {
                            case "CurrentVersion":
                                if (NewerVersion(value, currentVersionString))
                                {
                                    foundNewer = true;
                                }
                                break;
                            case "UpdateUrl":
                                updateUrl = value;
                                break;
                        }
                    }
                }
                if (foundNewer)
                {
                    // The offer drives the window and its message box, so it runs on the window's own thread.
                    Invoke(new MethodInvoker(delegate
                    {
                        // Restoring and raising the window first puts the question in front of the
                        // user, even when the window is hidden behind others.
                        if (WindowState == FormWindowState.Minimized)
                        {
                            WindowState = FormWindowState.Normal;
                        }
                        SetForegroundWindow(uint.Parse(this.Handle.ToString()));
                        BringToFront();
                        Focus();
                        DialogResult result = System.Windows.Forms.MessageBox.Show(this, String.Format(
                            messageManager.GetStringResource("MainForm.AutoUpdateMessage"),
                            messageManager.ProductNameString),
                            String.Format(messageManager.GetStringResource("MainForm.AutoUpdateCaption"), messageManager.ProductNameString),
                            MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            Uri updateUri = new Uri(updateUrl);
                            // Only an http or https address is opened. The app quits only in that
                            // case.
                            if (updateUri.Scheme == Uri.UriSchemeHttp || updateUri.Scheme == Uri.UriSchemeHttps)
                            {
                                System.Diagnostics.Process.Start(updateUri.AbsoluteUri);
                                reallyQuit = true;
                                Close();
                            }
                        }
                    }));
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing the response releases the connection whether reading succeeded, the
                // offer was declined or an exception was caught.
                if (response != null)
                {
                    response.Close();
                }
            }
        }

        private void autoUpdateTimer_Tick(object sender, System.EventArgs e)
        {
            // Checks once, and only after the window is not minimized. While it is minimized the
            // timer keeps firing every 8 seconds until the window is restored.
            if (WindowState != System.Windows.Forms.FormWindowState.Minimized)
            {
                autoUpdateTimer.Stop();
                // A background thread keeps the network request off the window's thread and does
                // not keep the process alive after the window closes.
                Thread t = new Thread(new ThreadStart(this.AutoUpdateThreadEntry));
                t.IsBackground = true;
                t.Start();
            }
        }

        private void mainMenuExitItem_Click(object sender, System.EventArgs e)
        {
            exitMenuItem_Click(sender, null);
        }

        private void optionsMenuItem_Click(object sender, System.EventArgs e)
        {
            ShowOptionsForm();
        }

        private void aboutMenuItem_Click(object sender, System.EventArgs e)
        {
			// The build name is compared here exactly as returned, while the update check
			// lower-cases it.
			if (messageManager.GetBuildName() == "Taltario")
			{
				TaltarioAboutForm rpf = new TaltarioAboutForm();
				rpf.messageManager = messageManager;
				rpf.ShowDialog();
			}
			else
			{
				// The product name and the assembly version are passed to the AboutText resource
				// as format arguments 0 and 1.
				string aboutText = String.Format(messageManager.GetStringResource("MainForm.AboutText"),
					messageManager.ProductNameString,
					System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
				System.Windows.Forms.MessageBox.Show(this, aboutText, messageManager.ProductNameString);
			}
        }

        private void editContactMenuItem_Click(object sender, System.EventArgs e)
        {
            TreeNode tn = mainTree.SelectedNode;
            // Only contact nodes open the editor, and any other selection does nothing. Unlike
            // adding, no fields are copied here: the dialog gets the Contact through
            // ContactToEdit, and this code only saves and rebuilds on OK.
            if (IsContactNode(tn))
            {
                EditContactForm ecf = new EditContactForm();
                ecf.messageManager = messageManager;
                ecf.ContactToEdit = (Contact)tn.Tag;
                if (ecf.ShowDialog(this) == DialogResult.OK)
                {
                    messageManager.WriteSettings();
                    PopulateMainTree();
                }
            }
        }

        private void mainMenuAddContactItem_Click(object sender, System.EventArgs e)
        {
            addContactButton_Click(this, null);
        }

        private void mainTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Right-click selects the node first, because the menu handlers act on SelectedNode.
            // The menu is cleared and then chosen by node kind, so a node of no known kind shows
            // none. Chat is disabled for a group with no members.
            if (e.Button == MouseButtons.Right)
            {
                TreeNode tn = mainTree.GetNodeAt(e.X, e.Y);
                if (tn != null)
                {
                    mainTree.SelectedNode = tn;

                    mainTree.ContextMenu = null;

                    if (IsContactNode(tn))
                    {
                        // The kind checks do not overlap, so at most one of these assignments
                        // takes effect for a given node.
                        mainTree.ContextMenu = treeContactMenu;
                    }
                    if (IsGroupMemberNode(tn))
                    {
                        // A member node gets groupMemberMenu, not the contact menu, because its
                        // parent is a group and not the contacts root.
                        mainTree.ContextMenu = groupMemberMenu;
                    }

                    if (IsContactsNode(tn))
                    {
                        mainTree.ContextMenu = contactsMenu;
                    }

					if (IsGroupNode(tn))
					{
                        mainTree.ContextMenu = treeGroupMenu;
						ContactGroup cg = (ContactGroup)tn.Tag;
						// Item 0 is chatWithGroupMenuItem, the first item added to treeGroupMenu.
						treeGroupMenu.MenuItems[0].Enabled = !(cg.Members.Count == 0);
					}

					if (IsGroupsNode(tn))
					{
						mainTree.ContextMenu = treeGroupsMenu;
					}
                }
            }
        }

        private void logoPictureBox_Click(object sender, System.EventArgs e)
        {
            // Opens the product address through the shell, usually in the default browser.
            System.Diagnostics.Process.Start(messageManager.ProductUrlString);
        }
        /// <summary>
        /// Its signature matches OpenChatForm(string).
        /// </summary>
        public delegate void OpenChatFormDelegate(string ContextString);

        /// <summary>
        /// Splitting with an empty separator array splits on whitespace. A single token is taken as
        /// a phone number; an unknown number gets a temporary contact, which the tree does not
        /// list. With more tokens, the second is the group ID and the first is ignored.
        /// </summary>
        public void OpenChatForm(string ContextString)
        {
            string[] contextParts;

            // For example, 'A B' splits into two tokens. 'A  B', with two spaces, gives three
            // tokens, the middle one empty, so the second token is the group ID only when exactly
            // one whitespace character follows the first.
            contextParts = ContextString.Split(new char[0]);
            if (contextParts.Length == 1)
            {
                // The number is stripped before both the lookup and any temporary contact, so both
                // use the same form of it.
                string phoneNumber = Contact.StripPhoneNumber(contextParts[0]);
				Contact c = messageManager.GetContactFromString(phoneNumber);
				if (c == null)
				{
					c = messageManager.ContactList.CreateTemporaryContact(phoneNumber);
				}
                OpenChatForm(c);
            }
            else
            {
                string groupId = contextParts[1];
                ContactGroup cg = messageManager.ContactList.FindGroupByGroupID(groupId);
                // An unknown group ID opens nothing.
                if (cg != null)
                {
                    OpenGroupChatForm(cg);
                }
            }
        }
        /// <summary>
        /// Returns the existing chat form for the contact, restored if minimized, or a new one.
        /// </summary>
        public ChatForm OpenChatForm(Contact c)
		{
			ChatForm chatForm = messageManager.FindChatFormForContact(c);
			if (chatForm == null)
			{
				chatForm = new ChatForm();
				chatForm.ChattingWith.Add(c);
				chatForm.messageManager = messageManager;
				// Show comes before BringToFront and Focus, which only take effect on a visible
				// window.
				chatForm.Show();
				chatForm.BringToFront();
				chatForm.Focus();
			}
			else
			{
				if (chatForm.WindowState == FormWindowState.Minimized)
				{
					chatForm.WindowState = FormWindowState.Normal;
				}
				chatForm.BringToFront();
				chatForm.Focus();
			}
            return chatForm;
        }

        private void sendTxtButton_Click(object sender, System.EventArgs e)
        {
            StartChatForm scf = new StartChatForm();
            scf.messageManager = messageManager;
            if (scf.ShowDialog(this) == DialogResult.OK)
            {
                // Unlike OpenChatForm(string), no temporary contact is made here. When
                // GetContactFromString returns null, no chat opens.
                Contact c = messageManager.GetContactFromString(scf.contactCombo.Text);
                if (c != null)
                    OpenChatForm(c);
            }
        }

        private void exportContactsMenuItem_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = messageManager.GetStringResource("MessageManager.ContactListFilename");
            // The save dialog starts in the user's personal documents folder, with a localized
            // default file name, filter and title.
            sfd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sfd.Filter = messageManager.GetStringResource("MainForm.ContactsFilter");
            sfd.FilterIndex = 0;
            sfd.Title = messageManager.GetStringResource("MainForm.ExportContactsTitle");
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                messageManager.WriteContactsToFile(sfd.FileName);
            }
        }

        private void importContactsMenuItem_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Title = messageManager.GetStringResource("MainForm.ImportContactsTitle");
            ofd.Filter = messageManager.GetStringResource("MainForm.ContactsFilter");
            ofd.FilterIndex = 0;
            ofd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The second argument is passed as true. Imported contacts are then saved with
                // WriteSettings and shown by rebuilding the tree.
                messageManager.ReadContactsFromFile(ofd.FileName, true);
                messageManager.WriteSettings();
                PopulateMainTree();
            }
        }

		/// <summary>
		/// The three checks are independent, and a node matches at most one of them. Only deleting
		/// a contact asks for confirmation. Member and group nodes are removed from the tree
		/// directly instead of rebuilding it.
		/// </summary>
		void DeleteSelectedContact()
		{
			TreeNode tn = mainTree.SelectedNode;
			if (IsContactNode(tn))
			{
				Contact c = (Contact)tn.Tag;
				// confirm deletion
				if (MessageBox.Show(
					this,
					String.Format(
					messageManager.GetStringResource("MainForm.ConfirmDeleteContact"),
					c.Nick, c.PhoneNumber),
					messageManager.ProductNameString,
					MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					// The Contact is taken again from the node's Tag. The list is then saved and
					// the tree rebuilt, so any groups shown are rebuilt too.
					messageManager.ContactList.DeleteContact((Contact)tn.Tag);
					messageManager.WriteSettings();
					PopulateMainTree();
				}
			}
			{
				if (IsGroupMemberNode(tn))
				{
					ContactGroup cg = (ContactGroup)tn.Parent.Tag;
					// Members are removed by the node text, which is the nick.
					cg.Members.Remove(tn.Text);
					tn.Remove();
					messageManager.WriteSettings();
				}
			}
			{
				if (IsGroupNode(tn))
				{
					ContactGroup cg = (ContactGroup)tn.Tag;
					// Removed through DeleteGroup, and only the node is dropped from the tree.
					messageManager.ContactList.DeleteGroup(cg);
					tn.Remove();
					messageManager.WriteSettings();
				}
			}
		}
        private void mainTree_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Delete uses the same node checks as the menus. Root nodes match none of them and are
            // left alone.
            if (e.KeyCode == Keys.Delete)
            {
				DeleteSelectedContact();
            }
            if (e.KeyCode == Keys.F2)
            {
                TreeNode tn = mainTree.SelectedNode;
                // Renaming by F2 is limited to contacts and groups, although it goes through the
                // contact rename handler.
                if (IsContactNode(tn) || IsGroupNode(tn))
                {
                    renameContactMenuItem_Click(this, null);
                }
            }
        }

        /// <summary>
        /// While startHidden is set by the /tray argument, each window-position message is read
        /// from LParam, changed and written back. The first one carrying bit 0x0040 has that bit
        /// cleared and clears startHidden, so only that first show is altered. Bit 0x0080 is added
        /// on every message until then.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x46)
            {
                if (startHidden)
                {
                    _WINDOWPOS wp = new _WINDOWPOS();
                    // PtrToStructure fills the existing class instance from the native memory.
                    // StructureToPtr below writes the changed flags back into that same memory, so
                    // the handling that follows sees them.
                    System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, wp);
                    if ((wp.flags & 0x0040) != 0)
                    {
                        wp.flags &= ~0x0040u;
                        this.startHidden = false;
                    }
                    wp.flags |= 0x0080;
                    // Passing false means the old contents are not freed before writing. The
                    // fields here are plain numbers and handles.
                    System.Runtime.InteropServices.Marshal.StructureToPtr(wp, m.LParam, false);
                }
            }
			// reallyQuit is set before base handling so that any Closing raised inside it is not
			// cancelled into a hide.
			if (m.Msg == 0x11)
			{
				this.reallyQuit = true;
			}

			base.WndProc (ref m);
			// After base handling the form is closed for good, which runs messageManager.Shutdown
			// through MainForm_Closing.
			if (m.Msg == 0x11)
			{
				reallyQuit = true;
                Close();
			}
        }

        private void openMenuItem_Click(object sender, System.EventArgs e)
        {
            // Opening from the tray menu reuses the double-click path, which ignores its
            // arguments.
            notifyIcon_DoubleClick(null, null);
        }

        private void helpContentsMenuItem_Click(object sender, System.EventArgs e)
        {
            string helpUrl = messageManager.GetStringResource("App.WebHelpUrl");
            System.Diagnostics.Process.Start(helpUrl);
        }

        private void renameContactMenuItem_Click(object sender, System.EventArgs e)
        {
            // Starts editing the selected node. BeforeLabelEdit still refuses roots and member
            // nodes, and AfterLabelEdit checks the new text.
            mainTree.SelectedNode.BeginEdit();
        }

		private void treeGroupsMenu_Popup(object sender, System.EventArgs e)
		{
		
		}

		private void createGroupMenuItem_Click(object sender, System.EventArgs e)
		{
			createGroupButton_Click(this, null);
		}

        private void rssMenuItem_Click(object sender, System.EventArgs e)
        {
            FeedForm f = new FeedForm();
            f.messageManager = messageManager;
            // Unlike the options and contact dialogs, this dialog is shown without an owner
            // window.
            f.ShowDialog();
        }

        private void remindersMenuItem_Click(object sender, System.EventArgs e)
        {
            ReminderForm rf = new ReminderForm();
            rf.messageManager = messageManager;
            // Shown modally with the shared messageManager, so the main window stays blocked until
            // it closes.
            rf.ShowDialog();
        }

		private void ttsMenuItem_Click(object sender, System.EventArgs e)
		{
			// Reads the value back so the check mark shows what messageManager actually kept.
			messageManager.UseTextToSpeech = !ttsMenuItem.Checked;
			ttsMenuItem.Checked = messageManager.UseTextToSpeech;
		}

		private void removeFromGroupMenuItem_Click(object sender, System.EventArgs e)
		{
			// Reached from groupMemberMenu. DeleteSelectedContact sees a member node and removes
			// only the membership, not the contact.
			DeleteSelectedContact();
		}

		private void addGroupMenuItem_Click(object sender, System.EventArgs e)
		{
            // Both group menu items lead to the same routine, which names the group, saves it and
            // starts editing its label.
            createGroupButton_Click(this, null);
		}
	}

}
