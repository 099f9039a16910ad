/*
 * A singleton subclass of Config that caches the current user's settings in fields. LoadSettings
 * reads every key as a USER setting through typed Read overloads, and any value that is missing or
 * fails to parse falls back to the default given at the call. The save methods write values back
 * through Write as lowercase invariant strings. GetInstance creates the instance lazily under
 * myLock. Initialize and GetConfig both reload, and any unsaved change made through the setters is
 * lost when they do. Button grid sizes, control center ratios and highlightVOIPButton are only
 * read and never saved here.
 */
using System;
using System.Globalization;
using org.fentetix.cmcf;

namespace org.fentetix.client.common
{
    /// <summary>
    /// The client's per-user settings, kept through Config's user settings (section/key, e.g.
    /// "messaging/playSound"). Values are read when the settings are (re)loaded and written by
    /// SaveMessagingSettings and SaveUserPreferences; a missing setting takes the default given here.
    /// </summary>
    public class ClientConfig : Config
    {
        /// <summary>
        /// Guards creation and replacement of myInstance only. Reads and writes of the setting
        /// fields are not locked.
        /// </summary>
        private static readonly object myLock = new object();
        private static ClientConfig myInstance;
        /// <summary>
        /// Static, so ColorScheme can be read with no instance. It is "Day" until the first load
        /// and is overwritten by every load.
        /// </summary>
        private static string myColorScheme = "Day";

        private bool myDockNewIncomingMessagePanes;
        private bool myDockNewOutGoingMessagePanes;
        private bool myDockNewChatRoomPanes;
        private bool myAlertOnOneToOneMessage;
        private bool myAlertOnGroupChatMessage;
        private bool myAlertOnIncidentChatMessage;
        private bool myPlaySoundOnMessage;
        private bool myFlashMessageFormOnMessage;
        private bool myHighlightMessagingButton;
        private bool myShowOfflineContacts;
        private bool myAlwaysOnTop;
        private int myMaxButtonsAcross;
        private int myMaxButtonsDown;
        private bool myFillButtonsAcross;
        private int myContrCtrHeightRatio;
        private int myContrCtrWidthRatio;
        private int myControlCenterTop;
        private int myControlCenterLeft;
        private int myContrCtrSliderHeight;
        private int myContrCtrSliderPos;
        private bool myHighlightVOIPButton;

        private ClientConfig()
        {
        }

        /// <summary>
        /// Loads the settings of Config.CurrentUserName.
        /// </summary>
        public static void Initialize()
        {
            lock (myLock)
            {
                // A fresh instance each time, so anyone still holding the old instance sees stale
                // values, and its setters no longer affect what GetInstance returns.
                myInstance = new ClientConfig();
                myInstance.LoadSettings();
            }
        }

        /// <summary>
        /// The new modifier hides Config.GetInstance, so a call made through the Config type
        /// reaches the base method instead.
        /// </summary>
        public static new ClientConfig GetInstance()
        {
            lock (myLock)
            {
                if (myInstance == null)
                {
                    // C# lock is re-entrant on the same thread, so taking myLock again inside
                    // Initialize does not deadlock.
                    Initialize();
                }
                return myInstance;
            }
        }

        /// <summary>
        /// Reads all settings files again, then this client's settings.
        /// </summary>
        public override void GetConfig()
        {
            // The base reload runs first so that LoadSettings reads the refreshed files.
            base.GetConfig();
            LoadSettings();
        }

