namespace org.fentetix.client.query
{
    /// <summary>
    /// Urgency of a query response, lowest first; QueryManager.AlertLevel is the highest one held.
    /// </summary>
    public enum QueryUrgency
    {
        None,
        Routine,
        Priority,
        Emergency
    }
}
