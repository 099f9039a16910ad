// Stand-in for ComponentOne C1Sizer (C1.Win.C1Sizer): a container whose grid layout the designer describes;
// here it holds its child controls where the designer puts them.
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Sizer
{
	public class C1Sizer : Control, ISupportInitialize
	{
		public AutoSizeEnum AutoSizeMode { get; set; }

		public int BorderWidth { get; set; }

		public string GridDefinition { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
