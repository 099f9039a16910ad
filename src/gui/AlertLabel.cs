using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Label that shows error and alert texts on the control center.
    /// </summary>
    public class AlertLabel : Label
    {
    }
}
