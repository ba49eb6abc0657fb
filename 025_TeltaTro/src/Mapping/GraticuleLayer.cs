using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// The west, east, north and south bounds of a graticule, in degrees.
	/// </summary>
	[Serializable]
	public struct GridExtents
	{
		public double west;
		public double east;
		public double north;
		public double south;

		public GridExtents(double west, double east, double north, double south)
		{
			this.west = west;
			this.east = east;
			this.north = north;
			this.south = south;
		}

		/// <summary>The extents of a rectangle (x1, y1, x2, y2 in degrees).</summary>
		public GridExtents(DRect bounds) : this(Math.Min(bounds.x1, bounds.x2), Math.Max(bounds.x1, bounds.x2),
			Math.Max(bounds.y1, bounds.y2), Math.Min(bounds.y1, bounds.y2))
		{
		}
	}

	/// <summary>
	/// A layer that draws lines of constant longitude and latitude (or, with a spacing in meters
	/// or feet, of constant x and y of the map) over the map, with labels.
	/// </summary>
	[Serializable]
	public class GraticuleLayer : UserDrawLayer
	{
		public const int LINE_SPACING_TYPE_DEGREES = 0;
		public const int LINE_SPACING_TYPE_METERS = 1;
		public const int LINE_SPACING_TYPE_FEET = 2;

		/// <summary>Points per line, so that lines of constant latitude follow the projection.</summary>
		private const int SamplesPerLine = 64;

		private GridExtents _gridExtent = new GridExtents(-180, 180, 90, -90);

		public GraticuleLayer(string name, string alias) : base(name, alias)
		{
			DrawMajorLines = true;
			DrawMajorLabels = true;
			MajorGridLineSpacingType = LINE_SPACING_TYPE_DEGREES;
			MinorGridLineSpacingType = LINE_SPACING_TYPE_DEGREES;
			MajorGridLineSpacingValue = 15;
			MinorGridLineSpacingValue = 5;
			MajorLineLineStyle = new SimpleLineStyle(new LineWidth(1, LineWidthUnit.Pixel), 2, Color.Gray);
			MinorLineLineStyle = new SimpleLineStyle(new LineWidth(1, LineWidthUnit.Pixel), 2, Color.LightGray);
			MajorLineTextStyle = new TextStyle(new TeltaTro.Styles.Font("Arial", 8));
			MinorLineTextStyle = new TextStyle(new TeltaTro.Styles.Font("Arial", 7));
		}

		public GraticuleLayer(string name) : this(name, null)
		{
		}

		protected GraticuleLayer(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>The spacings follow the view's extent instead of the spacing values.</summary>
		public bool AutomaticSpacing { get; set; }

		/// <summary>Labels are written in the units of the display coordinate system.</summary>
		public bool LabelWithDisplayCoordsysUnit { get; set; }

		public GridExtents GridExtent
		{
			get { return _gridExtent; }
			set { _gridExtent = value; }
		}

		public bool DrawMajorLines { get; set; }
		public bool DrawMinorLines { get; set; }
		public bool DrawMajorLabels { get; set; }
		public bool DrawMinorLabels { get; set; }

		/// <summary>One of the LINE_SPACING_TYPE constants.</summary>
		public int MajorGridLineSpacingType { get; set; }
		public double MajorGridLineSpacingValue { get; set; }
		public int MinorGridLineSpacingType { get; set; }
		public double MinorGridLineSpacingValue { get; set; }

		public BaseLineStyle MajorLineLineStyle { get; set; }
		public BaseLineStyle MinorLineLineStyle { get; set; }
		public TextStyle MajorLineTextStyle { get; set; }
		public TextStyle MinorLineTextStyle { get; set; }

		/// <summary>Meters along one degree of the equator.</summary>
		private const double MetersPerDegree = 111319.49;

		/// <summary>"Degrees" for a long/lat display coordinate system, else the name of its distance unit.</summary>
		public string DisplayCoordsysUnitsString
		{
			get
			{
				CoordSys display = Map.GetDisplayCoordSys();
				return display.Type == CoordSysType.LongLat ? "Degrees" : CoordSys.DistanceUnitName(display.Units);
			}
		}

		/// <summary>An extent in long/lat degrees (as the layer keeps it) in the map's display coordinate system.</summary>
		public GridExtents ConvertToMapDisplayCoordsys(GridExtents extent)
		{
			return Transform(extent, Session.Current.CoordSysFactory.CreateLongLat(DatumID.WGS84), Map.GetDisplayCoordSys());
		}

		/// <summary>An extent in the map's display coordinate system in long/lat degrees, as the layer keeps it.</summary>
		public GridExtents ConvertToInternalDisplayCoordsys(GridExtents extent)
		{
			return Transform(extent, Map.GetDisplayCoordSys(), Session.Current.CoordSysFactory.CreateLongLat(DatumID.WGS84));
		}

		private static GridExtents Transform(GridExtents extent, CoordSys from, CoordSys to)
		{
			DRect bounds = new DRect(extent.west, extent.south, extent.east, extent.north);
			Session.Current.CoordSysFactory.CreateCoordinateTransform(from, to).CoordSys1ToCoordSys2(ref bounds);
			return new GridExtents(bounds);
		}

		/// <summary>How many lines (both directions) a spacing draws over an extent.</summary>
		public int NumGraticuleLinesForExtents(GridExtents extent, double spacing)
		{
			if (spacing <= 0)
				return 0;
			return (int)(Math.Abs(extent.east - extent.west) / spacing) + (int)(Math.Abs(extent.north - extent.south) / spacing) + 2;
		}

		/// <summary>
		/// A spacing given in the layer's spacing unit, in another unit (one of the LINE_SPACING_TYPE
		/// constants); degrees are measured along the parallel in the middle of the extent.
		/// </summary>
		public double SpacingValueForSpacingUnit(GridExtents extent, int spacingUnit, double spacingValue)
		{
			double metersPerDegree = MetersPerDegree * Math.Cos((extent.north + extent.south) / 2 * Math.PI / 180);
			double meters = MajorGridLineSpacingType == LINE_SPACING_TYPE_DEGREES ? spacingValue * metersPerDegree
				: MajorGridLineSpacingType == LINE_SPACING_TYPE_FEET ? spacingValue * 0.3048 : spacingValue;
			return spacingUnit == LINE_SPACING_TYPE_DEGREES ? meters / metersPerDegree
				: spacingUnit == LINE_SPACING_TYPE_FEET ? meters / 0.3048 : meters;
		}

		public override void Draw(System.Drawing.Rectangle clientRect, System.Drawing.Rectangle updateRect, Graphics graphics)
		{
			if (Map == null)
				return;
			if (DrawMinorLines || DrawMinorLabels)
				DrawLines(graphics, MinorGridLineSpacingType, Spacing(MinorGridLineSpacingValue, 4), MinorLineLineStyle, MinorLineTextStyle,
					DrawMinorLines, DrawMinorLabels);
			if (DrawMajorLines || DrawMajorLabels)
				DrawLines(graphics, MajorGridLineSpacingType, Spacing(MajorGridLineSpacingValue, 1), MajorLineLineStyle, MajorLineTextStyle,
					DrawMajorLines, DrawMajorLabels);
		}

		/// <summary>
		/// The spacing value, or with automatic spacing about six major (twenty-four minor) lines
		/// across the extent, rounded to 1, 2 or 5 times a power of ten.
		/// </summary>
		private double Spacing(double value, int divisions)
		{
			if (!AutomaticSpacing)
				return value;
			double width = Math.Abs(_gridExtent.east - _gridExtent.west) / (6 * divisions);
			double power = Math.Pow(10, Math.Floor(Math.Log10(width)));
			double step = width / power < 2 ? 1 : width / power < 5 ? 2 : 5;
			return step * power;
		}

		private void DrawLines(Graphics graphics, int spacingType, double spacing, BaseLineStyle lineStyle, TextStyle textStyle,
			bool drawLines, bool drawLabels)
		{
			if (spacing <= 0)
				return;
			CoordSys display = Map.GetDisplayCoordSys();
			CoordSys grid = spacingType == LINE_SPACING_TYPE_DEGREES
				? Session.Current.CoordSysFactory.CreateLongLat(DatumID.WGS84) : display;
			double x1 = _gridExtent.west, x2 = _gridExtent.east, y1 = _gridExtent.south, y2 = _gridExtent.north;
			if (spacingType != LINE_SPACING_TYPE_DEGREES)
			{
				// A spacing in meters or feet runs in the display coordinate system over the extent.
				DRect bounds = new DRect(x1, y1, x2, y2);
				Session.Current.CoordSysFactory.CreateCoordinateTransform(Session.Current.CoordSysFactory.CreateLongLat(DatumID.WGS84), display)
					.CoordSys1ToCoordSys2(ref bounds);
				x1 = Math.Min(bounds.x1, bounds.x2); x2 = Math.Max(bounds.x1, bounds.x2);
				y1 = Math.Min(bounds.y1, bounds.y2); y2 = Math.Max(bounds.y1, bounds.y2);
				if (spacingType == LINE_SPACING_TYPE_FEET)
					spacing *= 0.3048;
			}
			CoordinateTransform toDisplay = Session.Current.CoordSysFactory.CreateCoordinateTransform(grid, display);
			SimpleLineStyle simpleLine = lineStyle as SimpleLineStyle;
			using (Pen pen = new Pen(simpleLine == null ? Color.Gray : simpleLine.Color, simpleLine == null ? 1f : (float)simpleLine.Width.Value))
			using (System.Drawing.Font font = LabelFont(textStyle))
			using (Brush brush = new SolidBrush(textStyle != null && textStyle.Font != null ? textStyle.Font.ForeColor : Color.Black))
			{
				for (double x = Math.Ceiling(x1 / spacing) * spacing; x <= x2; x += spacing)
					DrawLine(graphics, toDisplay, pen, font, brush, drawLines, drawLabels, x, y1, x, y2, Label(x, spacingType, "E", "W"));
				for (double y = Math.Ceiling(y1 / spacing) * spacing; y <= y2; y += spacing)
					DrawLine(graphics, toDisplay, pen, font, brush, drawLines, drawLabels, x1, y, x2, y, Label(y, spacingType, "N", "S"));
			}
		}

		private static System.Drawing.Font LabelFont(TextStyle textStyle)
		{
			TeltaTro.Styles.Font font = textStyle == null ? null : textStyle.Font;
			return new System.Drawing.Font(font == null || font.Name == null ? "Arial" : font.Name,
				font == null || font.Size <= 0 ? 8f : (float)font.Size);
		}

		private static string Label(double value, int spacingType, string positive, string negative)
		{
			if (spacingType != LINE_SPACING_TYPE_DEGREES)
				return value.ToString("0.###", System.Globalization.CultureInfo.CurrentCulture);
			string hemisphere = value > 0 ? positive : value < 0 ? negative : "";
			return Math.Abs(value).ToString("0.###", System.Globalization.CultureInfo.CurrentCulture) + "\u00B0" + hemisphere;
		}

		private void DrawLine(Graphics graphics, CoordinateTransform toDisplay, Pen pen, System.Drawing.Font font, Brush brush,
			bool drawLines, bool drawLabels, double fromX, double fromY, double toX, double toY, string label)
		{
			DPoint[] points = new DPoint[SamplesPerLine + 1];
			for (int i = 0; i <= SamplesPerLine; i++)
			{
				double t = (double)i / SamplesPerLine;
				points[i] = new DPoint(fromX + (toX - fromX) * t, fromY + (toY - fromY) * t);
			}
			toDisplay.CoordSys1ToCoordSys2(points);
			PointF[] screen;
			Map.DisplayTransform.ToDisplay(points, out screen);
			if (drawLines)
				graphics.DrawLines(pen, screen);
			if (drawLabels)
				graphics.DrawString(label, font, brush, screen[0]);
		}
	}
}
