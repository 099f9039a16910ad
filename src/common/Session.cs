using System.Collections;
using System.Windows.Forms;

namespace org.fentetix.client.common
{
    /// <summary>
    /// Application-wide key/value store. Keys are "org.fentetix.client.*" strings; a missing key reads as null.
    /// </summary>
    public class Session
    {
        public const string KeyAgencyId = "org.fentetix.client.agencyId";

        private static readonly Session myInstance = new Session();
        private readonly Hashtable myValues = Hashtable.Synchronized(new Hashtable());

        private Session()
        {
        }

        public static Session GetInstance()
        {
            return myInstance;
        }

        /// <summary>
        /// The folder of the program (no trailing separator).
        /// </summary>
        public static string APPLICATION_DIRECTORY
        {
            get { return Application.StartupPath; }
        }

        public object this[string key]
        {
            get { return myValues[key]; }
            set { myValues[key] = value; }
        }

        public object Get(string key)
        {
            return myValues[key];
        }

        public void Update(string key, object value)
        {
            myValues[key] = value;
        }

        public bool ContainsKey(string key)
        {
            return myValues.ContainsKey(key);
        }
    }
}
