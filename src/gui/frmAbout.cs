/*
 * Builds a small fixed About dialog in code: a centered label shows the executing assembly's
 * version, and a single OK button closes it.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Help - About: the program's name and version.
    /// </summary>
    public class frmAbout : frmFenteTix
    {
        public frmAbout()
        {
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            Text = "About FenteTix";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 130);
            Label label = new Label();
            label.Name = "lblVersion";
            // The version comes from the assembly name and prints in four parts, e.g. 1.0.0.0.
            label.Text = "FenteTix v2\r\nVersion " + name.Version;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.SetBounds(10, 10, 300, 70);
            Button ok = new Button();
            ok.Name = "cmdOK";
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(120, 90, 80, 28);
            Controls.Add(label);
            Controls.Add(ok);
            // The OK button is both the accept and the cancel button, so Enter and Escape each
            // close the dialog with DialogResult.OK.
            AcceptButton = ok;
            CancelButton = ok;
        }
    }
}
