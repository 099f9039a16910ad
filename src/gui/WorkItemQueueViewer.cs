using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Window for looking at the work item queue; frmMain only declares a field of this type.
    /// </summary>
    public class WorkItemQueueViewer : Form
    {
    }
}
