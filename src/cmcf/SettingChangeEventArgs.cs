using System;

namespace org.fentetix.cmcf
{
	/// <summary>
	/// A setting written through Config: its key, its section and the new value.
	/// </summary>
	public class SettingChangeEventArgs : EventArgs
	{
		public readonly string keyName;
		public readonly string sectionName;
		public readonly string settingValue;

		public SettingChangeEventArgs(string keyName, string sectionName, string settingValue)
		{
			this.keyName = keyName;
			this.sectionName = sectionName;
			this.settingValue = settingValue;
		}
	}
}
