/*
 * Asks the RequestTerminalId SOAP operation for a terminal id, sending only the token, and returns
 * the reply string from one blocking call. Faults come back as exceptions from Invoke, not as a
 * special string. Url starts at a local endpoint and can be changed before calling.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.registerTerminal
{
	/// <summary>
	/// Proxy of the FenteTix RegisterTerminal web service: terminal ids.
	/// </summary>
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "RegisterTerminalSoap", Namespace = "urn:fentetix:ws")]
	public class RegisterTerminal : SoapHttpClientProtocol
	{
		public RegisterTerminal()
		{
			this.Url = "http://127.0.0.1:50001/RegisterTerminal.asmx";
		}

		[SoapDocumentMethod("urn:fentetix:ws/RequestTerminalId", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string RequestTerminalId(string securityToken)
		{
			object[] results = this.Invoke("RequestTerminalId", new object[] { securityToken });
			return ((string)(results[0]));
		}
	}
}
