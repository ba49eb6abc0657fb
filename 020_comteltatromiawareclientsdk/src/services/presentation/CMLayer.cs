/*
 * Describes a content-manager map layer and converts it into the stub DynamicLayerType that the
 * presentation service sends. Callers build it with a non-empty content path, then set filters,
 * runtime properties and display settings through plain properties, and toXLS reads them all at
 * the end. toXLS puts the content path and the names of the chosen attribute and spatial filters
 * into a Content property set. The filters themselves fill two further property sets, so the names
 * in the first set point at the sets that follow. An inline filter with both a name and an
 * expression wins over the named attribute filter or the SpatialFilter object.
 */
using System;
using System.Collections;
using stub = com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.dac.expr;

using com.teltatro.miaware.clientsdk.dac.expr.impl;

namespace com.teltatro.miaware.clientsdk.services.presentation
{
    /// <summary>
    /// Content Manager Layer
    /// 
    /// </summary>

    public class CMLayer : GenericLayer
    {
        /// <summary>
        /// default CMLayer Name
        /// </summary>
        public const String CM_LAYER_NAME = "ContentManager";

        /// <summary>
        /// initial CMLayer type
        /// </summary>        
        public const String CM_LAYER_TYPE = "CMLayer";

        /// <summary>
        /// content path
        /// </summary>        
        public const String CONTENT_PATH = "ContentPath";

        /// <summary>
        /// attribute filter layer prefernces property name
        /// </summary>        
        public const String ATTRIBUTE_FILTER = "AttributeFilterName";

        /// <summary>
        /// spatial filetr layer prefernces property name
        /// </summary>        
        public const String SPATIAL_FILTER = "SpatialFilterName";


        /// <summary>
        /// Content layer prefernces property name
        /// </summary>        
        public const String CONTENT = "Content";

        /// <summary>
        /// Geometry attribute layer prefernces property name
        /// </summary>        
        public const String GEOMETRY = "Geometry";

        /// <summary>
        /// Radius Distance value layer prefernces property name
        /// </summary>        
        public const String DISTANCE_VALUE = "DistanceValue";

        /// <summary>
        /// Radius Unit layer prefernces property name
        /// </summary>        
        public const String DISTANCE_UNIT = "DistanceUnit";

        /// <summary>
        /// max candidate features for each rendering layer prefernces property name
        /// </summary>
        public const String MAX_CANDIDATES = "MaxCandidate";

        private int m_order;
        private string m_contentPath;
        private string m_attributeFilterName;
        private Property[] m_attributeProperties;
        /// <summary>
        /// Starts false, and toXLS writes compositeRendering only when this is true, so the stub
        /// keeps its own default otherwise.
        /// </summary>
        private bool m_isCompositeRendering = false;
        /// <summary>
        /// Fallback spatial filter, used only when no named inline spatial filter is set; toXLS
        /// serializes it through its own toXLS into the third property set and names it in the
        /// Content set.
        /// </summary>
        private SpatialFilter m_spatialFilter;
        /// <summary>
        /// Inline attribute filter expression, used only together with a non-null
        /// AttributeInlineFilterName, and then it replaces the named attribute filter and its
        /// properties.
        /// </summary>
        private IFilter m_attributeInlineFilter;
        private String m_attributeInlineFilterName;

        private IFilter m_spatialInlineFilter;
        private String m_spatialInlineFilterName;

        /// <summary>
        /// Name/value pairs that toXLS copies into RuntimeProperty entries; a null or empty array
        /// sends none.
        /// </summary>
        private Property[] m_runtimePropertyList;

        public CMLayer(String contentPath)
        {
            // A null or empty path throws miAwareException, and a valid one also turns
            // autolabelling on, which toXLS sends as autoLabel.
            if (contentPath != null && contentPath.Length > 0)
            {
                this.ContentPath = contentPath;
                AutoLabel = "on";
            }
            else
                throw new miAwareException("Invalid ContentPath");

        }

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

        public virtual bool IsCompositeRendering
        {

            get
            {
                return this.m_isCompositeRendering;
            }

            set
            {
                this.m_isCompositeRendering = value;
            }
        }

        public virtual String ContentPath
        {
            get
            {
                return this.m_contentPath;
            }

            set
            {
                this.m_contentPath = value;
            }
        }


