using System;
using System.Drawing;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// A button of a ButtonPanel, kept in the Tag of its control: what it opens, whether it is down
    /// (its pane shows) and its alert colour.
    /// </summary>
    public class ButtonInfo
    {
        private static float myLabelFontSize;

        private readonly ButtonTypes myType;
        private readonly Button myButton;
        private Timer myFlashTimer;
        private Color myAlertColor = Color.Empty;
        private Color myNormalBackColor = Color.Empty;

        internal ButtonInfo(ButtonTypes type, Button button)
        {
            myType = type;
            myButton = button;
        }

        /// <summary>
        /// Font size (points) of the labels of buttons created from now on; 0 keeps the panel's font.
        /// </summary>
        public static float LabelFontSize
        {
            get { return myLabelFontSize; }
            set { myLabelFontSize = value; }
        }

        public bool Enabled
        {
            get { return myButton.Enabled; }
        }

        internal ButtonTypes Type
        {
            get { return myType; }
        }

        internal Button Button
        {
            get { return myButton; }
        }

        internal bool HasAlert
        {
            get { return myAlertColor != Color.Empty; }
        }

        /// <summary>
        /// A down button has a thick green border; an up button a thin grey one. Going down clears the alert.
        /// </summary>
        internal void SetDown(bool down)
        {
            myButton.FlatAppearance.BorderSize = down ? 3 : 1;
            myButton.FlatAppearance.BorderColor = down ? Color.LimeGreen : Color.Gray;
            if (down)
            {
                ClearAlert();
            }
        }

        internal void SetAlert(Color color, bool flash)
        {
            if (!HasAlert)
            {
                myNormalBackColor = myButton.BackColor;
            }
            myAlertColor = color;
            myButton.BackColor = color;
            if (flash && myFlashTimer == null)
            {
                myFlashTimer = new Timer();
                myFlashTimer.Interval = 500;
                myFlashTimer.Tick += new EventHandler(myFlashTimer_Tick);
                myFlashTimer.Start();
            }
            else if (!flash)
            {
                StopFlashing();
            }
        }

        internal void ClearAlert()
        {
            StopFlashing();
            if (HasAlert)
            {
                myAlertColor = Color.Empty;
                myButton.BackColor = myNormalBackColor;
            }
        }

        private void StopFlashing()
        {
            if (myFlashTimer != null)
            {
                myFlashTimer.Stop();
                myFlashTimer.Dispose();
                myFlashTimer = null;
            }
        }

        private void myFlashTimer_Tick(object sender, EventArgs e)
        {
            if (myButton.IsDisposed)
            {
                StopFlashing();
                return;
            }
            myButton.BackColor = myButton.BackColor == myAlertColor ? myNormalBackColor : myAlertColor;
        }
    }
}
