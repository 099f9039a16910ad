/*
 * General is the only defined message type GetMessages can send.
 */
using System;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.data.messaging
{
	[Serializable]
	[XmlType(Namespace = "urn:fentetix:ws")]
	public enum MessageType
	{
		General
	}
}
