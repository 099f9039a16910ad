using org.fentetix.client.ws.ProfileAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Gets the user's contacts with the agency each one works for now. Result: UserActiveProfile[].
	/// </summary>
	public class WIGetContacts : WorkItem
	{
		private readonly CMMController myCmm;

		public WIGetContacts(CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			return WebServiceHelper.Call<ProfileAPI>(myCmm, Timeout, ws => ws.GetContacts(myCmm.SecurityToken) ?? new UserActiveProfile[0]);
		}
	}
}
