// Stand-in for ComponentOne C1Input (C1.Win.C1Input.Design): the program only imports this namespace.
namespace C1.Win.C1Input.Design
{
	internal static class C1InputDesignNamespace
	{
	}
}
