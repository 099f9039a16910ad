/*
 * A work item whose DoWork tells the CMM controller to bring down its connection provider.
 * Priority and retry settings go to the WorkItem base.
 */
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Brings down the CMM's connection provider.
	/// </summary>
	public class WIBringDownConnectionProvider : WorkItem
	{
		private readonly CMMController myCmm;

		public WIBringDownConnectionProvider(CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			myCmm.BringDownConnectionProvider();
			// True is returned only when BringDownConnectionProvider returns without throwing.
			return true;
		}
	}
}
