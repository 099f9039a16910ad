/*
 * A ToolTip subclass that adds no members, so it behaves exactly like ToolTip.
 */
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    public class CustomToolTip : ToolTip
    {
    }
}
