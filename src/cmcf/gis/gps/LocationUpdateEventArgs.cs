/*
 * Event data holding one GPSLocation, set at construction and read through Location.
 */
using System;

namespace org.fentetix.cmcf.gis.gps
{
	public class LocationUpdateEventArgs : EventArgs
	{
		private readonly GPSLocation myLocation;

		public LocationUpdateEventArgs(GPSLocation location)
		{
			myLocation = location;
		}

		public GPSLocation Location
		{
			get { return myLocation; }
		}
	}
}
