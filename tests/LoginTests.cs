using System;
using System.Windows.Forms;
using org.fentetix.client;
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
                string toolTip = Forms.Field<ToolTip>(form, "myNetworkStatusToolTip").GetToolTip(Forms.Field<StatusStrip>(form, "statusStrip1"));
                Assert.Contains("Jabber: Connected", toolTip);
                Assert.Equal(ConnectionStatus.Connected, cmm.IsWebServicesConnected);

                Forms.LogOut(form);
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
