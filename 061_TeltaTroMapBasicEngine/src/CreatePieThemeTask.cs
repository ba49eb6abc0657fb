/*
 * Collects the options for a pie-chart thematic layer. Execute builds a PieTheme on the given map
 * and table from them and adds it to the map as an ObjectThemeLayer. Most setters store a value
 * beside a flag, which lets Execute skip options that were never given and keep the theme's
 * defaults. BorderPen and Brush hand back style objects that the caller fills in. Execute reads
 * the stored state once, so call it after all options are set. The options reached through
 * HiddenOptions throw NotSupportedException.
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
	public class CreatePieThemeTask: ICreatePieThemeTask, IThemeHiddenOptions
	{
		MbEngine _engine;
		Table _table;		
		Map _map;

		/// <summary>
		/// Holds the category fill styles, created and resized by BrushCount; null until then.
		/// </summary>
		IBrush [] _brushes = null;

		string _varySizeBy = null;
		bool _varySizeBySet = false;
		double _atValue = 0;
		bool _atValueSet = false;
		bool _chartSizeSet = false;
		double _chartSize = 0;
		object _chartSizeUnit = null;		
		string _alias = null;
		double _ignoreValue = 0;
		bool _ignoreValueSet = false;
		/// <summary>
		/// Handed unchanged to the PieTheme constructor.
		/// </summary>
		string[] _expressions;
		bool _fixed = false;

		CreatePenStyle _borderPenStyle = null;

		double _max = 0;
		bool _maxSet = false;

		bool _relativePositionSet = false;
		Alignment _relativePosition = Alignment.BottomCenter;

		bool _angleSet = false;
		/// <summary>
		/// Copied to StartAngle only when Angle was set, so a 0 set on purpose is still applied.
		/// </summary>
		Int16 _angle = 0;
		
		bool _half = false;

		bool _counter = false;

		public CreatePieThemeTask(MbEngine engine, Map map, Table table)
		{
			_engine = engine;
			_table = table;
			_map = map;
		}

		public void Execute()
		{
			PieTheme theme = new PieTheme(_map, _table, _expressions);
			// Change events stay off while the properties are assigned and come back on just
			// before the layer is added.
			theme.SuppressThemeChangedEvents = true;
			if (_brushes != null)
			{
				// Stops at the shorter of the brush array and the category list. Extra brushes are
				// ignored, and categories past the last brush keep their default fill.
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
			// Pies are clockwise by default, and Counter set to true makes Clockwise false. Half
			// is applied as given.
			theme.Clockwise = !_counter;			
			theme.Half = _half;
			if (_angleSet)
			{
				theme.StartAngle = _angle;
			}
			if (_chartSizeSet)
			{				
				double dblChartSize = _chartSize;
				PaperUnit paperUnit = (PaperUnit)_chartSizeUnit;
				// A distance unit is converted to inches with the paper unit set to Inch;
				// otherwise the stored unit is used as a PaperUnit.
				if (_chartSizeUnit is DistanceUnit)
				{
					dblChartSize = CoordSys.ConvertDistanceUnits(DistanceUnit.Inch, _chartSize, (DistanceUnit)_chartSizeUnit);
					paperUnit = PaperUnit.Inch;
				}
				theme.Size = new PaperSize(dblChartSize, paperUnit);
			}
			// Always assigned: pies are graduated unless Fixed was set to true.
			theme.Graduated = !_fixed;
			// AtValue takes precedence over Max; with neither set the theme default stays.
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
				// Compared without regard to case. An unrecognised or null value leaves
				// GraduateSizeBy as it was.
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
			if (_relativePositionSet)
			{
				// The nine alignments map to the nine orientations, with MiddleCenter becoming
				// Center.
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
			// The alias fills both constructor arguments and is null if Alias was never set.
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
				// Existing brushes are kept by index and new slots get fresh CreateAreaStyle
				// objects. For example, going from 2 to 4 keeps brushes 0 and 1 and creates 2 and
				// 3.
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
		/// Returns the live array for callers to edit in place.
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
		/// Falls back to the engine's paper unit; the string overload has the engine validate the
		/// unit first.
		/// </summary>
		public void SetChartSize(double chartSize)
		{
			SetChartSize(chartSize, _engine.PaperUnit);			
		}

		public void SetChartSize(double chartSize, string unit)
		{
			SetChartSize(chartSize, _engine.ValidatePaperUnit(unit));
		}

		/// <summary>
		/// Stores the unit as an object, which Execute later tests for DistanceUnit.
		/// </summary>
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

		public bool Fixed
		{
			set
			{
				_fixed = value;
			}
		}
		
		/// <summary>
		/// Stored as given and inverted into Clockwise by Execute.
		/// </summary>
		public bool Counter
		{
			set
			{
				_counter = value;
			}
		}
		
		public bool Half
		{
			set
			{
				_half = value;
			}
		}
		
		/// <summary>
		/// Created on first read, and that alone makes Execute apply a border line style.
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

		public Alignment RelativePosition
		{
			set
			{
				_relativePositionSet = true;
				_relativePosition = value;
			}
		}

		/// <summary>
		/// Setting this marks the angle for use; otherwise the theme keeps its own start angle.
		/// </summary>
		public Int16 Angle	
		{
			set
			{
				_angleSet = true;
				_angle = value;
			}
		}	

		#region IThemeHiddenOptions Members

		/// <summary>
		/// Not supported for pie themes: each hidden option throws NotSupportedException.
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
        /// Fallback for DataValueAtSize when AtValue is unset.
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
