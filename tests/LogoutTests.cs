using System;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1List;
using org.fentetix.client;
using org.fentetix.client.common;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using Xunit;

namespace org.fentetix.tests
{
    [Collection("frmMain")]
    public class LogoutTests
    {
        // frmMain instances of earlier tests stay subscribed to singleton and static events after
        // Dispose; they are dropped so that only the form under test answers.
        private static void DropDisposedForms(Type type, object owner, string eventName)
        {
            FieldInfo field = type.GetField(eventName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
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

        private static void LoginToControlCenter(frmMain form)
        {
            Forms.Field<TextBox>(form, "txtUsername").Text = "jdoe";
            Forms.Field<TextBox>(form, "txtPassword").Text = "patrol2024";
            Forms.Click(form, "cmdLogin_Click");
            C1Combo location = Forms.Field<C1Combo>(form, "cboLocation");
            Assert.True(Forms.WaitFor(() => location.ListCount > 0 && Forms.Field<C1Combo>(form, "cboUnit").ListCount > 0));
            for (int i = 0; location.Text.StartsWith("..."); i++)
            {
                location.SelectedIndex = i;
            }
            Forms.Click(form, "cmdSubmit_Click");
            Assert.True(Forms.WaitFor(() => Forms.Field<GroupBox>(form, "grpIncidents").Visible
                && CMCFManager.GetInstance().CMM.IsJabberConnected == ConnectionStatus.Connected));
        }

        private static bool ExitDone(frmMain form)
        {
            return Forms.WaitFor(() => !Forms.Field<ExitProfile>(form, "myExitProfile").Exiting && form.Enabled
                && Forms.Field<GroupBox>(form, "grpLogin").Visible);
        }

        [Fact]
        public void LogoutShowsReloginScreenAndTheNextLoginWorks()
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            DropDisposedForms(typeof(CommonTasksManager), CommonTasksManager.GetInstance(), "LocationsRefreshed");
            using (frmMain form = new frmMain())
            {
                form.Show();
                LoginToControlCenter(form);

                Forms.Click(form, "cmd_mnuLogout_Click");
                Assert.True(ExitDone(form));
                Assert.Equal(ConnectionStatus.Disconnected, cmm.IsJabberConnected);
                Assert.Equal("", cmm.SecurityToken);
                Assert.Equal("", Forms.Field<TextBox>(form, "txtUsername").Text);

                LoginToControlCenter(form);
                Forms.Click(form, "cmd_mnuLogout_Click");
                Assert.True(ExitDone(form));
            }
        }

        [Fact]
        public void ExpiredTokenShowsInactivityMessageUnlessTheUserLoggedOut()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Label message = Forms.Field<Label>(form, "lblPassErrorInfo");

                Forms.Click(form, "CMM_SecurityTokenExpired");
                Assert.True(ExitDone(form));
                Assert.Equal("Server logged you out due to inactivity.", message.Text);

                message.Text = "";
                form.GetType().GetField("didLogout", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
                Forms.Click(form, "CMM_SecurityTokenExpired");
                Assert.True(ExitDone(form));
                Assert.Equal("", message.Text);
                Assert.False(Forms.Field<bool>(form, "didLogout"));
            }
        }

        [Fact]
        public void NewProfileLogsOutOnlyWhenTheProfileInUseDiffers()
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            DropDisposedForms(typeof(Config), null, "SettingChanged");
            using (frmMain form = new frmMain())
            {
                form.Show();
                try
                {
                    cmm.SecurityToken = "token-of-a-logged-in-user";
                    Session.GetInstance().Update("org.fentetix.client.connectionProfile", Config.GetCurrentConnectionProfileName());
                    Config.GetInstance().SaveNetworkSettings("Spare One", "127.0.0.1", "127.0.0.1:50001", "Manual|None");
                    Assert.False(Forms.Field<ExitProfile>(form, "myExitProfile").Exiting);
                    Assert.Equal("token-of-a-logged-in-user", cmm.SecurityToken);

                    Session.GetInstance().Update("org.fentetix.client.connectionProfile", "Spare One");
                    Config.GetInstance().SaveNetworkSettings("Spare Two", "127.0.0.1", "127.0.0.1:50001", "Manual|None");
                    Assert.True(ExitDone(form));
                    Assert.Equal("Please Relogin with new profile.", Forms.Field<Label>(form, "lblPassErrorInfo").Text);
                    Assert.Equal("", cmm.SecurityToken);
                }
                finally
                {
                    cmm.SecurityToken = "";
                    Session.GetInstance().Update("org.fentetix.client.connectionProfile", "");
                    Config.GetInstance().DeleteNetworkProfile("Spare One");
                    Config.GetInstance().DeleteNetworkProfile("Spare Two");
                }
            }
        }

        [Fact]
        public void UserPreferencesAreReadBackAfterARestart()
        {
            ClientConfig config = ClientConfig.GetInstance();
            int left = config.ControlCenterLeft, top = config.ControlCenterTop;
            bool showOffline = config.ShowOfflineContacts;
            try
            {
                config.ControlCenterLeft = 321;
                config.ControlCenterTop = 54;
                config.ShowOfflineContacts = !showOffline;
                config.SaveUserPreferences();

                ClientConfig.Initialize();

                Assert.Equal(321, ClientConfig.GetInstance().ControlCenterLeft);
                Assert.Equal(54, ClientConfig.GetInstance().ControlCenterTop);
                Assert.Equal(!showOffline, ClientConfig.GetInstance().ShowOfflineContacts);
            }
            finally
            {
                ClientConfig.GetInstance().ControlCenterLeft = left;
                ClientConfig.GetInstance().ControlCenterTop = top;
                ClientConfig.GetInstance().ShowOfflineContacts = showOffline;
                ClientConfig.GetInstance().SaveUserPreferences();
            }
        }
    }
}
