using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace org.fentetix.cmcf.gis
{
	/// <summary>
	/// The map window. Only its tile cache is handled here.
	/// </summary>
	public class MapWindow
	{
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Deletes the cached map tiles (the tileCache folder beside the program).
		/// </summary>
		public static void PurgeTileCache()
		{
			string cache = Path.Combine(Application.StartupPath, "tileCache");
			if (Directory.Exists(cache))
			{
				Directory.Delete(cache, true);
				myLog.Info("Tile cache purged: " + cache);
			}
		}
	}
}
