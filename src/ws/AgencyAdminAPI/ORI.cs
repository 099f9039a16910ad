/*
 * One ORI entry of an agency profile, given as an id and a value.
 */
using System;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.AgencyAdminAPI
{
	[Serializable]
	[XmlType(Namespace = "urn:fentetix:ws")]
	public class ORI
	{
		public string oriId;
		public string oriValue;
	}
}
