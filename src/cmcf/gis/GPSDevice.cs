namespace org.fentetix.cmcf.gis
{
	/// <summary>
	/// A GPS device setting that works: the device id (of gpsDevices.xml), its config (serial
	/// port or host) and its value (baud rate or TCP port).
	/// </summary>
	public class GPSDevice
	{
		private readonly string myGPSDeviceGUID;
		private readonly string myDeviceConfig;
		private readonly string myDeviceValue;

		public GPSDevice(string gpsDeviceGUID, string deviceConfig, string deviceValue)
		{
			myGPSDeviceGUID = gpsDeviceGUID;
			myDeviceConfig = deviceConfig;
			myDeviceValue = deviceValue;
		}

		public string GPSDeviceGUID
		{
			get { return myGPSDeviceGUID; }
		}

		public string DeviceConfig
		{
			get { return myDeviceConfig; }
		}

		public string DeviceValue
		{
			get { return myDeviceValue; }
		}
	}
}
