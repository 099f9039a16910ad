// Stand-in for the CoMPASS broker client (gov.compass.broker.client): no broker exists here, so it counts
// as installed only when the environment variable COMPASS_BROKER names one.
using System;

namespace gov.compass.broker.client
{
	public class BrokerConnectionManager
	{
		private static readonly BrokerConnectionManager myInstance = new BrokerConnectionManager();

		private BrokerConnectionManager()
		{
		}

		public static BrokerConnectionManager GetInstance()
		{
			return myInstance;
		}

		public bool Installed
		{
			get { return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("COMPASS_BROKER")); }
		}

		public void Connect(string clientName, string password)
		{
			if (!Installed)
			{
				throw new InvalidOperationException("No CoMPASS broker is installed.");
			}
		}
	}
}
