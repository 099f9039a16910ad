// Stand-in for ComponentOne C1Command (C1.Win.C1Command): a command that menu links show and run.
using System;
using System.ComponentModel;

namespace C1.Win.C1Command
{
	public class C1Command : Component
	{
		private string myText = "";
		private bool myVisible = true;
		private bool myEnabled = true;
		private bool myChecked;
		private bool myPressed;

		public event ClickEventHandler Click;

		// Raised when anything a menu item shows changes.
		internal event EventHandler Changed;

		public string Name { get; set; }

		// When true a click flips Checked before Click is raised.
		public bool CheckAutoToggle { get; set; }

		public string Text
		{
			get { return myText; }
			set { myText = value; OnChanged(); }
		}

		public bool Visible
		{
			get { return myVisible; }
			set { myVisible = value; OnChanged(); }
		}

		public bool Enabled
		{
			get { return myEnabled; }
			set { myEnabled = value; OnChanged(); }
		}

		public bool Checked
		{
			get { return myChecked; }
			set { myChecked = value; OnChanged(); }
		}

		public bool Pressed
		{
			get { return myPressed; }
			set { myPressed = value; OnChanged(); }
		}

		internal void PerformClick()
		{
			if (!myEnabled)
			{
				return;
			}
			if (CheckAutoToggle)
			{
				Checked = !Checked;
			}
			Click?.Invoke(this, new ClickEventArgs());
		}

		protected void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}
}
