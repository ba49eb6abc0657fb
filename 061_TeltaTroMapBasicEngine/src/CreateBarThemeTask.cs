/*
 * Collects the options for a bar-chart thematic layer through setters and style getters. Execute
 * then builds a BarTheme on the given map and table from those options and adds it to the map's
 * layers as an ObjectThemeLayer. The setters only record values, and most of them set a boolean
 * flag as well. The flag lets Execute tell an option that was never given from one given as zero,
 * and leave the theme's own default in the first case. Execute reads the fields once, so call it
 * after every option is set. The hidden options reached through HiddenOptions all throw
 * NotSupportedException.
 */
using System;

using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;
using TeltaTro.Text;

namespace TeltaTro.MapBasic.Engine
{
	public class CreateBarThemeTask: ICreateBarThemeTask, IThemeHiddenOptions
	{
		MbEngine _engine;
		Table _table;		
		Map _map;
		
		/// <summary>
		/// Passed as both arguments of the ObjectThemeLayer constructor in Execute, and stays null
		/// when Alias is never set.
		/// </summary>
		string _alias = null;
		/// <summary>
		/// Flag pairs like this one record whether a setter ran, so a value of 0 given on purpose
		/// still reaches the theme while an unset option keeps the theme default.
		/// </summary>
		double _ignoreValue = 0;
		bool _ignoreValueSet = false;
		double _max = 0;
		bool _maxSet = false;

		/// <summary>
		/// Created on the first read of BorderPen or FrameBrush. A non-null value is what makes
		/// Execute apply a border or turn framing on, so just reading the getter enables it.
		/// </summary>
		CreatePenStyle _borderPenStyle = null;
		CreateAreaStyle _frameBrushStyle = null;
		/// <summary>
		/// Holds one style per chart category and is sized by BrushCount; null until BrushCount is
		/// set.
		/// </summary>
		IBrush[] _brushes = null;

		string _varySizeBy = null;
		bool _varySizeBySet = false;
		double _atValue = 0;
		bool _atValueSet = false;
		bool _widthSet = false;
		double _width = 0;
		/// <summary>
		/// Holds the unit as an object. Execute converts a DistanceUnit value to inches and
		/// otherwise casts the value to PaperUnit.
		/// </summary>
		object _widthUnit = null;
		bool _chartSizeSet = false;
		double _chartSize = 0;
		object _chartSizeUnit = null;		        

		bool _relativePositionSet = false;
		/// <summary>
		/// Read only when _relativePositionSet is true, so this starting value never reaches the
		/// theme by itself.
		/// </summary>
		Alignment _relativePosition = Alignment.BottomCenter;
		
		bool _normalized = false;
		bool _fixed = false;
		bool _stacked = false;

		/// <summary>
		/// Passed unchanged to the BarTheme constructor; null when Expressions is never set.
		/// </summary>
		string[] _expressions;

		public CreateBarThemeTask(MbEngine engine, Map map, Table table)
		{
			_engine = engine;
			_table = table;
			_map = map;
		}

