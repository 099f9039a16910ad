/*
 * A work pane that shows a user id along with the name and agency from that user's contact entry
 * in the session. Its button asks for a conversation with the user and then closes the pane.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.messaginghelper;

namespace org.fentetix.client.directory
{
    /// <summary>
    /// A user's profile, with a button that opens a conversation with the user. Name and agency
    /// come from the contact's profile as the server last sent it (Session "org.fentetix.client.myContactList").
    /// </summary>
    public class frmUserProfile : frmWorkPane
    {
        private readonly string myUserId;
        private Label myUserIdLabel;
        private Label myNameLabel;
        private Label myAgencyLabel;
        private Button myMessageButton;

        public frmUserProfile(string userId, bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog, bool unused)
            : base(doZOrder, showInTaskBar, isDocked, isModalDialog, unused)
        {
            myUserId = userId;
            InitializeComponent();
            myUserIdLabel.Text = "User: " + userId;
            // Expects the session to hold the contact table under this key. A user not found in
            // the table leaves the "Name:" and "Agency:" placeholders.
            ContactProfile contact = (ContactProfile)((Hashtable)Session.GetInstance()["org.fentetix.client.myContactList"])[userId];
            if (contact != null)
            {
                myNameLabel.Text = "Name: " + contact.Profile.user.firstName + " " + contact.Profile.user.lastName;
                myAgencyLabel.Text = "Agency: " + contact.Profile.currentAgency.agencyName + " (" + contact.Profile.currentAgency.agencyShortName + ")";
            }
        }

        private void InitializeComponent()
        {
            myUserIdLabel = new Label();
            myNameLabel = new Label();
            myAgencyLabel = new Label();
            myMessageButton = new Button();
            this.SuspendLayout();

            myUserIdLabel.Location = new Point(12, 12);
            myUserIdLabel.Size = new Size(360, 20);
            myUserIdLabel.Name = "myUserIdLabel";

            myNameLabel.Location = new Point(12, 40);
            myNameLabel.Size = new Size(360, 20);
            myNameLabel.Name = "myNameLabel";
            myNameLabel.Text = "Name:";

            myAgencyLabel.Location = new Point(12, 68);
            myAgencyLabel.Size = new Size(360, 20);
            myAgencyLabel.Name = "myAgencyLabel";
            myAgencyLabel.Text = "Agency:";

            myMessageButton.Location = new Point(12, 100);
            myMessageButton.Size = new Size(120, 28);
            myMessageButton.Name = "myMessageButton";
            myMessageButton.Text = "Send Message";
            myMessageButton.Click += new EventHandler(myMessageButton_Click);

            this.Controls.Add(myUserIdLabel);
            this.Controls.Add(myNameLabel);
            this.Controls.Add(myAgencyLabel);
            this.Controls.Add(myMessageButton);
            this.ClientSize = new Size(384, 140);
            this.Name = "frmUserProfile";
            this.Text = "User Profile";
            this.ResumeLayout(false);
        }

        private void myMessageButton_Click(object sender, EventArgs e)
        {
            // Set before Close so that a caller waiting on ShowDialog sees Yes.
            this.DialogResult = DialogResult.Yes;
            MessageActivationRequester.RequestActivation(myUserId);
            this.Close();
        }
    }
}
