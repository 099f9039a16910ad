using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using log4net;

namespace org.fentetix.cmcf.cmm.fentetixIm
{
	/// <summary>
	/// The CMM's XMPP client: plain XMPP over TCP (no TLS), SASL PLAIN, in-band account creation
	/// (XEP-0077), roster, presence, chat messages and pubsub nodes on pubsub.&lt;domain&gt;.
	/// Connect blocks until the session is up; afterwards a reader thread handles the stream and
	/// raises the events on that thread.
	/// </summary>
	public class JabberConnection
	{
		public enum PresenceType
		{
			Available,
			Away,
			Unavailable
		}

		public delegate void RosterEventHandler(object sender);
		public delegate void PresenceEventHandler(object sender, string bareJid, string resource, PresenceType presence);
		// type is the message's type (chat, groupchat, headline, normal); node and payloadXml are set
		// (and body null) for a pubsub event, once per published item.
		public delegate void MessageEventHandler(object sender, string fromJid, string body, string type, string node, string payloadXml);
		public delegate void DisconnectedEventHandler(object sender);

		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private const string NS_PUBSUB = "http://jabber.org/protocol/pubsub";
		private const string NS_PUBSUB_EVENT = "http://jabber.org/protocol/pubsub#event";
		private const string STREAM_WRAPPER = "<stream:stream xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams'>";
		private const int IQ_TIMEOUT_MS = 30000;

		private readonly string myServer;
		private readonly int myPort;
		private readonly string myDomain;
		private readonly object myWriteLock = new object();
		// iq ids a caller waits for; the value is null until the answer arrives
		private readonly Dictionary<string, XmlElement> myIqResults = new Dictionary<string, XmlElement>();
		private readonly Decoder myDecoder = Encoding.UTF8.GetDecoder();
		private readonly StringBuilder myBuffer = new StringBuilder();
		// Read buffers: one thread reads at a time (Connect, then the reader thread).
		private readonly byte[] myReadBytes = new byte[4096];
		private readonly char[] myReadChars = new char[Encoding.UTF8.GetMaxCharCount(4096)];
		private int myScanPos;
		private int myDepth;
		private int myStanzaStart;
		private TcpClient myClient;
		private NetworkStream myStream;
		private Thread myReaderThread;
		private int myNextId;
		private volatile bool myConnected;
		private volatile bool myClosing;

		public event RosterEventHandler RosterReceived;
		public event PresenceEventHandler PresenceReceived;
		public event MessageEventHandler MessageReceived;
		public event DisconnectedEventHandler Disconnected;

		public JabberConnection(string server, int port, string domain)
		{
			myServer = server;
			myPort = port;
			myDomain = domain;
		}

		/// <summary>Full JID bound by the server (user@domain/resource) once connected.</summary>
		public string Jid { get; private set; }

		public bool IsConnected
		{
			get { return myConnected; }
		}

		/// <summary>
		/// Opens the stream and logs in; when the server refuses the login (not-authorized) and
		/// createAccount is set, registers the account in-band and logs in again. Throws on failure.
		/// </summary>
		public void Connect(string username, string password, string resource, bool createAccount)
		{
			myClosing = false;
			myBuffer.Length = 0;
			myScanPos = myDepth = 0;
			myClient = new TcpClient();
			try
			{
				myClient.Connect(myServer, myPort);
				myStream = myClient.GetStream();
				XmlElement mechanisms = Child(OpenStream(), "mechanisms");
				if (mechanisms == null || !mechanisms.InnerXml.Contains(">PLAIN<"))
					throw new InvalidOperationException("The Jabber server does not offer PLAIN login.");

				string failure = Authenticate(username, password);
				if (failure == "not-authorized" && createAccount)
				{
					myLog.Info("Jabber login refused for " + username + "; creating the account.");
					XmlElement reg = Exchange(Iq("set", null, "reg1", "<query xmlns='jabber:iq:register'><username>" + Esc(username)
						+ "</username><password>" + Esc(password) + "</password></query>"));
					if (reg.GetAttribute("type") == "result")
						failure = Authenticate(username, password);
					else if (ErrorName(reg) != "conflict") // conflict: the account exists, so the password was wrong
						throw new InvalidOperationException("Jabber account creation failed: " + ErrorName(reg));
				}
				if (failure != null)
					throw new InvalidOperationException("Jabber login failed: " + failure);

				XmlElement features = OpenStream();
				XmlElement bound = Exchange(Iq("set", null, "bind1", "<bind xmlns='urn:ietf:params:xml:ns:xmpp-bind'>"
					+ (string.IsNullOrEmpty(resource) ? "" : "<resource>" + Esc(resource) + "</resource>") + "</bind>"));
				if (bound.GetAttribute("type") != "result")
					throw new InvalidOperationException("Jabber resource binding failed: " + ErrorName(bound));
				Jid = bound.InnerText;
				if (Child(features, "session") != null)
					Exchange(Iq("set", null, "sess1", "<session xmlns='urn:ietf:params:xml:ns:xmpp-session'/>"));
			}
			catch
			{
				myClient.Close();
				throw;
			}
			myConnected = true;
			myReaderThread = new Thread(ReadLoop);
			myReaderThread.IsBackground = true;
			myReaderThread.Name = "JabberReader";
			myReaderThread.Start();
			myLog.Info("Jabber connected as " + Jid);
		}

