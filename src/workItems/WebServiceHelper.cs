using System;
using System.Text;
using System.Web.Services.Protocols;

using org.fentetix.client.ws.MessageAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.exceptions;

namespace org.fentetix.client.workItems
{
	/// <summary>
	/// What the web-service work items share: the proxy address, the server's refusals and the
	/// HTML of the home page messages.
	/// </summary>
	internal static class WebServiceHelper
	{
		/// <summary>
		/// Makes a call through a proxy of type T; a refusal of the server becomes a
		/// WorkItemException with its message.
		/// </summary>
		internal static object Call<T>(CMMController cmm, int timeout, Func<T, object> call) where T : SoapHttpClientProtocol, new()
		{
			try
			{
				using (T ws = CreateProxy<T>(cmm, timeout))
				{
					return call(ws);
				}
			}
			catch (SoapException ex)
			{
				throw Refusal(cmm, ex);
			}
		}

		/// <summary>
		/// A proxy addressed to "http://" + cmm.WebServicesServerIp + "/&lt;proxy class&gt;.asmx".
		/// </summary>
		private static T CreateProxy<T>(CMMController cmm, int timeout) where T : SoapHttpClientProtocol, new()
		{
			T proxy = new T();
			proxy.Url = "http://" + cmm.WebServicesServerIp + "/" + typeof(T).Name + ".asmx";
			proxy.Timeout = timeout;
			return proxy;
		}

		/// <summary>
		/// The server refuses a call with a SOAP fault whose text is meant for the user. A refusal
		/// of the security token (unknown or expired) is also reported to the CMM.
		/// </summary>
		private static WorkItemException Refusal(CMMController cmm, SoapException ex)
		{
			if (ex.Code != null && ex.Code.Name == "SecurityTokenExpired")
			{
				cmm.NotifySecurityTokenExpired();
			}
			return new WorkItemException(ex.Message);
		}

		/// <summary>
		/// One preformatted HTML list item per message (the home page puts them in a list).
		/// </summary>
		internal static string[] FormatMessages(Message[] messages)
		{
			if (messages == null)
			{
				return new string[0];
			}
			string[] html = new string[messages.Length];
			for (int i = 0; i < messages.Length; i++)
			{
				StringBuilder sb = new StringBuilder("<li><b>");
				sb.Append(System.Net.WebUtility.HtmlEncode(messages[i].subject));
				sb.Append("</b> <i>(").Append(messages[i].postedDate.ToString("g")).Append(")</i><br>");
				sb.Append(messages[i].body).Append("</li>");
				html[i] = sb.ToString();
			}
			return html;
		}
	}
}
