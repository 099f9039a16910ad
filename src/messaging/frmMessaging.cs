using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using org.fentetix.client.gui;
using org.fentetix.cmcf;

namespace org.fentetix.client.messaging
{
    /// <summary>
    /// The messaging pane: the conversation with one user or chat room, and a box to type a message.
    /// </summary>
    public class frmMessaging : frmWorkPane
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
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

            mySendButton.Dock = DockStyle.Right;
            mySendButton.Enabled = myWithId != null;
            mySendButton.Name = "mySendButton";
            mySendButton.Text = "Send";
            mySendButton.Width = 80;
            mySendButton.Click += new EventHandler(mySendButton_Click);

            inputPanel.Dock = DockStyle.Bottom;
            inputPanel.Height = 60;
            inputPanel.Controls.Add(myMessageBox);
            inputPanel.Controls.Add(mySendButton);

            myFlashTimer.Interval = 500;
            myFlashTimer.Tick += new EventHandler(myFlashTimer_Tick);

            this.Controls.Add(myConversationBox);
            this.Controls.Add(inputPanel);
            this.Controls.Add(myWithLabel);
            this.AcceptButton = mySendButton;
            // The pane's own background shows as a frame round the conversation, so that it flashes.
            this.Padding = new Padding(5);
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
        /// Adds a line "from: text" to the conversation.
        /// </summary>
        internal void AppendMessage(string from, string text)
        {
            myConversationBox.AppendText(from + ": " + text + Environment.NewLine);
        }

        // Sends the typed text to the user through the CMM and adds it to the conversation; a
        // failure is shown in the conversation and the text stays in the box.
        private void mySendButton_Click(object sender, EventArgs e)
        {
            string text = myMessageBox.Text.Trim();
            if (text == "")
            {
                return;
            }
            try
            {
                CMCFManager.GetInstance().CMM.SendMessage(myWithId, text);
                AppendMessage(CMCFManager.GetInstance().CMM.Username, text);
                myMessageBox.Clear();
            }
            catch (Exception ex)
            {
                myLog.Error("Message to " + myWithId + " not sent.", ex);
                AppendMessage("Not sent", ex.Message);
            }
            myMessageBox.Focus();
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
