using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.cmm.netprov;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Brings up the connection provider named by ConnectionName through the CMM. Result: that provider.
	/// </summary>
	public class WIBringUpConnectionProvider : WorkItem
	{
		private readonly CMMController myCmm;
		private NetworkProviderConfig myConnectionName;

		public WIBringUpConnectionProvider(CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myCmm = cmm;
		}

		public NetworkProviderConfig ConnectionName
		{
			get { return myConnectionName; }
			set { myConnectionName = value; }
		}

		protected override object DoWork()
		{
			myCmm.BringUpConnectionProvider(myConnectionName);
			return myConnectionName;
		}
	}
}
