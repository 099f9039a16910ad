/*
 * Exercises LocationManager's GPS against a socket device simulated on loopback. StartDevice
 * serves the fixed GGA sentence to every client, SocketDeviceId picks the supported device
 * configured by port, and Port reads back the port the listener got. The tests activate that
 * device directly, against a dead port, through GPSScanner's auto search and through frmMain's
 * status bar with saved Auto settings. They then drive the private setGPSPanel with fixed values.
 * Each test that starts GPS stops it and its listener in finally, leaving the manager idle for the
 * next test.
 */
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using org.fentetix.client;
using org.fentetix.cmcf;
using org.fentetix.cmcf.gis;
using org.fentetix.cmcf.gis.gps;
using Xunit;

namespace org.fentetix.tests
{
    // LocationManager is one per process and frmMain's GPS timer uses it too.
    [Collection("frmMain")]
    public class GpsTests
    {
        /// <summary>
        /// The field after the fix quality 1 reads 05, the satellite count the tests expect back as
        /// 5.
        /// </summary>
        private const string GGA = "$GPGGA,003927.00,3900.0000,N,07700.0000,W,1,05,1.0,10.0,M,0.0,M,,*7E\r\n";

        /// <summary>A GPS device on a loopback port: every client gets the GGA sentence five times a second.</summary>
        private static TcpListener StartDevice(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            // The accept loop and each writer run on background threads, so a device left running
            // cannot keep the test process alive.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() =>
                        {
                            try
                            {
                                byte[] line = Encoding.ASCII.GetBytes(GGA);
                                while (true)
                                {
                                    // A write fails once the client closes its end, and the empty
                                    // catch then ends only that client's thread.
                                    client.GetStream().Write(line, 0, line.Length);
                                    Thread.Sleep(200);
                                }
                            }
                            catch (System.Exception) { }
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (System.Exception) { } // the listener was stopped
            }) { IsBackground = true }.Start();
            return listener;
        }

        /// <summary>
        /// Returns the key of the first supported device whose configuration takes a port value, or
        /// null if there is none.
        /// </summary>
        private static string SocketDeviceId()
        {
            foreach (DictionaryEntry device in LocationManager.GetInstance().GetSupportedGPSDevices())
            {
                if (LocationManager.GetInstance().GetGPSDeviceConfig((string)device.Key).gpsValueTypes == GPSConfigValueTypes.GPSValueTypes.port)
                    return (string)device.Key;
            }
            return null;
        }

        private static string Port(TcpListener listener)
        {
            // Reads the port actually bound, which is how the tests learn the one chosen for port
            // 0.
            return ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
        }

        [Fact]
        public void TestGpsOnSocketDeviceReportsSatellites()
        {
            // Port 0 lets the system choose a free port, which Port reads back.
            TcpListener device = StartDevice(0);
            LocationManager manager = LocationManager.GetInstance();
            int satellites = -1;
            // Location reports the satellite count through getAccuracy, and the GGA sentence
            // should make it 5.
            LocationEventHandler handler = (s, e) => satellites = e.Location.getAccuracy();
            manager.Location += handler;
            try
            {
                // The manager must report itself active as soon as this call returns, before any
                // fix has been asserted.
                manager.ActivateGPS(SocketDeviceId(), "", Port(device));
                Assert.True(manager.isGPSActive());
                Assert.True(Forms.WaitFor(() => satellites == 5, 3000));
            }
            finally
            {
                manager.Location -= handler;
                // Stopping GPS and the device in finally leaves the shared manager idle even when
                // an assertion fails.
                manager.stopGPS();
                device.Stop();
            }
        }

        [Fact]
        public void TestGpsWithDeviceStoppedLeavesGpsInactive()
        {
            // Starting and stopping a listener gives a port nothing listens on, so the connection
            // attempt is refused.
            TcpListener stopped = StartDevice(0);
            string port = Port(stopped);
            stopped.Stop();
            LocationManager.GetInstance().ActivateGPS(SocketDeviceId(), "127.0.0.1", port);
            // The refused connection must leave the manager inactive, so nothing needs stopping
            // afterwards.
            Assert.False(LocationManager.GetInstance().isGPSActive());
        }

