using System;
using System.Reflection;
using log4net;
using org.fentetix.client.workItems;
using org.fentetix.client.ws.LocationAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.common
{
    /// <summary>
    /// Refreshes the lists the control center shares (contacts, agencies, locations) and reports
    /// through its events. Fetching contacts and agencies from the server comes with the contacts
    /// work; until then those requests are only logged.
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

        public void GetContacts(bool refreshJabberRoster)
        {
            myLog.Info("GetContacts(" + refreshJabberRoster + "): fetching contacts is not available yet.");
        }

        public void GetAllAgencies()
        {
            myLog.Info("GetAllAgencies: fetching agencies is not available yet.");
        }
    }
}
