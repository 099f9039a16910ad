using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("FenteTix")]
[assembly: AssemblyDescription("FenteTix client")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("FenteTix")]
[assembly: AssemblyProduct("FenteTix")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

// The log is configured from log4net.config next to the executable.
[assembly: log4net.Config.XmlConfigurator(ConfigFile = "log4net.config", Watch = false)]
