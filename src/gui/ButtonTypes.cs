namespace org.fentetix.client.gui
{
    /// <summary>
    /// Kinds of buttons on the control center's button panels; each pane button opens one kind of work pane.
    /// </summary>
    public enum ButtonTypes
    {
        SIDE_BUTTON,
        RightPanel,
        Home,
        Incidents,
        Query,
        Messaging,
        VOIP
    }
}
