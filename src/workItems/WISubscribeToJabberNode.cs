using System;

using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Subscribes to a Jabber pubsub node (e.g. "fentetix/incidents/list"); retry says whether a failure is tried once more.
	/// </summary>
	public class WISubscribeToJabberNode : WorkItem
	{
		private readonly CMMController myCmm;
		private readonly string myNode;

		public WISubscribeToJabberNode(CMMController cmm, uint priority, bool retry, uint retryDelay, string node)
			: base(priority, retry ? 1u : 0u, retryDelay)
		{
			myCmm = cmm;
			myNode = node;
		}

		protected override object DoWork()
		{
			myCmm.SubscribeToJabberNode(myNode, Guid.NewGuid().ToString());
			return myNode;
		}
	}
}
