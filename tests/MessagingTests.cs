/*
 * Follows instant messages from the Jabber side into the messaging panes and back. It also checks
 * the alert settings that decide whether the Messaging button, a docked pane or a floating pane
 * signals a new message. Messages come in either over a real second Jabber connection to the local
 * server, or through Forms.JabberMessage, which hands one on as the CMM connection would.
 * MessageManager.FindPane, ButtonManager.FindButton and the button's HasAlert are private, so they
 * are reached by reflection. The configuration singleton is changed in place, so settings are
 * applied after the form loads.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using org.fentetix.client;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.messaging;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.cmm.fentetixIm;
using Xunit;

namespace org.fentetix.tests
{
    [Collection("frmMain")]
    public class MessagingTests
    {
        private static frmMain NewControlCenter()
        {
            // Earlier tests' disposed forms would fail or alert twice.
            Forms.DropDisposedForms(CommonTasksManager.GetInstance(), MessageManager.GetInstance());
            frmMain form = new frmMain();
            form.Show();
            return form;
        }

        private static frmMessaging FindPane(string withId)
        {
            // FindPane is a private static lookup by the other party's bare id, such as a user or
            // room name without host or resource. It returns null until a pane exists.
            return (frmMessaging)typeof(MessageManager).GetMethod("FindPane", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { withId });
        }

        private static bool MessagingButtonHasAlert()
        {
            // FindButton returns a non-public button type, so HasAlert is read by reflection on
            // whatever object comes back.
            object button = typeof(ButtonManager).GetMethod("FindButton", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(ButtonManager.GetInstance(), new object[] { ButtonTypes.Messaging });
            return (bool)button.GetType().GetProperty("HasAlert", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(button);
        }

        // A message as the CMM's Jabber connection hands it on.
        private static void Receive(string fromJid, string body, string type)
        {
            // No node or payload is passed, because this is a plain message and not a
            // publish-subscribe item.
            Forms.JabberMessage(fromJid, body, type, null, null);
        }

        [Fact]
        public void MessageFromJabberUserShowsInPaneAndReplyReachesSender()
        {
            using (frmMain form = NewControlCenter())
            {
                Forms.LogIn(form, "jdoe", "patrol2024");

                List<string> replies = new List<string>();
                // A second client connects to the local Jabber server on port 5222 as another
                // user, so the message arrives over the network instead of being injected.
                JabberConnection sender = new JabberConnection("127.0.0.1", 5222, "localhost");
                // Replies are collected under a lock, because the connection raises
                // MessageReceived on its own thread while the test polls.
                sender.MessageReceived += (s, from, body, type, node, payload) => { lock (replies) replies.Add(from + " " + body); };
                JabberMessageEventArgs raised = null;
                MessageManager.MessageReceivedEventHandler handler = e => raised = e;
                MessageManager.GetInstance().OneToOneMessageReceived += handler;
                try
                {
                    sender.Connect("msgsender", "sender2024", "tests", true);
                    sender.SendPresence(JabberConnection.PresenceType.Available);
                    sender.SendMessage("jdoe@localhost", "Are you at HQ?");

                    Assert.True(Forms.WaitFor(() => raised != null));
                    // The event's sender id is the bare user name, with domain and resource
                    // removed.
                    Assert.Equal("msgsender", raised.FromEntity.Id);
                    frmMessaging pane = FindPane("msgsender");
                    Assert.Contains("msgsender: Are you at HQ?", Forms.Field<TextBox>(pane, "myConversationBox").Text);

                    Forms.Field<TextBox>(pane, "myMessageBox").Text = "On my way.";
                    Forms.Click(pane, "mySendButton_Click");
                    // The sender sees the reply from the full address, including the RCPD resource
                    // the client signs in under.
                    Assert.True(Forms.WaitFor(() => { lock (replies) return replies.Contains("jdoe@localhost/RCPD On my way."); }));
                    Assert.Contains("jdoe: On my way.", Forms.Field<TextBox>(pane, "myConversationBox").Text);
                }
                finally
                {
                    MessageManager.GetInstance().OneToOneMessageReceived -= handler;
                    sender.Disconnect();
                    Forms.LogOut(form);
                }
            }
        }

        [Fact]
        public void AlertOnNewMessageFollowsTheSettingOfTheSendersKind()
        {
            ClientConfig config = ClientConfig.GetInstance();
            MessageManager manager = MessageManager.GetInstance();
            // Each sender kind has its own setting. The group chat setting runs opposite to the
            // other two, so a lookup that read the wrong setting would fail in one of the two
            // passes.
            foreach (bool on in new[] { false, true })
            {
                config.AlertOnOneToOneMessage = on;
                config.AlertOnGroupChatMessage = !on;
                config.AlertOnIncidentChatMessage = on;
                Assert.Equal(on, manager.AlertOnNewMessage(new JabberEntity("mlee", JabberEntityType.User)));
                Assert.Equal(!on, manager.AlertOnNewMessage(new JabberEntity("room", JabberEntityType.GroupChat)));
                Assert.Equal(on, manager.AlertOnNewMessage(new JabberEntity("incident", JabberEntityType.IncidentChat)));
            }
            // Afterwards only the group chat setting is set back to true.
            config.AlertOnGroupChatMessage = true;
        }

        [Fact]
        public void DockedPanesAlertOnTheButtonOrThePaneFloatingPanesFlashThemselves()
        {
            using (frmMain form = NewControlCenter())
            {
                // The control center loads the settings again, so they are set after it.
                ClientConfig config = ClientConfig.GetInstance();
                config.AlertOnOneToOneMessage = config.HighlightMessagingButton = config.FlashMessageFormOnMessage = true;
                config.PlaySoundOnMessage = false;
                // What logging in sets up: the message handlers and the pane buttons.
                foreach (string setUp in new[] { "InitializeFenteTixComponents", "InitializeButtons" })
                {
                    // Reflection runs the two private setup methods, so message handling and
                    // buttons exist without a server login.
                    form.GetType().GetMethod(setUp, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                }
                try
                {
                    // A new docked pane waits behind the Messaging button, which flashes.
                    config.DockNewIncomingMessagePanes = true;
                    Receive("mlee@localhost/HCFD", "one", "chat");
                    // The new pane is created hidden behind the Messaging button, and the button
                    // carries the alert.
                    Assert.True(Forms.WaitFor(() => FindPane("mlee") != null && MessagingButtonHasAlert()));
                    frmMessaging docked = FindPane("mlee");
                    Assert.False(docked.Visible);

                    // Once it shows, the pane flashes instead of the button.
                    Assert.Same(docked, ButtonManager.GetInstance().SwitchToButtonPane(ButtonTypes.Messaging));
                    Receive("mlee@localhost/HCFD", "two", "chat");
                    // An orange background is the shown pane's flash, and the button's alert has
                    // been cleared.
                    Assert.True(Forms.WaitFor(() => docked.BackColor == System.Drawing.Color.Orange));
                    Assert.False(MessagingButtonHasAlert());

                    // A chat room's new pane follows the chat-room docking setting: floating, it shows
                    // and flashes itself, and the button stays as it is.
                    ButtonManager.GetInstance().ToggleButtonType(ButtonTypes.Messaging);
                    config.DockNewChatRoomPanes = false;
                    config.AlertOnGroupChatMessage = true;
                    Receive("room@conference.localhost/bjones", "three", "groupchat");
                    Assert.True(Forms.WaitFor(() => FindPane("room") != null));
                    Assert.True(FindPane("room").Visible);
                    // A floating pane runs its own flash timer instead of alerting the button.
                    Assert.True(Forms.Field<Timer>(FindPane("room"), "myFlashTimer").Enabled);
                    Assert.False(MessagingButtonHasAlert());
                }
                finally
                {
                    config.DockNewChatRoomPanes = true;
                    // Clearing the work-pane manager removes every pane this test opened.
                    WorkPaneManager.GetInstance().ClearWorkPaneManager(true);
                }
            }
        }
    }
}