        [Fact]
        public void AutoSearchFindsSocketDeviceOnItsDefaultPort()
        {
            // The device must sit on 10110, the registered NMEA-0183 port, because auto search is
            // expected to find it there; the test fails if that port is already taken.
            TcpListener device = StartDevice(10110);
            try
            {
                // Auto search must report the device key, the host in DeviceConfig and the port in
                // DeviceValue, and leave GPS running, which is why finally stops it.
                GPSDevice found = new GPSScanner().checkGPSChoices();
                Assert.Equal(SocketDeviceId(), found.GPSDeviceGUID);
                Assert.Equal("127.0.0.1", found.DeviceConfig);
                Assert.Equal("10110", found.DeviceValue);
                Assert.True(LocationManager.GetInstance().isGPSActive());
            }
            finally
            {
                LocationManager.GetInstance().stopGPS();
                device.Stop();
            }
        }

        [Fact]
        public void StatusBarInAutoUsesTheSavedDeviceFirst()
        {
            TcpListener device = StartDevice(0);
            string[] keys = { "gpsType", "gpsDevice", "gpsDeviceConfig", "gpsDeviceValue" };
            // Auto mode with the socket device saved on this listener's port, which the form must
            // try first.
            string[] values = { "Auto", SocketDeviceId(), "127.0.0.1", Port(device) };
            // frmMain loads the last user's settings, where the saved device is kept.
            using (frmMain form = new frmMain())
            {
                // Read after frmMain is created, since it loads the last user's settings, and
                // written back in finally so the saved GPS choice is unchanged.
                string[] saved = { Config.GPSType, Config.GPSDevice, Config.GPSDeviceConfig, Config.GPSDeviceValue };
                try
                {
                    for (int i = 0; i < keys.Length; i++)
                        Config.WriteConfigInfo("coreSystemConfig/Mapping", keys[i], values[i], SettingType.USER);
                    // The settings are written before Show, and the test expects GPS to start from
                    // them.
                    form.Show();
                    ToolStripStatusLabel gps = Forms.Field<ToolStripStatusLabel>(form, "toolStripStatusLabelGPS");
                    // Five satellites in the tooltip show that the saved socket device was used.
                    Assert.True(Forms.WaitFor(() => gps.ToolTipText == "GPS Connected: Number of Satellites 5"));
                }
                finally
                {
                    for (int i = 0; i < keys.Length; i++)
                        Config.WriteConfigInfo("coreSystemConfig/Mapping", keys[i], saved[i], SettingType.USER);
                    LocationManager.GetInstance().stopGPS();
                    device.Stop();
                }
            }
        }

        [Fact]
        public void StatusBarGpsToolTipFollowsSatellites()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Application.DoEvents();
                StatusStrip strip = Forms.Field<StatusStrip>(form, "statusStrip1");
                ToolStripStatusLabel gps = Forms.Field<ToolStripStatusLabel>(form, "toolStripStatusLabelGPS");
                // The strip must have item tooltips enabled, or ToolTipText is never shown.
                Assert.True(strip.ShowItemToolTips);
                // Each case gives an accuracy, whether GPS is configured and the expected tooltip:
                // -1 means configured but not detected, 0 means no signal, 3 means poor reception
                // and 8 is shown as a count; when GPS is not configured the tooltip is "Not
                // Configured" even at -1.
                var cases = new (int accuracy, bool enabled, string tip)[]
                {
                    (-1, true, "GPS Device Configured But Not Detected."),
                    (0, true, "GPS Detected. No signal."),
                    (3, true, "GPS Detected. Poor Reception."),
                    (8, true, "GPS Connected: Number of Satellites 8"),
                    (-1, false, "GPS Not Configured."),
                };
                foreach (var c in cases)
                {
                    // setGPSPanel is private and is called by reflection, with null as its third
                    // argument in every case.
                    typeof(frmMain).GetMethod("setGPSPanel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(form, new object[] { c.accuracy, c.enabled, null });
                    Assert.Equal(c.tip, gps.ToolTipText);
                }
            }
        }
    }
}
