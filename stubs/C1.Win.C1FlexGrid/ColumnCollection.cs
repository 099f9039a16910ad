// Stand-in for ComponentOne C1FlexGrid's ColumnCollection (C1.Win.C1FlexGrid).
using System.Collections;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
	public class ColumnCollection : IEnumerable
	{
		private readonly C1FlexGrid myGrid;
		private readonly List<Column> myCols = new List<Column>();

		internal ColumnCollection(C1FlexGrid grid)
		{
			myGrid = grid;
		}

		// Setting Count adds or drops columns at the right.
		public int Count
		{
			get { return myCols.Count; }
			set
			{
				while (myCols.Count < value)
				{
					myCols.Add(new Column(myGrid));
				}
				if (value < myCols.Count)
				{
					myCols.RemoveRange(value, myCols.Count - value);
				}
				myGrid.Invalidate();
			}
		}

		/// <summary>
		/// This stub takes only a numeric index, while the C1FlexGrid column collection also takes
		/// a column name, as in Cols["name"].
		/// </summary>
		public Column this[int index]
		{
			get { return myCols[index]; }
		}

		internal int IndexOf(Column col)
		{
			return myCols.IndexOf(col);
		}

		internal int IndexOf(string name)
		{
			return myCols.FindIndex(c => c.Name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return myCols.GetEnumerator();
		}
	}
}
