// Stand-in for ComponentOne C1FlexGrid's Column (C1.Win.C1FlexGrid).
using System.Collections;

namespace C1.Win.C1FlexGrid
{
	public class Column
	{
		private readonly C1FlexGrid myGrid;

		internal Column(C1FlexGrid grid)
		{
			myGrid = grid;
			Width = 60;
			ImageAndText = true;
		}

		public string Name { get; set; }

		// The header text.
		public string Caption { get; set; }

		public int Width { get; set; }

		// False: a cell whose value maps to an image shows only the image.
		public bool ImageAndText { get; set; }

		// Cell value -> Image shown in the cell.
		public IDictionary ImageMap { get; set; }

		public SortFlags Sort { get; set; }

		public int Index
		{
			get { return myGrid.Cols.IndexOf(this); }
		}
	}
}
