/*
 * A work item that fetches every agency through the SearchAPI proxy, using WebServiceHelper.Call;
 * the result is an Agency array.
 */
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Gets all agencies. Result: Agency[].
	/// </summary>
	public class WIGetAllAgencies : WorkItem
	{
		private readonly CMMController myCmm;

		public WIGetAllAgencies(CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			// A null reply becomes an empty array, so the result is never null when the call
			// succeeds.
			return WebServiceHelper.Call<SearchAPI>(myCmm, Timeout, ws => ws.GetAllAgencies(myCmm.SecurityToken) ?? new Agency[0]);
		}
	}
}