		public void Execute()
		{
			BarTheme theme = new BarTheme(_map, _table, _expressions);
			// Change events stay off while the properties below are assigned and are turned back
			// on just before the layer is added.
			theme.SuppressThemeChangedEvents = true;
		
			if (_brushes != null)
			{
				// Stops at the shorter of the brush array and the category list. Extra brushes are
				// ignored, and with 2 brushes and 4 categories, categories 2 and 3 keep their
				// default fill.
				for (int i = 0; i < _brushes.Length && i < theme.Categories.Count; i++)
				{
					CreateAreaStyle style = _brushes[i] as CreateAreaStyle;
					theme.Categories[i].FillStyle = style.CreateStyle().Interior;
				}
			}
			if (_ignoreValueSet)
			{
				theme.NumericNull = _ignoreValue;
				theme.HasNumericNull = true;
			}
			if (_borderPenStyle != null)
			{
				theme.BorderLineStyle = _borderPenStyle.CreateStyle();
			}
			if (_frameBrushStyle != null)
			{
				theme.Framed = true;
				theme.FrameFillStyle = _frameBrushStyle.CreateStyle().Interior;
			}
			// Fixed counts only for stacked bars, where it turns graduated stacking off.
			// Normalized counts only for side-by-side bars, where it sets independent scaling, and
			// the other flag is ignored in each case.
			theme.Stacked = _stacked;
			if (_stacked)
			{
				theme.GraduatedStacked = !_fixed;
			}
			else
			{
				theme.IndependentScale = _normalized;
			}

			if (_chartSizeSet)
			{				
				double dblChartSize = _chartSize;
				PaperUnit paperUnit = (PaperUnit)_chartSizeUnit;
				// A distance unit is converted to inches and the paper unit becomes Inch, so the
				// theme gets a paper-based size either way.
				if (_chartSizeUnit is DistanceUnit)
				{
					dblChartSize = CoordSys.ConvertDistanceUnits(DistanceUnit.Inch, _chartSize, (DistanceUnit)_chartSizeUnit);
					paperUnit = PaperUnit.Inch;
				}
				theme.Size = new PaperSize(dblChartSize, paperUnit);
			}
			// An explicit AtValue wins over Max; when neither is set the theme keeps its own
			// DataValueAtSize.
			if (_atValueSet)
			{
				theme.DataValueAtSize = _atValue;
			}
            else if (_maxSet)
            {
                theme.DataValueAtSize = _max;
            }
			if (_varySizeBySet)
			{
				// Matched without regard to case. Any other string, null included, leaves
				// GraduateSizeBy unchanged.
				if (String.Compare(_varySizeBy, "SQRT", true) == 0)
				{
					theme.GraduateSizeBy = GraduateSizeBy.SquareRoot;
				}
				else if (String.Compare(_varySizeBy, "LOG", true) == 0)
				{
					theme.GraduateSizeBy = GraduateSizeBy.Log;
				}
				else if (String.Compare(_varySizeBy, "CONST", true) == 0)
				{
					theme.GraduateSizeBy = GraduateSizeBy.Constant;
				}
			}
			if (_widthSet)
			{
				double dblWidth = _width;
				PaperUnit paperUnit = (PaperUnit)_widthUnit;
				if (_widthUnit is DistanceUnit)
				{
					dblWidth = CoordSys.ConvertDistanceUnits(DistanceUnit.Inch, _width, (DistanceUnit)_widthUnit);
					paperUnit = PaperUnit.Inch;
				}
				theme.Width = new PaperSize(dblWidth, paperUnit);
			}
			
			if (_relativePositionSet)
			{
				// The middle row of alignments becomes Left, Center and Right, and the centre
				// column becomes Top and Bottom.
				switch (_relativePosition)
				{
					case Alignment.BottomCenter:
						theme.Orientation = Orientation.Bottom;
						break;
					case Alignment.BottomLeft:
						theme.Orientation = Orientation.BottomLeft;
						break;
					case Alignment.BottomRight:
						theme.Orientation = Orientation.BottomRight;
						break;
					case Alignment.MiddleCenter:
						theme.Orientation = Orientation.Center;
						break;
					case Alignment.MiddleLeft:
						theme.Orientation = Orientation.Left;
						break;
					case Alignment.MiddleRight:
						theme.Orientation = Orientation.Right;
						break;
					case Alignment.TopCenter:
						theme.Orientation = Orientation.Top;
						break;
					case Alignment.TopLeft:
						theme.Orientation = Orientation.TopLeft;
						break;
					case Alignment.TopRight:
						theme.Orientation = Orientation.TopRight;
						break;
				}
			}
			theme.SuppressThemeChangedEvents = false;
			_map.Layers.Add(new ObjectThemeLayer(_alias, _alias, theme));
		}	


		public double IgnoreValue
		{
			set
			{
				_ignoreValueSet = true;
				_ignoreValue = value;
			}
		}

		public IThemeHiddenOptions HiddenOptions
		{
			get
			{
				return this;
			}
		}

