/*
 * Drives the main window's startup, its status strip and the staged logoff that runs when the user
 * exits, cancels a login or changes profile. Loading restores the saved user and layout,
 * subscribes to CMM connection events, starts a one-second clock timer and a focus timer, sets up
 * the GPS label, and then starts a separate thread that tries to claim a named mutex. Connection
 * events lead to UpdateStatusBarNetworkStatus, which moves itself onto the UI thread and counts
 * how many of ping, web services and Jabber are healthy to pick a status image. ExitAll runs its
 * main teardown once per exit, guarded by myExitProfile.Exiting, and then queues either a Jabber
 * logoff or, for a cancelled login, goes straight to LogoffFenteTix. LogoffFenteTix queues a
 * FenteTix logoff when a security token is set and otherwise brings down the connection provider.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Media;
using System.Reflection;
using System.Threading;
using System.Web.Services;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using gov.compass.broker.client;
using log4net;
using org.fentetix.client.admin;
using org.fentetix.client.common;
using org.fentetix.client.directory;
using org.fentetix.client.gui;
using org.fentetix.client.incidents;
using org.fentetix.client.incidents.workItems;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.query;
using org.fentetix.client.ws;
using org.fentetix.client.ws.Security;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.exceptions;
using org.fentetix.client.messaging;
using org.fentetix.client.workItems;
using org.fentetix.cmcf.cmm.fentetixIm;
using System.Runtime.InteropServices;

namespace org.fentetix.client
{
	public partial class frmMain : org.fentetix.client.gui.frmFenteTix, org.fentetix.client.gui.IControlCenter
	{
        /// <summary>
        /// Exposes myContrCtrWidthRatio read-only; there is no setter, so callers cannot change the
        /// ratio through this property.
        /// </summary>
        public double ContrCtrWidthRatio
        {
            get
            {
                return this.myContrCtrWidthRatio;
            }
        }

        /// <summary>
        /// Returns the group held by the ButtonManager singleton rather than a field of this form,
        /// so every caller sees the same shared group.
        /// </summary>
        public ButtonGroup ButtonGroup
        {
            get
            {
                return ButtonManager.GetInstance().ButtonGroup;
            }
        }

		/// <summary>
		/// Runs the startup steps inside one try, so any failure is logged and shown to the user
		/// through Util.DisplayMessage. The bootstrap thread at the end starts whether or not that
		/// block succeeded.
		/// </summary>
		private void frmMain_Load(object sender, EventArgs e)
		{
			String user;

			try 
			{
				user = Config.LastUser;
				// Buttons are initialized here only when no last user is stored; both null and an
				// empty string count as none.
				if(user == null || user.Equals(String.Empty))
					InitializeButtons();
				GetSizeRatios();
				cmd_mnuShowOfflineContacts.Checked = ClientConfig.GetInstance().ShowOfflineContacts;
				cmd_mnuAlwaysOnTop.Checked = ClientConfig.GetInstance().AlwaysOnTop;
				// TopMost is applied as well as the menu check, so the window's state matches the
				// saved setting from the first paint.
				base.TopMost = ClientConfig.GetInstance().AlwaysOnTop;
				SizeToScreen();
				myButtonPanel.RedoButtonLayout();
				ShowLoginScreen();
				// Listen to this event before we do authentication and login
				CMCFManager.GetInstance().CMM.ConnectionProviderConnectionStatusChanged += new CMMController.ConnProviderConnectionStatusEventHandler(CMM_ConnectionProviderConnectionStatusChanged);
				CMCFManager.GetInstance().CMM.OnWebServicesConnectionStatusChanged += new CMMController.WebServicesConnectionStatusEventHandler(CMM_OnWebServicesConnectionStatusChanged);
				// This is a Windows Forms timer, so its Tick runs on the UI thread once per
				// second.
				myFentetixTimeTimer = new System.Windows.Forms.Timer();
				myFentetixTimeTimer.Tick += new EventHandler(myFentetixTimeTimer_Tick);
				myFentetixTimeTimer.Interval = 1000; // one second
				myFentetixTimeTimer.Start();

				// Processes pending messages so that the login screen shown above can paint before
				// the rest of setup continues.
				Application.DoEvents();

				// A 1 ms Windows Forms timer cannot tick until the UI thread returns to the
				// message loop, so its handler runs only after this load handler has finished.
				mySetFocusTimer = new System.Windows.Forms.Timer();
				mySetFocusTimer.Interval = 1;
				mySetFocusTimer.Tick += new EventHandler(mySetFocusTimer_Tick);
				mySetFocusTimer.Start();

				// Tray Icon changes
				toolStripStatusLabelStatus.Image = connectionStatusImages.Images[0];
				// The strip takes its parent's background colour so it blends in; this needs the
				// strip to already have a parent.
				this.statusStrip1.BackColor = this.statusStrip1.Parent.BackColor;
				SetNetworkStatusToolTip();

				// Hovering over or pressing the GPS label redraws it from the last stored accuracy
				// and enabled flag.
				toolStripStatusLabelGPS.MouseDown+=new MouseEventHandler(toolStripStatusLabelGPS_MouseDown);
				toolStripStatusLabelGPS.MouseEnter+=new EventHandler(toolStripStatusLabelGPS_MouseEnter);

                                                // Starts with accuracy -1 and disabled, so the label
                                                // shows the not-detected or not-configured state
                                                // until monitoring reports otherwise.
                                                setGPSPanel( -1, false, null );
				startGPSMonitoring();
				// End of Tray Icon changes

				try 
				{
					// Stores the running assembly's version in the session. If reading it throws,
					// "Unknown" is stored instead, so the key is set either way.
					Session.GetInstance()["org.fentetix.client.version"] = Assembly.GetExecutingAssembly().GetName().Version.ToString();
				} 
				catch(Exception ex) 
				{
					myLog.Error("Unable to get config version", ex);
					Session.GetInstance()["org.fentetix.client.version"] = "Unknown";
				}
				
				if(user != String.Empty)
				{
					// Assigning CurrentUserName runs its setter, and the user's settings are
					// loaded after that.
					Config.CurrentUserName = user; // firing setter on CurrentUserName
					InitializeUserSettings();
				}

			} 
			catch(Exception ex) 
			{
				myLog.Error(ex.Message, ex);
				Util.DisplayMessage("FenteTix v2", ex.Message + "\r\n\r\nSee log file for details.", 15);
			}

            // The mutex work runs on its own thread because joinBootstrap sleeps and polls; the
            // form keeps loading and responding in the meantime.
            System.Threading.ThreadStart joinSoon = new System.Threading.ThreadStart(joinBootstrap);
            System.Threading.Thread myTempThread = new System.Threading.Thread(joinSoon);
            myTempThread.Start();

		}

		/// <summary>
		/// Redraws the label from stored values, so the tooltip reflects the latest reading.
		/// </summary>
		private void toolStripStatusLabelGPS_MouseEnter(object sender, EventArgs e)
		{
			setGPSPanel(this.myLastKnownGPSAccuracy,this.myLastKnownGPSEnabledFlag,null);
		}

		/// <summary>
		/// Same redraw as on mouse enter, also triggered by a press.
		/// </summary>
		private void toolStripStatusLabelGPS_MouseDown(object sender, MouseEventArgs e)
		{
			setGPSPanel(this.myLastKnownGPSAccuracy,this.myLastKnownGPSEnabledFlag,null);
		}

		/// <summary>
		/// Stores accuracy and enabled first, so the mouse handlers can redraw from them later,
		/// then picks the text, colour and tooltip. When enabled, a value below 0 shows NO GPS, 0
		/// means no signal, 1 to 3 means poor reception, and anything above 3 shows a satellite
		/// count. For example, accuracy 5 gives "GPS Connected: Number of Satellites 5".
		/// </summary>
		protected void setGPSPanel(  int accuracy, bool  enabled, object sender )
		{
			this.myLastKnownGPSEnabledFlag = enabled;
			this.myLastKnownGPSAccuracy = accuracy;

			//Background color of GPS Panel for various Ranges of accuracy
			Color veryHighAccuracyColor = Color.FromArgb(128, Color.Red);
			Color highAccuracyColor = Color.DodgerBlue; 
			Color goodAccuracyColor = Color.FromArgb(255, Color.ForestGreen);

			Control.CheckForIllegalCrossThreadCalls = false;

			if (enabled) 
			{
				toolStripStatusLabelGPS.Visible = true;
				toolStripStatusLabelGPS.Text="GPS";
				// The text was just set to "GPS"; this branch overrides it and also clears any
				// background colour.
				if (accuracy < 0)
				{
					toolStripStatusLabelGPS.Text = "NO GPS";
					toolStripStatusLabelGPS.ForeColor = Color.Black;
					toolStripStatusLabelGPS.BackColor = Color.Empty;
					toolStripStatusLabelGPS.ToolTipText = "GPS Device Configured But Not Detected.";
				}
				else if (accuracy == 0)
				{
					toolStripStatusLabelGPS.ForeColor = veryHighAccuracyColor;
					toolStripStatusLabelGPS.ToolTipText = "GPS Detected. No signal."  ;
				}
				else if (accuracy <= 3)
				{
					toolStripStatusLabelGPS.ForeColor = highAccuracyColor;
					toolStripStatusLabelGPS.ToolTipText = "GPS Detected. Poor Reception." ;
				}
				else if (accuracy > 3)
				{
					toolStripStatusLabelGPS.ForeColor = goodAccuracyColor;
					toolStripStatusLabelGPS.ToolTipText = "GPS Connected: Number of Satellites "+accuracy;
					
				}
			}
			else
			{
				string tooltip = "";
				// When GPS is disabled, the label stays visible only for the "Auto" GPS type,
				// where it reads "GPS Not Detected"; any other type hides it with "GPS Not
				// Configured".
				if(Config.GPSType == "Auto")
				{
					toolStripStatusLabelGPS.Visible = true;
					tooltip="GPS Not Detected.";
				}
				else
				{
					toolStripStatusLabelGPS.Visible = false;
					tooltip="GPS Not Configured.";
				}
				
				toolStripStatusLabelGPS.Text="NO GPS";
				toolStripStatusLabelGPS.BackColor = Color.Empty;
				toolStripStatusLabelGPS.ForeColor = Color.Gray;
				toolStripStatusLabelGPS.ToolTipText = tooltip;
			}

			// Alignment is set on every call, whichever branch ran.
			toolStripStatusLabelGPS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		}

		/// <summary>
		/// Rebuilds the side button window. After ButtonManager prepares the slide panel, the side
		/// window is fetched (and recreated once through ResetMoreForm if it is missing), linked to
		/// this control centre, given its grid limits and fill direction, and filled with the
		/// configured side buttons.
		/// </summary>
		private void InitializeSlidePanel()
		{
            ButtonManager.GetInstance().InitializeSlidePanel();
			frmMore frmSide = (frmMore)ButtonManager.GetInstance().GetButtonWindow(ButtonTypes.SIDE_BUTTON);
			if(frmSide == null)
			{
                ButtonManager.GetInstance().ResetMoreForm();
                frmSide = (frmMore)ButtonManager.GetInstance().GetButtonWindow(ButtonTypes.SIDE_BUTTON);
			}

			frmSide.SetControlCenter(this);

			// The grid limits come from the client config and are applied before the fill
			// direction is set and before any button is added.
			int buttonsA = ClientConfig.GetInstance().MaxButtonsAcross;
			int buttonsD = ClientConfig.GetInstance().MaxButtonsDown;

            frmSide.SetMaxButtonsAcross(buttonsA);
			frmSide.SetMaxButtonsDown(buttonsD);

			if(ClientConfig.GetInstance().FillButtonsAcross)
				frmSide.SetFillAcross();
			else
				frmSide.SetFillDown();

			// The panel is cleared before the loop, so calling this again does not add the
			// configured buttons twice.
			frmSide.MoreButtonPanel.ClearPanel();
			foreach (ButtonManager.ButtonParameters buttonManagerItem in ButtonManager.GetInstance().SideButtonConfiguration)	
			{   frmSide.AddButton(buttonManagerItem.Type, buttonManagerItem.Caption, buttonManagerItem.Argument, buttonManagerItem.ImagePath ,buttonManagerItem.SecurityLevel);
			}
		}

		void joinBootstrap()
		{
			try 
			{
				bool doIClaimTheMutex;

				// Records the start time; the loop's deadline is this value plus
				// MAX_SYNC_WAIT_TIME.
				DateTime timeout = DateTime.Now;
				do
				{
					myLog.Debug("Creating client owned mutex.");
					// The mutex is created already owned; doIClaimTheMutex is true only when this
					// call created it, so the loop retries every SYNC_TIME_BETWEEN_POLLS until
					// another process releases its name or MAX_SYNC_WAIT_TIME passes after the
					// first attempt. The previous try's handle is closed first, since an open
					// handle of this client's own would keep the name alive.
					if (myClientOwnedMutex != null)
						myClientOwnedMutex.Close();
					myClientOwnedMutex = new System.Threading.Mutex(true, myClientStartClientOwnedMutexGuid.ToString(), out doIClaimTheMutex);
					// Each attempt sleeps before the loop condition is tested, so even a
					// successful first claim waits one poll interval before the method moves on.
					System.Threading.Thread.Sleep(SYNC_TIME_BETWEEN_POLLS);
				} while(!doIClaimTheMutex && DateTime.Now < timeout + MAX_SYNC_WAIT_TIME);

				// On timeout the handle is closed and the field is set to null, so no mutex handle
				// remains that was not claimed.
				if(!doIClaimTheMutex) {
					myLog.Debug("Timed out trying to create client owned mutex.");
					myClientOwnedMutex.Close();
					myClientOwnedMutex = null;
				} else {
					myLog.Debug("Client owned mutex created successfully.");
				}
			} catch(Exception ex) {
				// The catch matters because an unhandled exception on a separate thread would end
				// the whole process.
				myLog.Debug("Exception on join with bootstrap process.", ex);
			}
		}

		/// <summary>
		/// Builds an "Expire Token" item at runtime and appends it to the View menu. Clicking the
		/// item runs cmd_mnuExpireToken_Click.
		/// </summary>
		private void AddExpireTokenMenuItem()
		{
			this.mnuExpireToken = new C1.Win.C1Command.C1CommandLink();
			this.cmd_mnuExpireToken = new C1.Win.C1Command.C1Command();
			this.sub_mnuView.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
																							this.mnuExpireToken});

			this.mnuExpireToken.ButtonLook =C1.Win.C1Command.ButtonLookFlags.Text;
			this.mnuExpireToken.Command = this.cmd_mnuExpireToken;

			// 
			// cmd_mnuExpireToken
			//
			this.cmd_mnuExpireToken.Name = "cmd_mnuExpireToken";
			// The ampersand makes X the access key for this menu item.
			this.cmd_mnuExpireToken.Text = "E&xpire Token";
			this.cmd_mnuExpireToken.Click +=new C1.Win.C1Command.ClickEventHandler(this.cmd_mnuExpireToken_Click);
	
		}

		private void cmd_mnuExpireToken_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			CMMController cmm = CMCFManager.GetInstance().CMM;
			// Setting the token to the all-zero Guid text makes it non-empty, so logoff still
			// takes the path that sends a FenteTix logoff.
			cmm.SecurityToken = System.Guid.Empty.ToString();
		}

		/// <summary>
		/// Builds a multi-line tooltip from each connection's status converted to text, plus the
		/// last ping time. Jabber is reported as Disconnected whenever the connection provider is,
		/// whatever Jabber's own status. If a CMM call throws, the text built up to that point is
		/// returned.
		/// </summary>
		private string GetNetworkStatusDetails()
		{
			string toolTipText = " VPN: ";
			try 
			{
				toolTipText += Convert.ToString(CMCFManager.GetInstance().CMM.IsConnectionProviderConnected);
				toolTipText += "\n Web Services: ";
				toolTipText += Convert.ToString(CMCFManager.GetInstance().CMM.IsWebServicesConnected);
				toolTipText +="\n Jabber: ";
				if(CMCFManager.GetInstance().CMM.IsConnectionProviderConnected == ConnectionStatus.Disconnected)
				{
					toolTipText +="Disconnected";
				}
				else
				{
					toolTipText += Convert.ToString(CMCFManager.GetInstance().CMM.IsJabberConnected);
				}
				toolTipText += "\n Ping Time: ";
                toolTipText += myCurrentPingTime; // time in milliseconds
			} 
			catch(Exception ex) 
			{
				myLog.Error("GetNetworkStatusDetails failed", ex);
			}	
			return toolTipText;
		}

		/// <summary>
		/// Counts healthy links in positiveHits: a ping greater than -1 and below
		/// SlowConnectionThreshold, connected web services, and connected Jabber. All three select
		/// image 2, fewer select image 1, and a provider that is not connected selects image 0. For
		/// example, with a ping of 80, a threshold of 500, web services up and Jabber down, the
		/// count is 2 and image 1 is shown.
		/// </summary>
		private void UpdateStatusBarNetworkStatus()
		{
			int positiveHits = 0;
			try 
			{
				// Can be called from a network status thread; a hidden incidents group means
				// logged out or shutting down, so nothing is updated. Otherwise the update runs on
				// the UI thread.
				if(!grpIncidents.Visible)
					return; // since this function can be called from a network status thread, don't bother if the app is shutting down or logged out
				if(this.InvokeRequired)
				{
					// BeginInvoke queues this same method on the UI thread without blocking the
					// calling thread, and the current call then returns.
					this.BeginInvoke(new MethodInvoker(UpdateStatusBarNetworkStatus));
					return;
				}
				// Any provider state other than Connected shows image 0 and the disconnected
				// message, and the remaining checks are skipped.
				if(CMCFManager.GetInstance().CMM.IsConnectionProviderConnected != ConnectionStatus.Connected)
				{
					toolStripStatusLabelStatus.Image = connectionStatusImages.Images[0];	
					UpdateStatusBarMsg("Network Disconnected.");
					myNetworkStatusToolTip.SetToolTip(statusStrip1, GetNetworkStatusDetails());
					return;
				}

                if (myCurrentPingTime < Config.GetInstance().SlowConnectionThreshold && myCurrentPingTime > -1)
                    positiveHits++;
				if(CMCFManager.GetInstance().CMM.IsWebServicesConnected == ConnectionStatus.Connected)
					positiveHits++;
				if(CMCFManager.GetInstance().CMM.IsJabberConnected == ConnectionStatus.Connected)
					positiveHits++;

                if (!statusStrip1.IsDisposed)
                {
                    // An empty 16x16 bitmap replaces a missing image so that the ToString calls
                    // below do not hit null.
                    if (toolStripStatusLabelStatus.Image == null)
                    {
						toolStripStatusLabelStatus.Image = new Bitmap(16, 16);
                    }

					switch(positiveHits)
                    {
                        case 3:
							if (toolStripStatusLabelStatus.Image.ToString() == "0")
                            {
                                this.UpdateStatusBarMsg("");
                            }
							toolStripStatusLabelStatus.Image = connectionStatusImages.Images[2];
                            myNetworkStatusToolTip.SetToolTip(statusStrip1, GetNetworkStatusDetails());
                            break;

						case 0:
						case 1:
						case 2:
							if (toolStripStatusLabelStatus.Image.ToString() == "0")
                            {
                                this.UpdateStatusBarMsg("");
                            }
							toolStripStatusLabelStatus.Image = connectionStatusImages.Images[1];
							Control.CheckForIllegalCrossThreadCalls = false;
							myNetworkStatusToolTip.SetToolTip(statusStrip1, GetNetworkStatusDetails());
                            break;
                    }
                }
				else
				{
					myLog.Error("usbStatusBar is disposed and cannot be updated");
				}
			} 
			catch(Exception ex) 
			{
				myLog.Error("UpdateStatusBarNetworkStatus failed", ex);
			}
		}

		/// <summary>
		/// Only subscribes to the CMM's Jabber connection and roster events and posts a status
		/// message; no connection call is made from here.
		/// </summary>
		private void LoginJabber() 
		{
			/* jabber authentication and account creation is left to the CMM, all we need to do is provide the details 
			 * needed to generate requiresticket jabber node and status bar thread needs to listen to the ConnChanged event
			 */

			try
			{
				// Jabber connection done here now. So we can listen for the event here (similar to Network connection check)
				CMCFManager.GetInstance().CMM.OnJabberConnectionStatusChanged += new CMMController.JabberConnectionStatusEventHandler(CMM_OnJabberConnectionStatusChanged);
				CMCFManager.GetInstance().CMM.OnRoster += new CMMController.RosterEventHandler(CMM_OnRoster);

				UpdateStatusBarMsg("Jabber: Authenticating...");
			}

			catch(Exception loginJabberExc)
			{
				myLog.Error("LoginJabber failed.", loginJabberExc);
			}
		}

		/// <summary>
		/// Uses Invoke rather than BeginInvoke, so a caller on another thread waits until the text
		/// is set. DoEvents then repaints the label even while the UI thread is in the middle of a
		/// long sequence such as ExitAll.
		/// </summary>
		public void UpdateStatusBarMsg(string message)
		{
			if(this.InvokeRequired)
			{
				this.Invoke(new StringDelegate(UpdateStatusBarMsg), new object[] {message});
				return;
			}
			try
			{
                toolStripStatusLabelMsg.Text = message;
                Application.DoEvents();
			}
			catch(Exception upExc)
			{
				myLog.Error("UpdateStatusBarMsg failed.", upExc);
			}
		}

		/// <summary>
		/// Stores the latest round-trip time before refreshing, because the status check and the
		/// tooltip both read myCurrentPingTime.
		/// </summary>
		private void CMM_OnNetworkConnectionStatusChanged(object sender, NetworkConnectionStatusEventArgs e)
		{
			try
			{
				myCurrentPingTime = e.RoundTripTime;
				UpdateStatusBarNetworkStatus();
			}

			catch(Exception connChangedExc)
			{
				myLog.Error("CMM_OnNetworkConnectionStatusChanged failed.", connChangedExc);
			}
		}

		/// <summary>
		/// Marks each contact row's presence as Unknown while leaving the row at index 0 untouched.
		/// Locking on grdContacts keeps other code that locks the same grid from changing rows
		/// during the loop.
		/// </summary>
		private void DisplayAllContactsPresenceUnknown()
		{
			try
			{
				lock(grdContacts)
				{
					foreach(Row row in grdContacts.Rows) 
					{
						if(row.Index != 0)
							row["presence"] = Presence.Unknown;
					}					
				}
			}
			catch(Exception dacpuExc)
			{
				myLog.Error("DisplayAllContactsPresenceUnknown failed.", dacpuExc);
			}
		}

		/// <summary>
		/// When connected, this queues a subscription to the incidents list node, unsubscribes from
		/// the AVL node and fetches the active incidents over web services. When disconnected, it
		/// unsubscribes from the incidents list node. The status bar is refreshed for every status.
		/// </summary>
		private void CMM_OnJabberConnectionStatusChanged(object sender, ConnectionStatusEventArgs e)
		{
			try
			{
				if(e.Status == ConnectionStatus.Connected) {

					WISubscribeToJabberNode workItem = new WISubscribeToJabberNode(CMCFManager.GetInstance().CMM, 5, false, 3, "fentetix/incidents/list");
					workItem.OnWorkItemComplete +=new WorkItem.WorkItemCompleteEventHandler(wiSubScribeToJabberNode_OnWorkItemComplete);
					CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);

					// clear avl cache
					CMCFManager.GetInstance().CMM.UnsubscribeFromJabberNode("fentetix/avl", Guid.NewGuid().ToString());

					IncidentManager.GetInstance().GetActiveIncidentsViaWebService();
				}
				if(e.Status == ConnectionStatus.Disconnected) {
					// clear incident cache
					CMCFManager.GetInstance().CMM.UnsubscribeFromJabberNode("fentetix/incidents/list", Guid.NewGuid().ToString());
				}

				UpdateStatusBarNetworkStatus();
			}

			catch(Exception connChangedExc)
			{
				myLog.Error(connChangedExc.Message, connChangedExc);
			}
		}
		private void wiSubScribeToJabberNode_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
		}

		/// <summary>
		/// myExitProfile.Reason should be set before calling, because it picks both the status text
		/// and the logoff path. The steps before the Exiting check run on every call; everything
		/// after it runs once per exit, because Exiting is set straight after the check. Passing
		/// true for close hides the window and disables Exit; passing false keeps the window
		/// visible but disabled and shows every contact as Unknown.
		/// </summary>
		public void ExitAll(bool close)
		{
            UninitializeRemoteChannel();
            try
            {
                if (QueryManager.GetInstance().GetAllQuerysSorted().Count > 0)
                {
                    QueryManager.GetInstance().RemoveAllQueries();
                }

                Utils.PurgeQueryResponseSaveDir();

                // give all the query windows a chance to forget about their connections to the query system
                foreach (Form form in WorkPaneManager.GetInstance().WorkPanes)
                {
                    // This is an exact type comparison, so only forms whose runtime type is
                    // frmQuery itself are reset.
                    if (form.GetType().Equals(typeof(org.fentetix.client.query.frmQuery)))
                    {
                        ((org.fentetix.client.query.frmQuery)form).ResetQuerySystemLoginStatus();
                    }
                }

                // Both query session flags are turned off on every call, even when an exit is
                // already in progress.
                Session.GetInstance().Update("org.fentetix.client.query.linxncr", false);
                Session.GetInstance().Update("org.fentetix.client.query.linxva", false);

                if (myExitProfile.Exiting)
                    return;

                myExitProfile.Exiting = true;

                myLog.Info("XXXXXXXXXXXXXXXXXXXX exit all XXXXXXXXXXXXXXXXXXXX");

                // just in case, let's always clean up buttons since final session clean up happens last
                try
                {
                    ButtonManager.GetInstance().DisableButtons();
                    ButtonManager.GetInstance().RefreshButtons();
                }
                catch (Exception bcue)
                {
                    myLog.Error("Button clean up failed in ExitAll", bcue);
                }

				// close all work panes
				WorkPaneManager.GetInstance().ClearWorkPaneManager(true);

                if (close)
                {
                    cmd_mnuExit.Enabled = false;
                    base.Visible = false;
                }
                else
                {
                    DisplayAllContactsPresenceUnknown();
                    base.Enabled = false; // this will keep the user from clicking the login button multiple times
                }

                // For an expired token, didLogout chooses between the "Logging off" message and
                // the "Inactivity Logout" message.
                if (myExitProfile.Reason == ExitReason.ExpiredToken)
                {
                    if (didLogout) UpdateStatusBarMsg("Logging off");
                    else UpdateStatusBarMsg("Inactivity Logout");
                }
                else if (myExitProfile.Reason == ExitReason.CancelLogin)
                {
                    UpdateStatusBarMsg("Canceling Login");
                }
                else if (myExitProfile.Reason == ExitReason.Logout)
                {
                    UpdateStatusBarMsg("Logging Out...");
                }
                else if (myExitProfile.Reason == ExitReason.NewProfile)
                {
                    UpdateStatusBarMsg("New Login Profile");
                }

                // Lets the status message above paint before the cancellation and unsubscription
                // work that follows.
                Application.DoEvents();
                CMCFManager.GetInstance().WorkItemQueue.CancelAllWorkItems();
                IncidentManager.GetInstance().WiGetActiveIncidents = null; // set back to null so if user logs back in we'll be able to get their incidents, the above call will cancel the active one

				if(CMCFManager.GetInstance().IsAVLListening)
				{
					CMCFManager.GetInstance().stopAVLListening();
				}

				// clear avl cache
				CMCFManager.GetInstance().CMM.UnsubscribeFromJabberNode("fentetix/incidents/list", Guid.NewGuid().ToString());
				CMCFManager.GetInstance().CMM.UnsubscribeFromJabberNode("fentetix/avl", Guid.NewGuid().ToString());

				// The user is marked unauthenticated before any logoff work item is queued.
				CMCFManager.GetInstance().CMM.IsUserAuthenticated = false;
				// A cancelled login goes straight to FenteTix logoff; other exits log off Jabber
				// first.
				if(myExitProfile.Reason == ExitReason.CancelLogin) {
					LogoffFenteTix();
				} else {
					LogoffJabber();
				}
			}
			catch(Exception ex)
			{
				myLog.Error("ExitAll failed.", ex);
				// Any failure during exit still tries the FenteTix logoff so the session is ended.
				LogoffFenteTix();
			}
		}

		/// <summary>
		/// Queues a Jabber logoff with a 5000 ms timeout; the complete and failed handlers attached
		/// here decide what runs next.
		/// </summary>
		private void LogoffJabber()
		{
            // close down service
            WILogoffJabber workItem = new WILogoffJabber(CMCFManager.GetInstance().CMM, 10, false, 0);
			workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiLogoffJabber_OnWorkItemComplete);
            workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiLogoffJabber_OnWorkItemFailed);
			workItem.Timeout = 5000; // 5 seconds
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
		}

		/// <summary>
		/// Stops the sending timer first so the tick acts only once, then continues with the
		/// FenteTix logoff.
		/// </summary>
		private void jabberLogoffTimer_Tick(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.Timer)sender).Stop();
			myLog.Debug("LogoffJabber time elapsed.");
			LogoffFenteTix();
		}

		/// <summary>
		/// With a non-blank token, this queues a FenteTix logoff with a 5000 ms timeout and clears
		/// ResourceName straight away, without waiting for the work item to finish. With a null or
		/// blank token, it skips directly to bringing down the connection provider.
		/// </summary>
		private void LogoffFenteTix()
		{
			myLog.Info("Calling LogoffFenteTix.");
			try
			{
				if(CMCFManager.GetInstance().CMM.SecurityToken != null && CMCFManager.GetInstance().CMM.SecurityToken.Trim().Length > 0)
				{					
					WILogoffFenteTix wi = new WILogoffFenteTix(CMCFManager.GetInstance().CMM, 10, 0, 0);

                    wi.Timeout = 5000; // 5 seconds

					wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiLogoffFenteTix_OnWorkItemComplete);
					wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiLogoffFenteTix_OnWorkItemFailed);
					CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
					
					CMCFManager.GetInstance().CMM.ResourceName = ""; // reset resource on logout

				}
				else
				{
					myLog.Info("FenteTix not logged in.");
					LogoffConnectionProvider();
				}
			}
			catch(WorkItemException ltexc)
			{
				myLog.Error("LogoffFenteTix failed. ", ltexc);
			}
			catch(Exception lcwExc)
			{
				myLog.Error("LogoffFenteTix failed. ", lcwExc);				
			}
		}

		/// <summary>
		/// Queues the connection provider shutdown with a 10000 ms timeout; the complete and failed
		/// handlers take over from there.
		/// </summary>
		private void LogoffConnectionProvider()
		{
			try
			{
				myLog.Info("Calling LogoffConnectionProvider.");
				WIBringDownConnectionProvider wi = new WIBringDownConnectionProvider(CMCFManager.GetInstance().CMM, 10, 0, 0);
				wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiBringDownConnProv_OnWorkItemComplete);
				wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiBringDownConnProv_OnWorkItemFailed);
                wi.Timeout = 10000; // 10 seconds
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
			}
			catch(Exception excConn)
			{
                myLog.Error(excConn.Message, excConn);
			}
		}

		/// <summary>
		/// Setting an empty message on each ErrorProvider removes its error icon beside the
		/// password fields.
		/// </summary>
		private void ClearErrorProviders()
		{
			myConfirmPasswordErrorProvider.SetError(lblConfirmPass, "");
			myNewPasswordErrorProvider.SetError(lblNewPass, "");
			myCurrPasswordErrorProvider.SetError(lblPassword, "");
		}

		/// <summary>
		/// If myChangingNotExpiredPassword is false, Cancel ends the login with the CancelLogin
		/// reason and ExitAll(false). If it is true, Cancel returns to the control centre and
		/// resets the flag. In both cases, a blank token then shows the general login screen;
		/// otherwise the buttons are re-enabled.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			ClearErrorProviders();
            if (!myChangingNotExpiredPassword) // default value indicates that password is expired
			{
				myExitProfile.Reason = ExitReason.CancelLogin;
				ExitAll(false);
			}
			else
			{
				ShowControlCenter();
				myChangingNotExpiredPassword = false;
			}

			if(CMCFManager.GetInstance().CMM.SecurityToken == null || CMCFManager.GetInstance().CMM.SecurityToken.Trim().Length == 0)
			{
				ShowGeneralLoginScreen();
			}
			else
			{
				ButtonManager.GetInstance().EnableButtons();
			}
		}

		/// <summary>
		/// The button's caption, compared in upper case, selects the action: "LOGIN" checks the
		/// config files and then logs in, while "SUBMIT" runs one of the two password changes. Any
		/// other caption does nothing beyond the component initialization.
		/// </summary>
		private void cmdLogin_Click(object sender, System.EventArgs e)
		{
			try
			{
				InitializeFenteTixComponents();
				cmdCancel.Enabled = true;
				if(cmdLogin.Text.ToUpper() == "LOGIN") 
				{
					if(ProceedWithMissingConfigFiles())
						LoginAll();
					else
						return;
				}
				else if(cmdLogin.Text.ToUpper() == "SUBMIT") 
				{
					ClearErrorProviders();

					// There are two submit buttons. One for password expiration, one for changing password
					if(myChangingNotExpiredPassword)
					{
						lblWarningMessage.SendToBack();
						ChangePassword();
					}
					else
					{
						lblWarningMessage.SendToBack();
						ChangeExpiredPassword();
					}
				}
			}
			catch(Exception clExc)
			{
				myLog.Error("cmdLogin_Click failed.", clExc);
			}
		}

		/// <summary>
		/// Returns true when no files are listed or when the user picks Yes. No sets the Logout
		/// reason, exits fully and returns false; Cancel returns false and leaves the program
		/// running.
		/// </summary>
		private bool ProceedWithMissingConfigFiles()
		{
			bool returnValue=true;
			if(Config.MissingConfigFilesList.Trim() != "")
			{
				string msg="The following Configuration files have problems: \r\n" + Config.MissingConfigFilesList
					;
				myLog.Error(msg);
				// The list is cleared before the dialog opens, so the same set of problems is
				// reported only once.
				Config.MissingConfigFilesList="";
				DialogResult result = MessageBox.Show(this, msg + "\r\nWould you like to proceed?\r\n\r\nTip: \r\nIf you click 'Yes' the system will use default settings and ask you for the settings that can't be determined.\r\nClick 'No' to exit the system. Make sure listed above files are in the correct location before restart.","FenteTix v2",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
				switch(result)
				{
					   case DialogResult.No:
						   myExitProfile.Reason = ExitReason.Logout;
						   ExitAll(true);
						   returnValue=false;
						   break;
                       case DialogResult.Yes:
                           returnValue = true;
						   break;
                       case DialogResult.Cancel:
                           returnValue = false;
						   break;
				}
			}
			return returnValue;
		}
	}
}
