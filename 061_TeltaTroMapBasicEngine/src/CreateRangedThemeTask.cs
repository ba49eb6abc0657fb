/*
 * Gathers ranged-theme settings for a feature layer and applies them in Execute, which builds the
 * theme, copies bin bounds and styles, maps numeric option codes onto the theme's enums,
 * recomputes it and appends it to the layer's modifiers. Settings arrive through setters that
 * record a flag, so only options that were given override the theme's defaults, and through lazily
 * created BinStyle objects that become composite styles at execution time. Ranges is null until
 * RangeCount has been set, and the class serves as its own hidden-options object.
 */
using TeltaTro.Data;
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;

namespace TeltaTro.MapBasic.Engine
{
	public partial class CreateRangedThemeTask : ICreateRangedThemeTask, IThemeHiddenOptions
	{
		private string					_expression;
		private string					_alias;
		private IRangeBin[]				_ranges;
		private FeatureLayer 			_layer;
		private StylePart 				_applyStylePart;
		private SpreadByPart			_useStylePart;
		private string					_quantileExpression = null;
		private bool 					_useSet = false;
		private bool 					_applySet = false;
		private BinStyle				_useStyle;
		private BinStyle				_allOthersBinStyle;
		private double					_ignoreValue;
		private bool					_ignoreValueSet;
		private bool					_distributionSet;
		private int						_distribution;
		private bool					_inflect;
		private bool					_inflectionIndexSet;
		private int						_inflectionIndex;
		private BinStyle				_inflectionStyle = null;
		private bool					_roundSet;
		private double					_round;
		private bool					_spreadByPartSet;
		private int						_spreadByPart;

		public CreateRangedThemeTask(FeatureLayer layer)
		{
			_layer = layer;
		}

