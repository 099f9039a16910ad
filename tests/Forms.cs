using System;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1List;
using org.fentetix.client;
using org.fentetix.client.common;
using org.fentetix.client.directory;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using Xunit;

namespace org.fentetix.tests
{
    /// <summary>Reaches a form's designer fields and handlers the way its own events would.</summary>
    internal static class Forms
    {
        // What the association combos show while their items load (frmMain.GetUnits).
        private const string RETRIEVING = "Retrieving data...";

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public static void Click(object form, string handler)
        {
            MethodInfo m = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            m.Invoke(form, new object[] { form, m.GetParameters()[1].ParameterType == typeof(EventArgs) ? EventArgs.Empty : null });
        }

        /// <summary>Pumps the message loop until the condition holds or the time is up.</summary>
        /// <summary>A Jabber message or pubsub item as the CMM's Jabber connection hands it on.</summary>
        public static void JabberMessage(string fromJid, string body, string type, string node, string payloadXml)
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            cmm.GetType().GetMethod("Jabber_MessageReceived", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(cmm, new object[] { null, fromJid, body, type, node, payloadXml });
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>
        /// The program has one frmMain for its lifetime, but each test builds its own: the disposed
        /// forms of earlier tests stay subscribed to singleton and static events, and the first
        /// one's failing Invoke would stop an event before it reaches the live form. Drops those
        /// handlers from every event of the sources: objects, or a Type for its static events.
        /// </summary>
        public static void DropDisposedForms(params object[] sources)
        {
            foreach (object source in sources)
            {
                Type type = source as Type ?? source.GetType();
                object owner = source is Type ? null : source;
                BindingFlags flags = BindingFlags.NonPublic | (owner == null ? BindingFlags.Static : BindingFlags.Instance);
                foreach (FieldInfo field in type.GetFields(flags))
                {
                    if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        continue;
                    }
                    Delegate handlers = (Delegate)field.GetValue(owner);
                    foreach (Delegate handler in handlers?.GetInvocationList() ?? new Delegate[0])
                    {
                        if (handler.Target is Form && ((Form)handler.Target).IsDisposed)
                        {
                            handlers = Delegate.Remove(handlers, handler);
                        }
                    }
                    field.SetValue(owner, handlers);
                }
            }
        }

        /// <summary>Fills the login screen and presses Login.</summary>
        public static void TypeLogin(frmMain form, string user, string password)
        {
            Field<TextBox>(form, "txtUsername").Text = user;
            Field<TextBox>(form, "txtPassword").Text = password;
            Click(form, "cmdLogin_Click");
        }

        /// <summary>
        /// Logs in through the login and association screens, at the first exact location, up to
        /// the control center with Jabber connected.
        /// </summary>
        public static void LogIn(frmMain form, string user, string password)
        {
            ShowAssociation(form, user, password);
            C1Combo location = Field<C1Combo>(form, "cboLocation");
            for (int i = 0; location.Text.StartsWith("..."); i++)
            {
                location.SelectedIndex = i;
            }
            Click(form, "cmdSubmit_Click");
            Assert.True(WaitFor(() => Field<GroupBox>(form, "grpIncidents").Visible
                && CMCFManager.GetInstance().CMM.IsJabberConnected == ConnectionStatus.Connected), "control center");
        }

        /// <summary>Logs in up to the association screen, with its units and locations loaded.</summary>
        public static void ShowAssociation(frmMain form, string user, string password)
        {
            DropDisposedForms(CommonTasksManager.GetInstance(), CMCFManager.GetInstance().CMM, ContactList.getInstance());
            TypeLogin(form, user, password);
            // The combos still hold an earlier session's items: this login's association screen
            // is up once it shows and both combos are filled again.
            GroupBox association = Field<GroupBox>(form, "grpAssociation");
            C1Combo location = Field<C1Combo>(form, "cboLocation");
            C1Combo unit = Field<C1Combo>(form, "cboUnit");
            Assert.True(WaitFor(() => association.Visible && location.ListCount > 0 && unit.ListCount > 0
                && location.Text != RETRIEVING && unit.Text != RETRIEVING), "association screen");
        }

        /// <summary>Opens Preferences as File → Preferences does, once its providers are listed.</summary>
        public static frmConfigSettings OpenPreferences()
        {
            frmConfigSettings form = new frmConfigSettings(false, false, false, true);
            form.Show();
            Assert.True(WaitFor(() => Field<C1Combo>(form, "c1cboProvider").ListCount == 2), "providers listed");
            return form;
        }

        /// <summary>Logs out of the control center back to the login screen.</summary>
        public static void LogOut(frmMain form)
        {
            Click(form, "cmd_mnuLogout_Click");
            Assert.True(LoggedOut(form), "login screen");
        }

        /// <summary>Waits until the session has ended and the login screen waits again.</summary>
        public static bool LoggedOut(frmMain form)
        {
            return WaitFor(() => !Field<ExitProfile>(form, "myExitProfile").Exiting && form.Enabled
                && Field<GroupBox>(form, "grpLogin").Visible);
        }
    }
}
