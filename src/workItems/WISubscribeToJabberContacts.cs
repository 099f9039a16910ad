/*
 * A work item that passes the given user ids to the CMM controller for Jabber presence
 * subscription. Its result is the same array it was given.
 */
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Subscribes to the Jabber presence of the given contacts.
	/// </summary>
	public class WISubscribeToJabberContacts : WorkItem
	{
		private readonly string[] myUserIds;
		private readonly CMMController myCmm;

		public WISubscribeToJabberContacts(string[] userIds, CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myUserIds = userIds;
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			myCmm.SubscribeToJabberContacts(myUserIds);
			// The result is the array reference passed to the constructor, not a copy.
			return myUserIds;
		}
	}
}
