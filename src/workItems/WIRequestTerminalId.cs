using org.fentetix.client.ws.registerTerminal;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Asks the server for a new terminal id for the user's agency. Result: the terminal id (string).
	/// </summary>
	public class WIRequestTerminalId : WorkItem
	{
		private readonly CMMController myCmm;

		public WIRequestTerminalId(CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			return WebServiceHelper.Call<RegisterTerminal>(myCmm, Timeout, ws => ws.RequestTerminalId(myCmm.SecurityToken));
		}
	}
}
