/*
 * Exercises password changes from the control center and from the expired-password screen, plus
 * the form's field checks and the login help window. Submit fills the change-password screen,
 * presses the login button's handler and returns the label text. The tests compare that text with
 * fixed messages or the server's rule text. A successful change alters the account on both the web
 * service and the Jabber server, so the first test sets both back in its finally block and ignores
 * the errors raised when nothing had changed.
 */
using System;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using org.fentetix.client;
using org.fentetix.client.ws.Security;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.cmm.fentetixIm;
using Xunit;

namespace org.fentetix.tests
{
    [Collection("frmMain")]
    public class PasswordTests
    {
        /// <summary>
        /// The server's refusal for a new password that breaks its rules, compared word for word.
        /// </summary>
        private const string RULES = "The new password must have at least 8 characters, with at least 2 digits and 2 letters.";

        /// <summary>Fills the change-password screen, presses Submit and returns the message shown.</summary>
        private static string Submit(frmMain form, string current, string newPassword, string confirm)
        {
            Forms.Field<TextBox>(form, "txtPassword").Text = current;
            Forms.Field<TextBox>(form, "txtNewPass").Text = newPassword;
            Forms.Field<TextBox>(form, "txtConfirmPass").Text = confirm;
            // The change-password screen reuses the login button, so its click handler submits the
            // form.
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
                    Forms.LogIn(form, "mlee", "medic2024");
                    Forms.Click(form, "cmd_mnuChangePassword_Click");
                    // The refusal and the control center come back on the UI thread, not on the work item's.
                    Thread ui = Thread.CurrentThread;
                    bool offThread = false;
                    // Each handler records whether any change ran on a thread other than this one.
                    Forms.Field<Label>(form, "lblPassErrorInfo").TextChanged += (s, e) => offThread |= Thread.CurrentThread != ui;
                    Forms.Field<GroupBox>(form, "grpIncidents").VisibleChanged += (s, e) => offThread |= Thread.CurrentThread != ui;
                    // The first new password has no digits, so the server refuses it. The second
                    // has 8 characters with 2 digits and 2 letters, so it is accepted.
                    Submit(form, "medic2024", "medicine", "medicine");
                    Assert.True(Forms.WaitFor(() => Forms.Field<Label>(form, "lblPassErrorInfo").Text == RULES), "server's rules shown");
                    Assert.False(offThread);
                    Submit(form, "medic2024", "medic2025", "medic2025");
                    Assert.True(Forms.WaitFor(() => Forms.Field<GroupBox>(form, "grpIncidents").Visible), "control center after the change");
                    Assert.False(offThread);
                    Forms.LogOut(form);

                    // After the change, the old password is refused and the new one logs in.
                    Forms.TypeLogin(form, "mlee", "medic2024");
                    Assert.True(Forms.WaitFor(() => Forms.Field<Label>(form, "lblPassErrorInfo").Text == "Invalid username or password."));
                    Forms.LogIn(form, "mlee", "medic2025");
                    Forms.LogOut(form);
                }
            }
            finally
            {
                // Each restore step is tried on its own, so a failed first step still reaches the
                // second.
                try
                {
                    // Sets the web-service account back from the new password to the old one.
                    new Security().ChangeExpiredPassword("mlee", "medic2025", "medic2024");
                }
                catch (SoapException)
                {
                    // not changed
                }
                // The change reached the Jabber account too.
                JabberConnection jabber = new JabberConnection("127.0.0.1", 5222, "localhost");
                try
                {
                    // Logging in with the new password and changing it back restores the Jabber
                    // account. The connection is closed either way.
                    jabber.Connect("mlee", "medic2025", null, false);
                    jabber.ChangePassword("mlee", "medic2024");
                }
                catch (InvalidOperationException)
                {
                    // not changed
                }
                finally
                {
                    jabber.Disconnect();
                }
            }
        }

        [Fact]
        public void ExpiredPasswordRefusalIsShownAndCancelEndsTheLogin()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                // This account's password has expired on the server, so the login ends on the
                // change screen with the expired notice.
                Forms.TypeLogin(form, "bjones", "oldpass11");
                Label info = Forms.Field<Label>(form, "lblPassErrorInfo");
                Assert.True(Forms.WaitFor(() => info.Text == "Your password has expired."), "expired password screen");

                // The server's refusal is shown on the UI thread, not on the work item's.
                Thread ui = Thread.CurrentThread;
                bool offThread = false;
                info.TextChanged += (s, e) => offThread |= Thread.CurrentThread != ui;
                // The new password has no digits, so the server's rules come back.
                Submit(form, "oldpass11", "password", "password");
                Assert.True(Forms.WaitFor(() => info.Text == RULES), "server's rules shown");
                Assert.False(offThread);

                // Cancel on the expired-password screen returns to the login screen.
                Forms.Click(form, "cmdCancel_Click");
                Assert.True(Forms.LoggedOut(form), "login screen");
            }
        }

        [Fact]
        public void ChangePasswordChecksEachFieldThenTheCurrentPassword()
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            string saved = cmm.Password;
            // The current-password check reads the controller's stored Password, so the test sets
            // it here and restores it in finally.
            cmm.Password = "patrol2024";
            try
            {
                using (frmMain form = new frmMain())
                {
                    form.Show();
                    Forms.Click(form, "cmd_mnuChangePassword_Click");
                    // A single space counts as empty. Each later call fills one more field, and
                    // the wrong current password is reported last, once every other field passes.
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
            // The form is built and its Load handler run without showing it. The test passes when
            // no exception is thrown.
            using (frmForgotPassword form = new frmForgotPassword())
            {
                // Under Mono the WebBrowser has no engine, so its Document stays null.
                Forms.Click(form, "frmForgotPassword_Load");
            }
        }
    }
}
