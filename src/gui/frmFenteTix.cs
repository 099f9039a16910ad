using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Base of the program's windows: they take the colours of the user's theme when they load.
    /// </summary>
    public class frmFenteTix : Form
    {
        /// <summary>
        /// Reads the user's theme and scheme again and recolours every open window of the program.
        /// </summary>
        public static void UpdateColors()
        {
            ColorManager.GetInstance().LoadColors();
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                forms.Add(form);
            }
            foreach (Form form in forms)
            {
                if (form is frmFenteTix)
                {
                    InitForm(form);
                }
            }
        }

        /// <summary>
        /// Gives one window the colours of the user's theme.
        /// </summary>
        public static void InitForm(Form form)
        {
            ColorManager.GetInstance().ApplyColors(form);
        }

        protected override void OnLoad(EventArgs e)
        {
            InitForm(this);
            base.OnLoad(e);
        }
    }
}
