// Stand-in for ComponentOne C1Sizer's AutoSizeEnum (C1.Win.C1Sizer).
namespace C1.Win.C1Sizer
{
	public enum AutoSizeEnum
	{
		None
	}
}
