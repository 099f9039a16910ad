namespace org.fentetix.cmcf.cmm.fentetixIm
{
	/// <summary>
	/// Presence shown in the contacts grid; Unknown (0) is offline or not known.
	/// </summary>
	public enum Presence
	{
		Unknown = 0
	}
}
