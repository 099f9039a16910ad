using org.fentetix.client.ws.RegisterAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Gets the query systems a terminal is registered with. Result: QuerySystemProfile[] (null when none).
	/// </summary>
	public class WIGetRegisteredQuerySystems : WorkItem
	{
		private readonly string myTerminalId;
		private readonly CMMController myCmm;

		public WIGetRegisteredQuerySystems(string terminalId, CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myTerminalId = terminalId;
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			return WebServiceHelper.Call<RegisterAPI>(myCmm, Timeout, ws => ws.GetRegisteredQuerySystems(myCmm.SecurityToken, myTerminalId));
		}
	}
}
