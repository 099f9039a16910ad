using System.Web.Services.Protocols;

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
			try
			{
				using (LocationAPI ws = WebServiceHelper.CreateProxy<LocationAPI>(myCmm, Timeout))
				{
					return ws.GetAgencyUnits(myCmm.SecurityToken, myAgencyId) ?? new Unit[0];
				}
			}
			catch (SoapException ex)
			{
				throw WebServiceHelper.Refusal(myCmm, ex);
			}
		}
	}
}
