using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using org.fentetix.client.common;
using org.fentetix.client.gui;

namespace org.fentetix.client
{
    /// <summary>
    /// Preferences page for the colour scheme: Day or Night. The choice is kept by SaveColorScheme.
    /// </summary>
    public class Appearance : UserControl
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly RadioButton myDayRadio = new RadioButton();
        private readonly RadioButton myNightRadio = new RadioButton();
        private ColorSchemeType myDayNightScheme = ColorSchemeType.MixedScheme;
        private string myChosenScheme;

        public Appearance()
        {
            GroupBox group = new GroupBox();
            group.Text = "Colour scheme";
            group.SetBounds(8, 8, 300, 130);
            myDayRadio.Text = "Day";
            myDayRadio.AutoSize = true;
            myDayRadio.Location = new Point(16, 40);
            myNightRadio.Text = "Night";
            myNightRadio.AutoSize = true;
            myNightRadio.Location = new Point(16, 84);
            myDayRadio.Click += delegate { myChosenScheme = "Day"; };
            myNightRadio.Click += delegate { myChosenScheme = "Night"; };
            group.Controls.Add(myDayRadio);
            group.Controls.Add(myNightRadio);
            Controls.Add(group);
        }

        /// <summary>Which schemes the page is meant for (set by the designer).</summary>
        public ColorSchemeType DayNightScheme
        {
            get { return myDayNightScheme; }
            set { myDayNightScheme = value; }
        }

        /// <summary>
        /// Shows the current scheme each time the page appears.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && myChosenScheme == null)
            {
                bool night = string.Equals(ClientConfig.ColorScheme, "Night", StringComparison.OrdinalIgnoreCase);
                myNightRadio.Checked = night;
                myDayRadio.Checked = !night;
            }
        }

        /// <summary>
        /// Makes the scheme picked on this page (if any) ClientConfig.ColorScheme, saves it and
        /// recolours the open windows. False when saving failed.
        /// </summary>
        public bool SaveColorScheme()
        {
            try
            {
                if (myChosenScheme != null)
                {
                    ClientConfig.ColorScheme = myChosenScheme;
                }
                ClientConfig.GetInstance().SaveUserPreferences();
                frmFenteTix.UpdateColors();
                return true;
            }
            catch (Exception ex)
            {
                myLog.Error("SaveColorScheme failed.", ex);
                return false;
            }
        }
    }
}
