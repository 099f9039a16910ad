// Stand-in for ComponentOne C1DockingTab (C1.Win.C1Command): a strip of tabs over the selected page.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
	public class C1DockingTab : Control, ISupportInitialize
	{
		private readonly List<C1DockingTabPage> myPages = new List<C1DockingTabPage>();
		private C1DockingTabPage mySelectedTab;
		private BorderStyle myBorderStyle = BorderStyle.None;

		public C1DockingTab()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>
		/// HotTrack and ShowToolTips are only stored in this stub, unlike C1DockingTab, which
		/// highlights the tab under the mouse and shows tab tooltips.
		/// </summary>
		public bool HotTrack { get; set; }

		public bool ShowToolTips { get; set; }

		public Color TabAreaBackColor { get; set; } = SystemColors.Control;

		public BorderStyle BorderStyle
		{
			get { return myBorderStyle; }
			set { myBorderStyle = value; PerformLayout(); Invalidate(); }
		}

		public C1DockingTabPage SelectedTab
		{
			get { return mySelectedTab; }
			set
			{
				if (value != null && value.Parent == this)
				{
					mySelectedTab = value;
					ShowSelectedOnly();
					Invalidate();
				}
			}
		}

		public int SelectedIndex
		{
			get { return myPages.IndexOf(mySelectedTab); }
			set
			{
				if (value >= 0 && value < myPages.Count)
				{
					SelectedTab = myPages[value];
				}
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		// The tab strip's height; no strip when no page shows its tab.
		private int TabHeight
		{
			get { return myPages.Exists(p => p.TabVisible) ? Font.Height + 10 : 0; }
		}

		private void ShowSelectedOnly()
		{
			foreach (C1DockingTabPage page in myPages)
			{
				page.Visible = page == mySelectedTab;
			}
		}

		// A tab was hidden or shown: keep the selection on a page whose tab shows.
		internal void PagesChanged()
		{
			if (mySelectedTab == null || !mySelectedTab.TabVisible)
			{
				C1DockingTabPage first = myPages.Find(p => p.TabVisible);
				if (first != null)
				{
					SelectedTab = first;
				}
			}
			PerformLayout();
			Invalidate();
		}

		// Tab rectangles of the pages whose tab shows, in tab order.
		private List<KeyValuePair<C1DockingTabPage, Rectangle>> TabRects()
		{
			List<KeyValuePair<C1DockingTabPage, Rectangle>> rects = new List<KeyValuePair<C1DockingTabPage, Rectangle>>();
			int x = 2;
			foreach (C1DockingTabPage page in myPages)
			{
				if (!page.TabVisible)
				{
					continue;
				}
				int w = TextRenderer.MeasureText(page.Text ?? "", Font).Width + 16;
				rects.Add(new KeyValuePair<C1DockingTabPage, Rectangle>(page, new Rectangle(x, 2, w, TabHeight - 2)));
				x += w;
			}
			return rects;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is C1DockingTabPage page)
			{
				myPages.Add(page);
				if (mySelectedTab == null && page.TabVisible)
				{
					SelectedTab = page;
				}
				else if (page != mySelectedTab)
				{
					page.Visible = false;
				}
			}
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			myPages.Remove(e.Control as C1DockingTabPage);
			if (e.Control == mySelectedTab)
			{
				mySelectedTab = null;
				PagesChanged();
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int b = myBorderStyle == BorderStyle.None ? 0 : 1;
			Rectangle area = new Rectangle(b, TabHeight, Width - 2 * b, Height - TabHeight - b);
			foreach (C1DockingTabPage page in myPages)
			{
				page.Bounds = area;
			}
			ShowSelectedOnly();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			using (Brush back = new SolidBrush(TabAreaBackColor == Color.Transparent ? BackColor : TabAreaBackColor))
			{
				g.FillRectangle(back, 0, 0, Width, TabHeight);
			}
			foreach (KeyValuePair<C1DockingTabPage, Rectangle> tab in TabRects())
			{
				Rectangle r = tab.Value;
				if (tab.Key == mySelectedTab)
				{
					g.FillRectangle(SystemBrushes.Window, r);
				}
				g.DrawRectangle(SystemPens.ControlDark, r);
				// The text contrasts with what it is drawn on: the selected tab's window colour, else the strip.
				Color text = tab.Key == mySelectedTab ? SystemColors.WindowText : TabAreaBackColor == Color.Transparent ? ForeColor : SystemColors.ControlText;
				TextRenderer.DrawText(g, tab.Key.Text, Font, r, text, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
			if (myBorderStyle != BorderStyle.None)
			{
				g.DrawRectangle(SystemPens.ControlDark, 0, TabHeight - 1, Width - 1, Height - TabHeight);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			foreach (KeyValuePair<C1DockingTabPage, Rectangle> tab in TabRects())
			{
				if (tab.Value.Contains(e.Location))
				{
					SelectedTab = tab.Key;
				}
			}
		}
	}
}
