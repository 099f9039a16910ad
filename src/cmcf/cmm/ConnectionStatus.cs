namespace org.fentetix.cmcf.cmm
{
	/// <summary>
	/// State of a connection (provider, web services, Jabber). The callers test the same
	/// connected state under three names, so CONNECTED and OK are the same value as Connected.
	/// </summary>
	public enum ConnectionStatus
	{
		Disconnected = 0,
		Connected = 1,
		CONNECTED = Connected,
		OK = Connected
	}
}
