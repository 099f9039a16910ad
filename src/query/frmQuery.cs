/*
 * Shows which query systems the session is logged in to in a top label, and lists every response
 * QueryManager holds. The login status is read from the Session once, at construction. The list is
 * rebuilt from QueryManager.GetAllQuerysSorted at construction and again after every
 * OnQueryResponse event; that rebuild is posted to the UI thread. The form subscribes to the event
 * in its constructor and unsubscribes when it closes.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using org.fentetix.client.common;
using org.fentetix.client.gui;

namespace org.fentetix.client.query
{
    /// <summary>
    /// The Query button's pane: the query systems the user is logged in to and the responses received.
    /// </summary>
    public class frmQuery : frmWorkPane
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Label myLoginStatusLabel;
        private ListView myResponseList;

        public frmQuery(bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog)
            : base(doZOrder, showInTaskBar, isDocked, isModalDialog, false)
        {
            InitializeComponent();
            ShowLoginStatus();
            FillResponseList();
            // Removed again in frmQuery_FormClosed, so a closed pane is no longer called back by
            // the singleton.
            QueryManager.GetInstance().OnQueryResponse += new QueryManager.QueryResponseEventHandler(QueryManager_OnQueryResponse);
            this.FormClosed += new FormClosedEventHandler(frmQuery_FormClosed);
        }

        /// <summary>
        /// The column order must match the order of sub-items added in FillResponseList: urgency,
        /// system, received, subject, text.
        /// </summary>
        private void InitializeComponent()
        {
            myLoginStatusLabel = new Label();
            myResponseList = new ListView();
            this.SuspendLayout();

            myLoginStatusLabel.Dock = DockStyle.Top;
            myLoginStatusLabel.Height = 24;
            myLoginStatusLabel.Name = "myLoginStatusLabel";

            myResponseList.Dock = DockStyle.Fill;
            myResponseList.View = View.Details;
            myResponseList.FullRowSelect = true;
            myResponseList.Name = "myResponseList";
            myResponseList.Columns.Add("Urgency", 80);
            myResponseList.Columns.Add("System", 70);
            myResponseList.Columns.Add("Received", 130);
            myResponseList.Columns.Add("Subject", 200);
            myResponseList.Columns.Add("Text", 400);

            this.Controls.Add(myResponseList);
            this.Controls.Add(myLoginStatusLabel);
            this.ClientSize = new System.Drawing.Size(600, 400);
            // A margin of the pane's own background, which WorkPaneManager.FlashWorkPane flashes.
            this.Padding = new Padding(6);
            this.Name = "frmQuery";
            this.Text = "Query";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Forgets the query-system logins shown here (the session's logins end with the user's).
        /// </summary>
        public void ResetQuerySystemLoginStatus()
        {
            // Only the label changes. ShowLoginStatus also falls back to this text when the
            // session lists no systems.
            myLoginStatusLabel.Text = "Not logged in to a query system.";
        }

        private void ShowLoginStatus()
        {
            ArrayList systems = null;
            if (Session.GetInstance().ContainsKey("org.fentetix.client.query.loggedInQuerySystems"))
            {
                // The "as" cast yields null for a value that is not an ArrayList, and that case is
                // treated as no logins.
                systems = Session.GetInstance()["org.fentetix.client.query.loggedInQuerySystems"] as ArrayList;
            }

            if (systems == null || systems.Count == 0)
            {
                ResetQuerySystemLoginStatus();
                return;
            }

            string[] names = new string[systems.Count];
            for (int i = 0; i < systems.Count; i++)
            {
                // Each entry is shown through ToString, so systems "A" and "B" give "Logged in to:
                // A, B".
                names[i] = systems[i].ToString();
            }
            myLoginStatusLabel.Text = "Logged in to: " + string.Join(", ", names);
        }

        private void FillResponseList()
        {
            myResponseList.BeginUpdate();
            myResponseList.Items.Clear();
            // The list is rebuilt from scratch each time, in the order GetAllQuerysSorted returns.
            foreach (QueryResponse response in QueryManager.GetInstance().GetAllQuerysSorted())
            {
                ListViewItem item = new ListViewItem(response.Urgency.ToString());
                item.SubItems.Add(response.Source.ToString());
                // "g" is the general short date and time pattern of the current culture.
                item.SubItems.Add(response.Received.ToString("g"));
                // A null subject or text becomes an empty string, so every row gets all five
                // sub-items and the columns stay aligned.
                item.SubItems.Add(response.Subject ?? string.Empty);
                item.SubItems.Add(response.Text ?? string.Empty);
                item.Tag = response;
                myResponseList.Items.Add(item);
            }
            myResponseList.EndUpdate();
        }

        private void QueryManager_OnQueryResponse(object sender, QueryResponseEventArgs e)
        {
            try
            {
                // BeginInvoke posts the rebuild to the form's UI thread. The IsDisposed check
                // skips panes that are already gone, and the catch logs any other failure to post
                // instead of throwing into QueryManager.
                if (!this.IsDisposed)
                {
                    this.BeginInvoke(new MethodInvoker(FillResponseList));
                }
            }
            catch (Exception ex)
            {
                myLog.Error("QueryManager_OnQueryResponse failed.", ex);
            }
        }

        private void frmQuery_FormClosed(object sender, FormClosedEventArgs e)
        {
            QueryManager.GetInstance().OnQueryResponse -= new QueryManager.QueryResponseEventHandler(QueryManager_OnQueryResponse);
        }
    }
}
