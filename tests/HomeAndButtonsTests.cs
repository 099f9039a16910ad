/*
 * Drives the control center form through its pane buttons and function keys, then checks what the
 * button and work-pane managers report. Each test builds and shows a frmMain and acts on it in one
 * of three ways: clicking a panel button, calling HandleFunctionKeyPress, or invoking a private
 * handler through reflection. It then reads the ButtonManager, WorkPaneManager and Session
 * singletons. Those singletons outlive each form, so the tests share the frmMain collection and
 * never run at the same time.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Command;
using org.fentetix.client;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.query;
using org.fentetix.cmcf;
using Xunit;

namespace org.fentetix.tests
{
    /// <summary>
    /// The control center's pane buttons, the function keys and the window modes.
    /// </summary>
    [Collection("frmMain")]
    public class HomeAndButtonsTests
    {
        /// <summary>
        /// Finds a button on the main button panel by its visible text and returns the first match,
        /// or null when no control has that caption. A wrong caption therefore shows up as a
        /// NullReferenceException at the caller's PerformClick.
        /// </summary>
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
                form.Show();
                Forms.LogIn(form, "jdoe", "patrol2024");
                PanelButton(form, "Home").PerformClick();

                // The pane is fetched from the button manager, which holds each button's window.
                // The next assertion expects the Home button to stay down while its pane shows.
                frmHome home = (frmHome)ButtonManager.GetInstance().GetButtonWindow(ButtonTypes.Home);
                Assert.True(home.Visible);
                Assert.False(ButtonManager.GetInstance().IsUp(ButtonTypes.Home));
                // The welcome and agency texts fill the pane's private StringBuilders after the
                // pane opens, so the test polls with WaitFor instead of reading them once.
                Assert.True(Forms.WaitFor(() => Forms.Field<StringBuilder>(home, "myWebSysContent").ToString().Contains("Welcome to FenteTix")
                    && Forms.Field<StringBuilder>(home, "myWebAgencyContent").ToString().Contains("Roll call")));

                // OnKeyUp is not public, so reflection calls it with an F9 key. The pane must hide
                // and its button come back up.
                home.GetType().GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(home, new object[] { new KeyEventArgs(Keys.F9) });
                Assert.False(home.Visible);
                Assert.True(ButtonManager.GetInstance().IsUp(ButtonTypes.Home));

                Forms.LogOut(form);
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
                // Records the last mode the work-pane manager raises. It starts at NORMAL, so if
                // no event arrives the Full check fails.
                WorkPaneManager.GetInstance().WindowModeChanged += (s, e) => reported = e.CurrentWindowMode;

                form.HandleFunctionKeyPress(new KeyEventArgs(Keys.F11));
                Assert.Equal(WindowMode.Full, reported);
                Assert.Equal(WindowMode.DATA_PANE_MAX, Session.GetInstance()["org.fentetix.client.gui.winMode"]);
                Assert.True(Forms.Field<C1Command>(form, "sub_mnuMax").Pressed);
                // In full mode the pane spans from the form's right edge to the right of the
                // screen's working area. For example, a form ending at x 400 on a 1920-wide
                // working area gives a pane 1520 wide.
                Assert.Equal(Screen.FromControl(form).WorkingArea.Right - form.Right, pane.Width);

                // A second F11 toggles back and restores the width captured before the first
                // press.
                form.HandleFunctionKeyPress(new KeyEventArgs(Keys.F11));
                Assert.Equal(WindowMode.None, reported);
                Assert.Equal(normalWidth, pane.Width);

                // Min is reached through the menu item's click handler, not a key. It hides the
                // pane instead of resizing it.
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
                // The buttons are enabled without a login, so the function keys have buttons to
                // click.
                ButtonManager.GetInstance().EnableButtons();

                KeyEventArgs f8 = new KeyEventArgs(Keys.F8);
                // F8 clicks the panel button at its position, here Query. Handled is set so the
                // key goes no further.
                form.HandleFunctionKeyPress(f8);
                Assert.True(f8.Handled);
                Assert.True(ButtonManager.GetInstance().GetButtonWindow(ButtonTypes.Query) is frmQuery);
                Assert.False(ButtonManager.GetInstance().IsUp(ButtonTypes.Query));

                // F12 is the sixth button; with four configured it does nothing.
                KeyEventArgs f12 = new KeyEventArgs(Keys.F12);
                form.HandleFunctionKeyPress(f12);
                Assert.True(f12.Handled);
                // Even a key with no button is marked handled. The single work pane left is the
                // Query pane from F8, so no new pane opened.
                Assert.Single(WorkPaneManager.GetInstance().WorkPanes);
            }
        }
    }
}
