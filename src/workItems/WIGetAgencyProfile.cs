/*
 * A work item that fetches one agency's profile through the AgencyAdminAPI proxy, using
 * WebServiceHelper.Call with the base Timeout. The returned AgencyProfile becomes the item's
 * result.
 */
using org.fentetix.client.ws.AgencyAdminAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Gets the profile (with its ORIs) of an agency. Result: AgencyProfile.
	/// </summary>
	public class WIGetAgencyProfile : WorkItem
	{
		private readonly string myAgencyId;
		private readonly CMMController myCmm;

		public WIGetAgencyProfile(string agencyId, CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myAgencyId = agencyId;
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			// The security token is read from the controller when the work runs, not when the item
			// is built.
			return WebServiceHelper.Call<AgencyAdminAPI>(myCmm, Timeout, ws => ws.GetAgencyProfile(myCmm.SecurityToken, myAgencyId));
		}
	}
}
