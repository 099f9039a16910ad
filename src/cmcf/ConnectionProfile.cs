/*
 * Holds the values of one connection profile: server address, web services server address,
 * terminal id, core system configuration mode and network provider settings. Each value is fixed
 * at construction and exposed through a read-only property.
 */
using org.fentetix.cmcf.cmm.netprov;

namespace org.fentetix.cmcf
{
	/// <summary>
	/// One connection profile of connectionConfig.xml.
	/// </summary>
	public class ConnectionProfile
	{
		private readonly string myServerIp;
		private readonly string myWebServicesServerIp;
		private readonly string myTerminalId;
		private readonly string myCoreSystemConfigMode;
		private readonly NetworkProviderConfig myConnectionProvider;

		/// <summary>
		/// No argument is checked, so nulls are stored and returned as given.
		/// </summary>
		public ConnectionProfile(string serverIp, string webServicesServerIp, string terminalId,
			string coreSystemConfigMode, NetworkProviderConfig connectionProvider)
		{
			myServerIp = serverIp;
			myWebServicesServerIp = webServicesServerIp;
			myTerminalId = terminalId;
			myCoreSystemConfigMode = coreSystemConfigMode;
			myConnectionProvider = connectionProvider;
		}

		public string ServerIp
		{
			get { return myServerIp; }
		}

		public string WebServicesServerIp
		{
			get { return myWebServicesServerIp; }
		}

		public string TerminalId
		{
			get { return myTerminalId; }
		}

		public string CoreSystemConfigMode
		{
			get { return myCoreSystemConfigMode; }
		}

		public NetworkProviderConfig ConnectionProvider
		{
			get { return myConnectionProvider; }
		}
	}
}
