using System.Collections.Generic;
using org.fentetix.cmcf.gis;

namespace org.fentetix.cmcf.gis.gps
{
	/// <summary>
	/// The settings a supported GPS device offers: its configs (serial ports or hosts; null when
	/// it has none), the kind of its value (port or baud) and the default value.
	/// </summary>
	public class GPSConfig
	{
		private readonly GPSConfigValueTypes.GPSValueTypes myValueType;
		private readonly List<string> myDevices;
		private readonly string myDefaultValue;

		public GPSConfig(GPSConfigValueTypes.GPSValueTypes valueType, List<string> devices, string defaultValue)
		{
			myValueType = valueType;
			myDevices = devices;
			myDefaultValue = defaultValue;
		}

		public GPSConfigValueTypes.GPSValueTypes gpsValueTypes
		{
			get { return myValueType; }
		}

		public List<string> Devices
		{
			get { return myDevices; }
		}

		public string DefaultValue
		{
			get { return myDefaultValue; }
		}
	}
}
