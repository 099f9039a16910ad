namespace org.fentetix.cmcf.gis.gps
{
	/// <summary>
	/// A position report of the GPS device; its accuracy is the number of satellites in use.
	/// </summary>
	public class GPSLocation
	{
		private readonly int mySatellites;

		public GPSLocation(int satellites)
		{
			mySatellites = satellites;
		}

		public int getAccuracy()
		{
			return mySatellites;
		}
	}
}
