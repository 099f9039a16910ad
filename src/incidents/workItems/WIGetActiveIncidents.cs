using System.Xml;

using org.fentetix.client.workItems;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.incidents.workItems
{
	/// <summary>
	/// Gets the active incidents from the server. Result: an XML string, the incidents grouped by
	/// state: &lt;incidents&gt;&lt;state id name&gt;&lt;incident id displayId title/&gt;...&lt;/state&gt;...&lt;/incidents&gt;.
	/// </summary>
	public class WIGetActiveIncidents : WorkItem
	{
		private readonly CMMController myCmm;

		public WIGetActiveIncidents(CMMController cmm, uint priority, uint retries, uint retryDelay)
			: base(priority, retries, retryDelay)
		{
			myCmm = cmm;
		}

		protected override object DoWork()
		{
			Incident[] incidents = (Incident[])WebServiceHelper.Call<IncidentAPI>(myCmm, Timeout,
				ws => ws.GetActiveIncidents(myCmm.SecurityToken) ?? new Incident[0]);

			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.AppendChild(doc.CreateElement("incidents")) as XmlElement;
			foreach (Incident incident in incidents)
			{
				IncidentManager.AddIncident(root, incident.incidentId, incident.incidentDisplayId, incident.title, incident.stateId, incident.stateName);
			}
			return doc.OuterXml;
		}
	}
}
