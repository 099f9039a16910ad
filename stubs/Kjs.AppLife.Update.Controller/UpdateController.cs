// Stand-in for the AppLife Update controller (Kjs.AppLife.Update.Controller): reports an update when the
// update location holds a version.txt naming a newer version than the running one.
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace Kjs.AppLife.Update.Controller
{
	public class UpdateController : Component
	{
		public UpdateController()
		{
			Assembly entry = Assembly.GetEntryAssembly();
			Version = entry == null ? new Version(0, 0) : entry.GetName().Version;
		}

		// A folder that may hold version.txt.
		public string UpdateLocation { get; set; }

		// The running version.
		public Version Version { get; set; }

		public bool CheckForUpdate()
		{
			if (string.IsNullOrEmpty(UpdateLocation))
			{
				return false;
			}
			string file = Path.Combine(UpdateLocation, "version.txt");
			Version available;
			return File.Exists(file) && Version.TryParse(File.ReadAllText(file).Trim(), out available) && available > Version;
		}
	}
}
