/*
 * Holds optional point, line and area style builders for one theme bin and turns them into a
 * composite style. The builders start null and are created on first access through the interface
 * getters, the symbol methods or the Symbol setter, so only the parts a caller touches become
 * explicit. CreateCompositeStyle uses each builder that exists and tints the remaining default
 * parts with GetColor, which takes its color from the first builder present. RangeBin and ValueBin
 * add the bin's bounds or value and return themselves as their Style.
 */
using TeltaTro.Styles;

namespace TeltaTro.MapBasic.Engine
{
	internal class BinStyle : IBinStyle, ICreateSymbolTask
	{
		private CreateAreaStyle _createRegionStyle;
		private CreatePenStyle _createLineStyle;
		private CreatePointStyle _createPointStyle;

		/// <summary>
		/// A bin with only a point builder still passes its point color to the default line and
		/// area parts; those fallbacks apply only when the default line is a SimpleLineStyle and
		/// the default interior is a SimpleInterior.
		/// </summary>
		public CompositeStyle CreateCompositeStyle()
		{
			CompositeStyle style = new CompositeStyle();
			if(PointStyle != null)
				style.SymbolStyle = PointStyle.CreateStyle();
			else
				style.SymbolStyle.Color = GetColor();

			if(LineStyle != null)
				style.LineStyle = LineStyle.CreateStyle();
			else
			if(style.LineStyle is SimpleLineStyle)
				(style.LineStyle as SimpleLineStyle).Color = GetColor();

			if(AreaStyle != null)
				style.AreaStyle = AreaStyle.CreateStyle();
			else
			if(style.AreaStyle.Interior is SimpleInterior)
				(style.AreaStyle.Interior as SimpleInterior).ForeColor = GetColor();

			return style;
		}
		#region IBinStyle
		public IPen Line
		{
			get 
			{
				if(LineStyle == null)
					_createLineStyle = new CreatePenStyle();
				return LineStyle;
			}
		}

		public IPen Pen
		{
			get 
			{
				if(AreaStyle == null)
					_createRegionStyle = new CreateAreaStyle();
				return AreaStyle;
			}
		}

		public IBrush Brush
		{
			get 
			{
				if(AreaStyle == null)
					_createRegionStyle = new CreateAreaStyle();
				return AreaStyle;
			}
		}
		#endregion
		#region ICreateSymbolTask
		public ITeltaTroSymbol CreateTeltaTroSymbol()
		{
			if(PointStyle == null)
				_createPointStyle = new CreatePointStyle();
			return PointStyle.CreateTeltaTroSymbol();
		}

		public IBitmapSymbol CreateBitmapSymbol()
		{
			if(PointStyle == null)
				_createPointStyle = new CreatePointStyle();
			return PointStyle.CreateBitmapSymbol();
		}

		public ITrueTypeSymbol CreateTrueTypeSymbol()
		{
			if(PointStyle == null)
				_createPointStyle = new CreatePointStyle();
			return PointStyle.CreateTrueTypeSymbol();
		}

		public IPointSymbol Symbol
		{
			set 
			{
				if(PointStyle == null)
					_createPointStyle = new CreatePointStyle();
				PointStyle.Symbol = value;
			}
		}
		#endregion

		public CreateAreaStyle AreaStyle
		{
			get {return _createRegionStyle;}
		}

		public CreatePenStyle LineStyle
		{
			get {return _createLineStyle;}
		}

		public CreatePointStyle PointStyle
		{
			get {return _createPointStyle;}
		}

		/// <summary>
		/// Checks the point, then line, then area builder and forces alpha to 255, so a stored
		/// color of 0x00FF0000 comes back as opaque red; with no builder the result is black.
		/// </summary>
		public System.Drawing.Color GetColor()
		{
			if(_createPointStyle != null)
				return System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(_createPointStyle.Color));
			if(_createLineStyle != null)
				return System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(_createLineStyle.Color));
			if(_createRegionStyle != null)
				return System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(_createRegionStyle.Color));
			return System.Drawing.Color.Black;
		}
	}
	internal class RangeBin : BinStyle, IRangeBin
	{
		private double 		_minimum;
		private double 		_maximum;

		#region IRangeBin
		public double Minimum
		{
			get {return _minimum;}
			set {_minimum = value;}
		}

		public double Maximum
		{
			get {return _maximum;}
			set {_maximum = value;}
		}

		public IBinStyle Style
		{
			get {return this;}
		}
		#endregion

	}
	internal class ValueBin : BinStyle, IValueBin
	{
		private object _value;

		#region IValueBin
		public object Value
		{
			get {return _value;}
			set {_value = value;}
		}

		public IBinStyle Style
		{
			get {return this;}
		}

		#endregion

	}
}
