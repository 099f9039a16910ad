/*
 * Fetches every agency from the GetAllAgencies SOAP operation in one blocking call that sends only
 * the token. It returns them as this namespace's Agency records, which do not convert to
 * ProfileAPI.Agency. Url begins at a local endpoint and can be set before calling.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.SearchAPI
{
	/// <summary>
	/// Proxy of the FenteTix SearchAPI web service: all agencies.
	/// </summary>
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "SearchAPISoap", Namespace = "urn:fentetix:ws")]
	public class SearchAPI : SoapHttpClientProtocol
	{
		public SearchAPI()
		{
			this.Url = "http://127.0.0.1:50001/SearchAPI.asmx";
		}

		[SoapDocumentMethod("urn:fentetix:ws/GetAllAgencies", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public Agency[] GetAllAgencies(string securityToken)
		{
			object[] results = this.Invoke("GetAllAgencies", new object[] { securityToken });
			return ((Agency[])(results[0]));
		}
	}
}
