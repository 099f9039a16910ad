using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1List;
using log4net;

namespace org.fentetix.client.gui
{
    public class Utils
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>Number of secure logs RotateFIPSecureLogs keeps.</summary>
        private const int SECURE_LOGS_KEPT = 10;

        /// <summary>The program's temporary files: "FenteTix" in the user's temp folder.</summary>
        private static string TempDir
        {
            get { return Path.Combine(Path.GetTempPath(), "FenteTix"); }
        }

        public static void SetC1CboLook(C1Combo combo)
        {
            combo.FlatStyle = FlatModeEnum.Flat;
            combo.MaxDropDownItems = 10;
        }

        /// <summary>
        /// Fills a combo: each item shows its Text and has its Value as SelectedValue.
        /// </summary>
        public static void PopulateC1Cbo(C1Combo combo, ListItem[] items)
        {
            combo.DataSource = items;
        }

        /// <summary>
        /// Lets a docking tab grow and shrink with its parent.
        /// </summary>
        public static void AnchorC1DockingTab(C1DockingTab dockingTab)
        {
            dockingTab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Deletes everything in the program's temp folder.
        /// </summary>
        public static void PurgeTempDir()
        {
            PurgeDirectory(TempDir);
        }

        /// <summary>
        /// Deletes the saved query responses ("queryResponses" beside the program).
        /// </summary>
        public static void PurgeQueryResponseSaveDir()
        {
            PurgeDirectory(Path.Combine(Application.StartupPath, "queryResponses"));
        }

        /// <summary>
        /// Keeps the newest secure logs ("logs/secure" beside the program) and deletes the older ones.
        /// </summary>
        public static void RotateFIPSecureLogs()
        {
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(Path.Combine(Application.StartupPath, "logs"), "secure"));
            if (!dir.Exists)
            {
                return;
            }
            FileInfo[] logs = dir.GetFiles();
            Array.Sort(logs, delegate(FileInfo a, FileInfo b) { return b.LastWriteTimeUtc.CompareTo(a.LastWriteTimeUtc); });
            for (int i = SECURE_LOGS_KEPT; i < logs.Length; i++)
            {
                myLog.Info("Deleting old secure log " + logs[i].FullName);
                logs[i].Delete();
            }
        }

        private static void PurgeDirectory(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            if (!dir.Exists)
            {
                return;
            }
            foreach (FileInfo file in dir.GetFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo subDir in dir.GetDirectories())
            {
                subDir.Delete(true);
            }
        }
    }
}
