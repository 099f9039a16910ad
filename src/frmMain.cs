/*
 * The partial frmMain class is the client's main window. Its constructor builds the designer
 * controls, copies the last user name into the current user name, initializes client config and
 * the password error providers, and registers the form with the work pane and button managers. It
 * then subscribes to window-mode and config-setting changes and asks Windows to bring the process
 * window to the front. After that, InitializeFenteTixComponents connects the form, once, to the
 * query, messaging, incident, contact and common-task managers, seeds empty session entries and
 * installs a clickable incident map layer. Handlers raised off the UI thread re-invoke themselves
 * on it before touching controls, and a config change that signals a new network profile ends a
 * logged-in session whose profile no longer matches.
 */
using GlassButton;
using log4net;
using Microsoft.Win32;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Command;
using C1.Win.C1List;
using C1.Win.C1Sizer;
using org.fentetix.client.common;
using org.fentetix.client.messaging;
using org.fentetix.client.gui;
using org.fentetix.client.incidents;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.ws.LoginAPI;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.directory;
using org.fentetix.client.query;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.cmm.netprov;
using org.fentetix.cmcf.gis;
using org.fentetix.cmcf.gis.engine;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.exceptions;
using System.Windows.Forms.VisualStyles;
using System.Reflection;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;
using Kjs.AppLife.Update.Controller;

namespace org.fentetix.client
{
    public partial class frmMain : frmFenteTix, IControlCenter
    {

        
        #region Constants

        /// <summary>
        /// Ten seconds, in milliseconds, named as the period of the GPS exam timer.
        /// </summary>
        private const int GPS_EXAM_TIMER_INTERVAL = 10000;

        #endregion

        #region Instance Variables

		private bool didLogout = false;
        /// <summary>
        /// Set on the first call to InitializeFenteTixComponents so that its event subscriptions
        /// and session seeding happen once; later calls return without doing anything, which keeps
        /// handlers from being attached twice.
        /// </summary>
        private bool myIsFenteTixComponentsInitialized;
        private bool myIsClosingConnProvider;
		private LoginAPI.UserLoginProfile myUlp = null;
        private double myContrCtrWidthRatio;
        private double myContrCtrHeightRatio = -1000.0;
        private long myCurrentPingTime = 0;

        private System.Windows.Forms.Timer myFentetixTimeTimer;
        private System.Windows.Forms.Timer mySetFocusTimer;

        private System.Threading.Timer myGPSExamTimer = null;
        private bool myLastKnownGPSEnabledFlag;
        private int myLastKnownGPSAccuracy = -1;
        private GPSScanner myGPSDeviceScanner = null;

        private System.Windows.Forms.ToolTip myNetworkStatusToolTip = null;
        /// <summary>
        /// Created in the constructor with false and ExitReason.Unknown; ReloginWithNewProfile
        /// overwrites its Reason with NewProfile just before it calls ExitAll.
        /// </summary>
        private ExitProfile myExitProfile;
        /// <summary>
        /// Null until InitializeFenteTixComponents constructs it with this form as owner.
        /// </summary>
        private WorkPaneController myWorkPaneActivator;
        private System.Threading.Mutex myClientOwnedMutex = null;
        private bool myChangingNotExpiredPassword = false;
        private WorkItemQueueViewer myWIQueueViewer = null;
        private frmNetworkDiag myNetworkDiag = null;
        /// <summary>
        /// These three providers are created and configured by InitializeErrorProviders during
        /// construction, so they are null only before that call.
        /// </summary>
        private System.Windows.Forms.ErrorProvider myCurrPasswordErrorProvider = null;
        private System.Windows.Forms.ErrorProvider myNewPasswordErrorProvider = null;
        private System.Windows.Forms.ErrorProvider myConfirmPasswordErrorProvider = null;


        #endregion

        #region Component Designer generated code

