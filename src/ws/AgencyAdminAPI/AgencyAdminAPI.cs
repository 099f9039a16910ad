/*
 * SOAP client proxy for agency profiles, built on SoapHttpClientProtocol. The constructor sets a
 * default local endpoint, and callers may replace it through Url before calling. GetAgencyProfile
 * sends a wrapped document/literal request and casts the first element of the reply.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.AgencyAdminAPI
{
	/// <summary>
	/// Proxy of the FenteTix AgencyAdminAPI web service: agency profiles.
	/// </summary>
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "AgencyAdminAPISoap", Namespace = "urn:fentetix:ws")]
	public class AgencyAdminAPI : SoapHttpClientProtocol
	{
		public AgencyAdminAPI()
		{
			this.Url = "http://127.0.0.1:50001/AgencyAdminAPI.asmx";
		}

		[SoapDocumentMethod("urn:fentetix:ws/GetAgencyProfile", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public AgencyProfile GetAgencyProfile(string securityToken, string agencyId)
		{
			// The argument array is matched in order to the method's parameters, so its order must
			// follow the signature.
			object[] results = this.Invoke("GetAgencyProfile", new object[] { securityToken, agencyId });
			return ((AgencyProfile)(results[0]));
		}
	}
}
