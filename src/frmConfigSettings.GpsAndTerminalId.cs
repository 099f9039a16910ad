/*
 * Drives the GPS and terminal-ID parts of the settings form, and the choice of connection profile.
 * GPS activation runs on worker threads. The automatic path starts a search thread plus a watcher
 * that advances the progress bar while the shared isGPSSearching flag stays set. The manual path
 * activates the chosen device through LocationManager, then polls isGPSActive until connected or
 * the bar fills. Worker threads reach controls only through the do* helpers, which marshal onto
 * the UI thread. Terminal-ID, agency-profile and query-system requests are queued as work items on
 * CMCFManager's WorkItemQueue, and their completion handlers fill the labels and combos, with the
 * agency's ORIs loaded before the registered systems are shown.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.query;
using org.fentetix.client.ws.AgencyAdminAPI;
using org.fentetix.client.ws.RegisterAPI;
using org.fentetix.client.workItems;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm.netprov;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.gis;
using org.fentetix.cmcf.gis.gps;

namespace org.fentetix.client {
    public partial class frmConfigSettings : frmWorkPane {

        /// <summary>
        /// Starts GPS activation for whichever radio button is checked. Each path disables the test
        /// button and hands the waiting to a background thread that polls once per second, so the
        /// form stays responsive.
        /// </summary>
        protected void activateGPS() {
            if (radioAutoGPS.Checked) {
                progressBar1.Visible = true;
                statusLabel.Visible = true;
                testGPSButton.Enabled = false;
                statusLabel.Text = "Searching for GPS...";
                statusLabel.ForeColor = System.Drawing.Color.Black;

                // With a maximum of 200 and a step of 3 per one-second tick, the bar reaches its
                // maximum on about the 67th tick (67 × 3 = 201), a little over a minute.
                progressBar1.Maximum = 200;
                progressBar1.Step = 3;

                // Automatic mode does no device work here; checkGPSSearch stops the current GPS
                // and starts the actual search itself.
                gpsConnectionThread = new System.Threading.Thread(new
                     System.Threading.ThreadStart(
                       checkGPSSearch));
                gpsConnectionThread.Start();
                gpsConnectionThread.IsBackground = true;
            }

            if (radioManualGPS.Checked) {
                // A device must always be selected, while a missing configuration is accepted only
                // when the numeric port control is visible, as the checks below decide.
                if (c1CboGPSDevices.SelectedValue == null || c1CboGPSDeviceConfigs.SelectedValue == null ) {

                    if (c1CboGPSDevices.SelectedValue == null) {
                        statusLabel.Text = "GPS Not properly configured";
                        statusLabel.Visible = true;
                        return;
                    }
                    else {
                        // Without a configuration only a device on a socket port (the numeric
                        // port shown) can be activated.
                        if (!GPSNumeric.Visible) {
                            statusLabel.Text = "GPS Not properly configured";
                            statusLabel.Visible = true;
                            return;
                        }
                    }
                }

                // SelectedValue is non-null here because the checks above returned when it was
                // missing.
                String gpsDevice = c1CboGPSDevices.SelectedValue.ToString();
                string gpsConfig="";
                string comValue = "";

                // Devices without the numeric port send the selected configuration and baud value;
                // socket devices send an empty configuration and the port number as the third
                // argument.
                if ( ! GPSNumeric.Visible) {
                    gpsConfig = c1CboGPSDeviceConfigs.SelectedValue.ToString();
                    comValue = c1BaudCombo.SelectedValue.ToString();
                }
                else {
                    comValue = GPSNumeric.Value.ToString();
                }

                // Activation is requested before the watcher thread starts, so checkGPSConnection
                // only has to poll isGPSActive for the outcome.
                LocationManager.GetInstance().ActivateGPS(gpsDevice, gpsConfig, comValue);
                
                progressBar1.Visible = true;
                statusLabel.Visible = true;
                testGPSButton.Enabled = false;
                statusLabel.Text = "Connecting to GPS...";
                statusLabel.ForeColor = System.Drawing.Color.Black;
                statusLabel.Visible = true;

                progressBar1.Maximum = 200;
                progressBar1.Step = 3;

                gpsConnectionThread = new System.Threading.Thread(new
                  System.Threading.ThreadStart(
                       checkGPSConnection));
                gpsConnectionThread.Start();
                gpsConnectionThread.IsBackground = true;
            }
        }

        /// <summary>
        /// Shows the terminal ID the query layer currently holds, which is empty until one has been
        /// requested.
        /// </summary>
        private void PopulateTerminalId() {
            lblTerminalId.Text = QueryManager.GetCurrentTerminalId();
        }

        // This is main GPS connection checking thread
        protected void checkGPSConnection() {
            try {

                // Tracks whether this run already subscribed MapWindow_Location, so the handler is
                // attached once however many ticks see an active GPS.
                bool eventAdded = false;
                // loop until connected or timeout
                isGPSConnected = false;
                // Stops when isGPSConnected turns true, when the bar reaches its maximum, or when
                // the bar or status label has been disposed, so a closed form ends the thread
                // within about a second.
                while ((!isGPSConnected) && 
                    ( (progressBar1.Value < progressBar1.Maximum) && (!progressBar1.IsDisposed) && (!statusLabel.IsDisposed) )) {
                    doStatus("Starting Connection", false);

                    // only connect event handler when connection established
                    if (LocationManager.GetInstance().isGPSActive() && !eventAdded) {
                        // Location events are subscribed only once the GPS reports active, and the
                        // connect indicator is switched at the same moment.
                        LocationManager.GetInstance().Location +=
                            new LocationEventHandler(MapWindow_Location);
                        eventAdded = true;
                        doConnect(true);
                    }

                    // The bar's own Value serves as the loop's timeout counter, advanced by one
                    // step per tick.
                    int i = progressBar1.Value + progressBar1.Step;
                    doProgress(i);                    
                    System.Threading.Thread.Sleep(1000);
                }

                // The final message follows isGPSActive rather than the reason the loop ended, so
                // a GPS that came up on the last tick is still reported as detected.
                if (!LocationManager.GetInstance().isGPSActive()) {
                    doStatus("Connection Failed", true);
                }
                else {
                    doStatus("GPS Detected", true);
                }
                // Resets the bar and re-enables the test button after either result, so the user
                // can try again.
                doProgress(0);
                doEnable();
            
            } catch (Exception e) {
                // Any exception ends the watcher after it is logged.
                myLog.Error("GPS Thread failed", e);

            }

        }

        // This is main GPS searching thread
        protected void checkGPSSearch() {
            try {
                // The flag is raised before SearchGPS starts, so the loop below cannot find it
                // cleared before the search has begun; SearchGPS clears it when done.
                isGPSSearching = true;
                // Stops the current GPS before probing and zeroes the bar for the new run.
                stopGPS();
                doProgress(0);

                System.Threading.Thread gpsSearch = new System.Threading.Thread(new System.Threading.ThreadStart(SearchGPS));
                gpsSearch.Start();
                gpsSearch.IsBackground = true;
                
                // Unlike the connection watcher, this loop has no timeout of its own: it runs
                // until SearchGPS clears isGPSSearching, and the bar only shows activity.
                while (isGPSSearching) {
                    int i = progressBar1.Value + progressBar1.Step;
                    doProgress(i);                    
                    System.Threading.Thread.Sleep(1000);
                }
                doProgress(0);

                // myGPSDevice is shared with SearchGPS; null means neither the saved settings nor
                // the scan produced a device.
                if (myGPSDevice != null) {
                    doStatus("GPS Detected", false);
                    doEnable();
                    doConnect(true);
                    // Passes the found device's GUID, configuration and value to SetGPSDevice
                    // before the Location handler is attached.
                    SetGPSDevice(myGPSDevice.GPSDeviceGUID, myGPSDevice.DeviceConfig, myGPSDevice.DeviceValue);
                    // Add event handler since connect succeeded
                    LocationManager.GetInstance().Location += new LocationEventHandler(MapWindow_Location);
                }
                else {
                    doStatus("No GPS Found", true);
                }

                doEnable();
            } catch (Exception e) {
                myLog.Error("GPS Search failed", e);

            }
        }

        /// <summary>
        /// Runs on its own thread. It first retries the device saved in Config, and only if that
        /// leaves the GPS inactive does it scan with GPSScanner, whose result, possibly null,
        /// becomes myGPSDevice.
        /// </summary>
        protected void SearchGPS() {
            try {
                // see if previously successful config works
                LocationManager.GetInstance().ActivateGPS(Config.GPSDevice, Config.GPSDeviceConfig, Config.GPSDeviceValue);

                if (!LocationManager.GetInstance().isGPSActive()) {
                    GPSScanner myScan = new GPSScanner();
                    myGPSDevice = myScan.checkGPSChoices();
                    isGPSSearching = false;
                }
                else {
                    // The saved settings activated the GPS, so they are wrapped as the detected
                    // device.
                    myGPSDevice = new GPSDevice(Config.GPSDevice, Config.GPSDeviceConfig, Config.GPSDeviceValue);
                    isGPSSearching = false;
                }
            } catch (Exception e) {
                myLog.Error("GPS Search failed", e);
            }
            // Cleared again after the try, so the watcher in checkGPSSearch also stops when an
            // exception was logged.
            isGPSSearching = false;
        }
        
        /// <summary>
        /// Each do* helper runs its update on the control's own thread: Invoke blocks the worker
        /// until the UI thread has run the delegate, and a disposed control skips the update so a
        /// closed form does not throw.
        /// </summary>
        protected void doStatus(string statusText, bool error) {
            if (! statusLabel.IsDisposed) {
                if (statusLabel.InvokeRequired) {
                    statusLabel.Invoke(UpdateStatus, new object[] { statusText, error });
                } else {
                    UpdateStatus(statusText, error);
                }
            }
        }

        /// <summary>
        /// Same marshalling pattern for the progress bar, passing the new value to UpdateProgress.
        /// </summary>
        protected void doProgress(int value) {
            if (! progressBar1.IsDisposed) {
                if (progressBar1.InvokeRequired) {
                    progressBar1.Invoke(UpdateProgress, new object[] { value });
                } else {
                    UpdateProgress(value);
                }
            }
        }

        /// <summary>
        /// Re-enables the test button through DoEnabled on the button's thread.
        /// </summary>
        protected void doEnable() {
            if (! testGPSButton.IsDisposed) {
                if (testGPSButton.InvokeRequired) {
                    testGPSButton.Invoke(DoEnabled);
                } else {
                    DoEnabled();
                }
            }
        }
        /// <summary>
        /// Switches the connection indicator through DoConnect; the yellow picture box only serves
        /// as the thread reference for Invoke.
        /// </summary>
        protected void doConnect(bool connect) {
            if (! picSemaYellow.IsDisposed) {
                if (picSemaYellow.InvokeRequired) {
                    picSemaYellow.Invoke(DoConnect, new object[] { connect });
                } else {
                    DoConnect(connect);
                }
            }
        }

        /// <summary>
        /// Off the UI thread the change goes through DoChange; on it, setVisibleGPSDeviceConfigs
        /// runs directly with the device id.
        /// </summary>
        protected void doChange(string id) {
            if (! c1CboGPSDevices.IsDisposed) {
                if (c1CboGPSDevices.InvokeRequired) {
                    c1CboGPSDevices.Invoke(DoChange, new object[] { id });
                } 
                else {
                    setVisibleGPSDeviceConfigs(id);
                }
            }
        }


        /// <summary>
        /// Caps the value at the bar's maximum, so 201 from the last 3-point step becomes 200;
        /// setting Value above Maximum would otherwise throw ArgumentOutOfRangeException.
        /// </summary>
        protected void setProgress( int progress) {
            if (progress > progressBar1.Maximum) {
                progress = progressBar1.Maximum;
            }
            progressBar1.Value = progress;
        }

        /// <summary>
        /// Only errors change the color, and the red stays until activateGPS sets black for the
        /// next run.
        /// </summary>
        protected void updateStatus(string labelText, bool error) {
            statusLabel.Text = labelText;
            if (error) {
                statusLabel.ForeColor = System.Drawing.Color.Red;
            }
        }

        protected void enableButton() {
            testGPSButton.Enabled = true;
        }

        /// <summary>
        /// Shows the connection state by bringing the red or the black picture box to the front,
        /// and shows the satellite label only while connected.
        /// </summary>
        protected void connectHappened(bool connected) {
            if (connected) {
                picSemaRed.BringToFront();
                satLabel.Visible = true;
                satLabel.Text = "Tracking 0 satelites";
            }
            else {
                picSemaBlack.BringToFront();
                satLabel.Visible = false;
            }
        }

        /// <summary>
        /// A request is queued only when the user is authenticated, the session holds an agency ID,
        /// and neither the query layer nor the label has a terminal ID yet; otherwise nothing
        /// happens and no message is shown.
        /// </summary>
        private void RequestTerminalId() {
            try {
                if (CMCFManager.GetInstance().CMM.IsUserAuthenticated &&
                    Session.GetInstance()["org.fentetix.client.agencyId"].ToString().Trim().Length > 0 &&
                    QueryManager.GetCurrentTerminalId().Trim().Length == 0 && lblTerminalId.Text.Trim().Length == 0) {

                    // Set before queueing; the completion handler replaces it with "Not
                    // Registered" and the failure handler with an error text.
                    lblTerminalIdMsg.Text = "Terminal ID requested. Processing...";
                    WIRequestTerminalId workItem = new WIRequestTerminalId(CMCFManager.GetInstance().CMM, 6, 2, 0);
                    workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiRequestTerminalId_OnWorkItemComplete);
                    workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiRequestTerminalId_OnWorkItemFailed);
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
                }
            } catch (Exception e) {
                myLog.Error("RequestTerminalId failed.", e);
            }
        }

        /// <summary>
        /// Shared by RegisterVcin and RegisterMiles; the result or the failure arrives later
        /// through the two handlers.
        /// </summary>
        private void RegisterQuerySystem(string pid, string ori, QuerySource querySystem, string terminalId, string agencyId) {
            try {
                WIRegisterQuerySystem workItem = new WIRegisterQuerySystem(pid, ori, querySystem, terminalId, agencyId, CMCFManager.GetInstance().CMM, 6, 2, 0);
                workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiRegisterQuerySystem_OnWorkItemComplete);
                workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiRegisterQuerySystem_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
            } catch (Exception e) { myLog.Error("RegisterQuerySystem failed.", e); }
        }

        /// <summary>
        /// Shows the new ID, with which the query systems still have to be registered.
        /// </summary>
        private void wiRequestTerminalId_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            lblTerminalId.Text = e.Result.ToString();
            lblTerminalIdMsg.Text = "Not Registered";
        }

        private void wiRequestTerminalId_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            lblTerminalIdMsg.Text = "Terminal ID request failed.";
        }

        /// <summary>
        /// On success the terminal ID from the label is written into connectionConfig.xml in the
        /// configuration folder, so it is kept for later sessions.
        /// </summary>
        private void wiRegisterQuerySystem_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            lblTerminalIdMsg.Text = e.Result.ToString() + " Registered.";
            Config.WriteConfigProfile("serverProfile", "profileName", "profile", "connection", "terminalId", lblTerminalId.Text, Config.ConfigFilesLocation + "connectionConfig.xml");
        }

        private void wiRegisterQuerySystem_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            myLog.Error(e.ErrorDescr, e.Exception);
            lblTermIdErrMsg.Text = e.ErrorDescr;
        }

        private void cmdRegisterVcin_Click(object sender, EventArgs e) {
            RegisterVcin();
        }

        private void cmdRequestTermId_Click(object sender, EventArgs e) {
            RequestTerminalId();
            // The button is disabled even when RequestTerminalId queued nothing; RegisterVcin and
            // RegisterMiles enable it again when they find no terminal ID.
            cmdRequestTermId.Enabled = false;
        }

        private void GetAgencyProfile() {
            try {
                string agencyId = string.Empty;
                // ContainsKey avoids reading a missing session key, and an empty or whitespace ID
                // counts as not logged in.
                if (Session.GetInstance().ContainsKey("org.fentetix.client.agencyId")) {
                    agencyId = Session.GetInstance()["org.fentetix.client.agencyId"].ToString();
                }
                if (agencyId.Trim().Length > 0) {
                    // The combo and register button stay disabled until PopulateOri runs from the
                    // completion handler.
                    c1cboVcinOri.Text = "Retrieving data...";
                    c1cboVcinOri.Enabled = false;
                    cmdRegisterVcin.Enabled = false;
                    WIGetAgencyProfile workItem = new WIGetAgencyProfile(agencyId, CMCFManager.GetInstance().CMM, 6, 2, 0);
                    workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAgencyProfile_OnWorkItemComplete);
                    workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAgencyProfile_OnWorkItemFailed);
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
                }
                else DisableTerminalId("You are not logged in.");
            } catch (Exception e) { myLog.Error("GetAgencyProfile failed.", e); }
        }

        /// <summary>
        /// Disables the MILES, VCIN and unique-ID groups and shows why; grpUniqueId.Enabled later
        /// tells whether the page is in this state.
        /// </summary>
        private void DisableTerminalId(string msgReason) {
            lblTermIdErrMsg.Text = msgReason;
            grpMiles.Enabled = false;
            grpVcin.Enabled = false;
            grpUniqueId.Enabled = false;
        }

        private void wiGetAgencyProfile_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            AgencyProfile ap = (AgencyProfile)e.Result;
            PopulateOri(ap.ORI);
            // Registered systems are loaded after the ORIs are filled, so the VCIN ORI saved for
            // this terminal can be selected in the combo. That clears the page, so a disabled
            // page gets its reason back.
            string reason = lblTermIdErrMsg.Text;
            GetRegisteredSystems(QueryManager.GetCurrentTerminalId());
            if (!grpUniqueId.Enabled) lblTermIdErrMsg.Text = reason;
        }

        /// <summary>
        /// Fills the ORI combo with one item per ORI, built from its oriValue and oriId, and blanks
        /// the "Retrieving data..." text; a null array shows a message instead. Either way the
        /// combo and register button are enabled again.
        /// </summary>
        private void PopulateOri(ORI[] oriArr) {
            try {
                Utils.SetC1CboLook(c1cboVcinOri);

                if (oriArr != null) {
                    ListItem[] items = new ListItem[oriArr.Length];
                    for (int i = 0; i < oriArr.Length; i++) {
                        ORI ori = oriArr[i];
                        items[i] = new ListItem(ori.oriValue, ori.oriId);
                    }
                    Utils.PopulateC1Cbo(c1cboVcinOri, items);

                    c1cboVcinOri.Text = "";
                }
                else c1cboVcinOri.Text = "No ORIs available";

                c1cboVcinOri.Enabled = true;
                cmdRegisterVcin.Enabled = true;
            } catch (Exception e) { myLog.Error("PopulateOri failed.", e); }
        }

        private void wiGetAgencyProfile_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            myLog.Error(e.ErrorDescr, e.Exception);
        }

        private void cmdRegisterMiles_Click(object sender, EventArgs e) {
            RegisterMiles();
        }

        /// <summary>
        /// Checks run in order: terminal ID, then PID, then ORI. The first one missing sets a
        /// message, focuses the matching control and stops, so one click shows at most one message.
        /// </summary>
        private void RegisterVcin() {
            try {
                string ori = "";
                string pid = "";
                string terminalId = "";
                string agencyId = "";

                // Cleared first so an error from an earlier attempt does not remain beside a new
                // result.
                lblTermIdErrMsg.Text = "";
                agencyId = Session.GetInstance()["org.fentetix.client.agencyId"].ToString();
                if (lblTerminalId.Text.Trim().Length > 0) terminalId = lblTerminalId.Text;
                else {
                    lblTermIdErrMsg.Text = "Please request Terminal ID.";
                    cmdRequestTermId.Enabled = true;
                    cmdRequestTermId.Focus();
                    return;
                }
                if (txtVcinPid.Text.Trim().Length > 0) pid = txtVcinPid.Text;
                else {
                    lblTermIdErrMsg.Text = "Please enter PID.";
                    txtVcinPid.Focus();
                    return;
                }
                if (c1cboVcinOri.SelectedValue != null) ori = c1cboVcinOri.SelectedValue.ToString();
                else {
                    lblTermIdErrMsg.Text = "Please select ORI.";
                    c1cboVcinOri.Focus();
                    return;
                }
                RegisterQuerySystem(pid, ori, QuerySource.VCINSys, terminalId, agencyId);
            } catch (Exception e) { myLog.Error("Register VCIN failed.", e); }
        }

        private void RegisterMiles() {
            try {
                string ori = null;
                string pid = "";
                string terminalId = "";
                string agencyId = "";

                lblTermIdErrMsg.Text = "";
                agencyId = Session.GetInstance()["org.fentetix.client.agencyId"].ToString();
                if (lblTerminalId.Text.Trim().Length > 0) terminalId = lblTerminalId.Text;
                else {
                    lblTermIdErrMsg.Text = "Please request Terminal ID.";
                    cmdRequestTermId.Enabled = true;
                    cmdRequestTermId.Focus();
                    return;
                }
                // MILES needs a PID of exactly 10 characters after trimming; for example,
                // "ABC1234567" passes and "ABC123" is rejected.
                if (txtMilesPid.Text.Trim().Length == 10) pid = txtMilesPid.Text;
                else {
                    lblTermIdErrMsg.Text = "PID must be 10 characters.";
                    txtMilesPid.Focus();
                    return;
                }
                // No ORI is chosen for MILES, so ori is still null here.
                RegisterQuerySystem(pid, ori, QuerySource.MILES, terminalId, agencyId);
            } catch (Exception e) { myLog.Error("Register MILES failed.", e); }
        }

        /// <summary>
        /// Resets the ORI selection, both PIDs and both message labels before a profile's
        /// registrations are loaded or a new profile is entered.
        /// </summary>
        private void ClearRegisteredSystemsControls() {
            c1cboVcinOri.SelectedIndex = -1;
            c1cboVcinOri.SelectedIndex = -1;
            txtMilesPid.Text = string.Empty;
            txtVcinPid.Text = string.Empty;
            lblTerminalIdMsg.Text = string.Empty;
            lblTermIdErrMsg.Text = string.Empty;
        }

        private void GetRegisteredSystems(string terminalId) {
            try {
                ClearRegisteredSystemsControls();
                // Queues the lookup only with a terminal ID and a non-empty security token;
                // otherwise the controls just stay cleared.
                if (terminalId.Length > 0 && CMCFManager.GetInstance().CMM.SecurityToken.Length > 0) {
                    WIGetRegisteredQuerySystems workItem = new WIGetRegisteredQuerySystems(terminalId, CMCFManager.GetInstance().CMM, 8, 2, 0);
                    workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetRegisteredSystems_OnWorkItemComplete);
                    workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetRegisteredSystems_OnWorkItemFailed);
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
                }
            } catch (Exception e) { myLog.Error("GetRegisteredSystems failed.", e); }
        }

        private void wiGetRegisteredSystems_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            QuerySystemProfile[] registeredQuerySystems = (QuerySystemProfile[])e.Result;
            // Shown on the UI thread, one answer after the other, so that the answers to two requests
            // don't mix their lists. BeginInvoke also while the form loads, when InvokeRequired
            // is still false on every thread.
            this.BeginInvoke(new MethodInvoker(delegate { DisplayRegisteredSystems(registeredQuerySystems); }));
        }

        private void wiGetRegisteredSystems_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            myLog.Error("wiGetRegisteredSystems failed.", e.Exception);
            lblTermIdErrMsg.Text = e.ErrorDescr;
        }

        /// <summary>
        /// Builds the "Registered: " list from the systems returned, filling the PID and ORI
        /// controls of each one recognised; systems that parse to anything other than MILES or
        /// VCINSys are skipped.
        /// </summary>
        private void DisplayRegisteredSystems(QuerySystemProfile[] registeredQuerySystems) {
            try {
                if (registeredQuerySystems != null) {
                    lblTerminalIdMsg.Text = "Registered: ";
                    for (int i = 0; i < registeredQuerySystems.Length; i++) {
                        switch (QueryManager.ParseUserStateToQuerySystem(registeredQuerySystems[i].system)) {
                            case QuerySource.MILES:
                                lblTerminalIdMsg.Text += QuerySource.MILES.ToString() + ", ";
                                txtMilesPid.Text = registeredQuerySystems[i].pid;
                                break;
                            case QuerySource.VCINSys:
                                lblTerminalIdMsg.Text += QuerySource.VCINSys.ToString() + ", ";
                                txtVcinPid.Text = registeredQuerySystems[i].pid;
                                c1cboVcinOri.SelectedValue = registeredQuerySystems[i].ORI;
                                break;
                            default:
                                break;
                        }
                    }
                    HandleTerminalIdEditPermissions();
                }
                else lblTerminalIdMsg.Text = "Not Registered for any system";
                // Trimming removes the trailing separator: "Registered: MILES, VCINSys, " becomes
                // "Registered: MILES, VCINSys", and an empty array leaves "Registered:".
                lblTerminalIdMsg.Text = lblTerminalIdMsg.Text.Trim().TrimEnd(',', ' ');
            } catch (Exception e) { myLog.Error("DisplayRegisteredSystems failed.", e); }
        }
        
        /// <summary>
        /// Two fixed schemes, Day and Night, each using its text as its value.
        /// </summary>
        private void PopulateColorSchemeList() {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("Day", "Day");
            items[1] = new ListItem("Night", "Night");

            Utils.SetC1CboLook(cboColorSchemes);
            Utils.PopulateC1Cbo(cboColorSchemes, items);
        }

        private void PopulateLabelTypeList() {
            ListItem[] items = new ListItem[3];
            items[0] = new ListItem("Text", "Text");
            items[1] = new ListItem("Icon", "Icon");
            items[2] = new ListItem("Both", "Both");
        }

        /// <summary>
        /// Reacts to a profile choice. While logged in, picking a profile other than the current
        /// one warns that it takes effect only after relogin, and Cancel reselects the logged-in
        /// profile and stops.
        /// </summary>
        private void c1cboProfile_SelectedValueChanged(object sender, EventArgs e) {
            HideNetworkConfigMsg();
            if (c1cboProfile.SelectedValue == null) {                
                return;
            }

            // A null, blank or empty-GUID security token counts as not logged in.
            bool isUserAuthenticated = (CMCFManager.GetInstance().CMM.SecurityToken != null && CMCFManager.GetInstance().CMM.SecurityToken.Trim().Length > 0 && CMCFManager.GetInstance().CMM.SecurityToken != System.Guid.Empty.ToString());
            string currentProfileName = string.Empty;
            if (isUserAuthenticated) {
                currentProfileName = Session.GetInstance()["org.fentetix.client.connectionProfile"].ToString();
                // An empty session profile name means the default profile, matching
                // cmdDeleteProfile_Click, which stores an empty name when the current profile is
                // deleted.
                if (currentProfileName == string.Empty) currentProfileName = DEFAULT;
            }

            switch (c1cboProfile.SelectedValue.ToString()) {
                case NEW:
                    if (isUserAuthenticated) {
                        DialogResult dr = MessageBox.Show(this, "You can create a new profile now, \r\nbut you have to logout and relogin with this new profile in order for it to take effect.\r\n\r\nYou will be able to register Terminal ID for your new profile after you relogin.", "FenteTix v2", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (dr == DialogResult.Cancel) {
                            SelectLoggedInProfile();
                            return;
                        }
                    }
                    // A new profile gets editable, empty fields and no terminal ID, and cannot be
                    // deleted yet.
                    cmdDeleteProfile.Enabled = false;
                    EnableProfileControls();
                    lblProfileName.Visible = true;
                    txtProfileName.Visible = true;
                    txtProfileName.Text = string.Empty;
                    c1cboProvider.SelectedIndex = -1;
                    txtServerIp.Text = string.Empty;
                    txtWebSvcsServerIp.Text = string.Empty;
                    lblTerminalId.Text = string.Empty;
                    ClearRegisteredSystemsControls();
                    HandleTerminalIdEditPermissions();
                    break;
                case DEFAULT:
                    if (isUserAuthenticated && currentProfileName != DEFAULT) {
                        DialogResult dr = MessageBox.Show(this, "You can change the profile now, \r\nbut you have to logout and relogin with this new profile in order for it to take effect.\r\n\r\nYou will be able to register/edit Terminal ID for your profile after you relogin.", "FenteTix v2", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (dr == DialogResult.Cancel) {
                            SelectLoggedInProfile();
                            return;
                        }
                    }
                    cmdDeleteProfile.Enabled = false;
                    DisableProfileControls();
                    lblProfileName.Visible = false;
                    txtProfileName.Visible = false;
                    // The default profile is loaded by an empty name and shown read-only;
                    // GetConnectionProfile fills lblTerminalId before GetRegisteredSystems reads
                    // it, so this order must be kept.
                    GetConnectionProfile(string.Empty);
                    GetRegisteredSystems(lblTerminalId.Text);
                    HandleTerminalIdEditPermissions();
                    break;
                default:
                    if (isUserAuthenticated && currentProfileName != c1cboProfile.SelectedValue.ToString()) {
                        DialogResult dr = MessageBox.Show(this, "You can change the profile now, \r\nbut you have to logout and relogin with this new profile in order for it to take effect.\r\n\r\nYou will be able to register/edit Terminal ID for your profile after you relogin.", "FenteTix v2", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (dr == DialogResult.Cancel) {
                            SelectLoggedInProfile();
                            return;
                        }
                    }
                    cmdDeleteProfile.Enabled = true;
                    EnableProfileControls();
                    lblProfileName.Visible = false;
                    txtProfileName.Visible = false;
                    // Named profiles can be edited and deleted, and use the same load-then-lookup
                    // order as the default profile.
                    GetConnectionProfile(c1cboProfile.SelectedValue.ToString());
                    GetRegisteredSystems(lblTerminalId.Text);
                    HandleTerminalIdEditPermissions();
                    break;
            }
        }

        private void DisableProfileControls() {
            c1cboMode.ReadOnly = true;
            txtServerIp.ReadOnly = true;
            txtWebSvcsServerIp.ReadOnly = true;
        }
        private void EnableProfileControls() {
            c1cboMode.ReadOnly = false;
            txtServerIp.ReadOnly = false;
            txtWebSvcsServerIp.ReadOnly = false;
        }

        /// <summary>
        /// Deleting the current profile also clears the current profile name in Config and in the
        /// session, after which the combo is rebuilt from the remaining names.
        /// </summary>
        private void cmdDeleteProfile_Click(object sender, EventArgs e) {
            if (c1cboProfile.SelectedValue == null) {
                DisplayNetworkConfigError("Please select profile to delete.");
                cmdDeleteProfile.Enabled = false;
                return;
            }
            DialogResult dr = MessageBox.Show(this, "Are you sure you want to delete '" + c1cboProfile.Text + "' profile?", "FenteTix v2", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes) {
                string profileName = c1cboProfile.SelectedValue.ToString();
                Config.GetInstance().DeleteNetworkProfile(profileName);
                if (Config.GetCurrentConnectionProfileName() == profileName) {
                    Config.ChangeCurrentConnectionProfileName("");
                    Session.GetInstance().Update("org.fentetix.client.connectionProfile", "");
                }

                ArrayList profileNames = Config.GetConnectionProfileNames();
                PopulateProfilesCbo(profileNames);
            }
        }

        /// <summary>
        /// Copies the stored server addresses, provider, terminal ID and mode into the form; an
        /// exception is logged and leaves the fields as far as they were set.
        /// </summary>
        private void GetConnectionProfile(string profileName) {
            try {
                ConnectionProfile profile = Config.GetConnectionProfile(profileName);
                txtServerIp.Text = profile.ServerIp;
                txtWebSvcsServerIp.Text = profile.WebServicesServerIp;
                SelectProvider(profile.ConnectionProvider);
                lblTerminalId.Text = profile.TerminalId;
                SelectModeCbo(profile.CoreSystemConfigMode);
            }
            catch (Exception e) { myLog.Error("Unable to get connection profile", e); }
        }

        /// <summary>
        /// Selects each provider entry in turn until one matches both the DLL and the configuration
        /// name, leaving that entry selected; with no match on a non-empty list the loop ends on
        /// the last entry, and the first one is selected instead.
        /// </summary>
        private void SelectProvider(NetworkProviderConfig npc) {
            for (int i = 0; i < c1cboProvider.ListCount; i++) {
                c1cboProvider.SelectedIndex = i;
                if (npc.ProviderDLL == (string)c1cboProvider.SelectedValue && npc.ConfigName == c1cboProvider.SelectedText) {
                    return;
                }
            }
            if (c1cboProvider.SelectedIndex != -1) c1cboProvider.SelectedIndex = 0;
        }
     }              
}