        private C1.Win.C1Command.C1MainMenu fentetixMainMenu;
        /// <summary>
        /// Holds Color.Empty until the constructor copies the forgot-password label's designer
        /// colour here, so the original link colour can be put back later.
        /// </summary>
        private System.Drawing.Color myOriginalLinkColor = Color.Empty;
        private C1.Win.C1Command.C1CommandHolder CommandHolder;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private C1SizerLight c1SizerLight_Main;
        private C1.Win.C1Command.C1CommandLink mnuFile;
        private C1.Win.C1Command.C1CommandMenu sub_mnuFile;
        private C1.Win.C1Command.C1CommandLink mnuExit;
        private C1.Win.C1Command.C1Command cmd_mnuExit;
        private C1.Win.C1Command.C1CommandLink mnuView;
        private C1.Win.C1Command.C1CommandMenu sub_mnuView;
        private C1.Win.C1Command.C1CommandLink mnuShowOfflineContacts;
        private C1.Win.C1Command.C1Command cmd_mnuShowOfflineContacts;
        private C1.Win.C1Command.C1CommandMenu sub_mnuTools;
        private C1.Win.C1Command.C1CommandLink mnuOptions;
        private C1.Win.C1Command.C1Command cmd_mnuPreferences;
        private C1.Win.C1Command.C1CommandLink mnuRefreshContacts;
        private C1.Win.C1Command.C1Command cmd_mnuRefreshContacts;
        private C1.Win.C1Command.C1CommandLink mnuPreferences;
        private C1.Win.C1Command.C1Command c1Command1;
        private C1.Win.C1Command.C1CommandLink mnuAlwaysOnTop;
        private C1.Win.C1Command.C1Command cmd_mnuAlwaysOnTop;
        private C1.Win.C1Command.C1CommandLink mnuHelp;
        private C1.Win.C1Command.C1CommandMenu sub_mnuHelp;
        private C1.Win.C1Command.C1CommandLink mnuAbout;
        private C1.Win.C1Command.C1Command cmd_mnuAbout;
        private ImageList connectionStatusImages;
        private C1.Win.C1Command.C1CommandLink mnuExpireToken;
        private C1.Win.C1Command.C1CommandLink mnuChangePassword;
        private C1.Win.C1Command.C1Command cmd_mnuChangePassword;
        private C1.Win.C1Command.C1Command sub_mnuMin;
        private C1.Win.C1Command.C1Command sub_mnuMax;
        private C1.Win.C1Command.C1Command sub_mnyClose;
        private System.Windows.Forms.Panel pnlButtons;
        private org.fentetix.client.gui.ButtonPanel myButtonPanel;
        private System.Windows.Forms.Panel mySlideOutLocationLeft;
        private System.Windows.Forms.Panel mySlideOutLocationRight;
        private C1.Win.C1Command.C1DockingTab c1DockTabMain;
        private C1.Win.C1Command.C1DockingTabPage c1DtpLogin;
        private C1.Win.C1Command.C1DockingTabPage c1DtpAssociation;
        private C1.Win.C1Command.C1DockingTabPage c1DtpContacts;
        private System.Windows.Forms.GroupBox grpLogin;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUsername;
        private org.fentetix.client.gui.GraphicalButton cmdCancel;
        private org.fentetix.client.gui.GraphicalButton cmdLogin;
        private System.Windows.Forms.TextBox txtConfirmPass;
        private System.Windows.Forms.Label lblConfirmPass;
        private System.Windows.Forms.TextBox txtNewPass;
        private System.Windows.Forms.Label lblNewPass;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblForgotPassword;
        private org.fentetix.client.gui.AlertLabel lblPassErrorInfo;
        private System.Windows.Forms.GroupBox grpAssociation;
        private C1.Win.C1List.C1Combo cboUnit;
        private C1.Win.C1List.C1Combo cboLocation;
        private C1.Win.C1List.C1Combo cboAffiliation;
        private org.fentetix.client.gui.GraphicalButton cmdChangeAssociation;
        private org.fentetix.client.gui.GraphicalButton cmdSubmit;
        private System.Windows.Forms.Label lblUnitL;
        private System.Windows.Forms.Label lblLocationL;
        private System.Windows.Forms.Label lblAffiliationL;
        private org.fentetix.client.gui.AlertLabel lblAssociationErrInfo;
        private System.Windows.Forms.GroupBox grpContacts;
        private C1.Win.C1FlexGrid.C1FlexGrid grdContacts;
        private System.Windows.Forms.GroupBox grpIncidents;
        private System.Windows.Forms.FlowLayoutPanel flpIncidents;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.RadioButton cmd1;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.RadioButton cmd2;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.RadioButton cmd3;
        private ContextMenuStrip voipContextMenuStrip;
        private ToolStripMenuItem callToolStripMenuItem;
        private ToolStripMenuItem confereneToolStripMenuItem;
        private System.Windows.Forms.Label lblPasswordReqs;
        private C1.Win.C1Command.C1Command cmdWorkItems;
        private System.Windows.Forms.ImageList presenceImages;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1CommandMenu c1UtilitiesMenu;
        private C1.Win.C1Command.C1CommandLink c1CommandLink2;
        private C1.Win.C1Command.C1CommandLink c1CommandLink3;
        private C1.Win.C1Command.C1Command cmd_mnuLogout;
        private C1.Win.C1Command.C1CommandLink c1CommandLink4;
        private C1.Win.C1Command.C1Command cmd_mnuViewLog;
        private C1.Win.C1Command.C1Command cmd_mnuExpireToken;
        private IpcChannel myRemoteChannel;
        private C1.Win.C1Command.C1CommandLink c1CommandLink_mnuAdmin;
        private C1.Win.C1Command.C1CommandMenu c1CommandMenu_admin;
        private C1.Win.C1Command.C1CommandLink c1CommandLink_msgOnlineUsers;
        private C1.Win.C1Command.C1Command c1Command_MessageOnlineUsers;
        private C1.Win.C1Command.C1CommandLink c1CommandLink_mnuAdminForAgencyAdminOnly;
        private C1.Win.C1Command.C1CommandMenu c1CommandMenu_adminForAgencyAdminOnly;
        private C1.Win.C1Command.C1CommandLink c1CommandLink_msgMyAgencyUsers;
        private C1.Win.C1Command.C1Command c1Command_MessageMyAgencyUsers;
        private SplitContainer splitContainer1;
        private System.Windows.Forms.Timer timer1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelStatus;
        private ToolStripStatusLabel toolStripStatusLabelGPS;
        private ToolStripStatusLabel toolStripStatusLabelMsg;
        private ToolStripStatusLabel toolStripStatusLabelTime;
        private System.Windows.Forms.Label lblWarningMessage;

