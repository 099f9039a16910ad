// Stand-in for ComponentOne C1CommandMenu (C1.Win.C1Command): a command whose links drop down.
using System;

namespace C1.Win.C1Command
{
	public class C1CommandMenu : C1Command
	{
		private readonly C1CommandLinks myCommandLinks = new C1CommandLinks();

		public C1CommandMenu()
		{
			myCommandLinks.Changed += (s, e) => OnChanged();
		}

		public C1CommandLinks CommandLinks
		{
			get { return myCommandLinks; }
		}
	}
}
