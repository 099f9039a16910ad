using System.Reflection;
using log4net;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Spell checking of the message boxes. The spell checker is outside code that this program does
    /// not include, so there is nothing to set up.
    /// </summary>
    public class RapidSpellManager
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static void InitializeInstance()
        {
            myLog.Info("No spell checker is installed; spell checking is off.");
        }
    }
}
