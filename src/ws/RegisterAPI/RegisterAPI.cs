/*
 * Wraps two blocking SOAP operations about one terminal. RegisterQuerySystem sends a system, pid
 * and ori for a terminal and agency and returns the server's string reply.
 * GetRegisteredQuerySystems reads registrations back as QuerySystemProfile records. Both calls
 * send the token as their first argument. Url starts at a local endpoint and may be reset before
 * calls.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.RegisterAPI
{
	/// <summary>
	/// Proxy of the FenteTix RegisterAPI web service: query-system registration of a terminal.
	/// </summary>
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "RegisterAPISoap", Namespace = "urn:fentetix:ws")]
	public class RegisterAPI : SoapHttpClientProtocol
	{
		public RegisterAPI()
		{
			this.Url = "http://127.0.0.1:50001/RegisterAPI.asmx";
		}

		[SoapDocumentMethod("urn:fentetix:ws/RegisterQuerySystem", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string RegisterQuerySystem(string securityToken, string terminalId, string agencyId, string system, string pid, string ori)
		{
			// The object array must follow the parameter order, because Invoke serializes it
			// against this method's parameters to build the request's child elements. Swapping
			// system, pid or ori here would send the values under the wrong element names.
			object[] results = this.Invoke("RegisterQuerySystem", new object[] { securityToken, terminalId, agencyId, system, pid, ori });
			return ((string)(results[0]));
		}

		[SoapDocumentMethod("urn:fentetix:ws/GetRegisteredQuerySystems", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public QuerySystemProfile[] GetRegisteredQuerySystems(string securityToken, string terminalId)
		{
			object[] results = this.Invoke("GetRegisteredQuerySystems", new object[] { securityToken, terminalId });
			return ((QuerySystemProfile[])(results[0]));
		}
	}
}
