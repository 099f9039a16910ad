/*
 * Reads the user's contacts through the GetContacts SOAP operation, sending only the token in one
 * blocking call. It returns them as UserActiveProfile records, each pairing a User with that
 * contact's current Agency. Url starts at a local endpoint and can be changed before calling.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.ProfileAPI
{
	/// <summary>
	/// Proxy of the FenteTix ProfileAPI web service: the user's contacts.
	/// </summary>
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "ProfileAPISoap", Namespace = "urn:fentetix:ws")]
	public class ProfileAPI : SoapHttpClientProtocol
	{
		public ProfileAPI()
		{
			this.Url = "http://127.0.0.1:50001/ProfileAPI.asmx";
		}

		[SoapDocumentMethod("urn:fentetix:ws/GetContacts", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public UserActiveProfile[] GetContacts(string securityToken)
		{
			object[] results = this.Invoke("GetContacts", new object[] { securityToken });
			return ((UserActiveProfile[])(results[0]));
		}
	}
}
