/*
 * SearchAPI's own Agency record, separate from ProfileAPI's though its fields match.
 */
using System;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.SearchAPI
{
	[Serializable]
	[XmlType(Namespace = "urn:fentetix:ws")]
	public class Agency
	{
		public string agencyId;
		public string agencyShortName;
		public string agencyName;
	}
}
