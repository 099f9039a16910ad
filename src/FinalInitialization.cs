using System.Reflection;
using log4net;

namespace org.fentetix.client
{
    /// <summary>
    /// The last step of a login, started once the association is submitted (after the Jabber login
    /// and the FenteTix login were started). Nothing further is needed yet.
    /// </summary>
    public class FinalInitialization
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void StartInitialization()
        {
            myLog.Info("Final initialization: nothing further to set up.");
        }
    }
}
