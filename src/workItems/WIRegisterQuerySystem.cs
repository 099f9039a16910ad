using org.fentetix.client.query;
using org.fentetix.client.ws.RegisterAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Registers a terminal with a query system (VCIN with an ORI, MILES without). Result: the
	/// name of the registered system as the server knows it ("VCIN", "MILES").
	/// </summary>
	public class WIRegisterQuerySystem : WorkItem
	{
		private readonly string myPid;
		private readonly string myOri;
		private readonly QuerySource myQuerySystem;
		private readonly string myTerminalId;
		private readonly string myAgencyId;
		private readonly CMMController myCmm;

		public WIRegisterQuerySystem(string pid, string ori, QuerySource querySystem, string terminalId, string agencyId, CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myPid = pid;
			myOri = ori;
			myQuerySystem = querySystem;
			myTerminalId = terminalId;
			myAgencyId = agencyId;
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			string system = myQuerySystem == QuerySource.VCINSys ? "VCIN" : myQuerySystem.ToString();
			return WebServiceHelper.Call<RegisterAPI>(myCmm, Timeout, ws => ws.RegisterQuerySystem(myCmm.SecurityToken, myTerminalId, myAgencyId, system, myPid, myOri));
		}
	}
}
