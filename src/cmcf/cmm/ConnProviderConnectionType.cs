namespace org.fentetix.cmcf.cmm
{
	/// <summary>
	/// NONE: direct network connection ("Manual"/"None"); PROVIDER: through a connection provider
	/// plug-in named by NetworkProviderConfig.ProviderDLL.
	/// </summary>
	public enum ConnProviderConnectionType
	{
		NONE,
		PROVIDER
	}
}
