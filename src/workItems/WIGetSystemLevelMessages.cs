using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// Gets the system-wide messages for the home page: the messages of no agency. Result: string[]
	/// of preformatted HTML, one per message.
	/// </summary>
	public class WIGetSystemLevelMessages : WIGetAgencyLevelMessages
	{
		public WIGetSystemLevelMessages(CMMController cmm, uint messageType, uint displayType, uint priorityType)
			: base(null, cmm, messageType, displayType, priorityType)
		{
		}
	}
}
