using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Network diagnostics window; frmMain only declares a field of this type.
    /// </summary>
    public class frmNetworkDiag : Form
    {
    }
}
