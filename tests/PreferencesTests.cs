/*
 * Drives the Preferences dialog (frmConfigSettings) and the Config and ClientConfig singletons it
 * writes. The tests check that connection profiles are validated, saved, made current, reopened
 * and deleted, that opening the dialog leaves the color scheme and theme alone, that GPS and
 * messaging settings round-trip, and that a failed save is reported. xUnit builds a new instance
 * for every test, so the constructor copies the whole config folder to a fresh temporary folder,
 * and Dispose rebuilds the live folder from that copy and reloads ClientConfig. This lets each
 * test write settings freely. Message boxes the dialog raises are closed by a polling timer from
 * AnswerMessageBox, because an unanswered modal box would block the test.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1List;
using org.fentetix.client;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.cmcf.gis;
using org.fentetix.cmcf.gis.gps;
using Xunit;

namespace org.fentetix.tests
{
    /// <summary>
    /// Preferences (frmConfigSettings) opened before login, as File → Preferences opens it. Each
    /// test works on the config folder beside the tests and puts it back afterwards.
    /// </summary>
    [Collection("frmMain")]
    public class PreferencesTests : IDisposable
    {
        /// <summary>
        /// The live config folder. Dispose deletes it and rebuilds it, so it must be the folder the
        /// application reads.
        /// </summary>
        private readonly string myConfigDir = Config.ConfigFilesLocation;
        /// <summary>
        /// The GUID in the name gives each test instance its own backup folder, so backups from
        /// different tests never share a path.
        /// </summary>
        private readonly string myBackupDir = Path.Combine(Path.GetTempPath(), "prefs-tests-" + Guid.NewGuid());

        public PreferencesTests()
        {
            // The backup is taken before any test code runs, so Dispose can restore the folder as
            // it was.
            Copy(myConfigDir, myBackupDir);
            // Opened before login: a session that a failed earlier test left open would make
            // <NEW> ask first whether to log out and in again (a message box nobody answers).
            CMCFManager.GetInstance().CMM.SecurityToken = "";
        }

        public void Dispose()
        {
            // The live folder is deleted first so that files a test added disappear too, not only
            // the files it changed. Copy then recreates the folder from the backup.
            Directory.Delete(myConfigDir, true);
            Copy(myBackupDir, myConfigDir);
            Directory.Delete(myBackupDir, true);
            // Reloads the restored files into the ClientConfig singleton, so its in-memory values
            // do not carry one test's settings into the next.
            ClientConfig.GetInstance().GetConfig();
        }

        /// <summary>
        /// Copies a folder tree recursively by swapping each path's leading `from` for `to`, and
        /// overwrites files that already exist.
        /// </summary>
        private static void Copy(string from, string to)
        {
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
            {
                // Trimming the trailing separator lets the prefix match whether or not the folder
                // path ends in one. For example, from C:\cfg\ and subfolder C:\cfg\maps, the
                // target is to\maps.
                Directory.CreateDirectory(dir.Replace(from.TrimEnd(Path.DirectorySeparatorChar), to));
            }
            // `to` is created on its own because the loop above creates nothing when the source
            // has no subfolders, and top-level files still need a target folder.
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                File.Copy(file, file.Replace(from.TrimEnd(Path.DirectorySeparatorChar), to), true);
            }
        }

        /// <summary>Answers the next message box with its first button (Yes / OK).</summary>
        private static Timer AnswerMessageBox(Form owner)
        {
            // A Windows Forms timer ticks on the UI message loop, so it still fires while the
            // dialog's modal message box runs its own loop.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    // Any modal form other than the owner is taken to be the message box. The
                    // timer stops before clicking, so the same box is not clicked twice and the
                    // caller can read Enabled to see whether a box appeared.
                    if (open != owner && open.Modal)
                    {
                        timer.Stop();
                        ((IButtonControl)open.AcceptButton).PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
            // The caller disposes the timer, which stops it if no box ever appeared.
            return timer;
        }

        /// <summary>
        /// Creates a profile through the dialog and checks what Config saved and that the profile
        /// became current. It then reopens the dialog, checks the profile is selected there, and
        /// deletes it.
        /// </summary>
        [Fact]
        public void NewProfileIsAppliedReopenedAndDeleted()
        {
            using (frmConfigSettings form = Forms.OpenPreferences())
            {
                Forms.Field<C1Combo>(form, "c1cboProfile").SelectedValue = "<NEW>";
                Forms.Field<TextBox>(form, "txtProfileName").Text = "Field Office";
                // The provider at index 1 is the one whose ConfigName is asserted after the dialog
                // closes.
                Forms.Field<C1Combo>(form, "c1cboProvider").SelectedIndex = 1;
                Forms.Click(form, "cmdApply_Click");
                // An empty message label means the input passed validation and Apply went ahead.
                Assert.Equal("", Forms.Field<Label>(form, "lblNetworkConfigMsg").Text);
            }

            ConnectionProfile saved = Config.GetConnectionProfile("Field Office");
            Assert.Equal("127.0.0.1:50001", saved.WebServicesServerIp);
            Assert.Equal("Stand-in VPN", saved.ConnectionProvider.ConfigName);
            Assert.Equal("Field Office", Config.GetCurrentConnectionProfileName());

            using (frmConfigSettings form = Forms.OpenPreferences())
            {
                Assert.Equal("Field Office", Forms.Field<C1Combo>(form, "c1cboProfile").SelectedValue);
                Assert.Equal("Stand-in VPN", Forms.Field<C1Combo>(form, "c1cboProvider").SelectedText);
                // The delete asks for confirmation; the timer presses its first button so the
                // click handler can return.
                using (AnswerMessageBox(form))
                {
                    Forms.Click(form, "cmdDeleteProfile_Click");
                }
                // After the deletion the dialog falls back to <DEFAULT>, and the current profile
                // name saved in Config becomes empty.
                Assert.Equal("<DEFAULT>", Forms.Field<C1Combo>(form, "c1cboProfile").SelectedValue);
            }
            Assert.Null(Config.GetConnectionProfile("Field Office"));
            Assert.Equal("", Config.GetCurrentConnectionProfileName());
        }

        /// <summary>
        /// The scheme and the theme are set to different values before the dialog opens. Both must
        /// be unchanged after it closes, so loading the form may not write its combo values back
        /// into the settings.
        /// </summary>
        [Fact]
        public void OpeningPreferencesKeepsTheSchemeAndTheme()
        {
            ClientConfig.ColorScheme = "Night";
            ColorManager.GetInstance().ChangeUserColorScheme("Blue");
            using (frmConfigSettings form = Forms.OpenPreferences())
            {
                Assert.Equal("Night", Forms.Field<C1Combo>(form, "cboColorSchemes").Text);
                Assert.Equal("Blue", Forms.Field<C1Combo>(form, "c1cboThemeName").SelectedValue);
            }
            Assert.Equal("Night", ClientConfig.ColorScheme);
            Assert.Equal("Blue", ColorManager.ActiveColorScheme);
            // Puts the scheme back to Day for the tests that follow.
            ClientConfig.ColorScheme = "Day";
        }

        [Theory]
        [InlineData("", 1, "127.0.0.1", "127.0.0.1:50001", "Profile Name is missing.")]
        [InlineData("BASE", 1, "127.0.0.1", "127.0.0.1:50001", "Profile with this name already exists.")]
        [InlineData("Field", -1, "127.0.0.1", "127.0.0.1:50001", "Please select Connection Provider.")]
        [InlineData("Field", 1, " ", "127.0.0.1:50001", "Connection Monitor value is missing.")]
        [InlineData("Field", 1, "127.0.0.1", "server.local:50001", "Invalid FenteTix Server value.")]
        [InlineData("Field", 0, "127.0.0.1", "http://127.0.0.1:50001", "")]
        public void NetworkInputIsChecked(string name, int provider, string serverIp, string webServicesIp, string message)
        {
            // Saving a profile named Base gives the duplicate-name row something to match. That
            // row uses BASE, so the name comparison ignores case.
            Config.GetInstance().SaveNetworkSettings("Base", "127.0.0.1", "127.0.0.1:50001", "Manual|None");
            using (frmConfigSettings form = Forms.OpenPreferences())
            {
                Forms.Field<C1Combo>(form, "c1cboProfile").SelectedValue = "<NEW>";
                Forms.Field<TextBox>(form, "txtProfileName").Text = name;
                Forms.Field<C1Combo>(form, "c1cboProvider").SelectedIndex = provider;
                Forms.Field<TextBox>(form, "txtServerIp").Text = serverIp;
                Forms.Field<TextBox>(form, "txtWebSvcsServerIp").Text = webServicesIp;
                // Invoked directly by reflection so that nothing is saved. The method reports both
                // through its return value and through the message label.
                bool valid = (bool)typeof(frmConfigSettings).GetMethod("ValidateNetworkConfigInput", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                Assert.Equal(message == "", valid);
                Assert.Equal(message, Forms.Field<Label>(form, "lblNetworkConfigMsg").Text);
            }
        }

        /// <summary>
        /// Counts SettingChanged events whose key, section and value are all NEW_NETWORK_PROFILE.
        /// The first save of a profile name raises one and saving it again does not. Switching the
        /// current profile raises one, and switching to the profile that is already current does
        /// not.
        /// </summary>
        [Fact]
        public void NewProfileOrOtherCurrentProfileRaisesNewNetworkProfile()
        {
            int raised = 0;
            Config.SettingChangeEventHandler handler = delegate(object sender, SettingChangeEventArgs e)
            {
                if (e.keyName == "NEW_NETWORK_PROFILE" && e.sectionName == "NEW_NETWORK_PROFILE" && e.settingValue == "NEW_NETWORK_PROFILE")
                {
                    raised++;
                }
            };
            // The event is static, so the handler is removed in finally; otherwise it would
            // outlive this test and keep counting during others.
            Config.SettingChanged += handler;
            try
            {
                Config.GetInstance().SaveNetworkSettings("Night Shift", "127.0.0.1", "127.0.0.1:50001", "Manual|None");
                Assert.Equal(1, raised);
                Config.GetInstance().SaveNetworkSettings("Night Shift", "127.0.0.1", "127.0.0.1:50001", "Manual|None");
                Assert.Equal(1, raised);
                Config.ChangeCurrentConnectionProfileName("Night Shift");
                Assert.Equal(2, raised);
                Config.ChangeCurrentConnectionProfileName("Night Shift");
                Assert.Equal(2, raised);
            }
            finally
            {
                Config.SettingChanged -= handler;
            }
        }

        [Fact]
        public void SaveThatCannotWriteTheNetworkSettingsShowsTheFailure()
        {
            using (frmConfigSettings form = Forms.OpenPreferences())
            {
                // A folder where the connection settings file should be makes its save throw.
                string connectionFile = Path.Combine(myConfigDir, "connectionConfig.xml");
                File.Delete(connectionFile);
                Directory.CreateDirectory(connectionFile);
                using (Timer answer = AnswerMessageBox(form))
                {
                    // The save runs inside this call, so the message box opens here and the
                    // timer's tick, running in its modal loop, closes it before the call returns.
                    Forms.Click(form, "cmdSave_Click");
                    // The failure is shown, in a message box that was answered.
                    Assert.False(answer.Enabled);
                }
            }
        }

        [Fact]
        public void ManualTestGpsWithoutADeviceConfigurationAsksForOne()
        {
            string serialDevice = null;
            // Picks a supported device whose configuration is a baud rate, that is, a serial
            // device. When several match, the last one wins.
            foreach (System.Collections.DictionaryEntry device in LocationManager.GetInstance().GetSupportedGPSDevices())
            {
                if (LocationManager.GetInstance().GetGPSDeviceConfig((string)device.Key).gpsValueTypes == GPSConfigValueTypes.GPSValueTypes.baud)
                    serialDevice = (string)device.Key;
            }
            // A saved serial port that the device no longer lists selects no configuration.
            Config.WriteConfigInfo("coreSystemConfig/Mapping", "gpsType", "Manual", SettingType.USER);
            Config.WriteConfigInfo("coreSystemConfig/Mapping", "gpsDevice", serialDevice, SettingType.USER);
            Config.WriteConfigInfo("coreSystemConfig/Mapping", "gpsDeviceConfig", "COM9", SettingType.USER);
            using (frmConfigSettings form = Forms.OpenPreferences())
            {
                // Because no configuration is selected, the GPS test must stop at the
                // configuration check and report it in the status label.
                Assert.Null(Forms.Field<C1Combo>(form, "c1CboGPSDeviceConfigs").SelectedValue);
                Forms.Click(form, "testGPSButton_Click");
                Assert.Equal("GPS Not properly configured", Forms.Field<Label>(form, "statusLabel").Text);
            }
        }

        /// <summary>
        /// Saves three messaging flags as false, reloads ClientConfig from disk as a restart would,
        /// and checks that they come back false.
        /// </summary>
        [Fact]
        public void MessagingSettingsAreReadBackAfterARestart()
        {
            ClientConfig.GetInstance().DockNewOutGoingMessagePanes = false;
            ClientConfig.GetInstance().PlaySoundOnMessage = false;
            ClientConfig.GetInstance().AlertOnGroupChatMessage = false;
            ClientConfig.GetInstance().SaveMessagingSettings();

            ClientConfig.GetInstance().GetConfig();

            Assert.False(ClientConfig.GetInstance().DockNewOutGoingMessagePanes);
            Assert.False(ClientConfig.GetInstance().PlaySoundOnMessage);
            Assert.False(ClientConfig.GetInstance().AlertOnGroupChatMessage);
            // DockNewIncomingMessagePanes was not touched and must still read true, so saving the
            // other flags does not reset it.
            Assert.True(ClientConfig.GetInstance().DockNewIncomingMessagePanes);
        }
    }
}
