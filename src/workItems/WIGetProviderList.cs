using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Loads the connection providers into cmm.ConnectionProviderList. Result: that list.
	/// </summary>
	public class WIGetProviderList : WorkItem
	{
		private readonly CMMController myCmm;

		public WIGetProviderList(CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			myCmm.LoadConnectionProviderList();
			return myCmm.ConnectionProviderList;
		}
	}
}