		/// <summary>Asks for the roster; the answer raises RosterReceived.</summary>
		public void RequestRoster()
		{
			Send(Iq("get", null, "roster" + Interlocked.Increment(ref myNextId), "<query xmlns='jabber:iq:roster'/>"));
		}

		public void SendPresence(PresenceType presence)
		{
			if (presence == PresenceType.Available)
				Send("<presence/>");
			else if (presence == PresenceType.Away)
				Send("<presence><show>away</show></presence>");
			else
				Send("<presence type='unavailable'/>");
		}

		public void SendMessage(string toJid, string body)
		{
			Send("<message to='" + Esc(toJid) + "' type='chat'><body>" + Esc(body) + "</body></message>");
		}

		/// <summary>Asks to see the contact's presence (incoming requests are accepted automatically).</summary>
		public void SubscribeToContact(string bareJid)
		{
			Send("<presence to='" + Esc(bareJid) + "' type='subscribe'/>");
		}

		/// <summary>Subscribes this user to a pubsub node; blocks until the server answers.</summary>
		public bool SubscribeToNode(string node)
		{
			return PubSubRequest("<subscribe node='" + Esc(node) + "' jid='" + Esc(BareJid(Jid)) + "'/>");
		}

		/// <summary>Leaves a pubsub node without waiting for the answer; id is the request's id.</summary>
		public void UnsubscribeFromNode(string node, string id)
		{
			Send(Iq("set", "pubsub." + myDomain, Esc(id), "<pubsub xmlns='" + NS_PUBSUB + "'><unsubscribe node='" + Esc(node)
				+ "' jid='" + Esc(BareJid(Jid)) + "'/></pubsub>"));
		}

		public void Disconnect()
		{
			if (!myConnected)
				return;
			myClosing = true;
			try
			{
				Send("<presence type='unavailable'/></stream:stream>");
				if (Thread.CurrentThread != myReaderThread)
					myReaderThread.Join(3000);
			}
			catch (Exception ex)
			{
				myLog.Warn("Jabber disconnect: " + ex.Message);
			}
			myClient.Close();
		}

		/// <summary>Changes the account's password (in-band, XEP-0077); blocks up to 30 s for the answer.</summary>
		public bool ChangePassword(string username, string newPassword)
		{
			return IqSet(myDomain, "<query xmlns='jabber:iq:register'><username>" + Esc(username)
				+ "</username><password>" + Esc(newPassword) + "</password></query>");
		}

		private bool PubSubRequest(string child)
		{
			return IqSet("pubsub." + myDomain, "<pubsub xmlns='" + NS_PUBSUB + "'>" + child + "</pubsub>");
		}

		private bool IqSet(string to, string child)
		{
			string id = "ps" + Interlocked.Increment(ref myNextId);
			bool wait = Thread.CurrentThread != myReaderThread;
			XmlElement answer = null;
			lock (myIqResults)
			{
				if (wait)
					myIqResults[id] = null;
				Send(Iq("set", to, id, child));
				if (!wait)
					return true;
				DateTime deadline = DateTime.Now.AddMilliseconds(IQ_TIMEOUT_MS);
				while (myIqResults[id] == null && myConnected && DateTime.Now < deadline)
					Monitor.Wait(myIqResults, Math.Max(1, (int)(deadline - DateTime.Now).TotalMilliseconds));
				answer = myIqResults[id];
				myIqResults.Remove(id);
			}
			if (answer == null || answer.GetAttribute("type") != "result")
			{
				myLog.Warn("Jabber request failed: " + (answer == null ? "no answer" : ErrorName(answer)) + " for " + child);
				return false;
			}
			return true;
		}

