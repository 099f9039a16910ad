// Stand-in for the GlassButton control library (namespace GlassButton): a button with an inner and an
// outer border colour.
using System.Drawing;
using System.Windows.Forms;

namespace GlassButton
{
	public class GlassButton : Button
	{
		private Color myInnerBorderColor = Color.Empty;
		private Color myOuterBorderColor = Color.Empty;

		public Color InnerBorderColor
		{
			get { return myInnerBorderColor; }
			set { myInnerBorderColor = value; Invalidate(); }
		}

		public Color OuterBorderColor
		{
			get { return myOuterBorderColor; }
			set { myOuterBorderColor = value; Invalidate(); }
		}

		/// <summary>
		/// Draws a standard button plus one-pixel borders, without the glass gradient the real
		/// control paints.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!myOuterBorderColor.IsEmpty)
			{
				using (Pen pen = new Pen(myOuterBorderColor))
				{
					e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
				}
			}
			if (!myInnerBorderColor.IsEmpty)
			{
				using (Pen pen = new Pen(myInnerBorderColor))
				{
					e.Graphics.DrawRectangle(pen, 1, 1, Width - 3, Height - 3);
				}
			}
		}
	}
}
