/*
 * Sends password changes over two SOAP operations that return nothing, so success shows only as
 * Invoke returning without an exception. ChangePassword identifies the caller by its token.
 * ChangeExpiredPassword instead sends a username with the old and new passwords, so it can be
 * called without any token. Url begins at a local endpoint.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.Security
{
	/// <summary>
	/// Proxy of the FenteTix Security web service: password changes.
	/// </summary>
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "SecuritySoap", Namespace = "urn:fentetix:ws")]
	public class Security : SoapHttpClientProtocol
	{
		public Security()
		{
			this.Url = "http://127.0.0.1:50001/Security.asmx";
		}

		[SoapDocumentMethod("urn:fentetix:ws/ChangePassword", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void ChangePassword(string securityToken, string oldPassword, string newPassword)
		{
			// The result array is discarded since the operation returns void; a server fault or
			// failed request arrives as an exception from Invoke.
			this.Invoke("ChangePassword", new object[] { securityToken, oldPassword, newPassword });
		}

		[SoapDocumentMethod("urn:fentetix:ws/ChangeExpiredPassword", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void ChangeExpiredPassword(string username, string oldPassword, string newPassword)
		{
			this.Invoke("ChangeExpiredPassword", new object[] { username, oldPassword, newPassword });
		}
	}
}
