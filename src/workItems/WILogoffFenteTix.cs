using org.fentetix.client.ws.LoginAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Ends the user's session on the server. The user counts as logged off and the web services
	/// as disconnected even when the server cannot be reached.
	/// </summary>
	public class WILogoffFenteTix : WorkItem
	{
		private readonly CMMController myCmm;

		public WILogoffFenteTix(CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			try
			{
				return WebServiceHelper.Call<LoginAPI>(myCmm, Timeout, ws =>
				{
					ws.Logoff(myCmm.SecurityToken);
					return true;
				});
			}
			finally
			{
				myCmm.IsUserAuthenticated = false;
				myCmm.SetWebServicesConnectionStatus(ConnectionStatus.Disconnected);
			}
		}
	}
}