		private void ReadLoop()
		{
			try
			{
				while (true)
				{
					XmlElement stanza = ReadStanza();
					try
					{
						Dispatch(stanza);
					}
					catch (Exception ex)
					{
						myLog.Error("Handling a Jabber stanza failed: " + stanza.OuterXml, ex);
					}
				}
			}
			catch (Exception ex)
			{
				if (!myClosing)
					myLog.Error("Jabber connection lost.", ex);
			}
			myConnected = false;
			myClient.Close();
			lock (myIqResults)
				Monitor.PulseAll(myIqResults);
			myLog.Info("Jabber disconnected.");
			Disconnected?.Invoke(this);
		}

		private void Dispatch(XmlElement stanza)
		{
			string type = stanza.GetAttribute("type");
			string from = stanza.GetAttribute("from");
			if (stanza.LocalName == "iq")
				HandleIq(stanza, type);
			else if (stanza.LocalName == "presence")
				HandlePresence(stanza, type, from);
			else if (stanza.LocalName == "message")
				HandleMessage(stanza, type, from);
			else
				myLog.Warn("Jabber stream: " + stanza.OuterXml);
		}

		private void HandleIq(XmlElement iq, string type)
		{
			string id = iq.GetAttribute("id");
			XmlElement query = Child(iq, "query");
			if (type == "result" || type == "error")
			{
				if (type == "error")
					myLog.Warn("Jabber request " + id + " failed: " + ErrorName(iq));
				if (type == "result" && id.StartsWith("roster") && query != null)
					RosterReceived?.Invoke(this);
				lock (myIqResults)
				{
					if (myIqResults.ContainsKey(id))
					{
						myIqResults[id] = iq;
						Monitor.PulseAll(myIqResults);
					}
				}
			}
			else if (query != null && query.NamespaceURI == "jabber:iq:roster")
				Send("<iq type='result' id='" + Esc(id) + "'/>"); // roster push
			else
				Send("<iq type='error' id='" + Esc(id) + "' to='" + Esc(iq.GetAttribute("from")) + "'>"
					+ "<error type='cancel'><service-unavailable xmlns='urn:ietf:params:xml:ns:xmpp-stanzas'/></error></iq>");
		}

		private void HandlePresence(XmlElement presence, string type, string from)
		{
			PresenceType state;
			if (type == "subscribe")
			{
				Send("<presence to='" + Esc(BareJid(from)) + "' type='subscribed'/>");
				return;
			}
			if (type == "unavailable")
				state = PresenceType.Unavailable;
			else if (type == "")
			{
				XmlElement show = Child(presence, "show");
				state = show == null || show.InnerText == "chat" ? PresenceType.Available : PresenceType.Away;
			}
			else
				return;
			int slash = from.IndexOf('/');
			PresenceReceived?.Invoke(this, BareJid(from), slash < 0 ? "" : from.Substring(slash + 1), state);
		}

		private void HandleMessage(XmlElement message, string type, string from)
		{
			if (type == "error")
			{
				myLog.Warn("Jabber message error from " + from + ": " + ErrorName(message));
				return;
			}
			if (type == "")
				type = "normal";
			XmlElement ev = Child(message, "event");
			if (ev != null && ev.NamespaceURI == NS_PUBSUB_EVENT)
			{
				XmlElement items = Child(ev, "items");
				if (items == null)
					return;
				foreach (XmlNode item in items.ChildNodes)
				{
					if (item.LocalName == "item")
					{
						XmlElement payload = item.FirstChild as XmlElement;
						MessageReceived?.Invoke(this, from, null, type, items.GetAttribute("node"), payload == null ? null : payload.OuterXml);
					}
				}
				return;
			}
			XmlElement body = Child(message, "body");
			// A query child (a query system's response, urn:fentetix:query) goes along as payloadXml.
			XmlElement query = Child(message, "query");
			if (body != null)
				MessageReceived?.Invoke(this, from, body.InnerText, type, null, query == null ? null : query.OuterXml);
		}

