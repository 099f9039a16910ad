namespace org.fentetix.client.query
{
    /// <summary>
    /// The query systems a query response can come from.
    /// </summary>
    public enum QuerySource
    {
        None,
        VCINSys,
        MILES
    }
}
