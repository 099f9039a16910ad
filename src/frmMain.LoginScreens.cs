/*
 * Drives the main form's sign-in flow and the screens around it. LoginAll checks the typed
 * credentials and three connection settings, stores the lowercased username and trimmed password
 * on the CMM singleton, and loads per-user settings. It then either queues a connection-provider
 * work item or marks the connection as up and queues the FenteTix login work item; results come
 * back through the completion and failure handlers subscribed here. The Show* methods reuse one
 * set of group boxes on c1DockTabMain, toggling visibility, enabled state and captions to switch
 * between login, change-password, association and control-center views. The sizing methods share
 * the ratio fields that GetSizeRatios fills, so GetSizeRatios has to run before SizeToScreen or
 * SetFullFormResizeBoundaries can use them.
 */
using System;
using System.Threading;
using Kjs.AppLife.Update.Controller;
using ZedGraph;
using org.fentetix.cmcf.exceptions;
using System.Management;

using log4net;


namespace org.fentetix.client
{
	public partial class frmMain : org.fentetix.client.gui.frmFenteTix, org.fentetix.client.gui.IControlCenter
	{

		/// <summary>
		/// Checks run in a fixed order: username, password, then the three connection settings. The
		/// first failure returns early with the login controls still enabled. Controls are disabled
		/// only once every check passes. Exceptions are only logged, so whatever control state was
		/// set before the throw stays in place.
		/// </summary>
		private void LoginAll()
		{
			try
			{
				// Clears the message left by any earlier attempt and moves the label behind the
				// other controls until a new message is written.
				lblPassErrorInfo.Text = "";
				lblPassErrorInfo.SendToBack();

				// Verify login and password were typed
				if (txtUsername.Text.Trim() == "")
				{
					// The colour is set here because ChangePasswordVerified writes to the same
					// label and sets red only in one of its branches.
					lblPassErrorInfo.ForeColor = System.Drawing.Color.Red;
					lblPassErrorInfo.Text = "Please enter 'Username'.";
					txtUsername.Focus();
					return;
				}

				// Because of Trim, a password made only of spaces counts as empty.
				if (txtPassword.Text.Trim() == "")
				{
					lblPassErrorInfo.ForeColor = System.Drawing.Color.Red;
					lblPassErrorInfo.Text = "Please enter 'Password'.";
					txtPassword.Focus();
					return;
				}

                // Verify first required connection setting is not empty
                if (org.fentetix.cmcf.Config.GetInstance().DefaultConnectionProvider.ConfigName == "")
                {
                    // The path in the tip is ConfigFilesLocation followed directly by
                    // "connectionConfig.xml", with nothing inserted between them.
                    System.Windows.Forms.MessageBox.Show(this, "Your 'Default Connection Provider' value is missing.\r\n" +
                        "Please go to 'File -> Preferences...' menu and select one from the 'Connection:' drop down box.\r\n\r\n" +
                        "Tip: \r\n" + "'<defaultProvider>' element is missing from '" + org.fentetix.cmcf.Config.ConfigFilesLocation +
                        "connectionConfig.xml' configuration file \r\nor the whole configuration file is missing altogether.",
                        "FenteTix v2", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    // Opens the preferences pane so the missing value can be entered. The method
                    // then returns without touching the login controls, so the user can retry.
                    OpenSettingsWorkPane();
                    return;
                }

				// Verify second required connection setting is not empty
				if (org.fentetix.cmcf.Config.GetInstance().ServerIp.Trim() == "")
				{
                    System.Windows.Forms.MessageBox.Show(this, "Your 'Default Connection Monitor' value is missing.\r\n" +
						"Please go to 'File -> Preferences...' menu and type server IP address into the 'Connection Monitor:' box.\r\n\r\n" +
						"Tip: \r\n" + "'<serverIp>' element is missing from '" + org.fentetix.cmcf.Config.ConfigFilesLocation + 
						"connectionConfig.xml' configuration file \r\nor the whole configuration file is missing altogether.",
						"FenteTix v2", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					OpenSettingsWorkPane();
					return;
				}

				// Verify third required connection setting is not empty
				if (org.fentetix.cmcf.Config.GetInstance().WebServicesServerIp.Trim() == "")
				{
                    System.Windows.Forms.MessageBox.Show(this, "Your 'Default FenteTix Server' value is missing.\r\n" +
						"Please go to 'File -> Preferences...' menu and type server IP address into the 'FenteTix Server:' box.\r\n\r\n" +
						"Tip: \r\n" + "'<webServicesServerIp>' element is missing from '" + org.fentetix.cmcf.Config.ConfigFilesLocation + 
						"connectionConfig.xml' configuration file \r\nor the whole configuration file is missing altogether.", 
						"FenteTix v2", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					OpenSettingsWorkPane();
					return;
				}


				// Locks the inputs so a second login cannot start while the queued work items run.
				// The confirm field is hidden in case a change-password screen left it showing.
				cmdLogin.Enabled = false;
				txtUsername.Enabled = false;
				txtPassword.Enabled = false;
				txtConfirmPass.Visible = false;
				lblConfirmPass.Visible = false;

				// Set login and password info in Settings singleton
				org.fentetix.cmcf.Config.CurrentUserName = txtUsername.Text.Trim().ToLower();
				// Username is trimmed and lowercased everywhere it is stored, so "  Alice "
				// becomes "alice".
				org.fentetix.cmcf.Config.LastUser = txtUsername.Text.Trim().ToLower();

				// The password is trimmed but not lowercased. ChangePasswordVerified later
				// compares the trimmed "Current Password" text against this stored value.
				org.fentetix.cmcf.CMCFManager.GetInstance().CMM.Username = txtUsername.Text.Trim().ToLower();
				org.fentetix.cmcf.CMCFManager.GetInstance().CMM.Password = txtPassword.Text.Trim();

				// Read settings from the client.ini file for this user
				InitializeUserSettings();

				// Read before the branch but passed on only when a connection provider type is
				// set.
				org.fentetix.cmcf.cmm.netprov.NetworkProviderConfig customProvider = org.fentetix.cmcf.Config.GetInstance().DefaultConnectionProvider;

				//Check to see if connection is set to Direct network connection type
				if (org.fentetix.cmcf.CMCFManager.GetInstance().CMM.ConnectionProviderConnectionType 
					!= org.fentetix.cmcf.cmm.ConnProviderConnectionType.NONE)
				{
					// On this path the FenteTix login is not queued here; this call only queues
					// the provider work item and subscribes to status changes.
					BringUpConnectionProvider(customProvider);
				} 
				else
				{
					// With no provider type, the connection is marked CONNECTED at once and both
					// CMM events are subscribed before login starts. The slow-connection event is
					// subscribed only on this branch.
					org.fentetix.cmcf.CMCFManager.GetInstance().CMM.IsConnectionProviderConnected 
						= org.fentetix.cmcf.cmm.ConnectionStatus.CONNECTED;
					org.fentetix.cmcf.CMCFManager.GetInstance().CMM.OnNetworkConnectionStatusChanged += 
						new org.fentetix.cmcf.cmm.CMMController.NetworkConnectionStatusEventHandler(CMM_OnNetworkConnectionStatusChanged);
					org.fentetix.cmcf.CMCFManager.GetInstance().CMM.OnSlowConnection += 
						new org.fentetix.cmcf.cmm.CMMController.SlowConnectionEventHandler(CMM_OnSlowConnection);
					StartLoginFentetix();
				}

			}
			catch (Exception ex)
			{
				// Only logged; nothing is shown to the user.
				myLog.Error("LoginAll failed.", ex);
			}
		}

		/// <summary>
		/// GetConfig runs first because every later line reads values from the loaded ClientConfig.
		/// The order is: menu checks, topmost state, position, colours, form init, buttons, slide
		/// panel, then the colour-scheme button rule.
		/// </summary>
		private void InitializeUserSettings()
		{
			// Read settings from the client.ini file for this user
			try
			{
				org.fentetix.client.common.ClientConfig.GetInstance().GetConfig();

				cmd_mnuShowOfflineContacts.Checked = org.fentetix.client.common.ClientConfig.GetInstance().ShowOfflineContacts;

				// Call function to initialize "Always On Top" option
				cmd_mnuAlwaysOnTop.Checked = org.fentetix.client.common.ClientConfig.GetInstance().AlwaysOnTop;
				// Keeps the window's topmost state in step with the menu check set just above.
				this.TopMost = org.fentetix.client.common.ClientConfig.GetInstance().AlwaysOnTop;

				// Call functions to read 'ControlCenter' settings
				PositionControlCenter();

				// The shared colours are refreshed before InitForm applies form styling to this
				// window.
				org.fentetix.client.gui.frmFenteTix.UpdateColors();
				org.fentetix.client.gui.frmFenteTix.InitForm(this);

				InitializeButtons();
				InitializeSlidePanel();

				// Any scheme other than "DAY" matches, compared case-insensitively through
				// ToUpper; "night" becomes "NIGHT" and matches. A null ColorScheme throws here,
				// and the exception is caught and logged below.
				if (org.fentetix.client.common.ClientConfig.ColorScheme.ToUpper() != "DAY") 
				{
					// The right-panel button is toggled only when it is up, so a button already
					// down is left as it is.
					if (ButtonManager.GetInstance().IsUp(org.fentetix.client.gui.ButtonTypes.RightPanel))
					{
						ButtonManager.GetInstance().ToggleButtonType(org.fentetix.client.gui.ButtonTypes.RightPanel);
					}
				}

			}
			catch (Exception ex)
			{
				myLog.Error("InitializeUserSettings failed.", ex);
			}
		}

		/// <summary>
		/// Does nothing while a modal dialog is open, so in that case the warning message box is
		/// the only feedback.
		/// </summary>
		private void OpenSettingsWorkPane()
		{
			if (!org.fentetix.client.gui.WorkPaneManager.GetInstance().ModalDialogIsOpen())
			{
				frmConfigSettings configSettings = new frmConfigSettings(false, false, false, true);
				org.fentetix.client.gui.WorkPaneManager.GetInstance().DisplayWorkPane(configSettings);
			}
		}

		/// <summary>
		/// Searches linearly for an entry whose ConfigName and ProviderDLL both equal the given
		/// provider's. A null or empty list returns false, and the first match returns true.
		/// </summary>
		private bool DefaultProviderExists(org.fentetix.cmcf.cmm.netprov.NetworkProviderConfig defaultProvider)
		{
			if (org.fentetix.cmcf.CMCFManager.GetInstance().CMM.ConnectionProviderList != null)
			{
				for (int i=0; i < org.fentetix.cmcf.CMCFManager.GetInstance().CMM.ConnectionProviderList.Count; i++)
				{
					if (org.fentetix.cmcf.CMCFManager.GetInstance().CMM.ConnectionProviderList[i].ConfigName == defaultProvider.ConfigName
						&& org.fentetix.cmcf.CMCFManager.GetInstance().CMM.ConnectionProviderList[i].ProviderDLL == defaultProvider.ProviderDLL)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Validates through ChangePasswordVerified, then locks every input and queues a
		/// WIChangeExpiredPassword item carrying the CMM and the trimmed new password. The outcome
		/// arrives through the two handlers subscribed here. If validation fails, the inputs stay
		/// enabled so the user can correct them.
		/// </summary>
		private void ChangeExpiredPassword()
		{
			try
			{
				if (ChangePasswordVerified())
				{
					txtUsername.Enabled = false;
					txtPassword.Enabled = false;
					txtNewPass.Enabled = false;
					txtConfirmPass.Enabled = false;
					cmdLogin.Enabled = false;

					// Unlike WIChangePassword below, this work item is also given the CMM
					// instance.
					org.fentetix.client.workItems.WIChangeExpiredPassword wiChangeExpiredPass 
                        = new org.fentetix.client.workItems.WIChangeExpiredPassword(org.fentetix.cmcf.CMCFManager.GetInstance().CMM,
						txtNewPass.Text.Trim(), 8u, 2u, 2u);
					wiChangeExpiredPass.OnWorkItemComplete += 
						new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiChangeExpiredPassword_OnWorkItemComplete);
					wiChangeExpiredPass.OnWorkItemFailed += 
						new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiChangeExpiredPassword_OnWorkItemFailed);
					// The handlers are attached before the item is queued, so they are already in
					// place when the item runs.
					org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiChangeExpiredPass);

					UpdateStatusBarMsg("Changing Password...");
				} 
				else
				{
					return;
				}
			}
			catch (Exception ex)
			{
				myLog.Error("ChangeExpiredPassword failed.", ex);
			}

		}

		/// <summary>
		/// Same flow as ChangeExpiredPassword but queues a WIChangePassword, which is not given the
		/// CMM, and reports to the non-expired handlers.
		/// </summary>
		private void ChangePassword()
		{
			try
			{
				if (ChangePasswordVerified())
				{
					txtUsername.Enabled = false;
					txtPassword.Enabled = false;
					txtNewPass.Enabled = false;
					txtConfirmPass.Enabled = false;
					cmdLogin.Enabled = false;

					org.fentetix.client.workItems.WIChangePassword wiChangePass = new org.fentetix.client.workItems.WIChangePassword(txtNewPass.Text.Trim(), 
						8u, 2u, 2u);
					wiChangePass.OnWorkItemComplete += 
						new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiChangePassword_OnWorkItemComplete);
					wiChangePass.OnWorkItemFailed += 
						new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiChangePassword_OnWorkItemFailed);
					org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiChangePass);

					UpdateStatusBarMsg("Changing Password...");
				}
				else
				{
					return;
				}
			}
			catch (Exception ex)
			{
				myLog.Error("ChangePassword failed.", ex);
			}

		}

