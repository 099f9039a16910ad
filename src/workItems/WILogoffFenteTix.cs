using System.Web.Services.Protocols;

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
				using (LoginAPI ws = WebServiceHelper.CreateProxy<LoginAPI>(myCmm, Timeout))
				{
					ws.Logoff(myCmm.SecurityToken);
					return true;
				}
			}
			catch (SoapException ex)
			{
				throw WebServiceHelper.Refusal(myCmm, ex);
			}
			finally
			{
				myCmm.IsUserAuthenticated = false;
				myCmm.SetWebServicesConnectionStatus(ConnectionStatus.Disconnected);
			}
		}
	}
}
