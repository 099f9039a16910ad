// Stand-in for ComponentOne C1CommandLinks (C1.Win.C1Command): the links of a menu.
using System;
using System.Collections.ObjectModel;

namespace C1.Win.C1Command
{
	public class C1CommandLinks : Collection<C1CommandLink>
	{
		internal event EventHandler Changed;

		public void AddRange(C1CommandLink[] links)
		{
			foreach (C1CommandLink link in links)
			{
				Add(link);
			}
		}

		protected override void InsertItem(int index, C1CommandLink item)
		{
			base.InsertItem(index, item);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void SetItem(int index, C1CommandLink item)
		{
			base.SetItem(index, item);
			Changed?.Invoke(this, EventArgs.Empty);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}
}
