/*
 * Drives the main form's login sequence as a chain of queued work items. Bringing up the
 * connection provider leads to StartLoginFentetix, whose user profile fills the agency list and,
 * through GetUnits, the unit and location lists; the finish step then opens the control center.
 * Every completion handler may run off the UI thread, so each one first re-invokes itself on the
 * form's thread and returns. A failed step logs its error and returns to the general login screen.
 * The file also handles logout and exit, polls the GPS device on a timer and sends the user's own
 * presence.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.workItems;
using org.fentetix.client.ws.LoginAPI;
using org.fentetix.client.ws.LocationAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.gis;
using org.fentetix.cmcf.gis.gps;

namespace org.fentetix.client
{
	public partial class frmMain
	{
		#region Login work items

		private void wiBringUpConnProvider_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			if (this.InvokeRequired)
			{
				// Invoke blocks until this same handler has finished on the UI thread; the return
				// stops the body from running a second time on the worker thread.
				this.Invoke(new WorkItem.WorkItemCompleteEventHandler(wiBringUpConnProvider_OnWorkItemComplete), new object[] { sender, e });
				return;
			}
			if (cmdLogin.Enabled)
			{
				// Cancel was pressed meanwhile (the login screen waits again): the connection is brought down.
				ExitAll(false);
				return;
			}
			UpdateStatusBarMsg("VPN: connected");
			StartLoginFentetix();
		}

		private void wiBringUpConnProvider_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new WorkItem.WorkItemFailedEventHandler(wiBringUpConnProvider_OnWorkItemFailed), new object[] { sender, e });
				return;
			}
			myLog.Error("Bring up connection provider failed: " + e.ErrorDescr);
			UpdateStatusBarMsg("VPN: connection failed");
			ShowGeneralLoginScreen();
			lblPassErrorInfo.Text = e.ErrorDescr;
		}

		private void wiStartLoginFentetix_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new WorkItem.WorkItemCompleteEventHandler(wiStartLoginFentetix_OnWorkItemComplete), new object[] { sender, e });
				return;
			}
			if (cmdLogin.Enabled)
			{
				// Cancel was pressed meanwhile (the login screen waits again): the session is ended.
				ExitAll(false);
				return;
			}
			try
			{
				myUlp = (LoginAPI.UserLoginProfile)e.Result;
				// An expired password stops the flow here, so no roles are stored and no
				// associations are loaded.
				if (myUlp.passwordExpired)
				{
					ShowChangeExpiredPasswordScreen("Your password has expired.");
					return;
				}
				// Null roles are stored as an empty list, so this session key holds an ArrayList
				// either way.
				Session.GetInstance().Update("org.fentetix.client.query.userRoles",
					new ArrayList(myUlp.roles == null ? new string[0] : myUlp.roles));

				// A null association array counts as zero. For example, three associations give
				// three items, each showing the agency short name with the agency id as its value.
				int count = myUlp.associations == null ? 0 : myUlp.associations.Length;
				ListItem[] items = new ListItem[count];
				for (int i = 0; i < count; i++)
				{
					items[i] = new ListItem(myUlp.associations[i].agencyShortName, myUlp.associations[i].agencyId);
				}
				cboAffiliation.Enabled = false;
				Utils.PopulateC1Cbo(cboAffiliation, items);
				cboAffiliation.Enabled = true;
				UpdateStatusBarMsg("Authenticated");
				ShowAssociationScreen();
				// With no associations nothing is selected, so SelectedValue is not read and no
				// units or locations are requested.
				if (count > 0)
				{
					GetUnits(cboAffiliation.SelectedValue.ToString());
				}
			}
			catch (Exception ex)
			{
				// A failure here is only logged: the screen stays at the last step reached and no
				// error text is shown.
				myLog.Error("wiStartLoginFentetix_OnWorkItemComplete failed.", ex);
			}
		}

		private void wiStartLoginFentetix_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new WorkItem.WorkItemFailedEventHandler(wiStartLoginFentetix_OnWorkItemFailed), new object[] { sender, e });
				return;
			}
			myLog.Error("Start login failed: " + e.ErrorDescr);
			UpdateStatusBarMsg("Authentication failed");
			ShowGeneralLoginScreen();
			// Unlike the connection failure, this path also forces the red color and brings the
			// label to the front.
			lblPassErrorInfo.ForeColor = System.Drawing.Color.Red;
			lblPassErrorInfo.Text = e.ErrorDescr;
			lblPassErrorInfo.BringToFront();
		}

		private void wiFinishLoginFentetix_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new WorkItem.WorkItemCompleteEventHandler(wiFinishLoginFentetix_OnWorkItemComplete), new object[] { sender, e });
				return;
			}
			HideLoginScreen();
			ShowControlCenter();
			UpdateStatusBarNetworkStatus();
		}

		/// <summary>
		/// Loads the units and the locations of the chosen agency into the association screen.
		/// </summary>
		private void GetUnits(string agencyId)
		{
			// Both combos show a placeholder until their data arrives. The two requests run
			// independently and may finish in either order.
			cboUnit.Text = "Retrieving data...";
			cboLocation.Text = "Retrieving data...";

			WIGetAssociationUnits wiUnits = new WIGetAssociationUnits(agencyId, CMCFManager.GetInstance().CMM, 8, 2, 0);
			wiUnits.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAssociationUnits_OnWorkItemComplete);
			wiUnits.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAssociationUnits_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiUnits);

			// Only a failure handler is passed here; the location list is filled from
			// CommonTasksManager.Locations by frmMain_LocationsRefreshed.
			CommonTasksManager.GetInstance().GetLocations(agencyId,
				new WorkItem.WorkItemFailedEventHandler(wiGetAssociationLocations_OnWorkItemFailed));
		}

		private void wiGetAssociationUnits_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new WorkItem.WorkItemCompleteEventHandler(wiGetAssociationUnits_OnWorkItemComplete), new object[] { sender, e });
				return;
			}
			Unit[] units = (Unit[])e.Result;
			// Slot 0 holds an empty entry so that no unit can be chosen. For example, two units
			// give three items, with the units at indexes 1 and 2.
			ListItem[] items = new ListItem[units.Length + 1];
			items[0] = new ListItem("", "");
			for (int i = 0; i < units.Length; i++)
			{
				items[i + 1] = new ListItem(units[i].unitName, units[i].unitId);
			}
			Utils.PopulateC1Cbo(cboUnit, items);
		}

		private void frmMain_LocationsRefreshed(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new EventHandler(frmMain_LocationsRefreshed), new object[] { sender, e });
				return;
			}
			// Unlike the unit list, the location list gets no empty first entry.
			Location[] locations = CommonTasksManager.GetInstance().Locations;
			ListItem[] items = new ListItem[locations.Length];
			for (int i = 0; i < locations.Length; i++)
			{
				items[i] = new ListItem(locations[i].locationName, locations[i].locationId);
			}
			Utils.PopulateC1Cbo(cboLocation, items);
		}

		#endregion

		#region Exit

		private void ExitFenteTix()
		{
			myExitProfile.Reason = ExitReason.Logout;
			// Both exit paths set the Logout reason. This one passes true to ExitAll, while the
			// menu logout passes false and also sets didLogout.
			ExitAll(true);
		}

		private void cmd_mnuLogout_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			didLogout = true;
			myExitProfile.Reason = ExitReason.Logout;
			ExitAll(false);
		}

		private void unSelectPanelButtons()
		{
			ButtonManager.GetInstance().RefreshButtons();
		}

		#endregion

		#region GPS

		/// <summary>
		/// Every GPS_EXAM_TIMER_INTERVAL the configured device is brought up if it is not active
		/// yet, and the status bar shows its state.
		/// </summary>
		private void startGPSMonitoring()
		{
			LocationManager.GetInstance().Location += new LocationEventHandler(GPS_Location);
			// The due time of 0 runs the first check at once. The callbacks run on thread-pool
			// threads, so ExamineGPS reaches the UI only through BeginInvoke.
			myGPSExamTimer = new System.Threading.Timer(new TimerCallback(ExamineGPS), null, 0, GPS_EXAM_TIMER_INTERVAL);
		}

		private void ExamineGPS(object state)
		{
			if (this.IsDisposed)
			{
				// The control center has closed: monitoring ends with it.
				myGPSExamTimer.Dispose();
				return;
			}
			try
			{
				// With no GPS type configured, the panel gets accuracy -1 and no device is tried.
				if (Config.GPSType == "")
				{
					this.BeginInvoke(new MethodInvoker(delegate { setGPSPanel(-1, false, null); }));
					return;
				}
				if (!LocationManager.GetInstance().isGPSActive())
				{
					// The old accuracy is dropped so an inactive device never shows a stale value;
					// GPS_Location sets it again once fixes arrive.
					myLastKnownGPSAccuracy = -1;
					// The saved device first; in Auto the defaults are scanned when it does not answer,
					// as the Preferences search does.
					LocationManager.GetInstance().ActivateGPS(Config.GPSDevice, Config.GPSDeviceConfig, Config.GPSDeviceValue);
					if (Config.GPSType == "Auto" && !LocationManager.GetInstance().isGPSActive())
					{
						// The scanner is created once and reused on later ticks.
						if (myGPSDeviceScanner == null)
							myGPSDeviceScanner = new GPSScanner();
						GPSDevice device = myGPSDeviceScanner.checkGPSChoices();
						if (device != null)
							LocationManager.GetInstance().ActivateGPS(device.GPSDeviceGUID, device.DeviceConfig, device.DeviceValue);
					}
				}
				bool active = LocationManager.GetInstance().isGPSActive();
				int accuracy = active ? myLastKnownGPSAccuracy : -1;
				// The captured locals carry this tick's values to the UI thread. The second
				// argument is false only in Auto mode with no active device: Auto with nothing
				// found gives setGPSPanel(-1, false, null), while a fixed type not yet active
				// gives (-1, true, null).
				this.BeginInvoke(new MethodInvoker(delegate { setGPSPanel(accuracy, active || Config.GPSType != "Auto", null); }));
			}
			catch (Exception ex)
			{
				// Errors are only logged; the timer keeps running, so the next tick tries again.
				myLog.Error("ExamineGPS failed.", ex);
			}
		}

		private void GPS_Location(object sender, LocationUpdateEventArgs e)
		{
			// Runs on whichever thread raises the event. The value is only stored and reaches the
			// panel on the next ExamineGPS tick.
			myLastKnownGPSAccuracy = e.Location.getAccuracy();
		}

		#endregion

		#region Presence

		private void onlineButton_Click(object sender, EventArgs e)
		{
			UpdatePresence(org.fentetix.cmcf.cmm.ContactOnlineStatus.Available, onlineButton, awayButton);
		}

		private void awayButton_Click(object sender, EventArgs e)
		{
			UpdatePresence(org.fentetix.cmcf.cmm.ContactOnlineStatus.None, awayButton, onlineButton);
		}

		// Sends the user's own presence; the button of the chosen state gets the red border.
		private void UpdatePresence(org.fentetix.cmcf.cmm.ContactOnlineStatus status, GraphicalButton chosen, GraphicalButton other)
		{
			// The borders change at once, before the work item reports back.
			chosen.InnerBorderColor = System.Drawing.Color.Red;
			chosen.OuterBorderColor = System.Drawing.Color.Red;
			other.InnerBorderColor = System.Drawing.Color.Gray;
			other.OuterBorderColor = System.Drawing.Color.Gray;
			WIUpdatePresence workItem = new WIUpdatePresence(status, CMCFManager.GetInstance().CMM, 5, 1, 0);
			workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiUpdatePresence_OnWorkItemComplete);
			workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUpdatePresence_OnWorkItemFailed);
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
		}

		#endregion
	}
}
