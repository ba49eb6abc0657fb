// Stand-in for the Syncfusion drawing helpers that the table browser calls, on System.Drawing.
using System.Drawing;

namespace Syncfusion.Drawing
{
	public static class BrushPaint
	{
		public static void FillRectangle(Graphics g, Rectangle rect, Color color)
		{
			using (SolidBrush brush = new SolidBrush(color))
				g.FillRectangle(brush, rect);
		}
	}
}
