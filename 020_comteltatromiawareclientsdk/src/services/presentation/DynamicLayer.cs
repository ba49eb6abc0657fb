/*
 * Describes a dynamic layer of any server-side type and converts it into the stub
 * DynamicLayerType. The LayerPreferences and RuntimeProperties setters both write into one shared
 * LayerPreferences object, which is created on first use of either setter. toXLS serializes that
 * object only if it exists, then copies type, name, order and the inherited display settings, each
 * only when set. Unlike CMLayer, it adds no default name or type.
 */
using System;
using com.teltatro.miaware.clientsdk.common;
using stub = com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
    /// <summary>
    /// Defines content layers for inclusion in a presentation request.
    /// Reference the On-Line ActiveX documentation for more detailed description.
    /// 
    /// </summary>
    public class DynamicLayer : GenericLayer
    {        
        private String m_type;
        private int m_order;

        /// <summary>
        /// Raw property sets last given to the LayerPreferences setter; the getter returns this
        /// array, not the wrapper.
        /// </summary>
        private LayerPropertySet[] m_layerPreferences = null;

        /// <summary>
        /// Wrapper that toXLS sends; it stays null until one of the two setters runs, so a layer
        /// that sets neither sends no LayerPreferences.
        /// </summary>
        private LayerPreferences m_newLayerPreferences = null;

        private Property[] m_runtimePropertyList = null;

        private Boolean m_hasCompositeRendering = false;

        /// <summary>
        /// default constructor
        /// </summary>
        public DynamicLayer()
        {

        }

        /// <summary>
        /// alternative Constructor
        /// </summary>
        public DynamicLayer(String layerName)
        {
            this.LayerName = layerName;
            // Only this constructor turns autolabelling on; the default constructor leaves
            // AutoLabel unset.
            AutoLabel = "on";
        }

        /// <summary>
        /// layer presentation preferences
        /// For TOC kind of application
        /// </summary>
        public virtual LayerPropertySet[] LayerPreferences
        {
            get { return m_layerPreferences; }
            set
            {
                m_layerPreferences = value;
                // Created only when missing, so runtime properties set earlier stay in the same
                // wrapper.
                if (m_newLayerPreferences == null)
                {
                    m_newLayerPreferences = new LayerPreferences();
                }
                // The same array is stored, not a copy, so later edits to its elements show up in
                // the next toXLS.
                m_newLayerPreferences.PropertySet = m_layerPreferences;
            }
        }

        /// <summary>
        /// runtime properties
        /// </summary>
        public Property[] RuntimeProperties
        {
            get { return m_runtimePropertyList; }

            set
            {
                this.m_runtimePropertyList = value;

                if (m_newLayerPreferences == null)
                {
                    m_newLayerPreferences = new LayerPreferences();
                }

                // A null value leaves any runtime list already in the wrapper in place, while the
                // getter then returns null.
                if (m_runtimePropertyList != null)
                {
                    // Each entry is rebuilt as a new Property from its name and value, not by
                    // reusing the caller's objects.
                    m_newLayerPreferences.RuntimePropertyList = new Property[m_runtimePropertyList.Length];

                    for (int i = 0; i < m_runtimePropertyList.Length; i++)
                    {
                        m_newLayerPreferences.RuntimePropertyList[i] = new Property(m_runtimePropertyList[i].Name, m_runtimePropertyList[i].Value);
                    }
                }

            }
        }
        /// <summary>
        /// type of the layer
        /// </summary>
        public virtual String Type
        {
            get
            {
                return m_type;
            }

            set
            {
                m_type = value;
            }
        }

        /// <summary>
        /// order of the layer, use for display precedence
        /// </summary>
        public virtual int Order
        {
            get
            {
                return (m_order == null) ? 0 : m_order;
            }

            set
            {
                this.m_order = value;
            }
        }

        public virtual Boolean hasCompositeRendering
        {

            get
            {
                return this.m_hasCompositeRendering;
            }

            set
            {
                this.m_hasCompositeRendering = value;
            }
        }

        /// <summary>
        /// internal method for service call, DO NOT USE!
        /// </summary>        
        public override com.teltatro.miaware.clientsdk.stub.LayerExType toXLS()
        {

            // Each call builds a fresh stub, with the preferences first and the scalar settings
            // after them.
            stub.DynamicLayerType xlsLayer = new stub.DynamicLayerType();

            if (m_newLayerPreferences != null)
            {
                xlsLayer.LayerPreferences = m_newLayerPreferences.toXLS();
            }

            if (AutoLabel != null)
                xlsLayer.autoLabel = AutoLabel;
            if (Type != null)
                xlsLayer.type = Type;

            // Without a LayerName the name is left unset, unlike CMLayer, which falls back to a
            // default name.
            if (LayerName != null)
                xlsLayer.name = LayerName;

            if (hasCompositeRendering)
                xlsLayer.compositeRendering = true;

            if (Order != null)
                xlsLayer.order = Order.ToString();

            if (Style != null)
                xlsLayer.Style = Style.toXLS();

            if (DisplayRange != null)
                xlsLayer.DisplayRange = DisplayRange.toXLS();

            if (Label != null)
                xlsLayer.Label = this.Label.toXLS();

            if (FeatureTheme != null)
                xlsLayer.FeatureTheme = FeatureTheme.toXLS();

            if (LabelTheme != null)
                xlsLayer.LabelTheme = LabelTheme.toXLS();

            // enabled is sent only when enabledSpecified is true; otherwise the flag is cleared so
            // the serializer leaves enabled out.
            if (this.enabledSpecified)
            {
                xlsLayer.enabled = enabled;
                xlsLayer.enabledSpecified = true;
            }
            else
            {
                xlsLayer.enabledSpecified = false;
            }
            return xlsLayer;
        }
    }
}