        private void LoadSettings()
        {
            myColorScheme = Read("gui", "colorScheme", "Day");
            myShowOfflineContacts = Read("gui", "showOfflineContacts", true);
            myAlwaysOnTop = Read("gui", "alwaysOnTop", false);
            myHighlightVOIPButton = Read("gui", "highlightVOIPButton", true);
            myMaxButtonsAcross = Read("gui/buttons", "maxAcross", 3);
            myMaxButtonsDown = Read("gui/buttons", "maxDown", 3);
            myFillButtonsAcross = Read("gui/buttons", "fillAcross", true);
            myContrCtrHeightRatio = Read("gui/controlCenter", "heightRatio", 80);
            myContrCtrWidthRatio = Read("gui/controlCenter", "widthRatio", 25);
            myControlCenterTop = Read("gui/controlCenter", "top", 0);
            myControlCenterLeft = Read("gui/controlCenter", "left", 0);
            myContrCtrSliderHeight = Read("gui/controlCenter", "sliderHeight", 0);
            myContrCtrSliderPos = Read("gui/controlCenter", "sliderPos", 0);
            myDockNewIncomingMessagePanes = Read("messaging", "dockIncoming", true);
            myDockNewOutGoingMessagePanes = Read("messaging", "dockOutgoing", true);
            myDockNewChatRoomPanes = Read("messaging", "dockChatRooms", true);
            myAlertOnOneToOneMessage = Read("messaging", "alertOnOneToOne", true);
            myAlertOnGroupChatMessage = Read("messaging", "alertOnGroupChat", true);
            myAlertOnIncidentChatMessage = Read("messaging", "alertOnIncidentChat", true);
            myPlaySoundOnMessage = Read("messaging", "playSound", true);
            myFlashMessageFormOnMessage = Read("messaging", "flashForm", true);
            myHighlightMessagingButton = Read("messaging", "highlightButton", true);
        }

        /// <summary>
        /// A missing or empty value gives the default, and anything else is trimmed: " Night "
        /// becomes "Night". A value of only spaces is not empty, so it comes back trimmed to
        /// nothing instead of the default.
        /// </summary>
        private static string Read(string section, string key, string defaultValue)
        {
            string value = ReadConfigInfo(section, key, SettingType.USER);
            return string.IsNullOrEmpty(value) ? defaultValue : value.Trim();
        }

        private static bool Read(string section, string key, bool defaultValue)
        {
            bool value;
            // bool.TryParse accepts "true" or "False" in any case. Words like "yes" or "1" fail
            // and give the default.
            return bool.TryParse(Read(section, key, ""), out value) ? value : defaultValue;
        }

