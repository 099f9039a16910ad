// Stand-in for the CoMPASS broker client (gov.compass.broker.client.fentetix): the program only imports
// this namespace.
namespace gov.compass.broker.client.fentetix
{
	internal static class FentetixNamespace
	{
	}
}
