/*
 * Event handlers and small helpers for the main control-center form: the button panel, function
 * keys, the incident summary panel, message and query alerts, the contacts grid, window-mode menus
 * and the logoff/relogin sequence. Most actions go through the ButtonManager, WorkPaneManager,
 * MessageManager and IncidentManager singletons rather than touching panes directly. The incident
 * summary radio buttons and the incident tree are kept in step both ways: checking a radio selects
 * the tree node, and a tree selection checks the matching radio. Logoff runs as a chain of queued
 * work items whose completion or failure handlers each start the next step. The last step either
 * closes the form or returns to the login screen, depending on whether the Exit menu item is
 * enabled.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.Remoting.Lifetime;

using Microsoft.Win32;
using log4net;

using C1.Win.C1FlexGrid;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.cmm.netprov;
using org.fentetix.client.common;
using org.fentetix.client.gui;

using org.fentetix.client.directory;
using org.fentetix.client.query;

using  org.fentetix.client.admin;
using org.fentetix.cmcf.exceptions;

using org.fentetix.client.messaging;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.incidents;
using org.fentetix.client.ws.ProfileAPI;
using org.fentetix.client.ws.LoginAPI;
using org.fentetix.client.workItems ;


namespace org.fentetix.client
{ 
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
    public partial class frmMain : frmFenteTix, IControlCenter
    {

        #region Data Members
        /// <summary>
        /// Handles a button click 
        /// </summary>
        /// <param name="sender"> its a button</param>
        /// <param name="e"></param>
        private void button_Click(Object sender, System.EventArgs e)
        {
            // The clicked control's Tag must hold the ButtonInfo that describes it. Any exception,
            // including an invalid cast when Tag holds something else, is logged here instead of
            // reaching the message loop.
            try
            {
                ButtonInfo buttonInfo = (ButtonInfo)((Control)sender).Tag;
                ButtonManager.GetInstance().HandleButtonClick(buttonInfo);
            }
            catch (Exception ex)
            {
                myLog.Error("Button click failed. " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Opens the Incident tree from the Incidents panel
        /// this panel allows the user to quickly filter the tree on specific states
        /// </summary>
        /// <returns></returns>
        internal org.fentetix.client.incidents.frmIncidents OpenIncidentPane()
        {
            // Clears the red "not viewed" colouring and marks every incident viewed before the
            // pane opens, so the counts show as seen once the user is looking at the tree.
            ResetIncidentCountColor();
            IncidentManager.GetInstance().XmlSetAllIncidentsViewed();
            // Each call builds a new incidents form, so each call also adds a new subscription to
            // its selection event.
            org.fentetix.client.incidents.frmIncidents form = new org.fentetix.client.incidents.frmIncidents(true, false, true /*show as searching*/, false);
            WorkPaneManager.GetInstance().DisplayWorkPane(form);
            // Records the new form as the window for the Incidents button.
            ButtonManager.GetInstance().SetButtonWindowForID(ButtonTypes.Incidents, form);
            // Mirrors tree selections onto the summary panel's radio buttons through
            // incidentForm_IncidentTreeSelectionChanged.
            form.IncidentTreeSelectionChanged += new org.fentetix.client.incidents.frmIncidents.IncidentTreeSelectionChangedEventHandler(incidentForm_IncidentTreeSelectionChanged);

            return form;
        }


        internal void incidentForm_IncidentTreeSelectionChanged(object sender, org.fentetix.client.incidents.IncidentTreeSelectionEventArgs e)
        {
            try
            {
                // A null Location means no state node is selected, so every summary radio is
                // unchecked instead of checking one.
                if (e.Location != null)
                {
                    SetIncidentsSummaryCountChecked(e.Location.stateId);
                }
                else
                {
                    ResetIncidentCountChecked();
                }
            }
            catch (Exception ex)
            {
                myLog.Error("incidentForm_IncidentTreeSelectionChanged failed.", ex);
            }
        }

        private void cmd_mnuAlwaysOnTop_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            try
            {
                // Keeps the window's TopMost flag and the stored AlwaysOnTop setting equal to the
                // menu item's checked state.
                if (cmd_mnuAlwaysOnTop.Checked)
                {
                    this.TopMost = true;
                    ClientConfig.GetInstance().AlwaysOnTop = true;
                }
                else
                {
                    this.TopMost = false;
                    ClientConfig.GetInstance().AlwaysOnTop = false;
                }
            }
            catch (Exception ex)
            {
                myLog.Error("cmd_mnuAlwaysOnTop_Click failed.", ex);
            }
        }

        private void cmd_mnuAbout_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            try
            {
                // Lets pending window messages, such as the menu repaint, run before the modal
                // dialog starts blocking.
                Application.DoEvents();

                frmAbout aout = new frmAbout();
                aout.ShowDialog(this);
                // A form shown with ShowDialog is only hidden when it closes, so it is disposed
                // explicitly.
                aout.Dispose();
            }
            catch (Exception ex)
            {
                myLog.Error("cmd_mnuAbout_Click failed.", ex);
            }
        }

        private void myCMCF_OnCmcfError(object sender, CmcfErrorEventArgs e)
        {
            // An exact type comparison, so only ConfigInfoMissingException itself, not a subclass,
            // produces the warning. Every other error passes through this handler silently.
            if (e.Exception.GetType() == typeof(ConfigInfoMissingException))
            {
                MessageBox.Show(this, e.ErrorDescr, "FenteTix v2",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        private void GetConnProviderList()
        {
            // The request is queued on the shared work item queue and finishes later. Its result
            // comes back through the two handlers attached below.
            WIGetProviderList wi = new WIGetProviderList(
                CMCFManager.GetInstance().CMM,
		        7u,
		        2u,
		        2u);

            // The completion handler does nothing. Only a failure is shown to the user.
            wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetProviderList_OnWorkItemComplete);
            wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetProviderList_OnWorkItemFailed);
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);

        }

        private void wiGetProviderList_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
        }

        private void wiGetProviderList_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            // Shows the warning over this form when the provider list request fails.
            MessageBox.Show(this, "Can't get connection providers.",
                "FenteTix v2", 
                MessageBoxButtons.OK, 
                MessageBoxIcon.Warning);                        
        }

        private void CMM_OnSlowConnection(object sender, NetworkConnectionStatusEventArgs e)
        {
            try
            {
                // Stores the reported round-trip time first, because the status bar update reads
                // it from this field.
                myCurrentPingTime = e.RoundTripTime;
                UpdateStatusBarNetworkStatus();                
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }
        }

        private void myFentetixTimeTimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // A tick can still arrive while the form is being torn down. The check keeps it
                // from touching a disposed status strip.
                if (!statusStrip1.IsDisposed)
                {
                    // Shows the FenteTix clock in 24-hour form; 2:05 pm becomes "14:05".
                    this.toolStripStatusLabelTime.Text = CMCFManager.GetInstance().FenteTixTime.ToString("HH:mm");
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error updating status bar.", ex);
            }
        }


        private void MoveDockedPaneAlong(object sender, System.EventArgs e)
        {
            // The docked pane follows the control center only while this form holds focus.
            if (this.ContainsFocus)
            {
                WorkPaneManager.GetInstance().MoveActiveDockedWorkPaneAlongWithControlCenter();
            }
        }

        private void frmMain_Activated(object sender, System.EventArgs e)
        {
            // Whenever the main form is activated, the active work pane is raised above other
            // windows.
            WorkPaneManager.GetInstance().BringActiveWorkPaneToTop();
        }

        #endregion
        #region ContactList Functionality
        private void ClearContacts()
        {
            // Row 0 is kept, and everything after it is removed. With 5 rows the range is (1, 4);
            // with only row 0 left the count is 0 and nothing is removed.
            grdContacts.Rows.RemoveRange(1, grdContacts.Rows.Count - 1);
        }


        #region Resize control on button-presses


        private void grdContacts_Resize(object sender, EventArgs e)
        {
            // Column widths are recomputed on every resize so the contents fit the new grid size.
            grdContacts.AutoSizeCols();
        }
        #endregion
        #region Resize Form
        #endregion
        #region Set focus to username
        private void mySetFocusTimer_Tick(object sender, EventArgs e)
        {
            // A one-shot timer: it is stopped and the reference dropped so it ticks only once. Any
            // later use of mySetFocusTimer needs a new instance.
            mySetFocusTimer.Stop();
            mySetFocusTimer = null;

            txtUsername.Focus();
        }


        #endregion

		#region Work Item Events
		#region Presence
        /// <summary>
        /// Presence update results need no handling here, so both handlers are empty.
        /// </summary>
        private void wiUpdatePresence_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
        }

        private void wiUpdatePresence_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
        }

		#endregion
		#endregion


        #region Function keys control

        private void frmMain_KeyUp(object sender, KeyEventArgs e)
        {
            HandleFunctionKeyPress(e);
        }

        public void HandleFunctionKeyPress(KeyEventArgs e)
        { 
            // Only bare function keys are handled; Shift+F7, Ctrl+F10 and the like fall through
            // untouched.
            if (Control.ModifierKeys == Keys.None)
            {
                switch (e.KeyCode)
                {
                    case Keys.F7:
                        {
                            // Buttons are looked up by their position on the main panel. A missing
                            // or disabled button makes the key do nothing, although the key is
                            // still marked handled.
                            ButtonInfo buttonInfo = MainButtonPanel.GetButton(0/* messaging */);
                            if (buttonInfo != null && buttonInfo.Enabled)
                                ButtonManager.GetInstance().HandleButtonClick(buttonInfo);
                        }
                        break;
                    case Keys.F8:
                        {
                            ButtonInfo buttonInfo = MainButtonPanel.GetButton(1/* query */);
                            if (buttonInfo != null && buttonInfo.Enabled)
                                ButtonManager.GetInstance().HandleButtonClick(buttonInfo);
                            
                        }
                        break;

                    case Keys.F9:
                        {
                            ButtonInfo buttonInfo = MainButtonPanel.GetButton(2/* Directory */);
                            if (buttonInfo != null && buttonInfo.Enabled)
                                ButtonManager.GetInstance().HandleButtonClick(buttonInfo);
                        }
                        break;

                    case Keys.F10:
                        {
                            ButtonInfo buttonInfo = MainButtonPanel.GetButton(3/* incident list */);
                            if (buttonInfo != null && buttonInfo.Enabled)
                                ButtonManager.GetInstance().HandleButtonClick(buttonInfo);
                        }
                        break;

                    case Keys.F11:
                        // F11 reuses the Max menu handler with null arguments, which that handler
                        // never reads, so it toggles the data-pane maximised mode like the menu
                        // item does.
                        this.sub_mnuMax_Click(null, null);
                        break;
                    case Keys.F12:
                        {
                            // F12 uses panel position 5; no key here maps to position 4.
                            ButtonInfo buttonInfo = MainButtonPanel.GetButton(5/* Dashboard */);
                            if (buttonInfo != null && buttonInfo.Enabled)
                                ButtonManager.GetInstance().HandleButtonClick(buttonInfo);
                        }                        
                        break;

                    // Enter performs no action but is still marked handled, unlike unlisted keys.
                    case Keys.Enter:
                        break;

                    default:
                        // Returning here leaves Handled false, so other handlers can still process
                        // keys this switch does not claim.
                        return;
                }

                e.Handled = true;
            }
        }

        #endregion
        private void UpdateQueryButtonAlert(QueryUrgency urgency)
        {
            // The colour and the flashing choice both come from QueryManager's current AlertLevel,
            // which indexes AlertBackColorTable.
            Color color = (Color)QueryManager.GetInstance().AlertBackColorTable[QueryManager.GetInstance().AlertLevel];

            // Emergency level makes the Query button flash; every other level sets a steady alert
            // colour.
            if (QueryManager.GetInstance().AlertLevel == QueryUrgency.Emergency)
            {
                //call frame animator
                WorkPaneManager.GetInstance().TurnOnFlashingAlert(ButtonTypes.Query, color);
            }
            else
            {
                WorkPaneManager.GetInstance().TurnOnAlert(ButtonTypes.Query, color);
            }
        }

        private void myQueryManager_OnQueryResponse(object sender, QueryResponseEventArgs e)
        {
            UpdateQueryButtonAlert(e.QueryResponse.Urgency);
            
            // The query pane itself also flashes, after the button alert has been set.
            WorkPaneManager.GetInstance().FlashWorkPane(typeof(frmQuery));
        }

        private void UpdateMessagingButtonAlert()
        {
            // The orange flashing alert is applied only while ButtonManager reports the Messaging
            // button as up.
            if (ButtonManager.GetInstance().IsUp(ButtonTypes.Messaging))
            {                 
                WorkPaneManager.GetInstance().TurnOnFlashingAlert(ButtonTypes.Messaging, Color.Orange);
            }            
        }

        private void UpdateVOIPButtonAlert()
        {
            // Same rule as the messaging alert, applied to the VOIP button.
            if(ButtonManager.GetInstance().IsUp(ButtonTypes.VOIP))
            {       
                WorkPaneManager.GetInstance().TurnOnFlashingAlert(ButtonTypes.VOIP, Color.Orange);
            }
        }

        private void SetNetworkStatusToolTip()
        {
            // Each call replaces the tooltip object with a fresh CustomToolTip.
            myNetworkStatusToolTip = new CustomToolTip();
        }

        private void frmMain_AddContactTrigger(string userID)
        {            
            // BeginInvoke queues GetContacts onto the UI thread without waiting. The whole contact
            // list is refetched rather than one entry added, and the same happens on removal
            // below.
            this.BeginInvoke(new MethodInvoker(this.GetContacts));
        }

        private void frmMain_RemoveContactTrigger(string userID)
        {            
            this.BeginInvoke(new MethodInvoker(this.GetContacts));
        }

        private void CMM_SecurityTokenExpired(object sender, EventArgs e)
        {
            // The event can be raised on a non-UI thread. It re-invokes itself synchronously on
            // the UI thread and returns, so the body below runs once, on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new CMMController.SecurityTokenExpiredEventHandler(CMM_SecurityTokenExpired), new object[] { sender, e });
                return;
            }
            myLog.Info(">>>>>>>>>>>>>>>>>>>>>>>>>Security Token has expired. Need to relogin.");
            
            // A pending NewProfile reason is kept, so the relogin screen asks for the new profile
            // instead of reporting an expired session.
            if (myExitProfile.Reason != ExitReason.NewProfile)
            {
                myExitProfile.Reason = ExitReason.ExpiredToken;            
            }

            unSelectPanelButtons();

            // ExitAll starts the logoff sequence whose last step reaches ShowRelogin, which shows
            // the message chosen by the exit reason.
            ExitAll(false);
        }

        
        private void grdContacts_Click(object sender, EventArgs e)
        {
            try
            {
                // A single click acts only in column 0 on a non-header row. The profile itself is
                // read from the grid's current row (Row), not from MouseRow.
                if ((grdContacts.MouseCol == 0) &&
                    (grdContacts.MouseRow > 0) &&
                    (grdContacts.Rows[grdContacts.Row].UserData != null))
                {
                    UserActiveProfile userActiveProfile = (UserActiveProfile)grdContacts.Rows[grdContacts.Row].UserData;

                    string target = userActiveProfile.user.userId;
                    // Asks the messaging side to open a conversation with the clicked contact's
                    // user ID.
                    MessageActivationRequester.RequestActivation(target);

                }
            }
            catch (Exception ex)
            {
                myLog.Debug("c1grdContacts_Click failed.", ex);
            }
        }

        private void grdContacts_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A double click on any column after the first opens the contact's profile pane
                // instead of starting a message.
                if ((grdContacts.MouseCol > 0) &&
                    (grdContacts.MouseRow > 0) &&
                    (grdContacts.Rows[grdContacts.Row].UserData != null))
                {
                    UserActiveProfile userActiveProfile = (UserActiveProfile)grdContacts.Rows[grdContacts.Row].UserData;

                    string target = userActiveProfile.user.userId;
                    frmUserProfile frmUserProfile = new  frmUserProfile(target, true, true, false, false, true);
                    WorkPaneManager.GetInstance().DisplayWorkPane(frmUserProfile);
                    

                    // The profile form's DialogResult is checked right after the pane is
                    // displayed. A Yes result starts messaging with that user.
                    if (frmUserProfile.DialogResult == DialogResult.Yes)
                    {
                        MessageActivationRequester.RequestActivation(target);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                myLog.Error("c1grdContacts_DoubleClick failed.", ex);
            }
        }

        /// <summary>
        /// Returns the total displayed height of all visible rows, header included. For example, a
        /// 20-pixel header and three 18-pixel rows give 74. On any error it returns Int32.MaxValue.
        /// </summary>
        private int GrdContactsBottom()
        {
            try
            {
                int gridHeight = 0;
                foreach (Row row in grdContacts.Rows)
                {
                    if (row.Visible)
                    {
                        gridHeight += row.HeightDisplay;
                    }
                }

                return gridHeight;
            }
            catch (Exception ex)
            {
                myLog.Debug(ex.Message, ex);
            }

            return Int32.MaxValue;
        }
        #endregion

        #region Event Handlers
        private void frmMain_NewIncomingCall()
        {
            // Incoming calls only highlight the VOIP button when the HighlightVOIPButton setting
            // is on.
            if (ClientConfig.GetInstance().HighlightVOIPButton)
                UpdateVOIPButtonAlert();
        }

        private void frmMain_OneToOneMessageReceived(JabberMessageEventArgs e)
        {
            // The sound plays only if the sender is one that alerts on new messages and sounds are
            // enabled. The three receive handlers differ only in which sound they play.
            if (MessageManager.GetInstance().AlertOnNewMessage(e.FromEntity) &&
                ClientConfig.GetInstance().PlaySoundOnMessage)
                SoundManager.PlayOneToOneMessageReceivedSound();

            DoMessagingAlerts(e.FromEntity);
        }

        private void frmMain_GroupChatMessageReceived(JabberMessageEventArgs e)
        {
            if (MessageManager.GetInstance().AlertOnNewMessage(e.FromEntity) &&
                ClientConfig.GetInstance().PlaySoundOnMessage)
                SoundManager.PlayGroupChatMessageReceivedSound();

            DoMessagingAlerts(e.FromEntity);
        }

        private void frmMain_IncidenChatMessageReceived(JabberMessageEventArgs e)
        {
            if (MessageManager.GetInstance().AlertOnNewMessage(e.FromEntity) &&
                ClientConfig.GetInstance().PlaySoundOnMessage)
                SoundManager.PlayIncidenChatMessageReceivedSound();

            DoMessagingAlerts(e.FromEntity);
        }

        private void DoMessagingAlerts(JabberEntity fromEntity)
        {
            // The same per-sender alert check gates the visual alerts, independently of the sound
            // setting.
            if (MessageManager.GetInstance().AlertOnNewMessage(fromEntity))
            {
                // Docked conversations are signalled through the main button and the docked
                // messaging pane. Undocked ones flash their own window instead.
                bool docked = MessageManager.GetInstance().IsPaneDocked(fromEntity);
                if (docked && ClientConfig.GetInstance().HighlightMessagingButton)
                    UpdateMessagingButtonAlert();
                
                if (ClientConfig.GetInstance().FlashMessageFormOnMessage)
                {
                    if (docked)
                        WorkPaneManager.GetInstance().FlashWorkPane(typeof(frmMessaging));
                    else
                        MessageManager.GetInstance().FlashUndockedMessagePane(fromEntity);
                }
            }
        }


        private void wiBringDownConnProv_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            // Marshals to the UI thread and returns, so closing or showing the login screen always
            // happens on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new WorkItem.WorkItemCompleteEventHandler(wiBringDownConnProv_OnWorkItemComplete), new object[] { sender, e });
                return;
            }
            myLog.Info("wiBringDownConnProv complete.");            
            
            // The Exit menu item's enabled state decides the outcome: when it is disabled the
            // application closes, otherwise the login screen is shown again.
            if (!cmd_mnuExit.Enabled)
            {
                this.Close();
                this.Dispose();
            }
            else
            {
                ShowRelogin();
            }

            // The exit flag is cleared only after the close or relogin step has run, on both the
            // success and the failure path.
            myExitProfile.Exiting = false;
        }

        private void wiBringDownConnProv_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            // Failure is treated exactly like completion, so a failed provider shutdown still ends
            // in close or relogin.
            if (this.InvokeRequired)
            {
                this.Invoke(new WorkItem.WorkItemFailedEventHandler(wiBringDownConnProv_OnWorkItemFailed), new object[] { sender, e });
                return;
            }
            myLog.Info("wiBringDownConnProv failed.");            
            
            if (!cmd_mnuExit.Enabled)
            {
                this.Close();
                this.Dispose();
            }
            else
            {
                ShowRelogin();
            }

            myExitProfile.Exiting = false;
        }


        private void wiLogoffFenteTix_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            myLog.Info("wiLogoffFenteTix complete.");            
            // The token is cleared even before the next step, so later calls cannot reuse the old
            // session.
            CMCFManager.GetInstance().CMM.SecurityToken = string.Empty;

            //Reset the current query system for the next login
            Session.GetInstance().Update("org.fentetix.client.query.currentQuerySystem",
                                         QuerySource.None);

            //Reset the list of logged in query systems for the next login
            Session.GetInstance().Update("org.fentetix.client.query.loggedInQuerySystems",
                                         new ArrayList());

            // Logoff runs as a chain: Jabber, then FenteTix, then the connection provider, whose
            // completion finally closes or relogs. Each step continues even if the previous one
            // failed.
            LogoffConnectionProvider();
        }

        private void wiLogoffFenteTix_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Info("wiLogoffFenteTix failed.");
            // The failure path does the same cleanup as success, so the logoff chain always
            // reaches the connection provider step.
            CMCFManager.GetInstance().CMM.SecurityToken = string.Empty;
            
            //Reset the current query system for the next login
            Session.GetInstance().Update("org.fentetix.client.query.currentQuerySystem", 
                                         QuerySource.None);

            //Reset the list of logged in query systems for the next login
            Session.GetInstance().Update("org.fentetix.client.query.loggedInQuerySystems",
                                         new ArrayList());

            LogoffConnectionProvider();
        }

        private void ShowRelogin()
        {
            // Clears the network status tooltip left over from the previous session.
            myNetworkStatusToolTip.SetToolTip(statusStrip1, "");
            cmdCancel.Enabled = false;

            // Re-enables the form before the login controls are reset and focused.
            this.Enabled = true;

            ClearUsernameField();
            ClearPasswordField();
            ShowLoginScreen();
            FocusOnUsernameField();
            
            // Exit reasons without a case here leave lblPassErrorInfo as it was.
            switch (myExitProfile.Reason)
            {
                case ExitReason.ExpiredToken:
                    myLog.Debug("ExitAll complete. Displaying login screen from 'ExpiredToken'");
                    // The inactivity message is shown only when the logout was not the user's own.
                    if (!didLogout)
                        lblPassErrorInfo.Text = @"Server logged you out due to inactivity.";

                    break;
                case ExitReason.CancelLogin:
                    myLog.Debug("ExitAll complete. Displaying login screen from 'CancelLogin'");
                    lblPassErrorInfo.Text = "Please Relogin.";

                    //set the status bar
                    UpdateStatusBarMsg("Please Relogin");
                    break;
                case ExitReason.NewProfile:
                    myLog.Debug("ExitAll complete. Displaying login screen from 'NewProfile'");
                    lblPassErrorInfo.Text = "Please Relogin with new profile.";

                    //set the status bar
                    UpdateStatusBarMsg("New Login Profile");


                    break;
            }

            // Cleared after every relogin, so a later expiry shows the inactivity message unless
            // didLogout is set again.
            didLogout = false;
        }

        private void wiLogoffJabber_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            myLog.Debug("wiLogoffJabber complete.");            
            // Jabber logoff completion and failure both continue to the FenteTix logoff step.
            LogoffFenteTix();
        }

        private void wiLogoffJabber_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Debug("wiLogoffJabber failed.");            
            LogoffFenteTix();
        }
        
        /// <summary>
        /// Builds a 10-slot State array from the keys of data\states.xml, skipping MD, DC, VA and
        /// US and naming every state "*".
        /// </summary>
        private org.fentetix.client.ws.LoginAPI.State[] TestGetAllStates()
        {
            Hashtable applicationData = Hashtable.Synchronized(new Hashtable());
            lock (applicationData.SyncRoot)
            {
                // The assignment replaces the table created above with the one read from the file.
                applicationData = Util.PopulateHashtableFromXmlFile(System.IO.Path.Combine(Application.StartupPath, "data\\states.xml"));
            }

            // Fixed at 10 entries. If fewer than 10 keys qualify, the trailing slots stay null.
            State[] states = new org.fentetix.client.ws.LoginAPI.State[10];
            int index = 0;

            // Hashtable key order is unspecified, so with 12 qualifying keys which 10 are taken
            // depends on enumeration order.
            foreach (string s in applicationData.Keys)
            {
                if (s != "MD" && s != "DC" && s != "VA" && s != "US")
                {
                    State state = new State();
                    state.stateId = s;
                    state.stateName = "*";
                    states[index] = state;
                    index++;
                }
                // Stops once the tenth entry (index 9) has been filled, so the array index never
                // goes past its bounds.
                if (index > 9) break;
            }

            return states;
        }

        #endregion
        
        #region IncidentAlertSummmaryCtrl Handlers

        internal void ResetIncidentCountColor()
        {
            // Color.Empty makes a control inherit its parent's colour again. GroupBox controls are
            // skipped by exact type.
            foreach (Control control in this.flpIncidents.Controls)
            {
                if (control.GetType() != typeof(GroupBox))
                    control.ForeColor = Color.Empty;
            }
        }

        public void ResetIncidentCountChecked()
        {
            foreach (Control control in this.flpIncidents.Controls)
            {
                // Only controls whose exact type is RadioButton are unchecked; other controls in
                // the panel are left alone.
                if (control.GetType() == typeof(RadioButton))
                {
                    RadioButton button = (RadioButton)control;
                    button.Checked = false;
                }
            }
        }

        public void SetIncidentsSummaryCountChecked(string stateId)
        {
            foreach (Control control in this.flpIncidents.Controls)
            {
                if (control.GetType() == typeof(RadioButton))
                {
                    RadioButton button = (RadioButton)control;

                    // The Tag of every summary radio must be an IncidentsSummaryProfile. Radios
                    // with a different state are not unchecked here.
                    if(((IncidentsSummaryProfile)button.Tag).StateId == stateId)
                        button.Checked = true;                  
                }
            }
        }

        private void UpdateIncidentsCount()
        {
            try
            {
                // Reads the whole incident tree and collects every <state> element at any depth.
                XmlNode allNodes = IncidentManager.GetInstance().XmlGetIncidentTreeNode();
                XmlNodeList states = allNodes.SelectNodes("//state");

                foreach (Control control in this.flpIncidents.Controls)
                {
                    // Every control in the panel is expected to carry an IncidentsSummaryProfile
                    // in its Tag. Only IncidentsCount items are updated.
                    IncidentsSummaryProfile profile = (IncidentsSummaryProfile)control.Tag;                    
                    if (profile.ItemType == IncidentsSummaryItemType.IncidentsCount)
                    {
                        bool updated = false;

                        foreach (XmlElement item in states)
                        {
                            // Each state element needs id and incidentsCount attributes. A missing
                            // one throws, which ends the whole update and is logged; controls
                            // already handled keep their new values.
                            string stateId = item.Attributes["id"].Value;
                            string count = item.Attributes["incidentsCount"].Value;
                            

                            if (profile.StateId == stateId)
                            {
                                control.Text = count;
                                control.Enabled = true;
                                // Red marks a state with unviewed incidents. Convert.ToBoolean
                                // accepts "true" or "false" in any case; when the viewed attribute
                                // is absent the colour is left unchanged.
                                if (item.Attributes["viewed"] != null)
                                {
                                    string viewed = item.Attributes["viewed"].Value;
                                    if (!System.Convert.ToBoolean(viewed))
                                    {
                                        control.ForeColor = Color.Red;
                                    }
                                    else
                                    {
                                        control.ForeColor = Color.Empty;
                                    }
                                }


                                updated = true;
                                break;
                            }
                        }

                        // A profile with no matching state in the tree shows "0", is disabled and
                        // unchecked. The cast assumes every count control is a RadioButton.
                        if (!updated)
                        {
                            control.Text = "0";
                            control.Enabled = false;
                            control.ForeColor = Color.Empty;
                            ((RadioButton)control).Checked = false;
                        }                        
                    }
                }                
            }
            catch (Exception e)
            {
                myLog.Error("UpdateIncidentsCount failed.", e);
            }
        }
        #endregion
        #region Main Menu controls Event Handlers
        #region Login Screen Event handlers

        private void lblForgotPassword_Click(object sender, EventArgs e)
        {
            try
            {
                // Shown modally over the login screen and disposed afterwards, since ShowDialog
                // does not dispose.
                frmForgotPassword f = new frmForgotPassword();
                f.ShowDialog(this);
                f.Dispose();
            }
            catch (Exception ex)
            {
                myLog.Error("Failed show login help", ex);
            }
        }

        private void lblForgotPassword_MouseEnter(object sender, EventArgs e)
        {
            // Hover colouring works only after the original link colour has been captured; while
            // it is still Color.Empty both handlers do nothing.
            if (myOriginalLinkColor != Color.Empty)
                lblForgotPassword.ForeColor = MOUSEOVER_LINK_COLOR;
        }

        private void lblForgotPassword_MouseLeave(object sender, EventArgs e)
        {
            if (myOriginalLinkColor != Color.Empty)
                lblForgotPassword.ForeColor = myOriginalLinkColor;
        }
        #endregion
        #region Menu Items

        private void cmd_mnuChangePassword_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            ShowChangePasswordScreen("");
        }

        private void cmd_CheckedChanged(object sender, EventArgs e)
        {
            // The sender must be one of the summary panel's RadioButtons.
            OpenIncidentTreeFromIncidentSummaryPanel((Control)sender);
        }

        private void OpenIncidentTreeFromIncidentSummaryPanel(Control sender)
        {
            try
            {
                RadioButton control = (RadioButton)sender;
                // CheckedChanged also fires when a radio is unchecked. Only the radio that became
                // checked opens the tree.
                if (control.Checked == true)
                {
                    ResetIncidentCountColor();
                    IncidentManager.GetInstance().XmlSetAllIncidentsViewed();
                    // SwitchToButtonPane must return the incidents form, otherwise the cast fails
                    // and the exception is logged.
                    org.fentetix.client.incidents.frmIncidents frm = (org.fentetix.client.incidents.frmIncidents)ButtonManager.GetInstance().SwitchToButtonPane(ButtonTypes.Incidents);

                    // Selects the tree node for the radio's state, which links the panel choice to
                    // the tree view.
                    frm.SelectNode(((IncidentsSummaryProfile)control.Tag).StateId);
                    control.Checked = true;
                }
            }
            catch (Exception e)
            {
                myLog.Error("OpenIncidentTreeFromIncidentSummaryPanel failed.", e);
            }
        }
        #endregion

        #region Control center layout
        public Point SlideOutLocationRight
        {
            get
            {
                // Screen position of the right edge of the marker control. For example, Location
                // (100, 40) with Width 30 gives client point (130, 40), which the parent converts
                // to screen coordinates.
                return mySlideOutLocationRight.Parent.PointToScreen(mySlideOutLocationRight.Location + new Size(mySlideOutLocationRight.Width, 0));
            }
        }

        public Point SlideOutLocationLeft
        {
            get
            {
                // Screen position of the marker control's top-left corner, converted through its
                // parent.
                return mySlideOutLocationLeft.Parent.PointToScreen(mySlideOutLocationLeft.Location);
            }
        }

        public ButtonPanel MainButtonPanel
        {
            get
            {
                return myButtonPanel;
            }
        }

        public bool IsOnMainButtonPanel(ButtonInfo button)
        {
            // Delegates to the main button panel.
            return MainButtonPanel.ContainsButton(button);
        }
        #endregion

        #region Window level selector controls
        private void sub_mnuMin_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            // The session entry must hold a WindowMode. The transition to DATA_PANE_MIN is
            // requested from whatever mode is current.
            WindowMode mode = (WindowMode)Session.GetInstance()["org.fentetix.client.gui.winMode"];
            WorkPaneManager.GetInstance().SetWindowMode(mode, WindowMode.DATA_PANE_MIN);
        }

        #region Old 'fullscreen' button handler
        private void sub_mnuMax_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            try
            {
                WindowMode mode = (WindowMode)Session.GetInstance()["org.fentetix.client.gui.winMode"];
                // Toggles between NORMAL and DATA_PANE_MAX and keeps the Max button's pressed
                // state in step. Any enlarged mode returns to NORMAL.
                switch (mode)
                {
                    case WindowMode.NORMAL:
                        WorkPaneManager.GetInstance().SetWindowMode(mode, WindowMode.DATA_PANE_MAX);
                        sub_mnuMax.Pressed = true;
                        break;
                    case WindowMode.FULLSCREEN:
                    case WindowMode.MAX_MAP:
                    case WindowMode.DATA_PANE_MAX:
                        WorkPaneManager.GetInstance().SetWindowMode(mode, WindowMode.NORMAL);
                        sub_mnuMax.Pressed = false;
                        break;
                    default:
                    // In DATA_PANE_MIN, or any mode not listed, the Max button does nothing.
                    case WindowMode.DATA_PANE_MIN:
                        break;
                };
            }
            catch (Exception ex)
            {
                myLog.Error("Error on handling fullscreen button click.", ex);
            }
        }
        #endregion
        #endregion
        #region Row Selection Events
        private void sub_mnyClose_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            ExitFenteTix();
        }



        /// <summary>
        /// Get Units For Affiliation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboAffiliation_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Units are fetched only while the affiliation box is enabled. A null
                // SelectedValue throws inside the try block and is logged.
                if (cboAffiliation.Enabled == true)
                {
                    GetUnits(cboAffiliation.SelectedValue.ToString());
                }
            }
            catch (Exception ex)
            {
                myLog.Error("cboAffiliation_SelectionChangeCommitted failed", ex);
            }
        }

        private void cboLocation_SelectedValueChanged(object sender, EventArgs e)
        {
            // A value of "XX" or a display text starting with "..." counts as an inexact location.
            if (cboLocation.SelectedValue.ToString() == "XX" ||
                cboLocation.Text.StartsWith("..."))
            {
                lblAssociationErrInfo.Text = "Please select exact location.";
                lblAssociationErrInfo.Visible = true;
                // The association group is enabled and focus moves back to the location box so the
                // user can pick an exact entry.
                grpAssociation.Enabled = true;

                cboLocation.Focus();
            }
            else
            {
                lblAssociationErrInfo.Text = "";
                lblAssociationErrInfo.Visible = false;
            }
        }

        #region Status Bar Events
        

        private void callToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Works on the grid's current row. The call request goes through only when that row is
            // visible and holds a UserActiveProfile.
            if (grdContacts.Rows[grdContacts.Row].Visible)
            {
                UserActiveProfile uap = grdContacts.Rows[grdContacts.Row].UserData as UserActiveProfile;

                myLog.Debug("User profile for row is " + (uap == null ? "null" : "okay"));
                if (uap != null)
                {
                    myLog.Debug("Call request for " + uap.user.userId);
                    // Only the VOIP work pane is activated; the contact's ID is written to the
                    // log, not passed along.
                    org.fentetix.client.gui.WorkPaneControlRequester.RequestActivation(org.fentetix.client.gui.ButtonTypes.VOIP);
                }
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
