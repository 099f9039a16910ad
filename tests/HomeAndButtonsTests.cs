using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1List;
using org.fentetix.client;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.query;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using Xunit;

namespace org.fentetix.tests
{
    /// <summary>
    /// The control center's pane buttons, the function keys and the window modes.
    /// </summary>
    [Collection("frmMain")]
    public class HomeAndButtonsTests
    {
        // Disposed forms of earlier tests stay subscribed to LocationsRefreshed; the first one's
        // failing Invoke would stop the event (see LoginTests).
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

        /// <summary>Logs jdoe in to the control center, with Jabber connected.</summary>
        internal static void LogIn(frmMain form)
        {
            DropDisposedFormsFromLocationsRefreshed();
            form.Show();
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

        internal static Button PanelButton(frmMain form, string caption)
        {
            foreach (Control control in form.MainButtonPanel.Controls)
            {
                if (control.Text == caption)
                {
                    return (Button)control;
                }
            }
            return null;
        }

        [Fact]
        public void HomeButtonOpensHomePaneWithMessagesAndF9InThePaneClosesIt()
        {
            using (frmMain form = new frmMain())
            {
                LogIn(form);
                PanelButton(form, "Home").PerformClick();

                frmHome home = (frmHome)ButtonManager.GetInstance().GetButtonWindow(ButtonTypes.Home);
                Assert.True(home.Visible);
                Assert.False(ButtonManager.GetInstance().IsUp(ButtonTypes.Home));
                Assert.True(Forms.WaitFor(() => Forms.Field<StringBuilder>(home, "myWebSysContent").ToString().Contains("Welcome to FenteTix")
                    && Forms.Field<StringBuilder>(home, "myWebAgencyContent").ToString().Contains("Roll call")));

                home.GetType().GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(home, new object[] { new KeyEventArgs(Keys.F9) });
                Assert.False(home.Visible);
                Assert.True(ButtonManager.GetInstance().IsUp(ButtonTypes.Home));

                Forms.Click(form, "cmd_mnuLogout_Click");
                Assert.True(Forms.WaitFor(() => form.Enabled && Forms.Field<GroupBox>(form, "grpLogin").Visible));
            }
        }

        [Fact]
        public void F11SpreadsTheDockedPaneAndMinHidesIt()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Form pane = ButtonManager.GetInstance().SwitchToButtonPane(ButtonTypes.Query);
                int normalWidth = pane.Width;
                WindowMode reported = WindowMode.NORMAL;
                WorkPaneManager.GetInstance().WindowModeChanged += (s, e) => reported = e.CurrentWindowMode;

                form.HandleFunctionKeyPress(new KeyEventArgs(Keys.F11));
                Assert.Equal(WindowMode.Full, reported);
                Assert.Equal(WindowMode.DATA_PANE_MAX, Session.GetInstance()["org.fentetix.client.gui.winMode"]);
                Assert.True(Forms.Field<C1Command>(form, "sub_mnuMax").Pressed);
                Assert.Equal(Screen.FromControl(form).WorkingArea.Right - form.Right, pane.Width);

                form.HandleFunctionKeyPress(new KeyEventArgs(Keys.F11));
                Assert.Equal(WindowMode.None, reported);
                Assert.Equal(normalWidth, pane.Width);

                Forms.Click(form, "sub_mnuMin_Click");
                Assert.Equal(WindowMode.DATA_PANE_MIN, Session.GetInstance()["org.fentetix.client.gui.winMode"]);
                Assert.False(pane.Visible);
            }
        }

        [Fact]
        public void FunctionKeysClickTheButtonAtTheirPositionOnThePanel()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                ButtonManager.GetInstance().EnableButtons();

                KeyEventArgs f8 = new KeyEventArgs(Keys.F8);
                form.HandleFunctionKeyPress(f8);
                Assert.True(f8.Handled);
                Assert.True(ButtonManager.GetInstance().GetButtonWindow(ButtonTypes.Query) is frmQuery);
                Assert.False(ButtonManager.GetInstance().IsUp(ButtonTypes.Query));

                // F12 is the sixth button; with four configured it does nothing.
                KeyEventArgs f12 = new KeyEventArgs(Keys.F12);
                form.HandleFunctionKeyPress(f12);
                Assert.True(f12.Handled);
                Assert.Single(WorkPaneManager.GetInstance().WorkPanes);
            }
        }
    }
}
