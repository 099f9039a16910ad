/*
 * Checks the Terminal ID page of Preferences: an administrator requests a terminal id and
 * registers VCIN and MILES, a plain user is refused, and the input checks run before any
 * registration. The field initializer captures the current terminal id, and Dispose writes it back
 * into connectionConfig.xml, because requesting an id saves a new one there. Most tests log in
 * through a real frmMain so that the page's background calls return the agency's ORIs and the
 * user's rights. Forms.WaitFor polls for their results.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1List;
using org.fentetix.client;
using org.fentetix.client.common;
using org.fentetix.client.query;
using org.fentetix.cmcf;
using Xunit;

namespace org.fentetix.tests
{
    /// <summary>
    /// Preferences → Connection Profile → Terminal ID. The terminal id is saved into the connection
    /// profile beside the tests; each test puts the one it found back.
    /// </summary>
    [Collection("frmMain")]
    public class TerminalIdTests : IDisposable
    {
        /// <summary>
        /// Read when xUnit constructs the class for a test, before the test body runs.
        /// </summary>
        private readonly string mySavedTerminalId = QueryManager.GetCurrentTerminalId();

        public void Dispose()
        {
            // Runs even when the test fails, because xUnit disposes the instance after every test.
            Config.WriteConfigProfile("serverProfile", "profileName", "profile", "connection", "terminalId", mySavedTerminalId,
                Config.ConfigFilesLocation + "connectionConfig.xml");
        }

        [Fact]
        public void AdministratorGetsTerminalIdAndRegistersBothSystems()
        {
            using (frmMain main = new frmMain())
            {
                main.Show();
                Forms.LogIn(main, "asmith", "admin2024");
                string terminalId;
                using (frmConfigSettings form = Forms.OpenPreferences())
                {
                    Label id = Forms.Field<Label>(form, "lblTerminalId");
                    Label msg = Forms.Field<Label>(form, "lblTerminalIdMsg");
                    C1Combo ori = Forms.Field<C1Combo>(form, "c1cboVcinOri");
                    // The agency's ORIs arrive, then the page is cleared for the registered systems.
                    Assert.True(Forms.WaitFor(() => id.Text.StartsWith("T") && ori.ListCount == 2 && ori.SelectedIndex == -1), "terminal id and ORIs");
                    // Kept to check that the registrations leave the id unchanged and that a fresh
                    // dialog shows the same id.
                    terminalId = id.Text;

                    Forms.Field<TextBox>(form, "txtVcinPid").Text = "VT1234";
                    // RC-ORI-2 is one of the two listed ORIs; the second dialog must select it
                    // again from the saved registration.
                    ori.SelectedValue = "RC-ORI-2";
                    Forms.Click(form, "cmdRegisterVcin_Click");
                    Assert.True(Forms.WaitFor(() => msg.Text == "VCIN Registered."));
                    Forms.Field<TextBox>(form, "txtMilesPid").Text = "MP12345678";
                    Forms.Click(form, "cmdRegisterMiles_Click");
                    Assert.True(Forms.WaitFor(() => msg.Text == "MILES Registered."));
                }
                Assert.Equal(terminalId, QueryManager.GetCurrentTerminalId());

                // Built directly rather than through OpenPreferences, so the TextChanged handler
                // is attached before Show starts loading the page.
                using (frmConfigSettings form = new frmConfigSettings(false, false, false, true))
                {
                    // The registered systems are shown at once, and again once the agency's ORIs
                    // are listed: only then is the saved ORI selected. Both are shown on the UI
                    // thread, one after the other, so their lists don't mix.
                    Label msg = Forms.Field<Label>(form, "lblTerminalIdMsg");
                    C1Combo ori = Forms.Field<C1Combo>(form, "c1cboVcinOri");
                    Thread ui = Thread.CurrentThread;
                    bool offThread = false;
                    // Flags any update of the message label to a Registered text made from a
                    // thread other than the test's UI thread.
                    msg.TextChanged += (s, e) => offThread |= msg.Text.StartsWith("Registered") && Thread.CurrentThread != ui;
                    form.Show();
                    Assert.True(Forms.WaitFor(() => msg.Text == "Registered: VCINSys, MILES" && "RC-ORI-2".Equals(ori.SelectedValue)), "registered systems and their ORI");
                    Assert.False(offThread);
                    Assert.Equal(terminalId, Forms.Field<Label>(form, "lblTerminalId").Text);
                    Assert.Equal("MP12345678", Forms.Field<TextBox>(form, "txtMilesPid").Text);
                }
                Forms.LogOut(main);
            }
        }

        [Fact]
        public void PlainUserIsRefusedWithTheReason()
        {
            using (frmMain main = new frmMain())
            {
                main.Show();
                Forms.LogIn(main, "jdoe", "patrol2024");
                using (frmConfigSettings form = Forms.OpenPreferences())
                {
                    // The ORI list filling shows the page's data has arrived; the refusal is
                    // checked only after that.
                    Assert.True(Forms.WaitFor(() => Forms.Field<C1Combo>(form, "c1cboVcinOri").ListCount == 2), "agency's ORIs");
                    // A condition that never holds turns WaitFor into a short pause, giving later
                    // updates time to reach the error label.
                    Forms.WaitFor(() => false, 300);
                    Assert.Equal("You are not an Administrator.", Forms.Field<Label>(form, "lblTermIdErrMsg").Text.Trim());
                    // All three groups stay disabled for a user who is not an administrator.
                    Assert.False(Forms.Field<GroupBox>(form, "grpUniqueId").Enabled);
                    Assert.False(Forms.Field<GroupBox>(form, "grpVcin").Enabled);
                    Assert.False(Forms.Field<GroupBox>(form, "grpMiles").Enabled);
                }
                Forms.LogOut(main);
            }
        }

        [Fact]
        public void RegisterChecksTerminalIdPidAndOri()
        {
            // The agency id is saved and set to RCPD for these checks, then restored in finally; a
            // missing id is restored as an empty string.
            object agency = Session.GetInstance().Get(Session.KeyAgencyId);
            Session.GetInstance().Update(Session.KeyAgencyId, "RCPD");
            try
            {
                using (frmConfigSettings form = new frmConfigSettings(false, false, false, true))
                {
                    form.Show();
                    Label error = Forms.Field<Label>(form, "lblTermIdErrMsg");
                    // With no terminal id, VCIN registration is refused before the PID or the ORI
                    // is looked at.
                    Forms.Field<Label>(form, "lblTerminalId").Text = "";
                    Forms.Click(form, "cmdRegisterVcin_Click");
                    Assert.Equal("Please request Terminal ID.", error.Text);
                    Forms.Field<GroupBox>(form, "grpUniqueId").Enabled = true; // off while nobody is logged in
                    Control request = Forms.Field<Control>(form, "cmdRequestTermId");
                    Assert.True(request.Enabled);
                    // OnClick is protected, so it is invoked by reflection to raise Click as a
                    // real press would. The button disabling itself shows that
                    // cmdRequestTermId_Click is attached to it.
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(request, new object[] { EventArgs.Empty });
                    Assert.False(request.Enabled); // its Click ran cmdRequestTermId_Click

                    // Each click fixes the previous complaint and exposes the next check, in
                    // order: terminal id, PID, ORI.
                    Forms.Field<Label>(form, "lblTerminalId").Text = "T00001";
                    Forms.Click(form, "cmdRegisterVcin_Click");
                    Assert.Equal("Please enter PID.", error.Text);
                    Forms.Field<TextBox>(form, "txtVcinPid").Text = "VT1234";
                    Forms.Click(form, "cmdRegisterVcin_Click");
                    Assert.Equal("Please select ORI.", error.Text);

                    // This PID has nine characters, one short of the ten that MILES requires; the
                    // administrator test registers MP12345678, which has ten.
                    Forms.Field<TextBox>(form, "txtMilesPid").Text = "MP1234567";
                    Forms.Click(form, "cmdRegisterMiles_Click");
                    Assert.Equal("PID must be 10 characters.", error.Text);
                }
            }
            finally
            {
                Session.GetInstance().Update(Session.KeyAgencyId, agency ?? "");
            }
        }
    }
}
