// Stand-in for ComponentOne C1MainMenu (C1.Win.C1Command): a form's menu bar showing its command links.
using System;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1MainMenu : MenuStrip
	{
		private readonly C1CommandLinks myCommandLinks = new C1CommandLinks();

		public C1MainMenu()
		{
			myCommandLinks.Changed += CommandLinks_Changed;
			// Like a window's menu bar, items that do not fit wrap onto another row.
			LayoutStyle = ToolStripLayoutStyle.Flow;
		}

		public C1CommandLinks CommandLinks
		{
			get { return myCommandLinks; }
		}

		private void CommandLinks_Changed(object sender, EventArgs e)
		{
			Items.Clear();
			foreach (C1CommandLink link in myCommandLinks)
			{
				Items.Add(link.Item);
			}
		}
	}
}
