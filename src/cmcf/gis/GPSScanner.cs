using System.Collections.Generic;
using System.Reflection;
using log4net;
using org.fentetix.cmcf.gis.gps;

namespace org.fentetix.cmcf.gis
{
	/// <summary>
	/// Automatic GPS search: tries every supported device with each of its configs and its
	/// default value.
	/// </summary>
	public class GPSScanner
	{
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The first device setting that delivers NMEA data (left active), or null.
		/// </summary>
		public GPSDevice checkGPSChoices()
		{
			LocationManager manager = LocationManager.GetInstance();
			foreach (string deviceId in manager.GetSupportedGPSDevices().Keys)
			{
				GPSConfig config = manager.GetGPSDeviceConfig(deviceId);
				List<string> deviceConfigs = config.Devices ?? new List<string>(new string[] { "" });
				foreach (string deviceConfig in deviceConfigs)
				{
					myLog.Debug("Trying GPS " + deviceId + " " + deviceConfig + " " + config.DefaultValue);
					manager.ActivateGPS(deviceId, deviceConfig, config.DefaultValue);
					if (manager.isGPSActive())
					{
						return new GPSDevice(deviceId, deviceConfig, config.DefaultValue);
					}
				}
			}
			manager.stopGPS();
			return null;
		}
	}
}
