using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using log4net;
using org.fentetix.cmcf.gis;

namespace org.fentetix.cmcf.gis.gps
{
	/// <summary>
	/// Reads NMEA sentences from the configured GPS device (a serial port, or a TCP socket port)
	/// and raises Location with the satellite count of each $..GGA sentence. The supported
	/// devices are listed in config/gpsDevices.xml.
	/// </summary>
	public class LocationManager
	{
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private const string DEVICES_FILE = "gpsDevices.xml";
		private const int CONNECT_TIMEOUT = 3000;
		private const int FIRST_SENTENCE_TIMEOUT = 5000;
		// The device counts as active while its last sentence is at most this old (ms).
		private const int ACTIVE_TIMEOUT = 10000;

		private static readonly object myLock = new object();
		private static LocationManager myInstance;

		public event LocationEventHandler Location;

		private readonly Hashtable myDeviceNames = new Hashtable();
		private readonly Dictionary<string, GPSConfig> myDeviceConfigs = new Dictionary<string, GPSConfig>();
		private IDisposable myConnection = null;
		private long myLastSentenceTicks = 0;

		private LocationManager()
		{
			XmlDocument doc = Config.LoadConfigFile(DEVICES_FILE);
			if (doc == null)
			{
				return;
			}
			foreach (XmlElement device in doc.DocumentElement.SelectNodes("device"))
			{
				List<string> configs = null;
				foreach (XmlElement config in device.SelectNodes("config"))
				{
					configs = configs ?? new List<string>();
					configs.Add(config.InnerText.Trim());
				}
				string id = device.GetAttribute("id");
				GPSConfigValueTypes.GPSValueTypes valueType = (GPSConfigValueTypes.GPSValueTypes)
					Enum.Parse(typeof(GPSConfigValueTypes.GPSValueTypes), device.GetAttribute("valueType"));
				string defaultValue = device.HasAttribute("defaultValue") ? device.GetAttribute("defaultValue") : null;
				myDeviceNames[id] = device.GetAttribute("name");
				myDeviceConfigs[id] = new GPSConfig(valueType, configs, defaultValue);
			}
		}

		public static LocationManager GetInstance()
		{
			lock (myLock)
			{
				if (myInstance == null)
				{
					myInstance = new LocationManager();
				}
				return myInstance;
			}
		}

		/// <summary>
		/// Device id to display name.
		/// </summary>
		public Hashtable GetSupportedGPSDevices()
		{
			return (Hashtable)myDeviceNames.Clone();
		}

		/// <summary>
		/// The settings of a device, or null for an unknown id.
		/// </summary>
		public GPSConfig GetGPSDeviceConfig(string deviceId)
		{
			GPSConfig config;
			return deviceId != null && myDeviceConfigs.TryGetValue(deviceId, out config) ? config : null;
		}

		/// <summary>
		/// Connects to the device (deviceConfig: serial port, or host of a socket device;
		/// deviceValue: baud rate or TCP port) and waits for its first NMEA sentence. Without
		/// one the device is closed again and isGPSActive stays false.
		/// </summary>
		public void ActivateGPS(string deviceId, string deviceConfig, string deviceValue)
		{
			stopGPS();
			GPSConfig config = GetGPSDeviceConfig(deviceId);
			if (config == null)
			{
				myLog.Info("No GPS device configured (" + deviceId + ").");
				return;
			}
			IDisposable connection = null;
			Stream stream;
			try
			{
				if (config.gpsValueTypes == GPSConfigValueTypes.GPSValueTypes.port)
				{
					TcpClient client = new TcpClient();
					connection = client;
					string host = string.IsNullOrEmpty(deviceConfig) ? IPAddress.Loopback.ToString() : deviceConfig;
					if (!client.ConnectAsync(host, Convert.ToInt32(deviceValue)).Wait(CONNECT_TIMEOUT))
					{
						throw new TimeoutException("Connection timed out");
					}
					stream = client.GetStream();
				}
				else
				{
					SerialPort port = new SerialPort(deviceConfig, Convert.ToInt32(deviceValue));
					connection = port;
					port.Open();
					stream = port.BaseStream;
				}
			}
			catch (Exception ex)
			{
				myLog.Info("GPS " + deviceConfig + " " + deviceValue + " not available: " + ex.Message);
				if (connection != null)
				{
					connection.Dispose();
				}
				return;
			}

			Interlocked.Exchange(ref myLastSentenceTicks, 0);
			lock (myLock)
			{
				myConnection = connection;
			}
			Thread reader = new Thread(delegate() { ReadSentences(connection, stream); });
			reader.IsBackground = true;
			reader.Name = "GPS reader";
			reader.Start();

			DateTime deadline = DateTime.Now.AddMilliseconds(FIRST_SENTENCE_TIMEOUT);
			while (Interlocked.Read(ref myLastSentenceTicks) == 0 && DateTime.Now < deadline)
			{
				Thread.Sleep(100);
			}
			if (!isGPSActive())
			{
				myLog.Info("GPS " + deviceConfig + " " + deviceValue + " sends no NMEA data.");
				stopGPS();
			}
		}

		/// <summary>
		/// True while the device is connected and sent a sentence within the last 10 seconds.
		/// </summary>
		public bool isGPSActive()
		{
			lock (myLock)
			{
				long last = Interlocked.Read(ref myLastSentenceTicks);
				return myConnection != null && last != 0 && DateTime.Now.Ticks - last < TimeSpan.TicksPerMillisecond * ACTIVE_TIMEOUT;
			}
		}

		public void stopGPS()
		{
			lock (myLock)
			{
				if (myConnection != null)
				{
					myConnection.Dispose();
					myConnection = null;
				}
			}
		}

		private void ReadSentences(IDisposable connection, Stream stream)
		{
			try
			{
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					line = line.Trim();
					if (!line.StartsWith("$"))
					{
						continue;
					}
					Interlocked.Exchange(ref myLastSentenceTicks, DateTime.Now.Ticks);
					// $GPGGA,time,lat,N,lon,W,fix,satellites,...
					string[] fields = line.Split(',');
					int satellites;
					if (fields[0].EndsWith("GGA") && fields.Length > 7 && int.TryParse(fields[7], out satellites))
					{
						RaiseLocation(satellites);
					}
				}
			}
			catch (Exception ex)
			{
				myLog.Debug("GPS reading ended: " + ex.Message);
			}
			lock (myLock)
			{
				if (myConnection == connection)
				{
					myConnection.Dispose();
					myConnection = null;
				}
			}
		}

		private void RaiseLocation(int satellites)
		{
			LocationEventHandler handler = Location;
			if (handler == null)
			{
				return;
			}
			try
			{
				handler(this, new LocationUpdateEventArgs(new GPSLocation(satellites)));
			}
			catch (Exception ex)
			{
				myLog.Error("Location handler failed.", ex);
			}
		}
	}
}
