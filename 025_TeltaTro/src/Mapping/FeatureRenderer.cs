using System;
using System.Drawing;
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Text;

namespace TeltaTro.Mapping
{
	/// <summary>
	/// A map that shows one feature, e.g. a style sample: the feature is held in a memory table
	/// that is the renderer's only layer. The sample methods make features that fill the view.
	/// </summary>
	public class FeatureRenderer : Map
	{
		/// <summary>The shapes of a line sample.</summary>
		public enum LineSampleType
		{
			Horizontal,
			Short,
			CrossedDiagonals
		}

		private Table _table;
		private Feature _feature;

		internal FeatureRenderer(string name, string alias, IntPtr handle, Size size, object parent, CoordSys coordSys)
			: base(name, alias, handle, size, parent)
		{
			Reset(size, coordSys);
		}

		/// <summary>Gives the renderer a new size and shows the coordinate system's bounds.</summary>
		public void Reset(Size size, CoordSys coordSys)
		{
			Size = size;
			if (coordSys == null)
				return;
			if (!IsDisplayCoordSysReadOnly)
				SetDisplayCoordSys(coordSys);
			SetView(coordSys.Bounds, coordSys);
		}

		/// <summary>The feature shown; setting it replaces the previous one.</summary>
		public Feature Feature
		{
			get { return _feature; }
			set
			{
				_feature = value;
				if (_table == null)
				{
					TableInfoMemTable info = new TableInfoMemTable("FeatureRenderer_" + Alias);
					info.Columns.Add(ColumnFactory.CreateFeatureGeometryColumn(GetDisplayCoordSys()));
					info.Columns.Add(ColumnFactory.CreateStyleColumn());
					_table = Session.Current.Catalog.CreateTable(info);
					Layers.Add(new FeatureLayer(_table));
				}
				((IFeatureCollection)_table).Clear();
				if (value != null)
					_table.InsertFeature(value);
				Invalidate();
			}
		}

		private DRect SampleBounds(double margin)
		{
			DRect bounds = Bounds;
			double dx = Math.Min(margin * bounds.Width() / Math.Max(1, Size.Width), bounds.Width() / 2);
			double dy = Math.Min(margin * bounds.Height() / Math.Max(1, Size.Height), bounds.Height() / 2);
			return new DRect(bounds.x1 + dx, bounds.y1 + dy, bounds.x2 - dx, bounds.y2 - dy);
		}

		/// <summary>A line inside the view, margin pixels from its edges.</summary>
		public Feature LineSample(double margin, LineSampleType type)
		{
			DRect r = SampleBounds(margin);
			double midY = (r.y1 + r.y2) / 2;
			DPoint[] points;
			switch (type)
			{
				case LineSampleType.Short:
					double quarter = r.Width() / 4;
					points = new DPoint[] { new DPoint(r.x1 + quarter, midY), new DPoint(r.x2 - quarter, midY) };
					break;
				case LineSampleType.CrossedDiagonals:
					points = new DPoint[] { new DPoint(r.x1, r.y1), new DPoint(r.x2, r.y2), new DPoint(r.x1, r.y2), new DPoint(r.x2, r.y1) };
					break;
				default:
					points = new DPoint[] { new DPoint(r.x1, midY), new DPoint(r.x2, midY) };
					break;
			}
			return new Feature(new MultiCurve(GetDisplayCoordSys(), CurveSegmentType.Linear, points), new CompositeStyle());
		}

		/// <summary>A rectangle inside the view, margin pixels from its edges.</summary>
		public Feature AreaSample(double margin)
		{
			DRect r = SampleBounds(margin);
			DPoint[] ring = { new DPoint(r.x1, r.y1), new DPoint(r.x2, r.y1), new DPoint(r.x2, r.y2), new DPoint(r.x1, r.y2), new DPoint(r.x1, r.y1) };
			return new Feature(new MultiPolygon(GetDisplayCoordSys(), CurveSegmentType.Linear, ring), new CompositeStyle());
		}

		private Feature PointSample(BasePointStyle symbol)
		{
			DRect r = Bounds;
			CompositeStyle style = new CompositeStyle();
			style.SymbolStyle = symbol;
			return new Feature(new TeltaTro.Geometry.Point(GetDisplayCoordSys(), r.Center()), style);
		}

		/// <summary>A point in the middle of the view with a font symbol.</summary>
		public Feature FontSymbolSample()
		{
			return PointSample(new FontPointStyle());
		}

		/// <summary>A point in the middle of the view with a vector symbol.</summary>
		public Feature VectorSymbolSample()
		{
			return PointSample(new SimpleVectorPointStyle());
		}

		/// <summary>A point in the middle of the view with a bitmap symbol.</summary>
		public Feature BitmapSymbolSample()
		{
			return PointSample(new BitmapPointStyle());
		}

		/// <summary>The text centered in the view.</summary>
		public Feature TextSample(string text)
		{
			return TextSample(text, 0, Alignment.CenterCenter, Spacing.Single, new TextStyle(new TeltaTro.Styles.Font()));
		}

		public Feature TextSample(string text, double angle, Alignment alignment, Spacing spacing, TextStyle style)
		{
			LegacyText legacyText = TextFactory.CreateLegacyText(GetDisplayCoordSys(), Bounds.Center(), alignment, text, angle, spacing, this, style.Font);
			CompositeStyle composite = new CompositeStyle();
			composite.TextStyle = style;
			return new Feature(legacyText, composite);
		}
	}
}
