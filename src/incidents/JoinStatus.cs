namespace org.fentetix.client.incidents
{
    /// <summary>
    /// Whether the user takes part in an incident.
    /// </summary>
    public enum JoinStatus
    {
        None,
        NotJoined
    }
}
