namespace org.fentetix.cmcf
{
	/// <summary>
	/// Which settings Config.ReadConfigInfo / WriteConfigInfo address. USER: the current user's
	/// settings, falling back to the shipped user-settings defaults.
	/// </summary>
	public enum SettingType
	{
		USER
	}
}
