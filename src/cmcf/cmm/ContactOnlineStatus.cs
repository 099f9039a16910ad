namespace org.fentetix.cmcf.cmm
{
	/// <summary>
	/// A contact's presence. The value is also the image index in frmMain's presence images;
	/// 0 (Unknown) is offline.
	/// </summary>
	public enum ContactOnlineStatus
	{
		Unknown = 0,
		Available = 1,
		None = 2,
		StatusNotAvailable = 3
	}
}
