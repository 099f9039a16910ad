/*
 * Contact record filled by XmlSerializer; a missing online element leaves it false.
 */
using System;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.ProfileAPI
{
	[Serializable]
	[XmlType(Namespace = "urn:fentetix:ws")]
	public class User
	{
		public string userId;
		public string firstName;
		public string lastName;
		public bool online;
	}
}
