// Stand-in for ComponentOne C1List's ComboBoxContainer (C1.Win.C1List): the control that holds a combo's editor.
using System;
using System.Windows.Forms;

namespace C1.Win.C1List
{
	public class ComboBoxContainer : Control
	{
		// The Windows Forms combo box that shows the items and the editor.
		internal readonly ComboBox myBox = new ComboBox();

		private ComboStyleEnum myComboStyle = ComboStyleEnum.DropdownCombo;

		public ComboBoxContainer()
		{
			myBox.Dock = DockStyle.Fill;
			Controls.Add(myBox);
		}

		public int ContentHeight { get; set; }

		public int GapHeight { get; set; }

		public ComboStyleEnum ComboStyle
		{
			get { return myComboStyle; }
			set
			{
				myComboStyle = value;
				myBox.DropDownStyle = value == ComboStyleEnum.DropdownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			myBox.Focus();
		}
	}
}
