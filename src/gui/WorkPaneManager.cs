using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using org.fentetix.client.common;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Shows the work panes: docked panes beside the control center (one at a time), floating panes
    /// where they open, modal panes as dialogs. Keeps the window mode in the Session key
    /// "org.fentetix.client.gui.winMode" and puts alerts on the pane buttons.
    /// </summary>
    public class WorkPaneManager
    {
        public delegate void WindowModeEventHandler(object sender, WindowModeEventArgs e);
        public event WindowModeEventHandler WindowModeChanged;

        private const string WIN_MODE_KEY = "org.fentetix.client.gui.winMode";
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static WorkPaneManager myInstance;

        private readonly frmMain myControlCenter;
        private readonly List<Form> myWorkPanes = new List<Form>();
        private frmWorkPane myActiveWorkPane;
        private bool mySuppressResizeMove;

        private WorkPaneManager(frmMain controlCenter)
        {
            myControlCenter = controlCenter;
        }

        public static void InitializeInstance(frmMain controlCenter)
        {
            myInstance = new WorkPaneManager(controlCenter);
            Session.GetInstance().Update(WIN_MODE_KEY, WindowMode.NORMAL);
        }

        public static WorkPaneManager GetInstance()
        {
            return myInstance;
        }

        public List<Form> WorkPanes
        {
            get { return myWorkPanes; }
        }

        /// <summary>The docked pane shown last (null when none is open).</summary>
        public frmWorkPane ActiveWorkPane
        {
            get { return myActiveWorkPane; }
        }

        /// <summary>True while this manager moves or resizes windows itself.</summary>
        public bool SuppressResizeMove
        {
            get { return mySuppressResizeMove; }
        }

        public void DisplayWorkPane(frmWorkPane pane)
        {
            AddWorkPane(pane);
            if (!pane.IsDocked && !pane.Visible)
            {
                CenterOnControlCenter(pane);
            }
            if (pane.IsModalDialog)
            {
                pane.ShowDialog(myControlCenter);
                pane.Dispose();
                return;
            }
            if (pane.DoZOrder && pane.Owner == null)
            {
                pane.Owner = myControlCenter;
            }
            if (pane.IsDocked)
            {
                foreach (Form other in myWorkPanes.ToArray())
                {
                    if (other != pane && other.Visible && other is frmWorkPane && ((frmWorkPane)other).IsDocked)
                    {
                        other.Hide();
                    }
                }
                myActiveWorkPane = pane;
                if ((WindowMode)Session.GetInstance()[WIN_MODE_KEY] == WindowMode.DATA_PANE_MIN)
                {
                    Session.GetInstance().Update(WIN_MODE_KEY, WindowMode.NORMAL);
                }
                PlaceDockedPane(pane);
            }
            pane.Show();
            if (pane.IsDocked)
            {
                // Showing may rescale the pane, so it is placed again.
                PlaceDockedPane(pane);
            }
            pane.Activate();
        }

        /// <summary>
        /// Keeps a pane among the work panes (closed with them) without showing it.
        /// </summary>
        internal void AddWorkPane(frmWorkPane pane)
        {
            pane.Tag = myControlCenter;
            if (!myWorkPanes.Contains(pane))
            {
                myWorkPanes.Add(pane);
                pane.FormClosed += new FormClosedEventHandler(pane_FormClosed);
            }
        }

        private void pane_FormClosed(object sender, FormClosedEventArgs e)
        {
            myWorkPanes.Remove((Form)sender);
            if (sender == myActiveWorkPane)
            {
                myActiveWorkPane = null;
            }
        }

        /// <summary>
        /// Centres a floating or modal pane over the control center, kept inside the screen.
        /// </summary>
        private void CenterOnControlCenter(Form pane)
        {
            Rectangle screen = Screen.FromControl(myControlCenter).WorkingArea;
            pane.StartPosition = FormStartPosition.Manual;
            pane.Location = new Point(
                Math.Max(screen.Left, Math.Min(screen.Right - pane.Width, myControlCenter.Left + (myControlCenter.Width - pane.Width) / 2)),
                Math.Max(screen.Top, Math.Min(screen.Bottom - pane.Height, myControlCenter.Top + (myControlCenter.Height - pane.Height) / 2)));
        }

        /// <summary>
        /// Puts a docked pane beside the control center (to its left when there is no room on the
        /// right), as high as the control center, or over the rest of the screen in DATA_PANE_MAX.
        /// </summary>
        private void PlaceDockedPane(frmWorkPane pane)
        {
            mySuppressResizeMove = true;
            try
            {
                Rectangle screen = Screen.FromControl(myControlCenter).WorkingArea;
                pane.StartPosition = FormStartPosition.Manual;
                if (pane.NormalWidth == 0)
                {
                    pane.NormalWidth = pane.Width;
                }
                if (pane.MinimumSize.Height > myControlCenter.Height)
                {
                    pane.MinimumSize = new Size(pane.MinimumSize.Width, myControlCenter.Height);
                }
                if ((WindowMode)Session.GetInstance()[WIN_MODE_KEY] == WindowMode.DATA_PANE_MAX)
                {
                    bool right = screen.Right - myControlCenter.Right >= myControlCenter.Left - screen.Left;
                    int width = right ? screen.Right - myControlCenter.Right : myControlCenter.Left - screen.Left;
                    pane.Bounds = new Rectangle(right ? myControlCenter.Right : screen.Left, screen.Top, width, screen.Height);
                }
                else
                {
                    int left = myControlCenter.Right + pane.NormalWidth <= screen.Right ? myControlCenter.Right : myControlCenter.Left - pane.NormalWidth;
                    pane.Bounds = new Rectangle(left, myControlCenter.Top, pane.NormalWidth, myControlCenter.Height);
                }
            }
            finally
            {
                mySuppressResizeMove = false;
            }
        }

        /// <summary>
        /// Closes (closeAll) or hides every pane.
        /// </summary>
        public void ClearWorkPaneManager(bool closeAll)
        {
            foreach (Form pane in myWorkPanes.ToArray())
            {
                try
                {
                    if (closeAll)
                    {
                        pane.Close();
                        // A modal pane may be closing from its own handler: DisplayWorkPane disposes
                        // it once its ShowDialog has returned.
                        if (!pane.Modal)
                        {
                            pane.Dispose();
                        }
                    }
                    else
                    {
                        pane.Hide();
                    }
                }
                catch (Exception ex)
                {
                    myLog.Error("Unable to close work pane " + pane.Text, ex);
                }
            }
            if (closeAll)
            {
                myWorkPanes.Clear();
                myActiveWorkPane = null;
            }
        }

        public bool ModalDialogIsOpen()
        {
            foreach (Form pane in myWorkPanes)
            {
                if (pane.Visible && pane is frmWorkPane && ((frmWorkPane)pane).IsModalDialog)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The control center may not get narrower than its default width nor lower than half its default height.
        /// </summary>
        public void SetControlCtrDefaultMinSize()
        {
            object width = Session.GetInstance()["org.fentetix.client.ccDefaultWidth"];
            object height = Session.GetInstance()["org.fentetix.client.ccDefaultHeight"];
            if (width != null && height != null)
            {
                myControlCenter.MinimumSize = new Size((int)width, (int)height / 2);
            }
        }

        /// <summary>
        /// Switches from window mode current to next: DATA_PANE_MIN hides the docked pane,
        /// DATA_PANE_MAX spreads it over the rest of the screen, the other modes put it back beside
        /// the control center. WindowModeChanged reports Full for a spread pane, else None.
        /// </summary>
        public void SetWindowMode(WindowMode current, WindowMode next)
        {
            Session.GetInstance().Update(WIN_MODE_KEY, next);
            frmWorkPane pane = LiveActivePane;
            if (pane != null && next == WindowMode.DATA_PANE_MIN)
            {
                pane.Hide();
            }
            else if (pane != null && (pane.Visible || current == WindowMode.DATA_PANE_MIN))
            {
                PlaceDockedPane(pane);
                pane.Show();
            }
            bool full = next == WindowMode.DATA_PANE_MAX || next == WindowMode.FULLSCREEN || next == WindowMode.MAX_MAP
                || next == WindowMode.MAXIMUMIZED || next == WindowMode.PRETTY_MANUAL;
            if (WindowModeChanged != null)
            {
                WindowModeChanged(this, new WindowModeEventArgs(full ? WindowMode.Full : WindowMode.None));
            }
        }

        // The active pane while it is not disposed, else null.
        private frmWorkPane LiveActivePane
        {
            get { return (myActiveWorkPane != null && !myActiveWorkPane.IsDisposed) ? myActiveWorkPane : null; }
        }

        public void MoveActiveDockedWorkPaneAlongWithControlCenter()
        {
            if (LiveActivePane != null && myActiveWorkPane.Visible)
            {
                PlaceDockedPane(myActiveWorkPane);
            }
        }

        public void BringActiveWorkPaneToTop()
        {
            if (LiveActivePane != null && myActiveWorkPane.Visible)
            {
                myActiveWorkPane.BringToFront();
            }
        }

        /// <summary>Steady alert colour on the button of this type while its pane does not show.</summary>
        public void TurnOnAlert(ButtonTypes type, Color color)
        {
            SetAlert(type, color, false);
        }

        /// <summary>Flashing alert colour on the button of this type while its pane does not show.</summary>
        public void TurnOnFlashingAlert(ButtonTypes type, Color color)
        {
            SetAlert(type, color, true);
        }

        private void SetAlert(ButtonTypes type, Color color, bool flash)
        {
            // Message and query events arrive on other threads; buttons change on the control center's.
            if (myControlCenter.InvokeRequired)
            {
                myControlCenter.BeginInvoke(new MethodInvoker(delegate { SetAlert(type, color, flash); }));
                return;
            }
            ButtonInfo button = ButtonManager.GetInstance().FindButton(type);
            if (button != null && !ButtonManager.GetInstance().IsPaneShowing(type))
            {
                button.SetAlert(color, flash);
            }
        }

        /// <summary>
        /// Flashes the background of the showing pane of this type orange three times.
        /// </summary>
        public void FlashWorkPane(Type paneType)
        {
            if (myControlCenter.InvokeRequired)
            {
                myControlCenter.BeginInvoke(new MethodInvoker(delegate { FlashWorkPane(paneType); }));
                return;
            }
            foreach (Form pane in myWorkPanes)
            {
                if (pane.GetType() == paneType && pane.Visible)
                {
                    Form flashing = pane;
                    Color normal = flashing.BackColor;
                    int ticks = 0;
                    Timer timer = new Timer();
                    timer.Interval = 300;
                    timer.Tick += delegate
                    {
                        ticks++;
                        if (flashing.IsDisposed || ticks > 6)
                        {
                            timer.Stop();
                            timer.Dispose();
                            if (!flashing.IsDisposed)
                            {
                                flashing.BackColor = normal;
                            }
                            return;
                        }
                        flashing.BackColor = ticks % 2 == 1 ? Color.Orange : normal;
                    };
                    timer.Start();
                }
            }
        }
    }
}
