/*
 * SOAP client proxy that fetches the active incidents, built on SoapHttpClientProtocol. The
 * constructor sets a default local endpoint, which callers may override through Url.
 * GetActiveIncidents sends only the security token in a wrapped document/literal request.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.IncidentAPI
{
	/// <summary>
	/// Proxy of the FenteTix IncidentAPI web service: active incidents.
	/// </summary>
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "IncidentAPISoap", Namespace = "urn:fentetix:ws")]
	public class IncidentAPI : SoapHttpClientProtocol
	{
		public IncidentAPI()
		{
			this.Url = "http://127.0.0.1:50001/IncidentAPI.asmx";
		}

		[SoapDocumentMethod("urn:fentetix:ws/GetActiveIncidents", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public Incident[] GetActiveIncidents(string securityToken)
		{
			object[] results = this.Invoke("GetActiveIncidents", new object[] { securityToken });
			// The return value is the first element of the reply; the cast assumes it is an
			// Incident array.
			return ((Incident[])(results[0]));
		}
	}
}
