// Stand-in for ComponentOne C1Command's ClickEventArgs and ClickEventHandler (C1.Win.C1Command).
using System;

namespace C1.Win.C1Command
{
	public delegate void ClickEventHandler(object sender, ClickEventArgs e);

	public class ClickEventArgs : EventArgs
	{
	}
}
