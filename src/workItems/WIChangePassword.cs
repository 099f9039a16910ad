using org.fentetix.client.ws.Security;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Changes the logged-in user's password from cmm.Password to the new one; the CMM keeps the
	/// new password. The server refuses a new password that breaks its rules, with its message.
	/// </summary>
	public class WIChangePassword : WorkItem
	{
		private readonly string myNewPassword;

		public WIChangePassword(string newPassword, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myNewPassword = newPassword;
		}

		protected override object DoWork()
		{
			CMMController cmm = CMCFManager.GetInstance().CMM;
			return WebServiceHelper.Call<Security>(cmm, Timeout, ws =>
			{
				ws.ChangePassword(cmm.SecurityToken, cmm.Password, myNewPassword);
				cmm.ChangeJabberPassword(myNewPassword);
				cmm.Password = myNewPassword;
				return true;
			});
		}
	}
}
