/*
 * Gathers individual-value theme settings for a feature layer and in Execute builds the theme,
 * copies each bin's value and style by index, applies the optional settings, recomputes bins and
 * styles and appends the theme to the layer's modifiers. Optional settings carry a flag set by
 * their setter so unset ones keep the theme's defaults, and the class is its own hidden-options
 * object.
 */
using TeltaTro.Mapping;
using TeltaTro.Mapping.Thematics;

namespace TeltaTro.MapBasic.Engine
{
	public partial class CreateValuesThemeTask : ICreateValuesThemeTask, IThemeHiddenOptions
	{
		private string					_expression;
		private string					_alias;
		private IValueBin[]				_values;
		private FeatureLayer			_layer;
		private StylePart 				_applyStylePart;
		private bool 					_applySet = false;
		private BinStyle				_allOthersBinStyle;
		private double					_ignoreValue;
		private bool					_ignoreValueSet;
		private bool					_ignoreEmptyStrings;
		private bool					_ignoreEmptyStringsSet;

		public CreateValuesThemeTask(FeatureLayer layer)
		{
			_layer = layer;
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
		/// Executes this instance of <see cref="CreateValuesThemeTask"/>.
		/// </summary>
		public void Execute()
		{
			IndividualValueTheme ivt = new IndividualValueTheme(_layer, _expression, _alias, _values.Length);
			ivt.SuppressThemeChangedEvents = true;
			if(_values != null)
			{
				// The loop stops at the shorter of the value array and the theme's bin list.
				for(int i = 0; i < _values.Length && i < ivt.Bins.Count; i++)
				{
					ValueBin vb = _values[i] as ValueBin;
					ivt.Bins[i].Value = vb.Value;
					ivt.Bins[i].Style = (vb.Style as BinStyle).CreateCompositeStyle();
				}
			}
			if(_allOthersBinStyle != null)
                ivt.AllOthersBin.Style = _allOthersBinStyle.CreateCompositeStyle();
			if(_ignoreValueSet)
			{
                ivt.NumericNull = _ignoreValue;
                ivt.HasNumericNull = true;
			}
			if(_ignoreEmptyStringsSet)
			    ivt.AllowEmptyString = !_ignoreEmptyStrings;
			if(_applySet)
			    ivt.ApplyStylePart = _applyStylePart;
			// Bins are recomputed before styles, both while change events are still suppressed.
			ivt.RecomputeBins();
		    ivt.RecomputeStyles();
			ivt.SuppressThemeChangedEvents = false;
			_layer.Modifiers.Append(ivt);
		}
		public int ValuesCount
		{
			set 
			{
				IValueBin[] values = _values;
				// Existing bins are kept by index and new ValueBins fill any added slots, e.g.
				// going from 2 to 4 keeps bins 0 and 1 and adds two.
				_values = new ValueBin[value];
				for(int i = 0; values != null && i < value && i < values.Length; i++)
					_values[i] = values[i];
				for(int i = (values != null ? values.Length : 0); i < value; i++)
					_values[i] = new ValueBin();
			}
		}
		public IValueBin[] Values
		{
			get {return _values;}
		}
		public StylePart ApplyStylePart
		{
			set 
			{
				_applySet = true;
				_applyStylePart = value;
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
		public double IgnoreValue
		{
			set 
			{
				_ignoreValueSet = true;
				_ignoreValue = value;
			}
		}
		public bool IgnoreEmptyStrings
		{
			set 
			{
				_ignoreEmptyStringsSet = true;
				_ignoreEmptyStrings = value;
			}
		}
		public IThemeHiddenOptions HiddenOptions
		{
			get {return this;}
		}
	}
}
