using System;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// A window shown through WorkPaneManager: docked beside the control center, floating, or as a
    /// modal dialog.
    /// </summary>
    public class frmWorkPane : frmFenteTix
    {
        private readonly bool myDoZOrder;
        private readonly bool myIsDocked;
        private readonly bool myIsModalDialog;
        private int myNormalWidth;

        public frmWorkPane()
            : this(false, false, false, false, false)
        {
        }

        /// <param name="doZOrder">keep the pane above the control center</param>
        /// <param name="showInTaskBar">show the pane in the task bar</param>
        /// <param name="isDocked">show the pane beside the control center</param>
        /// <param name="isModalDialog">show the pane as a modal dialog</param>
        /// <param name="unused">every caller passes false; nothing reads it</param>
        public frmWorkPane(bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog, bool unused)
        {
            myDoZOrder = doZOrder;
            myIsDocked = isDocked;
            myIsModalDialog = isModalDialog;
            ShowInTaskbar = showInTaskBar;
            KeyPreview = true;
        }

        internal bool DoZOrder
        {
            get { return myDoZOrder; }
        }

        internal bool IsDocked
        {
            get { return myIsDocked; }
        }

        internal bool IsModalDialog
        {
            get { return myIsModalDialog; }
        }

        /// <summary>Width of the docked pane outside DATA_PANE_MAX.</summary>
        internal int NormalWidth
        {
            get { return myNormalWidth; }
            set { myNormalWidth = value; }
        }

        /// <summary>
        /// Anchors the pane's panels to its edges; called when the pane loads.
        /// </summary>
        public virtual void AnchorPanels()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            AnchorPanels();
            base.OnLoad(e);
        }

        /// <summary>
        /// The function keys work in a pane as in the control center (WorkPaneManager puts it in Tag).
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            frmMain controlCenter = Tag as frmMain;
            if (!e.Handled && controlCenter != null)
            {
                controlCenter.HandleFunctionKeyPress(e);
            }
        }
    }
}
