// Stand-in for ComponentOne C1Input (C1.Win.C1Input): the program only imports this namespace.
namespace C1.Win.C1Input
{
	internal static class C1InputNamespace
	{
	}
}
