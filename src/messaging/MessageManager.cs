using System.Reflection;
using System.Windows.Forms;

using log4net;

using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.messaging
{
    /// <summary>
    /// Passes on the one-to-one, group-chat and incident-chat messages that reach the user, and decides
    /// from the user's settings which of them alert and where their panes go.
    /// </summary>
    public class MessageManager
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void MessageReceivedEventHandler(JabberMessageEventArgs e);

        public event MessageReceivedEventHandler OneToOneMessageReceived;
        public event MessageReceivedEventHandler GroupChatMessageReceived;
        public event MessageReceivedEventHandler IncidenChatMessageReceived;

        private static MessageManager myInstance;
        private static readonly object myInstanceLock = new object();

        private frmMain myMainForm;

        private MessageManager()
        {
            CMCFManager.GetInstance().CMM.OnJabberMessage += new CMMController.JabberMessageEventHandler(CMM_OnJabberMessage);
        }

        public static MessageManager GetInstance()
        {
            lock (myInstanceLock)
            {
                if (myInstance == null)
                {
                    myInstance = new MessageManager();
                }
                return myInstance;
            }
        }

        /// <summary>
        /// The control center, on whose thread the message events are raised.
        /// </summary>
        public void SetMainForm(frmMain mainForm)
        {
            myMainForm = mainForm;
        }

        // Arrives on the Jabber reader thread; the message is handled on the control center's.
        private void CMM_OnJabberMessage(object sender, JabberMessageEventArgs e)
        {
            frmMain mainForm = myMainForm;
            if (mainForm == null || mainForm.IsDisposed || !mainForm.IsHandleCreated)
            {
                myLog.Warn("Message from " + e.FromEntity.Id + " dropped: no control center.");
                return;
            }
            mainForm.BeginInvoke(new MethodInvoker(delegate { ReceiveMessage(e); }));
        }

        // Adds the message to the conversation pane of its sender, opening a new pane when there is
        // none (a docked one waits behind the Messaging button, a floating one shows), then raises
        // the event of the sender's kind.
        private void ReceiveMessage(JabberMessageEventArgs e)
        {
            JabberEntity from = e.FromEntity;
            frmMessaging pane = FindPane(from.Id) ?? new frmMessaging(from.Id, true, true, IsPaneDocked(from), false);
            OpenPane(pane, !pane.IsDocked && !pane.Visible);
            pane.AppendMessage(from.Id, e.Body);
            MessageReceivedEventHandler handler;
            switch (from.EntityType)
            {
                case JabberEntityType.GroupChat:
                    handler = GroupChatMessageReceived;
                    break;
                case JabberEntityType.IncidentChat:
                    handler = IncidenChatMessageReceived;
                    break;
                default:
                    handler = OneToOneMessageReceived;
                    break;
            }
            if (handler != null)
            {
                handler(e);
            }
        }

        /// <summary>
        /// Keeps a conversation pane among the work panes, shown or not; a docked one becomes the
        /// pane of the Messaging button.
        /// </summary>
        internal static void OpenPane(frmMessaging pane, bool show)
        {
            if (show)
            {
                WorkPaneManager.GetInstance().DisplayWorkPane(pane);
            }
            else
            {
                WorkPaneManager.GetInstance().AddWorkPane(pane);
            }
            if (pane.IsDocked && ButtonManager.GetInstance().GetButtonWindow(ButtonTypes.Messaging) != pane)
            {
                ButtonManager.GetInstance().SetButtonWindowForID(ButtonTypes.Messaging, pane);
            }
        }

        /// <summary>
        /// True when the settings ask for an alert on this kind of message.
        /// </summary>
        public bool AlertOnNewMessage(JabberEntity fromEntity)
        {
            ClientConfig config = ClientConfig.GetInstance();
            switch (fromEntity.EntityType)
            {
                case JabberEntityType.GroupChat:
                    return config.AlertOnGroupChatMessage;
                case JabberEntityType.IncidentChat:
                    return config.AlertOnIncidentChatMessage;
                default:
                    return config.AlertOnOneToOneMessage;
            }
        }

        /// <summary>
        /// Whether the pane of a conversation with this sender is docked: the open pane's state, or for a
        /// new pane the docking setting of its kind (incoming one-to-one, or chat room).
        /// </summary>
        public bool IsPaneDocked(JabberEntity fromEntity)
        {
            frmMessaging open = FindPane(fromEntity.Id);
            if (open != null)
            {
                return open.IsDocked;
            }
            ClientConfig config = ClientConfig.GetInstance();
            return fromEntity.EntityType == JabberEntityType.User
                ? config.DockNewIncomingMessagePanes
                : config.DockNewChatRoomPanes;
        }

        /// <summary>
        /// Flashes the undocked conversation pane of this sender, if one is open.
        /// </summary>
        public void FlashUndockedMessagePane(JabberEntity fromEntity)
        {
            frmMessaging open = FindPane(fromEntity.Id);
            if (open != null)
            {
                open.Flash();
            }
            else
            {
                myLog.Debug("No open message pane for " + fromEntity.Id + " to flash.");
            }
        }

        /// <summary>
        /// The open messaging pane of the conversation with this user or room, or null.
        /// </summary>
        internal static frmMessaging FindPane(string withId)
        {
            foreach (Form pane in WorkPaneManager.GetInstance().WorkPanes)
            {
                frmMessaging messaging = pane as frmMessaging;
                if (messaging != null && messaging.WithId == withId)
                {
                    return messaging;
                }
            }
            return null;
        }
    }
}
