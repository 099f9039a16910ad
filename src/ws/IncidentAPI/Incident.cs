/*
 * Serialized item returned by GetActiveIncidents: an incident's ids, its title, and the state it
 * belongs to.
 */
using System;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.IncidentAPI
{
	[Serializable]
	[XmlType(Namespace = "urn:fentetix:ws")]
	public class Incident
	{
		public string incidentId;
		public string incidentDisplayId;
		public string title;
		public string stateId;
		public string stateName;
	}
}
