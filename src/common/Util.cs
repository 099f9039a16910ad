/*
 * Static helpers for the client. DisplayMessage shows a modal dialog that closes itself.
 * GetFrameworkInfo1 lists framework versions from the registry, and GetFrameworkInfo2 reports the
 * running runtime's version; both build their text through AppendVersion, so the output has the
 * same shape. PopulateHashtableFromXmlFile loads an id-to-name table from XML.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using log4net;
using Microsoft.Win32;

namespace org.fentetix.client.common
{
    public class Util
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shows a message in a small dialog that closes by itself after the given number of seconds.
        /// </summary>
        public static void DisplayMessage(string title, string message, int seconds)
        {
            // The using disposes the dialog once ShowDialog returns, whether it was closed by OK,
            // by the timer or from the title bar.
            using (Form dialog = new Form())
            {
                dialog.Text = title;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterScreen;
                dialog.MinimizeBox = false;
                dialog.MaximizeBox = false;
                dialog.ClientSize = new Size(400, 160);
                Label label = new Label();
                label.Text = message;
                label.SetBounds(10, 10, 380, 105);
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(160, 122, 80, 28);
                dialog.Controls.Add(label);
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                // This is the Windows Forms timer, which ticks on the UI thread, so closing the
                // dialog from Tick runs on the dialog's own thread.
                Timer timer = new Timer();
                // Zero or negative seconds become one second: 0 gives 1000 ms and 5 gives 5000 ms.
                timer.Interval = Math.Max(1, seconds) * 1000;
                // The timer stops before closing so that Tick does not fire again.
                timer.Tick += delegate { timer.Stop(); dialog.Close(); };
                timer.Start();
                dialog.ShowDialog();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Installed .NET Frameworks from the registry ("NET Framework Setup\NDP"), as
        /// &lt;v&gt;version&lt;/v&gt; elements when asXml is set, else comma separated. Empty when the registry has none.
        /// </summary>
        public static string GetFrameworkInfo1(bool asXml)
        {
            StringBuilder info = new StringBuilder();
            try
            {
                using (RegistryKey ndp = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP"))
                {
                    // OpenSubKey returns null when the key is absent, which gives an empty result.
                    if (ndp != null)
                    {
                        foreach (string name in ndp.GetSubKeyNames())
                        {
                            using (RegistryKey key = ndp.OpenSubKey(name))
                            {
                                // The version is taken from the version subkey itself, and failing
                                // that from its "Full" subkey. Subkeys with neither are skipped.
                                object version = key == null ? null : key.GetValue("Version");
                                if (version == null && key != null)
                                {
                                    using (RegistryKey full = key.OpenSubKey("Full"))
                                    {
                                        version = full == null ? null : full.GetValue("Version");
                                    }
                                }
                                if (version != null)
                                {
                                    // Versions appear in the order GetSubKeyNames returns them.
                                    AppendVersion(info, version.ToString(), asXml);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any registry error is logged and the versions gathered so far are still
                // returned.
                myLog.Error("GetFrameworkInfo1 failed.", ex);
            }
            return info.ToString();
        }

        /// <summary>
        /// The version of the runtime this program runs on, in the form of GetFrameworkInfo1.
        /// </summary>
        public static string GetFrameworkInfo2(bool asXml)
        {
            StringBuilder info = new StringBuilder();
            // Environment.Version is the version of the common language runtime that is running.
            AppendVersion(info, Environment.Version.ToString(), asXml);
            return info.ToString();
        }

        private static void AppendVersion(StringBuilder info, string version, bool asXml)
        {
            if (asXml)
            {
                // No separator is used and the version is not escaped: versions a and b give
                // "<v>a</v><v>b</v>".
                info.Append("<v>").Append(version).Append("</v>");
            }
            else
            {
                // A comma goes in only once text exists, so a and b give "a,b" with no leading
                // comma.
                info.Append(info.Length > 0 ? "," : "").Append(version);
            }
        }

        /// <summary>
        /// Reads &lt;x id="..." name="..."/&gt; elements (the children of the root) of an XML file
        /// into a table id -> name, e.g. data/states.xml.
        /// </summary>
        public static Hashtable PopulateHashtableFromXmlFile(string fileName)
        {
            // A missing file or malformed XML makes Load throw, and nothing here catches it.
            Hashtable table = new Hashtable();
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                // Nodes without attributes, such as text and comments, and elements without id are
                // skipped.
                if (node.Attributes != null && node.Attributes["id"] != null)
                {
                    // A missing name maps to an empty string, and a duplicate id keeps the last
                    // name read.
                    table[node.Attributes["id"].Value] = node.Attributes["name"] == null ? "" : node.Attributes["name"].Value;
                }
            }
            return table;
        }
    }
}
