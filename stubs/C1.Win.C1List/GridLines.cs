// Stand-in for ComponentOne C1List's GridLines (C1.Win.C1List): colour and style of the row dividers.
using System.Drawing;

namespace C1.Win.C1List
{
	public class GridLines
	{
		public Color Color { get; set; }

		public LineStyleEnum Style { get; set; }
	}
}
