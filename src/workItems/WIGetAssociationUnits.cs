using org.fentetix.client.ws.LocationAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Gets the units of an agency for the association screen. Result: Unit[].
	/// </summary>
	public class WIGetAssociationUnits : WorkItem
	{
		private readonly string myAgencyId;
		private readonly CMMController myCmm;

		public WIGetAssociationUnits(string agencyId, CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myAgencyId = agencyId;
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			return WebServiceHelper.Call<LocationAPI>(myCmm, Timeout, ws => ws.GetAgencyUnits(myCmm.SecurityToken, myAgencyId) ?? new Unit[0]);
		}
	}
}
