/*
 * Converts between the service's LayerExType stub and this GenericLayer-based layer object. The
 * stub constructor copies the name and auto-label flag and wraps each nested stub part (style,
 * display range, label, feature theme and label theme) in its SDK counterpart. The two toXLS
 * overloads reverse this, either into a new NamedLayerType or into a stub the caller supplies.
 * Nested parts that are null are skipped in both directions, and enabled travels only together
 * with its Specified flag.
 */
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	/// <summary> Class for exposing service layer extension.</summary>
	public class LayerExtension : GenericLayer
	{
		/// <summary> Constructor</summary>
		public LayerExtension()
		{
		}

		/// <summary>Constructor</summary>
		/// <param name="name">Registered name of the layer
		/// </param>
		public LayerExtension(string name):base()
		{
			LayerName = name;
		}

		/// <summary> Constructs a new LayerExtension object from a LayerExType object</summary>
		/// <param name="xlsLE"></param>
		public LayerExtension(LayerExType xlsLE)
		{
			if(xlsLE != null)
			{
				LayerName = xlsLE.name;
				AutoLabel = xlsLE.autoLabel;
				if(xlsLE.Style != null) this.Style = new Style(xlsLE.Style);
				if(xlsLE.DisplayRange != null) this.DisplayRange = new DisplayRange(xlsLE.DisplayRange);
				if(xlsLE.Label != null) this.Label = new Label(xlsLE.Label);
				// Only one theme kind is kept. OverrideTheme is checked before RangedTheme, and
				// RangedTheme before IndividualValueTheme, so a stub that carries several keeps
				// only the first one present.
				if(xlsLE.FeatureTheme != null)
				{
					if(xlsLE.FeatureTheme.OverrideTheme != null)
					{
						FeatureTheme = new OverrideTheme(new ThemeStyle(xlsLE.FeatureTheme.OverrideTheme));
					}
					else if(xlsLE.FeatureTheme.RangedTheme != null)
					{
						FeatureTheme = new RangedTheme(xlsLE.FeatureTheme.RangedTheme);
					}
					else if(xlsLE.FeatureTheme.IndividualValueTheme != null)
					{
						FeatureTheme = new IndividualTheme(xlsLE.FeatureTheme.IndividualValueTheme);
					}
				}
				if(xlsLE.LabelTheme != null)
				{
					if(xlsLE.LabelTheme.OverrideTheme != null)
					{
						LabelTheme = new OverrideTheme(new ThemeStyle(xlsLE.LabelTheme.OverrideTheme));
					}
					else if(xlsLE.LabelTheme.RangedTheme != null)
					{
						LabelTheme = new RangedTheme(xlsLE.LabelTheme.RangedTheme);
					}
					else if(xlsLE.LabelTheme.IndividualValueTheme != null)
					{
						LabelTheme = new IndividualTheme(xlsLE.LabelTheme.IndividualValueTheme);
					}
				}
				// enabledSpecified mirrors the stub so that a later toXLS sends enabled only when
				// the reply carried it. Otherwise an unset false would look like an explicit one.
				if(xlsLE.enabledSpecified)
				{
					this.enabled = xlsLE.enabled;
					this.enabledSpecified = true;
				}
				else
				{
					this.enabledSpecified = false;
				}
			}
		}

		/// <summary> Creates the XLS version of the class</summary>
		/// <returns></returns>
		public override LayerExType toXLS()
		{
			 // The result is a NamedLayerType, handed back through the LayerExType return type.
			 NamedLayerType toReturn = new NamedLayerType();
			 if(LayerName != null) toReturn.name = this.LayerName;
			 if(AutoLabel != null) toReturn.autoLabel =  AutoLabel;
			 if(Style != null) toReturn.Style = this.Style.toXLS();
			 if(DisplayRange != null) toReturn.DisplayRange = this.DisplayRange.toXLS();
			 if(Label != null) toReturn.Label = this.Label.toXLS();
			 if(FeatureTheme != null) toReturn.FeatureTheme = FeatureTheme.toXLS();
			 if(LabelTheme != null) toReturn.LabelTheme = LabelTheme.toXLS();
			 if(enabledSpecified)
			{
				toReturn.enabled = this.enabled;
				toReturn.enabledSpecified = true;
			}
			else
			{
				toReturn.enabledSpecified = false;
			}
			
			return toReturn;
		}

		/// <summary> Creates the XLS version of the class</summary>
		/// <param name="xlsLayerEx"></param>
		/// <returns>LayerExType</returns>
		public virtual LayerExType toXLS(LayerExType xlsLayerEx)
		{
			// Fills the caller's stub in place and returns that same instance, so xlsLayerEx must
			// not be null. Fields whose SDK value is null keep whatever the stub already held, but
			// enabledSpecified is always overwritten.
			if(LayerName != null) xlsLayerEx.name = this.LayerName;
			if(AutoLabel != null) xlsLayerEx.autoLabel =  AutoLabel;
			if(Style != null) xlsLayerEx.Style = this.Style.toXLS();
			if(DisplayRange != null) xlsLayerEx.DisplayRange = this.DisplayRange.toXLS();
			if(Label != null) xlsLayerEx.Label = this.Label.toXLS();
			if(FeatureTheme != null) xlsLayerEx.FeatureTheme = FeatureTheme.toXLS();
			if(LabelTheme != null) xlsLayerEx.LabelTheme = LabelTheme.toXLS();
			if(enabledSpecified)
			{
				xlsLayerEx.enabled = this.enabled;
				xlsLayerEx.enabledSpecified = true;
			}
			else
			{
				xlsLayerEx.enabledSpecified = false;
			}
			
			return xlsLayerEx;
		}	 
	}
}
