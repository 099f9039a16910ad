using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using log4net;
using org.fentetix.cmcf.cmm.fentetixIm;
using org.fentetix.cmcf.cmm.netprov;
using org.fentetix.cmcf.exceptions;

namespace org.fentetix.cmcf.cmm
{
	/// <summary>
	/// Communications manager: the session state (user, password, security token, resource),
	/// the connection statuses with their events, the connection providers, the Jabber presence
	/// table and pubsub node subscriptions. Server addresses come from the current connection
	/// profile of Config.
	/// </summary>
	public class CMMController
	{
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public delegate void ConnProviderConnectionStatusEventHandler(object sender, ConnectionStatusEventArgs e);
		public delegate void WebServicesConnectionStatusEventHandler(object sender, ConnectionStatusEventArgs e);
		public delegate void JabberConnectionStatusEventHandler(object sender, ConnectionStatusEventArgs e);
		public delegate void RosterEventHandler(object sender);
		public delegate void NetworkConnectionStatusEventHandler(object sender, NetworkConnectionStatusEventArgs e);
		public delegate void SlowConnectionEventHandler(object sender, NetworkConnectionStatusEventArgs e);
		public delegate void SecurityTokenExpiredEventHandler(object sender, EventArgs e);
		public delegate void ContactOnlineStatusEventHandler(object sender, ContactOnlineStatusEventArgs e);
		public delegate void PubSubItemEventHandler(object sender, string node, string payloadXml);
		public delegate void QueryResponseEventHandler(object sender, string system, string urgency, string subject, string text);
		public delegate void JabberMessageEventHandler(object sender, JabberMessageEventArgs e);

		public event ConnProviderConnectionStatusEventHandler ConnectionProviderConnectionStatusChanged;
		public event WebServicesConnectionStatusEventHandler OnWebServicesConnectionStatusChanged;
		public event JabberConnectionStatusEventHandler OnJabberConnectionStatusChanged;
		public event RosterEventHandler OnRoster;
		public event NetworkConnectionStatusEventHandler OnNetworkConnectionStatusChanged;
		public event SlowConnectionEventHandler OnSlowConnection;
		public event SecurityTokenExpiredEventHandler SecurityTokenExpired;
		public event ContactOnlineStatusEventHandler ContactOnlineStatusChanged;
		public event PubSubItemEventHandler PubSubItemReceived;
		public event QueryResponseEventHandler QueryResponseReceived;
		public event JabberMessageEventHandler OnJabberMessage;

		private const string DEFAULT_JABBER_SERVER_NAME = "localhost";
		private const int PING_INTERVAL_MS = 5000;
		private const int PING_TIMEOUT_MS = 3000;

		private string myUsername = string.Empty;
		private string myPassword = string.Empty;
		private string mySecurityToken = string.Empty;
		private string myResourceName = string.Empty;
		private bool myIsUserAuthenticated = false;
		private ConnectionStatus myConnectionProviderStatus = ConnectionStatus.Disconnected;
		private ConnectionStatus myWebServicesStatus = ConnectionStatus.Disconnected;
		private ConnectionStatus myJabberStatus = ConnectionStatus.Disconnected;
		private List<NetworkProviderConfig> myConnectionProviderList = null;
		// Presence by bare jid, as last reported by the Jabber server.
		private readonly Dictionary<string, ContactOnlineStatus> myPresence = new Dictionary<string, ContactOnlineStatus>(StringComparer.OrdinalIgnoreCase);
		// The loaded connection provider plug-in, while it is up.
		private object myProviderPlugin = null;
		// The Jabber session, while it is up.
		private volatile JabberConnection myJabber = null;
		// Measures the round trip to ServerIp while the connection is up.
		private System.Threading.Timer myPingTimer = null;

		public string Username
		{
			get { return myUsername; }
			set { myUsername = value; }
		}

		public string Password
		{
			get { return myPassword; }
			set { myPassword = value; }
		}

		/// <summary>
		/// The token the FenteTix server issued at login; empty when not logged in.
		/// </summary>
		public string SecurityToken
		{
			get { return mySecurityToken; }
			set { mySecurityToken = value; }
		}

		/// <summary>
		/// The Jabber resource, the agency short name the user logged in under.
		/// </summary>
		public string ResourceName
		{
			get { return myResourceName; }
			set { myResourceName = value; }
		}

