/*
 * SOAP client proxy for logging in and out, built on SoapHttpClientProtocol, with a default local
 * endpoint that callers may override through Url. StartLogin is the only call that takes a
 * username and password instead of a security token. It returns a UserLoginProfile carrying a
 * token, roles, an expiry flag and the user's agency associations. FinishLogin, Logoff and
 * GetServerTime each take a security token. All calls use wrapped document/literal SOAP, and the
 * reply types are nested in this class.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace org.fentetix.client.ws.LoginAPI
{
	/// <summary>
	/// Proxy of the FenteTix LoginAPI web service: login, association, logoff and server time.
	/// </summary>
	[DebuggerStepThrough]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "LoginAPISoap", Namespace = "urn:fentetix:ws")]
	public class LoginAPI : SoapHttpClientProtocol
	{
		public LoginAPI()
		{
			this.Url = "http://127.0.0.1:50001/LoginAPI.asmx";
		}

		[SoapDocumentMethod("urn:fentetix:ws/StartLogin", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public UserLoginProfile StartLogin(string username, string password)
		{
			object[] results = this.Invoke("StartLogin", new object[] { username, password });
			// The first element of the reply is the profile; the cast assumes that type.
			return ((UserLoginProfile)(results[0]));
		}

		[SoapDocumentMethod("urn:fentetix:ws/FinishLogin", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void FinishLogin(string securityToken, string agencyId, string unitId, string locationId, string clientType, string clientVersion, string diagInfo)
		{
			// FinishLogin sends the chosen agency, unit and location with the client type, version
			// and diagnostic text; the reply carries no value.
			this.Invoke("FinishLogin", new object[] { securityToken, agencyId, unitId, locationId, clientType, clientVersion, diagInfo });
		}

		[SoapDocumentMethod("urn:fentetix:ws/Logoff", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void Logoff(string securityToken)
		{
			// Only the token is sent, and no value comes back.
			this.Invoke("Logoff", new object[] { securityToken });
		}

		[SoapDocumentMethod("urn:fentetix:ws/GetServerTime", RequestNamespace = "urn:fentetix:ws", ResponseNamespace = "urn:fentetix:ws", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DateTime GetServerTime(string securityToken)
		{
			object[] results = this.Invoke("GetServerTime", new object[] { securityToken });
			// The first element of the reply is unboxed to DateTime; the cast would fail if it
			// held anything else.
			return ((DateTime)(results[0]));
		}

		/// <summary>
		/// Reply of StartLogin. Its fields are serialized by name in the service namespace.
		/// </summary>
		[Serializable]
		[XmlType(Namespace = "urn:fentetix:ws")]
		public class UserLoginProfile
		{
			public string securityToken;
			public bool passwordExpired;
			public string[] roles;
			public string message;
			public string userId;
			public string firstName;
			public string lastName;
			public Association[] associations;
		}

		/// <summary>
		/// One agency the user may log in under, listed in UserLoginProfile.associations.
		/// </summary>
		[Serializable]
		[XmlType(Namespace = "urn:fentetix:ws")]
		public class Association
		{
			public string agencyId;
			public string agencyShortName;
			public string agencyName;
		}
	}
}
