/*
 * Hosts a ButtonPanel in a fixed tool window and resizes the window to the panel's grid each time
 * a button is added. The Set methods forward layout limits to the panel. The window size is only
 * recomputed inside AddButton, so limits set after the last add do not change the size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Slide-out window with the side buttons (ButtonManager.SideButtonConfiguration), shown beside the control center.
    /// </summary>
    public class frmMore : Form
    {
        /// <summary>
        /// Pixel size of one grid cell; the client area is always the grid's columns and rows times
        /// this size.
        /// </summary>
        private static readonly Size CELL_SIZE = new Size(80, 64);

        private readonly ButtonPanel myMoreButtonPanel = new ButtonPanel();

        public frmMore()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "More";
            myMoreButtonPanel.Dock = DockStyle.Fill;
            Controls.Add(myMoreButtonPanel);
        }

        public ButtonPanel MoreButtonPanel
        {
            get { return myMoreButtonPanel; }
        }

        public void SetControlCenter(frmMain controlCenter)
        {
            // An owned form stays above its owner and is minimized and closed along with it.
            Owner = controlCenter;
        }

        public void SetMaxButtonsAcross(int maxButtons)
        {
            myMoreButtonPanel.MaxAcross = maxButtons;
        }

        public void SetMaxButtonsDown(int maxButtons)
        {
            myMoreButtonPanel.MaxDown = maxButtons;
        }

        public void SetFillAcross()
        {
            myMoreButtonPanel.FillAcross = true;
        }

        public void SetFillDown()
        {
            myMoreButtonPanel.FillAcross = false;
        }

        public void AddButton(ButtonTypes type, string caption, string argument, string imagePath, int securityLevel)
        {
            myMoreButtonPanel.AddButton(type, caption, argument, imagePath, securityLevel);
            Size grid = myMoreButtonPanel.GetGrid();
            // E.g. a grid 3 wide and 2 high gives a client area of 240 by 128.
            ClientSize = new Size(grid.Width * CELL_SIZE.Width, grid.Height * CELL_SIZE.Height);
        }
    }
}
