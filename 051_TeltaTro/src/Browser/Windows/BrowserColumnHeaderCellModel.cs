/*
 * Draws grid column headers with an optional filter icon and sort triangle beside the caption. The
 * model supplies the header text and creates the renderer. At draw time the renderer reads a
 * BrowserColumnHeaderInfo from the style's Tag, narrows the text rectangle and paints the
 * indicators in the freed strip. The model and renderer share the size constants, so
 * preferred-size queries reserve the same width the renderer uses.
 */
using System;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Drawing;

namespace TeltaTro.Browser.Windows
{
	/// <summary>
	/// Per-header state carried in the cell style's Tag; the renderer ignores any tag of another
	/// type.
	/// </summary>
	internal struct BrowserColumnHeaderInfo
	{
		public SortDirection SortDirection;
		public bool HasFilter;

		public BrowserColumnHeaderInfo(SortDirection sortDirection, bool hasFilter)
		{
			SortDirection = sortDirection;
			HasFilter = hasFilter;
		}
	}


	/// <summary>
	/// GridHeaderRowModel for the column header row
	/// </summary>
	[Serializable]
	internal class BrowserColumnHeaderCellModel : GridHeaderCellModel
	{
		public BrowserColumnHeaderCellModel(GridModel grid)
			: base(grid)
		{ }

		protected BrowserColumnHeaderCellModel(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{ }

		/// <summary>
		/// Get the column's description, or the base formatted text when there is none
		/// </summary>
		/// <param name="style">The current cell's style object</param>
		/// <param name="value">Value</param>
		/// <param name="textInfo">GridTextInfoTypes: PropertyText OR Value</param>
		/// <returns>The column description or the formatted text</returns>
		public override string GetFormattedText(GridStyleInfo style, object value, int textInfo)
		{
			// Reads the column-wide style by the cell's column index, so every header cell in a
			// column shows the same description.
			GridStyleInfo pbsi = base.Grid.ColStyles[((GridStyleInfoIdentity)style.Identity).ColIndex];

			string description = pbsi.Description;
			// A non-empty description replaces the cell's value; an empty one falls through to the
			// grid's normal formatting.
			if (description.Length > 0)
			{
				return description;
			}

			return base.GetFormattedText(style, value, textInfo);
		}

		/// <summary>
		/// Create a binding renderer
		/// </summary>
		/// <param name="control"></param>
		/// <returns>The Renderer</returns>
		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new BrowserColumnHeaderCellRenderer(control, this);
		}

		/// <summary>
		/// QueryPrefferedSize handler
		/// </summary>
		/// <param name="g">The Graphics object</param>
		/// <param name="rowIndex">The row index</param>
		/// <param name="colIndex">The column index</param>
		/// <param name="style">The style of the cell</param>
		/// <param name="queryBounds">The query bounds</param>
		/// <returns>The preffered size</returns>
		protected override System.Drawing.Size OnQueryPrefferedClientSize(System.Drawing.Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds)
		{
			System.Drawing.Size sz = base.OnQueryPrefferedClientSize(g, rowIndex, colIndex, style, queryBounds);
			// Make room for filter indicators / sort indicator
			sz.Width += BrowserColumnHeaderCellRenderer.ExtraMargin + BrowserColumnHeaderCellRenderer.FilterSize + BrowserColumnHeaderCellRenderer.SortTriangleSize;
			// Adds 2 + 16 + 12 = 30 pixels whether or not a filter or sort is active, so autosized
			// headers stay wide enough for both indicators.
			return sz;
		}

	}

	internal class BrowserColumnHeaderCellRenderer : GridHeaderCellRenderer
	{
		internal const int FilterSize = 16;
		internal const int SortTriangleSize = 12;
		internal const int ExtraMargin = 2;

		static System.Drawing.Bitmap _filterBitmap;

		static BrowserColumnHeaderCellRenderer()
		{
			// MakeTransparent changes the clone, not the bitmap the resources return; with no
			// argument it keys out the bottom-left pixel's colour.
			_filterBitmap = ((TeltaTro.L10N.Resources)ResourceManager.Resources).GetBitmap("TBFilter").Clone() as System.Drawing.Bitmap;
			_filterBitmap.MakeTransparent();
		}

