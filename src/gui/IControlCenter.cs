namespace org.fentetix.client.gui
{
    /// <summary>
    /// Marks the control center window (frmMain).
    /// </summary>
    public interface IControlCenter
    {
    }
}
