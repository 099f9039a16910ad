/*
 * Shows a login-help page in an embedded browser when the form loads, plus a button that opens a
 * support web form outside the application. The load handler builds one HTML string and assigns it
 * as the browser's document. That string is a styled head from PrintHeader, the agency contact
 * list read from a file under the application directory, and a fixed help-desk footer. If the file
 * or the header fails, the error is logged or swallowed and the page still appears without that
 * part.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using log4net;
using org.fentetix.cmcf;
using System.IO;
using org.fentetix.client.common;

namespace org.fentetix.client
{
    /// <summary>
    /// Login-help dialog built on the application's shared form base. Its content is HTML rendered
    /// by myBrowser, not by labels.
    /// </summary>
    public class frmForgotPassword : org.fentetix.client.gui.frmFenteTix
    {

        /// <summary>
        /// One logger for the class, named after the declaring type. Both the file-read and the
        /// link-open failure paths use it.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType); 
        private System.ComponentModel.IContainer components;

        private org.fentetix.client.gui.GraphicalButton cmdClose;
        private System.Windows.Forms.Label label1;
        private WebBrowser myBrowser;
        private Button btnSupportTicket;

        public frmForgotPassword()
        {

            InitializeComponent();
        }

        private void frmForgotPassword_Load(object sender, EventArgs e)
        {
            // Resets the browser to a blank document first, so PrintHeader has a Document to write
            // into before the full page is assigned.
            myBrowser.DocumentText = "";

            StringBuilder msg = PrintHeader();
            msg.Append("<body id=\"content\" class=\"background\">");
            msg.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"5\" width=\"98%\">");
            msg.Append("<tr><td width=\"100%\" colspan=\"3\">");
            msg.Append("<div class=\"error\" align=\"center\"><b>Login Help</b></div>");
            msg.Append("<p>");
            // The file's text goes in verbatim as HTML. An unreadable file yields an empty string,
            // so the page shows only the heading and the footer.
            msg.Append(GetAgencyContactList());
            msg.Append("</td></tr>");
            msg.Append("<tr><td><hr></td></tr>");
            // Adding a StringBuilder to a string calls its ToString, so the footer text lands
            // inside this cell.
            msg.Append("<tr><td>" + MessageFooter() + "</td></tr>");
            msg.Append("</table></body></html>");


            // Replaces anything PrintHeader wrote directly, so the page shown is this full string,
            // head included.
            myBrowser.DocumentText = msg.ToString();
        }

        private string GetAgencyContactList()
        {

            try
            {

                string strLine;
                // The path joins the application directory and the relative path with a backslash.
                // A missing file or directory throws here, and the catch below handles it.
                StreamReader sr = new StreamReader(Session.APPLICATION_DIRECTORY + @"\data\agencyContactList.html");
                strLine = sr.ReadToEnd();
                sr.Close();
                return strLine;
            }
            catch (Exception e)
            {
                myLog.Error("Get agency contact list failed:", e);
                return "";
            }

        }

        private StringBuilder MessageFooter()
        {

            StringBuilder msg = new StringBuilder();
            msg
                .Append("If your agency administrator is not available you may contact the FenteTix Help Desk at 555-555-0100 between the hours of 9:00AM and 5:00PM Monday through Friday.");

            return msg;

        }

        /// <summary>
        /// Builds the html head with inline styles and a base href, and returns it as the start of
        /// the page. A failure (e.g. a browser without an engine has no Document to write into) is
        /// swallowed and the header built so far is returned; Load's final DocumentText sets the page.
        /// </summary>
        private StringBuilder PrintHeader()
        {
            StringBuilder msg = new StringBuilder();
            try
            {
                msg.Append("<html><head>");
                msg.Append("<STYLE type=\"text/css\">");
                msg.Append("<!--");
                msg.Append("BODY {PADDING-RIGHT: 0px; PADDING-LEFT: 0px; BACKGROUND: #003366; PADDING-BOTTOM: 0px; MARGIN: 0px 0px; COLOR: #fff950; PADDING-TOP: 0px; FONT-FAMILY: Helvetica, sans-serif; font-size: 1.1em;}");
                msg.Append("\n");
                msg.Append(".error {font-family: Helvetica, sans-serif;color: #cc0000;font-size: 1.1em;padding-top: 5px;padding-bottom: 5px;}");
                msg.Append("\n");
                msg.Append(".error A {text-decoration:none; color:#cc0000;}");
                msg.Append("\n");
                msg.Append(".error A:visited {text-decoration:underline; color:#cc0000;}");
                msg.Append("\n");
                msg.Append(".error A:active {text-decoration:underline; color:#cc0000;}");
                msg.Append("\n");
                msg.Append(".error A:link {text-decoration:underline; color:#cc0000;}");
                msg.Append("\n");
                msg.Append(".hidden {DISPLAY: none;}");
                msg.Append("\n");
                msg.Append(".hiddenOnScreen {color: #475f3f; font-size: 0.6em;}");
                msg.Append("\n");
                msg.Append("A:visited{color: #666666;}");
                msg.Append("\n");
                msg.Append("A:link{color: #3366ff;}");
                msg.Append("\n");
                msg.Append("#content {	padding-left:5px; padding-right:5px; FONT-FAMILY: Helvetica, sans-serif; color: #fff950;}");
                msg.Append("\n");
                msg.Append(".content { background-color: #475f3f;}");
                msg.Append("\n");
                msg.Append(".tableheader { background-color: #475f3f; font-weight:bold;}");
                msg.Append("\n");
                msg.Append(".title { color: #fff950; font-size: 1.5em;	font-family: Helvetica, sans-serif;	font-weight:bold;}");
                msg.Append("\n");
                msg.Append(".background{background-color: #475f3f;FONT-FAMILY: Helvetica, sans-serif;}");
                msg.Append("\n");
                msg.Append("-->");
                msg.Append("</STYLE>");
                // The base href makes relative links and images in the contact list file resolve
                // against the web services server. For example, a link to help.html points to that
                // server's root followed by help.html.
                msg
                    .Append(
                        "<base href=\"http://"
                        + CMCFManager.GetInstance().CMM.WebServicesServerIp
                        + "/\" />");
                msg.Append("</head>");
                myBrowser.Document.Write(msg.ToString());
            }
            catch
            {
            }
            return msg;
        }

        private void btnSupportTicket_Click(object sender, EventArgs e)
        {
            try
            {
                // Process.Start with a URL hands it to the system's default handler. If that
                // throws, the exception is logged and the form stays open.
                System.Diagnostics.Process.Start("http://www.supportdesk.example/support/tech-form");
            }
            catch (Exception ex)
            {
                myLog.Error("Failure to open technical support form link.", ex);
            }
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes designer-owned components only when disposing is true, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The support button and the browser are the controls added to the form. The browser is
        /// anchored on all four sides so it resizes with the form, and Load is wired here so the
        /// page is built when the form first shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdClose = new org.fentetix.client.gui.GraphicalButton();
            this.label1 = new System.Windows.Forms.Label();
            this.myBrowser = new System.Windows.Forms.WebBrowser();
            this.btnSupportTicket = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.BackColor = System.Drawing.SystemColors.Control;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.HotTracking = true;
            this.cmdClose.Location = new System.Drawing.Point(358, 164);
            this.cmdClose.Margin = new System.Windows.Forms.Padding(6);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.ShowFocusRect = false;
            this.cmdClose.Size = new System.Drawing.Size(143, 56);
            this.cmdClose.TabIndex = 0;
            this.cmdClose.Text = "Close";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(7, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(493, 148);
            this.label1.TabIndex = 1;
            this.label1.Text = "Contact your agency administrator to reset your password.\r\n\r\nIf your agency administrator is not available, contact the FenteTix helpline at:\r\n1-800-555-0100.";
            // 
            // myBrowser
            // 
            this.myBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myBrowser.Location = new System.Drawing.Point(0, 0);
            this.myBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.myBrowser.Name = "myBrowser";
            this.myBrowser.Size = new System.Drawing.Size(665, 623);
            this.myBrowser.TabIndex = 0;
            // 
            // btnSupportTicket
            // 
            this.btnSupportTicket.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupportTicket.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSupportTicket.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.95918F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSupportTicket.Location = new System.Drawing.Point(86, 5);
            this.btnSupportTicket.Name = "btnSupportTicket";
            this.btnSupportTicket.Size = new System.Drawing.Size(488, 40);
            this.btnSupportTicket.TabIndex = 1;
            this.btnSupportTicket.Text = "Open Support Ticket";
            this.btnSupportTicket.UseVisualStyleBackColor = true;
            this.btnSupportTicket.Click += new System.EventHandler(this.btnSupportTicket_Click);
            // 
            // frmForgotPassword
            // 
            this.ClientSize = new System.Drawing.Size(665, 624);
            this.Controls.Add(this.btnSupportTicket);
            this.Controls.Add(this.myBrowser);
            this.Name = "frmForgotPassword";
            this.Text = "Login Help";
            this.Load += new System.EventHandler(this.frmForgotPassword_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
