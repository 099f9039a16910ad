// Stand-in for ComponentOne C1Command's ButtonLookFlags (C1.Win.C1Command).
namespace C1.Win.C1Command
{
	public enum ButtonLookFlags
	{
		Text
	}
}
