// Stand-in for the Syncfusion grid's cell models and renderers (a cell model gives a cell type's
// text and preferred size, its renderer draws the cell), with the small drawing helpers the table
// browser calls, on System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	/// <summary>What a type of cell shows and how big it wants to be.</summary>
	[Serializable]
	public class GridCellModelBase : ISerializable
	{
		[NonSerialized] private GridModel _grid;

		public GridCellModelBase(GridModel grid) { _grid = grid; }

		protected GridCellModelBase(SerializationInfo info, StreamingContext context) { }

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) { }

		public GridModel Grid { get { return _grid; } }

		/// <summary>The text the cell shows for the given value.</summary>
		public virtual string GetFormattedText(GridStyleInfo style, object value, int textInfo)
		{
			if (value == null)
				return "";
			IFormattable f = value as IFormattable;
			if (f != null && !string.IsNullOrEmpty(style.Format))
			{
				try { return f.ToString(style.Format, null); }
				catch (FormatException) { }
			}
			return Convert.ToString(value);
		}

		public virtual GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new GridCellRendererBase(control, this);
		}

		/// <summary>Size the cell's content wants, borders and margins excluded.</summary>
		protected virtual Size OnQueryPrefferedClientSize(Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds)
		{
			Font font = style.Font.ToFont(_grid.Font);
			Size size = TextRenderer.MeasureText(g, GetFormattedText(style, style.CellValue, (int)GridTextInfoTypes.PropertyText), font,
				new Size(int.MaxValue, int.MaxValue), TextFormatFlags.SingleLine | TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
			if (!ReferenceEquals(font, _grid.Font))
				font.Dispose();
			return size;
		}

		/// <summary>Size the whole cell wants, with its margins.</summary>
		internal Size QueryPreferredSize(Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds)
		{
			Size s = OnQueryPrefferedClientSize(g, rowIndex, colIndex, style, queryBounds);
			return new Size(s.Width + 2 * GridCellRendererBase.Margin + 1, s.Height + 2 * GridCellRendererBase.Margin + 1);
		}
	}

	/// <summary>Model of header cells: raised look, text centred.</summary>
	[Serializable]
	public class GridHeaderCellModel : GridCellModelBase
	{
		public GridHeaderCellModel(GridModel grid) : base(grid) { }
		protected GridHeaderCellModel(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new GridHeaderCellRenderer(control, this);
		}
	}

	/// <summary>Draws one cell: background, borders, then its text.</summary>
	public class GridCellRendererBase
	{
		internal const int Margin = 2;

		public GridCellRendererBase(GridControlBase grid, GridCellModelBase cellModel)
		{
			Grid = grid;
			Model = cellModel;
		}

		public GridControlBase Grid { get; private set; }
		public GridCellModelBase Model { get; private set; }

		internal virtual bool IsHeader { get { return false; } }

		internal void Draw(Graphics g, Rectangle bounds, int rowIndex, int colIndex, GridStyleInfo style)
		{
			using (SolidBrush back = new SolidBrush(style.BackColor))
				g.FillRectangle(back, bounds);
			DrawBorders(g, bounds, style);
			Rectangle text = Rectangle.FromLTRB(bounds.Left + Margin, bounds.Top + Margin, bounds.Right - Margin - 1, bounds.Bottom - Margin - 1);
			if (text.Width > 0 && text.Height > 0)
				OnDrawDisplayText(g, text, rowIndex, colIndex, style);
		}

		protected virtual void DrawBorders(Graphics g, Rectangle r, GridStyleInfo style)
		{
			DrawBorderLines(g, r, style, Grid.DefaultGridBorderStyle);
		}

		/// <summary>Draws the style's borders; sides without one get the given grid line style.</summary>
		internal void DrawBorderLines(Graphics g, Rectangle r, GridStyleInfo style, GridBorderStyle gridLines)
		{
			DrawLine(g, style.Borders.Right, gridLines, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1, false);
			DrawLine(g, style.Borders.Bottom, gridLines, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1, false);
			DrawLine(g, style.Borders.Left, GridBorderStyle.None, r.Left, r.Top, r.Left, r.Bottom - 1, true);
			DrawLine(g, style.Borders.Top, GridBorderStyle.None, r.Left, r.Top, r.Right - 1, r.Top, true);
		}

		private static void DrawLine(Graphics g, GridBorder border, GridBorderStyle fallback, int x1, int y1, int x2, int y2, bool inward)
		{
			GridBorderStyle style = border != null ? border.Style : fallback;
			if (style == GridBorderStyle.None)
				return;
			Color color = border != null ? border.Color : SystemColors.ControlDark;
			using (Pen pen = new Pen(color))
			{
				if (style == GridBorderStyle.Dashed)
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				else if (style == GridBorderStyle.Dotted)
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
				g.DrawLine(pen, x1, y1, x2, y2);
				if (border != null && (border.Weight == GridBorderWeight.Double || border.Weight >= GridBorderWeight.Medium))
				{
					int d = inward ? 1 : -1;
					if (x1 == x2)
						g.DrawLine(pen, x1 + d, y1, x2 + d, y2);
					else
						g.DrawLine(pen, x1, y1 + d, x2, y2 + d);
				}
			}
		}

		/// <summary>Draws the cell's formatted text in the given rectangle.</summary>
		protected virtual void OnDrawDisplayText(Graphics g, Rectangle textRectangle, int rowIndex, int colIndex, GridStyleInfo style)
		{
			string text = Model.GetFormattedText(style, style.CellValue, (int)GridTextInfoTypes.PropertyText);
			if (string.IsNullOrEmpty(text))
				return;
			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
			HorizontalAlignment align = style.HorizontalAlignment;
			if (IsHeader)
				align = HorizontalAlignment.Center;
			else if (style.CellValue is IFormattable && !(style.CellValue is DateTime) && !(style.CellValue is bool))
				align = HorizontalAlignment.Right;
			bool rtl = style.RightToLeft == RightToLeft.Yes || (style.RightToLeft == RightToLeft.Inherit && Grid.IsRightToLeft());
			if (rtl && align != HorizontalAlignment.Center)
				align = align == HorizontalAlignment.Left ? HorizontalAlignment.Right : HorizontalAlignment.Left;
			if (align == HorizontalAlignment.Center)
				flags |= TextFormatFlags.HorizontalCenter;
			else if (align == HorizontalAlignment.Right)
				flags |= TextFormatFlags.Right;
			Font font = style.Font.ToFont(Grid.Font);
			TextRenderer.DrawText(g, text, font, textRectangle, style.TextColor, flags);
			if (!ReferenceEquals(font, Grid.Font))
				font.Dispose();
		}
	}

	/// <summary>Draws header cells with a raised edge.</summary>
	public class GridHeaderCellRenderer : GridCellRendererBase
	{
		public GridHeaderCellRenderer(GridControlBase grid, GridCellModelBase cellModel) : base(grid, cellModel) { }

		internal override bool IsHeader { get { return true; } }

		protected override void DrawBorders(Graphics g, Rectangle r, GridStyleInfo style)
		{
			g.DrawLine(SystemPens.ControlLightLight, r.Left, r.Top, r.Right - 2, r.Top);
			g.DrawLine(SystemPens.ControlLightLight, r.Left, r.Top, r.Left, r.Bottom - 2);
			g.DrawLine(SystemPens.ControlDark, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
			g.DrawLine(SystemPens.ControlDark, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
			DrawBorderLines(g, r, style, GridBorderStyle.None);
		}
	}

	/// <summary>The cell models of a grid, by cell type name.</summary>
	public class GridCellModelCollection : Dictionary<string, GridCellModelBase>
	{
	}

	public static class GridUtil
	{
		/// <summary>Moves the rectangle's left edge right by the given amount, keeping its right edge.</summary>
		public static void OffsetLeft(ref Rectangle rect, int offset)
		{
			rect.X += offset;
			rect.Width -= offset;
		}

		/// <summary>A rectangle of the given size centred in the given one.</summary>
		public static Rectangle CenterInRect(Rectangle rect, Size size)
		{
			return new Rectangle(rect.X + (rect.Width - size.Width) / 2, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height);
		}
	}

	public static class GridPaintTriangle
	{
		/// <summary>Fills a triangle pointing in the given direction within the rectangle, outlined when asked.</summary>
		public static void Paint(Graphics g, Rectangle rect, GridTriangleDirection direction, Brush brush, Pen pen, bool drawBorder)
		{
			Point[] points;
			int midX = rect.Left + rect.Width / 2, midY = rect.Top + rect.Height / 2;
			switch (direction)
			{
				case GridTriangleDirection.Up:
					points = new[] { new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Bottom), new Point(midX, rect.Top) };
					break;
				case GridTriangleDirection.Down:
					points = new[] { new Point(rect.Left, rect.Top), new Point(rect.Right, rect.Top), new Point(midX, rect.Bottom) };
					break;
				case GridTriangleDirection.Left:
					points = new[] { new Point(rect.Right, rect.Top), new Point(rect.Right, rect.Bottom), new Point(rect.Left, midY) };
					break;
				default:
					points = new[] { new Point(rect.Left, rect.Top), new Point(rect.Left, rect.Bottom), new Point(rect.Right, midY) };
					break;
			}
			g.FillPolygon(brush, points);
			if (drawBorder && pen != null)
				g.DrawPolygon(pen, points);
		}
	}
}
