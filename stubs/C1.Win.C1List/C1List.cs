// Stand-in for ComponentOne C1List (C1.Win.C1List): the first commit's designer code only sets its look.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
	/// <summary>
	/// Its properties only store values and it paints nothing, unlike the real C1List, which draws
	/// its rows using these styles.
	/// </summary>
	public class C1List : Control, ISupportInitialize
	{
		private readonly List<Image> myImages = new List<Image>();
		private readonly GridLines myRowDivider = new GridLines();

		public char AddItemSeparator { get; set; }
		public int CaptionHeight { get; set; }
		public Style CaptionStyle { get; set; }
		public int ColumnCaptionHeight { get; set; }
		public int ColumnFooterHeight { get; set; }
		public Color DeadAreaBackColor { get; set; }
		public Style EvenRowStyle { get; set; }
		public Style FooterStyle { get; set; }
		public Style HeadingStyle { get; set; }
		public Style HighLightRowStyle { get; set; }
		public int ItemHeight { get; set; }
		public long MatchEntryTimeout { get; set; }
		public Style OddRowStyle { get; set; }
		public bool PartialRightColumn { get; set; }
		public Color RowSubDividerColor { get; set; }
		public Style SelectedStyle { get; set; }
		public Style Style { get; set; }
		public string PropBag { get; set; }

		public List<Image> Images
		{
			get { return myImages; }
		}

		public GridLines RowDivider
		{
			get { return myRowDivider; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
