// Stand-in for ComponentOne C1CommandHolder (C1.Win.C1Command): the designer's owner of a form's commands.
using System.ComponentModel;

namespace C1.Win.C1Command
{
	public class C1CommandHolder : Component
	{
	}
}
