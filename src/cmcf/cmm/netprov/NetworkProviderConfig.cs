namespace org.fentetix.cmcf.cmm.netprov
{
	/// <summary>
	/// A connection provider entry: its name, the plug-in assembly ("None" for a direct
	/// connection) and the server addresses it suggests.
	/// </summary>
	public class NetworkProviderConfig
	{
		private readonly string myConfigName;
		private readonly string myProviderDLL;
		private readonly string myUpdateServerHint;
		private readonly string myFenteTixServerHint;

		public NetworkProviderConfig(string configName, string providerDLL, string updateServerHint, string fenteTixServerHint)
		{
			myConfigName = configName;
			myProviderDLL = providerDLL;
			myUpdateServerHint = updateServerHint;
			myFenteTixServerHint = fenteTixServerHint;
		}

		public string ConfigName
		{
			get { return myConfigName; }
		}

		public string ProviderDLL
		{
			get { return myProviderDLL; }
		}

		public string UpdateServerHint
		{
			get { return myUpdateServerHint; }
		}

		public string FenteTixServerHint
		{
			get { return myFenteTixServerHint; }
		}

		/// <summary>
		/// "ConfigName|ProviderDLL", the form the connection settings store.
		/// </summary>
		public override string ToString()
		{
			return myConfigName + "|" + myProviderDLL;
		}
	}
}