		public int BrushCount
		{
			set
			{
				// Resizes the array and keeps existing entries by index. Going from 3 to 5 keeps
				// brushes 0 to 2 and adds new CreateAreaStyle objects at 3 and 4, while going from
				// 5 to 2 keeps only the first two.
				IBrush[] oldBrushes = _brushes;
				_brushes = new IBrush[value];
				int i = 0;
				if (oldBrushes != null)
				{
					for (; i < value && i < oldBrushes.Length; i++)
					{
						_brushes[i] = oldBrushes[i];
					}
				}
				for(; i < value; i++)
				{
					_brushes[i] = new CreateAreaStyle();
				}
			}
		}
		
		/// <summary>
		/// Returns the live array, so callers set up brushes by editing its entries, which Execute
		/// later casts to CreateAreaStyle.
		/// </summary>
		public IBrush[] Brush
		{
			get
			{
				return _brushes;
			}
		}

		public string VarySizeBy
		{
			set
			{
				_varySizeBySet = true;
				_varySizeBy = value;
			}
		}
	
		public double AtValue
		{
			set
			{
				_atValueSet = true;
				_atValue = value;
			}
		}
		
		/// <summary>
		/// Without a unit the engine's current paper unit is used; the string overload has the
		/// engine validate the unit name first.
		/// </summary>
		public void SetWidth(double width)
		{
			SetWidth(width, _engine.PaperUnit);			
		}

		public void SetWidth(double width, string unit)
		{
			SetWidth(width, _engine.ValidatePaperUnit(unit));
		}

		/// <summary>
		/// Keeps the unit as an object so one field can hold whichever unit type the public
		/// overloads produce.
		/// </summary>
		private void SetWidth(double width, object unit)
		{
			_widthSet = true;
			_width = width;
			_widthUnit = unit;
		}

		public void SetChartSize(double chartSize)
		{
			SetChartSize(chartSize, _engine.PaperUnit);			
		}

		public void SetChartSize(double chartSize, string unit)
		{
			SetChartSize(chartSize, _engine.ValidatePaperUnit(unit));
		}

		private void SetChartSize(double chartSize, object unit)
		{
			_chartSizeSet = true;
			_chartSize = chartSize;
			_chartSizeUnit = unit;
		}

		public string[] Expressions
		{
			set
			{
				_expressions = value;
			}
		}
		
		public string Alias
		{
			set
			{
				_alias = value;
			}
		}

		public bool Stacked
		{
			set
			{
				_stacked = value;
			}
		}

		public bool Normalized
		{
			set
			{
				_normalized = value;
			}
		}

		public bool Fixed
		{
			set
			{
				_fixed = value;
			}
		}
	
		/// <summary>
		/// Created lazily and handed to the caller to set up; Execute later reads this same
		/// instance.
		/// </summary>
		public IPen BorderPen
		{
			get
			{
				if (_borderPenStyle == null)
				{
					_borderPenStyle = new CreatePenStyle();
				}
				return _borderPenStyle;
			}
		}
		
		public IBrush FrameBrush
		{
			get
			{
				if (_frameBrushStyle == null)
				{
					_frameBrushStyle = new CreateAreaStyle();
				}
				return _frameBrushStyle;
			}
		}

		public Alignment RelativePosition
		{
			set
			{
				_relativePositionSet = true;
				_relativePosition = value;
			}
		}

		#region IThemeHiddenOptions Members

		/// <summary>
		/// These options do not apply to bar themes, and each one throws NotSupportedException when
		/// used.
		/// </summary>
		public int Distribution 
		{
			set
			{
				throw new NotSupportedException();
			}
		}

		public string QuantileExpression 
		{
			set
			{
				throw new NotSupportedException();
			}
		}

		public bool Inflect 
		{
			set
			{
				throw new NotSupportedException();
			}
		}

		public int InflectionIndex 
		{
			set
			{
				throw new NotSupportedException();
			}
		}

		public IBinStyle InflectionStyle 
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public double Round 
		{
			set
			{
				throw new NotSupportedException();
			}
		}

		public int SpreadByPart 
		{
			set
			{
				throw new NotSupportedException();
			}
		}
		#endregion

        /// <summary>
        /// Used for DataValueAtSize only when AtValue has not been set.
        /// </summary>
        public double Max
        {
            set
            {
                _maxSet = true;
                _max = value;
            }
        }
	}
}
