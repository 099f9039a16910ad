// Stand-in for ComponentOne C1List's LineStyleEnum (C1.Win.C1List).
namespace C1.Win.C1List
{
	public enum LineStyleEnum
	{
		None
	}
}
