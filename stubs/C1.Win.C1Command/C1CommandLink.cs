// Stand-in for ComponentOne C1CommandLink (C1.Win.C1Command): one menu entry showing a command.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1CommandLink : Component
	{
		private C1Command myCommand;
		private readonly ToolStripMenuItem myItem = new ToolStripMenuItem();

		public C1CommandLink()
		{
			myItem.Click += (s, e) => myCommand?.PerformClick();
			Refresh(this, EventArgs.Empty);
		}

		/// <summary>
		/// ButtonLook is only stored in this stub and changes nothing on the menu item, unlike
		/// C1CommandLink, which shows text, image or both as it says.
		/// </summary>
		public ButtonLookFlags ButtonLook { get; set; }

		public C1Command Command
		{
			get { return myCommand; }
			set
			{
				if (myCommand != null)
				{
					myCommand.Changed -= Refresh;
				}
				myCommand = value;
				if (myCommand != null)
				{
					myCommand.Changed += Refresh;
				}
				Refresh(this, EventArgs.Empty);
			}
		}

		// The menu item that shows this link.
		internal ToolStripMenuItem Item
		{
			get { return myItem; }
		}

		private void Refresh(object sender, EventArgs e)
		{
			C1Command cmd = myCommand;
			myItem.Text = cmd == null ? "" : cmd.Text;
			myItem.Available = cmd != null && cmd.Visible;
			myItem.Enabled = cmd != null && cmd.Enabled;
			myItem.Checked = cmd != null && (cmd.Checked || cmd.Pressed);
			myItem.DropDownItems.Clear();
			if (cmd is C1CommandMenu menu)
			{
				foreach (C1CommandLink link in menu.CommandLinks)
				{
					myItem.DropDownItems.Add(link.Item);
				}
			}
		}
	}
}