		// Sends the stream header and returns the server's stream features.
		private XmlElement OpenStream()
		{
			Send("<?xml version='1.0'?><stream:stream to='" + Esc(myDomain)
				+ "' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>");
			XmlElement features = ReadStanza();
			if (features.LocalName != "features")
				throw new IOException("Jabber server answered " + features.OuterXml);
			return features;
		}

		// Returns null on success, else the SASL failure condition (e.g. not-authorized).
		private string Authenticate(string username, string password)
		{
			string plain = Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + username + "\0" + password));
			XmlElement answer = Exchange("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='PLAIN'>" + plain + "</auth>");
			return answer.LocalName == "success" ? null : ErrorName(answer);
		}

		// Used only while logging in, before the reader thread runs: the next stanza is the answer.
		private XmlElement Exchange(string xml)
		{
			Send(xml);
			return ReadStanza();
		}

		private void Send(string xml)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(xml);
			lock (myWriteLock)
				myStream.Write(bytes, 0, bytes.Length);
		}

		// Blocks until one whole top-level element of the stream has arrived.
		private XmlElement ReadStanza()
		{
			byte[] bytes = myReadBytes;
			char[] chars = myReadChars;
			string stanza;
			while ((stanza = NextStanza()) == null)
			{
				int count = myStream.Read(bytes, 0, bytes.Length);
				if (count <= 0)
					throw new IOException("The Jabber server closed the connection.");
				myBuffer.Append(chars, 0, myDecoder.GetChars(bytes, 0, count, chars, 0));
			}
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(STREAM_WRAPPER + stanza + "</stream:stream>");
			return (XmlElement)doc.DocumentElement.FirstChild;
		}

		// Scans the received text tag by tag, counting depth (the stream element is depth 1), and
		// returns the next complete stanza, or null when more text is needed.
		private string NextStanza()
		{
			while (true)
			{
				int lt = myScanPos;
				while (lt < myBuffer.Length && myBuffer[lt] != '<')
					lt++;
				int gt = lt + 1;
				char quote = '\0';
				for (; gt < myBuffer.Length; gt++)
				{
					char c = myBuffer[gt];
					if (quote != '\0')
						quote = c == quote ? '\0' : quote;
					else if (c == '\'' || c == '"')
						quote = c;
					else if (c == '>')
						break;
				}
				if (gt >= myBuffer.Length)
				{
					myScanPos = lt;
					return null;
				}
				myScanPos = gt + 1;
				char first = myBuffer[lt + 1];
				if (first == '?' || first == '!')
					continue;
				if (myBuffer.ToString(lt, Math.Min(14, myBuffer.Length - lt)) == "<stream:stream")
				{
					myDepth = 1;
					myBuffer.Remove(0, myScanPos);
					myScanPos = 0;
					continue;
				}
				if (first == '/')
					myDepth--;
				else
				{
					if (myDepth == 1)
						myStanzaStart = lt;
					if (myBuffer[gt - 1] != '/')
						myDepth++;
				}
				if (myDepth <= 0)
					throw new IOException("The Jabber server closed the stream.");
				if (myDepth == 1)
				{
					string stanza = myBuffer.ToString(myStanzaStart, myScanPos - myStanzaStart);
					myBuffer.Remove(0, myScanPos);
					myScanPos = 0;
					return stanza;
				}
			}
		}

		private static string Iq(string type, string to, string id, string child)
		{
			return "<iq type='" + type + "' id='" + id + "'" + (to == null ? "" : " to='" + Esc(to) + "'") + ">" + child + "</iq>";
		}

		// The condition of a stanza's <error/> or a SASL <failure/>: its first child element's name.
		private static string ErrorName(XmlElement stanza)
		{
			XmlElement error = Child(stanza, "error") ?? stanza;
			foreach (XmlNode node in error.ChildNodes)
				if (node is XmlElement && node.LocalName != "text")
					return node.LocalName;
			return stanza.LocalName;
		}

		private static XmlElement Child(XmlElement parent, string name)
		{
			foreach (XmlNode node in parent.ChildNodes)
				if (node is XmlElement && node.LocalName == name)
					return (XmlElement)node;
			return null;
		}

		private static string BareJid(string jid)
		{
			int slash = jid.IndexOf('/');
			return slash < 0 ? jid : jid.Substring(0, slash);
		}

		private static string Esc(string text)
		{
			return SecurityElement.Escape(text);
		}
	}
}