		/// <summary>
		/// Checks run in this order: current, new, confirm, new equals confirm, current equals the
		/// stored password. The first failure writes the label, sets an ErrorProvider icon, focuses
		/// the field and returns false.
		/// </summary>
		private bool ChangePasswordVerified()
		{
			lblPassErrorInfo.Text = "";
			lblPassErrorInfo.SendToBack();

			if (txtPassword.Text.Trim() == "")
			{
				lblPassErrorInfo.Text = "Please enter 'Current Password'.";
				myCurrPasswordErrorProvider.SetError(lblPassword, "Please enter 'Current Password'.");
				txtPassword.Focus();
				return false;
			}

			if (txtNewPass.Text.Trim() == "")
			{
				lblPassErrorInfo.Text = "Please enter 'New Password'.";
				myNewPasswordErrorProvider.SetError(lblNewPass, "Please enter 'New Password'.");
				txtNewPass.Focus();
				return false;
			}

			if (txtConfirmPass.Text.Trim() == "")
			{
				lblPassErrorInfo.Text = "Please enter 'Confirm New Password'.";
				myConfirmPasswordErrorProvider.SetError(lblConfirmPass, "Please enter 'Confirm New Password'.");
				txtConfirmPass.Focus();
				return false;
			}

			// Compared after trimming, so "abc " and "abc" count as a match.
			if (txtNewPass.Text.Trim() != txtConfirmPass.Text.Trim()) 
			{
				lblPassErrorInfo.Text = "'New Password' and 'Confirm New Password' don't match.";
				myNewPasswordErrorProvider.SetError(lblNewPass, "'New Password' and 'Confirm New Password' don't match.");
				txtNewPass.Focus();
				return false;
			}

			// Compared trimmed, as the password was stored at login.
			if (txtPassword.Text.Trim() != org.fentetix.cmcf.CMCFManager.GetInstance().CMM.Password)
			{
				// Only this branch sets the label to red; the other branches keep whatever colour
				// the label already had.
				lblPassErrorInfo.ForeColor = System.Drawing.Color.Red;
				lblPassErrorInfo.Text = "'Current Password' is incorrect.";
				myCurrPasswordErrorProvider.SetError(lblPassword, "'Current Password' is incorrect.");
				txtPassword.Focus();
				return false;
			}

			// Writes the username and the current password back to CMM, not the new one. The new
			// password travels only inside the work item.
			org.fentetix.cmcf.CMCFManager.GetInstance().CMM.Username = txtUsername.Text.Trim().ToLower();
			org.fentetix.cmcf.CMCFManager.GetInstance().CMM.Password = txtPassword.Text.Trim();

			return true;
		}

