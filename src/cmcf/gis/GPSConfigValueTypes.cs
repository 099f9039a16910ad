namespace org.fentetix.cmcf.gis
{
	/// <summary>
	/// What a GPS device's value setting holds: a TCP port or a serial baud rate.
	/// </summary>
	public class GPSConfigValueTypes
	{
		public enum GPSValueTypes
		{
			port,
			baud
		}
	}
}
