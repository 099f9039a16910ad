using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using log4net;
using org.fentetix.client.common;
using org.fentetix.cmcf;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Colour themes: themes/&lt;name&gt;.xml beside the program, each with a Day and a Night scheme
    /// (ClientConfig.ColorScheme picks one). The user's theme is the user setting gui/colorTheme;
    /// "" is the built-in Default theme.
    /// </summary>
    public class ColorManager
    {
        public delegate void ColorSchemeChangedEventHandler(object sender, EventArgs e);
        public delegate void ColorThemeDownloadCompletedEventHandler(object sender, ColorThemeEventArgs e);

        public event ColorSchemeChangedEventHandler ColorSchemeChanged;

        /// <summary>
        /// Themes are only read from ColorDirectory; nothing downloads them, so this is not raised.
        /// </summary>
        public event ColorThemeDownloadCompletedEventHandler ColorThemeDownloadCompleted
        {
            add { }
            remove { }
        }

        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly ColorManager myInstance = new ColorManager();

        private Color myFormBackColor = SystemColors.Control;
        private Color myFormForeColor = SystemColors.ControlText;
        private Color myButtonBackColor = SystemColors.Control;
        private Color myButtonForeColor = SystemColors.ControlText;

        private ColorManager()
        {
        }

        public static ColorManager GetInstance()
        {
            return myInstance;
        }

        public static string ColorDirectory
        {
            get { return Path.Combine(Application.StartupPath, "themes"); }
        }

        /// <summary>The user's theme name; "" for the Default theme.</summary>
        public static string ActiveColorScheme
        {
            get { return (Config.ReadConfigInfo("gui", "colorTheme", SettingType.USER) ?? "").Trim(); }
        }

        /// <summary>
        /// Makes name ("" = Default) the user's theme and recolours the open windows.
        /// </summary>
        public void ChangeUserColorScheme(string name)
        {
            if (name == ActiveColorScheme)
            {
                return;
            }
            Config.WriteConfigInfo("gui", "colorTheme", name, SettingType.USER);
            frmFenteTix.UpdateColors();
            if (ColorSchemeChanged != null)
            {
                ColorSchemeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads the colours of the user's theme for the current Day/Night scheme; a missing theme
        /// file leaves the system colours.
        /// </summary>
        internal void LoadColors()
        {
            myFormBackColor = SystemColors.Control;
            myFormForeColor = SystemColors.ControlText;
            myButtonBackColor = SystemColors.Control;
            myButtonForeColor = SystemColors.ControlText;
            string theme = ActiveColorScheme;
            if (theme == "")
            {
                // The Default theme is built in: the system colours by Day, dark ones by Night.
                if (ClientConfig.ColorScheme == "Night")
                {
                    myFormBackColor = myButtonBackColor = Color.FromArgb(0x26, 0x29, 0x2E);
                    myFormForeColor = myButtonForeColor = Color.FromArgb(0xE0, 0xE0, 0xE0);
                }
                return;
            }
            string file = Path.Combine(ColorDirectory, theme + ".xml");
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                XmlElement scheme = (XmlElement)doc.SelectSingleNode("/theme/scheme[@name='" + ClientConfig.ColorScheme + "']");
                if (scheme == null)
                {
                    myLog.Warn("Theme " + file + " has no scheme " + ClientConfig.ColorScheme);
                    return;
                }
                myFormBackColor = ColorTranslator.FromHtml(scheme.GetAttribute("formBack"));
                myFormForeColor = ColorTranslator.FromHtml(scheme.GetAttribute("formFore"));
                myButtonBackColor = ColorTranslator.FromHtml(scheme.GetAttribute("buttonBack"));
                myButtonForeColor = ColorTranslator.FromHtml(scheme.GetAttribute("buttonFore"));
            }
            catch (Exception ex)
            {
                myLog.Error("Unable to read colour theme " + file, ex);
            }
        }

        /// <summary>
        /// Gives a window and its panels, group boxes, labels, check boxes, menus and buttons the
        /// theme's colours; edit boxes, lists and grids keep their own.
        /// </summary>
        internal void ApplyColors(Control control)
        {
            if (control is Button)
            {
                ButtonInfo info = control.Tag as ButtonInfo;
                if (info == null || !info.HasAlert)
                {
                    control.BackColor = myButtonBackColor;
                }
                control.ForeColor = myButtonForeColor;
            }
            else if (control is Form || control is UserControl || control is Panel || control is GroupBox || control is Label
                || control is CheckBox || control is RadioButton || control is SplitContainer || control is TabPage || control is ToolStrip)
            {
                control.BackColor = myFormBackColor;
                if (!(control is AlertLabel))
                {
                    control.ForeColor = myFormForeColor;
                }
            }
            foreach (Control child in control.Controls)
            {
                ApplyColors(child);
            }
        }
    }
}
