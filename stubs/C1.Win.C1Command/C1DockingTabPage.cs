// Stand-in for ComponentOne C1DockingTabPage (C1.Win.C1Command): one page of a C1DockingTab.
using System;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1DockingTabPage : Control
	{
		private bool myTabVisible = true;

		public string CaptionText { get; set; }

		public string ToolTipText { get; set; }

		// Whether the page's tab shows in the tab strip.
		public bool TabVisible
		{
			get { return myTabVisible; }
			set
			{
				myTabVisible = value;
				(Parent as C1DockingTab)?.PagesChanged();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Parent?.Invalidate();
		}
	}
}
