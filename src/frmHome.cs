/*
 * Shows a home page in an embedded web browser with Back, Forward and Home buttons, filled with a
 * fixed reminder plus system and agency messages fetched in the background. On load the form
 * writes a reminder-only page, then LoadHomePage queues one work item for system messages and, if
 * the session holds an agency id, one for agency messages. Each completion or failure handler
 * rewrites its own StringBuilder section under a lock and calls PrintWebContent. PrintWebContent
 * rebuilds the whole page from both sections, so whichever reply arrives later shows both. Alt+F4
 * inside the browser is caught by a key-preview flag that OnClosing checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Windows.Forms;
using log4net;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.exceptions;
using org.fentetix.client.workItems;
using org.fentetix.client.ws.data;

namespace org.fentetix.client
{
  /// <summary>
	/// Very simple form to contain the homebrowser.
	/// </summary>
  public class frmHome : org.fentetix.client.gui.frmWorkPane
  {
    /// <summary>
    /// One logger shared by all instances, named after this class.
    /// </summary>
    private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Hosts every page this form shows; the message page is written into its Document rather than
    /// navigated to.
    /// </summary>
    private System.Windows.Forms.WebBrowser myHomeBrowser;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Back and Forward start disabled and follow the browser's CanGoBack/CanGoForward; Home and
    /// the no-history Back case disable both again.
    /// </summary>
    private org.fentetix.client.gui.GraphicalButton cmdBack;
    private org.fentetix.client.gui.GraphicalButton cmdForward;
    private org.fentetix.client.gui.GraphicalButton cmdHome;
    private Panel panel1;
    /// <summary>
    /// HTML for the system-messages section, rebuilt whole by each system reply and read by
    /// PrintWebContent under a lock on this same object.
    /// </summary>
    private StringBuilder myWebSysContent = new StringBuilder();
    /// <summary>
    /// HTML for the agency-messages section, kept the same way as myWebSysContent and placed after
    /// it on the page.
    /// </summary>
    private StringBuilder myWebAgencyContent = new StringBuilder();
    /// <summary>
    /// Set by the browser's key preview when Alt+F4 is pressed and consumed by the next OnClosing
    /// call.
    /// </summary>
    private bool myAltF4Pressed;
    /// <summary>
    /// Last URL the browser reached other than about:blank, set in myHomeBrowser_Navigated.
    /// </summary>
    private Uri myLastRealPage = null;

    /// <summary>
    /// The designer code wires only the button clicks; the browser events and the Load handler are
    /// attached here after the controls exist.
    /// </summary>
    public frmHome(bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog)
      : base(doZOrder, showInTaskBar, isDocked, isModalDialog, false)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      
      myHomeBrowser.CanGoBackChanged += new EventHandler( myHomeBrowser_CanGoBackChanged );
      myHomeBrowser.CanGoForwardChanged += new EventHandler(myHomeBrowser_CanGoForwardChanged);
      myHomeBrowser.Navigated += new WebBrowserNavigatedEventHandler(myHomeBrowser_Navigated);
      myHomeBrowser.Navigating += new WebBrowserNavigatingEventHandler(myHomeBrowser_Navigating);
      this.Load += new EventHandler(frmHome_Load);
      myHomeBrowser.PreviewKeyDown += new PreviewKeyDownEventHandler(myHomeBrowser_PreviewKeyDown);
    }

    private void myHomeBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {
        if ((CMCFManager.GetInstance().CMM.IsSSLConnection) && (e.Url.Host.ToLower() == "webservices.example"))
        {
            //replace the hostname with ip
            Uri newUrl = new Uri(new Uri("http://127.0.0.1:50001"), e.Url.AbsolutePath);

            //stop the original 
            e.Cancel = true;

            //navigate to the new url
            myHomeBrowser.Navigate(newUrl);
        }
    }

    /// <summary>
    /// Any page other than about:blank turns Back on, even when the browser reports no history;
    /// cmdBack_Click then falls back to reloading the home messages.
    /// </summary>
    private void myHomeBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
    {
        if (e.Url != new Uri("about:blank"))
        {
            cmdBack.Enabled = true;
            myLastRealPage = e.Url;
        }
    }

    /// <summary>
    /// This preview keydown event disables Alt+F4 up and down within the IE object
    ///   Custom behavior has been implemented by overriding Onclosing and processing Alt+F4
    ///   (see the myAltF4Pressed member and overridden Onclosing below)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void myHomeBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      //Alt+F4 cannot be detected calling KeyCode from within the IE object, so you just set the override flag for Onclosing here
      if ((e.Alt == true) && (e.KeyCode == Keys.F4))
      {
        // The flag alone does nothing here; OnClosing acts on it when the close request that
        // Alt+F4 produces arrives.
        myAltF4Pressed = true;
      }
    }

    /// <summary>
    /// Override of the onclosing event to disable flow in the IE object and manually close the homebrowser
    /// </summary>
    /// <param name="e"></param>
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      // The flag is cleared first so that only this one close is intercepted; left set, every
      // later close attempt would also be cancelled.
      if (myAltF4Pressed)
      {
        myAltF4Pressed = false;
        // The close is cancelled and replayed as an Alt+F4 key-down on the form itself, so the key
        // handling of the form and its base class decides what happens instead of the
        // browser-triggered close.
        e.Cancel = true;
        this.OnKeyDown(new KeyEventArgs(Keys.F4 | Keys.Alt));
      }
      else
      {
        base.OnClosing(e);
      }
    }

    /// <summary>
    /// Disposes the designer container; the controls and base form are released by base.Dispose.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.myHomeBrowser = new System.Windows.Forms.WebBrowser();
      this.cmdBack = new org.fentetix.client.gui.GraphicalButton();
      this.cmdForward = new org.fentetix.client.gui.GraphicalButton();
      this.cmdHome = new org.fentetix.client.gui.GraphicalButton();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // myHomeBrowser
      // 
      this.myHomeBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.myHomeBrowser.Location = new System.Drawing.Point(0, 0);
      this.myHomeBrowser.MinimumSize = new System.Drawing.Size(20, 20);
      this.myHomeBrowser.Name = "myHomeBrowser";
      this.myHomeBrowser.Size = new System.Drawing.Size(514, 606);
      this.myHomeBrowser.TabIndex = 9;
      // 
      // cmdBack
      // 
      this.cmdBack.BackColor = System.Drawing.SystemColors.Control;
      this.cmdBack.ButtonDownSource = "org.fentetix.client.gui.images.back_128.png";
      this.cmdBack.ButtonHotSource = "org.fentetix.client.gui.images.back_128.png";
      this.cmdBack.ButtonUpSource = "org.fentetix.client.gui.images.back_128_hot.png";
      this.cmdBack.Enabled = false;
      this.cmdBack.FullImageButton = false;
      this.cmdBack.HotTracking = true;
      this.cmdBack.Location = new System.Drawing.Point(4, 4);
      this.cmdBack.Name = "cmdBack";
      this.cmdBack.ShowFocusRect = false;
      this.cmdBack.Size = new System.Drawing.Size(56, 56);
      this.cmdBack.TabIndex = 10;
      this.cmdBack.Tag = "";
      this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
      // 
      // cmdForward
      // 
      this.cmdForward.BackColor = System.Drawing.SystemColors.Control;
      this.cmdForward.ButtonDownSource = "org.fentetix.client.gui.images.next_128.png";
      this.cmdForward.ButtonHotSource = "org.fentetix.client.gui.images.next_128.png";
      this.cmdForward.ButtonUpSource = "org.fentetix.client.gui.images.next_128_hot.png";
      this.cmdForward.Enabled = false;
      this.cmdForward.FullImageButton = false;
      this.cmdForward.HotTracking = true;
      this.cmdForward.Location = new System.Drawing.Point(59, 4);
      this.cmdForward.Name = "cmdForward";
      this.cmdForward.ShowFocusRect = false;
      this.cmdForward.Size = new System.Drawing.Size(56, 56);
      this.cmdForward.TabIndex = 11;
      this.cmdForward.Tag = "";
      this.cmdForward.Click += new System.EventHandler(this.cmdForward_Click);
      // 
      // cmdHome
      // 
      this.cmdHome.BackColor = System.Drawing.SystemColors.Control;
      this.cmdHome.ButtonDownSource = "org.fentetix.client.gui.images.home_128.png";
      this.cmdHome.ButtonHotSource = "org.fentetix.client.gui.images.home_128.png";
      this.cmdHome.ButtonUpSource = "org.fentetix.client.gui.images.home_128_hot.png";
      this.cmdHome.FullImageButton = false;
      this.cmdHome.HotTracking = true;
      this.cmdHome.Location = new System.Drawing.Point(114, 4);
      this.cmdHome.Name = "cmdHome";
      this.cmdHome.ShowFocusRect = false;
      this.cmdHome.Size = new System.Drawing.Size(56, 56);
      this.cmdHome.TabIndex = 12;
      this.cmdHome.Tag = "";
      this.cmdHome.Click += new System.EventHandler(this.cmdHome_Click);
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panel1.Controls.Add(this.myHomeBrowser);
      this.panel1.Location = new System.Drawing.Point(3, 63);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(518, 610);
      this.panel1.TabIndex = 13;
      // 
      // frmHome
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(9, 22);
      this.ClientSize = new System.Drawing.Size(525, 677);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.cmdHome);
      this.Controls.Add(this.cmdForward);
      this.Controls.Add(this.cmdBack);
      this.Name = "frmHome";
      this.Text = "Home";
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Going home does not navigate: it queues new message requests, and the page is rewritten when
    /// their replies arrive. The history buttons are disabled right away.
    /// </summary>
    private void cmdHome_Click(object sender, System.EventArgs e)
    {
      LoadHomePage();
      cmdBack.Enabled = false;
      cmdForward.Enabled = false;
    }

    /// <summary>
    /// Navigation errors are logged at debug level only, so a failed Forward leaves the page and
    /// buttons as they were.
    /// </summary>
    private void cmdForward_Click(object sender, System.EventArgs e)
    {
      try
      {
        myHomeBrowser.GoForward();
      }
      catch(Exception ex)
      {
        myLog.Debug("Could not execute GoForward command on web browser.",ex);
      }
    }

    /// <summary>
    /// With browser history this is a normal GoBack; with none it behaves like Home, re-requesting
    /// messages and disabling both buttons.
    /// </summary>
    private void cmdBack_Click(object sender, System.EventArgs e)
    {
      try
      {
        if (myHomeBrowser.CanGoBack)
        {
          myHomeBrowser.GoBack();
        }
        else
        {
          LoadHomePage();
          cmdBack.Enabled = false;
          cmdForward.Enabled = false;
        }
      }
      catch(Exception ex)
      {
        myLog.Debug("Could not execute GoBack command on web browser.",ex);
      }
    }

    /// <summary>
    /// Keeps the Forward button in step with the browser each time its forward history changes.
    /// </summary>
    private void myHomeBrowser_CanGoForwardChanged(object sender, EventArgs e)
    {
      cmdForward.Enabled = myHomeBrowser.CanGoForward;
    }

    /// <summary>
    /// Keeps the Back button in step with the browser, which can also undo the enabling done in
    /// myHomeBrowser_Navigated.
    /// </summary>
    private void myHomeBrowser_CanGoBackChanged(object sender, EventArgs e)
    {
      cmdBack.Enabled = myHomeBrowser.CanGoBack;
    }

    /// <summary>
    /// Shows a reminder-only page straight away so the form has content before any message reply
    /// arrives, then starts the message requests.
    /// </summary>
    private void frmHome_Load(object sender, EventArgs e)
    {
      try
      {
        // An empty document is assigned before PrintHeader, which writes its head straight into
        // myHomeBrowser.Document; the full page text assigned below then replaces it.
        myHomeBrowser.DocumentText = "";
        // The returned builder already holds the head markup, so the body is appended after it to
        // form one complete page; on header failure it is empty and only the body is shown.
        StringBuilder outBuilder = PrintHeader();
        outBuilder.Append("<body id=\"content\" class=\"background\">");
        outBuilder.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"5\" width=\"98%\">");
        outBuilder.Append("<tr><td width=\"100%\" colspan=\"3\">");
        outBuilder.Append("<div class=\"error\" align=\"center\"><b>*****REMINDER*****</b></div>");
        outBuilder.Append("<p>");
        outBuilder.Append("The content of all messaging functions and database queries conducted via FenteTix are recorded and reviewed. Keep all language and/or content appropriate.");

        outBuilder.Append("</td></tr>");
        outBuilder.Append("<tr><td><hr></td></tr>");

        outBuilder.Append("</body></html>");

        myHomeBrowser.DocumentText = outBuilder.ToString();

        // Requests start only after the reminder page is set, so a reply that arrives quickly
        // rewrites this page instead of being overwritten by it.
        LoadHomePage();
      }
      catch (Exception ex)
      {
        myLog.Error("Failed to properly initialize frmHome",ex);
      }
    }

    /// <summary>
    /// Queues the message requests; results come back through the four work-item handlers below.
    /// The two requests sit in separate try blocks, so failing to queue the system request still
    /// lets the agency request go out.
    /// </summary>
    private void LoadHomePage()
    {
      try
      {
        // Create a new getSystemLevelMessages work item, assign to WorkItemQueue for processing
        WIGetSystemLevelMessages wiGetSystemLevelMessages = new WIGetSystemLevelMessages( 
                                                                  CMCFManager.GetInstance().CMM,
                                                                  (uint) org.fentetix.client.ws.data.messaging.MessageType.General,
                                                                  (uint) org.fentetix.client.ws.data.messaging.MessageDisplayType.Scroll,
                                                                  (uint) org.fentetix.client.ws.data.messaging.MessagePriorityType.Normal);
        // Both handlers are attached before queuing, so a reply cannot complete before anyone is
        // listening.
        wiGetSystemLevelMessages.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetSystemLevelMessages_OnWorkItemComplete);
        wiGetSystemLevelMessages.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetSystemLevelMessages_OnWorkItemFailed);

        // Queue work item to post messaging to messaging/UI components
        CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetSystemLevelMessages);
      }
      catch(Exception ex)
      {
        myLog.Error("Failed to send out workitems for getting system level messages.",ex);
      }

      try
      {
        // Get the User Agency Id from the Session Object
        string strDwmUserAgencyId = Session.GetInstance().Get(Session.KeyAgencyId) as string;

        // The session value is read with an "as string" cast, so a missing key or a non-string
        // value gives null and no agency request is sent; the agency section then stays empty.
        if (strDwmUserAgencyId != null)
        {
          // Create a new getUserAgencyLevelMessages work item, assign to WorkItemQueue for processing
          WIGetAgencyLevelMessages wiGetUserAgencyLevelMessages = new WIGetAgencyLevelMessages(
                                                                            strDwmUserAgencyId,
                                                                            CMCFManager.GetInstance().CMM,
                                                                            (uint)org.fentetix.client.ws.data.messaging.MessageType.General,
                                                                            (uint)org.fentetix.client.ws.data.messaging.MessageDisplayType.Scroll,
                                                                            (uint)org.fentetix.client.ws.data.messaging.MessagePriorityType.Normal);
          wiGetUserAgencyLevelMessages.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAgencyLevelMessages_OnWorkItemComplete);
          wiGetUserAgencyLevelMessages.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAgencyLevelMessages_OnWorkItemFailed);

          // Queue work item to post messaging to messaging/UI components
          CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetUserAgencyLevelMessages);

        }
      }
      catch (Exception ex)
      {
        myLog.Error("Failed to send out workitems for getting agency level messages.",ex);
      }
    }

    /// <summary>
    /// Builds the head: inline CSS plus a base href pointing at the web services server, so
    /// relative links inside message HTML resolve against that host. The head is written into the
    /// current document and also returned for callers that build a full page string. On any error
    /// it logs and returns an empty builder, so callers can keep appending without a null check.
    /// </summary>
    private StringBuilder PrintHeader()
    {
      try
      {
        StringBuilder outBuilder = new StringBuilder();
        outBuilder.Append("<html><head>");
        outBuilder.Append("<STYLE type=\"text/css\">");
        outBuilder.Append("<!--");
        outBuilder.Append("BODY {PADDING-RIGHT: 0px; PADDING-LEFT: 0px; BACKGROUND: #003366; PADDING-BOTTOM: 0px; MARGIN: 0px 0px; COLOR: #fff950; PADDING-TOP: 0px; FONT-FAMILY: Helvetica, sans-serif; font-size: 1.1em;}");
        outBuilder.Append("\n");
        outBuilder.Append(".error {font-family: Helvetica, sans-serif;color: #cc0000;font-size: 1.1em;padding-top: 5px;padding-bottom: 5px;}");
        outBuilder.Append("\n");
        outBuilder.Append(".error A {text-decoration:none; color:#cc0000;}");
        outBuilder.Append("\n");
        outBuilder.Append(".error A:visited {text-decoration:underline; color:#cc0000;}");
        outBuilder.Append("\n");
        outBuilder.Append(".error A:active {text-decoration:underline; color:#cc0000;}");
        outBuilder.Append("\n");
        outBuilder.Append(".error A:link {text-decoration:underline; color:#cc0000;}");
        outBuilder.Append("\n");
        outBuilder.Append(".hidden {DISPLAY: none;}");
        outBuilder.Append("\n");
        outBuilder.Append(".hiddenOnScreen {color: #475f3f; font-size: 0.6em;}");
        outBuilder.Append("\n");
        outBuilder.Append("A:visited{color: #666666;}");
        outBuilder.Append("\n");
        outBuilder.Append("A:link{color: #3366ff;}");
        outBuilder.Append("\n");
        outBuilder.Append("#content {	padding-left:5px; padding-right:5px; FONT-FAMILY: Helvetica, sans-serif; color: #fff950;}");
        outBuilder.Append("\n");
        outBuilder.Append(".content { background-color: #475f3f;}");
        outBuilder.Append("\n");
        outBuilder.Append(".tableheader { background-color: #475f3f; font-weight:bold;}");
        outBuilder.Append("\n");
        outBuilder.Append(".title { color: #fff950; font-size: 1.5em;	font-family: Helvetica, sans-serif;	font-weight:bold;}");
        outBuilder.Append("\n");
        outBuilder.Append(".background{background-color: #475f3f;FONT-FAMILY: Helvetica, sans-serif;}");
        outBuilder.Append("\n");
        outBuilder.Append("-->");
        outBuilder.Append("</STYLE>");
        outBuilder.Append("<base href=\"http://" + CMCFManager.GetInstance().CMM.WebServicesServerIp + "/\" />");
        outBuilder.Append("</head>");

        myHomeBrowser.Document.Write(outBuilder.ToString());

        return outBuilder;
      }
      catch (Exception ex)
      {
        myLog.Error("Failed to print header to homepage webbrowser control.", ex);
        return new StringBuilder();
      }
    }

    /// <summary>
    /// Rebuilds the whole page from the reminder, the system section and then the agency section.
    /// Each section is read under its own lock, so a handler cannot be halfway through rewriting it
    /// while it is copied. Any error, including a browser without a document, is logged and the
    /// current page is left as is.
    /// </summary>
    private void PrintWebContent()
    {
      try
      {
        StringBuilder outBuilder = new StringBuilder();
        outBuilder.Append("<body id=\"content\" class=\"background\">");
        outBuilder.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"5\" width=\"98%\">");
        outBuilder.Append("<tr><td width=\"100%\" colspan=\"3\">");
        outBuilder.Append("<div class=\"error\" align=\"center\"><b>*****REMINDER*****</b></div>");
        outBuilder.Append("<p>");
        outBuilder.Append("The content of all messaging functions and database queries conducted via FenteTix are recorded and reviewed. Keep all language and/or content appropriate.");
        outBuilder.Append("</td></tr>");
        outBuilder.Append("<tr><td><hr></td></tr>");

        outBuilder.Append("<tr><td colspan=\"3\">");
        lock (myWebSysContent)
        {
          outBuilder.Append(myWebSysContent.ToString());
        }
        lock (myWebAgencyContent)
        {
          outBuilder.Append(myWebAgencyContent.ToString());
        }

        outBuilder.Append("</td></tr></table>");
        outBuilder.Append("</body></html>");

        // This logs the full page body at debug level, including message contents. It is logged
        // before the browser is touched: a browser without an engine (Mono) has no Document.
        myLog.Debug("Body:" + Environment.NewLine + outBuilder.ToString());

        //Open new document, we need to get a new window handle
        myHomeBrowser.Document.OpenNew(true);

        // The header is written first into the freshly opened document, and the body follows in a
        // second Write; its returned builder is not needed here.
        this.PrintHeader();

        myHomeBrowser.Document.Write(outBuilder.ToString());

        // The head is read back from the live document and logged at debug level, which shows what
        // the browser actually parsed.
        HtmlElementCollection heads = myHomeBrowser.Document.GetElementsByTagName("head");
       
        if (heads.Count > 0)
        {
          myLog.Debug("Head:" + Environment.NewLine + heads[0].InnerHtml);
        }

      }
      catch (Exception ex)
      {
        myLog.Error("Failed to build home page.", ex);
      }
    }

    /// <summary>
    /// The result must be a string array of ready-made HTML fragments; any other type, or null,
    /// leaves the old system section and the page unchanged. For
    /// {"&lt;li&gt;A&lt;/li&gt;","&lt;li&gt;B&lt;/li&gt;"} the section becomes "&lt;b&gt;System
    /// Messages&lt;/b&gt;&lt;ul&gt;&lt;li&gt;A&lt;/li&gt;&lt;li&gt;B&lt;/li&gt;&lt;/ul&gt;". An
    /// empty array still produces the heading and an empty list, and the page is redrawn.
    /// </summary>
    private void wiGetSystemLevelMessages_OnWorkItemComplete(object sender, WorkItemEventArgs e)
    {
      try
      {
        // We are expecting the result type to be an array of strings.  Each string will contain the full formatted response that can be directly display on the main IE object
        string[] aMessageList = e.Result as string[];

        if (aMessageList != null)
        {
          // Initialize the system-level string builder
          myWebSysContent.Length = 0;

          lock (myWebSysContent)
          {
            // Append the html string block to display to the string builder
            myWebSysContent.Append("<b>System Messages</b><ul>");
            // Fragments are appended unencoded, so their markup is rendered as HTML.
            foreach (String strMessage in aMessageList)
            {
              myWebSysContent.Append(strMessage);
            }

            myWebSysContent.Append("</ul>");
          }

          // Write the perscription for display out to the IE object
          PrintWebContent();
        }
      }
      catch (Exception ex)
      {
        myLog.Error("Failed to parse system messages on wiGetSystemLevelMessages_OnWorkItemComplete.",ex);
      }
    }

    /// <summary>
    /// Replaces the system section with the error text in the hiddenOnScreen style, whose text
    /// colour matches the .background colour, so it blends into the page but stays in its source
    /// and in the debug log.
    /// </summary>
    private void wiGetSystemLevelMessages_OnWorkItemFailed( object sender, WorkItemEventArgs e )
    {
      try
      {
        //Initialize the system-level string builder
        myWebSysContent.Length = 0;

        lock (myWebSysContent)
        {
          myWebSysContent.Append("<div class=\"hiddenOnScreen\">");
          // Encoding is done before the newline replacement, so the inserted <BR> tags survive as
          // markup while any markup in the description is shown as text.
          myWebSysContent.Append("GetSystemLevelMessages Failed: " + System.Net.WebUtility.HtmlEncode(e.ErrorDescr).Replace(Environment.NewLine, "<BR>") + Environment.NewLine);
          myWebSysContent.Append(System.Net.WebUtility.HtmlEncode(e.Exception.ToString()));
          myWebSysContent.Append("</div>");
        }

        //Write the perscription for display out to the IE object
        PrintWebContent();
      }
      catch (Exception ex)
      {
        myLog.Error("Error parsing returned exception on wiGetAgencyLevelMessages_OnWorkItemFailed", ex);
      }
    }

    /// <summary>
    /// Same handling as the system reply, for the agency section: a string-array result replaces
    /// the section and redraws the page, and anything else is ignored.
    /// </summary>
    private void wiGetAgencyLevelMessages_OnWorkItemComplete(object sender, WorkItemEventArgs e)
    {
      // We are expecting the result type to be an array of strings.
      // Each string will contain the full formatted response that 
      // can be directly displayed on the main IE object
      string[] messageList;
      try
      {
        messageList = e.Result as string[];

        if (messageList != null)
        {
          // Initialize the agency-level string builder
          myWebAgencyContent.Length = 0;

          lock (myWebAgencyContent)
          {
            // Append the html string block to display to the string builder
            myWebAgencyContent.Append("<b>Agency Messages</b><ul>");
            foreach (String strMessage in messageList)
            {
              myWebAgencyContent.Append(strMessage);
            }

            myWebAgencyContent.Append("</ul>");
          }
          // Write the perscription for display out to the IE object
          PrintWebContent();
        }
      }
      catch (Exception ex)
      {
        myLog.Error("Failed to parse agency messages on wiGetAgencyLevelMessages_OnWorkItemComplete.", ex);
      }
    }
  

    /// <summary>
    /// Agency counterpart of the system failure handler: the error description and exception text
    /// go into a hiddenOnScreen block in the agency section, and the page is redrawn.
    /// </summary>
    private void wiGetAgencyLevelMessages_OnWorkItemFailed(object sender, WorkItemEventArgs e)
    {
      try
      {
        //Initialize the agency-level string builder
        myWebAgencyContent.Length = 0;

        lock (myWebAgencyContent)
        {
          myWebAgencyContent.Append("<div class=\"hiddenOnScreen\">");
          myWebAgencyContent.Append("GetAgencyLevelMessages Failed: " + System.Net.WebUtility.HtmlEncode(e.ErrorDescr).Replace(Environment.NewLine, "<BR>") + Environment.NewLine);
          myWebAgencyContent.Append(System.Net.WebUtility.HtmlEncode(e.Exception.ToString()));
          myWebAgencyContent.Append("</div>");
        }

        //Write the perscription for display out to the IE object
        PrintWebContent();
      }
      catch (Exception ex)
      {
        myLog.Error("Error parsing returned exception on wiGetAgencyLevelMessages_OnWorkItemFailed", ex);
      }
    }
  }
}
