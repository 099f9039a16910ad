/*
 * Serialized message record with an id, a subject, a body and the date it was posted.
 */
using System;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.MessageAPI
{
	[Serializable]
	[XmlType(Namespace = "urn:fentetix:ws")]
	public class Message
	{
		public string messageId;
		public string subject;
		public string body;
		public DateTime postedDate;
	}
}
