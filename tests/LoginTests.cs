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
    public class LoginTests
    {
        internal static void TypeLogin(frmMain form, string user, string password)
        {
            Forms.Field<TextBox>(form, "txtUsername").Text = user;
            Forms.Field<TextBox>(form, "txtPassword").Text = password;
            Forms.Click(form, "cmdLogin_Click");
        }

        // The program has one frmMain for its lifetime; the disposed forms of earlier tests stay
        // subscribed to LocationsRefreshed, and the first one's failing Invoke stops the event.
        internal static void DropDisposedFormsFromLocationsRefreshed()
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

        [Fact]
        public void LoginReachesControlCenterWithJabber()
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            DropDisposedFormsFromLocationsRefreshed();
            using (frmMain form = new frmMain())
            {
                form.Show();
                TypeLogin(form, "jdoe", "patrol2024");
                C1Combo location = Forms.Field<C1Combo>(form, "cboLocation");
                C1Combo unit = Forms.Field<C1Combo>(form, "cboUnit");
                Assert.True(Forms.WaitFor(() => location.ListCount > 0 && unit.ListCount > 0));
                for (int i = 0; location.Text.StartsWith("..."); i++)
                {
                    location.SelectedIndex = i;
                }
                Forms.Click(form, "cmdSubmit_Click");

                Assert.True(Forms.WaitFor(() => Forms.Field<GroupBox>(form, "grpIncidents").Visible && cmm.IsJabberConnected == ConnectionStatus.Connected));
                string toolTip = Forms.Field<ToolTip>(form, "myNetworkStatusToolTip").GetToolTip(Forms.Field<StatusStrip>(form, "statusStrip1"));
                Assert.Contains("Jabber: Connected", toolTip);
                Assert.Equal(ConnectionStatus.Connected, cmm.IsWebServicesConnected);

                Forms.Click(form, "cmd_mnuLogout_Click");
                Assert.True(Forms.WaitFor(() => form.Enabled && Forms.Field<GroupBox>(form, "grpLogin").Visible));
                Assert.Equal(ConnectionStatus.Disconnected, cmm.IsJabberConnected);
            }
        }

        [Fact]
        public void WrongPasswordShowsServerMessageAndAllowsRetry()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                TypeLogin(form, "jdoe", "wrong");
                Assert.True(Forms.WaitFor(() => Forms.Field<TextBox>(form, "txtPassword").Enabled));
                Assert.Equal("Invalid username or password.", Forms.Field<Label>(form, "lblPassErrorInfo").Text);
                Assert.True(Forms.Field<Control>(form, "cmdLogin").Enabled);
            }
        }

        [Fact]
        public void ConnectionMonitorReportsRoundTripOnceConnected()
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            long roundTrip = -2;
            CMMController.NetworkConnectionStatusEventHandler handler = (s, e) => roundTrip = e.RoundTripTime;
            cmm.OnNetworkConnectionStatusChanged += handler;
            try
            {
                cmm.IsConnectionProviderConnected = ConnectionStatus.Connected;
                Assert.True(Forms.WaitFor(() => roundTrip != -2));
                Assert.InRange(roundTrip, 0, Config.GetInstance().SlowConnectionThreshold);
            }
            finally
            {
                cmm.OnNetworkConnectionStatusChanged -= handler;
                cmm.BringDownConnectionProvider();
            }
        }

        [Fact]
        public void StandInProviderIsLoadedFromBesideTheProgram()
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            cmm.LoadConnectionProviderList();
            cmm.BringUpConnectionProvider(cmm.ConnectionProviderList.Find(p => p.ProviderDLL == "StubProvider.dll"));
            Assert.Equal(ConnectionStatus.Connected, cmm.IsConnectionProviderConnected);
            cmm.BringDownConnectionProvider();
            Assert.Equal(ConnectionStatus.Disconnected, cmm.IsConnectionProviderConnected);
        }
    }
}
