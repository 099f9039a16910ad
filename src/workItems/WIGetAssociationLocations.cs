using org.fentetix.client.ws.LocationAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Gets the locations of an agency for the association screen. Result: Location[] (an inexact location has id "XX").
	/// </summary>
	public class WIGetAssociationLocations : WorkItem
	{
		private readonly string myAgencyId;
		private readonly CMMController myCmm;

		public WIGetAssociationLocations(string agencyId, CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myAgencyId = agencyId;
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			return WebServiceHelper.Call<LocationAPI>(myCmm, Timeout, ws => ws.GetAgencyLocations(myCmm.SecurityToken, myAgencyId) ?? new Location[0]);
		}
	}
}
