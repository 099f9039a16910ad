/*
 * Covers logging in through the control center: a successful login with its network status, a
 * refused password, an association without a location, and the CMM's connection monitor and
 * connection provider. The CMMController is one shared instance from CMCFManager. Tests read its
 * connection states directly and restore them by logging out or in finally blocks. Private members
 * are driven through the Forms helpers and reflection. Extra threads check that status reports
 * raised off the UI thread reach the status bar on the UI thread.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1List;
using org.fentetix.client;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using Xunit;

namespace org.fentetix.tests
{
    [Collection("frmMain")]
    public class LoginTests
    {
        [Fact]
        public void LoginReachesControlCenterWithJabber()
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            using (frmMain form = new frmMain())
            {
                form.Show();
                Forms.LogIn(form, "jdoe", "patrol2024");
                // The status strip's tooltip comes from the form's private ToolTip component and
                // lists the state of each connection.
                string toolTip = Forms.Field<ToolTip>(form, "myNetworkStatusToolTip").GetToolTip(Forms.Field<StatusStrip>(form, "statusStrip1"));
                Assert.Contains("Jabber: Connected", toolTip);
                Assert.Equal(ConnectionStatus.Connected, cmm.IsWebServicesConnected);

                // The connection monitor reports from its own thread; the status bar is redrawn on
                // the UI thread.
                Thread ui = Thread.CurrentThread;
                bool redrawn = false, offThread = false;
                Forms.Field<StatusStrip>(form, "statusStrip1").Invalidated += (s, e) =>
                {
                    redrawn = true;
                    // The flag is OR-ed so that a single off-thread redraw among several stays
                    // recorded.
                    offThread |= Thread.CurrentThread != ui;
                };
                // PingServer is private and takes one argument, passed as null. Running it on a
                // new thread reproduces a report coming from the monitor's own thread.
                Thread monitor = new Thread(() => cmm.GetType().GetMethod("PingServer", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cmm, new object[] { null }));
                monitor.Start();
                // Waiting for both the thread to end and a redraw keeps the flag from being read
                // before the marshalled invalidation runs.
                Assert.True(Forms.WaitFor(() => !monitor.IsAlive && redrawn));
                Assert.False(offThread);

                Forms.LogOut(form);
                // Logging out must also drop the Jabber connection.
                Assert.Equal(ConnectionStatus.Disconnected, cmm.IsJabberConnected);
            }
        }

        [Fact]
        public void WrongPasswordShowsServerMessageAndAllowsRetry()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Forms.TypeLogin(form, "jdoe", "wrong");
                // The password box is enabled again once the server's refusal comes back, so its
                // state shows that the attempt has finished.
                Assert.True(Forms.WaitFor(() => Forms.Field<TextBox>(form, "txtPassword").Enabled));
                Assert.Equal("Invalid username or password.", Forms.Field<Label>(form, "lblPassErrorInfo").Text);
                // The login button is enabled again, so the user can retry.
                Assert.True(Forms.Field<Control>(form, "cmdLogin").Enabled);
            }
        }

        [Fact]
        public void AssociationWithoutALocationAsksForOne()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Forms.ShowAssociation(form, "jdoe", "patrol2024");
                // An agency without locations leaves the location list empty.
                Forms.Field<C1Combo>(form, "cboLocation").DataSource = new ListItem[0];
                // Submitting with no location keeps the association group enabled and shows a
                // prompt instead of going on.
                Forms.Click(form, "cmdSubmit_Click");
                Assert.Equal("Please select exact location.", Forms.Field<Label>(form, "lblAssociationErrInfo").Text);
                Assert.True(Forms.Field<GroupBox>(form, "grpAssociation").Enabled);
                Forms.LogOut(form);
            }
        }

        [Fact]
        public void ConnectionMonitorReportsRoundTripOnceConnected()
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            // -2 marks that no report has arrived yet, and the wait ends at the first change. A
            // real report is checked to be 0 or more.
            long roundTrip = -2;
            CMMController.NetworkConnectionStatusEventHandler handler = (s, e) => roundTrip = e.RoundTripTime;
            cmm.OnNetworkConnectionStatusChanged += handler;
            try
            {
                // The test expects that marking the provider connected leads to a status report
                // carrying a round-trip time.
                cmm.IsConnectionProviderConnected = ConnectionStatus.Connected;
                Assert.True(Forms.WaitFor(() => roundTrip != -2));
                // The bounds are inclusive, so a threshold of 500 accepts 0 through 500.
                Assert.InRange(roundTrip, 0, Config.GetInstance().SlowConnectionThreshold);
            }
            finally
            {
                cmm.OnNetworkConnectionStatusChanged -= handler;
                // Bringing the provider down leaves the shared controller disconnected for the
                // next test.
                cmm.BringDownConnectionProvider();
            }
        }

        [Fact]
        public void StandInProviderIsLoadedFromBesideTheProgram()
        {
            CMMController cmm = CMCFManager.GetInstance().CMM;
            // The provider list is read first. Find returns the entry whose ProviderDLL matches
            // that file name, or null if none does.
            cmm.LoadConnectionProviderList();
            cmm.BringUpConnectionProvider(cmm.ConnectionProviderList.Find(p => p.ProviderDLL == "StubProvider.dll"));
            Assert.Equal(ConnectionStatus.Connected, cmm.IsConnectionProviderConnected);
            cmm.BringDownConnectionProvider();
            Assert.Equal(ConnectionStatus.Disconnected, cmm.IsConnectionProviderConnected);
        }
    }
}
