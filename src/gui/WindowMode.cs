namespace org.fentetix.client.gui
{
    /// <summary>
    /// The upper-case members are the window modes kept in the Session key
    /// "org.fentetix.client.gui.winMode"; Big, Medium, Small, Full and None are the pane sizes
    /// reported by WorkPaneManager.WindowModeChanged.
    /// </summary>
    public enum WindowMode
    {
        AUTO_RESIZE_MOVE,
        MAXIMUMIZED,
        PRETTY_MANUAL,
        DATA_PANE_MIN,
        NORMAL,
        DATA_PANE_MAX,
        FULLSCREEN,
        MAX_MAP,
        Big,
        Medium,
        Small,
        Full,
        None
    }
}
