using System.Web.Services.Protocols;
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
			Incident[] incidents;
			try
			{
				using (IncidentAPI ws = WebServiceHelper.CreateProxy<IncidentAPI>(myCmm, Timeout))
				{
					incidents = ws.GetActiveIncidents(myCmm.SecurityToken) ?? new Incident[0];
				}
			}
			catch (SoapException ex)
			{
				throw WebServiceHelper.Refusal(myCmm, ex);
			}

			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.AppendChild(doc.CreateElement("incidents")) as XmlElement;
			foreach (Incident incident in incidents)
			{
				XmlElement state = root.SelectSingleNode("state[@id='" + incident.stateId + "']") as XmlElement;
				if (state == null)
				{
					state = root.AppendChild(doc.CreateElement("state")) as XmlElement;
					state.SetAttribute("id", incident.stateId);
					state.SetAttribute("name", incident.stateName);
				}
				XmlElement element = state.AppendChild(doc.CreateElement("incident")) as XmlElement;
				element.SetAttribute("id", incident.incidentId);
				element.SetAttribute("displayId", incident.incidentDisplayId);
				element.SetAttribute("title", incident.title);
			}
			return doc.OuterXml;
		}
	}
}