		public BrowserColumnHeaderCellRenderer(GridControlBase grid, GridCellModelBase cellModel)
			: base(grid, cellModel)
		{
		}

		protected override void OnDrawDisplayText(
			System.Drawing.Graphics g,
			System.Drawing.Rectangle textRectangle,
			int rowIndex,
			int colIndex,
			GridStyleInfo style)
		{
			object styleTag = style.Tag;

			// When printing, or when the tag holds another type, a default info is used, so
			// HasFilter is false.
			if (this.Grid.PrintingMode || !(styleTag is BrowserColumnHeaderInfo))
				styleTag = null;

			BrowserColumnHeaderInfo pbi = styleTag != null ? (BrowserColumnHeaderInfo)styleTag : new BrowserColumnHeaderInfo();

			int makroomforfilter = 0;

			// Example: filter and sort together reserve 2 + 16 + 12 = 30 pixels; a filter alone
			// reserves 18; neither reserves 0.
			if (pbi.HasFilter || pbi.SortDirection != SortDirection.None)
			{
				makroomforfilter += ExtraMargin;
				if (pbi.HasFilter)
					makroomforfilter += FilterSize;

				if (pbi.SortDirection != SortDirection.None)
					makroomforfilter += SortTriangleSize;
			}

			// Yes on the style forces right-to-left; Inherit defers to the grid's own setting.
			bool isRtl = (style.RightToLeft == System.Windows.Forms.RightToLeft.Inherit && this.Grid.IsRightToLeft()) || style.RightToLeft == System.Windows.Forms.RightToLeft.Yes;

			// The reserved strip follows the caption in reading order, on the right for
			// left-to-right and on the left for right-to-left.
			if (isRtl)
				GridUtil.OffsetLeft(ref textRectangle, makroomforfilter);
			else
				textRectangle.Width -= makroomforfilter;

			base.OnDrawDisplayText(g, textRectangle, rowIndex, colIndex, style);

			int shift = 0;

			// The filter icon sits against the text's trailing edge, as a 16 by 16 square centred
			// in the header height.
			if (pbi.HasFilter)
			{
				Rectangle filterRectangle;

				if (isRtl)
					filterRectangle = new Rectangle(textRectangle.Left - FilterSize, textRectangle.Y, FilterSize, textRectangle.Height);
				else
					filterRectangle = new Rectangle(textRectangle.Right, textRectangle.Y, FilterSize, textRectangle.Height);

				filterRectangle = GridUtil.CenterInRect(filterRectangle, new Size(FilterSize, FilterSize));

				g.DrawImage(_filterBitmap, filterRectangle);

				shift = FilterSize;
			}

			if (pbi.SortDirection != SortDirection.None)
			{
				Rectangle triangleRectangle;

				if (isRtl)
					triangleRectangle = new Rectangle(textRectangle.Left - shift - SortTriangleSize, textRectangle.Y, SortTriangleSize, textRectangle.Height);
				else
					triangleRectangle = new Rectangle(textRectangle.Right + shift, textRectangle.Y, SortTriangleSize, textRectangle.Height);

				// Example: an 8-pixel box gives inflate (8 - 3) / 2 = 2, shrinking it to 4 by 4;
				// Math.Max stops the inset going negative on short rectangles.
				triangleRectangle = GridUtil.CenterInRect(triangleRectangle, new Size(8, 8));

				using (System.Drawing.Brush b = new System.Drawing.SolidBrush(System.Drawing.SystemColors.ControlDark))
				{
					int inflate = Math.Max(0, (triangleRectangle.Height - 3) / 2);
					triangleRectangle.Inflate(-inflate, -inflate);

					using (System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.SystemColors.WindowFrame))
					{

						using (System.Drawing.Pen penD = new System.Drawing.Pen(System.Drawing.SystemColors.Control))
						{
							GridTriangleDirection direction;

							// Any non-None direction other than Ascending draws a downward
							// triangle.
							if (pbi.SortDirection == SortDirection.Ascending)
								direction = GridTriangleDirection.Up;
							else
								direction = GridTriangleDirection.Down;

							GridPaintTriangle.Paint(g, triangleRectangle, direction, b, p, true);
						}
					}
				}
			}
		}

	}
}
