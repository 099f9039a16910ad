/*
 * XML-serialized reply of GetAgencyProfile: the agency's id and names, plus its ORI entries.
 */
using System;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.AgencyAdminAPI
{
	[Serializable]
	[XmlType(Namespace = "urn:fentetix:ws")]
	public class AgencyProfile
	{
		public string agencyId;
		public string agencyShortName;
		public string agencyName;
		public ORI[] ORI;
	}
}
