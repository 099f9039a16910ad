/*
 * Exercises the ways a session ends in the control center: an explicit logout, an expired security
 * token, a switch of connection profile, and the saving and reloading of user preferences. Each
 * test reads the CMMController, Session and configuration singletons after the action. Tests that
 * change stored settings restore the earlier values in a finally block, so later tests start from
 * the same state.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using org.fentetix.client;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using Xunit;

namespace org.fentetix.tests
{
    [Collection("frmMain")]
    public class LogoutTests
    {
        [Fact]
        public void LogoutShowsReloginScreenAndTheNextLoginWorks()
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            using (frmMain form = new frmMain())
            {
                form.Show();
                Forms.LogIn(form, "jdoe", "patrol2024");

                Forms.LogOut(form);
                // After logout the token is empty and the username box cleared. The second login
                // on the same form shows that a new session still starts.
                Assert.Equal(ConnectionStatus.Disconnected, cmm.IsJabberConnected);
                Assert.Equal("", cmm.SecurityToken);
                Assert.Equal("", Forms.Field<TextBox>(form, "txtUsername").Text);

                Forms.LogIn(form, "jdoe", "patrol2024");
                Forms.LogOut(form);
            }
        }

        [Fact]
        public void ExpiredTokenShowsInactivityMessageUnlessTheUserLoggedOut()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Label message = Forms.Field<Label>(form, "lblPassErrorInfo");

                // The token-expired handler is invoked directly. Without a prior logout it returns
                // to the login screen with the inactivity message.
                Forms.Click(form, "CMM_SecurityTokenExpired");
                Assert.True(Forms.LoggedOut(form));
                Assert.Equal("Server logged you out due to inactivity.", message.Text);

                message.Text = "";
                // didLogout is set by reflection, as after a user's own logout. The same event
                // then leaves the message blank and resets the flag to false.
                form.GetType().GetField("didLogout", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
                Forms.Click(form, "CMM_SecurityTokenExpired");
                Assert.True(Forms.LoggedOut(form));
                Assert.Equal("", message.Text);
                Assert.False(Forms.Field<bool>(form, "didLogout"));
            }
        }

        [Fact]
        public void NewProfileLogsOutOnlyWhenTheProfileInUseDiffers()
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            // As in the messaging tests, disposed forms from earlier tests are cleared from Config
            // before this form is built.
            Forms.DropDisposedForms(typeof(Config));
            using (frmMain form = new frmMain())
            {
                form.Show();
                try
                {
                    // A non-empty token makes the session count as logged in.
                    cmm.SecurityToken = "token-of-a-logged-in-user";
                    Session.GetInstance().Update("org.fentetix.client.connectionProfile", Config.GetCurrentConnectionProfileName());
                    // Saving another profile while the session still uses the current one must
                    // neither start an exit nor clear the token.
                    Config.GetInstance().SaveNetworkSettings("Spare One", "127.0.0.1", "127.0.0.1:50001", "Manual|None");
                    Assert.False(Forms.Field<ExitProfile>(form, "myExitProfile").Exiting);
                    Assert.Equal("token-of-a-logged-in-user", cmm.SecurityToken);

                    // Saved from a modal pane, as Preferences does: the logout closes the pane and
                    // its ShowDialog returns.
                    Session.GetInstance().Update("org.fentetix.client.connectionProfile", "Spare One");
                    frmWorkPane dialog = new frmWorkPane(false, false, false, true, false);
                    dialog.Shown += delegate { Config.GetInstance().SaveNetworkSettings("Spare Two", "127.0.0.1", "127.0.0.1:50001", "Manual|None"); };
                    // DisplayWorkPane returns only after the dialog closes. The profile saved in
                    // Shown differs from the session's profile, so the logout disposes the dialog,
                    // goes back to login with the relogin message and clears the token.
                    WorkPaneManager.GetInstance().DisplayWorkPane(dialog);
                    Assert.True(dialog.IsDisposed);
                    Assert.True(Forms.LoggedOut(form));
                    Assert.Equal("Please Relogin with new profile.", Forms.Field<Label>(form, "lblPassErrorInfo").Text);
                    Assert.Equal("", cmm.SecurityToken);
                }
                finally
                {
                    // Cleanup resets the token and the session's profile and deletes both saved
                    // profiles.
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
            // The original values are captured here and written back in finally.
            int left = config.ControlCenterLeft, top = config.ControlCenterTop;
            bool showOffline = config.ShowOfflineContacts;
            try
            {
                config.ControlCenterLeft = 321;
                config.ControlCenterTop = 54;
                config.ShowOfflineContacts = !showOffline;
                // SaveUserPreferences stores the values and Initialize reloads the configuration,
                // as a restart would. The assertions read the reloaded values through GetInstance.
                config.SaveUserPreferences();

                ClientConfig.Initialize();

                Assert.Equal(321, ClientConfig.GetInstance().ControlCenterLeft);
                Assert.Equal(54, ClientConfig.GetInstance().ControlCenterTop);
                Assert.Equal(!showOffline, ClientConfig.GetInstance().ShowOfflineContacts);
            }
            finally
            {
                // The restore goes through the reloaded instance and saves again, so the stored
                // preferences end as they began.
                ClientConfig.GetInstance().ControlCenterLeft = left;
                ClientConfig.GetInstance().ControlCenterTop = top;
                ClientConfig.GetInstance().ShowOfflineContacts = showOffline;
                ClientConfig.GetInstance().SaveUserPreferences();
            }
        }
    }
}
