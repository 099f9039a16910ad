using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Logs the CMM off the Jabber server; retry says whether a failure is tried once more.
	/// </summary>
	public class WILogoffJabber : WorkItem
	{
		private readonly CMMController myCmm;

		public WILogoffJabber(CMMController cmm, uint priority, bool retry, uint retryDelay)
			: base(priority, retry ? 1u : 0u, retryDelay)
		{
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			myCmm.LogoffJabber();
			return true;
		}
	}
}
