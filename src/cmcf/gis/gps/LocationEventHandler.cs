/*
 * Delegate type for handlers that receive location updates as LocationUpdateEventArgs.
 */
namespace org.fentetix.cmcf.gis.gps
{
	public delegate void LocationEventHandler(object sender, LocationUpdateEventArgs e);
}
