// Stand-in for ComponentOne C1List's ChangeEventHandler (C1.Win.C1List).
using System;

namespace C1.Win.C1List
{
	public delegate void ChangeEventHandler(object sender, EventArgs e);
}