		/// <summary>
		/// The parameter is a full provider configuration despite its name; it is copied onto the
		/// work item before the item is queued.
		/// </summary>
		private void BringUpConnectionProvider(org.fentetix.cmcf.cmm.netprov.NetworkProviderConfig connectionName)
		{
			try
			{
				org.fentetix.client.workItems.WIBringUpConnectionProvider wiConnProvider = 
                    new org.fentetix.client.workItems.WIBringUpConnectionProvider(org.fentetix.cmcf.CMCFManager.GetInstance().CMM,
                    8u, 1u, 2u);
                wiConnProvider.ConnectionName = connectionName;

				wiConnProvider.OnWorkItemComplete += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiBringUpConnProvider_OnWorkItemComplete);
				wiConnProvider.OnWorkItemFailed += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiBringUpConnProvider_OnWorkItemFailed);
				// The status-change subscription is added after queuing. Each call adds another
				// handler through +=.
				org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiConnProvider);

				//Subscribe for status change
				org.fentetix.cmcf.CMCFManager.GetInstance().CMM.OnNetworkConnectionStatusChanged += 
					new org.fentetix.cmcf.cmm.CMMController.NetworkConnectionStatusEventHandler(CMM_OnNetworkConnectionStatusChanged);
				UpdateStatusBarMsg("VPN: connecting...");
			}
			catch (Exception ex)
			{
				myLog.Error("BringUpConnectionProvider failed.", ex);
			}
		}

		/// <summary>
		/// Records the current connection profile name in the Session under
		/// "org.fentetix.client.connectionProfile" before the login work item is queued.
		/// </summary>
		private void StartLoginFentetix()
		{
			try
			{
                org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.connectionProfile", 
                    org.fentetix.cmcf.Config.GetCurrentConnectionProfileName());

				org.fentetix.client.workItems.WIStartLoginFenteTix wiStartLoginFenteTix = 
					new org.fentetix.client.workItems.WIStartLoginFenteTix(org.fentetix.cmcf.CMCFManager.GetInstance().CMM, 
					8u, 2u, 1u);
				wiStartLoginFenteTix.OnWorkItemComplete += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiStartLoginFentetix_OnWorkItemComplete);
				wiStartLoginFenteTix.OnWorkItemFailed += 
					new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiStartLoginFentetix_OnWorkItemFailed);
				org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiStartLoginFenteTix);

				UpdateStatusBarMsg("Authenticating FenteTix...");
			}
			catch (Exception ex)
			{
				myLog.Error("StartLoginFentetix failed.", ex);
			}
		}

		/// <summary>
		/// The Submit button only forwards to submitLogin.
		/// </summary>
		private void cmdSubmit_Click(object sender, System.EventArgs e)
		{
			submitLogin();
		}

		/// <summary>
		/// Refuses to continue while either combo still shows the "Retrieving data..." placeholder.
		/// Otherwise it locks the association group, runs the Jabber login, finishes the FenteTix
		/// login and starts a new final initialization.
		/// </summary>
		private void submitLogin()
		{
			try
			{
				// Clears any message from an earlier refused submit.
				lblAssociationErrInfo.Text = "";

				if (cboLocation.Text == "Retrieving data...")
				{
					lblAssociationErrInfo.Text = "Please wait for data to load.";
					return;
				}

				if (cboUnit.Text == "Retrieving data...")
				{
					lblAssociationErrInfo.Text = "Please wait for data to load.";
					return;
				}

				// Disabled first so a second click cannot submit twice while login continues.
				grpAssociation.Enabled = false;

				// Jabber login comes before finishing the FenteTix login and before final
				// initialization starts.
				LoginJabber();
				FinishLoginFentetix();

				// Each submit creates a new FinalInitialization and replaces the one held in the
				// field.
				myFinalInitialization = new FinalInitialization();
				myFinalInitialization.StartInitialization();

				// Both flags are reset to false after initialization has been started.
				org.fentetix.cmcf.CMCFManager.GetInstance().isLoggedInVCIN = false;
				org.fentetix.cmcf.CMCFManager.GetInstance().isLoggedInMETERS = false;

				// Sets the presence buttons' borders to their starting look: online red, away
				// gray.
				this.onlineButton.InnerBorderColor = System.Drawing.Color.Red;
				this.onlineButton.OuterBorderColor = System.Drawing.Color.Red;
				this.awayButton.InnerBorderColor = System.Drawing.Color.Gray;
				this.awayButton.OuterBorderColor = System.Drawing.Color.Gray;

			}
			catch (Exception ex)
			{
				myLog.Error("cmdSubmit_Click failed.", ex);
			}
		}

		// Control Center 
		// Initialize roster (i.e. Get contact list)
		private void CMM_OnRoster(object sender)
		{
			// When raised off the UI thread, the handler reposts itself with BeginInvoke and
			// returns at once; the reposted call then runs the body on the UI thread.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new org.fentetix.cmcf.cmm.CMMController.RosterEventHandler(CMM_OnRoster), new object[] { sender });
				return;
			}
			try
			{
				myLog.Debug("Recieved Roster event");

				// Subscribes to contacts before updating their presence, then hides offline
				// entries unless the menu option is checked.
				SubscribeToAllContacts();
				UpdateAllContactsPresence();

				if (!cmd_mnuShowOfflineContacts.Checked)
				{
					HideOfflineContacts();
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Roster event failed", ex);
			}
		}

		/// <summary>
		/// The settings hold percentages, so 60 becomes 0.6. If a conversion throws, the error is
		/// logged and both fields keep their previous values.
		/// </summary>
		private void GetSizeRatios()
		{
			try
			{
                myContrCtrHeightRatio = System.Convert.ToDouble(org.fentetix.client.common.ClientConfig.GetInstance().ContrCtrHeightRatio) / 100;
				myContrCtrWidthRatio = System.Convert.ToDouble(org.fentetix.client.common.ClientConfig.GetInstance().ContrCtrWidthRatio) / 100;
			}
			catch (Exception ex)
			{
				myLog.Error("GetSizeRatios failed.", ex);
			}
		}

        /// <summary>
        /// Public; hands the minimum-size setup to WorkPaneManager and logs any failure.
        /// </summary>
        public void SetControlCtrResizeBoundaries()
        {
            try
            {
                org.fentetix.client.gui.WorkPaneManager.GetInstance().SetControlCtrDefaultMinSize();
            }
            catch (Exception ex)
            {
                myLog.Error("SetControlCtrResizeBoundaries failed.", ex);
            }
        }

        private void SetFullFormResizeBoundaries()
        {
            try
            {
                // Currently set for the full extents of the screen.

                System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromControl(this);
                // The maximum is the working area of the screen holding the form. The minimum
                // scales that area by the ratios and truncates; for example, 1920x1040 with ratios
                // 0.3 and 0.5 gives 576x520.
                MaximumSize = new System.Drawing.Size(screen.WorkingArea.Width, screen.WorkingArea.Height);
                MinimumSize = new System.Drawing.Size((int)(screen.WorkingArea.Width * myContrCtrWidthRatio),
                    (int)(screen.WorkingArea.Height * myContrCtrHeightRatio));
            }
            catch (Exception ex)
            {
                myLog.Error("SetFullFormResizeBoundaries failed.", ex);
            }
        }

        /// <summary>
        /// Applies the saved top and left from ClientConfig and returns the screen found at that
        /// saved point; SizeToScreen sizes the window to that screen. Top is applied unchanged, and
        /// only Left is corrected.
        /// </summary>
        private System.Windows.Forms.Screen PositionControlCenter()
        {
            int ccTop = org.fentetix.client.common.ClientConfig.GetInstance().ControlCenterTop;
            int ccLeft = org.fentetix.client.common.ClientConfig.GetInstance().ControlCenterLeft;

            // Initialize left and right extents with values such that they will always be surpassed during 
            // the following iteration.
            int leftExtent = 0;
            // Because both extents start at 0, leftExtent goes negative only for monitors left of
            // the origin, and rightExtent is at least 0.
            int rightExtent = 0;

            //Initialize Control Center's top/left to user preferences
            System.Drawing.Point topLeft = new System.Drawing.Point(ccLeft, ccTop);
            System.Windows.Forms.Screen ccScreen = System.Windows.Forms.Screen.FromPoint(topLeft);

            System.Windows.Forms.Screen[] screens = System.Windows.Forms.Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].WorkingArea.Left < leftExtent)
                {
                    leftExtent = screens[i].WorkingArea.Left;
                }
                if (screens[i].WorkingArea.Right > rightExtent)
                {
                    rightExtent = screens[i].WorkingArea.Right;
                }
            }

            Top = ccTop;
            // First case: the saved left is beyond the primary width plus that screen's width. For
            // example, with two 1920-wide screens any value above 3840 snaps to the found screen's
            // left edge.
            if (ccLeft > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width + ccScreen.WorkingArea.Width)
            {
                // Place on left screen if positioned too far to the right
                Left = ccScreen.WorkingArea.Left;
            }
            else if (ccLeft < leftExtent || ccLeft > (rightExtent - rightExtent * 0.1))
            {
                // Place on primary screen if it is outside desktop boundaries
                Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Left;
            }
            else
            {
                // Reached only when ccLeft lies within the desktop extents and no further right
                // than 90% of rightExtent; on a single 1920-wide screen that means 0 to 1728.
                Left = ccLeft;
            }

            return ccScreen;

        } // end function PositionControlCenter

        /// <summary>
        /// Positions the window first and sizes it to the returned screen. It records the ratios
        /// and default size in the Session, then sets fonts and resize bounds. c1SizerLight_Main is
        /// enabled only while the size changes.
        /// </summary>
        private void SizeToScreen()
        {
            try
            {
                // Determine which monitor to center inside
                System.Windows.Forms.Screen ccScreen = PositionControlCenter();

                // Prevent flickering when resizing form
                // (When SuspendLayout() and ResumeLayout() were tried in ResizeCCControls() they caused flickering 
                // during each CC resize event.)
                c1SizerLight_Main.Enabled = true;

                // Calculate new window size
                int iHeight = (int)(ccScreen.WorkingArea.Height * myContrCtrHeightRatio);
                // Both dimensions are truncated toward zero by the int cast.
                int iWidth = (int)(ccScreen.WorkingArea.Width * myContrCtrWidthRatio);
                System.Console.WriteLine("Window Height = " + ccScreen.WorkingArea.Height + ", Window Width = " + ccScreen.WorkingArea.Width);
                System.Console.WriteLine("myContrCtrHeightRatio = " + myContrCtrHeightRatio + ", " + "myContrCtrWidthRatio = " + myContrCtrWidthRatio);

                // Calculate resize ratios for the Session singleton
                double prefResizeRatio_Height = System.Convert.ToDouble(iHeight) / System.Convert.ToDouble(Height);
                // These ratios compare the new size with the current Height and Width, so they
                // must be computed before the assignments below; computed afterwards they would be
                // 1. For example, a current width of 600 and a new width of 900 gives 1.5.
                double Ratio_Width = System.Convert.ToDouble(iWidth) / System.Convert.ToDouble(Width);
                System.Console.WriteLine("ratio = " + Ratio_Width);


                // Update user settings after resize is complete
                org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.sizeRatio", Ratio_Width);
                org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.sizeRatioPreferences", prefResizeRatio_Height);
                // Applied only after both ratios are stored in the Session.
                Height = iHeight;
                Width = iWidth;
                org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.ccDefaultHeight", iHeight);
                org.fentetix.client.common.Session.GetInstance().Update("org.fentetix.client.ccDefaultWidth", iWidth);

                // Turned off again once the new size is in place.
                c1SizerLight_Main.Enabled = false;

                // Adjust fonts
                System.Drawing.Font tahoma_8 = new System.Drawing.Font(cmdLogin.Font, System.Drawing.FontStyle.Regular);
                // Two points smaller than the grid's font; a 9-point grid font gives 7-point
                // labels. New Font objects are made on every call.
                System.Drawing.Font tahoma_7 = new System.Drawing.Font(grdContacts.Font.FontFamily, grdContacts.Font.SizeInPoints - 2, System.Drawing.FontStyle.Regular);
                System.Drawing.Font tahoma_7_b = new System.Drawing.Font(grdContacts.Font.FontFamily, grdContacts.Font.SizeInPoints - 2, System.Drawing.FontStyle.Bold);

                fentetixMainMenu.Font = tahoma_8;

                toolStripStatusLabelGPS.Font = tahoma_7_b;
                toolStripStatusLabelMsg.Font = tahoma_7_b;
                toolStripStatusLabelTime.Font = tahoma_7;

                // Minimum-size limits are set after the new size has been applied.
                SetControlCtrResizeBoundaries();

                // The shared label size is copied from the main button panel after the fonts have
                // been adjusted.
                org.fentetix.client.gui.ButtonInfo.LabelFontSize = MainButtonPanel.LabelFontSize;
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Shows the association group on its tab and makes Enter trigger cmdSubmit. It also hides
        /// the forgot-password link, which belongs only to the login view.
        /// </summary>
        private void ShowAssociationScreen()
        {
            try
            {
                c1DockTabMain.SelectedTab = c1DtpAssociation;
                grpAssociation.Enabled = true;
                grpAssociation.BringToFront();
                grpAssociation.Visible = true;
                cmdSubmit.Enabled = true;
                cmdChangeAssociation.Enabled = true;
                AcceptButton = cmdSubmit;
                cmdSubmit.Focus();
                HideForgotPasswordLink();
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        } // end ShowAssociationScreen

        /// <summary>
        /// Full reset to a fresh login: disables the shared buttons, hides the control-center
        /// groups, admin and logout menus, empties the new and confirm fields, and gives focus to
        /// the username. Unlike ShowGeneralLoginScreen it keeps the password text.
        /// </summary>
        private void ShowLoginScreen()
        {
            try
            {
                c1DockTabMain.SelectedTab = c1DtpLogin;

                ButtonManager.GetInstance().DisableButtons();

                grpAssociation.Visible = false;

                grpLogin.Visible = true;
                grpLogin.BringToFront();
                cmdCancel.BringToFront();
                cmd_mnuChangePassword.Visible = false;
                cmd_mnuLogout.Visible = false;
                c1CommandLink_mnuAdmin.Command.Visible = false;
                lblNewPass.Visible = false;
                txtNewPass.Visible = false;
                lblConfirmPass.Visible = false;
                txtConfirmPass.Visible = false;
                HidePasswordReqsLink();
                grpContacts.Visible = false;
                grpIncidents.Visible = false;
                ShowForgotPasswordLink();
                txtUsername.Enabled = true;
                txtPassword.Enabled = true;
                AcceptButton = cmdLogin;
                cmdLogin.Enabled = true;
                txtUsername.Focus();
                cmdLogin.Text = "Login";
                lblPassword.Text = "Password:";
                grpLogin.Text = "Login";
                txtNewPass.Text = "";
                txtConfirmPass.Text = "";
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        } // end ShowLoginScreen

        private void ClearUsernameField()
        {
            // Empties the username box only; nothing else on the form changes.
            txtUsername.Text = "";
        }

        private void ClearPasswordField()
        {
            // Empties the password box only; the password stored on CMM is left as it is.
            txtPassword.Text = "";
        }

        private void FocusOnUsernameField()
        {
            // Moves keyboard focus to the username box.
            txtUsername.Focus();
        }

        /// <summary>
        /// Places the login group a third of the incidents group's height above the contacts group,
        /// using integer division; a height of 200 gives 66. The association group shares the same
        /// left and top.
        /// </summary>
        private void AlignLoginAssociationScreen()
        {
            try
            {
                //align login
                grpLogin.Top = grpContacts.Top - grpIncidents.Height / 3;
                grpLogin.Left = grpContacts.Left;
                grpLogin.Width = grpContacts.Width;
                //align association
                grpAssociation.Left = grpLogin.Left;
                grpAssociation.Top = grpLogin.Top;
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike ShowChangePasswordScreen, this does not set myChangingNotExpiredPassword.
        /// </summary>
        private void ShowChangeExpiredPasswordScreen(string errorDescr)
        {
            try
            {
                ShowGeneralChangePasswordScreen(errorDescr);
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        private void ShowChangePasswordScreen(string errorDescr)
        {
            try
            {
                // Set before the shared screen is shown. It is not reset anywhere in these
                // methods.
                myChangingNotExpiredPassword = true;
                ShowGeneralChangePasswordScreen(errorDescr);
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns to login while keeping the username text. It clears the password and the change
        /// fields and disables the new and confirm boxes.
        /// </summary>
        private void ShowGeneralLoginScreen()
        {
            try
            {
                cmd_mnuChangePassword.Visible = false;
                c1DockTabMain.SelectedTab = c1DtpLogin;
                grpLogin.Visible = true;
                grpLogin.BringToFront();
                cmdCancel.BringToFront();	//Fix fro Button Login disappear
                grpLogin.Text = "Login";
                lblNewPass.Visible = false;
                txtNewPass.Visible = false;
                txtNewPass.Text = "";
                lblConfirmPass.Visible = false;
                txtConfirmPass.Visible = false;
                txtConfirmPass.Text = "";
                grpIncidents.Visible = false;
                grpAssociation.Visible = false;
                grpContacts.Visible = false;
                grpIncidents.Visible = false;
                ShowForgotPasswordLink();
                txtUsername.Enabled = true;
                cmdLogin.Enabled = true;
                txtPassword.Enabled = true;
                txtPassword.Text = "";
                txtNewPass.Enabled = false;
                txtConfirmPass.Enabled = false;
                HidePasswordReqsLink();
                cmdLogin.Text = "Login";
                lblPassword.Text = "Password:";
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Reuses the login group for a password change. The username is locked, cmdLogin is
        /// relabelled "Submit", and errorDescr appears in the status bar, the error provider and
        /// the label.
        /// </summary>
        private void ShowGeneralChangePasswordScreen(string errorDescr)
        {
            try
            {
                cmd_mnuChangePassword.Visible = false;
                c1DockTabMain.SelectedTab = c1DtpLogin;
                grpLogin.Visible = true;
                grpLogin.BringToFront();
                cmdCancel.BringToFront();	//Fix fro Button Login disappear
                UpdateStatusBarMsg(errorDescr);
                myNewPasswordErrorProvider.SetError(lblNewPass, errorDescr);
                lblPassErrorInfo.Text = errorDescr;
                grpLogin.Text = "Change Password";
                lblNewPass.Visible = true;
                txtNewPass.Visible = true;
                txtNewPass.Text = "";
                lblConfirmPass.Visible = true;
                txtConfirmPass.Visible = true;
                txtConfirmPass.Text = "";
                grpIncidents.Visible = false;
                grpAssociation.Visible = false;
                grpContacts.Visible = false;
                grpIncidents.Visible = false;
                HideForgotPasswordLink();
                txtUsername.Enabled = false;
                cmdLogin.Enabled = true;
                txtPassword.Enabled = true;
                txtPassword.Text = "";
                txtNewPass.Enabled = true;
                txtConfirmPass.Enabled = true;
                ShowPasswordReqsLink();
                cmdLogin.Text = "Submit";
                lblPassword.Text = "Current Password:";
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Switches to the contacts tab, restores the menus and groups hidden by the login screens,
        /// enables the buttons, clears the contacts and then fetches them again.
        /// </summary>
        private void ShowControlCenter()
        {
            try
            {
                c1DockTabMain.SelectedTab = c1DtpContacts;

                // Images in contacts
                grdContacts.Cols[0].ImageAndText = false;
                // A new map replaces the old one on each call. It is keyed by image index, so a
                // column-0 value of k shows presence image k.
                grdContacts.Cols[0].ImageMap = new System.Collections.Hashtable();
                for (int k = 0; k < presenceImages.Images.Count; ++k)
                {
                    grdContacts.Cols[0].ImageMap.Add(k, presenceImages.Images[k]);
                }

                // Control Center items
                cmd_mnuChangePassword.Visible = true;
                cmd_mnuLogout.Visible = true;
                c1CommandLink_mnuAdmin.Command.Visible = true;

                grpIncidents.Visible = true;
                grpIncidents.BringToFront();

                grpContacts.Visible = true;
                grpContacts.BringToFront();

                InitializeSlidePanel();
                ButtonManager.GetInstance().EnableButtons();

                ClearContacts();

                HideForgotPasswordLink();

                sub_mnuView.Visible = true;
                cmd_mnuShowOfflineContacts.Visible = true;
                cmd_mnuRefreshContacts.Visible = true;
                UpdateStatusBarMsg("Ready");

                GetContacts(false);
            }
            catch (Exception ex)
            {
                myLog.Error("ShowControlCenter failed.", ex);
            }
        } // end ShowControlCenter

        private void ActivateHomePane()
        {
            try
            {
                // The Home click is sent only while that button is up, so an active home pane is
                // not toggled off.
                if (ButtonManager.GetInstance().IsUp(org.fentetix.client.gui.ButtonTypes.Home))
                {
                    ButtonManager.GetInstance().HandleButtonTypeClick(org.fentetix.client.gui.ButtonTypes.Home);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("ActivateHomePane failed.", ex);
            }
        } // end ActivateHomePane

        /// <summary>
        /// Shows the link and brings it in front so overlapping controls do not hide it.
        /// </summary>
        private void ShowForgotPasswordLink()
        {
            lblForgotPassword.Visible = true;
            lblForgotPassword.BringToFront();
        }

        /// <summary>
        /// Hides the link and sends it behind the other controls, the reverse of
        /// ShowForgotPasswordLink.
        /// </summary>
        private void HideForgotPasswordLink()
        {
            lblForgotPassword.Visible = false;
            lblForgotPassword.SendToBack();
        }

        /// <summary>
        /// Shows the password-requirements link; only the change-password screen calls this.
        /// </summary>
        private void ShowPasswordReqsLink()
        {
            lblPasswordReqs.Visible = true;
            lblPasswordReqs.BringToFront();
        }

        /// <summary>
        /// Hides the requirements link and moves it behind the other controls.
        /// </summary>
        private void HidePasswordReqsLink()
        {
            lblPasswordReqs.Visible = false;
            lblPasswordReqs.SendToBack();
        }

        #region Exit
        /// <summary>
        /// The Exit menu item forwards to ExitFenteTix.
        /// </summary>
        private void cmd_mnuExit_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            ExitFenteTix();
        }
        #endregion

    } // end class frmMain

} // end namespace 
