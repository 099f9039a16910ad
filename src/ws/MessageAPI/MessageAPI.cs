/*
 * Fetches messages through the remote GetMessages SOAP operation and returns them as a Message
 * array. The constructor points Url at a fixed endpoint on the local machine, and callers may
 * reassign it before any call. All five arguments go out as wrapped literal elements, in parameter
 * order.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using org.fentetix.client.ws.data.messaging;

namespace org.fentetix.client.ws.MessageAPI
{
	/// <summary>
	/// Proxy of the FenteTix MessageAPI web service: system and agency messages.
	/// </summary>
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "MessageAPISoap", Namespace = "urn:fentetix:ws")]
	public class MessageAPI : SoapHttpClientProtocol
	{
		public MessageAPI()
		{
			this.Url = "http://127.0.0.1:50001/MessageAPI.asmx";
		}

		[SoapDocumentMethod("urn:fentetix:ws/GetMessages", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public Message[] GetMessages(string securityToken, string agencyId, MessageType messageType, MessageDisplayType displayType, MessagePriorityType priority)
		{
			// Invoke blocks until the reply arrives and raises the library's SOAP or web
			// exceptions on a fault or a failed request. results[0] holds the deserialized return
			// element.
			object[] results = this.Invoke("GetMessages", new object[] { securityToken, agencyId, messageType, displayType, priority });
			return ((Message[])(results[0]));
		}
	}
}
