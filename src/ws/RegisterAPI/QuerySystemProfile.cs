/*
 * Reply record of GetRegisteredQuerySystems, carrying the system, pid and ORI values as strings.
 */
using System;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.RegisterAPI
{
	[Serializable]
	[XmlType(Namespace = "urn:fentetix:ws")]
	public class QuerySystemProfile
	{
		public string system;
		public string pid;
		public string ORI;
	}
}
