using System.Web.Services.Protocols;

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
			try
			{
				using (AgencyAdminAPI ws = WebServiceHelper.CreateProxy<AgencyAdminAPI>(myCmm, Timeout))
				{
					return ws.GetAgencyProfile(myCmm.SecurityToken, myAgencyId);
				}
			}
			catch (SoapException ex)
			{
				throw WebServiceHelper.Refusal(myCmm, ex);
			}
		}
	}
}
