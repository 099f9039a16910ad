using System;
using System.Drawing;
using System.Windows.Forms;

using org.fentetix.client.gui;

namespace org.fentetix.client.messaging
{
    /// <summary>
    /// The messaging pane: the conversation with one user or chat room, and a box to type a message.
    /// </summary>
    public class frmMessaging : frmWorkPane
    {
        private const int FLASH_TOGGLES = 6;

        private readonly string myWithId;
        private Label myWithLabel;
        private TextBox myConversationBox;
        private TextBox myMessageBox;
        private Button mySendButton;
        private Timer myFlashTimer;
        private int myFlashTogglesLeft;
        private Color myNormalBackColor;

        /// <param name="withId">The user or room the conversation is with; null when none is chosen yet.</param>
        public frmMessaging(string withId, bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog)
            : base(doZOrder, showInTaskBar, isDocked, isModalDialog, false)
        {
            myWithId = withId;
            InitializeComponent();
            myWithLabel.Text = withId == null ? "No conversation selected." : "Conversation with " + withId;
        }

        private void InitializeComponent()
        {
            myWithLabel = new Label();
            myConversationBox = new TextBox();
            myMessageBox = new TextBox();
            mySendButton = new Button();
            myFlashTimer = new Timer();
            Panel inputPanel = new Panel();
            this.SuspendLayout();

            myWithLabel.Dock = DockStyle.Top;
            myWithLabel.Height = 24;
            myWithLabel.Name = "myWithLabel";

            myConversationBox.Dock = DockStyle.Fill;
            myConversationBox.Multiline = true;
            myConversationBox.ReadOnly = true;
            myConversationBox.ScrollBars = ScrollBars.Vertical;
            myConversationBox.Name = "myConversationBox";

            myMessageBox.Dock = DockStyle.Fill;
            myMessageBox.Multiline = true;
            myMessageBox.Name = "myMessageBox";

            // Sending goes through the CMM's Jabber connection, which the messaging work adds.
            mySendButton.Dock = DockStyle.Right;
            mySendButton.Enabled = false;
            mySendButton.Name = "mySendButton";
            mySendButton.Text = "Send";
            mySendButton.Width = 80;

            inputPanel.Dock = DockStyle.Bottom;
            inputPanel.Height = 60;
            inputPanel.Controls.Add(myMessageBox);
            inputPanel.Controls.Add(mySendButton);

            myFlashTimer.Interval = 500;
            myFlashTimer.Tick += new EventHandler(myFlashTimer_Tick);

            this.Controls.Add(myConversationBox);
            this.Controls.Add(inputPanel);
            this.Controls.Add(myWithLabel);
            this.ClientSize = new Size(400, 400);
            this.Name = "frmMessaging";
            this.Text = "Messaging";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The user or room this pane's conversation is with.
        /// </summary>
        internal string WithId
        {
            get { return myWithId; }
        }

        /// <summary>
        /// Blinks the pane's background a few times.
        /// </summary>
        internal void Flash()
        {
            if (!myFlashTimer.Enabled)
            {
                myNormalBackColor = this.BackColor;
            }
            myFlashTogglesLeft = FLASH_TOGGLES;
            myFlashTimer.Start();
        }

        private void myFlashTimer_Tick(object sender, EventArgs e)
        {
            this.BackColor = (myFlashTogglesLeft % 2 == 0) ? Color.Orange : myNormalBackColor;
            if (--myFlashTogglesLeft <= 0)
            {
                myFlashTimer.Stop();
                this.BackColor = myNormalBackColor;
            }
        }
    }
}
