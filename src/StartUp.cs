/*
 * Starts the desktop client by setting system DPI awareness, running an update form to completion,
 * installing handlers for unhandled exceptions, purging and rotating local directories and logs,
 * applying network and broker settings, and finally running the main form. If the update step
 * fails with a missing file, or cleanup fails, the error is printed or logged and startup
 * continues. The broker connection result is stored as a boolean in the shared session so later
 * code can read it. Both exception handlers use GetAllExceptionMessages to flatten inner-exception
 * chains into one string.
 */
using System;
using System.Threading;
using System.Security.Permissions;
using System.Windows.Forms;
using System.IO;
using org.fentetix.client.common;
using org.fentetix.client.admin;
using org.fentetix.client.gui;
using log4net;
using System.Reflection;
using Kjs.AppLife.Update.Controller;
using System.Runtime.InteropServices;

namespace org.fentetix.client
{
    public class StartUp
    {
        /// <summary>
        /// Logger named after the declaring type and shared by every static method here.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // https://learn.microsoft.com/en-us/dotnet/api/system.windows.forms.hosting.setprocessdpiawarenesscontext?view=windowsdesktop-7.0
        [DllImport("user32.dll", EntryPoint = "SetProcessDpiAwarenessContext")]
        private static extern bool SetProcessDpiAwarenessContext(IntPtr dpiContext);
        private static readonly IntPtr DPI_AWARENESS_CONTEXT_SYSTEM_AWARE = new IntPtr(-2);


        [STAThread]
        static void Main()
        {
            // DPI awareness applies to windows created afterwards, so this call comes before the
            // first form.
            SetProcessDpiAwarenessContext(DPI_AWARENESS_CONTEXT_SYSTEM_AWARE);

            try
            {
                // The update form runs its own message loop to completion and is disposed before
                // any other form is created.
                using (frmAppLifeUpdate appLifeUpdtFrm = new frmAppLifeUpdate())
                {
                    Application.Run(appLifeUpdtFrm);
                }
            }
            // suppress missing update controller error and print it to the console
            catch (FileNotFoundException)
            {
                System.Console.WriteLine("No Update Controller");
            }

            // These handlers are registered after the update form has run, so exceptions thrown
            // there are not logged by them.
            AppDomain myAppDomain = Thread.GetDomain();
            myAppDomain.UnhandledException += new UnhandledExceptionEventHandler(AppDomain_UnhandledException);

            Application.DoEvents();
            try
            {
                org.fentetix.client.gui.Utils.PurgeTempDir();
                org.fentetix.client.gui.Utils.PurgeQueryResponseSaveDir();
                org.fentetix.client.gui.Utils.RotateFIPSecureLogs();
            }
            catch (Exception e)
            {
                myLog.Error("Unable to purge directory.", e);
            }

            try
            {
                StartUpInit();
            }
            catch
            {
                MessageBox.Show("Unable to initialize application for startup.", "FenteTix start failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            
            // Subscribed before Application.Run so exceptions on the UI thread of the main form
            // reach this handler.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            Application.Run(new frmMain());
        }

        private static void StartUpInit()
        {
            try
            {
                frmFenteTix.UpdateColors();
                // These settings apply to connections created afterwards: up to 200 connections
                // per host, idle connections dropped after 20000 ms (20 seconds), and request
                // bodies sent without first waiting for a 100-Continue reply.
                System.Net.ServicePointManager.DefaultConnectionLimit = 200;
                System.Net.ServicePointManager.MaxServicePointIdleTime = 20000;
                System.Net.ServicePointManager.Expect100Continue = false;

                // Try to connect to CoMPASS
                try
                {
                    // Each path in this block stores a boolean under the same session key, and it
                    // is true only when Connect returns without throwing.
                    if (gov.compass.broker.client.BrokerConnectionManager.GetInstance().Installed == true)
                    {
                        String comp_srv = "FenteTixMobileClient";
                        gov.compass.broker.client.BrokerConnectionManager.GetInstance().Connect(comp_srv, comp_srv.ToLower() + comp_srv.Length);
                        org.fentetix.client.common.Session.GetInstance()["org.fentetix.client.compass.enabled"] = true;
                    }
                    else
                    {
                        org.fentetix.client.common.Session.GetInstance()["org.fentetix.client.compass.enabled"] = false;
                    }
                }
                catch (Exception ce)
                {
                    org.fentetix.client.common.Session.GetInstance()["org.fentetix.client.compass.enabled"] = false;
                    myLog.Error("CoMPASS Initializtion failed", ce);
                }
            }
            catch (Exception e)
            {
                // Failures in colors or network settings are printed and swallowed, so Main goes
                // on to the main form.
                Console.WriteLine("StartUpInit failed.\r\n" + e);
            }
        }

        private static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject != null)
            {
                // IsTerminating is true when the runtime will end the process after this handler
                // returns.
                string logMessage = "Unhandled AppDomain exception.  IsTerminating = " + e.IsTerminating + "\r\n";
                Exception ex = e.ExceptionObject as Exception;
                if (ex != null)
                {
                    logMessage += "Message: " + ex.Message + "\r\nStackTrace: " + ex.StackTrace + "\r\nInnerExceptionMessages: " + GetAllExceptionMessages(ex) + "\r\n";
                }
                else
                {
                    // Objects that are not Exceptions have no message or stack, so only their
                    // ToString text is logged.
                    logMessage += e.ExceptionObject.ToString();
                }
                myLog.Error(logMessage);
            }
            else
            {
                myLog.Error("[AppDomain_UnhandledException] e.ExceptionObject is null");
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if (e.Exception != null)
            {
                string m = GetAllExceptionMessages(e.Exception);
                // The message box is modal, so the log entry is written only after the user
                // dismisses it.
                MessageBox.Show(m, "Unhandled exception");
                myLog.Error("Unhandled exception: " + m, e.Exception);
            }
            else
            {
                myLog.Error("[Application_ThreadException] e.Exception is null");
            }
        }

        /// <summary>
        /// Recurses to the innermost exception first, so messages run from innermost to outermost;
        /// an outer "A" wrapping an inner "B" gives "\r\n\tB\r\n\tA", and a null argument gives "".
        /// </summary>
        private static string GetAllExceptionMessages(Exception ex)
        {
            string message = "";
            try
            {
                if (ex != null)
                {
                    if (ex.InnerException != null)
                    {
                        message = GetAllExceptionMessages(ex.InnerException);
                    }
                    message += "\r\n\t" + ex.Message;
                }
            }
            catch (Exception e)
            {
                // On failure, whatever text was built before the error is returned.
                myLog.Error("[GetAllExceptionMessages] " + e.Message);
            }
            return message;
        }
    }
}
