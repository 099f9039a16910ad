// Stand-in for ComponentOne C1List's Style (C1.Win.C1List): the designer assigns these to the list's parts.
namespace C1.Win.C1List
{
	public class Style
	{
	}
}
