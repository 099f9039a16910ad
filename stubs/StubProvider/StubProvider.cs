// Stand-in for a VPN connection provider plug-in: there is no VPN here, so "connecting" checks
// that the FenteTix server this provider's entry in config/providers.xml names (its
// fentetixServerHint, "host:port") answers a TCP connect. Connect throws when it does not.
using System;
using System.IO;
using System.Net.Sockets;
using System.Xml;

namespace StubProvider
{
	public class StubProvider
	{
		private const int CONNECT_TIMEOUT_MS = 5000;

		public void Connect(string configName)
		{
			string folder = Path.GetDirectoryName(typeof(StubProvider).Assembly.Location);
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(Path.Combine(folder, "config"), "providers.xml"));
			XmlNode hint = null;
			foreach (XmlNode provider in doc.SelectNodes("/providers/provider"))
			{
				if (provider.SelectSingleNode("configName")?.InnerText == configName)
				{
					hint = provider.SelectSingleNode("fentetixServerHint");
				}
			}
			if (hint == null)
			{
				throw new InvalidOperationException("VPN '" + configName + "' is not configured.");
			}
			string[] address = hint.InnerText.Split(':');
			bool answered = false;
			using (TcpClient client = new TcpClient())
			{
				try
				{
					answered = client.ConnectAsync(address[0], int.Parse(address[1])).Wait(CONNECT_TIMEOUT_MS);
				}
				catch (AggregateException)
				{
				}
			}
			if (!answered)
			{
				throw new InvalidOperationException("VPN '" + configName + "': the FenteTix server " + hint.InnerText + " does not answer.");
			}
		}

		public void Disconnect()
		{
		}
	}
}
