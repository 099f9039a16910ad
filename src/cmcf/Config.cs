using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using log4net;
using org.fentetix.cmcf.cmm.netprov;

namespace org.fentetix.cmcf
{
	/// <summary>
	/// The settings files in the config folder beside the program:
	/// connectionConfig.xml (connection profiles; the "" profile is DEFAULT), coreSystemConfig.xml
	/// (the core system modes besides NORMAL = ""), userSettings.xml (defaults of the user
	/// settings), users/&lt;user&gt;.xml (the settings a user changed) and lastUser.xml.
	/// All state is static, so ClientConfig (derived) and Config share it.
	/// </summary>
	public class Config
	{
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public delegate void SettingChangeEventHandler(object sender, SettingChangeEventArgs e);

		/// <summary>
		/// Raised by WriteConfigInfo, and with keyName = sectionName = settingValue =
		/// "NEW_NETWORK_PROFILE" when the current connection profile changes or a new one is saved.
		/// </summary>
		public static event SettingChangeEventHandler SettingChanged;

		private const string CONNECTION_FILE = "connectionConfig.xml";
		private const string CORE_SYSTEM_FILE = "coreSystemConfig.xml";
		private const string USER_DEFAULTS_FILE = "userSettings.xml";
		private const string LAST_USER_FILE = "lastUser.xml";
		private const string PROVIDERS_FILE = "providers.xml";
		private const string USERS_FOLDER = "users";
		private const string NO_USER_FILE = "_default";
		private const string NEW_NETWORK_PROFILE = "NEW_NETWORK_PROFILE";
		private const int DEFAULT_SLOW_CONNECTION_THRESHOLD = 1000;

		private static readonly object myLock = new object();
		private static Config myInstance;
		private static string myMissingConfigFilesList = "";
		private static string myCurrentUserName = "";
		private static string myLastUser;
		private static XmlDocument myConnectionDoc;
		private static XmlDocument myCoreSystemDoc;
		private static XmlDocument myUserDefaultsDoc;
		private static XmlDocument myUserDoc;

		static Config()
		{
			LoadAll();
		}

		protected Config()
		{
		}

		public static Config GetInstance()
		{
			lock (myLock)
			{
				if (myInstance == null)
				{
					myInstance = new Config();
				}
				return myInstance;
			}
		}

		#region Files

		/// <summary>
		/// The config folder beside the program, ending with a directory separator.
		/// </summary>
		public static string ConfigFilesLocation
		{
			get { return Path.Combine(Application.StartupPath, "config") + Path.DirectorySeparatorChar; }
		}

		/// <summary>
		/// The config files that could not be read, one a line; "" when all were read.
		/// </summary>
		public static string MissingConfigFilesList
		{
			get { return myMissingConfigFilesList; }
			set { myMissingConfigFilesList = value ?? ""; }
		}

		/// <summary>
		/// Loads a file of the config folder; a missing or broken file is logged, added to
		/// MissingConfigFilesList and gives null.
		/// </summary>
		internal static XmlDocument LoadConfigFile(string fileName)
		{
			return LoadXml(ConfigFilesLocation + fileName);
		}

