// Stand-in for ComponentOne C1FlexGrid's RowCollection (C1.Win.C1FlexGrid): row 0 is the fixed header row.
using System.Collections;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
	public class RowCollection : IEnumerable
	{
		private readonly C1FlexGrid myGrid;
		private readonly List<Row> myRows = new List<Row>();

		internal RowCollection(C1FlexGrid grid)
		{
			myGrid = grid;
			myRows.Add(new Row(grid));
		}

		public int Count
		{
			get { return myRows.Count; }
		}

		public Row this[int index]
		{
			get { return myRows[index]; }
		}

		public void Remove(Row row)
		{
			myRows.Remove(row);
			myGrid.RowsChanged();
		}

		public void RemoveRange(int index, int count)
		{
			myRows.RemoveRange(index, count);
			myGrid.RowsChanged();
		}

		internal void Insert(int index, Row row)
		{
			myRows.Insert(index, row);
			myGrid.RowsChanged();
		}

		internal int IndexOf(Row row)
		{
			return myRows.IndexOf(row);
		}

		// Puts the data rows (all but the header) in the given order.
		internal void SetDataRows(IEnumerable<Row> rows)
		{
			List<Row> sorted = new List<Row>(rows);
			myRows.RemoveRange(1, myRows.Count - 1);
			myRows.AddRange(sorted);
			myGrid.RowsChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return myRows.GetEnumerator();
		}
	}
}
