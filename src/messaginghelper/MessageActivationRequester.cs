using org.fentetix.client.common;
using org.fentetix.client.messaging;

namespace org.fentetix.client.messaginghelper
{
    /// <summary>
    /// Opens the messaging pane for a user, or brings forward the one already open.
    /// </summary>
    public class MessageActivationRequester
    {
        public static void RequestActivation(string userId)
        {
            frmMessaging pane = MessageManager.FindPane(userId)
                ?? new frmMessaging(userId, true, true, ClientConfig.GetInstance().DockNewOutGoingMessagePanes, false);
            MessageManager.OpenPane(pane, true);
        }
    }
}
