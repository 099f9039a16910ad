namespace org.fentetix.client.incidents
{
    /// <summary>
    /// What a control of the control center's incidents summary panel shows for its state.
    /// </summary>
    public enum IncidentsSummaryItemType
    {
        IncidentsCount,
        StateName
    }
}