        private static int Read(string section, string key, int defaultValue)
        {
            int value;
            // An invariant integer with an optional sign. "80" gives 80, while "80%" or a value
            // beyond the int range fails and gives the default.
            return int.TryParse(Read(section, key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        private static void Write(string section, string key, object value)
        {
            // Convert gives "True" or "80"; after lowercasing that becomes "true" or "80", which
            // the Read overloads parse back.
            WriteConfigInfo(section, key, Convert.ToString(value, CultureInfo.InvariantCulture).ToLowerInvariant(), SettingType.USER);
        }

        /// <summary>
        /// Writes only the messaging keys and leaves the gui keys as they were.
        /// </summary>
        public void SaveMessagingSettings()
        {
            Write("messaging", "dockIncoming", myDockNewIncomingMessagePanes);
            Write("messaging", "dockOutgoing", myDockNewOutGoingMessagePanes);
            Write("messaging", "dockChatRooms", myDockNewChatRoomPanes);
            Write("messaging", "alertOnOneToOne", myAlertOnOneToOneMessage);
            Write("messaging", "alertOnGroupChat", myAlertOnGroupChatMessage);
            Write("messaging", "alertOnIncidentChat", myAlertOnIncidentChatMessage);
            Write("messaging", "playSound", myPlaySoundOnMessage);
            Write("messaging", "flashForm", myFlashMessageFormOnMessage);
            Write("messaging", "highlightButton", myHighlightMessagingButton);
        }

        /// <summary>
        /// Saves the colour scheme, the contacts and always-on-top options and the control center's place.
        /// </summary>
        public void SaveUserPreferences()
        {
            // Written without Write, so the scheme keeps its case: "Night" stays "Night".
            WriteConfigInfo("gui", "colorScheme", myColorScheme, SettingType.USER);
            Write("gui", "showOfflineContacts", myShowOfflineContacts);
            Write("gui", "alwaysOnTop", myAlwaysOnTop);
            // Only the position and slider values are saved. The height and width ratios keep
            // whatever the settings files hold.
            Write("gui/controlCenter", "top", myControlCenterTop);
            Write("gui/controlCenter", "left", myControlCenterLeft);
            Write("gui/controlCenter", "sliderHeight", myContrCtrSliderHeight);
            Write("gui/controlCenter", "sliderPos", myContrCtrSliderPos);
        }

        /// <summary>"Day" or "Night".</summary>
        public static string ColorScheme
        {
            get { return myColorScheme; }
            // Takes any string without checking it, and because the field is static the change
            // shows through every instance.
            set { myColorScheme = value; }
        }

        public bool DockNewIncomingMessagePanes
        {
            get { return myDockNewIncomingMessagePanes; }
            set { myDockNewIncomingMessagePanes = value; }
        }

        public bool DockNewOutGoingMessagePanes
        {
            get { return myDockNewOutGoingMessagePanes; }
            set { myDockNewOutGoingMessagePanes = value; }
        }

        public bool DockNewChatRoomPanes
        {
            get { return myDockNewChatRoomPanes; }
            set { myDockNewChatRoomPanes = value; }
        }

        public bool AlertOnOneToOneMessage
        {
            get { return myAlertOnOneToOneMessage; }
            set { myAlertOnOneToOneMessage = value; }
        }

        public bool AlertOnGroupChatMessage
        {
            get { return myAlertOnGroupChatMessage; }
            set { myAlertOnGroupChatMessage = value; }
        }

        public bool AlertOnIncidentChatMessage
        {
            get { return myAlertOnIncidentChatMessage; }
            set { myAlertOnIncidentChatMessage = value; }
        }

        public bool PlaySoundOnMessage
        {
            get { return myPlaySoundOnMessage; }
            set { myPlaySoundOnMessage = value; }
        }

        public bool FlashMessageFormOnMessage
        {
            get { return myFlashMessageFormOnMessage; }
            set { myFlashMessageFormOnMessage = value; }
        }

        public bool HighlightMessagingButton
        {
            get { return myHighlightMessagingButton; }
            set { myHighlightMessagingButton = value; }
        }

        public bool ShowOfflineContacts
        {
            get { return myShowOfflineContacts; }
            set { myShowOfflineContacts = value; }
        }

        public bool AlwaysOnTop
        {
            get { return myAlwaysOnTop; }
            set { myAlwaysOnTop = value; }
        }

        /// <summary>Most buttons in a row of the side panel.</summary>
        public int MaxButtonsAcross
        {
            // No setter, so this only changes through the settings files and a reload.
            get { return myMaxButtonsAcross; }
        }

        /// <summary>Most buttons in a column of the side panel.</summary>
        public int MaxButtonsDown
        {
            get { return myMaxButtonsDown; }
        }

        public bool FillButtonsAcross
        {
            get { return myFillButtonsAcross; }
        }

        /// <summary>Height of the control center in percent of the screen.</summary>
        public int ContrCtrHeightRatio
        {
            get { return myContrCtrHeightRatio; }
        }

        /// <summary>Width of the control center in percent of the screen.</summary>
        public int ContrCtrWidthRatio
        {
            get { return myContrCtrWidthRatio; }
        }

        public int ControlCenterTop
        {
            get { return myControlCenterTop; }
            set { myControlCenterTop = value; }
        }

        public int ControlCenterLeft
        {
            get { return myControlCenterLeft; }
            set { myControlCenterLeft = value; }
        }

        public int ContrCtrSliderHeight
        {
            get { return myContrCtrSliderHeight; }
            set { myContrCtrSliderHeight = value; }
        }

        public int ContrCtrSliderPos
        {
            get { return myContrCtrSliderPos; }
            set { myContrCtrSliderPos = value; }
        }

        public bool HighlightVOIPButton
        {
            get { return myHighlightVOIPButton; }
        }
    }
}