        public virtual String AttributeFilterName
        {
            get
            {
                return this.m_attributeFilterName;
            }

            set
            {
                this.m_attributeFilterName = value;
            }
        }

        public virtual Property[] AttributeFilterProperties
        {
            get
            {
                return this.m_attributeProperties;
            }
            set
            {
                this.m_attributeProperties = value;
            }
        }

        /// <summary>
        /// toXLS emits the named attribute filter only when both values are non-null; an empty
        /// properties array still gives a named set with no properties.
        /// </summary>
        public void setAttributeFilter(String attributeFilterName, Property[] attributeProperties)
        {
            this.AttributeFilterName = attributeFilterName;
            this.AttributeFilterProperties = attributeProperties;
        }

        public virtual SpatialFilter SpatialFilter
        {
            get
            {
                return this.m_spatialFilter;
            }

            set
            {
                this.m_spatialFilter = value;
            }
        }

        public virtual IFilter AttributeInlineFilter
        {
            get
            {
                return this.m_attributeInlineFilter;
            }

            set
            {
                this.m_attributeInlineFilter = value;
            }
        }

        public virtual String AttributeInlineFilterName
        {
            get
            {
                return this.m_attributeInlineFilterName;
            }

            set
            {
                this.m_attributeInlineFilterName = value;
            }
        }

        public virtual IFilter SpatialInlineFilter
        {
            get
            {
                return this.m_spatialInlineFilter;
            }

            set
            {
                this.m_spatialInlineFilter = value;
            }
        }

        public virtual String SpatialInlineFilterName
        {
            get
            {
                return this.m_spatialInlineFilterName;
            }

            set
            {
                this.m_spatialInlineFilterName = value;
            }
        }

        public virtual Property[] RuntimePropertyList
        {
            get
            {
                return this.m_runtimePropertyList;
            }

            set
            {
                this.m_runtimePropertyList = value;
            }
        }

