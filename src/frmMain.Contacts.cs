/*
 * Builds the client diagnostic string sent at login, finishes the login by queuing a work item
 * with the chosen agency, unit and location, and keeps the contacts grid in step with the contact
 * list held in the Session and with presence events. A contact refresh is requested through
 * CommonTasksManager and answered on frmMain_ContactsRefreshed, which subscribes to every contact,
 * rebuilds the grid, applies presence and then hides offline rows unless the menu says otherwise.
 * The methods that walk or change grid rows hold a lock on grdContacts while doing so, and most of
 * them turn Redraw off during the work. Events that can arrive off the UI thread are marshalled
 * with Invoke or BeginInvoke before touching controls. Closing the form saves window and contact
 * preferences and then disposes the manager.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Resources;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.exceptions;
using org.fentetix.client.gui;
using org.fentetix.client.common;
using org.fentetix.client.ws.LocationAPI;
using org.fentetix.client.ws.LoginAPI;
using log4net;
using org.fentetix.client.incidents;
using org.fentetix.client.messaging;
using org.fentetix.client.query;
using org.fentetix.client.workItems;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using C1.Win.C1FlexGrid;

namespace org.fentetix.client
{	
	public partial class frmMain : frmFenteTix, IControlCenter
	{
		/// <summary>
		/// Builds a small XML string of disk sizes, physical RAM, connection provider and framework
		/// info, kept within 255 characters. Disk and RAM each have their own try, so a failure
		/// there is logged and leaves only that field empty; an exception in the outer block is
		/// logged rather than rethrown.
		/// </summary>
		string GetClientDiagInfo()
		{
			string sClientDiagInfo = "";
			try
			{
				// get free space
				string sDrive = "";
				string sAvailFreeSpace = "";
				string sTotalFreeSpace = "";
				string sTotSpace = "";
				string sRAM = "";	
				string sNetworkProv = "";
				// DriveInfo accepts a full path and uses its root, so the disk figures come from
				// the drive the client runs from. It rejects a UNC path: the disk figures then stay
				// empty and the rest is still gathered.
				try
				{
					System.IO.DriveInfo DInfo = new System.IO.DriveInfo(Application.StartupPath);
					string sClientPath;
					sClientPath = Application.StartupPath;
					// The drive letter is recorded only for local "X:" paths.
					if (sClientPath.Length > 3 && sClientPath.Substring(1,1) == ":")
						sDrive = sClientPath.Substring(0, 2);
			
					// Integer division by 1,000,000 gives whole decimal megabytes, truncated:
					// 250,059,350,016 bytes becomes "250059".
					sAvailFreeSpace = Convert.ToString(DInfo.AvailableFreeSpace/1000000);
					sTotalFreeSpace = Convert.ToString(DInfo.TotalFreeSpace/1000000);
					sTotSpace = Convert.ToString(DInfo.TotalSize/1000000);
				}
				catch(Exception exDisk)
				{
					myLog.Error("Unable to get disk space", exDisk);
				}

				// sTotalMemory
				try
				{
					// The loop overwrites sRAM for each returned instance, so the last one wins;
					// the value is also in decimal megabytes.
					System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("SELECT TotalPhysicalMemory FROM Win32_ComputerSystem");
			
					foreach (System.Management.ManagementObject item in searcher.Get())
						sRAM = Convert.ToString((ulong)(item["TotalPhysicalMemory"])/1000000UL);
					
					searcher.Dispose();
				}
				catch(Exception exRAM)
				{
					myLog.Error("Unable to get RAM", exRAM);
				}

				// sNetworkProv
				if (CMCFManager.GetInstance().CMM.ConnectionProvider != null)
					sNetworkProv = CMCFManager.GetInstance().CMM.ConnectionProvider.ToString();
				else
					myLog.Error("ERROR: CMM.ConnectionProvider is null");
				
				// ClientFrameworksInfoXML
				string sClientFrameworksInfoXML = Util.GetFrameworkInfo1(true);
				// The second framework query is only tried when the first yields nothing but
				// whitespace.
				if (sClientFrameworksInfoXML.Trim() == "")
					sClientFrameworksInfoXML = Util.GetFrameworkInfo2(true);

				// put it all together
				string sClientInfoXML = "<info><dspace><drive>" + sDrive + "</drive><dsize>" + sTotSpace + "</dsize><davail>" + sAvailFreeSpace + "</davail><dtfree>" + sTotalFreeSpace + "</dtfree></dspace><ram>" + sRAM + "</ram><np>" + sNetworkProv + "</np>{0}</info>";
				// The template keeps a {0} slot for the framework block; formatting it with ""
				// gives the base XML alone, whose length decides how much room is left for that
				// block.
				string sClientCleanInfoXML = string.Format(sClientInfoXML, "");
				string sClientFrameworksInfoXMLClean = "";
				if (sClientFrameworksInfoXML.Trim() != "")
					sClientFrameworksInfoXMLClean = "<fw>" + sClientFrameworksInfoXML + "</fw>";

				bool bAddFrameworkInfo = true;
				// Worked example: base XML of 200 characters and a framework block of 80 (71 raw
				// plus the 9 characters of the fw tags) gives iLen 280 and iRemove 25; cutting 25
				// from the front of the raw string leaves a 55-character block and exactly 255 in
				// total.
				int iLen = sClientCleanInfoXML.Length + sClientFrameworksInfoXMLClean.Length;
				if (iLen > 254)
				{
					// trim the Framework data so that the diag info can fit within 255
					int iRemove = iLen - 255;
					if (iRemove > 1)
					{
						// If the raw framework string is shorter than the overshoot, trimming it
						// cannot make enough room, so the block is left out.
						if (sClientFrameworksInfoXML.Length >= iRemove)
						{
							myLog.Info("[frmMain][GetClientDiagInfo] INFO: " + iRemove.ToString() + " char(s) were trimmed from the beginning of sClientFrameworksInfoXML. Original value is:\r\n" + sClientFrameworksInfoXMLClean);
							// The framework info is trimmed inside the "<fw>" tags, which stay.
							sClientFrameworksInfoXMLClean = "<fw>" + sClientFrameworksInfoXML.Remove(0, iRemove) + "</fw>";
						}
						else
						{
							myLog.Error("[frmMain][GetClientDiagInfo] ERROR: Framework info will NOT be added to the client info xml string. Could not trim " + iRemove.ToString() + " char(s) from sClientFrameworksInfoXML.");
							bAddFrameworkInfo = false;
						}
					}
					else
					{
						myLog.Error("[frmMain][GetClientDiagInfo] ERROR: sClientInfoXML > 255. The value is \r\n" + sClientCleanInfoXML);
						bAddFrameworkInfo = false;
					}
				}

				// When the block is dropped, the base XML already formatted with "" is used
				// unchanged.
				if (bAddFrameworkInfo)
					sClientDiagInfo = string.Format(sClientInfoXML, sClientFrameworksInfoXMLClean);
				else
					sClientDiagInfo = sClientCleanInfoXML;

				// The limit is checked once more on the assembled string; the exception lands in
				// the catch below and is logged there.
				if (sClientDiagInfo.Length > 255)
					throw new Exception("ERROR. Diag. info exceeded its allowed size. The value is:\r\n" + sClientDiagInfo);

			}
			catch(Exception exGetDiagInfo)
			{
				myLog.Error("Failed to get diag info:", exGetDiagInfo);
			}

			return sClientDiagInfo;
		}
		
		#region Private Methods
		/// <summary>
		/// Reads the association choices from the form, refuses to continue without a real
		/// location, stores agency, location and unit in the Session and queues the finish-login
		/// work item. Its result arrives on the completion and failure handlers, not here. On a
		/// missing location it re-enables the association group and returns before anything is
		/// stored or queued.
		/// </summary>
		private void FinishLoginFentetix()
		{
			try
			{
				string sAgencyId = "";
				string sAgencyShortName = "";
				string sUnitId = "";
				string sLocationId = "";
				string sClientType = "CV2";
				string sClientVersion = "";
				string sDiagInfo = "";

				// The version stays empty when the Session has no entry for it.
				if (Session.GetInstance().ContainsKey("org.fentetix.client.version"))
					sClientVersion = (string)Session.GetInstance()["org.fentetix.client.version"];

				sDiagInfo = GetClientDiagInfo();

				lblAssociationErrInfo.Text = "";
				lblAssociationErrInfo.Visible = false;

				// The short name comes from a linear scan of the user's associations by agency id;
				// it stays "" when nothing is selected or nothing matches.
				if (cboAffiliation.SelectedValue != null)
				{
					sAgencyId = cboAffiliation.SelectedValue.ToString();
					if (myUlp.associations != null)
					{
						for (int i = 0; i < myUlp.associations.Length; i++)
						{
							if (myUlp.associations[i].agencyId == sAgencyId)
							{
								sAgencyShortName = myUlp.associations[i].agencyShortName;
								break;
							}
						}
					}
				}

				if (cboUnit.SelectedValue != null)
					sUnitId = cboUnit.SelectedValue.ToString();
				// An empty unit selection is passed on as null, so "no unit" reaches the Session
				// and the work item as null rather than "".
				if (sUnitId == "")
					sUnitId = null;

				// "XX" and a "..." prefix mark placeholder entries that are not real locations, and
				// no selection is no location either.
				if (cboLocation.SelectedValue == null || cboLocation.SelectedValue.ToString() == "XX" || cboLocation.Text.StartsWith("..."))
				{
					lblAssociationErrInfo.Text = "Please select exact location.";
					lblAssociationErrInfo.Visible = true;
					grpAssociation.Enabled = true;
					cboLocation.Select();
					return;
				}
				else
				{
					if (cboLocation.SelectedValue != null)
						sLocationId = cboLocation.SelectedValue.ToString();
				}

				// ResourceName is what UpdateContactOnlinePresence shows in the agency column of
				// the user's own contact row.
				CMCFManager.GetInstance().CMM.ResourceName = sAgencyShortName;
				Session.GetInstance().Update("org.fentetix.client.agencyId", sAgencyId);
				Session.GetInstance().Update("org.fentetix.client.locationId", sLocationId);
				Session.GetInstance().Update("org.fentetix.client.unitId", sUnitId);

				UpdateStatusBarMsg("Updating presence...");
				WIFinishLoginFenteTix workItem = new WIFinishLoginFenteTix(sAgencyId, sUnitId, sLocationId, sClientType, sClientVersion, sDiagInfo, CMCFManager.GetInstance().CMM, 8, 2, 0);
				workItem.Timeout = 180000;
				// Both handlers are attached before the item is queued, so a result that comes
				// back at once is not missed.
				workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiFinishLoginFentetix_OnWorkItemComplete);
				workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiFinishLoginFentetix_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
			}
			catch(Exception exFinishLoginFenteTix)
			{
				myLog.Error(exFinishLoginFenteTix.Message, exFinishLoginFenteTix);
				lblAssociationErrInfo.Text = "Finish Login failed.";
				lblAssociationErrInfo.Visible = true;
			}			
		}

		/// <summary>
		/// Re-enables the association group and the submit button so the user can try again, and
		/// shows the work item's error text.
		/// </summary>
		void wiFinishLoginFentetix_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			try
			{
				grpAssociation.Enabled = true;
				cmdSubmit.Enabled = true;
				UpdateStatusBarMsg("Update Presence Failed");
				lblAssociationErrInfo.Visible = true;
				lblAssociationErrInfo.Text = e.ErrorDescr;
			}
			catch(Exception exFinishLoginFentetixFailed)
			{
				myLog.Error("wiFinishLoginFentetix_OnWorkItemFailed failed", exFinishLoginFentetixFailed);
			}			
		}
		#endregion

		#region Main Button Panel
		/// <summary>
		/// Rebuilds the main panel from the ButtonManager configuration; the inner try means one
		/// bad button is logged and skipped while the rest are still added.
		/// </summary>
		private void InitializeButtons()
		{
			try
			{
				MainButtonPanel.ClearPanel();
				foreach (ButtonManager.ButtonParameters bpButton in ButtonManager.GetInstance().MainButtonConfiguration)
				{
					try
					{
						MainButtonPanel.AddButton(bpButton.Type, bpButton.Caption, bpButton.Argument, bpButton.ImagePath,bpButton.SecurityLevel);
					}
					catch(Exception exMainButtonPanel_AddButton)
					{
						myLog.Error("MainButtonPanel.AddButton failed.", exMainButtonPanel_AddButton);
					}
				}
			}
			catch(Exception exInitButtons)
			{
				myLog.Error(exInitButtons.Message, exInitButtons);
			}
		}
		#endregion
	
		#region ControlCenter Handlers
		private void HideLoginScreen()
		{
			grpLogin.Visible = false;
			grpAssociation.Visible = false;			
		}

		/// <summary>
		/// Keeps the active work pane in line with the form according to the window mode stored in
		/// the Session; nothing happens while SuppressResizeMove is set.
		/// </summary>
		private void frmMain_Resize(object sender, EventArgs e)
		{
			try
			{
				if (WorkPaneManager.GetInstance().SuppressResizeMove)
					return;

				WindowMode myWindowMode = (WindowMode)Session.GetInstance()["org.fentetix.client.gui.winMode"];

				switch (myWindowMode)
				{	
					case WindowMode.AUTO_RESIZE_MOVE:
						if (WorkPaneManager.GetInstance().ActiveWorkPane != null)
						{
							WorkPaneManager.GetInstance().ActiveWorkPane.Top = Top;
							// The pane's minimum height is lowered to the form height first,
							// otherwise a larger minimum would keep the pane taller than the form.
							if (WorkPaneManager.GetInstance().ActiveWorkPane.MinimumSize.Height > this.Height)
								WorkPaneManager.GetInstance().ActiveWorkPane.MinimumSize = new Size(WorkPaneManager.GetInstance().ActiveWorkPane.MinimumSize.Width, this.Height);
							WorkPaneManager.GetInstance().ActiveWorkPane.Height = this.Height;
						}
						break;
					case WindowMode.MAXIMUMIZED:
						// When the form returns to Normal state, the mode changes to PRETTY_MANUAL
						// if the max menu item is pressed, else to AUTO_RESIZE_MOVE.
						if (WindowState == System.Windows.Forms.FormWindowState.Normal)
						{
							if (sub_mnuMax.Pressed)
								WorkPaneManager.GetInstance().SetWindowMode(myWindowMode, WindowMode.PRETTY_MANUAL);
							else
								WorkPaneManager.GetInstance().SetWindowMode(myWindowMode, WindowMode.AUTO_RESIZE_MOVE);
						}
						break;
				}
			}
			catch(Exception exResize)
			{
				myLog.Error("frmMain_Resize failed.", exResize);
			}
		}
		#endregion

		#region contacts list handlers

		/// <summary>
		/// The parameterless form always asks for the roster refresh as well.
		/// </summary>
		private void GetContacts()
		{
			GetContacts(true);
		}

		/// <summary>
		/// Replaces the grid content with a single "Refreshing..." placeholder and disables the
		/// grid; the refresh itself is asynchronous, and frmMain_ContactsRefreshed re-enables the
		/// grid when the answer comes.
		/// </summary>
		private void GetContacts(bool refreshJabberRoster)
		{
			try
			{
				UpdateStatusBarMsg("Retrieving contacts...");
				grdContacts.Enabled = true;

				lock (grdContacts)
				{
					this.ClearContacts();
					grdContacts.AddItem(new object[] { null, "Refreshing...", "" });
				}

				grdContacts.Enabled = false;
				CommonTasksManager.GetInstance().GetContacts(refreshJabberRoster);
			}
			catch(Exception exGetContacts)
			{
				myLog.Error("GetContacts failed.", exGetContacts);
			}
		}

		/// <summary>
		/// Invoke blocks the raising thread until the UI thread has run the handler. Subscription
		/// comes first, then the grid is rebuilt from the Session list and presence is applied, and
		/// offline rows are hidden only after presence is known.
		/// </summary>
		private void frmMain_ContactsRefreshed(object sender, ContactsEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CommonTasksManager.ContactsRefreshedEventHandler(frmMain_ContactsRefreshed), new object[] { sender, e });
				return;
			}
			try
			{
				SubscribeToAllContacts();
				PopulateContactsList();
				UpdateAllContactsPresence();
				
				if (!cmd_mnuShowOfflineContacts.Checked)
					HideOfflineContacts();				

				grdContacts.Enabled = true;
				UpdateStatusBarMsg("Ready");
			}
			catch(Exception exContactsRefreshed)
			{
				myLog.Error("frmMain_ContactsRefreshed failed.", exContactsRefreshed);
			}
		}
		
		/// <summary>
		/// Sends one subscription work item carrying the user ids of every contact in the Session
		/// list; nothing is sent when the list is empty or the Jabber connection is not OK.
		/// </summary>
		private void SubscribeToAllContacts()
		{
			try
			{
				Hashtable htContacts = (Hashtable)Session.GetInstance()["org.fentetix.client.myContactList"];
				if (htContacts.Count == 0 || CMCFManager.GetInstance().CMM.IsJabberConnected != ConnectionStatus.OK)
				{
					myLog.Debug("No contacts in the contact list....");
					return;
				}
				
				// The array follows the Hashtable's enumeration order, which has no defined
				// sequence.
				ContactProfile[] cps = new ContactProfile[htContacts.Count];
				htContacts.Values.CopyTo(cps, 0);
				string[] ids = new string[cps.Length];
				for (int i = 0; i < cps.Length; i++)
					ids[i] = cps[i].Profile.user.userId;

				WISubscribeToJabberContacts workItem = new WISubscribeToJabberContacts(ids, CMCFManager.GetInstance().CMM, 5, 1, 3);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
			}
			catch(Exception exSubscribeContacts)
			{
				myLog.Error("SubscribeToAllContacts failed. ", exSubscribeContacts);
			}			
		}

		/// <summary>
		/// Overwrites the presence cell of every contact row: the user's own row is always
		/// Available, every other row takes the presence manager's status, and StatusNotAvailable
		/// becomes Unknown, which HideOfflineContacts treats as offline.
		/// </summary>
		private void UpdateAllContactsPresence()
		{
			try
			{
				if (((Hashtable)Session.GetInstance()["org.fentetix.client.myContactList"]).Count == 0 || CMCFManager.GetInstance().CMM.IsJabberConnected != ConnectionStatus.OK)
					return;

				grdContacts.Redraw = false;
								
				lock (grdContacts)
				{
					// Starting at 1 skips the header row, and rows without a profile in UserData,
					// such as the placeholder, are skipped as well.
					for (int i = 1; i < grdContacts.Rows.Count; i++)
					{
						if (grdContacts.Rows[i].UserData != null)
						{	
							Row row = grdContacts.Rows[i];
							org.fentetix.client.ws.ProfileAPI.UserActiveProfile uap = (org.fentetix.client.ws.ProfileAPI.UserActiveProfile)grdContacts.Rows[i].UserData;
							if (uap.user.userId == CMCFManager.GetInstance().CMM.Username)
							{
								row["presence"] = (int)ContactOnlineStatus.Available;
							}
							else
							{
								string sJID = uap.user.userId + "@" + CMCFManager.GetInstance().CMM.JabberServerName;
								ContactOnlineStatus coStatus = CMCFManager.GetInstance().CMM.JabberCheckContactPresenceInPresenceManager(sJID, false);
								if (coStatus == ContactOnlineStatus.StatusNotAvailable)
									row["presence"] = (int)ContactOnlineStatus.Unknown;
								else
									row["presence"] = (int)coStatus;
							}
						}
					}
				}
				grdContacts.Redraw = true;
			}
			catch(Exception exUpdateContactsPresence)
			{
				// Redraw is restored here too, so a failure does not leave the grid frozen.
				grdContacts.Redraw = true;
				myLog.Error("UpdateAllContactsPresence failed.", exUpdateContactsPresence);
			}
		}

		/// <summary>
		/// Rebuilds the grid from the Session contact list: presence from the stored ContactStatus,
		/// name as "Last, First" and the agency short name, with the profile kept in UserData so
		/// later updates can find rows by user id.
		/// </summary>
		private void PopulateContactsList()
		{
			try
			{
				grdContacts.Redraw = false;
				ClearContacts();

				Hashtable htContacts = (Hashtable)Session.GetInstance()["org.fentetix.client.myContactList"];

				ContactProfile[] cps = new ContactProfile[htContacts.Count];
				htContacts.Values.CopyTo(cps, 0);

				lock (grdContacts)
				{
					foreach (ContactProfile cp in cps)
					{
						string sName = cp.Profile.user.lastName + ", " + cp.Profile.user.firstName;
						Row newrow = grdContacts.AddItem(new object[] { (int)cp.ContactStatus, sName, cp.Profile.currentAgency.agencyShortName }, 1, 0);
						newrow.UserData = cp.Profile;						
					}

					// Each column carrying a sort flag resorts the grid in turn; if none does, the
					// grid is sorted ascending on column 1, the name, so "Adams, Jo" comes before
					// "Baker, Al".
					bool bSorted = true;
					foreach (Column col in grdContacts.Cols)
					{						
						if (col.Sort != SortFlags.None)
						{
							bSorted = false;
							grdContacts.Sort(SortFlags.UseColSort, col.Index);
						}
					}

					if (bSorted)
						grdContacts.Sort(SortFlags.Ascending, 1);
				}
			}
			catch(Exception exRefreshContacts)
			{
				myLog.Error("PopulateContactsList failed.", exRefreshContacts);
			}
			finally
			{
				// Runs even after a failure, so the grid that GetContacts disabled is always
				// enabled and sized again.
				grdContacts.Redraw = true;
				grdContacts.Enabled = true;
				grdContacts.AutoSizeRows();
				grdContacts.AutoSizeCols();
			}
		}
		#endregion

		#region connection provider online status changed handler
		/// <summary>
		/// This event is raised when a contact's online status changes.
		/// </summary>
		private void CMM_ContactOnlineStatusChanged(object sender, ContactOnlineStatusEventArgs e)
		{
			// BeginInvoke queues the update without blocking the raising thread, unlike the Invoke
			// used for contact refreshes.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new CMMController.ContactOnlineStatusEventHandler(CMM_ContactOnlineStatusChanged), new object[] { sender, e });
				return;
			}
			try
			{
				UpdateContactOnlinePresence(e.UserId, e.OnlineStatus, e.Resource);
			}
			catch(Exception exMsgManager_OnContactOnlineStatusChanged)
			{
				myLog.Error("CMM_OnContactOnlineStatusChanged failed.", exMsgManager_OnContactOnlineStatusChanged);
			}
		}

		/// <summary>
		/// In one pass over the rows, sets the user's own row to Available with the current
		/// ResourceName and updates the row of the given user: online flag, presence, and agency
		/// taken from a non-blank resource or else from the profile. A contact that goes offline is
		/// removed unless offline contacts are shown; an unknown contact is added only if it is in
		/// the Session list and the status or settings allow it.
		/// </summary>
		private void UpdateContactOnlinePresence(string userId, ContactOnlineStatus status, string resource)
		{
			myLog.Debug("Update Contact Online Presence " + userId + "/" + resource + " status " + status); 
			try
			{
				bool bFound = false;
				grdContacts.Redraw = false;

				lock(grdContacts)
				{
					foreach (Row row in grdContacts.Rows)
					{
						if (row.UserData != null)
						{
							org.fentetix.client.ws.ProfileAPI.UserActiveProfile uap = (org.fentetix.client.ws.ProfileAPI.UserActiveProfile)row.UserData;
							if (uap.user.userId == CMCFManager.GetInstance().CMM.Username)
							{
								row["presence"] = (int)ContactOnlineStatus.Available;
								row["agency"] = CMCFManager.GetInstance().CMM.ResourceName;
							}

							if (uap.user.userId == userId)
							{
								// Only Unknown counts as offline; every other status marks the
								// user online.
								if (status == ContactOnlineStatus.Unknown)
									uap.user.online = false;
								else
									uap.user.online = true;

								row["presence"] = (int)status;
								if (resource != null && resource.Trim() != "")
								{
									row["agency"] = resource;
									myLog.Debug("Set agency to Resource" + resource);
								}
								else
								{
									row["agency"] = uap.currentAgency.agencyShortName;
									myLog.Debug("Set agency to ASN" + uap.currentAgency.agencyShortName);
								}
								bFound = true;

								// Both branches break right away, so the enumeration never
								// continues over the collection after a row is removed.
								if (uap.user.online || ClientConfig.GetInstance().ShowOfflineContacts)
									break;
								else
								{
									grdContacts.Rows.Remove(row);
									break;
								}
							}
						}
					}

					if (!bFound)
					{
						if (ClientConfig.GetInstance().ShowOfflineContacts || status == ContactOnlineStatus.Available || status == ContactOnlineStatus.None)
						{
							Hashtable htContacts = (Hashtable)Session.GetInstance()["org.fentetix.client.myContactList"];
							// The Session contact list is keyed by user id, which is what this
							// lookup relies on.
							if (htContacts.Contains(userId))
							{
								org.fentetix.client.ws.ProfileAPI.UserActiveProfile uap = ((ContactProfile)htContacts[userId]).Profile;
								string sName = uap.user.lastName + ", " + uap.user.firstName;

								string sAgency = uap.currentAgency.agencyShortName;
								if (resource != null && resource.Trim() != "")
								{
									sAgency = resource;
									myLog.Debug("Would have broke agency!");
								}
								
								myLog.Debug("Add new agency " + sAgency);
								Row newrow = grdContacts.AddItem(new object[] { (int)status, sName, sAgency }, 1, 0);
								newrow.UserData = uap;
							}
						}
					}
				}
				grdContacts.Redraw = true;
				grdContacts.AutoSizeCols();
				grdContacts.AutoSizeRows();
			}
			catch(Exception exUpdateContactOnlinePresence)
			{
				myLog.Error("UpdateContactOnlinePresence failed.", exUpdateContactOnlinePresence);
			}
		}
		#endregion

		#region Offline Contacts handlers
		/// <summary>
		/// Writes the menu's checked state to the config, rebuilds or prunes the grid to match, and
		/// then reapplies live presence, because a rebuild takes presence from the stored status.
		/// </summary>
		private void cmd_mnuShowOfflineContacts_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			try
			{
				if (cmd_mnuShowOfflineContacts.Checked)
				{
					ClientConfig.GetInstance().ShowOfflineContacts = true;
					DisplayOfflineContacts();
				}
				else
				{
					ClientConfig.GetInstance().ShowOfflineContacts = false;
					HideOfflineContacts();
				}
				UpdateAllContactsPresence();
			}
			catch(Exception exMnuShowOfflineContacts)
			{
				myLog.Error(exMnuShowOfflineContacts.Message, exMnuShowOfflineContacts);
			}
		}

		/// <summary>
		/// Hidden contacts were removed from the grid rather than hidden, so showing them again
		/// needs a full rebuild from the Session list.
		/// </summary>
		private void DisplayOfflineContacts()
		{
			try
			{
				PopulateContactsList();
			}
			catch(Exception exDisplayOfflineContacts)
			{
				myLog.Error("DisplayOfflineContacts failed.", exDisplayOfflineContacts);
			}
		}	

		/// <summary>
		/// Removes every Unknown contact row except the header and the user's own row. Rows are
		/// collected first and removed afterwards so the Rows collection is not changed while it is
		/// being enumerated.
		/// </summary>
		private void HideOfflineContacts()
		{
			try
			{
				grdContacts.Redraw = false;
								
				lock (grdContacts)
				{
					ArrayList list = new ArrayList();
					foreach (Row row in grdContacts.Rows)
					{
						if (row.Index != 0 && (int)row["presence"] == (int)ContactOnlineStatus.Unknown && ((org.fentetix.client.ws.ProfileAPI.UserActiveProfile)row.UserData).user.userId != CMCFManager.GetInstance().CMM.Username)
							list.Add(row);
					}
				
					foreach (Row row in list)
						grdContacts.Rows.Remove(row);
				}
				grdContacts.Redraw = true;
				grdContacts.AutoSizeCols();
			}
			catch(Exception exHideOfflineContacts)
			{
				myLog.Error("HideOfflineContacts failed. ", exHideOfflineContacts);
			}
		}
		#endregion

		#region DwM

		/// <summary>
		/// A non-OK status marks every contact's presence unknown, and OK reads presence again.
		/// "Manual mode" leaves the status bar alone; "LoggedOff" sets myIsClosingConnProvider, and
		/// while that flag is set the "VPN: Logging in" message is no longer shown.
		/// </summary>
		private void CMM_ConnectionProviderConnectionStatusChanged(object sender, ConnectionStatusEventArgs e)
		{
			try
			{
				UpdateStatusBarNetworkStatus();
				if (e.Status != ConnectionStatus.OK)
					DisplayAllContactsPresenceUnknown();

				if (e.Status == ConnectionStatus.OK)
					UpdateAllContactsPresence();

				if (e.ExtendedInfo != "Manual mode")
				{		
					if (e.ExtendedInfo == "LoggedOff")
						myIsClosingConnProvider = true;

					if (e.ExtendedInfo != "Connected"
						&& e.ExtendedInfo != "LoggedOn"
						&& e.ExtendedInfo != "NetworkInRange"
						&& !myIsClosingConnProvider)
					{
						UpdateStatusBarMsg("VPN: Logging in");
					}
					else
					{
						UpdateStatusBarMsg("");
					}
				}
			}
			catch(Exception exNCConnStatusChanged)
			{
				myLog.Error(exNCConnStatusChanged.Message, exNCConnStatusChanged);
			}
		}

		private void CMM_OnWebServicesConnectionStatusChanged(object sender, ConnectionStatusEventArgs e)
		{
			UpdateStatusBarNetworkStatus();
		}

		#endregion

		#region IControlCenter

		/// <summary>
		/// Once the expired password has been changed, the login starts again from the beginning.
		/// </summary>
		private void wiChangeExpiredPassword_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			StartLoginFentetix();
		}

		/// <summary>
		/// A failed change shows the matching password screen again, carrying the error text.
		/// </summary>
		void wiChangeExpiredPassword_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new WorkItem.WorkItemFailedEventHandler(wiChangeExpiredPassword_OnWorkItemFailed), new object[] { sender, e });
				return;
			}
			ShowChangeExpiredPasswordScreen(e.ErrorDescr);
		}

		void wiChangePassword_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new WorkItem.WorkItemFailedEventHandler(wiChangePassword_OnWorkItemFailed), new object[] { sender, e });
				return;
			}
			ShowChangePasswordScreen(e.ErrorDescr);
		}

		/// <summary>
		/// Returns to the control center and clears the flag that marks a voluntary password
		/// change.
		/// </summary>
		void wiChangePassword_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new WorkItem.WorkItemCompleteEventHandler(wiChangePassword_OnWorkItemComplete), new object[] { sender, e });
				return;
			}
			ShowControlCenter();
			myChangingNotExpiredPassword = false;
		}

		void wiGetAssociationLocations_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("get association locations failed\r\n " + e.ErrorDescr);
			lblAssociationErrInfo.Visible = true;
			lblAssociationErrInfo.Text = e.ErrorDescr;
		}

		void wiGetAssociationUnits_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("get association units failed\r\n " + e.ErrorDescr);
			lblAssociationErrInfo.Visible = true;
			lblAssociationErrInfo.Text = e.ErrorDescr;
		}
	
		#endregion

		/// <summary>
		/// The menu item is disabled before the settings pane opens so that a second click cannot
		/// open another; DoEvents lets the disabled state paint first. It is enabled again by the
		/// catch below or through EnableOptionsMenu.
		/// </summary>
		private void cmd_mnuPreferences_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			try
			{
				cmd_mnuPreferences.Enabled = false;
				Application.DoEvents();
				OpenSettingsWorkPane();
			}
			catch(Exception exButtonMenu_Click)
			{
				myLog.Error("cmd_mnuPreferences_Click failed.", exButtonMenu_Click);
				cmd_mnuPreferences.Enabled = true;
			}
		}

		public void EnableOptionsMenu()
		{
			cmd_mnuPreferences.Enabled = true;
		}

		/// <summary>
		/// Saves preferences before disposing the manager. Every step sits in one try, so a failure
		/// at any step skips all the later ones, including closing the mutex.
		/// </summary>
		private void frmMain_Closing(object sender, CancelEventArgs e)
		{
			try
			{
				MapWindowGUIManager.GetInstance().CloseMap();

				ClientConfig.GetInstance().ShowOfflineContacts = cmd_mnuShowOfflineContacts.Checked;
				ClientConfig.GetInstance().ControlCenterLeft = Left;
				ClientConfig.GetInstance().ControlCenterTop = Top;
				ClientConfig.GetInstance().ContrCtrSliderHeight = splitContainer1.Height;
				ClientConfig.GetInstance().ContrCtrSliderPos = splitContainer1.SplitterDistance;

				ClientConfig.GetInstance().SaveUserPreferences();
			
				Config.LastUser = Config.CurrentUserName;
		
				if (this.myClientOwnedMutex != null)
					this.myClientOwnedMutex.Close();

				if (CMCFManager.GetInstance() != null)
					CMCFManager.GetInstance().Dispose();
			}
			catch(Exception exFrmMainClosing)
			{
				myLog.Error("frmMain_Closing failed.", exFrmMainClosing);
			}
		}

		/// <summary>
		/// Agencies are refreshed before the contacts; focus then goes to the active work pane, if
		/// there is one, and back to the form.
		/// </summary>
		private void cmd_mnuRefreshContacts_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
		{
			try
			{
				CommonTasksManager.GetInstance().GetAllAgencies();
				GetContacts();
				
				if (WorkPaneManager.GetInstance().ActiveWorkPane != null)
					WorkPaneManager.GetInstance().ActiveWorkPane.Focus();
				this.Focus();
			}
			catch(Exception exMnuRefreshContacts)
			{
				myLog.Error("cmd_mnuRefreshContacts_Click failed.", exMnuRefreshContacts);
			}
		}
	}
}
