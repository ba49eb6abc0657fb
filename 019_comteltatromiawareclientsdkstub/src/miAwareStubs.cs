/*
 * Defines the classes that XmlSerializer maps to and from XML request and response messages for
 * map portrayal, portray-map capabilities, resource info and iso definitions built from a start
 * point and costs. Types are split between the opengis xls namespace and a teltatro xls namespace.
 * The classes hold only field-backed properties with no logic, and the serializer attributes
 * decide whether each property becomes an XML attribute, a child element, a run of repeated
 * elements, a wrapped list or text content. The Ex subclasses extend opengis base types, and the
 * XmlInclude on each base lets the serializer write and read xsi:type when a subclass instance
 * sits in a base-typed slot. Optional value-typed members are paired with an XmlIgnore'd Specified
 * flag that decides whether they are emitted at all. Field initializers supply the values that
 * absent attributes keep after a read.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class AvailableCountriesType {
    
    /// <summary>
    /// Backs Country; each array entry is written as its own Country element with no wrapper
    /// element around the run.
    /// </summary>
    private AvailableCountryType[] countryField;
    
    /// <summary>
    /// Backs the defaultCountry attribute; a null string writes no attribute at all.
    /// </summary>
    private string defaultCountryField;
    
    /// <summary>
    /// XmlElement on an array makes the entries sibling Country elements directly inside this
    /// type's element, so two entries give two consecutive Country elements and a null array writes
    /// none.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Country")]
    public AvailableCountryType[] Country {
      get {
        return this.countryField;
      }
      set {
        this.countryField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string defaultCountry {
      get {
        return this.defaultCountryField;
      }
      set {
        this.defaultCountryField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class AvailableCountryType {
    
    /// <summary>
    /// Backs the isocc attribute; a null value leaves the attribute out of the element.
    /// </summary>
    private string isoccField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string isocc {
      get {
        return this.isoccField;
      }
      set {
        this.isoccField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class DynamicFilterParameterType {
    
    /// <summary>
    /// Both fields are plain string attributes with no data-type restriction, so any text,
    /// including an empty string, is written unchanged.
    /// </summary>
    private string nameField;
    
    private string typeField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string type {
      get {
        return this.typeField;
      }
      set {
        this.typeField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class DynamicFilterType {
    
    /// <summary>
    /// Backs the repeated parameter elements; these are child elements, while name and type are
    /// attributes on the same DynamicFilter element.
    /// </summary>
    private DynamicFilterParameterType[] parameterField;
    
    private string nameField;
    
    /// <summary>
    /// The enum attribute has no Specified partner, so it is always written; an instance whose type
    /// was never set serializes the enum's zero value.
    /// </summary>
    private DynamicFilterTypeString typeField;
    
    /// <summary>
    /// Each entry becomes its own parameter element; the lowercase name is the XML element name, so
    /// renaming it changes the wire format.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("parameter")]
    public DynamicFilterParameterType[] parameter {
      get {
        return this.parameterField;
      }
      set {
        this.parameterField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public DynamicFilterTypeString type {
      get {
        return this.typeField;
      }
      set {
        this.typeField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContentInfoType))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class PresentationSpatialContentsType {
    
    /// <summary>
    /// XmlInclude on this class lets arrays typed as this class, such as AvailableSpatialContents,
    /// carry ContentInfoType instances, which are then written with an xsi:type marker.
    /// DynamicFilter entries are written first as repeated elements, then BBoxContext, because
    /// XmlSerializer emits child elements in declaration order.
    /// </summary>
    private DynamicFilterType[] dynamicFilterField;
    
    /// <summary>
    /// BBoxContext has no attribute, so it becomes a child element named after the property; a null
    /// reference writes nothing.
    /// </summary>
    private EnvelopeType bBoxContextField;
    
    /// <summary>
    /// ContentPath is an attribute on this element, not a child element, and is omitted when null.
    /// </summary>
    private string contentPathField;
    
    [System.Xml.Serialization.XmlElementAttribute("DynamicFilter")]
    public DynamicFilterType[] DynamicFilter {
      get {
        return this.dynamicFilterField;
      }
      set {
        this.dynamicFilterField = value;
      }
    }
    
    public EnvelopeType BBoxContext {
      get {
        return this.bBoxContextField;
      }
      set {
        this.bBoxContextField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ContentPath {
      get {
        return this.contentPathField;
      }
      set {
        this.contentPathField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class ContentInfoType : PresentationSpatialContentsType {
    
    /// <summary>
    /// Elements declared in this subclass are written after the inherited DynamicFilter and
    /// BBoxContext elements, since base-class members come first. The inherited ContentPath
    /// attribute still sits on the same element.
    /// </summary>
    private FeatureCollectionMetaDataType featureCollectionMetaDataTypeField;
    
    /// <summary>
    /// Backs RuntimeParameterList, which unlike the flat arrays above is written inside a wrapper
    /// element.
    /// </summary>
    private RuntimeParameterType[] runtimeParameterListField;
    
    private string srsNameField;
    
    public FeatureCollectionMetaDataType FeatureCollectionMetaDataType {
      get {
        return this.featureCollectionMetaDataTypeField;
      }
      set {
        this.featureCollectionMetaDataTypeField = value;
      }
    }
    
    /// <summary>
    /// XmlArrayItem gives a wrapper element named RuntimeParameterList holding one RuntimeParameter
    /// element per entry; IsNullable=false keeps null entries from being written with an xsi:nil
    /// marker.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("RuntimeParameter", IsNullable=false)]
    public RuntimeParameterType[] RuntimeParameterList {
      get {
        return this.runtimeParameterListField;
      }
      set {
        this.runtimeParameterListField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string srsName {
      get {
        return this.srsNameField;
      }
      set {
        this.srsNameField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class GridInfoType {
    
    /// <summary>
    /// GridInfoType has the same shape as AvailableBaseMapType plus an srsName attribute: one
    /// BBoxContext child element and string attributes that are dropped when null.
    /// </summary>
    private EnvelopeType bBoxContextField;
    
    private string nameField;
    
    private string srsNameField;
    
    public EnvelopeType BBoxContext {
      get {
        return this.bBoxContextField;
      }
      set {
        this.bBoxContextField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string srsName {
      get {
        return this.srsNameField;
      }
      set {
        this.srsNameField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class AvailableDynamicLayerType {
    
    private string layerTypeField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string layerType {
      get {
        return this.layerTypeField;
      }
      set {
        this.layerTypeField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class AvailableFontType {
    
    private string familyField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string family {
      get {
        return this.familyField;
      }
      set {
        this.familyField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class LayerNameType {
    
    private string nameField;
    
    /// <summary>
    /// Initialized to true with no DefaultValue attribute, so the serializer always writes
    /// returnBounds, and a read of XML without the attribute leaves it true rather than false.
    /// </summary>
    private bool returnBoundsField = true;
    
    /// <summary>
    /// Same rule as returnBounds: always written, and left true when the attribute is missing on
    /// read.
    /// </summary>
    private bool returnMetaDataField = true;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool returnBounds {
      get {
        return this.returnBoundsField;
      }
      set {
        this.returnBoundsField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool returnMetaData {
      get {
        return this.returnMetaDataField;
      }
      set {
        this.returnMetaDataField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class MapNameType {
    
    /// <summary>
    /// MapNameType matches LayerNameType field for field; only the XML type name differs, which
    /// matters when the serializer picks the element schema.
    /// </summary>
    private string nameField;
    
    /// <summary>
    /// True by default and always emitted, because there is no DefaultValue attribute to suppress
    /// it.
    /// </summary>
    private bool returnBoundsField = true;
    
    private bool returnMetaDataField = true;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool returnBounds {
      get {
        return this.returnBoundsField;
      }
      set {
        this.returnBoundsField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool returnMetaData {
      get {
        return this.returnMetaDataField;
      }
      set {
        this.returnMetaDataField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class GridNameType {
    
    /// <summary>
    /// GridNameType carries only name and returnBounds; unlike its siblings it has no
    /// returnMetaData flag to send.
    /// </summary>
    private string nameField;
    
    /// <summary>
    /// Starts true and is always written; an absent attribute on read keeps true.
    /// </summary>
    private bool returnBoundsField = true;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool returnBounds {
      get {
        return this.returnBoundsField;
      }
      set {
        this.returnBoundsField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class ContentNameType {
    
    /// <summary>
    /// ContentNameType repeats the LayerNameType shape; both booleans start true and are always
    /// serialized.
    /// </summary>
    private string nameField;
    
    private bool returnBoundsField = true;
    
    private bool returnMetaDataField = true;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool returnBounds {
      get {
        return this.returnBoundsField;
      }
      set {
        this.returnBoundsField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool returnMetaData {
      get {
        return this.returnMetaDataField;
      }
      set {
        this.returnMetaDataField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class GraduationPropertiesType {
    
    /// <summary>
    /// ReferenceValue is a value type, so it cannot be null; the paired Specified flag alone
    /// decides whether the element appears.
    /// </summary>
    private float referenceValueField;
    
    /// <summary>
    /// Must be set true for ReferenceValue to be written: with ReferenceValue 0.5 and this flag
    /// false, no ReferenceValue element is emitted. On read, XmlSerializer sets the flag true when
    /// the element is present.
    /// </summary>
    private bool referenceValueFieldSpecified;
    
    /// <summary>
    /// Held as a string because the schema type is integer, which has no fixed size; it carries the
    /// digits as text, such as "40", and a null string omits the element.
    /// </summary>
    private string sizeField;
    
    private GraduationMethodsType methodField;
    
    /// <summary>
    /// Controls whether Method is emitted; leaving it false drops the element even when Method
    /// holds a non-zero enum value.
    /// </summary>
    private bool methodFieldSpecified;
    
    public float ReferenceValue {
      get {
        return this.referenceValueField;
      }
      set {
        this.referenceValueField = value;
      }
    }
    
    /// <summary>
    /// XmlIgnore keeps the flag itself out of the XML; XmlSerializer finds it by the name pattern
    /// member name plus Specified.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ReferenceValueSpecified {
      get {
        return this.referenceValueFieldSpecified;
      }
      set {
        this.referenceValueFieldSpecified = value;
      }
    }
    
    /// <summary>
    /// DataType integer maps the schema's unbounded integer to a string, so callers convert to and
    /// from numbers themselves.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string Size {
      get {
        return this.sizeField;
      }
      set {
        this.sizeField = value;
      }
    }

    /// <summary>
    /// Written only when MethodSpecified is true, because enum values can't be null.
    /// </summary>
    public GraduationMethodsType Method {
      get {
        return this.methodField;
      }
      set {
        this.methodField = value;
      }
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MethodSpecified {
      get {
        return this.methodFieldSpecified;
      }
      set {
        this.methodFieldSpecified = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class ChartSizeType {
    
    /// <summary>
    /// Integer-typed element carried as text; null leaves MaxSize out and then GraduationProperties
    /// is the only child.
    /// </summary>
    private string maxSizeField;

    private GraduationPropertiesType graduationPropertiesField;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string MaxSize {
      get {
        return this.maxSizeField;
      }
      set {
        this.maxSizeField = value;
      }
    }
    
    /// <summary>
    /// A null reference omits the GraduationProperties element; when set, it nests under ChartSize
    /// with its own optional members.
    /// </summary>
    public GraduationPropertiesType GraduationProperties {
      get {
        return this.graduationPropertiesField;
      }
      set {
        this.graduationPropertiesField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class ChartColumnType {

    /// <summary>
    /// ColumnName is written as a child element, not an attribute, ahead of FillStyle.
    /// </summary>
    private string columnNameField;

    private StyleType fillStyleField;
    
    public string ColumnName {
      get {
        return this.columnNameField;
      }
      set {
        this.columnNameField = value;
      }
    }
    
    public StyleType FillStyle {
      get {
        return this.fillStyleField;
      }
      set {
        this.fillStyleField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarChartLayerType))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(PieChartLayerType))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class ChartLayerType {
    
    /// <summary>
    /// Backs the repeated Columns elements; the element name is Columns for each single entry, not
    /// a wrapper around them.
    /// </summary>
    private ChartColumnType[] columnsField;
    
    private ZoomRangeType displayRangeField;
    
    private LegendType legendField;
    
    private ChartSizeType chartSizeField;
    
    private StyleType lineStyleField;
    
    /// <summary>
    /// The attributes from here down sit on the chart layer element itself; the fields above become
    /// child elements in declaration order.
    /// </summary>
    private string nameField;
    
    /// <summary>
    /// referenceType has no Specified partner and is always written, so an unset instance sends the
    /// enum's zero value.
    /// </summary>
    private RefLayerType referenceTypeField;
    
    private string referenceLayerField;
    
    /// <summary>
    /// order is an integer-typed attribute held as text; offset below is a plain string with no
    /// integer restriction.
    /// </summary>
    private string orderField;
    
    private string offsetField;
    
    /// <summary>
    /// alignment is emitted only when alignmentSpecified is true; otherwise the attribute is
    /// dropped whatever value it holds.
    /// </summary>
    private ChartPositionType alignmentField;
    
    private bool alignmentFieldSpecified;
    
    /// <summary>
    /// Initialized false with no DefaultValue, so compositeRendering="false" is always written and
    /// an absent attribute reads back as false.
    /// </summary>
    private bool compositeRenderingField = false;
    
    /// <summary>
    /// XmlInclude on this class for BarChartLayerType and PieChartLayerType lets base-typed slots
    /// hold either subclass, which is then tagged with xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Columns")]
    public ChartColumnType[] Columns {
      get {
        return this.columnsField;
      }
      set {
        this.columnsField = value;
      }
    }
    
    public ZoomRangeType DisplayRange {
      get {
        return this.displayRangeField;
      }
      set {
        this.displayRangeField = value;
      }
    }
    
    public LegendType Legend {
      get {
        return this.legendField;
      }
      set {
        this.legendField = value;
      }
    }
    
    public ChartSizeType ChartSize {
      get {
        return this.chartSizeField;
      }
      set {
        this.chartSizeField = value;
      }
    }
    
    public StyleType LineStyle {
      get {
        return this.lineStyleField;
      }
      set {
        this.lineStyleField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public RefLayerType referenceType {
      get {
        return this.referenceTypeField;
      }
      set {
        this.referenceTypeField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string referenceLayer {
      get {
        return this.referenceLayerField;
      }
      set {
        this.referenceLayerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string order {
      get {
        return this.orderField;
      }
      set {
        this.orderField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string offset {
      get {
        return this.offsetField;
      }
      set {
        this.offsetField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public ChartPositionType alignment {
      get {
        return this.alignmentField;
      }
      set {
        this.alignmentField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool alignmentSpecified {
      get {
        return this.alignmentFieldSpecified;
      }
      set {
        this.alignmentFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool compositeRendering {
      get {
        return this.compositeRenderingField;
      }
      set {
        this.compositeRenderingField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class PieChartLayerType : ChartLayerType {
    
    /// <summary>
    /// startAngle has no attribute, so it is a child element, written after the inherited Columns,
    /// DisplayRange, Legend, ChartSize and LineStyle elements.
    /// </summary>
    private AngleType1 startAngleField;
    
    /// <summary>
    /// type and clockwise are each paired with a Specified flag: with clockwise true but
    /// clockwiseSpecified false, the clockwise attribute is left out entirely.
    /// </summary>
    private PieChartTypeType typeField;
    
    private bool typeFieldSpecified;
    
    private bool clockwiseField;
    
    /// <summary>
    /// Set true to send clockwise; after a read it is true only if the clockwise attribute was
    /// present.
    /// </summary>
    private bool clockwiseFieldSpecified;
    
    public AngleType1 startAngle {
      get {
        return this.startAngleField;
      }
      set {
        this.startAngleField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public PieChartTypeType type {
      get {
        return this.typeField;
      }
      set {
        this.typeField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool typeSpecified {
      get {
        return this.typeFieldSpecified;
      }
      set {
        this.typeFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool clockwise {
      get {
        return this.clockwiseField;
      }
      set {
        this.clockwiseField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool clockwiseSpecified {
      get {
        return this.clockwiseFieldSpecified;
      }
      set {
        this.clockwiseFieldSpecified = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class BarChartLayerType : ChartLayerType {
    
    /// <summary>
    /// width is an integer-typed attribute held as text, such as "12"; null omits it.
    /// </summary>
    private string widthField;
    
    private BarChartType typeField;
    
    /// <summary>
    /// Controls emission of the BarChartType type attribute; false drops it even when a non-zero
    /// value is set.
    /// </summary>
    private bool typeFieldSpecified;
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string width {
      get {
        return this.widthField;
      }
      set {
        this.widthField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public BarChartType type {
      get {
        return this.typeField;
      }
      set {
        this.typeField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool typeSpecified {
      get {
        return this.typeFieldSpecified;
      }
      set {
        this.typeFieldSpecified = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class GetResourceInfoRequestType : AbstractRequestParametersType {
    
    /// <summary>
    /// The request holds four flat arrays written after the inherited base members in the order
    /// Basemap, NamedLayer, SpatialContent and GridLayer, one element per entry.
    /// GetResourceInfoResponseType uses the same four element names.
    /// </summary>
    private MapNameType[] basemapField;
    
    private LayerNameType[] namedLayerField;
    
    private ContentNameType[] spatialContentField;
    
    private GridNameType[] gridLayerField;
    
    [System.Xml.Serialization.XmlElementAttribute("Basemap")]
    public MapNameType[] Basemap {
      get {
        return this.basemapField;
      }
      set {
        this.basemapField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("NamedLayer")]
    public LayerNameType[] NamedLayer {
      get {
        return this.namedLayerField;
      }
      set {
        this.namedLayerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("SpatialContent")]
    public ContentNameType[] SpatialContent {
      get {
        return this.spatialContentField;
      }
      set {
        this.spatialContentField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("GridLayer")]
    public GridNameType[] GridLayer {
      get {
        return this.gridLayerField;
      }
      set {
        this.gridLayerField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortrayMapRequestTypeEx))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class PortrayMapRequestType : AbstractRequestParametersType {
    
    /// <summary>
    /// Elements are written as repeated Output, then one Basemap, then repeated Overlay, following
    /// declaration order. PortrayMapRequestTypeEx adds its own layers after these.
    /// </summary>
    private OutputType[] outputField;
    
    /// <summary>
    /// A LayerTypeEx assigned here is serialized with xsi:type, because the XmlInclude on LayerType
    /// registers it.
    /// </summary>
    private LayerType basemapField;
    
    private OverlayType[] overlayField;
    
    [System.Xml.Serialization.XmlElementAttribute("Output")]
    public OutputType[] Output {
      get {
        return this.outputField;
      }
      set {
        this.outputField = value;
      }
    }
    
    public LayerType Basemap {
      get {
        return this.basemapField;
      }
      set {
        this.basemapField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Overlay")]
    public OverlayType[] Overlay {
      get {
        return this.overlayField;
      }
      set {
        this.overlayField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(OutputTypeEx))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class OutputType {
    
    /// <summary>
    /// BBoxContext and CenterContext are separate optional elements; nothing in this class stops
    /// both from being set, and each non-null one is written.
    /// </summary>
    private EnvelopeType bBoxContextField;
    
    private CenterContextType centerContextField;
    
    /// <summary>
    /// width and height are integer-typed attributes held as text, such as "640" and "480"; callers
    /// parse them before doing arithmetic.
    /// </summary>
    private string widthField;
    
    private string heightField;
    
    private string formatField;
    
    /// <summary>
    /// BGcolor is a free string attribute with no format check.
    /// </summary>
    private string bGcolorField;
    
    /// <summary>
    /// transparent is only sent when transparentSpecified is true; on read, the flag shows whether
    /// the attribute was present.
    /// </summary>
    private bool transparentField;
    
    private bool transparentFieldSpecified;
    
    /// <summary>
    /// Initialized to the URL member with no DefaultValue, so content is always written and a fresh
    /// OutputType sends URL unless changed.
    /// </summary>
    private presentationContentType contentField = presentationContentType.URL;
    
    /// <summary>
    /// XmlInclude on OutputType registers OutputTypeEx, so an OutputTypeEx in the Output array is
    /// written with xsi:type.
    /// </summary>
    public EnvelopeType BBoxContext {
      get {
        return this.bBoxContextField;
      }
      set {
        this.bBoxContextField = value;
      }
    }
    
    public CenterContextType CenterContext {
      get {
        return this.centerContextField;
      }
      set {
        this.centerContextField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string width {
      get {
        return this.widthField;
      }
      set {
        this.widthField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string height {
      get {
        return this.heightField;
      }
      set {
        this.heightField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string format {
      get {
        return this.formatField;
      }
      set {
        this.formatField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string BGcolor {
      get {
        return this.bGcolorField;
      }
      set {
        this.bGcolorField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool transparent {
      get {
        return this.transparentField;
      }
      set {
        this.transparentField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool transparentSpecified {
      get {
        return this.transparentFieldSpecified;
      }
      set {
        this.transparentFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public presentationContentType content {
      get {
        return this.contentField;
      }
      set {
        this.contentField = value;
      }
    }
  }

  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class OutputTypeEx : OutputType {
    
    /// <summary>
    /// Elements declared here are qualified with the teltatro namespace and follow the inherited
    /// BBoxContext and CenterContext elements. The inherited attributes share the same element with
    /// the ones below.
    /// </summary>
    private ScreenContextType screenContextField;
    
    private CartographicLegendType cartographicLegendField;
    
    private ScaleBarType scaleBarField;
    
    private VRMLContextType vRMLContextField;
    
    private WBMPContextType wBMPContextField;
    
    /// <summary>
    /// zoomLevelUnit is emitted only when zoomLevelUnitSpecified is true.
    /// </summary>
    private DistanceUnitType zoomLevelUnitField;
    
    private bool zoomLevelUnitFieldSpecified;
    
    /// <summary>
    /// antialiasing follows the same rule: its Specified flag must be true for the attribute to be
    /// written.
    /// </summary>
    private bool antialiasingField;
    
    private bool antialiasingFieldSpecified;
    
    /// <summary>
    /// Starts as "off" with no DefaultValue, so returnZoomLevel="off" is always sent unless the
    /// string is changed; setting it to null omits the attribute.
    /// </summary>
    private string returnZoomLevelField = "off";
    
    /// <summary>
    /// Starts at Inner and, having no Specified partner or DefaultValue, is always written.
    /// </summary>
    private ZoomRadiusType radiusTypeField = ZoomRadiusType.Inner;
    
    public ScreenContextType ScreenContext {
      get {
        return this.screenContextField;
      }
      set {
        this.screenContextField = value;
      }
    }
    
    public CartographicLegendType CartographicLegend {
      get {
        return this.cartographicLegendField;
      }
      set {
        this.cartographicLegendField = value;
      }
    }
    
    public ScaleBarType ScaleBar {
      get {
        return this.scaleBarField;
      }
      set {
        this.scaleBarField = value;
      }
    }
    
    public VRMLContextType VRMLContext {
      get {
        return this.vRMLContextField;
      }
      set {
        this.vRMLContextField = value;
      }
    }
    
    public WBMPContextType WBMPContext {
      get {
        return this.wBMPContextField;
      }
      set {
        this.wBMPContextField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public DistanceUnitType zoomLevelUnit {
      get {
        return this.zoomLevelUnitField;
      }
      set {
        this.zoomLevelUnitField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool zoomLevelUnitSpecified {
      get {
        return this.zoomLevelUnitFieldSpecified;
      }
      set {
        this.zoomLevelUnitFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool antialiasing {
      get {
        return this.antialiasingField;
      }
      set {
        this.antialiasingField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool antialiasingSpecified {
      get {
        return this.antialiasingFieldSpecified;
      }
      set {
        this.antialiasingFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string returnZoomLevel {
      get {
        return this.returnZoomLevelField;
      }
      set {
        this.returnZoomLevelField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public ZoomRadiusType radiusType {
      get {
        return this.radiusTypeField;
      }
      set {
        this.radiusTypeField = value;
      }
    }
  }

  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class ScreenContextType {
    
    /// <summary>
    /// ScreenContext carries BBoxContext and ScreenCenterContext as optional child elements, each
    /// omitted when null.
    /// </summary>
    private EnvelopeType bBoxContextField;
    
    private ScreenCenterContextType screenCenterContextField;
    
    public EnvelopeType BBoxContext {
      get {
        return this.bBoxContextField;
      }
      set {
        this.bBoxContextField = value;
      }
    }
    
    public ScreenCenterContextType ScreenCenterContext {
      get {
        return this.screenCenterContextField;
      }
      set {
        this.screenCenterContextField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class ScreenCenterContextType {
    
    private PointType centerPointField;
    
    /// <summary>
    /// ZoomFactor is a double element emitted only when ZoomFactorSpecified is true; a value of 2.0
    /// with the flag false produces no element.
    /// </summary>
    private double zoomFactorField;
    
    private bool zoomFactorFieldSpecified;
    
    /// <summary>
    /// Radius follows ZoomFactor in the output and is omitted when null.
    /// </summary>
    private RadiusType radiusField;
    
    public PointType CenterPoint {
      get {
        return this.centerPointField;
      }
      set {
        this.centerPointField = value;
      }
    }
    
    public double ZoomFactor {
      get {
        return this.zoomFactorField;
      }
      set {
        this.zoomFactorField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ZoomFactorSpecified {
      get {
        return this.zoomFactorFieldSpecified;
      }
      set {
        this.zoomFactorFieldSpecified = value;
      }
    }
    
    public RadiusType Radius {
      get {
        return this.radiusField;
      }
      set {
        this.radiusField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class CartographicLegendType {
    
    /// <summary>
    /// LegendURI is one optional child element, followed by zero or more LegendContent elements.
    /// </summary>
    private LegendURIType legendURIField;
    
    private MultiRowContentType[] legendContentField;
    
    public LegendURIType LegendURI {
      get {
        return this.legendURIField;
      }
      set {
        this.legendURIField = value;
      }
    }
    
    /// <summary>
    /// Each MultiRowContentType entry is its own LegendContent element with no wrapper.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("LegendContent")]
    public MultiRowContentType[] LegendContent {
      get {
        return this.legendContentField;
      }
      set {
        this.legendContentField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class LegendURIType {
    
    /// <summary>
    /// title, width, height and format become attributes, and Value becomes the element's text. For
    /// example, width "100" and Value "img.png" give a LegendURI element with width="100" whose
    /// content is img.png.
    /// </summary>
    private string titleField;
    
    /// <summary>
    /// width and height are integer-typed attribute strings; null drops them.
    /// </summary>
    private string widthField;
    
    private string heightField;
    
    private string formatField;
    
    private string valueField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string title {
      get {
        return this.titleField;
      }
      set {
        this.titleField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string width {
      get {
        return this.widthField;
      }
      set {
        this.widthField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string height {
      get {
        return this.heightField;
      }
      set {
        this.heightField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string format {
      get {
        return this.formatField;
      }
      set {
        this.formatField = value;
      }
    }
    
    /// <summary>
    /// XmlText makes Value the text content of the LegendURI element instead of a child element.
    /// </summary>
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value {
      get {
        return this.valueField;
      }
      set {
        this.valueField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class ScaleBarType {
    
    /// <summary>
    /// Font is the only child element of ScaleBar; everything else below is an attribute.
    /// </summary>
    private FontType fontField;
    
    private string widthField;
    
    private string heightField;
    
    private string formatField;
    
    private string bGcolorField;
    
    /// <summary>
    /// unit is written only when unitSpecified is true.
    /// </summary>
    private DistanceUnitType unitField;
    
    private bool unitFieldSpecified;
    
    /// <summary>
    /// interval is an integer-typed attribute held as text.
    /// </summary>
    private string intervalField;
    
    /// <summary>
    /// Unlike OutputType.transparent, this one has no Specified flag and starts false, so
    /// transparent="false" is always sent.
    /// </summary>
    private bool transparentField = false;
    
    /// <summary>
    /// Starts at URL and is always written, the same as OutputType.content.
    /// </summary>
    private presentationContentType contentField = presentationContentType.URL;
    
    public FontType Font {
      get {
        return this.fontField;
      }
      set {
        this.fontField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string width {
      get {
        return this.widthField;
      }
      set {
        this.widthField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string height {
      get {
        return this.heightField;
      }
      set {
        this.heightField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string format {
      get {
        return this.formatField;
      }
      set {
        this.formatField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string BGcolor {
      get {
        return this.bGcolorField;
      }
      set {
        this.bGcolorField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public DistanceUnitType unit {
      get {
        return this.unitField;
      }
      set {
        this.unitField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool unitSpecified {
      get {
        return this.unitFieldSpecified;
      }
      set {
        this.unitFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string interval {
      get {
        return this.intervalField;
      }
      set {
        this.intervalField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool transparent {
      get {
        return this.transparentField;
      }
      set {
        this.transparentField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public presentationContentType content {
      get {
        return this.contentField;
      }
      set {
        this.contentField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class VRMLContextType {
    
    /// <summary>
    /// ViewPoint, ElevationGrid and GeometryOverlay are optional child elements written in this
    /// order.
    /// </summary>
    private ViewPointType viewPointField;
    
    private ElevationGridType elevationGridField;
    
    private GeometryOverlayType geometryOverlayField;
    
    /// <summary>
    /// Starts at GeoVRML11 with no DefaultValue, so spec is always written.
    /// </summary>
    private VRMLSpecType specField = VRMLSpecType.GeoVRML11;
    
    /// <summary>
    /// Paired with DefaultValue("image/gif") below: XmlSerializer omits the attribute while it
    /// equals "image/gif", and the initializer restores that value when the attribute is absent on
    /// read. Changing one without the other would make round trips disagree.
    /// </summary>
    private string imageTextureFormatField = "image/gif";
    
    public ViewPointType ViewPoint {
      get {
        return this.viewPointField;
      }
      set {
        this.viewPointField = value;
      }
    }
    
    public ElevationGridType ElevationGrid {
      get {
        return this.elevationGridField;
      }
      set {
        this.elevationGridField = value;
      }
    }
    
    public GeometryOverlayType GeometryOverlay {
      get {
        return this.geometryOverlayField;
      }
      set {
        this.geometryOverlayField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public VRMLSpecType spec {
      get {
        return this.specField;
      }
      set {
        this.specField = value;
      }
    }
    
    /// <summary>
    /// With this DefaultValue, setting imageTextureFormat to "image/gif" writes nothing, while
    /// "image/png" writes the attribute.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    [DefaultValueAttribute("image/gif")]
    public string imageTextureFormat {
      get {
        return this.imageTextureFormatField;
      }
      set {
        this.imageTextureFormatField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class ViewPointType {
    
    /// <summary>
    /// SRS is an attribute; the viewpoint itself is the element text in Value.
    /// </summary>
    private string sRSField;
    
    private string valueField;
    
    /// <summary>
    /// Initializer and DefaultValue hold the same string, so the default orientation is never
    /// written and comes back from the initializer when absent.
    /// </summary>
    private string orientationField = "1 0 0 -1.57";
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string SRS {
      get {
        return this.sRSField;
      }
      set {
        this.sRSField = value;
      }
    }
    
    /// <summary>
    /// Value is the ViewPoint element's text content.
    /// </summary>
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value {
      get {
        return this.valueField;
      }
      set {
        this.valueField = value;
      }
    }
    
    /// <summary>
    /// Serialization skips orientation when it equals this exact string; any other text, even with
    /// extra spaces, is written.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    [DefaultValueAttribute("1 0 0 -1.57")]
    public string orientation {
      get {
        return this.orientationField;
      }
      set {
        this.orientationField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class ElevationGridType {
    
    /// <summary>
    /// GridLayer is the one child element; the rest are attributes on ElevationGrid.
    /// </summary>
    private GridLayerType gridLayerField;
    
    /// <summary>
    /// elevationScale is sent only when elevationScaleSpecified is true.
    /// </summary>
    private float elevationScaleField;
    
    private bool elevationScaleFieldSpecified;
    
    /// <summary>
    /// creaseAngle has its own Specified flag and is independent of elevationScale.
    /// </summary>
    private float creaseAngleField;
    
    private bool creaseAngleFieldSpecified;
    
    /// <summary>
    /// This resolution attribute belongs to ElevationGrid; the nested GridLayerType carries a
    /// separate resolution attribute of its own.
    /// </summary>
    private string resolutionField;
    
    public GridLayerType GridLayer {
      get {
        return this.gridLayerField;
      }
      set {
        this.gridLayerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public float elevationScale {
      get {
        return this.elevationScaleField;
      }
      set {
        this.elevationScaleField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool elevationScaleSpecified {
      get {
        return this.elevationScaleFieldSpecified;
      }
      set {
        this.elevationScaleFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public float creaseAngle {
      get {
        return this.creaseAngleField;
      }
      set {
        this.creaseAngleField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool creaseAngleSpecified {
      get {
        return this.creaseAngleFieldSpecified;
      }
      set {
        this.creaseAngleFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string resolution {
      get {
        return this.resolutionField;
      }
      set {
        this.resolutionField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class GridLayerType {
    
    /// <summary>
    /// resolution is an integer-typed attribute held as text, and heightColumn is a free string.
    /// </summary>
    private string resolutionField;
    
    private string heightColumnField;
    
    /// <summary>
    /// Value is the GridLayer element's text content.
    /// </summary>
    private string valueField;
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string resolution {
      get {
        return this.resolutionField;
      }
      set {
        this.resolutionField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string heightColumn {
      get {
        return this.heightColumnField;
      }
      set {
        this.heightColumnField = value;
      }
    }
    
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value {
      get {
        return this.valueField;
      }
      set {
        this.valueField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class GeometryOverlayType {
    
    /// <summary>
    /// ContentData is the only child element; a null reference leaves GeometryOverlay empty.
    /// </summary>
    private ContentLayerType contentDataField;
    
    public ContentLayerType ContentData {
      get {
        return this.contentDataField;
      }
      set {
        this.contentDataField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class ContentLayerType {
    
    /// <summary>
    /// contentPath is an attribute, and Value is the element text of ContentData.
    /// </summary>
    private string contentPathField;
    
    private string valueField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string contentPath {
      get {
        return this.contentPathField;
      }
      set {
        this.contentPathField = value;
      }
    }
    
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value {
      get {
        return this.valueField;
      }
      set {
        this.valueField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class WBMPContextType {
    
    /// <summary>
    /// type is emitted only when typeSpecified is true.
    /// </summary>
    private WBMPTypeType typeField;
    
    private bool typeFieldSpecified;
    
    /// <summary>
    /// threshold is an integer-typed attribute held as text, such as "128".
    /// </summary>
    private string thresholdField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public WBMPTypeType type {
      get {
        return this.typeField;
      }
      set {
        this.typeField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool typeSpecified {
      get {
        return this.typeFieldSpecified;
      }
      set {
        this.typeFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string threshold {
      get {
        return this.thresholdField;
      }
      set {
        this.thresholdField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(LayerTypeEx))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class LayerType {
    
    /// <summary>
    /// Each LayerTypeLayer is written as its own Layer element; XmlInclude on LayerType allows
    /// LayerTypeEx here and tags it with xsi:type.
    /// </summary>
    private LayerTypeLayer[] layerField;
    
    /// <summary>
    /// filter is an enum attribute with no Specified flag, so it is always written and defaults to
    /// the enum's zero value.
    /// </summary>
    private LayerTypeFilter filterField;
    
    [System.Xml.Serialization.XmlElementAttribute("Layer")]
    public LayerTypeLayer[] Layer {
      get {
        return this.layerField;
      }
      set {
        this.layerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public LayerTypeFilter filter {
      get {
        return this.filterField;
      }
      set {
        this.filterField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class LayerTypeLayer {
    
    /// <summary>
    /// Style is a child element, and name is an attribute of the Layer element.
    /// </summary>
    private StyleType styleField;
    
    private string nameField;
    
    public StyleType Style {
      get {
        return this.styleField;
      }
      set {
        this.styleField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class LayerTypeEx : LayerType {
    
    /// <summary>
    /// LayerEx entries are written as repeated LayerEx elements in the teltatro namespace after the
    /// inherited Layer elements.
    /// </summary>
    private LayerExType[] layerExField;
    
    private string nameField;
    
    /// <summary>
    /// order is an integer-typed attribute carried as text.
    /// </summary>
    private string orderField;
    
    [System.Xml.Serialization.XmlElementAttribute("LayerEx")]
    public LayerExType[] LayerEx {
      get {
        return this.layerExField;
      }
      set {
        this.layerExField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string order {
      get {
        return this.orderField;
      }
      set {
        this.orderField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(OverlayTypeEx))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class OverlayType {
    
    /// <summary>
    /// The five child elements are each optional and written in declaration order. Map can hold
    /// MapTypeEx, RouteMapType or RasterLayerType, each tagged with xsi:type through the XmlInclude
    /// on MapType.
    /// </summary>
    private PointOfInterestType pOIField;
    
    private RouteGeometryType routeGeometryField;
    
    private PositionType positionField;
    
    private MapType mapField;
    
    private StyleType styleField;
    
    /// <summary>
    /// zorder is an integer-typed attribute held as text.
    /// </summary>
    private string zorderField;
    
    public PointOfInterestType POI {
      get {
        return this.pOIField;
      }
      set {
        this.pOIField = value;
      }
    }
    
    public RouteGeometryType RouteGeometry {
      get {
        return this.routeGeometryField;
      }
      set {
        this.routeGeometryField = value;
      }
    }
    
    public PositionType Position {
      get {
        return this.positionField;
      }
      set {
        this.positionField = value;
      }
    }
    
    public MapType Map {
      get {
        return this.mapField;
      }
      set {
        this.mapField = value;
      }
    }
    
    public StyleType Style {
      get {
        return this.styleField;
      }
      set {
        this.styleField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string zorder {
      get {
        return this.zorderField;
      }
      set {
        this.zorderField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(LegendContentType))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class ContentType {
    
    /// <summary>
    /// Data and URL are child elements and format, width and height are attributes. XmlInclude lets
    /// a LegendContentType sit where a ContentType is expected.
    /// </summary>
    private string dataField;
    
    private string uRLField;
    
    private string formatField;
    
    /// <summary>
    /// width and height are integer-typed attributes carried as strings.
    /// </summary>
    private string widthField;
    
    private string heightField;
    
    public string Data {
      get {
        return this.dataField;
      }
      set {
        this.dataField = value;
      }
    }
    
    public string URL {
      get {
        return this.uRLField;
      }
      set {
        this.uRLField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string format {
      get {
        return this.formatField;
      }
      set {
        this.formatField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string width {
      get {
        return this.widthField;
      }
      set {
        this.widthField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string height {
      get {
        return this.heightField;
      }
      set {
        this.heightField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class LegendContentType : ContentType {
    
    /// <summary>
    /// Adds only a title attribute on top of the inherited ContentType elements and attributes.
    /// </summary>
    private string titleField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string title {
      get {
        return this.titleField;
      }
      set {
        this.titleField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(MapTypeEx))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(RouteMapType))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(RasterLayerType))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class MapType : AbstractDataType {
    
    /// <summary>
    /// Content, BBoxContext and CenterContext are written in this order, after any members of
    /// AbstractDataType.
    /// </summary>
    private ContentType contentField;
    
    private EnvelopeType bBoxContextField;
    
    private CenterContextType centerContextField;
    
    public ContentType Content {
      get {
        return this.contentField;
      }
      set {
        this.contentField = value;
      }
    }
    
    public EnvelopeType BBoxContext {
      get {
        return this.bBoxContextField;
      }
      set {
        this.bBoxContextField = value;
      }
    }
    
    public CenterContextType CenterContext {
      get {
        return this.centerContextField;
      }
      set {
        this.centerContextField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class RasterLayerType : MapType {
    
    /// <summary>
    /// DisplayRange is written after the inherited Content, BBoxContext and CenterContext elements.
    /// </summary>
    private ZoomRangeType displayRangeField;
    
    private string nameField;
    
    /// <summary>
    /// order is an integer-typed attribute held as text.
    /// </summary>
    private string orderField;
    
    /// <summary>
    /// Starts false and is always written as an attribute, because there is no DefaultValue or
    /// Specified flag.
    /// </summary>
    private bool compositeRenderingField = false;
    
    public ZoomRangeType DisplayRange {
      get {
        return this.displayRangeField;
      }
      set {
        this.displayRangeField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
    public string order {
      get {
        return this.orderField;
      }
      set {
        this.orderField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool compositeRendering {
      get {
        return this.compositeRenderingField;
      }
      set {
        this.compositeRenderingField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class MapTypeEx : MapType {
    
    /// <summary>
    /// ZoomLevel, the repeated LegendContent elements and ScaleBarContent follow the inherited
    /// MapType elements.
    /// </summary>
    private MapZoomLevelType zoomLevelField;
    
    private LegendContentType[] legendContentField;
    
    private ContentType scaleBarContentField;
    
    public MapZoomLevelType ZoomLevel {
      get {
        return this.zoomLevelField;
      }
      set {
        this.zoomLevelField = value;
      }
    }
    
    /// <summary>
    /// Each LegendContentType is its own LegendContent element, carrying its inherited Data and URL
    /// children.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("LegendContent")]
    public LegendContentType[] LegendContent {
      get {
        return this.legendContentField;
      }
      set {
        this.legendContentField = value;
      }
    }
    
    public ContentType ScaleBarContent {
      get {
        return this.scaleBarContentField;
      }
      set {
        this.scaleBarContentField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class MapZoomLevelType {
    
    /// <summary>
    /// Radius is a child element; width, height and unit are attributes.
    /// </summary>
    private RadiusType radiusField;
    
    private double widthField;
    
    /// <summary>
    /// width and height each need their Specified flag set true; a width of 1.5 with widthSpecified
    /// false is not written.
    /// </summary>
    private bool widthFieldSpecified;
    
    private double heightField;
    
    private bool heightFieldSpecified;
    
    /// <summary>
    /// unit has no Specified flag and is always written, even when width and height are both left
    /// out.
    /// </summary>
    private DistanceUnitType unitField;
    
    public RadiusType Radius {
      get {
        return this.radiusField;
      }
      set {
        this.radiusField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double width {
      get {
        return this.widthField;
      }
      set {
        this.widthField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool widthSpecified {
      get {
        return this.widthFieldSpecified;
      }
      set {
        this.widthFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public double height {
      get {
        return this.heightField;
      }
      set {
        this.heightField = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool heightSpecified {
      get {
        return this.heightFieldSpecified;
      }
      set {
        this.heightFieldSpecified = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public DistanceUnitType unit {
      get {
        return this.unitField;
      }
      set {
        this.unitField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(PositionOverlayTypeEx))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(PositionType))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public abstract partial class AbstractPositionType : AbstractLocationType {
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(PositionOverlayTypeEx))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class PositionType : AbstractPositionType {
    
    /// <summary>
    /// XmlInclude of PositionOverlayTypeEx here and on AbstractPositionType lets either base-typed
    /// slot hold the overlay subclass.
    /// </summary>
    private PointType pointField;
    
    private EllipseType ellipseField;
    
    private CircleByCenterPointType circleByCenterPointField;
    
    private CircularArcType circularArcField;
    
    private PolygonType polygonField;
    
    private MultiPolygonType multiPolygonField;
    
    private QualityOfPositionType qoPField;
    
    private TimeType timeField;
    
    private SpeedType speedField;
    
    private AngleType directionField;
    
    /// <summary>
    /// levelOfConf is a free string attribute; null omits it.
    /// </summary>
    private string levelOfConfField;
    
    /// <summary>
    /// Point, CircleByCenterPoint, Polygon and MultiPolygon are qualified with the gml namespace.
    /// Ellipse, CircularArc, QoP, Time, Speed and Direction keep the type's opengis xls namespace.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
    public PointType Point {
      get {
        return this.pointField;
      }
      set {
        this.pointField = value;
      }
    }
    
    public EllipseType Ellipse {
      get {
        return this.ellipseField;
      }
      set {
        this.ellipseField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
    public CircleByCenterPointType CircleByCenterPoint {
      get {
        return this.circleByCenterPointField;
      }
      set {
        this.circleByCenterPointField = value;
      }
    }
    
    public CircularArcType CircularArc {
      get {
        return this.circularArcField;
      }
      set {
        this.circularArcField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
    public PolygonType Polygon {
      get {
        return this.polygonField;
      }
      set {
        this.polygonField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
    public MultiPolygonType MultiPolygon {
      get {
        return this.multiPolygonField;
      }
      set {
        this.multiPolygonField = value;
      }
    }
    
    public QualityOfPositionType QoP {
      get {
        return this.qoPField;
      }
      set {
        this.qoPField = value;
      }
    }
    
    public TimeType Time {
      get {
        return this.timeField;
      }
      set {
        this.timeField = value;
      }
    }
    
    public SpeedType Speed {
      get {
        return this.speedField;
      }
      set {
        this.speedField = value;
      }
    }
    
    public AngleType Direction {
      get {
        return this.directionField;
      }
      set {
        this.directionField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string levelOfConf {
      get {
        return this.levelOfConfField;
      }
      set {
        this.levelOfConfField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class PositionOverlayTypeEx : PositionType {
    
    /// <summary>
    /// Points entries are repeated Points elements, written after all inherited PositionType
    /// elements.
    /// </summary>
    private PointType[] pointsField;
    
    private EnvelopeType[] envelopeField;
    
    /// <summary>
    /// Each LineStringOverlayType becomes a Polyline element whose LineString child is in the gml
    /// namespace.
    /// </summary>
    private LineStringOverlayType[] polylineField;
    
    [System.Xml.Serialization.XmlElementAttribute("Points")]
    public PointType[] Points {
      get {
        return this.pointsField;
      }
      set {
        this.pointsField = value;
      }
    }
    
    /// <summary>
    /// Each entry is a GML Envelope element. Points and Polyline stay in the teltatro namespace.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Envelope", Namespace="http://www.opengis.net/gml")]
    public EnvelopeType[] Envelope {
      get {
        return this.envelopeField;
      }
      set {
        this.envelopeField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Polyline")]
    public LineStringOverlayType[] Polyline {
      get {
        return this.polylineField;
      }
      set {
        this.polylineField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class LineStringOverlayType {
    
    /// <summary>
    /// LineString is a gml element; the two point styles are optional teltatro elements written
    /// after it.
    /// </summary>
    private LineStringType lineStringField;
    
    private StyleType startPointStyleField;
    
    private StyleType endPointStyleField;
    
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
    public LineStringType LineString {
      get {
        return this.lineStringField;
      }
      set {
        this.lineStringField = value;
      }
    }
    
    public StyleType StartPointStyle {
      get {
        return this.startPointStyleField;
      }
      set {
        this.startPointStyleField = value;
      }
    }
    
    public StyleType EndPointStyle {
      get {
        return this.endPointStyleField;
      }
      set {
        this.endPointStyleField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class OverlayTypeEx : OverlayType {
    
    /// <summary>
    /// No initializer, so the field starts at bool's false; with no Specified flag,
    /// compositeRendering is always written.
    /// </summary>
    private bool compositeRenderingField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool compositeRendering {
      get {
        return this.compositeRenderingField;
      }
      set {
        this.compositeRenderingField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class PortrayMapRequestTypeEx : PortrayMapRequestType {
    
    /// <summary>
    /// These five flat arrays are written in the teltatro namespace after the inherited Output,
    /// Basemap and Overlay elements, in the order NamedLayer, DynamicLayer, BarChartLayer,
    /// PieChartLayer and RasterLayer.
    /// </summary>
    private NamedLayerType[] namedLayerField;
    
    private DynamicLayerType[] dynamicLayerField;
    
    /// <summary>
    /// Typed as the concrete chart classes, so entries are written under their own element names
    /// without xsi:type.
    /// </summary>
    private BarChartLayerType[] barChartLayerField;
    
    private PieChartLayerType[] pieChartLayerField;
    
    private RasterLayerType[] rasterLayerField;
    
    [System.Xml.Serialization.XmlElementAttribute("NamedLayer")]
    public NamedLayerType[] NamedLayer {
      get {
        return this.namedLayerField;
      }
      set {
        this.namedLayerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("DynamicLayer")]
    public DynamicLayerType[] DynamicLayer {
      get {
        return this.dynamicLayerField;
      }
      set {
        this.dynamicLayerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("BarChartLayer")]
    public BarChartLayerType[] BarChartLayer {
      get {
        return this.barChartLayerField;
      }
      set {
        this.barChartLayerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("PieChartLayer")]
    public PieChartLayerType[] PieChartLayer {
      get {
        return this.pieChartLayerField;
      }
      set {
        this.pieChartLayerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("RasterLayer")]
    public RasterLayerType[] RasterLayer {
      get {
        return this.rasterLayerField;
      }
      set {
        this.rasterLayerField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetPortrayMapCapabilitiesRequestTypeEx))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class GetPortrayMapCapabilitiesRequestType : AbstractRequestParametersType {
  }

  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class GetPortrayMapCapabilitiesRequestTypeEx : GetPortrayMapCapabilitiesRequestType {
    
    /// <summary>
    /// basemap is a string attribute that is dropped when null.
    /// </summary>
    private string basemapField;
    
    /// <summary>
    /// The four return flags start false with no DefaultValue, so each is always written as "false"
    /// unless changed.
    /// </summary>
    private bool returnBoundsField = false;
    
    private bool returnFontsField = false;
    
    private bool returnExtendedLayersField = false;
    
    private bool returnCountryInfoField = false;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string basemap {
      get {
        return this.basemapField;
      }
      set {
        this.basemapField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool returnBounds {
      get {
        return this.returnBoundsField;
      }
      set {
        this.returnBoundsField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool returnFonts {
      get {
        return this.returnFontsField;
      }
      set {
        this.returnFontsField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool returnExtendedLayers {
      get {
        return this.returnExtendedLayersField;
      }
      set {
        this.returnExtendedLayersField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public bool returnCountryInfo {
      get {
        return this.returnCountryInfoField;
      }
      set {
        this.returnCountryInfoField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class LineCorridorType {
    
    /// <summary>
    /// LineString is qualified with the gml namespace and Distance with the opengis xls namespace.
    /// </summary>
    private LineStringType lineStringField;
    
    private DistanceType distanceField;
    
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
    public LineStringType LineString {
      get {
        return this.lineStringField;
      }
      set {
        this.lineStringField = value;
      }
    }
    
    public DistanceType Distance {
      get {
        return this.distanceField;
      }
      set {
        this.distanceField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class ClipType {
    
    /// <summary>
    /// Polygon and CircleByCenterPoint are gml elements and LineCorridor is an xls element; each is
    /// optional and nothing here limits a clip to one of them.
    /// </summary>
    private PolygonType polygonField;
    
    private CircleByCenterPointType circleByCenterPointField;
    
    private LineCorridorType lineCorridorField;
    
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
    public PolygonType Polygon {
      get {
        return this.polygonField;
      }
      set {
        this.polygonField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
    public CircleByCenterPointType CircleByCenterPoint {
      get {
        return this.circleByCenterPointField;
      }
      set {
        this.circleByCenterPointField = value;
      }
    }
    
    public LineCorridorType LineCorridor {
      get {
        return this.lineCorridorField;
      }
      set {
        this.lineCorridorField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class AvailableBaseMapType {
    
    /// <summary>
    /// BBoxContext is a child element and name is an attribute; AvailableBaseMapsTypeEx lists these
    /// under Basemap.
    /// </summary>
    private EnvelopeType bBoxContextField;
    
    private string nameField;
    
    public EnvelopeType BBoxContext {
      get {
        return this.bBoxContextField;
      }
      set {
        this.bBoxContextField = value;
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name {
      get {
        return this.nameField;
      }
      set {
        this.nameField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class GetResourceInfoResponseType : AbstractResponseParametersType {
    
    /// <summary>
    /// The element names Basemap, NamedLayer, SpatialContent and GridLayer mirror
    /// GetResourceInfoRequestType, but the entry types differ, so a reply is read into separate
    /// info classes.
    /// </summary>
    private BaseteltaTroType[] basemapField;
    
    private LayerInfoType[] namedLayerField;
    
    /// <summary>
    /// SpatialContent entries are ContentInfoType, which extends PresentationSpatialContentsType,
    /// so each carries its DynamicFilter and BBoxContext elements too.
    /// </summary>
    private ContentInfoType[] spatialContentField;
    
    private GridInfoType[] gridLayerField;
    
    [System.Xml.Serialization.XmlElementAttribute("Basemap")]
    public BaseteltaTroType[] Basemap {
      get {
        return this.basemapField;
      }
      set {
        this.basemapField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("NamedLayer")]
    public LayerInfoType[] NamedLayer {
      get {
        return this.namedLayerField;
      }
      set {
        this.namedLayerField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("SpatialContent")]
    public ContentInfoType[] SpatialContent {
      get {
        return this.spatialContentField;
      }
      set {
        this.spatialContentField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("GridLayer")]
    public GridInfoType[] GridLayer {
      get {
        return this.gridLayerField;
      }
      set {
        this.gridLayerField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class PortrayMapResponseType : AbstractResponseParametersType {
    
    /// <summary>
    /// Each MapType is its own Map element; MapTypeEx, RouteMapType and RasterLayerType entries are
    /// written with xsi:type.
    /// </summary>
    private MapType[] mapField;
    
    [System.Xml.Serialization.XmlElementAttribute("Map")]
    public MapType[] Map {
      get {
        return this.mapField;
      }
      set {
        this.mapField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetPortrayMapCapabilitiesResponseTypeEx))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class GetPortrayMapCapabilitiesResponseType : AbstractResponseParametersType {
    
    /// <summary>
    /// Each of the four lists is wrapped in an element named after the property, holding SRS,
    /// Layer, Format or Style items respectively.
    /// </summary>
    private string[] availableSRSField;
    
    private string[] availableLayersField;
    
    private string[] availableFormatsField;
    
    private string[] availableStylesField;

    /// <summary>
    /// For example, two entries give an AvailableSRS element containing two SRS elements;
    /// IsNullable=false keeps null entries from being written with an xsi:nil marker.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("SRS", IsNullable=false)]
    public string[] AvailableSRS {
      get {
        return this.availableSRSField;
      }
      set {
        this.availableSRSField = value;
      }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Layer", IsNullable=false)]
    public string[] AvailableLayers {
      get {
        return this.availableLayersField;
      }
      set {
        this.availableLayersField = value;
      }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Format", IsNullable=false)]
    public string[] AvailableFormats {
      get {
        return this.availableFormatsField;
      }
      set {
        this.availableFormatsField = value;
      }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Style", IsNullable=false)]
    public string[] AvailableStyles {
      get {
        return this.availableStylesField;
      }
      set {
        this.availableStylesField = value;
      }
    }
  }

  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class GetPortrayMapCapabilitiesResponseTypeEx : GetPortrayMapCapabilitiesResponseType {
    
    /// <summary>
    /// These members follow the four inherited lists in declaration order and are qualified with
    /// the teltatro namespace.
    /// </summary>
    private AvailableBaseMapsType availableBasemapsField;
    
    private AvailableNamedLayerType[] availableNamedLayersField;
    
    private string[] availableGridLayersField;
    
    private AvailableDynamicLayerType[] availableDynamicLayersField;
    
    private AvailableFontType[] availableFontsField;
    
    private PresentationSpatialContentsType[] availableSpatialContentsField;
    
    private AvailableCountriesType availableCountriesField;
    
    /// <summary>
    /// A single element, not an array; an AvailableBaseMapsTypeEx stored here is tagged with
    /// xsi:type through the XmlInclude on AvailableBaseMapsType.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("AvailableBasemaps")]
    public AvailableBaseMapsType AvailableBasemaps {
      get {
        return this.availableBasemapsField;
      }
      set {
        this.availableBasemapsField = value;
      }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("NamedLayer", IsNullable=false)]
    public AvailableNamedLayerType[] AvailableNamedLayers {
      get {
        return this.availableNamedLayersField;
      }
      set {
        this.availableNamedLayersField = value;
      }
    }
    
    /// <summary>
    /// A wrapped list of plain strings, each written as a GridLayer item element.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("GridLayer", IsNullable=false)]
    public string[] AvailableGridLayers {
      get {
        return this.availableGridLayersField;
      }
      set {
        this.availableGridLayersField = value;
      }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("DynamicLayer", IsNullable=false)]
    public AvailableDynamicLayerType[] AvailableDynamicLayers {
      get {
        return this.availableDynamicLayersField;
      }
      set {
        this.availableDynamicLayersField = value;
      }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("Font", IsNullable=false)]
    public AvailableFontType[] AvailableFonts {
      get {
        return this.availableFontsField;
      }
      set {
        this.availableFontsField = value;
      }
    }
    
    /// <summary>
    /// Items are written as Content elements inside AvailableSpatialContents; ContentInfoType
    /// entries carry xsi:type so a reader can rebuild the subclass.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("Content", IsNullable=false)]
    public PresentationSpatialContentsType[] AvailableSpatialContents {
      get {
        return this.availableSpatialContentsField;
      }
      set {
        this.availableSpatialContentsField = value;
      }
    }
    
    /// <summary>
    /// A single optional element; its Country entries and defaultCountry attribute come from
    /// AvailableCountriesType.
    /// </summary>
    public AvailableCountriesType AvailableCountries {
      get {
        return this.availableCountriesField;
      }
      set {
        this.availableCountriesField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(AvailableBaseMapsTypeEx))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class AvailableBaseMapsType {
    
    /// <summary>
    /// Each string becomes its own BasemapName element with no wrapper.
    /// </summary>
    private string[] basemapNameField;
    
    [System.Xml.Serialization.XmlElementAttribute("BasemapName")]
    public string[] BasemapName {
      get {
        return this.basemapNameField;
      }
      set {
        this.basemapNameField = value;
      }
    }
  }

  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class AvailableBaseMapsTypeEx : AvailableBaseMapsType {
    
    /// <summary>
    /// Basemap elements are written after the inherited BasemapName elements, so one response can
    /// carry both plain names and named boxes.
    /// </summary>
    private AvailableBaseMapType[] basemapField;
    
    [System.Xml.Serialization.XmlElementAttribute("Basemap")]
    public AvailableBaseMapType[] Basemap {
      get {
        return this.basemapField;
      }
      set {
        this.basemapField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class CostType {
    
    /// <summary>
    /// tag is an attribute and Value is the element text. For example, tag "t" with Value 600
    /// inside IsoDefinitionType gives a Cost element with tag="t" whose content is 600.
    /// </summary>
    private string tagField;
    
    /// <summary>
    /// An int text value is always written; an unset cost serializes as 0.
    /// </summary>
    private int valueField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string tag {
      get {
        return this.tagField;
      }
      set {
        this.tagField = value;
      }
    }
    
    [System.Xml.Serialization.XmlTextAttribute()]
    public int Value {
      get {
        return this.valueField;
      }
      set {
        this.valueField = value;
      }
    }
  }

  [System.Xml.Serialization.XmlIncludeAttribute(typeof(IsoDistancesDefinitionType))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(IsoChronesDefinitionType))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public abstract partial class IsoDefinitionType {
    
    /// <summary>
    /// The class is abstract, so only subclasses can be serialized; in a base-typed slot they are
    /// tagged with xsi:type via the XmlInclude entries. StartPoint is written first, then the
    /// repeated Cost elements.
    /// </summary>
    private WayPointType startPointField;
    
    private CostType[] costField;
    
    public WayPointType StartPoint {
      get {
        return this.startPointField;
      }
      set {
        this.startPointField = value;
      }
    }
    
    /// <summary>
    /// Each CostType is its own Cost element with no wrapper around the run.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Cost")]
    public CostType[] Cost {
      get {
        return this.costField;
      }
      set {
        this.costField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
  public partial class RouteMapType : MapType {
    
    /// <summary>
    /// Adds only a description attribute to the inherited MapType elements.
    /// </summary>
    private string descriptionField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string description {
      get {
        return this.descriptionField;
      }
      set {
        this.descriptionField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
  public partial class IsoChronesDefinitionType : IsoDefinitionType {
    
    /// <summary>
    /// unit has no Specified flag, so it is always written, defaulting to the enum's zero value.
    /// </summary>
    private TimeUnitType unitField;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public TimeUnitType unit {
      get {
        return this.unitField;
      }
      set {
        this.unitField = value;
      }
    }
  }
}
