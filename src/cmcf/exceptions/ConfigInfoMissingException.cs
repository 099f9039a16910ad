using System;

namespace org.fentetix.cmcf.exceptions
{
	/// <summary>
	/// A required configuration setting or file is missing.
	/// </summary>
	public class ConfigInfoMissingException : Exception
	{
		public ConfigInfoMissingException(string message) : base(message)
		{
		}
	}
}
