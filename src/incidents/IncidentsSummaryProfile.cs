namespace org.fentetix.client.incidents
{
    /// <summary>
    /// Tag of each control in the incidents summary panel: the state it belongs to and what it shows.
    /// </summary>
    public class IncidentsSummaryProfile
    {
        private string myStateId;
        private IncidentsSummaryItemType myItemType;

        public IncidentsSummaryProfile(string stateId, IncidentsSummaryItemType itemType)
        {
            myStateId = stateId;
            myItemType = itemType;
        }

        public string StateId
        {
            get { return myStateId; }
        }

        public IncidentsSummaryItemType ItemType
        {
            get { return myItemType; }
        }
    }
}
