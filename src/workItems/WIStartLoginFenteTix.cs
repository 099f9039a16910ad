using org.fentetix.client.ws.LoginAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// First step of the login: authenticates cmm.Username and cmm.Password with the server. On
	/// success the CMM holds the security token and the server's time. Result: the
	/// LoginAPI.UserLoginProfile; when the password has expired it has passwordExpired set and no
	/// token, and the user is not authenticated. A refusal fails with the server's message.
	/// </summary>
	public class WIStartLoginFenteTix : WorkItem
	{
		private readonly CMMController myCmm;

		public WIStartLoginFenteTix(CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			return WebServiceHelper.Call<LoginAPI>(myCmm, Timeout, ws =>
			{
				LoginAPI.UserLoginProfile ulp = ws.StartLogin(myCmm.Username, myCmm.Password);
				if (ulp.passwordExpired)
				{
					return ulp;
				}
				myCmm.SecurityToken = ulp.securityToken;
				myCmm.IsUserAuthenticated = true;
				CMCFManager.GetInstance().SetFenteTixTime(ws.GetServerTime(ulp.securityToken));
				myCmm.SetWebServicesConnectionStatus(ConnectionStatus.Connected);
				return ulp;
			});
		}
	}
}
