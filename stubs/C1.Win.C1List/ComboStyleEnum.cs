// Stand-in for ComponentOne C1List's ComboStyleEnum (C1.Win.C1List).
namespace C1.Win.C1List
{
	public enum ComboStyleEnum
	{
		DropdownCombo,
		DropdownList
	}
}