		public bool IsUserAuthenticated
		{
			get { return myIsUserAuthenticated; }
			set { myIsUserAuthenticated = value; }
		}

		#region Servers and providers

		/// <summary>
		/// The Connection Monitor (ping) address of the current profile.
		/// </summary>
		public string ServerIp
		{
			get { return Config.GetInstance().ServerIp; }
		}

		/// <summary>
		/// The FenteTix web-services server of the current profile as "host:port", without an
		/// http:// or https:// prefix.
		/// </summary>
		public string WebServicesServerIp
		{
			get
			{
				string address = Config.GetInstance().WebServicesServerIp;
				int schemeEnd = address.IndexOf("://", StringComparison.Ordinal);
				return schemeEnd >= 0 ? address.Substring(schemeEnd + 3) : address;
			}
		}

		/// <summary>
		/// True when the current profile names the web-services server with https://.
		/// </summary>
		public bool IsSSLConnection
		{
			get { return Config.GetInstance().WebServicesServerIp.StartsWith("https://", StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>
		/// The Jabber (XMPP) domain of user ids, from connectionConfig.xml.
		/// </summary>
		public string JabberServerName
		{
			get
			{
				string name = Config.GetConnectionSetting("jabberServerName");
				return name != "" ? name : DEFAULT_JABBER_SERVER_NAME;
			}
		}

		// The Jabber server as "host:port" from connectionConfig.xml; the Jabber domain on the
		// standard port when missing.
		private string JabberServerIp
		{
			get
			{
				string address = Config.GetConnectionSetting("jabberServerIp");
				return address != "" ? address : JabberServerName + ":5222";
			}
		}

		/// <summary>
		/// The connection provider of the current profile.
		/// </summary>
		public NetworkProviderConfig ConnectionProvider
		{
			get { return Config.GetInstance().DefaultConnectionProvider; }
		}

		/// <summary>
		/// NONE when the current profile connects directly ("Manual"/"None"), else PROVIDER.
		/// </summary>
		public ConnProviderConnectionType ConnectionProviderConnectionType
		{
			get { return IsDirect(Config.GetInstance().DefaultConnectionProvider) ? ConnProviderConnectionType.NONE : ConnProviderConnectionType.PROVIDER; }
		}

		// "Manual"/"None": the connection is direct, with no provider plug-in.
		private static bool IsDirect(NetworkProviderConfig provider)
		{
			return provider == null || provider.ProviderDLL == "" || provider.ProviderDLL == "None";
		}

		/// <summary>
		/// The connection providers of the shipped provider settings; null until
		/// LoadConnectionProviderList has run.
		/// </summary>
		public List<NetworkProviderConfig> ConnectionProviderList
		{
			get { return myConnectionProviderList; }
		}

		/// <summary>
		/// Fills ConnectionProviderList from config/providers.xml.
		/// </summary>
		public void LoadConnectionProviderList()
		{
			myConnectionProviderList = Config.ReadConnectionProviders();
			myLog.Debug("Loaded " + myConnectionProviderList.Count + " connection providers.");
		}

		#endregion

		#region Connection statuses

		/// <summary>
		/// State of the connection provider (or of the direct connection); a change raises
		/// ConnectionProviderConnectionStatusChanged.
		/// </summary>
		public ConnectionStatus IsConnectionProviderConnected
		{
			get { return myConnectionProviderStatus; }
			set
			{
				string info = ConnectionProviderConnectionType == ConnProviderConnectionType.NONE
					? "Manual mode"
					: (value == ConnectionStatus.Connected ? "Connected" : "LoggedOff");
				SetConnectionProviderStatus(value, info);
			}
		}

		private void SetConnectionProviderStatus(ConnectionStatus status, string extendedInfo)
		{
			if (myConnectionProviderStatus == status)
			{
				return;
			}
			myConnectionProviderStatus = status;
			if (myPingTimer != null)
			{
				myPingTimer.Dispose();
			}
			myPingTimer = status == ConnectionStatus.Connected ? new System.Threading.Timer(PingServer, null, 0, PING_INTERVAL_MS) : null;
			ConnProviderConnectionStatusEventHandler handler = ConnectionProviderConnectionStatusChanged;
			if (handler != null)
			{
				handler(this, new ConnectionStatusEventArgs(status, extendedInfo));
			}
		}

		/// <summary>
		/// Brings the connection up: directly for "Manual"/"None", otherwise through the provider
		/// plug-in ProviderDLL beside the program: its first public class with a parameterless
		/// constructor and the methods void Connect(string configName) and void Disconnect().
		/// Connect throws on failure.
		/// </summary>
		public void BringUpConnectionProvider(NetworkProviderConfig provider)
		{
			if (IsDirect(provider))
			{
				SetConnectionProviderStatus(ConnectionStatus.Connected, "Manual mode");
				return;
			}
			string path = Path.Combine(Application.StartupPath, provider.ProviderDLL);
			if (!File.Exists(path))
			{
				throw new WorkItemException("Connection provider '" + provider.ConfigName + "' is not installed (" + provider.ProviderDLL + ").");
			}
			object plugin = null;
			foreach (Type type in Assembly.LoadFrom(path).GetExportedTypes())
			{
				if (type.IsClass && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null
					&& type.GetMethod("Connect", new Type[] { typeof(string) }) != null && type.GetMethod("Disconnect", Type.EmptyTypes) != null)
				{
					plugin = Activator.CreateInstance(type);
					break;
				}
			}
			if (plugin == null)
			{
				throw new WorkItemException("'" + provider.ProviderDLL + "' is not a connection provider.");
			}
			try
			{
				plugin.GetType().GetMethod("Connect", new Type[] { typeof(string) }).Invoke(plugin, new object[] { provider.ConfigName });
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
			myProviderPlugin = plugin;
			SetConnectionProviderStatus(ConnectionStatus.Connected, "Connected");
		}

		/// <summary>
		/// Brings the connection provider down (Disconnect on the plug-in, if one is up).
		/// </summary>
		public void BringDownConnectionProvider()
		{
			object plugin = myProviderPlugin;
			myProviderPlugin = null;
			if (plugin != null)
			{
				try
				{
					plugin.GetType().GetMethod("Disconnect", Type.EmptyTypes).Invoke(plugin, null);
				}
				catch (TargetInvocationException ex)
				{
					myLog.Error("Connection provider Disconnect failed.", ex.InnerException);
				}
			}
			IsConnectionProviderConnected = ConnectionStatus.Disconnected;
		}

		// Pings ServerIp and reports the round trip (-1 without an answer); above
		// Config.SlowConnectionThreshold it also reports a slow connection.
		private void PingServer(object state)
		{
			long roundTripTime = -1;
			try
			{
				using (Ping ping = new Ping())
				{
					PingReply reply = ping.Send(ServerIp, PING_TIMEOUT_MS);
					if (reply.Status == IPStatus.Success)
					{
						roundTripTime = reply.RoundtripTime;
					}
				}
			}
			catch (Exception ex)
			{
				myLog.Warn("Ping to '" + ServerIp + "' failed: " + ex.Message);
			}
			NetworkConnectionStatusEventArgs e = new NetworkConnectionStatusEventArgs(roundTripTime);
			OnNetworkConnectionStatusChanged?.Invoke(this, e);
			if (roundTripTime > Config.GetInstance().SlowConnectionThreshold)
			{
				OnSlowConnection?.Invoke(this, e);
			}
		}

		public ConnectionStatus IsWebServicesConnected
		{
			get { return myWebServicesStatus; }
		}

		/// <summary>
		/// Records whether the FenteTix web services answer; a change raises
		/// OnWebServicesConnectionStatusChanged.
		/// </summary>
		public void SetWebServicesConnectionStatus(ConnectionStatus status)
		{
			if (myWebServicesStatus == status)
			{
				return;
			}
			myWebServicesStatus = status;
			WebServicesConnectionStatusEventHandler handler = OnWebServicesConnectionStatusChanged;
			if (handler != null)
			{
				handler(this, new ConnectionStatusEventArgs(status, status == ConnectionStatus.Connected ? "Connected" : "Disconnected"));
			}
		}

		public ConnectionStatus IsJabberConnected
		{
			get { return myJabberStatus; }
		}

		private void SetJabberConnectionStatus(ConnectionStatus status)
		{
			if (myJabberStatus == status)
			{
				return;
			}
			myJabberStatus = status;
			JabberConnectionStatusEventHandler handler = OnJabberConnectionStatusChanged;
			if (handler != null)
			{
				handler(this, new ConnectionStatusEventArgs(status, status == ConnectionStatus.Connected ? "Connected" : "Disconnected"));
			}
		}

		/// <summary>
		/// Tells the subscribers that the server refused the security token as unknown or expired.
		/// </summary>
		public void NotifySecurityTokenExpired()
		{
			SecurityTokenExpiredEventHandler handler = SecurityTokenExpired;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Jabber state

		/// <summary>
		/// Connects to the Jabber server as Username with Password and ResourceName, creating the
		/// account in-band when it is missing, then asks for the roster and announces the user
		/// available. A failure is logged and leaves Jabber Disconnected.
		/// </summary>
		public void ConnectJabber()
		{
			try
			{
				JabberConnection jabber = NewJabberConnection();
				jabber.RosterReceived += Jabber_RosterReceived;
				jabber.PresenceReceived += Jabber_PresenceReceived;
				jabber.MessageReceived += Jabber_MessageReceived;
				jabber.Disconnected += Jabber_Disconnected;
				jabber.Connect(myUsername, myPassword, myResourceName, true);
				myJabber = jabber;
				SetJabberConnectionStatus(ConnectionStatus.Connected);
				jabber.RequestRoster();
				jabber.SendPresence(JabberConnection.PresenceType.Available);
			}
			catch (Exception ex)
			{
				myLog.Error("Jabber login of " + myUsername + " at " + JabberServerIp + " failed.", ex);
			}
		}

		private JabberConnection NewJabberConnection()
		{
			string[] address = JabberServerIp.Split(':');
			return new JabberConnection(address[0], int.Parse(address[1]), JabberServerName);
		}

		/// <summary>
		/// The Jabber account keeps the user's FenteTix password, so a password change is made there
		/// too: on the open session, or on a short one with the old password while Jabber is down (an
		/// account that does not exist yet is created with the new password at the next login). A
		/// failure is logged.
		/// </summary>
		public void ChangeJabberPassword(string newPassword)
		{
			JabberConnection jabber = myJabber;
			bool ownSession = jabber == null;
			try
			{
				if (ownSession)
				{
					jabber = NewJabberConnection();
					jabber.Connect(myUsername, myPassword, null, false);
				}
				if (!jabber.ChangePassword(myUsername, newPassword))
				{
					myLog.Warn("The Jabber password of " + myUsername + " was not changed.");
				}
			}
			catch (Exception ex)
			{
				myLog.Warn("The Jabber password of " + myUsername + " was not changed.", ex);
			}
			finally
			{
				if (ownSession && jabber != null)
				{
					jabber.Disconnect();
				}
			}
		}

		private void Jabber_RosterReceived(object sender)
		{
			OnRoster?.Invoke(this);
		}

		private void Jabber_PresenceReceived(object sender, string bareJid, string resource, JabberConnection.PresenceType presence)
		{
			ContactOnlineStatus status = presence == JabberConnection.PresenceType.Available ? ContactOnlineStatus.Available
				: presence == JabberConnection.PresenceType.Away ? ContactOnlineStatus.None : ContactOnlineStatus.Unknown;
			lock (myPresence)
			{
				myPresence[bareJid] = status;
			}
			int at = bareJid.IndexOf('@');
			ContactOnlineStatusChanged?.Invoke(this, new ContactOnlineStatusEventArgs(at < 0 ? bareJid : bareJid.Substring(0, at), resource, status));
		}

		// Chat messages and pubsub items arrive here.
		private void Jabber_MessageReceived(object sender, string fromJid, string body, string type, string node, string payloadXml)
		{
			myLog.Debug("Jabber " + type + " message from " + fromJid + (node == null ? "" : " on node " + node));
			if (node != null)
			{
				// A published item of a subscribed node (e.g. the incident list) goes to whoever listens.
				PubSubItemReceived?.Invoke(this, node, payloadXml);
				return;
			}
			HandleQueryResponse(body, payloadXml);
			RaiseChatMessage(fromJid, body, type);
		}

		// A query system's response: a message whose body is the response text, with a child
		// <query xmlns='urn:fentetix:query' system='VCIN' urgency='Emergency' subject='...'/>.
		private void HandleQueryResponse(string body, string payloadXml)
		{
			if (payloadXml == null)
			{
				return;
			}
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(payloadXml);
			XmlElement query = doc.DocumentElement;
			if (query.LocalName == "query" && query.NamespaceURI == "urn:fentetix:query")
			{
				QueryResponseReceived?.Invoke(this, query.GetAttribute("system"), query.GetAttribute("urgency"), query.GetAttribute("subject"), body);
			}
		}

		// A conversation message (not a pubsub item, a headline or one from the server itself) goes to
		// OnJabberMessage: a groupchat one from its chat room (the room name), any other from the user
		// (the id without the Jabber domain).
		private void RaiseChatMessage(string fromJid, string body, string type)
		{
			int at = fromJid.IndexOf('@');
			if (type == "headline" || at < 0)
			{
				return;
			}
			JabberEntity from = new JabberEntity(fromJid.Substring(0, at), type == "groupchat" ? JabberEntityType.GroupChat : JabberEntityType.User);
			OnJabberMessage?.Invoke(this, new JabberMessageEventArgs(from, body));
		}

		private void Jabber_Disconnected(object sender)
		{
			// After LogoffJabber the session is already gone and reported.
			if (sender == myJabber)
			{
				LogoffJabber();
			}
		}

		/// <summary>
		/// The last presence known for a contact (bare jid); StatusNotAvailable when none is known.
		/// </summary>
		public ContactOnlineStatus JabberCheckContactPresenceInPresenceManager(string jid, bool includeResources)
		{
			lock (myPresence)
			{
				ContactOnlineStatus status;
				return myPresence.TryGetValue(jid, out status) ? status : ContactOnlineStatus.StatusNotAvailable;
			}
		}

		/// <summary>
		/// Subscribes to a pubsub node; requestId identifies the request. A failure (Jabber down,
		/// refused by the server) is logged.
		/// </summary>
		public void SubscribeToJabberNode(string node, string requestId)
		{
			JabberConnection jabber = myJabber;
			bool subscribed = jabber != null && jabber.SubscribeToNode(node);
			myLog.Debug((subscribed ? "Subscribed to node " : "Could not subscribe to node ") + node + " (" + requestId + ")");
		}

		/// <summary>
		/// Leaves a pubsub node; requestId identifies the request. Nothing to do when Jabber is down.
		/// </summary>
		public void UnsubscribeFromJabberNode(string node, string requestId)
		{
			JabberConnection jabber = myJabber;
			if (jabber != null && jabber.IsConnected)
			{
				jabber.UnsubscribeFromNode(node, requestId);
				myLog.Debug("Unsubscribed from node " + node + " (" + requestId + ")");
			}
		}

		/// <summary>
		/// Asks for the presence of the given users (ids without the Jabber domain).
		/// </summary>
		public void SubscribeToJabberContacts(string[] userIds)
		{
			JabberConnection jabber = myJabber;
			if (jabber == null)
			{
				throw new WorkItemException("Jabber is not connected.");
			}
			foreach (string userId in userIds)
			{
				jabber.SubscribeToContact(userId + "@" + JabberServerName);
			}
		}

		/// <summary>
		/// Tells the user's contacts that the user is available (Available) or away (any other status).
		/// </summary>
		public void SetPresence(ContactOnlineStatus status)
		{
			JabberConnection jabber = myJabber;
			if (jabber == null)
			{
				throw new WorkItemException("Jabber is not connected.");
			}
			jabber.SendPresence(status == ContactOnlineStatus.Available ? JabberConnection.PresenceType.Available : JabberConnection.PresenceType.Away);
		}

		/// <summary>
		/// Sends a chat message to a user (id without the Jabber domain).
		/// </summary>
		public void SendMessage(string userId, string text)
		{
			JabberConnection jabber = myJabber;
			if (jabber == null || !jabber.IsConnected)
			{
				throw new WorkItemException("Jabber is not connected.");
			}
			jabber.SendMessage(userId + "@" + JabberServerName, text);
		}

		/// <summary>
		/// Leaves Jabber: closes the session, drops the presence table and reports the Jabber
		/// connection as Disconnected.
		/// </summary>
		public void LogoffJabber()
		{
			JabberConnection jabber = myJabber;
			myJabber = null;
			if (jabber != null)
			{
				jabber.Disconnect();
			}
			lock (myPresence)
			{
				myPresence.Clear();
			}
			SetJabberConnectionStatus(ConnectionStatus.Disconnected);
		}

		#endregion
	}
}
