using org.fentetix.client.ws.Security;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Changes an expired password. The user has no security token yet, so the server checks
	/// cmm.Username and the old cmm.Password; the CMM keeps the new password for the login that
	/// follows.
	/// </summary>
	public class WIChangeExpiredPassword : WorkItem
	{
		private readonly CMMController myCmm;
		private readonly string myNewPassword;

		public WIChangeExpiredPassword(CMMController cmm, string newPassword, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myCmm = cmm;
			myNewPassword = newPassword;
		}

		protected override object DoWork()
		{
			return WebServiceHelper.Call<Security>(myCmm, Timeout, ws =>
			{
				ws.ChangeExpiredPassword(myCmm.Username, myCmm.Password, myNewPassword);
				myCmm.ChangeJabberPassword(myNewPassword);
				myCmm.Password = myNewPassword;
				return true;
			});
		}
	}
}