		public StylePart ApplyStylePart
		{
			set 
			{
				_applySet = true;
				_applyStylePart = value;
			}
		}
		public SpreadByPart UseStylePart
		{
			set 
			{
				_useSet = true;
				_useStylePart = value;
			}
		}
		public IBinStyle DefaultStyle
		{
			get 
			{
				if(_allOthersBinStyle == null)
					_allOthersBinStyle = new BinStyle();
				return _allOthersBinStyle;
			}
		}
		public IBinStyle UseStyle
		{
			get 
			{
				if(_useStyle == null)
					_useStyle = new BinStyle();
				return _useStyle;
			}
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
			get {return this;}
		}
		public string Expression
		{
			set {_expression = value;}
		}
		public string Alias
		{
			set {_alias = value;}
		}
		/// <summary>
		/// Resizes while keeping existing bins by index: going from 3 to 5 keeps bins 0 to 2 and
		/// adds two new RangeBins, going from 5 to 2 keeps bins 0 and 1.
		/// </summary>
		public int RangeCount
		{
			set 
			{
				IRangeBin[] ranges = _ranges;
				_ranges = new RangeBin[value];
				for(int i = 0; ranges != null && i < value && i < ranges.Length; i++)
					_ranges[i] = ranges[i];
				for(int i = (ranges != null ? ranges.Length : 0); i < value; i++)
					_ranges[i] = new RangeBin();
			}
		}
		/// <summary>
		/// Returns the live array, so callers fill in each bin's bounds and style in place before
		/// Execute.
		/// </summary>
		public IRangeBin[] Ranges
		{
			get {return _ranges;}
		}
		public void Execute()
		{
			// With no ranges set, five bins are used with equal count. Otherwise the count comes
			// from Ranges and the initial method is custom ranges.
			RangedTheme t = new RangedTheme(_layer, _expression, _alias, (_ranges == null) ? 5 : _ranges.Length, (_ranges == null) ? DistributionMethod.EqualCountPerRange : DistributionMethod.CustomRanges);
			t.SuppressThemeChangedEvents = true;
			if(_ranges != null)
			{
				// Bins are matched by index, relying on the theme having been created with as many
				// bins as the array holds.
				for(int i = 0; i < _ranges.Length; i++)
				{
					RangeBin rb = _ranges[i] as RangeBin;
					t.Bins[i].Min = rb.Minimum;
					t.Bins[i].Max = rb.Maximum;
					t.Bins[i].Style = (rb.Style as BinStyle).CreateCompositeStyle();
				}
			}

			if(_ignoreValueSet)
			{
				t.NumericNull = _ignoreValue;
				t.HasNumericNull = true;
			}
			if(_quantileExpression != null)
				t.QuantileExpression = _quantileExpression;
			if(_roundSet)
				t.RoundBy = _round;
			if(_distributionSet)
			{
				// Codes 0 to 5 map to distribution methods; any other code keeps the method chosen
				// at construction.
				switch(_distribution)
				{
				case 0:
					t.Distribution = DistributionMethod.EqualCountPerRange;
					break;
				case 1:
					t.Distribution = DistributionMethod.EqualRangeSize;
					break;
				case 2:
					t.Distribution = DistributionMethod.CustomRanges;
					break;
				case 3:
					t.Distribution = DistributionMethod.NaturalBreak;
					break;
				case 4:
					t.Distribution = DistributionMethod.StandardDeviation;
					break;
				case 5:
					t.Distribution = DistributionMethod.Quantile;
					break;
				}
			}
			if(_allOthersBinStyle != null)
				t.AllOthersBin.Style = _allOthersBinStyle.CreateCompositeStyle();
			if(_applySet)
				t.ApplyStylePart = _applyStylePart;
			if(_useSet)
				t.SpreadBy = _useStylePart;
			if(_useStyle != null)
				t.ModelStyle = _useStyle.CreateCompositeStyle();
			// Assigned unconditionally, so it stays false unless Inflect was set.
			t.Inflected = _inflect;
			// Only the inflection style's single color is used, taken by GetColor from its first
			// builder.
			if(_inflectionStyle != null)
				t.InflectionColor = _inflectionStyle.GetColor();
			if(_inflectionIndexSet)
				t.InflectionIndex = _inflectionIndex;
			if(_spreadByPartSet)
			{
				// Code 0 sets both color and size spreading, 1 only color, 16 and 32 only size;
				// other codes change nothing.
				switch(_spreadByPart)
				{
				case 0:
					t.ColorSpreadBy = ColorSpreadMethod.Both;
					t.SizeSpreadBy = SizeSpreadMethod.Both;
					break;
				case 1:
					t.ColorSpreadBy = ColorSpreadMethod.FillGraph;
					break;
				case 16:
					t.SizeSpreadBy = SizeSpreadMethod.LineGraph;
					break;
				case 32:
					t.SizeSpreadBy = SizeSpreadMethod.FontSize;
					break;
				}
			}
			// Recompute runs while events are still suppressed, so the theme is complete before it
			// raises changes and is appended.
			t.Recompute();
			t.SuppressThemeChangedEvents = false;
			_layer.Modifiers.Append(t);
		}

		public int Distribution
		{
			set 
			{
				_distributionSet = true;
				_distribution = value;
			}
		}
		public string QuantileExpression
		{
			set {_quantileExpression = value;}
		}
		public bool Inflect
		{
			set {_inflect = value;}
		}

		public int InflectionIndex
		{
			set 
			{
				_inflectionIndexSet = true;
				_inflectionIndex = value;
			}
		}
		public IBinStyle InflectionStyle
		{
			get 
			{
				if(_inflectionStyle == null)
					_inflectionStyle = new BinStyle();
				return _inflectionStyle;
			}
		}
		public double Round
		{
			set 
			{
				_roundSet = true;
				_round = value;
			}
		}

		public int SpreadByPart
		{
			set 
			{
				_spreadByPartSet = true;
				_spreadByPart = value;
			}
		}
	}
}