		private static XmlDocument LoadXml(string path)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(path);
				return doc;
			}
			catch (Exception ex)
			{
				myLog.Error("Unable to read config file " + path, ex);
				if (!myMissingConfigFilesList.Contains(path))
				{
					myMissingConfigFilesList += path + "\r\n";
				}
				return null;
			}
		}

		private static XmlDocument NewDoc(string rootName)
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateElement(rootName));
			return doc;
		}

		private static void SaveDoc(XmlDocument doc, string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			doc.Save(path);
		}

		private static void LoadAll()
		{
			lock (myLock)
			{
				myConnectionDoc = LoadConfigFile(CONNECTION_FILE) ?? NewDoc("connectionConfig");
				LoadCoreAndUserSettings();
			}
		}

		private static void LoadCoreAndUserSettings()
		{
			myCoreSystemDoc = LoadConfigFile(CORE_SYSTEM_FILE) ?? NewDoc("coreSystemConfig");
			myUserDefaultsDoc = LoadConfigFile(USER_DEFAULTS_FILE) ?? NewDoc("settings");
			LoadUserSettings();
		}

		private static void LoadUserSettings()
		{
			string path = UserFilePath();
			myUserDoc = (File.Exists(path) ? LoadXml(path) : null) ?? NewDoc("settings");
		}

		private static string UserFilePath()
		{
			string name = myCurrentUserName == "" ? NO_USER_FILE : myCurrentUserName;
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				name = name.Replace(c, '_');
			}
			return ConfigFilesLocation + USERS_FOLDER + Path.DirectorySeparatorChar + name + ".xml";
		}

		private static string ConnectionFilePath
		{
			get { return ConfigFilesLocation + CONNECTION_FILE; }
		}

		/// <summary>
		/// The element at path ("a/b/c") below parent; created when missing and create is set,
		/// otherwise null.
		/// </summary>
		private static XmlElement FindElement(XmlNode parent, string path, bool create)
		{
			XmlNode node = parent;
			foreach (string name in path.Split('/'))
			{
				if (name == "")
				{
					continue;
				}
				XmlNode child = node[name];
				if (child == null)
				{
					if (!create)
					{
						return null;
					}
					child = node.AppendChild(node.OwnerDocument.CreateElement(name));
				}
				node = child;
			}
			return (XmlElement)node;
		}

		private static string Text(XmlNode parent, string path)
		{
			XmlElement e = parent == null ? null : FindElement(parent, path, false);
			return e == null ? "" : e.InnerText.Trim();
		}

		private static void Raise(string key, string section, string value)
		{
			SettingChangeEventHandler handler = SettingChanged;
			if (handler != null)
			{
				handler(GetInstance(), new SettingChangeEventArgs(key, section, value));
			}
		}

		/// <summary>
		/// Reads all the settings files again.
		/// </summary>
		public virtual void GetConfig()
		{
			LoadAll();
		}

		#endregion

		#region User settings

		/// <summary>
		/// A user setting, e.g. ("coreSystemConfig/Mapping", "gpsType"): the current user's value,
		/// else the shipped default, else null.
		/// </summary>
		public static string ReadConfigInfo(string section, string key, SettingType type)
		{
			lock (myLock)
			{
				XmlElement e = FindElement(myUserDoc.DocumentElement, section + "/" + key, false)
					?? FindElement(myUserDefaultsDoc.DocumentElement, section + "/" + key, false);
				return e == null ? null : e.InnerText;
			}
		}

		/// <summary>
		/// Stores a user setting in the current user's file and raises SettingChanged.
		/// </summary>
		public static void WriteConfigInfo(string section, string key, string value, SettingType type)
		{
			lock (myLock)
			{
				FindElement(myUserDoc.DocumentElement, section + "/" + key, true).InnerText = value ?? "";
				SaveDoc(myUserDoc, UserFilePath());
			}
			Raise(key, section, value);
		}

		/// <summary>
		/// Reads the core system and user settings again (after they were written).
		/// </summary>
		public void GetCurrentCoreSystemConfig()
		{
			lock (myLock)
			{
				LoadCoreAndUserSettings();
			}
		}

		public static string GPSType
		{
			get { return ReadConfigInfo("coreSystemConfig/Mapping", "gpsType", SettingType.USER) ?? ""; }
		}

		public static string GPSDevice
		{
			get { return ReadConfigInfo("coreSystemConfig/Mapping", "gpsDevice", SettingType.USER) ?? ""; }
		}

		public static string GPSDeviceConfig
		{
			get { return ReadConfigInfo("coreSystemConfig/Mapping", "gpsDeviceConfig", SettingType.USER) ?? ""; }
		}

		public static string GPSDeviceValue
		{
			get { return ReadConfigInfo("coreSystemConfig/Mapping", "gpsDeviceValue", SettingType.USER) ?? ""; }
		}

		/// <summary>
		/// True when e reports the given section and key.
		/// </summary>
		public static bool CheckEvent(SettingChangeEventArgs e, string section, string key)
		{
			return e != null && e.sectionName == section && e.keyName == key;
		}

		/// <summary>
		/// The user whose settings are read and written; setting it loads that user's settings.
		/// </summary>
		public static string CurrentUserName
		{
			get { return myCurrentUserName; }
			set
			{
				lock (myLock)
				{
					myCurrentUserName = value ?? "";
					LoadUserSettings();
				}
			}
		}

		/// <summary>
		/// The last user who logged in, kept in lastUser.xml; "" when none.
		/// </summary>
		public static string LastUser
		{
			get
			{
				lock (myLock)
				{
					if (myLastUser == null)
					{
						string path = ConfigFilesLocation + LAST_USER_FILE;
						myLastUser = "";
						if (File.Exists(path))
						{
							XmlDocument doc = LoadConfigFile(LAST_USER_FILE);
							if (doc != null)
							{
								myLastUser = doc.DocumentElement.InnerText.Trim();
							}
						}
					}
					return myLastUser;
				}
			}
			set
			{
				lock (myLock)
				{
					myLastUser = value ?? "";
					XmlDocument doc = NewDoc("lastUser");
					doc.DocumentElement.InnerText = myLastUser;
					SaveDoc(doc, ConfigFilesLocation + LAST_USER_FILE);
				}
			}
		}

		#endregion

		#region Connection profiles

		private static XmlElement FindProfile(string profileName)
		{
			foreach (XmlElement profile in myConnectionDoc.DocumentElement.SelectNodes("serverProfile"))
			{
				if (Text(profile, "profileName") == profileName)
				{
					return profile;
				}
			}
			return null;
		}

		private static string ProfileSetting(XmlElement profile, string key)
		{
			return Text(profile, "profile/connection/" + key);
		}

		private static NetworkProviderConfig ParseProvider(string value)
		{
			string[] parts = value.Split(new char[] { '|' }, 2);
			return new NetworkProviderConfig(parts[0], parts.Length > 1 ? parts[1] : "", "", "");
		}

		private static XmlElement CurrentProfile
		{
			get { return FindProfile(GetCurrentConnectionProfileName()); }
		}

		/// <summary>
		/// The names of the saved profiles (not the DEFAULT "" one), in file order.
		/// </summary>
		public static ArrayList GetConnectionProfileNames()
		{
			lock (myLock)
			{
				ArrayList names = new ArrayList();
				foreach (XmlElement profile in myConnectionDoc.DocumentElement.SelectNodes("serverProfile"))
				{
					string name = Text(profile, "profileName");
					if (name != "")
					{
						names.Add(name);
					}
				}
				return names;
			}
		}

		/// <summary>
		/// The profile in use; "" is DEFAULT.
		/// </summary>
		public static string GetCurrentConnectionProfileName()
		{
			lock (myLock)
			{
				return Text(myConnectionDoc.DocumentElement, "currentProfile");
			}
		}

		public static void ChangeCurrentConnectionProfileName(string profileName)
		{
			profileName = profileName ?? "";
			lock (myLock)
			{
				if (GetCurrentConnectionProfileName() == profileName)
				{
					return;
				}
				FindElement(myConnectionDoc.DocumentElement, "currentProfile", true).InnerText = profileName;
				SaveDoc(myConnectionDoc, ConnectionFilePath);
			}
			Raise(NEW_NETWORK_PROFILE, NEW_NETWORK_PROFILE, NEW_NETWORK_PROFILE);
		}

		/// <summary>
		/// The named profile ("" = DEFAULT), or null when there is none.
		/// </summary>
		public static ConnectionProfile GetConnectionProfile(string profileName)
		{
			lock (myLock)
			{
				XmlElement profile = FindProfile(profileName ?? "");
				if (profile == null)
				{
					return null;
				}
				return new ConnectionProfile(ProfileSetting(profile, "serverIp"), ProfileSetting(profile, "webServicesServerIp"),
					ProfileSetting(profile, "terminalId"), ProfileSetting(profile, "coreSystemConfigMode"),
					ParseProvider(ProfileSetting(profile, "defaultProvider")));
			}
		}

		/// <summary>
		/// Creates or updates a profile. provider is "ConfigName|ProviderDLL" ("Manual|None" for
		/// a direct connection). A new profile raises NEW_NETWORK_PROFILE.
		/// </summary>
		public void SaveNetworkSettings(string profileName, string serverIp, string webServicesServerIp, string provider)
		{
			profileName = profileName ?? "";
			bool isNew;
			lock (myLock)
			{
				XmlElement profile = FindProfile(profileName);
				isNew = profile == null;
				if (isNew)
				{
					profile = (XmlElement)myConnectionDoc.DocumentElement.AppendChild(myConnectionDoc.CreateElement("serverProfile"));
					FindElement(profile, "profileName", true).InnerText = profileName;
				}
				FindElement(profile, "profile/connection/defaultProvider", true).InnerText = provider;
				FindElement(profile, "profile/connection/serverIp", true).InnerText = serverIp;
				FindElement(profile, "profile/connection/webServicesServerIp", true).InnerText = webServicesServerIp;
				SaveDoc(myConnectionDoc, ConnectionFilePath);
			}
			if (isNew)
			{
				Raise(NEW_NETWORK_PROFILE, NEW_NETWORK_PROFILE, NEW_NETWORK_PROFILE);
			}
		}

		/// <summary>
		/// Removes a saved profile; the DEFAULT profile stays.
		/// </summary>
		public void DeleteNetworkProfile(string profileName)
		{
			if (string.IsNullOrEmpty(profileName))
			{
				return;
			}
			lock (myLock)
			{
				XmlElement profile = FindProfile(profileName);
				if (profile != null)
				{
					profile.ParentNode.RemoveChild(profile);
					SaveDoc(myConnectionDoc, ConnectionFilePath);
				}
			}
		}

		/// <summary>
		/// Sets element key, at path profileElement/section/key, of the current profile in file:
		/// the profile is the profilesElement whose nameElement holds the current profile name.
		/// E.g. ("serverProfile", "profileName", "profile", "connection", "terminalId", id, file).
		/// </summary>
		public static void WriteConfigProfile(string profilesElement, string nameElement, string profileElement,
			string section, string key, string value, string file)
		{
			lock (myLock)
			{
				bool isConnectionFile = Path.GetFullPath(file) == Path.GetFullPath(ConnectionFilePath);
				XmlDocument doc = isConnectionFile ? myConnectionDoc : new XmlDocument();
				if (!isConnectionFile)
				{
					doc.Load(file);
				}
				string currentName = Text(doc.DocumentElement, "currentProfile");
				XmlElement profile = null;
				foreach (XmlElement candidate in doc.DocumentElement.SelectNodes(profilesElement))
				{
					if (Text(candidate, nameElement) == currentName)
					{
						profile = candidate;
						break;
					}
				}
				if (profile == null)
				{
					profile = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement(profilesElement));
					FindElement(profile, nameElement, true).InnerText = currentName;
				}
				FindElement(profile, profileElement + "/" + section + "/" + key, true).InnerText = value ?? "";
				SaveDoc(doc, file);
			}
		}

		/// <summary>
		/// The Connection Monitor address of the current profile; "" when missing.
		/// </summary>
		public string ServerIp
		{
			get
			{
				lock (myLock)
				{
					return ProfileSetting(CurrentProfile, "serverIp");
				}
			}
		}

		/// <summary>
		/// The FenteTix Server address ("host:port") of the current profile; "" when missing.
		/// </summary>
		public string WebServicesServerIp
		{
			get
			{
				lock (myLock)
				{
					return ProfileSetting(CurrentProfile, "webServicesServerIp");
				}
			}
		}

		/// <summary>
		/// The connection provider of the current profile; ConfigName "" when missing.
		/// </summary>
		public NetworkProviderConfig DefaultConnectionProvider
		{
			get
			{
				lock (myLock)
				{
					return ParseProvider(ProfileSetting(CurrentProfile, "defaultProvider"));
				}
			}
		}

		/// <summary>
		/// Ping time in ms above which the connection counts as slow.
		/// </summary>
		public int SlowConnectionThreshold
		{
			get
			{
				int threshold;
				lock (myLock)
				{
					if (int.TryParse(Text(myConnectionDoc.DocumentElement, "slowConnectionThreshold"), out threshold))
					{
						return threshold;
					}
				}
				return DEFAULT_SLOW_CONNECTION_THRESHOLD;
			}
		}

		/// <summary>
		/// A top-level setting of connectionConfig.xml (e.g. jabberServerName); "" when missing.
		/// </summary>
		internal static string GetConnectionSetting(string name)
		{
			lock (myLock)
			{
				return Text(myConnectionDoc.DocumentElement, name);
			}
		}

		/// <summary>
		/// The connection providers listed in providers.xml (plug-ins only; the direct
		/// "Manual"/"None" connection is not listed).
		/// </summary>
		internal static List<NetworkProviderConfig> ReadConnectionProviders()
		{
			List<NetworkProviderConfig> providers = new List<NetworkProviderConfig>();
			XmlDocument doc;
			lock (myLock)
			{
				doc = LoadConfigFile(PROVIDERS_FILE);
			}
			if (doc != null)
			{
				foreach (XmlElement provider in doc.DocumentElement.SelectNodes("provider"))
				{
					providers.Add(new NetworkProviderConfig(Text(provider, "configName"), Text(provider, "providerDLL"),
						Text(provider, "updateServerHint"), Text(provider, "fentetixServerHint")));
				}
			}
			return providers;
		}

		#endregion

		#region Core system modes

		/// <summary>
		/// The modes listed in coreSystemConfig.xml (NORMAL, the "" mode, is not listed).
		/// </summary>
		public static ArrayList GetCoreSystemConfigModeNames()
		{
			lock (myLock)
			{
				ArrayList names = new ArrayList();
				foreach (XmlElement mode in myCoreSystemDoc.DocumentElement.SelectNodes("mode"))
				{
					if (mode.InnerText.Trim() != "")
					{
						names.Add(mode.InnerText.Trim());
					}
				}
				return names;
			}
		}

		/// <summary>
		/// The mode of the current profile; "" is NORMAL.
		/// </summary>
		public static string GetCurrentCoreSystemConfigModeName()
		{
			lock (myLock)
			{
				return ProfileSetting(CurrentProfile, "coreSystemConfigMode");
			}
		}

		/// <summary>
		/// Sets the mode of the current profile ("" = NORMAL).
		/// </summary>
		public static void ChangeCurrentCoreSystemConfigMode(string modeName)
		{
			lock (myLock)
			{
				XmlElement profile = CurrentProfile;
				if (profile == null)
				{
					myLog.Error("No current connection profile to set the mode of.");
					return;
				}
				FindElement(profile, "profile/connection/coreSystemConfigMode", true).InnerText = modeName ?? "";
				SaveDoc(myConnectionDoc, ConnectionFilePath);
			}
		}

		#endregion
	}
}
