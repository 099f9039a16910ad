/*
 * Serialized location record, an id and a name, returned by GetAgencyLocations.
 */
using System;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.LocationAPI
{
	[Serializable]
	[XmlType(Namespace = "urn:fentetix:ws")]
	public class Location
	{
		public string locationId;
		public string locationName;
	}
}
