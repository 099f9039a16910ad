/*
 * Serialized unit record, an id and a name, returned by GetAgencyUnits.
 */
using System;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.LocationAPI
{
	[Serializable]
	[XmlType(Namespace = "urn:fentetix:ws")]
	public class Unit
	{
		public string unitId;
		public string unitName;
	}
}
