// Stand-in for the FenteTix web-services server. It answers, on http://127.0.0.1:50001/, the SOAP 1.1
// (document/literal, wrapped) calls that the client's proxies in org.fentetix.client.ws.* make, dispatching
// by SOAPAction, from the data file given as the first argument (default: data.xml next to this program);
// an optional second argument names another port to listen on.
// Changes (passwords, terminal ids, query-system registrations) are written back to that file.
// A security token is issued at login; a call with an unknown or idle-expired token gets the fault
// code SecurityTokenExpired.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace FenteTixServer
{
	internal static class Program
	{
		private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		private static readonly XNamespace Ws = "urn:fentetix:ws";

		private static XmlDocument myData;
		private static string myDataPath;
		private static readonly Dictionary<string, Session> mySessions = new Dictionary<string, Session>();
		private static string myOp;
		private static XmlElement myCall;

		private class Session
		{
			public XmlElement User;
			public string AgencyId;
			public DateTime LastUse;
		}

		private class Fault : Exception
		{
			public readonly string Code;

			public Fault(string code, string message) : base(message)
			{
				Code = code;
			}
		}

		private static void Main(string[] args)
		{
			myDataPath = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml");
			myData = new XmlDocument();
			myData.Load(myDataPath);

			HttpListener listener = new HttpListener();
			string prefix = "http://127.0.0.1:" + (args.Length > 1 ? args[1] : "50001") + "/";
			listener.Prefixes.Add(prefix);
			listener.Start();
			Console.WriteLine("FenteTix web-services stand-in on " + prefix + ", data " + myDataPath);
			while (true)
			{
				Handle(listener.GetContext());
			}
		}

		private static void Handle(HttpListenerContext ctx)
		{
			string action = (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"');
			myOp = action.Substring(action.LastIndexOf('/') + 1);
			XElement body;
			try
			{
				XmlDocument request = new XmlDocument();
				request.Load(ctx.Request.InputStream);
				XmlNamespaceManager nsm = new XmlNamespaceManager(request.NameTable);
				nsm.AddNamespace("s", SoapNs);
				myCall = (XmlElement)request.SelectSingleNode("/s:Envelope/s:Body/*", nsm);
				body = new XElement(Ws + (myOp + "Response"), Dispatch());
				ctx.Response.StatusCode = 200;
				Console.WriteLine(DateTime.Now.ToString("T") + " " + myOp + " ok");
			}
			catch (Exception ex)
			{
				Fault fault = ex as Fault ?? new Fault("soap:Server", ex.Message);
				body = new XElement(XName.Get("Fault", SoapNs),
					new XElement("faultcode", new XAttribute(XNamespace.Xmlns + "ft", Ws), fault.Code),
					new XElement("faultstring", fault.Message));
				ctx.Response.StatusCode = 500;
				Console.WriteLine(DateTime.Now.ToString("T") + " " + myOp + " fault: " + fault.Message);
			}
			XElement envelope = new XElement(XName.Get("Envelope", SoapNs), new XAttribute(XNamespace.Xmlns + "soap", SoapNs),
				new XElement(XName.Get("Body", SoapNs), body));
			byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + envelope.ToString(SaveOptions.DisableFormatting));
			ctx.Response.ContentType = "text/xml; charset=utf-8";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}

		/// <summary>
		/// The content of the response element: the &lt;op&gt;Result element, or null for a void operation.
		/// </summary>
		private static XElement Dispatch()
		{
			switch (myOp)
			{
				case "StartLogin":
					return StartLogin();
				case "FinishLogin":
					return FinishLogin();
				case "Logoff":
					mySessions.Remove(Param("securityToken") ?? "");
					return null;
				case "GetServerTime":
					Auth();
					return Result(DateTime.Now);
				case "ChangePassword":
					SetPassword(Auth().User, Param("oldPassword"), Param("newPassword"));
					return null;
				case "ChangeExpiredPassword":
					SetPassword(Find("users/user", "id", Param("username")), Param("oldPassword"), Param("newPassword"));
					return null;
				case "GetAgencyLocations":
					Auth();
					return Result(Agency(Param("agencyId")).SelectNodes("location").Cast<XmlElement>()
						.Select(l => new XElement(Ws + "Location", E("locationId", l.GetAttribute("id")), E("locationName", l.GetAttribute("name")))));
				case "GetAgencyUnits":
					Auth();
					return Result(Agency(Param("agencyId")).SelectNodes("unit").Cast<XmlElement>()
						.Select(u => new XElement(Ws + "Unit", E("unitId", u.GetAttribute("id")), E("unitName", u.GetAttribute("name")))));
				case "GetContacts":
					return GetContacts();
				case "GetAllAgencies":
					Auth();
					return Result(myData.SelectNodes("/fentetix/agencies/agency").Cast<XmlElement>().Select(a => AgencyElement("Agency", a)));
				case "GetAgencyProfile":
					Auth();
					XmlElement agency = Agency(Param("agencyId"));
					XElement profile = AgencyElement(myOp + "Result", agency);
					profile.Add(new XElement(Ws + "ORI", agency.SelectNodes("ori").Cast<XmlElement>()
						.Select(o => new XElement(Ws + "ORI", E("oriId", o.GetAttribute("id")), E("oriValue", o.GetAttribute("value"))))));
					return profile;
				case "RequestTerminalId":
					return RequestTerminalId();
				case "RegisterQuerySystem":
					return RegisterQuerySystem();
				case "GetRegisteredQuerySystems":
					Auth();
					XmlElement terminal = Find("terminals/terminal", "id", Param("terminalId"));
					if (terminal == null || terminal.SelectNodes("registration").Count == 0)
					{
						return null;
					}
					return Result(terminal.SelectNodes("registration").Cast<XmlElement>().Select(r => new XElement(Ws + "QuerySystemProfile",
						E("system", r.GetAttribute("system")), E("pid", r.GetAttribute("pid")), E("ORI", Attr(r, "ori")))));
				case "GetActiveIncidents":
					Auth();
					return Result(myData.SelectNodes("/fentetix/incidents/incident[@active='true']").Cast<XmlElement>().Select(i => new XElement(Ws + "Incident",
						E("incidentId", i.GetAttribute("id")), E("incidentDisplayId", i.GetAttribute("displayId")), E("title", i.GetAttribute("title")),
						E("stateId", i.GetAttribute("stateId")), E("stateName", i.GetAttribute("stateName")))));
				case "GetMessages":
					Auth();
					return Result(myData.SelectNodes("/fentetix/messages/message").Cast<XmlElement>()
						.Where(m => m.GetAttribute("agencyId") == (Param("agencyId") ?? "") && m.GetAttribute("type") == Param("messageType")
							&& m.GetAttribute("display") == Param("displayType") && m.GetAttribute("priority") == Param("priority"))
						.Select(m => new XElement(Ws + "Message", E("messageId", m.GetAttribute("id")), E("subject", m.GetAttribute("subject")),
							E("body", m.InnerText), E("postedDate", XmlConvert.ToDateTime(m.GetAttribute("posted"), XmlDateTimeSerializationMode.Local)))));
				default:
					throw new Fault("soap:Client", "Unknown operation '" + myOp + "'.");
			}
		}

		private static XElement StartLogin()
		{
			XmlElement user = Find("users/user", "id", Param("username"));
			if (user == null || user.GetAttribute("password") != Param("password"))
			{
				throw new Fault("soap:Client", "Invalid username or password.");
			}
			bool expired = user.GetAttribute("expired") == "true";
			string token = null;
			if (!expired)
			{
				token = Guid.NewGuid().ToString();
				mySessions[token] = new Session { User = user, LastUse = DateTime.Now };
			}
			return Result(E("securityToken", token), E("passwordExpired", expired),
				new XElement(Ws + "roles", user.SelectNodes("role").Cast<XmlElement>().Select(r => new XElement(Ws + "string", r.InnerText))),
				E("message", expired ? "Your password has expired. Please change it." : "Welcome."),
				E("userId", user.GetAttribute("id")), E("firstName", user.GetAttribute("firstName")), E("lastName", user.GetAttribute("lastName")),
				new XElement(Ws + "associations", user.SelectNodes("association").Cast<XmlElement>()
					.Select(a => AgencyElement("Association", Agency(a.GetAttribute("agencyId"))))));
		}

		private static XElement FinishLogin()
		{
			Session session = Auth();
			string agencyId = Param("agencyId");
			if (Find(session.User, "association", "agencyId", agencyId) == null)
			{
				throw new Fault("soap:Client", "You are not associated with agency '" + agencyId + "'.");
			}
			XmlElement location = Find(Agency(agencyId), "location", "id", Param("locationId"));
			if (location == null || location.GetAttribute("id") == "XX")
			{
				throw new Fault("soap:Client", "Please select exact location.");
			}
			if (Param("unitId") != null && Find(Agency(agencyId), "unit", "id", Param("unitId")) == null)
			{
				throw new Fault("soap:Client", "Unknown unit '" + Param("unitId") + "'.");
			}
			session.AgencyId = agencyId;
			return null;
		}

		private static XElement GetContacts()
		{
			Session session = Auth();
			List<XElement> contacts = new List<XElement>();
			foreach (XmlElement contact in session.User.SelectNodes("contact"))
			{
				XmlElement user = Find("users/user", "id", contact.GetAttribute("userId"));
				if (user == null)
				{
					continue;
				}
				Session live = mySessions.Values.FirstOrDefault(s => s.User == user && !IsIdle(s));
				string agencyId = live != null && live.AgencyId != null ? live.AgencyId
					: ((XmlElement)user.SelectSingleNode("association")).GetAttribute("agencyId");
				contacts.Add(new XElement(Ws + "UserActiveProfile",
					new XElement(Ws + "user", E("userId", user.GetAttribute("id")), E("firstName", user.GetAttribute("firstName")),
						E("lastName", user.GetAttribute("lastName")), E("online", live != null)),
					AgencyElement("currentAgency", Agency(agencyId))));
			}
			return Result(contacts);
		}

		private static XElement RequestTerminalId()
		{
			Session session = Admin();
			XmlElement terminals = (XmlElement)myData.SelectSingleNode("/fentetix/terminals");
			int number = int.Parse(terminals.GetAttribute("nextNumber"));
			string id = "T" + number.ToString("00000");
			terminals.SetAttribute("nextNumber", (number + 1).ToString());
			XmlElement terminal = (XmlElement)terminals.AppendChild(myData.CreateElement("terminal"));
			terminal.SetAttribute("id", id);
			terminal.SetAttribute("agencyId", session.AgencyId ?? "");
			terminal.SetAttribute("requestedBy", session.User.GetAttribute("id"));
			Save();
			return Result(id);
		}

		private static XElement RegisterQuerySystem()
		{
			Admin();
			XmlElement terminal = Find("terminals/terminal", "id", Param("terminalId"));
			string system = Param("system");
			string pid = Param("pid") ?? "";
			string ori = Param("ori");
			if (terminal == null)
			{
				throw new Fault("soap:Client", "Unknown terminal ID '" + Param("terminalId") + "'.");
			}
			if (system != "VCIN" && system != "MILES")
			{
				throw new Fault("soap:Client", "Unknown query system '" + system + "'.");
			}
			if (pid.Trim().Length == 0 || (system == "MILES" && pid.Length != 10))
			{
				throw new Fault("soap:Client", system == "MILES" ? "PID must be 10 characters." : "Please enter PID.");
			}
			if (system == "VCIN" && Find(Agency(Param("agencyId")), "ori", "id", ori) == null)
			{
				throw new Fault("soap:Client", "The ORI does not belong to the agency.");
			}
			XmlElement registration = Find(terminal, "registration", "system", system)
				?? (XmlElement)terminal.AppendChild(myData.CreateElement("registration"));
			registration.SetAttribute("system", system);
			registration.SetAttribute("pid", pid);
			registration.RemoveAttribute("ori");
			if (ori != null)
			{
				registration.SetAttribute("ori", ori);
			}
			Save();
			return Result(system);
		}

		private static void SetPassword(XmlElement user, string oldPassword, string newPassword)
		{
			if (user == null || user.GetAttribute("password") != oldPassword)
			{
				throw new Fault("soap:Client", "'Current Password' is incorrect.");
			}
			XmlElement root = myData.DocumentElement;
			int minLength = int.Parse(root.GetAttribute("passwordMinLength"));
			int minDigits = int.Parse(root.GetAttribute("passwordMinDigits"));
			int minLetters = int.Parse(root.GetAttribute("passwordMinLetters"));
			newPassword = newPassword ?? "";
			if (newPassword.Length < minLength || newPassword.Count(char.IsDigit) < minDigits || newPassword.Count(char.IsLetter) < minLetters)
			{
				throw new Fault("soap:Client", "The new password must have at least " + minLength + " characters, with at least "
					+ minDigits + " digits and " + minLetters + " letters.");
			}
			if (newPassword == oldPassword)
			{
				throw new Fault("soap:Client", "The new password must differ from the current one.");
			}
			user.SetAttribute("password", newPassword);
			user.SetAttribute("expired", "false");
			Save();
		}

		/// <summary>
		/// The session of the call's security token; an unknown or idle-expired token is refused.
		/// </summary>
		private static Session Auth()
		{
			string token = Param("securityToken") ?? "";
			Session session;
			if (!mySessions.TryGetValue(token, out session) || IsIdle(session))
			{
				mySessions.Remove(token);
				throw new Fault("ft:SecurityTokenExpired", "Your security token is unknown or has expired. Please log in again.");
			}
			session.LastUse = DateTime.Now;
			return session;
		}

		private static Session Admin()
		{
			Session session = Auth();
			foreach (XmlElement role in session.User.SelectNodes("role"))
			{
				string name = role.InnerText.Trim();
				if (name == "System Administrator" || name == "Agency Administrator" || name == "Agency Supervisor")
				{
					return session;
				}
			}
			throw new Fault("soap:Client", "Only an administrator or a supervisor may register terminals.");
		}

		private static bool IsIdle(Session session)
		{
			return DateTime.Now - session.LastUse > TimeSpan.FromMinutes(double.Parse(myData.DocumentElement.GetAttribute("tokenIdleMinutes")));
		}

		private static XmlElement Agency(string agencyId)
		{
			XmlElement agency = Find("agencies/agency", "id", agencyId);
			if (agency == null)
			{
				throw new Fault("soap:Client", "Unknown agency '" + agencyId + "'.");
			}
			return agency;
		}

		private static XElement AgencyElement(string name, XmlElement agency)
		{
			return new XElement(Ws + name, E("agencyId", agency.GetAttribute("id")), E("agencyShortName", agency.GetAttribute("shortName")),
				E("agencyName", agency.GetAttribute("name")));
		}

		private static XmlElement Find(string path, string attribute, string value)
		{
			return Find(myData.DocumentElement, path, attribute, value);
		}

		/// <summary>
		/// The first element under parent at path whose attribute equals value (ignoring case).
		/// </summary>
		private static XmlElement Find(XmlElement parent, string path, string attribute, string value)
		{
			return parent.SelectNodes(path).Cast<XmlElement>()
				.FirstOrDefault(e => string.Equals(e.GetAttribute(attribute), value, StringComparison.OrdinalIgnoreCase));
		}

		private static string Param(string name)
		{
			XmlElement element = myCall[name, Ws.NamespaceName];
			return element == null ? null : element.InnerText;
		}

		private static string Attr(XmlElement element, string name)
		{
			return element.HasAttribute(name) ? element.GetAttribute(name) : null;
		}

		private static XElement E(string name, object value)
		{
			return value == null ? null : new XElement(Ws + name, value);
		}

		private static XElement Result(params object[] content)
		{
			return new XElement(Ws + (myOp + "Result"), content);
		}

		private static void Save()
		{
			myData.Save(myDataPath);
		}
	}
}
