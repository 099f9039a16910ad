// Stand-in for ComponentOne C1Combo (C1.Win.C1List): a combo box over a list of items with a text and a value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace C1.Win.C1List
{
	public class C1Combo : ComboBoxContainer, ISupportInitialize
	{
		private readonly List<object> myValues = new List<object>();
		private readonly List<Image> myImages = new List<Image>();
		private readonly GridLines myRowDivider = new GridLines();
		private object myDataSource;
		private int myIndex = -1;          // the selection last reported by SelectedValueChanged
		private bool myFilling;            // items are being replaced (and the first selected): no events
		private bool myCodeSelects;        // the code, not the user, changes the selection: no SelChange
		private object myWillChangeToValue;

		public event EventHandler SelectedValueChanged;
		public event ChangeEventHandler Change;
		public event CancelEventHandler SelChange;

		public C1Combo()
		{
			myBox.SelectedIndexChanged += Box_SelectedIndexChanged;
			myBox.TextChanged += Box_TextChanged;
		}

		// Items are read through their public Text and Value members (an item without them
		// shows and returns itself).
		public object DataSource
		{
			get { return myDataSource; }
			set
			{
				myDataSource = value;
				myFilling = true;
				try
				{
					myBox.Items.Clear();
					myValues.Clear();
					myIndex = -1;
					if (value is IEnumerable items)
					{
						foreach (object item in items)
						{
							myBox.Items.Add((Member(item, "Text") ?? "").ToString());
							myValues.Add(Member(item, "Value"));
						}
					}
					// The first item is selected, quietly: filling raises no SelectedValueChanged.
					if (myValues.Count > 0)
					{
						myBox.SelectedIndex = myIndex = 0;
					}
				}
				finally
				{
					myFilling = false;
				}
			}
		}

		public int SelectedIndex
		{
			get { return myBox.SelectedIndex; }
			set
			{
				myCodeSelects = true;
				try
				{
					myBox.SelectedIndex = value;
				}
				finally
				{
					myCodeSelects = false;
				}
			}
		}

		public object SelectedValue
		{
			get { return ValueAt(myBox.SelectedIndex); }
			set
			{
				SelectedIndex = myValues.FindIndex(v => Equals(v, value) || (v != null && value != null && v.ToString() == value.ToString()));
			}
		}

		// The value about to be selected, while SelChange runs.
		public object WillChangeToValue
		{
			get { return myWillChangeToValue; }
		}

		public int ListCount
		{
			get { return myValues.Count; }
		}

		// The text of the selected item.
		public string SelectedText
		{
			get { return myBox.SelectedIndex < 0 ? "" : (string)myBox.Items[myBox.SelectedIndex]; }
		}

		public override string Text
		{
			get { return myBox.Text; }
			set { myBox.Text = value; }
		}

		public bool ReadOnly
		{
			get { return !myBox.Enabled; }
			set { myBox.Enabled = !value; }
		}

		public Font EditorFont
		{
			get { return myBox.Font; }
			set { myBox.Font = value; }
		}

		public Color EditorBackColor
		{
			get { return myBox.BackColor; }
			set { myBox.BackColor = value; }
		}

		public Color EditorForeColor
		{
			get { return myBox.ForeColor; }
			set { myBox.ForeColor = value; }
		}

		public short MaxDropDownItems
		{
			get { return (short)myBox.MaxDropDownItems; }
			set { myBox.MaxDropDownItems = value; }
		}

		/// <summary>
		/// These settings are only stored in this stub and change nothing in the box's look or
		/// input, unlike C1Combo, which applies them.
		/// </summary>
		public char AddItemSeparator { get; set; }
		public string Caption { get; set; }
		public int CaptionHeight { get; set; }
		public Style CaptionStyle { get; set; }
		public CharacterCasing CharacterCasing { get; set; }
		public int ColumnCaptionHeight { get; set; }
		public int ColumnFooterHeight { get; set; }
		public Color DeadAreaBackColor { get; set; }
		public int EditorHeight { get; set; }
		public Style EvenRowStyle { get; set; }
		public FlatModeEnum FlatStyle { get; set; }
		public Style FooterStyle { get; set; }
		public Style HeadingStyle { get; set; }
		public Style HighLightRowStyle { get; set; }
		public int ItemHeight { get; set; }
		public long MatchEntryTimeout { get; set; }
		public int MaxLength { get; set; }
		public Cursor MouseCursor { get; set; }
		public Style OddRowStyle { get; set; }
		public bool PartialRightColumn { get; set; }
		public Color RowSubDividerColor { get; set; }
		public Style SelectedStyle { get; set; }
		public Style Style { get; set; }
		public string PropBag { get; set; }

		public List<Image> Images
		{
			get { return myImages; }
		}

		public GridLines RowDivider
		{
			get { return myRowDivider; }
		}

		public void ClearItems()
		{
			DataSource = null;
		}

		public int FindStringExact(string text)
		{
			return myBox.FindStringExact(text);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		private object ValueAt(int index)
		{
			return index >= 0 && index < myValues.Count ? myValues[index] : null;
		}

		private static object Member(object item, string name)
		{
			PropertyInfo property = item?.GetType().GetProperty(name);
			if (property != null)
			{
				return property.GetValue(item, null);
			}
			FieldInfo field = item?.GetType().GetField(name);
			return field != null ? field.GetValue(item) : item;
		}

		private void Box_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = myBox.SelectedIndex;
			if (myFilling || index == myIndex)
			{
				return;
			}
			if (!myCodeSelects && SelChange != null)
			{
				CancelEventArgs ce = new CancelEventArgs();
				myWillChangeToValue = ValueAt(index);
				try
				{
					SelChange(this, ce);
				}
				finally
				{
					myWillChangeToValue = null;
				}
				if (ce.Cancel)
				{
					myBox.SelectedIndex = myIndex;
					return;
				}
			}
			myIndex = index;
			SelectedValueChanged?.Invoke(this, EventArgs.Empty);
		}

		private void Box_TextChanged(object sender, EventArgs e)
		{
			if (!myFilling)
			{
				Change?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
