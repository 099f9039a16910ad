using System.Reflection;
using log4net;
using org.fentetix.cmcf.gis.engine;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Holds what the map window shows. The map renderer is not part of this program, so there is no
    /// map window to open or close.
    /// </summary>
    public class MapWindowGUIManager
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly MapWindowGUIManager myInstance = new MapWindowGUIManager();

        private IncidentLayer myIncidentLayer;

        private MapWindowGUIManager()
        {
        }

        public static MapWindowGUIManager GetInstance()
        {
            return myInstance;
        }

        /// <summary>The layer with the incidents to draw on the map.</summary>
        public IncidentLayer IncidentLayer
        {
            get { return myIncidentLayer; }
            set { myIncidentLayer = value; }
        }

        public void CloseMap()
        {
            myLog.Debug("CloseMap: no map window is open.");
        }
    }
}