        /// <summary>
        /// Copies the inherited display settings, each only when set, then builds LayerPreferences
        /// from the content path and filters. Each call creates a fresh stub and leaves the layer's
        /// fields unchanged.
        /// </summary>
        public override com.teltatro.miaware.clientsdk.stub.LayerExType toXLS()
        {
            stub.DynamicLayerType xlsLayer = new stub.DynamicLayerType();

            if (AutoLabel != null)
                xlsLayer.autoLabel = AutoLabel;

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

            if (this.enabledSpecified)
            {
                xlsLayer.enabled = enabled;
                xlsLayer.enabledSpecified = true;
            }
            else
            {
                xlsLayer.enabledSpecified = false;
            }

            if (Order != null)
                xlsLayer.order = Order.ToString();

            if (IsCompositeRendering)
                xlsLayer.compositeRendering = true;

            // Without a LayerName the layer is sent as ContentManager, and its type is always
            // CMLayer.
            if (LayerName != null)
                xlsLayer.name = LayerName;
            else
                xlsLayer.name = CM_LAYER_NAME;

            xlsLayer.type = CM_LAYER_TYPE;
            // ContentPath can be cleared through its setter after construction, and then no
            // LayerPreferences are sent at all, so filters and runtime properties are dropped too.
            if (ContentPath != null)
            {
                // Hashtable keys are unique, and the if/else chains below add each key at most
                // once; its enumeration order is not defined, so the properties of the Content set
                // may come out in any order.
                Hashtable ht = new Hashtable();
                ht.Add(CONTENT_PATH, ContentPath);

                // The inline filter needs both its name and its expression, otherwise the named
                // filter is used if it has both a name and a properties array. For example,
                // AttributeInlineFilterName "A" with a null AttributeInlineFilter falls through to
                // AttributeFilterName.
                if (AttributeInlineFilterName != null && AttributeInlineFilter != null)
                    ht.Add(ATTRIBUTE_FILTER, AttributeInlineFilterName);
                else if (AttributeFilterName != null && AttributeFilterProperties != null)
                    ht.Add(ATTRIBUTE_FILTER, AttributeFilterName);

                if (SpatialInlineFilterName != null && SpatialInlineFilter != null)
                    ht.Add(SPATIAL_FILTER, SpatialInlineFilterName);
                else if (this.SpatialFilter != null)
                    ht.Add(SPATIAL_FILTER, this.SpatialFilter.FilterName);


                // Slot 0 is always the Content set, slot 1 the attribute filter and slot 2 the
                // spatial filter, and a slot with no filter stays null in the array sent.
                stub.LayerPropertySetType[] layerPropertySet = new stub.LayerPropertySetType[3];

                layerPropertySet[0] = new stub.LayerPropertySetType();
                layerPropertySet[0].name = CONTENT;

                // ht holds at least the content path here, so this branch always runs; i counts
                // entries as the enumerator advances.
                if (ht.Count > 0)
                {
                    stub.LayerPropertyType[] layerProperty = new stub.LayerPropertyType[ht.Count];
                    System.Collections.IDictionaryEnumerator it = ht.GetEnumerator();

                    for (int i = 0; it.MoveNext(); i++)
                    {
                        layerProperty[i] = new stub.LayerPropertyType();
                        layerProperty[i].name = it.Key.ToString();
                        layerProperty[i].Value = it.Value.ToString();
                    }

                    layerPropertySet[0].Property = layerProperty;
                }
               
                // Repeats the choice made above for the Content set, so this set's name equals the
                // value stored under AttributeFilterName.
                if (AttributeInlineFilterName != null && AttributeInlineFilter != null)
                {
                    layerPropertySet[1] = new stub.LayerPropertySetType();
                    layerPropertySet[1].name = AttributeInlineFilterName;
                    // A conversion failure is rethrown as miAwareException that carries only the
                    // original message, not the inner exception.
                    try
                    {
                        layerPropertySet[1]._Filter = com.teltatro.miaware.clientsdk.dac.expr.impl.FilterConversion.ToFilter(AttributeInlineFilter);
                    }
                    catch (Exception e)
                    {
                        throw new miAwareException("Invalid Attribute Inline Filter " + e.Message);
                    }

                }
                else if (AttributeFilterName != null && AttributeFilterProperties != null)
                {
                    layerPropertySet[1] = new stub.LayerPropertySetType();
                    layerPropertySet[1].name = AttributeFilterName;

                    // An empty properties array still yields a named set, just without Property
                    // entries.
                    if (AttributeFilterProperties.Length > 0)
                    {
                        stub.LayerPropertyType[] layerProperty = new stub.LayerPropertyType[AttributeFilterProperties.Length];

                        for (int i = 0; i < AttributeFilterProperties.Length; i++)
                        {
                            layerProperty[i] = new stub.LayerPropertyType();
                            layerProperty[i].name = AttributeFilterProperties[i].Name;
                            layerProperty[i].Value = AttributeFilterProperties[i].Value;
                        }

                        layerPropertySet[1].Property = layerProperty;
                    }
                }

                if (SpatialInlineFilterName != null && SpatialInlineFilter != null)
                {
                    layerPropertySet[2] = new stub.LayerPropertySetType();
                    layerPropertySet[2].name = SpatialInlineFilterName;
                    try
                    {
                        layerPropertySet[2]._Filter = com.teltatro.miaware.clientsdk.dac.expr.impl.FilterConversion.ToFilter(SpatialInlineFilter);
                    }
                    catch (Exception e)
                    {
                        throw new miAwareException("Invalid Spatial Inline Filter " + e.Message);
                    }
                }
                else if (this.SpatialFilter != null)
                {
                    // The filter builds its own set; for ContainsFilter and DistanceFilter that
                    // set is named with FilterName and carries a Geometry property.
                    layerPropertySet[2] = this.SpatialFilter.toXLS();
                }


                stub.LayerPreferencesType layerPreferences = new stub.LayerPreferencesType();

                // A null or empty list leaves RuntimePropertyList unset in the preferences.
                if (RuntimePropertyList != null && RuntimePropertyList.Length > 0)
                {
                    stub.RuntimePropertyType[] runtimeProperty = new stub.RuntimePropertyType[RuntimePropertyList.Length];

                    for (int i = 0; i < RuntimePropertyList.Length; i++)
                    {
                        runtimeProperty[i] = new stub.RuntimePropertyType();
                        runtimeProperty[i].name = RuntimePropertyList[i].Name;
                        runtimeProperty[i].value = RuntimePropertyList[i].Value;
                    }

                    layerPreferences.RuntimePropertyList = runtimeProperty;
                }

                // The fixed three-slot array is attached even when slots 1 and 2 are null.
                layerPreferences.PropertySet = layerPropertySet;

                xlsLayer.LayerPreferences = layerPreferences;
            }

            return xlsLayer;
        }
    }
}
