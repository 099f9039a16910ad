using org.fentetix.client.ws.LoginAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Second step of the login: tells the server the agency, unit and location the user works for,
	/// then logs the CMM in to Jabber (under the agency's short name as its resource). Result: the agency id.
	/// </summary>
	public class WIFinishLoginFenteTix : WorkItem
	{
		private readonly string myAgencyId;
		private readonly string myUnitId;
		private readonly string myLocationId;
		private readonly string myClientType;
		private readonly string myClientVersion;
		private readonly string myDiagInfo;
		private readonly CMMController myCmm;

		public WIFinishLoginFenteTix(string agencyId, string unitId, string locationId, string clientType, string clientVersion, string diagInfo, CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myAgencyId = agencyId;
			myUnitId = unitId;
			myLocationId = locationId;
			myClientType = clientType;
			myClientVersion = clientVersion;
			myDiagInfo = diagInfo;
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			return WebServiceHelper.Call<LoginAPI>(myCmm, Timeout, ws =>
			{
				ws.FinishLogin(myCmm.SecurityToken, myAgencyId, myUnitId, myLocationId, myClientType, myClientVersion, myDiagInfo);
				myCmm.ConnectJabber();
				return myAgencyId;
			});
		}
	}
}
