// Stand-in for ComponentOne C1FlexGrid's SortFlags (C1.Win.C1FlexGrid).
namespace C1.Win.C1FlexGrid
{
	public enum SortFlags
	{
		None,
		Ascending,
		UseColSort
	}
}
