/*
 * Subscribes to static pane activation requests and hands each one to ButtonManager on the control
 * center form's UI thread.
 */
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Shows the panes asked for through WorkPaneControlRequester, on the control center's thread.
    /// </summary>
    public class WorkPaneController
    {
        private readonly frmMain myControlCenter;

        public WorkPaneController(frmMain controlCenter)
        {
            myControlCenter = controlCenter;
            WorkPaneControlRequester.ActivationRequested += new WorkPaneControlRequester.ActivationRequestEventHandler(Activate);
        }

        private void Activate(ButtonTypes type)
        {
            if (myControlCenter.InvokeRequired)
            {
                // A request from another thread is posted with BeginInvoke, so the caller does not
                // wait. The same method then handles it again on the UI thread.
                myControlCenter.BeginInvoke(new MethodInvoker(delegate { Activate(type); }));
                return;
            }
            ButtonManager.GetInstance().SwitchToButtonPane(type);
        }
    }
}
