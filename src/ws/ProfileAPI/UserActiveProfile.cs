/*
 * Pairs a contact's User with an Agency, both from ProfileAPI replies.
 */
using System;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.ProfileAPI
{
	[Serializable]
	[XmlType(Namespace = "urn:fentetix:ws")]
	public class UserActiveProfile
	{
		public User user;
		public Agency currentAgency;
	}
}
