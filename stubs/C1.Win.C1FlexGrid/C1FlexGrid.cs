// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid): a grid of rows and named columns under a
// fixed header row (row 0), drawn with Windows Forms; cells map values to images through Column.ImageMap.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public class C1FlexGrid : ScrollableControl, ISupportInitialize
	{
		private readonly ColumnCollection myCols;
		private readonly RowCollection myRows;
		private bool myRedraw = true;
		private int myRow = 1;
		private int myMouseRow = -1;
		private int myMouseCol = -1;

		public C1FlexGrid()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			BackColor = SystemColors.Window;
			AutoScroll = true;
			myCols = new ColumnCollection(this);
			myRows = new RowCollection(this);
		}

		public RowCollection Rows
		{
			get { return myRows; }
		}

		public ColumnCollection Cols
		{
			get { return myCols; }
		}

		// False while the code makes many changes; true repaints.
		public bool Redraw
		{
			get { return myRedraw; }
			set
			{
				myRedraw = value;
				if (value)
				{
					RowsChanged();
				}
			}
		}

		// The current (last clicked) data row, or -1 when there is none.
		public int Row
		{
			get { return myRows.Count > 1 ? Math.Max(1, Math.Min(myRow, myRows.Count - 1)) : -1; }
		}

		// Row and column under the mouse, -1 outside the cells.
		public int MouseRow
		{
			get { return myMouseRow; }
		}

		public int MouseCol
		{
			get { return myMouseCol; }
		}

		public Row AddItem(object[] items)
		{
			return AddItem(items, myRows.Count, 0);
		}

		// Inserts a row at rowIndex whose cells from colIndex on hold items.
		public Row AddItem(object[] items, int rowIndex, int colIndex)
		{
			Row row = new Row(this);
			for (int i = 0; i < items.Length; i++)
			{
				row[colIndex + i] = items[i];
			}
			myRows.Insert(rowIndex, row);
			return row;
		}

		// Sorts the data rows by column col: Ascending, or as the column's own Sort says (UseColSort).
		public void Sort(SortFlags flags, int col)
		{
			// Only ascending order sorts in this stub, and any other flags leave the rows as they
			// are, unlike C1FlexGrid, which also sorts descending.
			SortFlags order = flags == SortFlags.UseColSort ? myCols[col].Sort : flags;
			if (order != SortFlags.Ascending)
			{
				return;
			}
			List<Row> rows = new List<Row>();
			for (int i = 1; i < myRows.Count; i++)
			{
				rows.Add(myRows[i]);
			}
			myRows.SetDataRows(rows.OrderBy(r => r[col], Comparer<object>.Create(CompareValues)));
		}

		public void AutoSizeRows()
		{
			foreach (Row row in myRows)
			{
				int height = Font.Height + 4;
				for (int c = 0; c < myCols.Count; c++)
				{
					Image image = CellImage(row, c);
					if (image != null)
					{
						height = Math.Max(height, image.Height + 2);
					}
				}
				row.Height = height;
			}
			RowsChanged();
		}

		public void AutoSizeCols()
		{
			for (int c = 0; c < myCols.Count; c++)
			{
				AutoSizeCol(c);
			}
		}

		public void AutoSizeCol(int col)
		{
			int width = 8;
			foreach (Row row in myRows)
			{
				Image image = CellImage(row, col);
				int w = image == null ? 0 : image.Width + 4;
				string text = CellText(row, col);
				if (text.Length > 0)
				{
					w += TextRenderer.MeasureText(text, Font).Width + 8;
				}
				width = Math.Max(width, w);
			}
			myCols[col].Width = width;
			RowsChanged();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		// Rows or sizes changed: update the scroll range and repaint (unless Redraw is off).
		internal void RowsChanged()
		{
			if (!myRedraw)
			{
				return;
			}
			int width = 0;
			int height = 0;
			foreach (Column col in myCols)
			{
				width += col.Width;
			}
			foreach (Row row in myRows)
			{
				height += row.HeightDisplay;
			}
			AutoScrollMinSize = new Size(width, height);
			Invalidate();
		}

		private static int CompareValues(object a, object b)
		{
			if (a == null || b == null)
			{
				return (a == null ? 0 : 1) - (b == null ? 0 : 1);
			}
			if (a.GetType() == b.GetType() && a is IComparable comparable)
			{
				return comparable.CompareTo(b);
			}
			return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
		}

		// The image a cell's value maps to in its column's ImageMap (enum values also match their number).
		private Image CellImage(Row row, int col)
		{
			object value = row[col];
			System.Collections.IDictionary map = myCols[col].ImageMap;
			if (value == null || map == null || row.Index == 0)
			{
				return null;
			}
			if (map.Contains(value))
			{
				return map[value] as Image;
			}
			if (value is Enum)
			{
				int number = Convert.ToInt32(value);
				return map.Contains(number) ? map[number] as Image : null;
			}
			return null;
		}

		private string CellText(Row row, int col)
		{
			if (row.Index == 0)
			{
				return myCols[col].Caption ?? (row[col] ?? "").ToString();
			}
			if (CellImage(row, col) != null && !myCols[col].ImageAndText)
			{
				return "";
			}
			return (row[col] ?? "").ToString();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int y = AutoScrollPosition.Y;
			for (int r = 0; r < myRows.Count; r++)
			{
				Row row = myRows[r];
				if (!row.Visible)
				{
					continue;
				}
				int x = AutoScrollPosition.X;
				for (int c = 0; c < myCols.Count; c++)
				{
					Rectangle cell = new Rectangle(x, y, myCols[c].Width, row.Height);
					if (r == 0)
					{
						g.FillRectangle(SystemBrushes.Control, cell);
					}
					else if (r == Row)
					{
						g.FillRectangle(SystemBrushes.Highlight, cell);
					}
					g.DrawRectangle(SystemPens.ControlLight, cell);
					Image image = CellImage(row, c);
					int textX = cell.X + 2;
					if (image != null)
					{
						g.DrawImage(image, cell.X + 2, cell.Y + (cell.Height - image.Height) / 2, image.Width, image.Height);
						textX += image.Width + 2;
					}
					Rectangle textRect = new Rectangle(textX, cell.Y, cell.Right - textX, cell.Height);
					Color color = r != 0 && r == Row ? SystemColors.HighlightText : ForeColor;
					TextRenderer.DrawText(g, CellText(row, c), Font, textRect, color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
					x += myCols[c].Width;
				}
				y += row.Height;
			}
		}

		private void HitTest(Point p)
		{
			myMouseRow = -1;
			myMouseCol = -1;
			int y = AutoScrollPosition.Y;
			for (int r = 0; r < myRows.Count; r++)
			{
				int h = myRows[r].HeightDisplay;
				if (p.Y >= y && p.Y < y + h)
				{
					myMouseRow = r;
				}
				y += h;
			}
			int x = AutoScrollPosition.X;
			for (int c = 0; c < myCols.Count; c++)
			{
				if (p.X >= x && p.X < x + myCols[c].Width)
				{
					myMouseCol = c;
				}
				x += myCols[c].Width;
			}
			if (myMouseRow < 0 || myMouseCol < 0)
			{
				myMouseRow = -1;
				myMouseCol = -1;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			HitTest(e.Location);
			base.OnMouseMove(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			HitTest(e.Location);
			if (myMouseRow > 0)
			{
				myRow = myMouseRow;
				Invalidate();
			}
			base.OnMouseDown(e);
		}
	}
}
