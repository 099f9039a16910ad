using System;
using System.Collections;
using System.Reflection;
using log4net;
using org.fentetix.client.directory;
using org.fentetix.client.workItems;
using org.fentetix.client.ws.LocationAPI;
using org.fentetix.client.ws.ProfileAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.common
{
    /// <summary>
    /// Refreshes the lists the control center shares (contacts, agencies, locations) and reports
    /// through its events, raised on the work items' threads.
    /// </summary>
    public class CommonTasksManager
    {
        public delegate void LocationsRefreshedEventHandler(object sender, EventArgs e);
        public delegate void ContactsRefreshedEventHandler(object sender, ContactsEventArgs e);
        public delegate void ContactsRefreshFailedEventHandler(object sender, EventArgs e);
        public delegate void AgenciesRefreshedEventHandler(object sender, EventArgs e);

        public event LocationsRefreshedEventHandler LocationsRefreshed;
        public event ContactsRefreshedEventHandler ContactsRefreshed;
        public event ContactsRefreshFailedEventHandler ContactsRefreshFailed;
        public event AgenciesRefreshedEventHandler AgenciesRefreshed;

        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly CommonTasksManager myInstance = new CommonTasksManager();

        private Location[] myLocations = new Location[0];

        private CommonTasksManager()
        {
        }

        public static CommonTasksManager GetInstance()
        {
            return myInstance;
        }

        /// <summary>The locations of the agency last asked for with GetLocations (empty before).</summary>
        public Location[] Locations
        {
            get { return myLocations; }
        }

        /// <summary>
        /// Fetches the locations of an agency; when they arrive they are in Locations and
        /// LocationsRefreshed is raised (on the work item's thread). failed gets a failure.
        /// </summary>
        public void GetLocations(string agencyId, WorkItem.WorkItemFailedEventHandler failed)
        {
            WIGetAssociationLocations workItem = new WIGetAssociationLocations(agencyId, CMCFManager.GetInstance().CMM, 8, 2, 0);
            workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetLocations_OnWorkItemComplete);
            workItem.OnWorkItemFailed += failed;
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
        }

        private void wiGetLocations_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            myLocations = (Location[])e.Result ?? new Location[0];
            if (LocationsRefreshed != null)
            {
                LocationsRefreshed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Takes up changed connection settings; this manager keeps none of them.
        /// </summary>
        public void UpdateConfig()
        {
        }

        /// <summary>
        /// Fetches the user's contacts into the Session key "org.fentetix.client.myContactList"
        /// (Hashtable userId -> ContactProfile) and raises ContactsRefreshed, or ContactsRefreshFailed.
        /// ContactList hears which contacts came or went since the last refresh. The roster needs no
        /// request of its own: the ContactsRefreshed handler subscribes to every contact's presence,
        /// and the Jabber server answers a subscription with the contact's current presence.
        /// </summary>
        public void GetContacts(bool refreshJabberRoster)
        {
            myLog.Debug("GetContacts(" + refreshJabberRoster + ")");
            WIGetContacts workItem = new WIGetContacts(CMCFManager.GetInstance().CMM, 7, 2, 0);
            workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetContacts_OnWorkItemComplete);
            workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetContacts_OnWorkItemFailed);
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
        }

        private void wiGetContacts_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            // Presence starts from the server's online flag; Jabber presence replaces it in the grid.
            Hashtable contacts = new Hashtable();
            foreach (UserActiveProfile profile in (UserActiveProfile[])e.Result)
            {
                contacts[profile.user.userId] = new ContactProfile(profile, profile.user.online ? ContactOnlineStatus.Available : ContactOnlineStatus.Unknown);
            }
            Session.GetInstance().Update("org.fentetix.client.myContactList", contacts);
            if (ContactsRefreshed != null)
            {
                ContactsRefreshed(this, new ContactsEventArgs());
            }
            string[] userIds = new string[contacts.Count];
            contacts.Keys.CopyTo(userIds, 0);
            ContactList.getInstance().Update(CMCFManager.GetInstance().CMM.Username, userIds);
        }

        private void wiGetContacts_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Error("Getting the contacts failed: " + e.ErrorDescr);
            if (ContactsRefreshFailed != null)
            {
                ContactsRefreshFailed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fetches all agencies into the Session key "org.fentetix.client.allAgenciesList" (Agency[])
        /// and raises AgenciesRefreshed; a failure is logged.
        /// </summary>
        public void GetAllAgencies()
        {
            WIGetAllAgencies workItem = new WIGetAllAgencies(CMCFManager.GetInstance().CMM, 6, 2, 0);
            workItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAllAgencies_OnWorkItemComplete);
            workItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAllAgencies_OnWorkItemFailed);
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
        }

        private void wiGetAllAgencies_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            Session.GetInstance().Update("org.fentetix.client.allAgenciesList", e.Result);
            if (AgenciesRefreshed != null)
            {
                AgenciesRefreshed(this, EventArgs.Empty);
            }
        }

        private void wiGetAllAgencies_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Error("Getting all agencies failed: " + e.ErrorDescr);
        }
    }
}