        private bool isOnline = true;
        private static MethodInvoker t;
        // method used to force our application to come to the front 
        [DllImportAttribute("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Called from the constructor with nCmdShow 1, the Win32 value for showing the window
        /// normally, before SetForegroundWindow activates it.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        private FinalInitialization myFinalInitialization;
        private C1.Win.C1Command.C1CommandLink mnuLogout;
        private C1.Win.C1Command.C1Command Logout;
        public static DateTime logInTime;
        private GraphicalButton onlineButton;
        private GraphicalButton awayButton;
        private Thread awayPresenceThread;
        private C1.Win.C1Command.C1CommandLink c1CommandLink5;
        private C1.Win.C1Command.C1Command c1Command2;
        private C1.Win.C1Command.C1Command c1Command3;
        private System.Windows.Forms.Button button1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink6;
        private UpdateController updateController1;
        private int blastMsgType = 0;
        #endregion

        /// <summary>
        /// InitializeComponent has to run first, because every later step reads designer-created
        /// controls: pnlButtons, lblForgotPassword, and the labels that InitializeErrorProviders
        /// attaches icons to.
        /// </summary>
        public frmMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Seeds the current user name with the last user recorded in Config before anyone logs
            // in.
            Config.CurrentUserName = Config.LastUser;
            ClientConfig.Initialize();
            InitializeErrorProviders();
            
            // Moves the button panel to the top of its parent's z-order so sibling controls cannot
            // cover it.
            this.pnlButtons.BringToFront();
            myExitProfile = new ExitProfile(false, ExitReason.Unknown);

            // Saved before any code recolours the link label, so the designer colour is kept as
            // the reference value.
            myOriginalLinkColor = lblForgotPassword.ForeColor;
            // InitializeInstance must come before the GetInstance call two lines below; otherwise
            // there would be no manager instance to subscribe WindowModeChanged on.
            WorkPaneManager.InitializeInstance(this);
            ButtonManager.InitializeManager(this);
            WorkPaneManager.GetInstance().WindowModeChanged += new WorkPaneManager.WindowModeEventHandler(frmMain_WindowModeChanged);

            // Any config setting change reaches Config_SettingChanged, which acts only on the
            // new-network-profile marker.
            Config.SettingChanged += new Config.SettingChangeEventHandler(Config_SettingChanged);

            #region Force my winform Application to come to the Front
            // Uses the main window handle of the running process. ShowWindowAsync with 1 restores
            // and shows the window without waiting, and SetForegroundWindow then asks Windows to
            // activate it.
            Process current = Process.GetCurrentProcess();
            IntPtr mainWindowHandle = current.MainWindowHandle;
            ShowWindowAsync(mainWindowHandle, 1);
            SetForegroundWindow(mainWindowHandle);
            #endregion
        }


        /// <summary>
        /// All three providers are set up the same way: the icon sits at the middle-right of the
        /// field's label rather than its text box, with 5 pixels of padding, and it never blinks.
        /// Only the label each one is attached to differs.
        /// </summary>
        private void InitializeErrorProviders()
        {
            //myCurrPasswordErrorProvider
            myCurrPasswordErrorProvider = new System.Windows.Forms.ErrorProvider();
            myCurrPasswordErrorProvider.SetIconAlignment(this.lblPassword, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            myCurrPasswordErrorProvider.SetIconPadding(this.lblPassword, 5);
            myCurrPasswordErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;

            //myNewPasswordErrorProvider 
            myNewPasswordErrorProvider = new System.Windows.Forms.ErrorProvider();
            myNewPasswordErrorProvider.SetIconAlignment(this.lblNewPass, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            myNewPasswordErrorProvider.SetIconPadding(this.lblNewPass, 5);
            myNewPasswordErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;

            //myConfirmPasswordErrorProvider
            myConfirmPasswordErrorProvider = new System.Windows.Forms.ErrorProvider();
            myConfirmPasswordErrorProvider.SetIconAlignment(this.lblConfirmPass, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            myConfirmPasswordErrorProvider.SetIconPadding(this.lblConfirmPass, 5);
            myConfirmPasswordErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
        }

        /// <summary>
        /// Reacts only when keyName, sectionName and settingValue all equal "NEW_NETWORK_PROFILE".
        /// Every other setting change passes through without effect.
        /// </summary>
        private void Config_SettingChanged(object sender, SettingChangeEventArgs e)
        {
            if ((e.keyName == "NEW_NETWORK_PROFILE") &&
                (e.sectionName == "NEW_NETWORK_PROFILE") &&
                (e.settingValue == "NEW_NETWORK_PROFILE"))
            {
                // New network profile has been set is FenteTix.ini
                // Some config has changed relative to the connection provider at this point in time.
                this.ReloginWithNewProfile(e);
            }
        }

        private void ActivateVOIP()
        {
        }

        /// <summary>
        /// Does nothing unless a user is logged in. It exits only when the profile stored in the
        /// session at login differs from the profile Config now reports as current.
        /// </summary>
        private void ReloginWithNewProfile(SettingChangeEventArgs e)
        {
            // The null check is first, and && short-circuits, so Trim is never called on a null
            // token. A token that is blank after trimming, or equal to the empty-GUID string,
            // counts as not logged in.
            bool isLoggedInUser = (CMCFManager.GetInstance().CMM.SecurityToken != null &&
                                   CMCFManager.GetInstance().CMM.SecurityToken.Trim().Length > 0 &&
                                   CMCFManager.GetInstance().CMM.SecurityToken.Trim() != Guid.Empty.ToString());

            if (isLoggedInUser)
            {
                // Converts the session's connectionProfile value to a string and compares it with
                // the current profile name. If they match, nothing happens. If they differ, the
                // exit reason is set to NewProfile and ExitAll(false) runs.
                string profileName = Session.GetInstance()["org.fentetix.client.connectionProfile"].ToString();
                if (profileName != Config.GetCurrentConnectionProfileName())
                {
                    this.myExitProfile.Reason = ExitReason.NewProfile;
                    this.ExitAll(false);
                }
            }
        }

        /// <summary>
        /// Keeps the maximize chevron in step with the work pane window mode. Big, Medium and Small
        /// press it, None releases it, and Full leaves it in whatever state it already has. Any
        /// exception is logged and swallowed, so a failing mode change never reaches the event
        /// source.
        /// </summary>
        private void frmMain_WindowModeChanged(object sender, WindowModeEventArgs e)
        {
            try
            {
                // Set green chevron to show indicating current work pane window mode.
                WindowMode windowMode = e.CurrentWindowMode;
                switch (windowMode)
                {
                    case WindowMode.Big:
                    case WindowMode.Medium:
                    case WindowMode.Small:
                        this.sub_mnuMax.Pressed = true;
                        break;
                    case WindowMode.Full:
                        // keep the green chevron pressed.
                        break;
                    case WindowMode.None:
                        this.sub_mnuMax.Pressed = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                myLog.Error("frmMain_WindowModeChanged failed.", ex);
            }
        }

        private void InitializeFenteTixComponents()
        {
            // The flag is set before any subscription. If a later line throws, it stays true, and
            // later calls skip the whole block instead of retrying it.
            if (!this.myIsFenteTixComponentsInitialized)
            {
                this.myIsFenteTixComponentsInitialized = true;
                QueryManager.GetInstance().OnQueryResponse 
                    += new QueryManager.QueryResponseEventHandler(this.myQueryManager_OnQueryResponse);
                CMCFManager.GetInstance().CMM.SecurityTokenExpired 
                    += new CMMController.SecurityTokenExpiredEventHandler(this.CMM_SecurityTokenExpired);
                // Gives the message manager a reference to this form before the message-received
                // handlers are attached.
                MessageManager.GetInstance().SetMainForm(this);
                MessageManager.GetInstance().OneToOneMessageReceived
                    += new MessageManager.MessageReceivedEventHandler(frmMain_OneToOneMessageReceived);
                MessageManager.GetInstance().GroupChatMessageReceived
                    += new MessageManager.MessageReceivedEventHandler(frmMain_GroupChatMessageReceived);
                MessageManager.GetInstance().IncidenChatMessageReceived
                    += new MessageManager.MessageReceivedEventHandler(frmMain_IncidenChatMessageReceived);
                IncidentManager.GetInstance().IncidentsRefreshed
                    += new IncidentManager.IncidentsRefreshedEventHandler(frmMain_IncidentsRefreshed);
                IncidentManager.GetInstance().IncidentsSetViewed
                    += new IncidentManager.IncidentsSetViewedEventHandler(frmMain_IncidentsSetViewed);
                RapidSpellManager.InitializeInstance();
                this.myWorkPaneActivator = new WorkPaneController(this);
                // Seeds the session with an empty agency array, an empty contact Hashtable and an
                // empty agency id, so these keys hold empty values until the first refresh
                // replaces them.
                Session.GetInstance().Update("org.fentetix.client.allAgenciesList", new Agency[0]);
                Session.GetInstance().Update("org.fentetix.client.myContactList", new Hashtable());
                Session.GetInstance().Update("org.fentetix.client.agencyId", "");

                // The contact list's add and remove triggers, together with the CMM online-status
                // event, feed this form's contact handlers.
                ContactList.getInstance().AddContactTrigger += new ContactList.AddContactEventHandler(frmMain_AddContactTrigger);
                ContactList.getInstance().RemoveContactTrigger += new ContactList.RemoveContactEventHandler(frmMain_RemoveContactTrigger);
                CMCFManager.GetInstance().CMM.ContactOnlineStatusChanged += new CMMController.ContactOnlineStatusEventHandler(this.CMM_ContactOnlineStatusChanged);

                // The four common-task events that follow drive location, contact and agency
                // refresh handling; a failed contact refresh has its own handler.
                CommonTasksManager.GetInstance().LocationsRefreshed +=
                    new CommonTasksManager.LocationsRefreshedEventHandler(this.frmMain_LocationsRefreshed);
                CommonTasksManager.GetInstance().ContactsRefreshed +=
                    new CommonTasksManager.ContactsRefreshedEventHandler(this.frmMain_ContactsRefreshed);
                CommonTasksManager.GetInstance().ContactsRefreshFailed +=
                    new CommonTasksManager.ContactsRefreshFailedEventHandler(this.frmMain_ContactsRefreshFailed);
                CommonTasksManager.GetInstance().AgenciesRefreshed +=
                    new CommonTasksManager.AgenciesRefreshedEventHandler(this.frmMain_AgenciesRefreshed);

                // Show incidents on map.
                // The layer is built and wired before it is handed to the map manager, so clicks
                // work from the first draw.
                IncidentLayer iLayer = new IncidentLayer("IncidentLayer");
                // The click handler and AllowOpenIncidentByClick are set before the map manager
                // receives the layer, so clicks work from the first draw.
                iLayer.IncidentClicked += new IncidentLayer.IncidentClickedEventHandler(incidentLayer_IncidentClicked);
                iLayer.AllowOpenIncidentByClick = true;
                MapWindowGUIManager.GetInstance().IncidentLayer = iLayer;
            }
        }

        /// <summary>
        /// First opens the incidents pane through the button manager if its button is up. Then
        /// every open frmIncidents work pane is asked to open the clicked incident, using the
        /// display id looked up from IncidentManager by id. Any exception, including one raised by
        /// the lookup, is logged at debug level and dropped.
        /// </summary>
        private void incidentLayer_IncidentClicked(object sender, string id)
        {
            try
            {
                // Open up incident window if not already opened.
                if (ButtonManager.GetInstance().IsUp(ButtonTypes.Incidents))
                {
                    // Acts as a click on the Incidents button, so the pane opens the same way it
                    // would from the button panel.
                    ButtonManager.GetInstance().HandleButtonTypeClick(ButtonTypes.Incidents);
                }

                // try to hilite incident.
                for (int i = 0; i < WorkPaneManager.GetInstance().WorkPanes.Count; ++i)
                {
                    if (WorkPaneManager.GetInstance().WorkPanes[i] is frmIncidents)
                    {
                        frmIncidents frmInc = (frmIncidents)WorkPaneManager.GetInstance().WorkPanes[i];
                        frmInc.OpenIncident(JoinStatus.None, JoinStatus.NotJoined, IncidentManager.GetInstance().GetIncident(id).incidentDisplayId, id, true);
                    }
                }
            }
            catch (Exception ex)
            {
                myLog.Debug("Error in incidentLayer_IncidentClicked", ex);
            }
        }

        private void frmMain_AgenciesRefreshed(object sender, EventArgs e)
        {
            // Standard cross-thread pattern. Off the UI thread, the handler re-invokes itself
            // synchronously on the UI thread with the same sender and args and then returns, so
            // UpdateAllContactsPresence runs once, on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new CommonTasksManager.AgenciesRefreshedEventHandler(frmMain_AgenciesRefreshed), new object[] { sender, e });
                return;
            }
            this.UpdateAllContactsPresence();
        }

        private void frmMain_ContactsRefreshFailed(object sender, EventArgs e)
        {
            // Uses the same re-invoke-and-return pattern, so the grid and status bar are only
            // touched on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new CommonTasksManager.ContactsRefreshFailedEventHandler(frmMain_ContactsRefreshFailed), new object[] { sender, e });
                return;
            }
            this.UpdateStatusBarMsg("Contacts refresh failed");
            // Re-enables the grid so the failure row can be seen and used.
            this.grdContacts.Enabled = true;
            // Locks on the grid object, so code locking the same grid cannot interleave with the
            // clear and insert. Afterwards the grid holds exactly one row: null in column 0, the
            // message in column 1 and an empty string in column 2.
            lock (this.grdContacts)
            {
                this.ClearContacts();
                this.grdContacts.AddItem(new object[] { null, "Contacts refresh failed", "" });
            }
            // Widens column 1 to fit the "Contacts refresh failed" text just inserted.
            this.grdContacts.AutoSizeCol(1);
        }

        private void frmMain_IncidentsSetViewed(object sender, EventArgs e)
        {
            // Runs directly on the raising thread; it only resets the incident count colour.
            this.ResetIncidentCountColor();
        }

        private void frmMain_IncidentsRefreshed(object sender, EventArgs e)
        {
            // Runs directly on the raising thread and recomputes the incident count shown on the
            // form.
            this.UpdateIncidentsCount();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
	protected override void Dispose( bool disposing )
	{
	  // Disposes the designer container only for an explicit dispose, and only when it exists.
	  // base.Dispose runs in both cases so the form's own handles are released.
	  if( disposing && components != null )
	    components.Dispose();
	  base.Dispose( disposing );
	}
    }
}
