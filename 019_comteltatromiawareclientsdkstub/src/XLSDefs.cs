/*
 * Maps the xls-side map context to XML: a named type with a spatial reference, a layer list and a
 * bounding box. It also maps the layer, label, font, theme, legend and preference types that those
 * layers reference. The layer base type lists named, dynamic and info layers as includes, so
 * fields typed as that base can carry any of them through xsi:type. Themes choose styles by
 * individual value or by ranges with break points. Dynamic layers hold property sets that can
 * embed a filter from the mxp model. Optional enum and bool attributes use the Specified pattern
 * or a DefaultValue so they can be left out of the output.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    /// <summary>
    /// Layers are written as unwrapped repeated Layer elements followed by the bounding box, with
    /// name and srsName as attributes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class BaseteltaTroType {
        
        [System.Xml.Serialization.XmlElementAttribute("Layer")]
        public LayerInfoType[] Layer;
        
        public EnvelopeType BBoxContext;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string srsName;
    }
    
    /// <summary>
    /// The three includes let a field typed as this base hold a named, dynamic or info layer, which
    /// is written with xsi:type. The schema name of this type is LayerEx.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NamedLayerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicLayerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LayerInfoType))]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LayerEx", Namespace="http://www.teltatro.com/xls")]
    public class LayerExType {
        
        public StyleType Style;
        
        public LabelType Label;
        
        public ZoomRangeType DisplayRange;
        
        /// <summary>
        /// The feature theme and the label theme share one type and differ only by element name.
        /// </summary>
        public ThemeType FeatureTheme;
        
        public ThemeType LabelTheme;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string autoLabel;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool enabled;
        
        /// <summary>
        /// enabled appears in the output only while this flag is true, and reading sets the flag
        /// when the attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enabledSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class LayerInfoType : LayerExType {
        
        /// <summary>
        /// The subclass adds its own BBoxContext and srsName, and its elements follow the inherited
        /// ones in the output.
        /// </summary>
        public FeatureCollectionMetaDataType FeatureCollectionMetaDataType;
        
        public EnvelopeType BBoxContext;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string srsName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool rasterLayer;
        
        /// <summary>
        /// This follows the same Specified rule as enabled: rasterLayer is written only while this
        /// flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rasterLayerSpecified;
    }
    
    /// <summary>
    /// Unlike its neighbours, this style type is qualified in the opengis xls namespace. Both of
    /// its members are plain strings, so the style content is carried as text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class StyleType {
        
        public string Name;
        
        public string StyleContent;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class LabelType {
        
        public LabelTextType Text;
        
        public LabelPositionType Position;
        
        public ZoomRangeType DisplayRange;
        
        /// <summary>
        /// The priorities are strings that the serializer maps to xsd:integer, not C# ints.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string intragroupPriority;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LabelMultilineModeType multilineMode;
        
        /// <summary>
        /// multilineMode is an enum attribute that is written only while this flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool multilineModeSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string priority;
        
        /// <summary>
        /// With DefaultValue(false), the serializer leaves the attribute out while it is false.
        /// Plain bools such as italic below are always written instead.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool duplicate = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool overlap = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class LabelTextType {
        
        public string Expression;
        
        public FontType Font;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class FontType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string family;
        
        /// <summary>
        /// The font size is an integer-typed string, and the colours are free strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string size;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FGcolor;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BGcolor;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public StyleFilterEffectType BGmode;
        
        /// <summary>
        /// BGmode is written only while this flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BGmodeSpecified;
        
        /// <summary>
        /// These three bools have no DefaultValue, so each one is always written, as false unless
        /// it is set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool italic = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bold = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool underline = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class LabelPositionType {
        
        /// <summary>
        /// Offset is a free string element, and each enum attribute for mode and alignment has its
        /// own Specified flag.
        /// </summary>
        public string Offset;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LabelGeometryModeType mode;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public VerticalAlignmentType vertical;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool verticalSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public HorizontalAlignmentType horizontal;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horizontalSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool rotate = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool alongPath = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class ZoomRangeType {
        
        /// <summary>
        /// Both zoom bounds and the unit are value types with no omit rule, so all three attributes
        /// are always written. An unset range writes 0 and 0 along with the unit's default value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double minZoom;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maxZoom;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DistanceUnitType unit;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class ThemeType {
        
        /// <summary>
        /// Three theme kinds sit side by side, and each non-null one is written in this order.
        /// </summary>
        public ThemeStyleType OverrideTheme;
        
        public RangedThemeType RangedTheme;
        
        public IndividualValueThemeType IndividualValueTheme;
    }
    
    /// <summary>
    /// A field of this type can hold an individual value style, which is written with xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IndividualValueStyleType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class ThemeStyleType {
        
        public FontType Font;
        
        public StyleType Style;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class IndividualValueStyleType : ThemeStyleType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string individualValue;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class RangedThemeType {
        
        public LinearSpreaderType Gradation;
        
        /// <summary>
        /// Break points reuse the individual value style, so each one carries a value and a
        /// description beside its font and style.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("BreakPoint")]
        public IndividualValueStyleType[] BreakPoint;
        
        public LegendType Legend;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string column;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class LinearSpreaderType {
        
        public ThemeStyleType BeginStyle;
        
        public ThemeStyleType EndStyle;
        
        /// <summary>
        /// number is an integer-typed string attribute. The begin and end styles are full theme
        /// styles that can hold individual value styles.
        /// </summary>
        public DistributionType Type;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string number;
    }
    
    /// <summary>
    /// A legend field can hold the multi-row subclass, which adds repeated Keys elements and is
    /// written with xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiRowContentType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class LegendType {
        
        public string Title;
        
        public FontType TitleStyle;
        
        public FontType KeyStyle;
        
        /// <summary>
        /// The legend width and height are integer-typed strings, while format and BGcolor are free
        /// strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string width;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string height;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string format;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BGcolor;
        
        /// <summary>
        /// transparent is always written, and geometryType and labelOrder use Specified flags.
        /// content defaults to URL and, since it has no DefaultValue, is always written too.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool transparent = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LegendGeometryType geometryType;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool geometryTypeSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public LegendLabelOrderType labelOrder;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool labelOrderSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public presentationContentType content = presentationContentType.URL;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class MultiRowContentType : LegendType {
        
        [System.Xml.Serialization.XmlElementAttribute("Keys")]
        public LegendKeyType[] Keys;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class LegendKeyType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string layerName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string descriptionColumn;
        
        /// <summary>
        /// namedLayer is a plain bool, so it is always written as an attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool namedLayer;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class IndividualValueThemeType {
        
        /// <summary>
        /// The styles repeat as unwrapped IndividualValueStyle elements, and column is written as
        /// an attribute.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("IndividualValueStyle")]
        public IndividualValueStyleType[] IndividualValueStyle;
        
        public LegendType Legend;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string column;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class NamedLayerType : LayerExType {
        
        /// <summary>
        /// Named and dynamic layers both add an integer-typed order string and a compositeRendering
        /// flag that is always written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string order;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool compositeRendering = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class DynamicLayerType : LayerExType {
        
        public LayerPreferencesType LayerPreferences;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        /// <summary>
        /// order is an integer-typed string here as well, and type is a free string.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string order;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool compositeRendering = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class LayerPreferencesType {
        
        /// <summary>
        /// Property sets are unwrapped repeated elements, while runtime properties sit inside a
        /// RuntimePropertyList wrapper as RuntimeProperty items.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PropertySet")]
        public LayerPropertySetType[] PropertySet;
        
        [System.Xml.Serialization.XmlArrayAttribute("RuntimePropertyList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("RuntimeProperty", IsNullable=false)]
        public RuntimePropertyType[] RuntimePropertyList;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class LayerPropertySetType {
        
        [System.Xml.Serialization.XmlElementAttribute("Property")]
        public LayerPropertyType[] Property;
        
        [System.Xml.Serialization.XmlElementAttribute("GeometryProperty")]
        public GeometryPropertyType[] GeometryProperty;
        
        /// <summary>
        /// The filter is qualified in the mxp namespace and typed as the abstract base, so its
        /// concrete kind is carried as xsi:type. A null filter is left out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teltatro.com/mxp")]
        public AbstractMXPFilterType _Filter;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class LayerPropertyType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        /// <summary>
        /// The property's value is the element text, and name and type are attributes.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class GeometryPropertyType {
        
        /// <summary>
        /// Each geometry kind is a GML-qualified child element. A property can hold several of them
        /// at once, and each is written when it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public EnvelopeType Envelope;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public LineStringType LineString;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public MultiPolygonType MultiPolygon;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public PointType Point;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public PolygonType Polygon;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class AvailableNamedLayerType {
        
        /// <summary>
        /// An available named layer is described only by its bounding box and a name attribute.
        /// </summary>
        public EnvelopeType BBoxContext;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }
}
