using org.fentetix.client.ws.data.messaging;
using org.fentetix.client.ws.MessageAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Gets an agency's messages (a null agency: the system-wide ones) for the home page. Result:
	/// string[] of preformatted HTML, one per message.
	/// </summary>
	public class WIGetAgencyLevelMessages : WorkItem
	{
		private readonly string myAgencyId;
		private readonly CMMController myCmm;
		private readonly MessageType myMessageType;
		private readonly MessageDisplayType myDisplayType;
		private readonly MessagePriorityType myPriorityType;

		public WIGetAgencyLevelMessages(string agencyId, CMMController cmm, uint messageType, uint displayType, uint priorityType)
			: base(5, 1, 1)
		{
			myAgencyId = agencyId;
			myCmm = cmm;
			myMessageType = (MessageType)messageType;
			myDisplayType = (MessageDisplayType)displayType;
			myPriorityType = (MessagePriorityType)priorityType;
		}

		protected override object DoWork()
		{
			return WebServiceHelper.Call<MessageAPI>(myCmm, Timeout, ws => WebServiceHelper.FormatMessages(ws.GetMessages(myCmm.SecurityToken, myAgencyId, myMessageType, myDisplayType, myPriorityType)));
		}
	}
}
