// Stand-in for ComponentOne C1FlexGrid's Row (C1.Win.C1FlexGrid): one row of cells.
using System;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
	public class Row
	{
		private readonly C1FlexGrid myGrid;
		private readonly Dictionary<int, object> myCells = new Dictionary<int, object>();

		internal Row(C1FlexGrid grid)
		{
			myGrid = grid;
			Visible = true;
			Height = grid.Font.Height + 4;
		}

		public object UserData { get; set; }

		public bool Visible { get; set; }

		internal int Height { get; set; }

		// The height shown on screen (0 when hidden).
		public int HeightDisplay
		{
			get { return Visible ? Height : 0; }
		}

		public int Index
		{
			get { return myGrid.Rows.IndexOf(this); }
		}

		public object this[int col]
		{
			get
			{
				object value;
				return myCells.TryGetValue(col, out value) ? value : null;
			}
			set
			{
				myCells[col] = value;
				myGrid.Invalidate();
			}
		}

		public object this[string colName]
		{
			get { return this[ColIndex(colName)]; }
			set { this[ColIndex(colName)] = value; }
		}

		private int ColIndex(string colName)
		{
			int index = myGrid.Cols.IndexOf(colName);
			if (index < 0)
			{
				throw new ArgumentException("No column named " + colName);
			}
			return index;
		}
	}
}
