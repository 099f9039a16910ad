using System;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using C1.Win.C1List;
using org.fentetix.client;
using org.fentetix.client.common;
using org.fentetix.client.ws.Security;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using Xunit;

namespace org.fentetix.tests
{
    [Collection("frmMain")]
    public class PasswordTests
    {
        private const string RULES = "The new password must have at least 8 characters, with at least 2 digits and 2 letters.";

        /// <summary>Logs in through the login and association screens up to the control center.</summary>
        internal static void LogIn(frmMain form, string user, string password)
        {
            DropDisposedFormsFromLocationsRefreshed();
            TypeLogin(form, user, password);
            C1Combo location = Forms.Field<C1Combo>(form, "cboLocation");
            Assert.True(Forms.WaitFor(() => location.ListCount > 0 && Forms.Field<C1Combo>(form, "cboUnit").ListCount > 0), "association screen");
            for (int i = 0; location.Text.StartsWith("..."); i++)
            {
                location.SelectedIndex = i;
            }
            Forms.Click(form, "cmdSubmit_Click");
            Assert.True(Forms.WaitFor(() => Forms.Field<GroupBox>(form, "grpIncidents").Visible), "control center");
        }

        // The program has one frmMain for its lifetime; the disposed forms of earlier tests stay
        // subscribed to LocationsRefreshed, and the first one's failing Invoke stops the event.
        private static void DropDisposedFormsFromLocationsRefreshed()
        {
            FieldInfo field = typeof(CommonTasksManager).GetField("LocationsRefreshed", BindingFlags.Instance | BindingFlags.NonPublic);
            Delegate handlers = (Delegate)field.GetValue(CommonTasksManager.GetInstance());
            foreach (Delegate handler in handlers?.GetInvocationList() ?? new Delegate[0])
            {
                if (((Form)handler.Target).IsDisposed)
                {
                    handlers = Delegate.Remove(handlers, handler);
                }
            }
            field.SetValue(CommonTasksManager.GetInstance(), handlers);
        }

        internal static void LogOut(frmMain form)
        {
            Forms.Click(form, "cmd_mnuLogout_Click");
            Assert.True(Forms.WaitFor(() => form.Enabled && Forms.Field<GroupBox>(form, "grpLogin").Visible), "login screen");
        }

        private static void TypeLogin(frmMain form, string user, string password)
        {
            Forms.Field<TextBox>(form, "txtUsername").Text = user;
            Forms.Field<TextBox>(form, "txtPassword").Text = password;
            Forms.Click(form, "cmdLogin_Click");
        }

        /// <summary>Fills the change-password screen, presses Submit and returns the message shown.</summary>
        private static string Submit(frmMain form, string current, string newPassword, string confirm)
        {
            Forms.Field<TextBox>(form, "txtPassword").Text = current;
            Forms.Field<TextBox>(form, "txtNewPass").Text = newPassword;
            Forms.Field<TextBox>(form, "txtConfirmPass").Text = confirm;
            Forms.Click(form, "cmdLogin_Click");
            return Forms.Field<Label>(form, "lblPassErrorInfo").Text;
        }

        [Fact]
        public void ChangedPasswordWorksAtNextLoginAndOldOneIsRefused()
        {
            try
            {
                using (frmMain form = new frmMain())
                {
                    form.Show();
                    LogIn(form, "mlee", "medic2024");
                    Forms.Click(form, "cmd_mnuChangePassword_Click");
                    Submit(form, "medic2024", "medicine", "medicine");
                    Assert.True(Forms.WaitFor(() => Forms.Field<Label>(form, "lblPassErrorInfo").Text == RULES), "server's rules shown");

                    Submit(form, "medic2024", "medic2025", "medic2025");
                    Assert.True(Forms.WaitFor(() => Forms.Field<GroupBox>(form, "grpIncidents").Visible), "control center after the change");
                    LogOut(form);

                    TypeLogin(form, "mlee", "medic2024");
                    Assert.True(Forms.WaitFor(() => Forms.Field<Label>(form, "lblPassErrorInfo").Text == "Invalid username or password."));
                    LogIn(form, "mlee", "medic2025");
                    LogOut(form);
                }
            }
            finally
            {
                try
                {
                    new Security().ChangeExpiredPassword("mlee", "medic2025", "medic2024");
                }
                catch (SoapException)
                {
                    // not changed
                }
            }
        }

        [Fact]
        public void ChangePasswordChecksEachFieldThenTheCurrentPassword()
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            string saved = cmm.Password;
            cmm.Password = "patrol2024";
            try
            {
                using (frmMain form = new frmMain())
                {
                    form.Show();
                    Forms.Click(form, "cmd_mnuChangePassword_Click");
                    Assert.Equal("Please enter 'Current Password'.", Submit(form, " ", "patrol2025", "patrol2025"));
                    Assert.Equal("Please enter 'New Password'.", Submit(form, "patrol2024", "", "patrol2025"));
                    Assert.Equal("Please enter 'Confirm New Password'.", Submit(form, "patrol2024", "patrol2025", ""));
                    Assert.Equal("'New Password' and 'Confirm New Password' don't match.", Submit(form, "patrol2024", "patrol2025", "patrol2026"));
                    Assert.Equal("'Current Password' is incorrect.", Submit(form, "patrol2023", "patrol2025", "patrol2025"));
                }
            }
            finally
            {
                cmm.Password = saved;
            }
        }

        [Fact]
        public void LoginHelpLoadsWhenTheBrowserHasNoDocument()
        {
            using (frmForgotPassword form = new frmForgotPassword())
            {
                // Under Mono the WebBrowser has no engine, so its Document stays null.
                Forms.Click(form, "frmForgotPassword_Load");
            }
        }
    }
}
