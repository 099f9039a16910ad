using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using org.fentetix.client.gui;
using org.fentetix.client.incidents;

namespace org.fentetix.client
{
    public partial class frmMain : frmFenteTix, IControlCenter
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// joinBootstrap keeps trying to own the client mutex for at most this long.
        /// </summary>
        private static readonly TimeSpan MAX_SYNC_WAIT_TIME = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Milliseconds joinBootstrap sleeps between two tries to own the client mutex.
        /// </summary>
        private const int SYNC_TIME_BETWEEN_POLLS = 500;

        /// <summary>
        /// Names the mutex that a running client owns, so a bootstrap process can see it.
        /// </summary>
        private static readonly Guid myClientStartClientOwnedMutexGuid = new Guid("5d0c3a8e-7f41-4b52-9e61-2a9f0c7b1e34");

        private static readonly Color MOUSEOVER_LINK_COLOR = Color.Red;

        /// <summary>
        /// Unregisters and drops the remote channel when one was registered.
        /// </summary>
        private void UninitializeRemoteChannel()
        {
            try
            {
                if (myRemoteChannel != null)
                {
                    System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(myRemoteChannel);
                    myRemoteChannel = null;
                }
            }
            catch (Exception ex)
            {
                myLog.Error("UninitializeRemoteChannel failed.", ex);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CommandHolder = new C1.Win.C1Command.C1CommandHolder();
            this.fentetixMainMenu = new C1.Win.C1Command.C1MainMenu();
            this.c1SizerLight_Main = new C1.Win.C1Sizer.C1SizerLight();
            this.mnuFile = new C1.Win.C1Command.C1CommandLink();
            this.sub_mnuFile = new C1.Win.C1Command.C1CommandMenu();
            this.mnuOptions = new C1.Win.C1Command.C1CommandLink();
            this.cmd_mnuPreferences = new C1.Win.C1Command.C1Command();
            this.mnuLogout = new C1.Win.C1Command.C1CommandLink();
            this.cmd_mnuLogout = new C1.Win.C1Command.C1Command();
            this.mnuExit = new C1.Win.C1Command.C1CommandLink();
            this.cmd_mnuExit = new C1.Win.C1Command.C1Command();
            this.mnuView = new C1.Win.C1Command.C1CommandLink();
            this.sub_mnuView = new C1.Win.C1Command.C1CommandMenu();
            this.mnuShowOfflineContacts = new C1.Win.C1Command.C1CommandLink();
            this.cmd_mnuShowOfflineContacts = new C1.Win.C1Command.C1Command();
            this.mnuRefreshContacts = new C1.Win.C1Command.C1CommandLink();
            this.cmd_mnuRefreshContacts = new C1.Win.C1Command.C1Command();
            this.mnuAlwaysOnTop = new C1.Win.C1Command.C1CommandLink();
            this.cmd_mnuAlwaysOnTop = new C1.Win.C1Command.C1Command();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.sub_mnuTools = new C1.Win.C1Command.C1CommandMenu();
            this.mnuChangePassword = new C1.Win.C1Command.C1CommandLink();
            this.cmd_mnuChangePassword = new C1.Win.C1Command.C1Command();
            this.mnuPreferences = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandLink_mnuAdmin = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMenu_admin = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink_msgOnlineUsers = new C1.Win.C1Command.C1CommandLink();
            this.c1Command_MessageOnlineUsers = new C1.Win.C1Command.C1Command();
            this.c1CommandLink_mnuAdminForAgencyAdminOnly = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandMenu_adminForAgencyAdminOnly = new C1.Win.C1Command.C1CommandMenu();
            this.c1CommandLink_msgMyAgencyUsers = new C1.Win.C1Command.C1CommandLink();
            this.c1Command_MessageMyAgencyUsers = new C1.Win.C1Command.C1Command();
            this.mnuHelp = new C1.Win.C1Command.C1CommandLink();
            this.sub_mnuHelp = new C1.Win.C1Command.C1CommandMenu();
            this.mnuAbout = new C1.Win.C1Command.C1CommandLink();
            this.cmd_mnuAbout = new C1.Win.C1Command.C1Command();
            this.c1CommandLink2 = new C1.Win.C1Command.C1CommandLink();
            this.sub_mnuMin = new C1.Win.C1Command.C1Command();
            this.c1CommandLink3 = new C1.Win.C1Command.C1CommandLink();
            this.sub_mnuMax = new C1.Win.C1Command.C1Command();
            this.c1CommandLink5 = new C1.Win.C1Command.C1CommandLink();
            this.sub_mnyClose = new C1.Win.C1Command.C1Command();
            this.c1CommandLink4 = new C1.Win.C1Command.C1CommandLink();
            this.cmd_mnuViewLog = new C1.Win.C1Command.C1Command();
            this.c1CommandLink6 = new C1.Win.C1Command.C1CommandLink();
            this.cmdWorkItems = new C1.Win.C1Command.C1Command();
            this.c1UtilitiesMenu = new C1.Win.C1Command.C1CommandMenu();
            this.c1Command1 = new C1.Win.C1Command.C1Command();
            this.c1Command2 = new C1.Win.C1Command.C1Command();
            this.c1Command3 = new C1.Win.C1Command.C1Command();
            this.Logout = new C1.Win.C1Command.C1Command();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.c1DockTabMain = new C1.Win.C1Command.C1DockingTab();
            this.c1DtpLogin = new C1.Win.C1Command.C1DockingTabPage();
            this.c1DtpAssociation = new C1.Win.C1Command.C1DockingTabPage();
            this.c1DtpContacts = new C1.Win.C1Command.C1DockingTabPage();
            this.grpLogin = new System.Windows.Forms.GroupBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblNewPass = new System.Windows.Forms.Label();
            this.txtNewPass = new System.Windows.Forms.TextBox();
            this.lblConfirmPass = new System.Windows.Forms.Label();
            this.txtConfirmPass = new System.Windows.Forms.TextBox();
            this.lblPasswordReqs = new System.Windows.Forms.Label();
            this.cmdLogin = new org.fentetix.client.gui.GraphicalButton();
            this.cmdCancel = new org.fentetix.client.gui.GraphicalButton();
            this.lblForgotPassword = new System.Windows.Forms.Label();
            this.lblPassErrorInfo = new org.fentetix.client.gui.AlertLabel();
            this.lblWarningMessage = new System.Windows.Forms.Label();
            this.grpAssociation = new System.Windows.Forms.GroupBox();
            this.lblAffiliationL = new System.Windows.Forms.Label();
            this.cboAffiliation = new C1.Win.C1List.C1Combo();
            this.lblLocationL = new System.Windows.Forms.Label();
            this.cboLocation = new C1.Win.C1List.C1Combo();
            this.lblUnitL = new System.Windows.Forms.Label();
            this.cboUnit = new C1.Win.C1List.C1Combo();
            this.cmdSubmit = new org.fentetix.client.gui.GraphicalButton();
            this.cmdChangeAssociation = new org.fentetix.client.gui.GraphicalButton();
            this.lblAssociationErrInfo = new org.fentetix.client.gui.AlertLabel();
            this.grpIncidents = new System.Windows.Forms.GroupBox();
            this.flpIncidents = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl1 = new System.Windows.Forms.Label();
            this.cmd1 = new System.Windows.Forms.RadioButton();
            this.lbl2 = new System.Windows.Forms.Label();
            this.cmd2 = new System.Windows.Forms.RadioButton();
            this.lbl3 = new System.Windows.Forms.Label();
            this.cmd3 = new System.Windows.Forms.RadioButton();
            this.grpContacts = new System.Windows.Forms.GroupBox();
            this.grdContacts = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.onlineButton = new org.fentetix.client.gui.GraphicalButton();
            this.awayButton = new org.fentetix.client.gui.GraphicalButton();
            this.voipContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.callToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.confereneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.myButtonPanel = new org.fentetix.client.gui.ButtonPanel();
            this.mySlideOutLocationLeft = new System.Windows.Forms.Panel();
            this.mySlideOutLocationRight = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelGPS = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.connectionStatusImages = new System.Windows.Forms.ImageList(this.components);
            this.presenceImages = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.updateController1 = new Kjs.AppLife.Update.Controller.UpdateController();
            this.c1DockTabMain.SuspendLayout();
            this.c1DtpLogin.SuspendLayout();
            this.c1DtpAssociation.SuspendLayout();
            this.c1DtpContacts.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grpLogin.SuspendLayout();
            this.grpAssociation.SuspendLayout();
            this.grpIncidents.SuspendLayout();
            this.flpIncidents.SuspendLayout();
            this.grpContacts.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.voipContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // fentetixMainMenu
            // 
            this.fentetixMainMenu.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
                this.mnuFile,
                this.mnuView,
                this.c1CommandLink1,
                this.c1CommandLink_mnuAdmin,
                this.mnuHelp,
                this.c1CommandLink2,
                this.c1CommandLink3,
                this.c1CommandLink5});
            this.fentetixMainMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.fentetixMainMenu.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.fentetixMainMenu.Location = new System.Drawing.Point(0, 0);
            this.fentetixMainMenu.Name = "fentetixMainMenu";
            this.fentetixMainMenu.Size = new System.Drawing.Size(300, 24);
            // 
            // File menu
            // 
            this.mnuFile.Command = this.sub_mnuFile;
            this.sub_mnuFile.Name = "sub_mnuFile";
            this.sub_mnuFile.Text = "&File";
            this.sub_mnuFile.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
                this.mnuOptions,
                this.mnuLogout,
                this.mnuExit});
            this.mnuOptions.Command = this.cmd_mnuPreferences;
            this.mnuLogout.Command = this.cmd_mnuLogout;
            this.mnuExit.Command = this.cmd_mnuExit;
            this.cmd_mnuPreferences.Name = "cmd_mnuPreferences";
            this.cmd_mnuPreferences.Text = "&Preferences...";
            this.cmd_mnuPreferences.Click += new C1.Win.C1Command.ClickEventHandler(this.cmd_mnuPreferences_Click);
            this.cmd_mnuLogout.Name = "cmd_mnuLogout";
            this.cmd_mnuLogout.Text = "&Logout";
            this.cmd_mnuLogout.Click += new C1.Win.C1Command.ClickEventHandler(this.cmd_mnuLogout_Click);
            this.cmd_mnuExit.Name = "cmd_mnuExit";
            this.cmd_mnuExit.Text = "E&xit";
            this.cmd_mnuExit.Click += new C1.Win.C1Command.ClickEventHandler(this.cmd_mnuExit_Click);
            // 
            // View menu
            // 
            this.mnuView.Command = this.sub_mnuView;
            this.sub_mnuView.Name = "sub_mnuView";
            this.sub_mnuView.Text = "&View";
            this.sub_mnuView.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
                this.mnuShowOfflineContacts,
                this.mnuRefreshContacts,
                this.mnuAlwaysOnTop});
            this.mnuShowOfflineContacts.Command = this.cmd_mnuShowOfflineContacts;
            this.mnuRefreshContacts.Command = this.cmd_mnuRefreshContacts;
            this.mnuAlwaysOnTop.Command = this.cmd_mnuAlwaysOnTop;
            this.cmd_mnuShowOfflineContacts.CheckAutoToggle = true;
            this.cmd_mnuShowOfflineContacts.Name = "cmd_mnuShowOfflineContacts";
            this.cmd_mnuShowOfflineContacts.Text = "Show &Offline Contacts";
            this.cmd_mnuShowOfflineContacts.Click += new C1.Win.C1Command.ClickEventHandler(this.cmd_mnuShowOfflineContacts_Click);
            this.cmd_mnuRefreshContacts.Name = "cmd_mnuRefreshContacts";
            this.cmd_mnuRefreshContacts.Text = "&Refresh Contacts";
            this.cmd_mnuRefreshContacts.Click += new C1.Win.C1Command.ClickEventHandler(this.cmd_mnuRefreshContacts_Click);
            this.cmd_mnuAlwaysOnTop.CheckAutoToggle = true;
            this.cmd_mnuAlwaysOnTop.Name = "cmd_mnuAlwaysOnTop";
            this.cmd_mnuAlwaysOnTop.Text = "Always on &Top";
            this.cmd_mnuAlwaysOnTop.Click += new C1.Win.C1Command.ClickEventHandler(this.cmd_mnuAlwaysOnTop_Click);
            // 
            // Tools menu
            // 
            this.c1CommandLink1.Command = this.sub_mnuTools;
            this.sub_mnuTools.Name = "sub_mnuTools";
            this.sub_mnuTools.Text = "&Tools";
            this.sub_mnuTools.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
                this.mnuChangePassword,
                this.mnuPreferences});
            this.mnuChangePassword.Command = this.cmd_mnuChangePassword;
            this.mnuPreferences.Command = this.cmd_mnuPreferences;
            this.cmd_mnuChangePassword.Name = "cmd_mnuChangePassword";
            this.cmd_mnuChangePassword.Text = "&Change Password...";
            this.cmd_mnuChangePassword.Click += new C1.Win.C1Command.ClickEventHandler(this.cmd_mnuChangePassword_Click);
            // 
            // Admin menu (shown in the control center; its commands have no handler yet)
            // 
            this.c1CommandLink_mnuAdmin.Command = this.c1CommandMenu_admin;
            this.c1CommandMenu_admin.Name = "c1CommandMenu_admin";
            this.c1CommandMenu_admin.Text = "&Admin";
            this.c1CommandMenu_admin.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
                this.c1CommandLink_msgOnlineUsers});
            this.c1CommandLink_msgOnlineUsers.Command = this.c1Command_MessageOnlineUsers;
            this.c1Command_MessageOnlineUsers.Enabled = false;
            this.c1Command_MessageOnlineUsers.Name = "c1Command_MessageOnlineUsers";
            this.c1Command_MessageOnlineUsers.Text = "Message &Online Users...";
            this.c1CommandLink_mnuAdminForAgencyAdminOnly.Command = this.c1CommandMenu_adminForAgencyAdminOnly;
            this.c1CommandMenu_adminForAgencyAdminOnly.Name = "c1CommandMenu_adminForAgencyAdminOnly";
            this.c1CommandMenu_adminForAgencyAdminOnly.Text = "&Admin";
            this.c1CommandMenu_adminForAgencyAdminOnly.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
                this.c1CommandLink_msgMyAgencyUsers});
            this.c1CommandLink_msgMyAgencyUsers.Command = this.c1Command_MessageMyAgencyUsers;
            this.c1Command_MessageMyAgencyUsers.Enabled = false;
            this.c1Command_MessageMyAgencyUsers.Name = "c1Command_MessageMyAgencyUsers";
            this.c1Command_MessageMyAgencyUsers.Text = "Message &My Agency Users...";
            // 
            // Help menu
            // 
            this.mnuHelp.Command = this.sub_mnuHelp;
            this.sub_mnuHelp.Name = "sub_mnuHelp";
            this.sub_mnuHelp.Text = "&Help";
            this.sub_mnuHelp.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
                this.mnuAbout});
            this.mnuAbout.Command = this.cmd_mnuAbout;
            this.cmd_mnuAbout.Name = "cmd_mnuAbout";
            this.cmd_mnuAbout.Text = "&About FenteTix...";
            this.cmd_mnuAbout.Click += new C1.Win.C1Command.ClickEventHandler(this.cmd_mnuAbout_Click);
            // 
            // Window commands: minimize the data pane, maximize it, close
            // 
            this.c1CommandLink2.Command = this.sub_mnuMin;
            this.c1CommandLink3.Command = this.sub_mnuMax;
            this.c1CommandLink5.Command = this.sub_mnyClose;
            this.sub_mnuMin.Name = "sub_mnuMin";
            this.sub_mnuMin.Text = "–";
            this.sub_mnuMin.Click += new C1.Win.C1Command.ClickEventHandler(this.sub_mnuMin_Click);
            this.sub_mnuMax.Name = "sub_mnuMax";
            this.sub_mnuMax.Text = "[ ]";
            this.sub_mnuMax.Click += new C1.Win.C1Command.ClickEventHandler(this.sub_mnuMax_Click);
            this.sub_mnyClose.Name = "sub_mnyClose";
            this.sub_mnyClose.Text = "X";
            this.sub_mnyClose.Click += new C1.Win.C1Command.ClickEventHandler(this.sub_mnyClose_Click);
            // 
            // Commands not on the menu
            // 
            this.c1CommandLink4.Command = this.cmd_mnuViewLog;
            this.cmd_mnuViewLog.Name = "cmd_mnuViewLog";
            this.cmd_mnuViewLog.Text = "View &Log";
            this.c1CommandLink6.Command = this.cmdWorkItems;
            this.cmdWorkItems.Name = "cmdWorkItems";
            this.cmdWorkItems.Text = "&Work Items";
            this.c1UtilitiesMenu.Name = "c1UtilitiesMenu";
            this.c1UtilitiesMenu.Text = "&Utilities";
            this.c1Command1.Name = "c1Command1";
            this.c1Command2.Name = "c1Command2";
            this.c1Command3.Name = "c1Command3";
            this.Logout.Name = "Logout";
            this.Logout.Text = "&Logout";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.c1DockTabMain);
            this.splitContainer1.Panel2.Controls.Add(this.pnlButtons);
            this.splitContainer1.Size = new System.Drawing.Size(300, 554);
            this.splitContainer1.SplitterDistance = 400;
            this.splitContainer1.TabIndex = 1;
            // 
            // c1DockTabMain: the code switches its pages, so their tabs are hidden
            // 
            this.c1DockTabMain.Controls.Add(this.c1DtpLogin);
            this.c1DockTabMain.Controls.Add(this.c1DtpAssociation);
            this.c1DockTabMain.Controls.Add(this.c1DtpContacts);
            this.c1DockTabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DockTabMain.Location = new System.Drawing.Point(0, 0);
            this.c1DockTabMain.Name = "c1DockTabMain";
            this.c1DockTabMain.SelectedIndex = 0;
            this.c1DockTabMain.Size = new System.Drawing.Size(300, 400);
            this.c1DockTabMain.TabIndex = 0;
            // 
            // c1DtpLogin
            // 
            this.c1DtpLogin.CaptionText = "Login";
            this.c1DtpLogin.Controls.Add(this.grpLogin);
            this.c1DtpLogin.Controls.Add(this.lblWarningMessage);
            this.c1DtpLogin.Name = "c1DtpLogin";
            this.c1DtpLogin.Size = new System.Drawing.Size(300, 400);
            this.c1DtpLogin.TabVisible = false;
            this.c1DtpLogin.TabIndex = 0;
            this.c1DtpLogin.Text = "Login";
            // 
            // grpLogin
            // 
            this.grpLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpLogin.Controls.Add(this.lblUsername);
            this.grpLogin.Controls.Add(this.txtUsername);
            this.grpLogin.Controls.Add(this.lblPassword);
            this.grpLogin.Controls.Add(this.txtPassword);
            this.grpLogin.Controls.Add(this.lblNewPass);
            this.grpLogin.Controls.Add(this.txtNewPass);
            this.grpLogin.Controls.Add(this.lblConfirmPass);
            this.grpLogin.Controls.Add(this.txtConfirmPass);
            this.grpLogin.Controls.Add(this.lblPasswordReqs);
            this.grpLogin.Controls.Add(this.cmdLogin);
            this.grpLogin.Controls.Add(this.cmdCancel);
            this.grpLogin.Controls.Add(this.lblForgotPassword);
            this.grpLogin.Controls.Add(this.lblPassErrorInfo);
            this.grpLogin.Location = new System.Drawing.Point(8, 8);
            this.grpLogin.Name = "grpLogin";
            this.grpLogin.Size = new System.Drawing.Size(284, 376);
            this.grpLogin.TabIndex = 0;
            this.grpLogin.TabStop = false;
            this.grpLogin.Text = "Login";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(12, 24);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.TabIndex = 0;
            this.lblUsername.Text = "Username:";
            // 
            // txtUsername
            // 
            this.txtUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsername.Location = new System.Drawing.Point(12, 42);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(260, 22);
            this.txtUsername.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 72);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.Location = new System.Drawing.Point(12, 90);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(260, 22);
            this.txtPassword.TabIndex = 3;
            // 
            // lblNewPass
            // 
            this.lblNewPass.AutoSize = true;
            this.lblNewPass.Location = new System.Drawing.Point(12, 120);
            this.lblNewPass.Name = "lblNewPass";
            this.lblNewPass.TabIndex = 4;
            this.lblNewPass.Text = "New Password:";
            this.lblNewPass.Visible = false;
            // 
            // txtNewPass
            // 
            this.txtNewPass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewPass.Location = new System.Drawing.Point(12, 138);
            this.txtNewPass.Name = "txtNewPass";
            this.txtNewPass.PasswordChar = '*';
            this.txtNewPass.Size = new System.Drawing.Size(260, 22);
            this.txtNewPass.TabIndex = 5;
            this.txtNewPass.Visible = false;
            // 
            // lblConfirmPass
            // 
            this.lblConfirmPass.AutoSize = true;
            this.lblConfirmPass.Location = new System.Drawing.Point(12, 168);
            this.lblConfirmPass.Name = "lblConfirmPass";
            this.lblConfirmPass.TabIndex = 6;
            this.lblConfirmPass.Text = "Confirm New Password:";
            this.lblConfirmPass.Visible = false;
            // 
            // txtConfirmPass
            // 
            this.txtConfirmPass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfirmPass.Location = new System.Drawing.Point(12, 186);
            this.txtConfirmPass.Name = "txtConfirmPass";
            this.txtConfirmPass.PasswordChar = '*';
            this.txtConfirmPass.Size = new System.Drawing.Size(260, 22);
            this.txtConfirmPass.TabIndex = 7;
            this.txtConfirmPass.Visible = false;
            // 
            // lblPasswordReqs
            // 
            this.lblPasswordReqs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPasswordReqs.Location = new System.Drawing.Point(12, 214);
            this.lblPasswordReqs.Name = "lblPasswordReqs";
            this.lblPasswordReqs.Size = new System.Drawing.Size(260, 30);
            this.lblPasswordReqs.TabIndex = 8;
            this.lblPasswordReqs.Text = "The new password needs at least 8 characters, with at least 2 digits and 2 letters.";
            this.lblPasswordReqs.Visible = false;
            // 
            // cmdLogin
            // 
            this.cmdLogin.BackColor = System.Drawing.SystemColors.Control;
            this.cmdLogin.ButtonDownSource = null;
            this.cmdLogin.ButtonHotSource = null;
            this.cmdLogin.ButtonUpSource = null;
            this.cmdLogin.HotTracking = true;
            this.cmdLogin.Location = new System.Drawing.Point(12, 252);
            this.cmdLogin.Name = "cmdLogin";
            this.cmdLogin.ShowFocusRect = false;
            this.cmdLogin.Size = new System.Drawing.Size(126, 40);
            this.cmdLogin.TabIndex = 9;
            this.cmdLogin.Text = "Login";
            this.cmdLogin.Click += new System.EventHandler(this.cmdLogin_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCancel.ButtonDownSource = null;
            this.cmdCancel.ButtonHotSource = null;
            this.cmdCancel.ButtonUpSource = null;
            this.cmdCancel.Enabled = false;
            this.cmdCancel.HotTracking = true;
            this.cmdCancel.Location = new System.Drawing.Point(146, 252);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.ShowFocusRect = false;
            this.cmdCancel.Size = new System.Drawing.Size(126, 40);
            this.cmdCancel.TabIndex = 10;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblForgotPassword
            // 
            this.lblForgotPassword.AutoSize = true;
            this.lblForgotPassword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblForgotPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.lblForgotPassword.ForeColor = System.Drawing.Color.Blue;
            this.lblForgotPassword.Location = new System.Drawing.Point(12, 302);
            this.lblForgotPassword.Name = "lblForgotPassword";
            this.lblForgotPassword.TabIndex = 11;
            this.lblForgotPassword.Text = "Forgot your password?";
            this.lblForgotPassword.Click += new System.EventHandler(this.lblForgotPassword_Click);
            this.lblForgotPassword.MouseEnter += new System.EventHandler(this.lblForgotPassword_MouseEnter);
            this.lblForgotPassword.MouseLeave += new System.EventHandler(this.lblForgotPassword_MouseLeave);
            // 
            // lblPassErrorInfo
            // 
            this.lblPassErrorInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPassErrorInfo.ForeColor = System.Drawing.Color.Red;
            this.lblPassErrorInfo.Location = new System.Drawing.Point(12, 324);
            this.lblPassErrorInfo.Name = "lblPassErrorInfo";
            this.lblPassErrorInfo.Size = new System.Drawing.Size(260, 44);
            this.lblPassErrorInfo.TabIndex = 12;
            // 
            // lblWarningMessage
            // 
            this.lblWarningMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblWarningMessage.ForeColor = System.Drawing.Color.Red;
            this.lblWarningMessage.Name = "lblWarningMessage";
            this.lblWarningMessage.Size = new System.Drawing.Size(300, 16);
            this.lblWarningMessage.TabIndex = 1;
            // 
            // c1DtpAssociation
            // 
            this.c1DtpAssociation.CaptionText = "Association";
            this.c1DtpAssociation.Controls.Add(this.grpAssociation);
            this.c1DtpAssociation.Name = "c1DtpAssociation";
            this.c1DtpAssociation.Size = new System.Drawing.Size(300, 400);
            this.c1DtpAssociation.TabVisible = false;
            this.c1DtpAssociation.TabIndex = 1;
            this.c1DtpAssociation.Text = "Association";
            // 
            // grpAssociation
            // 
            this.grpAssociation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpAssociation.Controls.Add(this.lblAffiliationL);
            this.grpAssociation.Controls.Add(this.cboAffiliation);
            this.grpAssociation.Controls.Add(this.lblLocationL);
            this.grpAssociation.Controls.Add(this.cboLocation);
            this.grpAssociation.Controls.Add(this.lblUnitL);
            this.grpAssociation.Controls.Add(this.cboUnit);
            this.grpAssociation.Controls.Add(this.cmdSubmit);
            this.grpAssociation.Controls.Add(this.cmdChangeAssociation);
            this.grpAssociation.Controls.Add(this.lblAssociationErrInfo);
            this.grpAssociation.Location = new System.Drawing.Point(8, 8);
            this.grpAssociation.Name = "grpAssociation";
            this.grpAssociation.Size = new System.Drawing.Size(284, 270);
            this.grpAssociation.TabIndex = 0;
            this.grpAssociation.TabStop = false;
            this.grpAssociation.Text = "Association";
            this.grpAssociation.Visible = false;
            // 
            // lblAffiliationL
            // 
            this.lblAffiliationL.AutoSize = true;
            this.lblAffiliationL.Location = new System.Drawing.Point(12, 24);
            this.lblAffiliationL.Name = "lblAffiliationL";
            this.lblAffiliationL.TabIndex = 0;
            this.lblAffiliationL.Text = "Agency:";
            // 
            // cboAffiliation
            // 
            this.cboAffiliation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboAffiliation.Location = new System.Drawing.Point(12, 42);
            this.cboAffiliation.Name = "cboAffiliation";
            this.cboAffiliation.Size = new System.Drawing.Size(260, 22);
            this.cboAffiliation.TabIndex = 1;
            this.cboAffiliation.SelectedValueChanged += new System.EventHandler(this.cboAffiliation_SelectedValueChanged);
            // 
            // lblLocationL
            // 
            this.lblLocationL.AutoSize = true;
            this.lblLocationL.Location = new System.Drawing.Point(12, 72);
            this.lblLocationL.Name = "lblLocationL";
            this.lblLocationL.TabIndex = 2;
            this.lblLocationL.Text = "Location:";
            // 
            // cboLocation
            // 
            this.cboLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboLocation.Location = new System.Drawing.Point(12, 90);
            this.cboLocation.Name = "cboLocation";
            this.cboLocation.Size = new System.Drawing.Size(260, 22);
            this.cboLocation.TabIndex = 3;
            this.cboLocation.SelectedValueChanged += new System.EventHandler(this.cboLocation_SelectedValueChanged);
            // 
            // lblUnitL
            // 
            this.lblUnitL.AutoSize = true;
            this.lblUnitL.Location = new System.Drawing.Point(12, 120);
            this.lblUnitL.Name = "lblUnitL";
            this.lblUnitL.TabIndex = 4;
            this.lblUnitL.Text = "Unit:";
            // 
            // cboUnit
            // 
            this.cboUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboUnit.Location = new System.Drawing.Point(12, 138);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(260, 22);
            this.cboUnit.TabIndex = 5;
            // 
            // cmdSubmit
            // 
            this.cmdSubmit.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSubmit.ButtonDownSource = null;
            this.cmdSubmit.ButtonHotSource = null;
            this.cmdSubmit.ButtonUpSource = null;
            this.cmdSubmit.HotTracking = true;
            this.cmdSubmit.Location = new System.Drawing.Point(12, 176);
            this.cmdSubmit.Name = "cmdSubmit";
            this.cmdSubmit.ShowFocusRect = false;
            this.cmdSubmit.Size = new System.Drawing.Size(126, 40);
            this.cmdSubmit.TabIndex = 6;
            this.cmdSubmit.Text = "Submit";
            this.cmdSubmit.Click += new System.EventHandler(this.cmdSubmit_Click);
            // 
            // cmdChangeAssociation (it has no handler, so it stays hidden)
            // 
            this.cmdChangeAssociation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdChangeAssociation.BackColor = System.Drawing.SystemColors.Control;
            this.cmdChangeAssociation.ButtonDownSource = null;
            this.cmdChangeAssociation.ButtonHotSource = null;
            this.cmdChangeAssociation.ButtonUpSource = null;
            this.cmdChangeAssociation.HotTracking = true;
            this.cmdChangeAssociation.Location = new System.Drawing.Point(146, 176);
            this.cmdChangeAssociation.Name = "cmdChangeAssociation";
            this.cmdChangeAssociation.ShowFocusRect = false;
            this.cmdChangeAssociation.Size = new System.Drawing.Size(126, 40);
            this.cmdChangeAssociation.TabIndex = 7;
            this.cmdChangeAssociation.Text = "Change";
            this.cmdChangeAssociation.Visible = false;
            // 
            // lblAssociationErrInfo
            // 
            this.lblAssociationErrInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAssociationErrInfo.ForeColor = System.Drawing.Color.Red;
            this.lblAssociationErrInfo.Location = new System.Drawing.Point(12, 224);
            this.lblAssociationErrInfo.Name = "lblAssociationErrInfo";
            this.lblAssociationErrInfo.Size = new System.Drawing.Size(260, 36);
            this.lblAssociationErrInfo.TabIndex = 8;
            this.lblAssociationErrInfo.Visible = false;
            // 
            // c1DtpContacts
            // 
            this.c1DtpContacts.CaptionText = "Contacts";
            this.c1DtpContacts.Controls.Add(this.grpContacts);
            this.c1DtpContacts.Controls.Add(this.grpIncidents);
            this.c1DtpContacts.Name = "c1DtpContacts";
            this.c1DtpContacts.Size = new System.Drawing.Size(300, 400);
            this.c1DtpContacts.TabVisible = false;
            this.c1DtpContacts.TabIndex = 2;
            this.c1DtpContacts.Text = "Contacts";
            // 
            // grpIncidents
            // 
            this.grpIncidents.Controls.Add(this.flpIncidents);
            this.grpIncidents.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpIncidents.Name = "grpIncidents";
            this.grpIncidents.Size = new System.Drawing.Size(300, 60);
            this.grpIncidents.TabIndex = 0;
            this.grpIncidents.TabStop = false;
            this.grpIncidents.Text = "Incidents";
            this.grpIncidents.Visible = false;
            // 
            // flpIncidents: a state label, then its incident count, for MD, DC and VA
            // 
            this.flpIncidents.Controls.Add(this.lbl1);
            this.flpIncidents.Controls.Add(this.cmd1);
            this.flpIncidents.Controls.Add(this.lbl2);
            this.flpIncidents.Controls.Add(this.cmd2);
            this.flpIncidents.Controls.Add(this.lbl3);
            this.flpIncidents.Controls.Add(this.cmd3);
            this.flpIncidents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpIncidents.Name = "flpIncidents";
            this.flpIncidents.TabIndex = 0;
            this.flpIncidents.WrapContents = false;
            // 
            // lbl1
            // 
            this.lbl1.Margin = new System.Windows.Forms.Padding(3, 8, 0, 3);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(28, 20);
            this.lbl1.Tag = new IncidentsSummaryProfile("MD", IncidentsSummaryItemType.StateName);
            this.lbl1.Text = "MD";
            // 
            // cmd1
            // 
            this.cmd1.Appearance = System.Windows.Forms.Appearance.Button;
            this.cmd1.Enabled = false;
            this.cmd1.Name = "cmd1";
            this.cmd1.Size = new System.Drawing.Size(48, 26);
            this.cmd1.TabIndex = 0;
            this.cmd1.Tag = new IncidentsSummaryProfile("MD", IncidentsSummaryItemType.IncidentsCount);
            this.cmd1.Text = "0";
            this.cmd1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmd1.CheckedChanged += new System.EventHandler(this.cmd_CheckedChanged);
            // 
            // lbl2
            // 
            this.lbl2.Margin = new System.Windows.Forms.Padding(3, 8, 0, 3);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(28, 20);
            this.lbl2.Tag = new IncidentsSummaryProfile("DC", IncidentsSummaryItemType.StateName);
            this.lbl2.Text = "DC";
            // 
            // cmd2
            // 
            this.cmd2.Appearance = System.Windows.Forms.Appearance.Button;
            this.cmd2.Enabled = false;
            this.cmd2.Name = "cmd2";
            this.cmd2.Size = new System.Drawing.Size(48, 26);
            this.cmd2.TabIndex = 1;
            this.cmd2.Tag = new IncidentsSummaryProfile("DC", IncidentsSummaryItemType.IncidentsCount);
            this.cmd2.Text = "0";
            this.cmd2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmd2.CheckedChanged += new System.EventHandler(this.cmd_CheckedChanged);
            // 
            // lbl3
            // 
            this.lbl3.Margin = new System.Windows.Forms.Padding(3, 8, 0, 3);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(28, 20);
            this.lbl3.Tag = new IncidentsSummaryProfile("VA", IncidentsSummaryItemType.StateName);
            this.lbl3.Text = "VA";
            // 
            // cmd3
            // 
            this.cmd3.Appearance = System.Windows.Forms.Appearance.Button;
            this.cmd3.Enabled = false;
            this.cmd3.Name = "cmd3";
            this.cmd3.Size = new System.Drawing.Size(48, 26);
            this.cmd3.TabIndex = 2;
            this.cmd3.Tag = new IncidentsSummaryProfile("VA", IncidentsSummaryItemType.IncidentsCount);
            this.cmd3.Text = "0";
            this.cmd3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cmd3.CheckedChanged += new System.EventHandler(this.cmd_CheckedChanged);
            // 
            // grpContacts
            // 
            this.grpContacts.Controls.Add(this.grdContacts);
            this.grpContacts.Controls.Add(this.onlineButton);
            this.grpContacts.Controls.Add(this.awayButton);
            this.grpContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpContacts.Name = "grpContacts";
            this.grpContacts.Size = new System.Drawing.Size(300, 340);
            this.grpContacts.TabIndex = 1;
            this.grpContacts.TabStop = false;
            this.grpContacts.Text = "Contacts";
            this.grpContacts.Visible = false;
            // 
            // grdContacts: fixed header row 0; columns "presence" (image), "name", "agency"
            // 
            this.grdContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdContacts.Cols.Count = 3;
            this.grdContacts.Cols[0].Name = "presence";
            this.grdContacts.Cols[0].Caption = "";
            this.grdContacts.Cols[0].Width = 24;
            this.grdContacts.Cols[1].Name = "name";
            this.grdContacts.Cols[1].Caption = "Name";
            this.grdContacts.Cols[2].Name = "agency";
            this.grdContacts.Cols[2].Caption = "Agency";
            this.grdContacts.ContextMenuStrip = this.voipContextMenuStrip;
            this.grdContacts.Font = new System.Drawing.Font("Tahoma", 9F);
            this.grdContacts.Location = new System.Drawing.Point(6, 18);
            this.grdContacts.Name = "grdContacts";
            this.grdContacts.Size = new System.Drawing.Size(288, 270);
            this.grdContacts.TabIndex = 0;
            this.grdContacts.Click += new System.EventHandler(this.grdContacts_Click);
            this.grdContacts.DoubleClick += new System.EventHandler(this.grdContacts_DoubleClick);
            this.grdContacts.Resize += new System.EventHandler(this.grdContacts_Resize);
            // 
            // onlineButton (presence buttons: the user's own presence)
            // 
            this.onlineButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.onlineButton.BackColor = System.Drawing.SystemColors.Control;
            this.onlineButton.ButtonDownSource = null;
            this.onlineButton.ButtonHotSource = null;
            this.onlineButton.ButtonUpSource = null;
            this.onlineButton.HotTracking = true;
            this.onlineButton.Location = new System.Drawing.Point(6, 296);
            this.onlineButton.Name = "onlineButton";
            this.onlineButton.ShowFocusRect = false;
            this.onlineButton.Size = new System.Drawing.Size(90, 36);
            this.onlineButton.TabIndex = 1;
            this.onlineButton.Text = "Online";
            this.onlineButton.Click += new System.EventHandler(this.onlineButton_Click);
            // 
            // awayButton
            // 
            this.awayButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.awayButton.BackColor = System.Drawing.SystemColors.Control;
            this.awayButton.ButtonDownSource = null;
            this.awayButton.ButtonHotSource = null;
            this.awayButton.ButtonUpSource = null;
            this.awayButton.HotTracking = true;
            this.awayButton.Location = new System.Drawing.Point(102, 296);
            this.awayButton.Name = "awayButton";
            this.awayButton.ShowFocusRect = false;
            this.awayButton.Size = new System.Drawing.Size(90, 36);
            this.awayButton.TabIndex = 2;
            this.awayButton.Text = "Away";
            this.awayButton.Click += new System.EventHandler(this.awayButton_Click);
            // 
            // voipContextMenuStrip
            // 
            this.voipContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.callToolStripMenuItem,
                this.confereneToolStripMenuItem});
            this.voipContextMenuStrip.Name = "voipContextMenuStrip";
            this.callToolStripMenuItem.Name = "callToolStripMenuItem";
            this.callToolStripMenuItem.Text = "Call";
            this.callToolStripMenuItem.Click += new System.EventHandler(this.callToolStripMenuItem_Click);
            this.confereneToolStripMenuItem.Name = "confereneToolStripMenuItem";
            this.confereneToolStripMenuItem.Text = "Conference";
            this.confereneToolStripMenuItem.Visible = false;
            // 
            // pnlButtons: the main button panel between the two slide-out anchors
            // 
            this.pnlButtons.Controls.Add(this.myButtonPanel);
            this.pnlButtons.Controls.Add(this.mySlideOutLocationLeft);
            this.pnlButtons.Controls.Add(this.mySlideOutLocationRight);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(300, 150);
            this.pnlButtons.TabIndex = 0;
            // 
            // myButtonPanel
            // 
            this.myButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myButtonPanel.Name = "myButtonPanel";
            this.myButtonPanel.Size = new System.Drawing.Size(298, 150);
            this.myButtonPanel.TabIndex = 0;
            // 
            // mySlideOutLocationLeft
            // 
            this.mySlideOutLocationLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.mySlideOutLocationLeft.Name = "mySlideOutLocationLeft";
            this.mySlideOutLocationLeft.Size = new System.Drawing.Size(1, 150);
            this.mySlideOutLocationLeft.TabIndex = 1;
            // 
            // mySlideOutLocationRight
            // 
            this.mySlideOutLocationRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.mySlideOutLocationRight.Name = "mySlideOutLocationRight";
            this.mySlideOutLocationRight.Size = new System.Drawing.Size(1, 150);
            this.mySlideOutLocationRight.TabIndex = 2;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripStatusLabelStatus,
                this.toolStripStatusLabelGPS,
                this.toolStripStatusLabelMsg,
                this.toolStripStatusLabelTime});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(300, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.TabIndex = 2;
            this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
            this.toolStripStatusLabelStatus.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabelGPS.Name = "toolStripStatusLabelGPS";
            this.toolStripStatusLabelGPS.Text = "NO GPS";
            this.toolStripStatusLabelMsg.Name = "toolStripStatusLabelMsg";
            this.toolStripStatusLabelMsg.Spring = true;
            this.toolStripStatusLabelMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabelTime.Name = "toolStripStatusLabelTime";
            this.toolStripStatusLabelTime.Text = "00:00";
            // 
            // connectionStatusImages: [0] disconnected, [1] degraded, [2] all connected
            // 
            this.connectionStatusImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.connectionStatusImages.ImageSize = new System.Drawing.Size(16, 16);
            this.connectionStatusImages.Images.Add(global::org.fentetix.client.Properties.Resources.red32);
            this.connectionStatusImages.Images.Add(global::org.fentetix.client.Properties.Resources.yellow32);
            this.connectionStatusImages.Images.Add(global::org.fentetix.client.Properties.Resources.green32);
            // 
            // presenceImages: image k shows presence value k (ContactOnlineStatus: 0 Unknown = offline,
            // 1 Available, 2 None = away, 3 StatusNotAvailable)
            // 
            this.presenceImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.presenceImages.ImageSize = new System.Drawing.Size(12, 12);
            this.presenceImages.Images.Add(global::org.fentetix.client.Properties.Resources.Black32);
            this.presenceImages.Images.Add(global::org.fentetix.client.Properties.Resources.green32);
            this.presenceImages.Images.Add(global::org.fentetix.client.Properties.Resources.yellow32);
            this.presenceImages.Images.Add(global::org.fentetix.client.Properties.Resources.Black32);
            // 
            // button1
            // 
            this.button1.Name = "button1";
            this.button1.Visible = false;
            // 
            // c1SizerLight_Main
            // 
            this.c1SizerLight_Main.Enabled = false;
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.fentetixMainMenu);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(240, 400);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FenteTix";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyUp);
            this.Move += new System.EventHandler(this.MoveDockedPaneAlong);
            this.c1DockTabMain.ResumeLayout(false);
            this.c1DtpLogin.ResumeLayout(false);
            this.c1DtpAssociation.ResumeLayout(false);
            this.c1DtpContacts.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.grpLogin.ResumeLayout(false);
            this.grpLogin.PerformLayout();
            this.grpAssociation.ResumeLayout(false);
            this.grpAssociation.PerformLayout();
            this.grpIncidents.ResumeLayout(false);
            this.flpIncidents.ResumeLayout(false);
            this.grpContacts.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.voipContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
