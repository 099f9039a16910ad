/*
 * SOAP client proxy for an agency's locations and units, built on SoapHttpClientProtocol. The
 * constructor sets a default local endpoint, which callers may override through Url. Both methods
 * send the security token and an agency id in a wrapped document/literal request. Each returns the
 * first element of the reply, cast to its array type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.LocationAPI
{
	/// <summary>
	/// Proxy of the FenteTix LocationAPI web service: locations and units of an agency.
	/// </summary>
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "LocationAPISoap", Namespace = "urn:fentetix:ws")]
	public class LocationAPI : SoapHttpClientProtocol
	{
		public LocationAPI()
		{
			this.Url = "http://127.0.0.1:50001/LocationAPI.asmx";
		}

		[SoapDocumentMethod("urn:fentetix:ws/GetAgencyLocations", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public Location[] GetAgencyLocations(string securityToken, string agencyId)
		{
			// The argument order token, then agency id, must match the method's parameter order
			// for Invoke.
			object[] results = this.Invoke("GetAgencyLocations", new object[] { securityToken, agencyId });
			return ((Location[])(results[0]));
		}

		[SoapDocumentMethod("urn:fentetix:ws/GetAgencyUnits", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public Unit[] GetAgencyUnits(string securityToken, string agencyId)
		{
			// Same request shape as GetAgencyLocations; only the action name and the cast result
			// type differ.
			object[] results = this.Invoke("GetAgencyUnits", new object[] { securityToken, agencyId });
			return ((Unit[])(results[0]));
		}
	}
}
