/*
 * Keeps one shared in-memory XML list of the user's active incidents and fills it in two ways: a
 * full list fetched through a queued work item, and single-incident updates pushed on a pub/sub
 * node. Both paths rebuild the tree through MergeViewed, so viewed flags survive refreshes. Each
 * path swaps the new tree in under a lock on the instance and then raises IncidentsRefreshed.
 * Readers get deep copies. Events are marshalled to the synchronization context captured when the
 * singleton was created, if there was one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Xml;

using log4net;

using org.fentetix.client.incidents.workItems;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// Keeps the user's active incidents as an XML tree:
    /// &lt;incidents&gt;&lt;state id name incidentsCount viewed&gt;&lt;incident id displayId title viewed/&gt;&lt;/state&gt;&lt;/incidents&gt;.
    /// Events are raised on the thread that first asked for the manager (the UI thread).
    /// </summary>
    public class IncidentManager
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void IncidentsRefreshedEventHandler(object sender, EventArgs e);
        public delegate void IncidentsSetViewedEventHandler(object sender, EventArgs e);

        public event IncidentsRefreshedEventHandler IncidentsRefreshed;
        public event IncidentsSetViewedEventHandler IncidentsSetViewed;

        private static IncidentManager myInstance;
        private static readonly object myInstanceLock = new object();
        private const string INCIDENTS_NODE = "fentetix/incidents/list";

        /// <summary>
        /// Null when the singleton was created on a thread without a context; Raise then calls
        /// handlers on whatever thread it runs on.
        /// </summary>
        private readonly SynchronizationContext mySyncContext;
        /// <summary>
        /// Replaced as a whole document on each refresh; only XmlSetAllIncidentsViewed edits it in
        /// place. All access is guarded by lock(this).
        /// </summary>
        private XmlDocument myIncidents;
        private WorkItem myWiGetActiveIncidents;

        private IncidentManager()
        {
            mySyncContext = SynchronizationContext.Current;
            myIncidents = NewIncidentsDocument();
            CMCFManager.GetInstance().CMM.PubSubItemReceived += new CMMController.PubSubItemEventHandler(CMM_PubSubItemReceived);
        }

        public static IncidentManager GetInstance()
        {
            // The lock makes creation happen once: two threads calling at the same time still get
            // the same instance.
            lock (myInstanceLock)
            {
                if (myInstance == null)
                {
                    myInstance = new IncidentManager();
                }
                return myInstance;
            }
        }

        /// <summary>
        /// The pending request for active incidents; null when none is running.
        /// </summary>
        public WorkItem WiGetActiveIncidents
        {
            get { return myWiGetActiveIncidents; }
            set { myWiGetActiveIncidents = value; }
        }

        /// <summary>
        /// The settings were saved. While a session is up its profile stays in use, so the server is
        /// asked again; otherwise incidents of the previous server no longer apply.
        /// </summary>
        public void UpdateConfig()
        {
            // When connected, the tree is kept until the new list arrives and replaces it. When
            // not connected, the tree is emptied at once and listeners are told.
            if (CMCFManager.GetInstance().CMM.IsJabberConnected == ConnectionStatus.Connected)
            {
                GetActiveIncidentsViaWebService();
                return;
            }
            lock (this)
            {
                myIncidents = NewIncidentsDocument();
            }
            Raise(delegate { OnIncidentsRefreshed(); });
        }

        /// <summary>
        /// Asks the server for the user's active incidents, unless a request is already running.
        /// </summary>
        public void GetActiveIncidentsViaWebService()
        {
            // At most one request runs at a time. The field is set here and cleared only by the
            // completion or failure handler, so calls made before then do nothing.
            if (myWiGetActiveIncidents != null)
            {
                return;
            }
            WIGetActiveIncidents wi = new WIGetActiveIncidents(CMCFManager.GetInstance().CMM, 6u, 2u, 2u);
            wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetActiveIncidents_OnWorkItemComplete);
            wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetActiveIncidents_OnWorkItemFailed);
            // Stored before queueing, so a completion that fires quickly still finds the field set
            // and clears it.
            myWiGetActiveIncidents = wi;
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
        }

        /// <summary>
        /// A copy of the incidents tree (its root element).
        /// </summary>
        public XmlNode XmlGetIncidentTreeNode()
        {
            lock (this)
            {
                // Deep clone, so callers can read or change the result without the lock and
                // without touching the live tree.
                return myIncidents.DocumentElement.CloneNode(true);
            }
        }

        public void XmlSetAllIncidentsViewed()
        {
            lock (this)
            {
                // The XPath union matches every state and incident element at any depth, so the
                // whole tree is marked viewed in place.
                foreach (XmlElement element in myIncidents.SelectNodes("//state | //incident"))
                {
                    element.SetAttribute("viewed", "true");
                }
            }
            // Only IncidentsSetViewed is raised, since the list of incidents itself is unchanged.
            Raise(delegate { OnIncidentsSetViewed(); });
        }

        /// <summary>
        /// The incident with the given id, or null when it is not among the active incidents.
        /// </summary>
        public Incident GetIncident(string id)
        {
            lock (this)
            {
                // Linear search over all incidents; if an id occurs twice, the first in document
                // order wins.
                XmlElement element = FindById(myIncidents.SelectNodes("//incident"), id);
                if (element != null)
                {
                    // Every incident sits directly under a state element, so its parent supplies
                    // the state id and name.
                    XmlElement state = (XmlElement)element.ParentNode;
                    Incident incident = new Incident();
                    incident.incidentId = id;
                    incident.incidentDisplayId = element.GetAttribute("displayId");
                    incident.title = element.GetAttribute("title");
                    incident.stateId = state.GetAttribute("id");
                    incident.stateName = state.GetAttribute("name");
                    return incident;
                }
            }
            return null;
        }

        private void wiGetActiveIncidents_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                XmlDocument received = new XmlDocument();
                // The result must be the XML text of a whole incidents tree. A cast or parse
                // failure lands in the catch, which clears the pending request and keeps the old
                // tree.
                received.LoadXml((string)e.Result);
                lock (this)
                {
                    myIncidents = MergeViewed(received, myIncidents);
                }
                // Cleared only after the merged tree is in place, so a new request can start from
                // here on.
                myWiGetActiveIncidents = null;
                Raise(delegate { OnIncidentsRefreshed(); });
            }
            catch (Exception ex)
            {
                myWiGetActiveIncidents = null;
                myLog.Error("Reading the active incidents failed.", ex);
            }
        }

        private void wiGetActiveIncidents_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            // Only logs and clears the pending request; the current tree and the listeners are
            // left untouched.
            myLog.Error("wiGetActiveIncidents failed: " + e.ErrorDescr, e.Exception);
            myWiGetActiveIncidents = null;
        }

        /// <summary>
        /// An item of the incident list node: one incident as the server keeps it,
        /// &lt;incident id displayId title stateId stateName active/&gt;. It replaces the incident with
        /// the same id; active="false" closes it. A new incident is unviewed.
        /// </summary>
        private void CMM_PubSubItemReceived(object sender, string node, string payloadXml)
        {
            if (node != INCIDENTS_NODE)
            {
                return;
            }
            try
            {
                XmlDocument item = new XmlDocument();
                item.LoadXml(payloadXml);
                XmlElement update = item.DocumentElement;
                // Any other root element is rejected through the catch, which leaves the tree
                // unchanged.
                if (update.LocalName != "incident")
                {
                    throw new FormatException("Not an incident.");
                }
                lock (this)
                {
                    // Edits go to a deep copy. That copy then serves as the received list for
                    // MergeViewed, and the live tree is only replaced at the end.
                    XmlDocument received = (XmlDocument)myIncidents.CloneNode(true);
                    // The old entry is looked up before the new one is added, so it refers to the
                    // existing element even though both share the same id.
                    XmlElement old = FindById(received.SelectNodes("//incident"), update.GetAttribute("id"));
                    // Any active value other than exactly "false", including a missing attribute,
                    // adds or updates the incident. E.g. if incident 7 moved to another state, it
                    // is added under the new state first, and its old element is removed below.
                    if (update.GetAttribute("active") != "false")
                    {
                        AddIncident(received.DocumentElement, update.GetAttribute("id"), update.GetAttribute("displayId"),
                            update.GetAttribute("title"), update.GetAttribute("stateId"), update.GetAttribute("stateName"));
                    }
                    if (old != null)
                    {
                        XmlNode oldState = old.ParentNode;
                        oldState.RemoveChild(old);
                        // A closed or moved incident must not leave an empty state behind, so a
                        // state with no incidents left is removed.
                        if (oldState.SelectSingleNode("incident") == null)
                        {
                            oldState.ParentNode.RemoveChild(oldState);
                        }
                    }
                    // Merging against the live tree carries over viewed flags: an updated incident
                    // keeps its flag and a new one starts unviewed. Counts and state flags are
                    // recomputed.
                    myIncidents = MergeViewed(received, myIncidents);
                }
                Raise(delegate { OnIncidentsRefreshed(); });
            }
            catch (Exception ex)
            {
                myLog.Error("Reading an update of the incident list failed: " + payloadXml, ex);
            }
        }

        /// <summary>
        /// Adds an incident under its state element of the tree root, adding the state when it is new.
        /// </summary>
        internal static void AddIncident(XmlElement root, string id, string displayId, string title, string stateId, string stateName)
        {
            // States are searched only among root's direct children, matched by id. A new state
            // takes its name from the incident that creates it.
            XmlElement state = FindById(root.SelectNodes("state"), stateId);
            if (state == null)
            {
                state = (XmlElement)root.AppendChild(root.OwnerDocument.CreateElement("state"));
                state.SetAttribute("id", stateId);
                state.SetAttribute("name", stateName);
            }
            // Appended last, so a new incident follows the existing ones in its state. No viewed
            // attribute is set here; MergeViewed adds it.
            XmlElement incident = (XmlElement)state.AppendChild(root.OwnerDocument.CreateElement("incident"));
            incident.SetAttribute("id", id);
            incident.SetAttribute("displayId", displayId);
            incident.SetAttribute("title", title);
        }

        private static XmlElement FindById(XmlNodeList elements, string id)
        {
            foreach (XmlElement element in elements)
            {
                if (element.GetAttribute("id") == id)
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the tree from the server's list: incidents seen before keep their viewed flag,
        /// new ones are unviewed, and a state is viewed when all its incidents are.
        /// </summary>
        private static XmlDocument MergeViewed(XmlDocument received, XmlDocument previous)
        {
            // Maps each incident id to its old viewed value; for a repeated id the last one seen
            // is kept.
            Dictionary<string, string> viewedById = new Dictionary<string, string>();
            foreach (XmlElement old in previous.SelectNodes("//incident"))
            {
                viewedById[old.GetAttribute("id")] = old.GetAttribute("viewed");
            }

            XmlDocument result = NewIncidentsDocument();
            foreach (XmlElement state in received.SelectNodes("//state"))
            {
                // Each state is deep-imported, so its incidents come with it and the received
                // document is not altered.
                XmlElement newState = (XmlElement)result.DocumentElement.AppendChild(result.ImportNode(state, true));
                XmlNodeList incidents = newState.SelectNodes("incident");
                bool allViewed = true;
                foreach (XmlElement incident in incidents)
                {
                    string viewed;
                    // Only a stored value of exactly "true" survives; unknown ids and any other
                    // value become "false". E.g. previous A:true and B:false, with A, B and C
                    // received, gives A true, B and C false, and the state false.
                    if (!viewedById.TryGetValue(incident.GetAttribute("id"), out viewed) || viewed != "true")
                    {
                        viewed = "false";
                        allViewed = false;
                    }
                    incident.SetAttribute("viewed", viewed);
                }
                // The count of direct incident children, recomputed on every merge rather than
                // taken from the server.
                newState.SetAttribute("incidentsCount", incidents.Count.ToString());
                newState.SetAttribute("viewed", allViewed ? "true" : "false");
            }
            return result;
        }

        private static XmlDocument NewIncidentsDocument()
        {
            XmlDocument doc = new XmlDocument();
            // An empty incidents root, so DocumentElement is never null for readers.
            doc.AppendChild(doc.CreateElement("incidents"));
            return doc;
        }

        private void Raise(SendOrPostCallback raise)
        {
            // Posts to the captured context only when called from a different context. On the
            // owning thread, or with no captured context, handlers run synchronously.
            if (mySyncContext != null && SynchronizationContext.Current != mySyncContext)
            {
                mySyncContext.Post(raise, null);
            }
            else
            {
                raise(null);
            }
        }

        private void OnIncidentsRefreshed()
        {
            // Copying the delegate first avoids calling null if the last handler unsubscribes
            // between the check and the call.
            IncidentsRefreshedEventHandler handler = IncidentsRefreshed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void OnIncidentsSetViewed()
        {
            IncidentsSetViewedEventHandler handler = IncidentsSetViewed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
