using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Kjs.AppLife.Update.Controller;
using log4net;

namespace org.fentetix.client.admin
{
    /// <summary>
    /// Shown before the program starts: checks the "update" folder beside the program for a newer
    /// version, tells the user when there is one, and closes so start-up goes on. The controller
    /// is created in the constructor, so a missing update assembly shows as FileNotFoundException there.
    /// </summary>
    public class frmAppLifeUpdate : Form
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly UpdateController myUpdateController = new UpdateController();

        public frmAppLifeUpdate()
        {
            Text = "FenteTix v2";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ClientSize = new Size(300, 60);
            Label label = new Label();
            label.Text = "Checking for updates...";
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Dock = DockStyle.Fill;
            Controls.Add(label);
            Load += new EventHandler(frmAppLifeUpdate_Load);
        }

        private void frmAppLifeUpdate_Load(object sender, EventArgs e)
        {
            try
            {
                myUpdateController.UpdateLocation = Path.Combine(Application.StartupPath, "update");
                myUpdateController.Version = Assembly.GetExecutingAssembly().GetName().Version;
                if (myUpdateController.CheckForUpdate())
                {
                    MessageBox.Show(this, "A newer version of FenteTix is available in\r\n" + myUpdateController.UpdateLocation,
                        "FenteTix update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Update check failed.", ex);
            }
            BeginInvoke(new MethodInvoker(Close));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                myUpdateController.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
