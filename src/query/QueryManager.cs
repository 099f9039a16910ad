using System;
using System.Collections;
using System.Drawing;
using System.Reflection;

using log4net;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.query
{
    /// <summary>
    /// Holds the query responses received this session and the alert level they add up to.
    /// </summary>
    public class QueryManager
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void QueryResponseEventHandler(object sender, QueryResponseEventArgs e);

        public event QueryResponseEventHandler OnQueryResponse;

        private static QueryManager myInstance;
        private static readonly object myInstanceLock = new object();

        private readonly ArrayList myQueries = new ArrayList();
        private readonly Hashtable myAlertBackColorTable = new Hashtable();

        private QueryManager()
        {
            myAlertBackColorTable[QueryUrgency.None] = Color.Empty;
            myAlertBackColorTable[QueryUrgency.Routine] = Color.LimeGreen;
            myAlertBackColorTable[QueryUrgency.Priority] = Color.Orange;
            myAlertBackColorTable[QueryUrgency.Emergency] = Color.Red;
            CMCFManager.GetInstance().CMM.QueryResponseReceived += new CMMController.QueryResponseEventHandler(CMM_QueryResponseReceived);
        }

        /// <summary>
        /// A query system's response reached the CMM; one with an unknown urgency is logged and dropped.
        /// </summary>
        private void CMM_QueryResponseReceived(object sender, string system, string urgency, string subject, string text)
        {
            QueryUrgency level;
            if (!Enum.TryParse(urgency, true, out level) || !Enum.IsDefined(typeof(QueryUrgency), level) || level == QueryUrgency.None)
            {
                myLog.Error("Query response from " + system + " dropped: unknown urgency '" + urgency + "'.");
                return;
            }
            AddQueryResponse(new QueryResponse(level, ParseUserStateToQuerySystem(system), subject, text));
        }

        public static QueryManager GetInstance()
        {
            lock (myInstanceLock)
            {
                if (myInstance == null)
                {
                    myInstance = new QueryManager();
                }
                return myInstance;
            }
        }

        /// <summary>
        /// The terminal id registered for the current connection profile, or "" when it has none.
        /// </summary>
        public static string GetCurrentTerminalId()
        {
            try
            {
                ConnectionProfile profile = Config.GetConnectionProfile(Config.GetCurrentConnectionProfileName());
                if (profile != null && profile.TerminalId != null)
                {
                    return profile.TerminalId;
                }
            }
            catch (Exception ex)
            {
                myLog.Error("GetCurrentTerminalId failed.", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps a query system name as the server reports it ("VCIN", "MILES") to a QuerySource.
        /// </summary>
        public static QuerySource ParseUserStateToQuerySystem(string system)
        {
            switch ((system ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "VCIN":
                    return QuerySource.VCINSys;
                case "MILES":
                    return QuerySource.MILES;
                default:
                    return QuerySource.None;
            }
        }

        /// <summary>
        /// Colour of the Query button for each urgency (every QueryUrgency has an entry).
        /// </summary>
        public Hashtable AlertBackColorTable
        {
            get { return myAlertBackColorTable; }
        }

        /// <summary>
        /// The highest urgency among the responses held, None when there are none.
        /// </summary>
        public QueryUrgency AlertLevel
        {
            get
            {
                lock (myQueries)
                {
                    QueryUrgency level = QueryUrgency.None;
                    foreach (QueryResponse response in myQueries)
                    {
                        if (response.Urgency > level)
                        {
                            level = response.Urgency;
                        }
                    }
                    return level;
                }
            }
        }

        /// <summary>
        /// A copy of the responses, most urgent first and newest first within one urgency.
        /// </summary>
        public ArrayList GetAllQuerysSorted()
        {
            lock (myQueries)
            {
                ArrayList sorted = new ArrayList(myQueries);
                sorted.Sort(new QueryResponseComparer());
                return sorted;
            }
        }

        public void RemoveAllQueries()
        {
            lock (myQueries)
            {
                myQueries.Clear();
            }
        }

        /// <summary>
        /// Keeps a response that reached the client and raises OnQueryResponse.
        /// </summary>
        internal void AddQueryResponse(QueryResponse response)
        {
            lock (myQueries)
            {
                myQueries.Add(response);
            }
            myLog.Info("Query response received from " + response.Source + ", urgency " + response.Urgency + ".");

            QueryResponseEventHandler handler = OnQueryResponse;
            if (handler != null)
            {
                handler(this, new QueryResponseEventArgs(response));
            }
        }

        private class QueryResponseComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                QueryResponse a = (QueryResponse)x;
                QueryResponse b = (QueryResponse)y;
                int byUrgency = b.Urgency.CompareTo(a.Urgency);
                return byUrgency != 0 ? byUrgency : b.Received.CompareTo(a.Received);
            }
        }
    }
}
