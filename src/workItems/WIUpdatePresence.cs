using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Tells the user's contacts through Jabber that the user is available or away
	/// (ContactOnlineStatus.Available or None). Result: the status sent.
	/// </summary>
	public class WIUpdatePresence : WorkItem
	{
		private readonly ContactOnlineStatus myStatus;
		private readonly CMMController myCmm;

		public WIUpdatePresence(ContactOnlineStatus status, CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myStatus = status;
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			myCmm.SetPresence(myStatus);
			return myStatus;
		}
	}
}
