/*
 * Describes a layer referred to by name and converts it into a NamedLayerType stub, together with
 * the style, label and theme settings inherited from GenericLayer.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
	
	/// <summary>
	/// Defines the attributes of a NamedLayer
	/// </summary>
	[Serializable]
	public class NamedLayer : com.teltatro.miaware.clientsdk.services.presentation.GenericLayer
	{
		public NamedLayer(){}
		public NamedLayer(string name){ this.LayerName = name; }

		private int  m_order;

		public virtual int Order	{ get{ return (m_order == null) ? 0 : m_order;  } set{ m_order = value; } }



		/// <summary>
		/// compositeRendering is written only when this is true, so false leaves the stub field at
		/// its default.
		/// </summary>
		private bool m_hasCompositeRendering = false;


		/// <summary> return whether the composite rendering bit is set for this layer.
		/// </summary>
		///   <returns> boolean value of the composite rendering bit
		/// </returns>		
		public virtual bool hasCompositeRendering { get{ return m_hasCompositeRendering; } set{ m_hasCompositeRendering = value; } }

		public override LayerExType toXLS()
		{
			NamedLayerType lpType = new NamedLayerType();
			if (this.LayerName != null) lpType.name = this.LayerName;
			if (AutoLabel != null) lpType.autoLabel = AutoLabel;
			if (hasCompositeRendering ) lpType.compositeRendering = true;
			// Order is sent as text, e.g. 3 becomes "3".
			if ( Order != null ) lpType.order = Order.ToString();
			if (this.Style != null) lpType.Style = this.Style.toXLS();

			if (this.DisplayRange != null) lpType.DisplayRange = this.DisplayRange.toXLS();
			if (this.Label != null) lpType.Label = this.Label.toXLS();
			if (FeatureTheme != null) lpType.FeatureTheme = FeatureTheme.toXLS();
			if (LabelTheme != null) lpType.LabelTheme = LabelTheme.toXLS();
			// tristate enabled
			if(enabledSpecified)				
			{
				lpType.enabled        = enabled;
				lpType.enabledSpecified = true;
			}
			else
			{
				// With enabledSpecified false the stub marks enabled as absent, so the enabled
				// value itself is not carried over.
				lpType.enabledSpecified = false;
			}
			return lpType;			
		}

	}
}
