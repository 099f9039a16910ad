/*
 * Loads the button list from data/buttons.xml into a main list and a side list, keeps one pane
 * form per button type and keeps each button's down or up state in step with its pane's
 * visibility. InitializeManager must run first, since GetInstance returns null until then. A click
 * passes through HandleButtonClick to ToggleButtonType, which either hides the pane or calls
 * SwitchToButtonPane. That method reuses the registered pane, takes the incidents pane from the
 * control center, or creates a new work pane and registers it through SetButtonWindowForID.
 * SIDE_BUTTON differs from the other types: its pane is myMoreForm, made by ResetMoreForm, and it
 * is never kept in myWindows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using log4net;
using org.fentetix.client.gui;
using org.fentetix.client.messaging;
using org.fentetix.client.query;

namespace org.fentetix.client
{
    /// <summary>
    /// Knows the pane buttons (configured in data/buttons.xml) and the pane each one opens. A button
    /// is down while its pane shows; clicking a down button hides its pane, clicking an up button
    /// shows (or first creates) it.
    /// </summary>
    public class ButtonManager
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set only by InitializeManager. Each call replaces it, which drops the earlier instance's
        /// windows and button group.
        /// </summary>
        private static ButtonManager myInstance;

        private readonly frmMain myControlCenter;
        private readonly ButtonGroup myButtonGroup = new ButtonGroup();
        private readonly List<ButtonParameters> myMainButtonConfiguration = new List<ButtonParameters>();
        private readonly List<ButtonParameters> mySideButtonConfiguration = new List<ButtonParameters>();
        /// <summary>
        /// Holds panes for every type except SIDE_BUTTON. An entry is removed when its form closes,
        /// and GetButtonWindow treats a disposed form as absent.
        /// </summary>
        private readonly Dictionary<ButtonTypes, Form> myWindows = new Dictionary<ButtonTypes, Form>();
        /// <summary>
        /// Stays null until ResetMoreForm runs.
        /// </summary>
        private frmMore myMoreForm;

        /// <summary>
        /// One configured button.
        /// </summary>
        public class ButtonParameters
        {
            private readonly ButtonTypes myType;
            private readonly string myCaption;
            private readonly string myArgument;
            private readonly string myImagePath;
            private readonly int mySecurityLevel;

            internal ButtonParameters(ButtonTypes type, string caption, string argument, string imagePath, int securityLevel)
            {
                myType = type;
                myCaption = caption;
                myArgument = argument;
                myImagePath = imagePath;
                mySecurityLevel = securityLevel;
            }

            public ButtonTypes Type { get { return myType; } }
            public string Caption { get { return myCaption; } }
            public string Argument { get { return myArgument; } }
            public string ImagePath { get { return myImagePath; } }
            public int SecurityLevel { get { return mySecurityLevel; } }
        }

        /// <summary>
        /// Any load or parse error is only logged, so the lists keep the buttons read before the
        /// failure. For example, a bad side button leaves the main list full and the side list
        /// partly filled.
        /// </summary>
        private ButtonManager(frmMain controlCenter)
        {
            myControlCenter = controlCenter;
            try
            {
                XmlDocument doc = new XmlDocument();
                // The path is resolved against Application.StartupPath, so the current directory
                // does not matter.
                doc.Load(Path.Combine(Path.Combine(Application.StartupPath, "data"), "buttons.xml"));
                ReadButtons(doc.SelectNodes("/buttons/main/button"), myMainButtonConfiguration);
                ReadButtons(doc.SelectNodes("/buttons/side/button"), mySideButtonConfiguration);
            }
            catch (Exception ex)
            {
                myLog.Error("Unable to read the button configuration data/buttons.xml.", ex);
            }
        }

        private static void ReadButtons(XmlNodeList nodes, List<ButtonParameters> configuration)
        {
            // Enum.Parse is case-sensitive and throws on an unknown or missing type, and int.Parse
            // throws on a non-numeric securityLevel. Either exception stops the whole read at that
            // element. A missing securityLevel becomes 0.
            foreach (XmlElement node in nodes)
            {
                configuration.Add(new ButtonParameters(
                    (ButtonTypes)Enum.Parse(typeof(ButtonTypes), node.GetAttribute("type")),
                    node.GetAttribute("caption"), node.GetAttribute("argument"), node.GetAttribute("imagePath"),
                    node.HasAttribute("securityLevel") ? int.Parse(node.GetAttribute("securityLevel")) : 0));
            }
        }

        public static void InitializeManager(frmMain controlCenter)
        {
            // Builds a new instance on every call and reads the XML again.
            myInstance = new ButtonManager(controlCenter);
        }

        public static ButtonManager GetInstance()
        {
            return myInstance;
        }

        public ButtonGroup ButtonGroup
        {
            get { return myButtonGroup; }
        }

        /// <summary>
        /// Returns the live list, so a caller's changes alter this manager's configuration.
        /// </summary>
        public List<ButtonParameters> MainButtonConfiguration
        {
            get { return myMainButtonConfiguration; }
        }

        public List<ButtonParameters> SideButtonConfiguration
        {
            get { return mySideButtonConfiguration; }
        }

        /// <summary>
        /// True when a button of this type exists and its pane does not show.
        /// </summary>
        public bool IsUp(ButtonTypes type)
        {
            // A type that has no button in the group is never up, even when its pane is hidden.
            return myButtonGroup.Find(type) != null && !IsPaneShowing(type);
        }

        internal bool IsPaneShowing(ButtonTypes type)
        {
            // Goes through GetButtonWindow, so a disposed pane counts as not showing.
            Form window = GetButtonWindow(type);
            return window != null && window.Visible;
        }

        internal ButtonInfo FindButton(ButtonTypes type)
        {
            return myButtonGroup.Find(type);
        }

        /// <summary>
        /// Hides the pane of this button type when it shows, else shows it.
        /// </summary>
        public void ToggleButtonType(ButtonTypes type)
        {
            if (IsPaneShowing(type))
            {
                // For SIDE_BUTTON this hides myMoreForm.
                GetButtonWindow(type).Hide();
            }
            else
            {
                SwitchToButtonPane(type);
            }
        }

        public void HandleButtonTypeClick(ButtonTypes type)
        {
            HandleButtonClick(myButtonGroup.Find(type));
        }

        public void HandleButtonClick(ButtonInfo button)
        {
            // A null button (a type with no button) or a disabled button is ignored. Calls to
            // ToggleButtonType or SwitchToButtonPane made directly skip this check.
            if (button == null || !button.Enabled)
            {
                return;
            }
            ToggleButtonType(button.Type);
        }

        /// <summary>
        /// Shows the pane of this button type, creating it first when there is none, and returns it
        /// (null for a type without a pane).
        /// </summary>
        public Form SwitchToButtonPane(ButtonTypes type)
        {
            Form window = GetButtonWindow(type);
            // The side panel is moved to the control center's SlideOutLocationRight each time it
            // shows and never goes through WorkPaneManager. With no live panel, nothing shows and
            // null is returned.
            if (type == ButtonTypes.SIDE_BUTTON)
            {
                if (window != null)
                {
                    window.Location = myControlCenter.SlideOutLocationRight;
                    window.Show();
                }
                return window;
            }
            // An existing pane is shown again rather than recreated.
            if (window != null)
            {
                WorkPaneManager.GetInstance().DisplayWorkPane((frmWorkPane)window);
                return window;
            }
            frmWorkPane pane;
            switch (type)
            {
                case ButtonTypes.Incidents:
                    // The control center supplies this pane, and it is returned without being
                    // registered here.
                    return myControlCenter.OpenIncidentPane();
                case ButtonTypes.Home:
                    pane = new frmHome(true, false, true, false);
                    break;
                case ButtonTypes.Query:
                    pane = new frmQuery(true, false, true, false);
                    break;
                case ButtonTypes.Messaging:
                    pane = new frmMessaging(null, true, false, true, false);
                    break;
                // Types without a pane only log a warning, so toggling them changes nothing.
                default:
                    myLog.Warn("No pane for button type " + type);
                    return null;
            }
            // The pane is displayed before it is registered, so its VisibleChanged handler is not
            // yet hooked when it first shows.
            WorkPaneManager.GetInstance().DisplayWorkPane(pane);
            SetButtonWindowForID(type, pane);
            return pane;
        }

        /// <summary>
        /// Makes form the pane of this button type; the button follows the pane's visibility.
        /// </summary>
        public void SetButtonWindowForID(ButtonTypes type, frmWorkPane form)
        {
            // Replaces any earlier pane of this type. The handlers on the earlier pane stay
            // attached.
            myWindows[type] = form;
            // Anonymous handlers capture type and form and cannot be unsubscribed.
            form.VisibleChanged += delegate { RefreshButton(type); };
            form.FormClosed += delegate
            {
                // Removes the entry only if it still points to this form. For example, if pane A
                // is registered and then pane B for the same type, closing A leaves B in the map.
                if (myWindows.ContainsKey(type) && myWindows[type] == form)
                {
                    myWindows.Remove(type);
                }
                RefreshButton(type);
            };
            // Needed because the pane may already be visible before its handlers were hooked. This
            // call sets the button down for a newly created pane.
            RefreshButton(type);
        }

        /// <summary>
        /// The open pane of this button type (the side panel for SIDE_BUTTON), or null.
        /// </summary>
        public Form GetButtonWindow(ButtonTypes type)
        {
            Form window;
            if (type == ButtonTypes.SIDE_BUTTON)
            {
                window = myMoreForm;
            }
            else
            {
                myWindows.TryGetValue(type, out window);
            }
            // Reporting a disposed form as null keeps callers from showing or hiding a dead form.
            return (window == null || window.IsDisposed) ? null : window;
        }

        public void ResetMoreForm()
        {
            if (myMoreForm != null)
            {
                // Any other reference to the old panel becomes unusable after this.
                myMoreForm.Dispose();
            }
            myMoreForm = new frmMore();
        }

        /// <summary>
        /// Closes the side panel before its buttons are rebuilt.
        /// </summary>
        public void InitializeSlidePanel()
        {
            // A non-null result here means myMoreForm exists and is not disposed.
            if (GetButtonWindow(ButtonTypes.SIDE_BUTTON) != null)
            {
                myMoreForm.Hide();
            }
        }

        public void EnableButtons()
        {
            myButtonGroup.Enabled = true;
        }

        public void DisableButtons()
        {
            myButtonGroup.Enabled = false;
        }

        /// <summary>
        /// Clears all alerts and shows every button down or up as its pane shows.
        /// </summary>
        public void RefreshButtons()
        {
            // Unlike RefreshButton, this also clears the alert on every button.
            foreach (ButtonInfo button in myButtonGroup.Buttons)
            {
                button.ClearAlert();
                button.SetDown(IsPaneShowing(button.Type));
            }
        }

        /// <summary>
        /// Does nothing for a type that has no button.
        /// </summary>
        private void RefreshButton(ButtonTypes type)
        {
            ButtonInfo button = myButtonGroup.Find(type);
            if (button != null)
            {
                button.SetDown(IsPaneShowing(type));
            }
        }
    }
}
