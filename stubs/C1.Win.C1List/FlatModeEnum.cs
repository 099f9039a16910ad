// Stand-in for ComponentOne C1List's FlatModeEnum (C1.Win.C1List).
namespace C1.Win.C1List
{
	public enum FlatModeEnum
	{
		Standard,
		Flat
	}
}
