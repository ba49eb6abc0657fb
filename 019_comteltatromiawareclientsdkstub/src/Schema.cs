/*
 * Declares XmlSerializer mappings for filter, feature-type description and capabilities documents,
 * with classes bound to the wfs, ogc and gml namespaces given in their attributes. Filters form a
 * tree: a FilterType holds one spatial, one comparison and one logic operator slot plus feature
 * ids, and the And, Or and Not operators nest further FilterType instances. Abstract operator
 * bases list their subclasses through XmlInclude, so a derived instance in a base-typed field is
 * written with an xsi:type naming it and read back as that class. Capabilities documents compose
 * top-down from WFS_CapabilitiesType through service, request, feature-type list and filter
 * capability classes. No type here holds logic; all behavior comes from the serializer reading
 * these attributes.
 */
using System.Xml.Serialization;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <summary>
    /// The C# name ends in 1, but TypeName makes documents see FeatureCollectionMetaDataType in the
    /// wfs namespace; XmlInclude lets a FeatureCollectionMetaDataExType be written wherever this
    /// type is expected.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FeatureCollectionMetaDataType", Namespace="http://www.teltatro.com/wfs")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FeatureCollectionMetaDataExType))]
    public class FeatureCollectionMetaDataType1 : FeatureCollectionMetaDataType {
        
        /// <summary>
        /// Written as a boundedBy element in the gml namespace, not the wfs namespace of the class;
        /// null leaves the element out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public BoundingShapeType boundedBy;
        
        /// <summary>
        /// Serialized as an attribute on the metadata element rather than as a child element; null
        /// omits it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TypeName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/wfs")]
    public class FeatureCollectionMetaDataExType : FeatureCollectionMetaDataType1 {
        
        /// <summary>
        /// Serialized as a RuntimeParameterList wrapper holding one RuntimeParameter element in the
        /// xls namespace per entry; with IsNullable false, null entries produce no element, and a
        /// null array omits the wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("RuntimeParameter", Namespace="http://www.teltatro.com/xls", IsNullable=false)]
        public RuntimeParameterType[] RuntimeParameterList;
    }

    /// <summary>
    /// Carries one feature identifier in the fid attribute; FilterType holds an array of these to
    /// select features by id.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class FeatureIdType {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fid;
    }

    /// <summary>
    /// Abstract root for expressions; the XmlInclude list is what lets the serializer accept each
    /// listed subclass where ExpressionType is declared and tag it with xsi:type. A new subclass
    /// must be added here too, or serializing it through a base-typed member throws.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MulType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FunctionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinaryOperatorType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DivType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public abstract class ExpressionType {
    }

    /// <summary>
    /// Names a function through the name attribute only; no argument list is declared on it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class FunctionType : ExpressionType {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }

    /// <summary>
    /// Arithmetic operators carry no operands in these classes; Add, Sub, Mul and Div differ only
    /// by their XML type name, so choosing the subclass is the entire payload.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MulType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DivType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class BinaryOperatorType : ExpressionType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class MulType : BinaryOperatorType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class AddType : BinaryOperatorType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class DivType : BinaryOperatorType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class SubType : BinaryOperatorType {
    }

    /// <summary>
    /// Abstract base for logic operators; And and Or derive through BinaryLogicOpType and Not
    /// through UnaryLogicOpType, and each must stay listed here to be resolved from its xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NotType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnaryLogicOpType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinaryLogicOpType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AndType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public abstract class LogicOpsType {
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AndType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class BinaryLogicOpType : LogicOpsType {
        
        /// <summary>
        /// Each entry is written as a sibling Filter element with no wrapper, so an And over three
        /// sub-filters yields three consecutive Filter children, each a full FilterType that can
        /// nest further.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Filter")]
        public FilterType[] Filter;
    }

    /// <summary>
    /// One node of the filter tree: the serializer writes only the members that are non-null, so an
    /// empty FilterType produces an empty element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class FilterType {
        
        /// <summary>
        /// Declared with the abstract base type, so the element is named spatialOps and the
        /// concrete operator, for example IntersectsType, travels as its xsi:type; comparisonOps
        /// and logicOps below work the same way.
        /// </summary>
        public SpatialOpsType spatialOps;
        
        public ComparisonOpsType comparisonOps;
        
        public LogicOpsType logicOps;
        
        /// <summary>
        /// Repeated FeatureId elements with no wrapper, one per array entry; null or empty writes
        /// none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FeatureId")]
        public FeatureIdType[] FeatureId;
    }

    /// <summary>
    /// Spatial operators take three shapes: BinarySpatialOpType subclasses with a geometry and a
    /// box, BBOXType with only a box, and DistanceBufferType subclasses that add a distance.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CrossesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BeyondType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DWithinType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OverlapsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EqualsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinarySpatialOpType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContainsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TouchesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DistanceBufferType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntersectsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DisjointType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WithinType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BBOXType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public abstract class SpatialOpsType {
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TouchesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CrossesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OverlapsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EqualsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContainsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntersectsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DisjointType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WithinType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class BinarySpatialOpType : SpatialOpsType {
        
        /// <summary>
        /// Names the feature property that the geometry or box is tested against.
        /// </summary>
        public string PropertyName;
        
        /// <summary>
        /// Written as an element named _Geometry in the gml namespace instead of the ogc namespace
        /// of the class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public AbstractGeometryType _Geometry;
        
        /// <summary>
        /// Box and _Geometry are independent optional members; both are written when both are set,
        /// and neither when both are null.
        /// </summary>
        public EnvelopeType Box;
    }

    /// <summary>
    /// This and the seven sibling subclasses below add no members; the operator is conveyed solely
    /// by the type name written in xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class CrossesType : BinarySpatialOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class OverlapsType : BinarySpatialOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class EqualsType : BinarySpatialOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class TouchesType : BinarySpatialOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class IntersectsType : BinarySpatialOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class DisjointType : BinarySpatialOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class ContainsType : BinarySpatialOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class WithinType : BinarySpatialOpType {
    }

    /// <summary>
    /// Not derived from BinarySpatialOpType, so it has no geometry member: the test area can only
    /// be given as an envelope in Box.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class BBOXType : SpatialOpsType {
        
        public string PropertyName;
        
        public EnvelopeType Box;
    }

    /// <summary>
    /// DWithin and Beyond share PropertyName, geometry and Distance, and differ only by their XML
    /// type name.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BeyondType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DWithinType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class DistanceBufferType : SpatialOpsType {
        
        public string PropertyName;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/gml")]
        public AbstractGeometryType _Geometry;
        
        public DistanceType Distance;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class DWithinType : DistanceBufferType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class BeyondType : DistanceBufferType {
    }

    /// <summary>
    /// Abstract base for comparisons, which take four shapes: binary comparisons with a property
    /// and a literal, Between with two boundaries, Like with pattern attributes, and Null with a
    /// property alone.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsEqualToType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsLessThanOrEqualToType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsBetweenType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsGreaterThanOrEqualToType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsGreaterThanType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsLessThanType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsNotEqualToType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsNullType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsLikeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinaryComparisonOpType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public abstract class ComparisonOpsType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class PropertyIsBetweenType : ComparisonOpsType {
        
        /// <summary>
        /// Tested against LowerBoundary and UpperBoundary, each wrapping its own Literal element;
        /// the literals stay strings, and the serializer does no numeric or date conversion on
        /// them.
        /// </summary>
        public string PropertyName;
        
        public LowerBoundaryType LowerBoundary;
        
        public UpperBoundaryType UpperBoundary;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class LowerBoundaryType {
        
        public string Literal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class UpperBoundaryType {
        
        public string Literal;
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsGreaterThanOrEqualToType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsGreaterThanType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsLessThanType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsEqualToType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsNotEqualToType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PropertyIsLessThanOrEqualToType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class BinaryComparisonOpType : ComparisonOpsType {
        
        /// <summary>
        /// PropertyName and Literal are both plain strings written as child elements; the six
        /// subclasses add nothing, so the comparison is identified by xsi:type alone.
        /// </summary>
        public string PropertyName;
        
        public string Literal;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class PropertyIsGreaterThanOrEqualToType : BinaryComparisonOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class PropertyIsGreaterThanType : BinaryComparisonOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class PropertyIsLessThanOrEqualToType : BinaryComparisonOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class PropertyIsLessThanType : BinaryComparisonOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class PropertyIsEqualToType : BinaryComparisonOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class PropertyIsNotEqualToType : BinaryComparisonOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class PropertyIsNullType : ComparisonOpsType {
        
        /// <summary>
        /// Only a property name is carried; this test has no literal.
        /// </summary>
        public string PropertyName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class PropertyIsLikeType : ComparisonOpsType {
        
        public string PropertyName;
        
        public string Literal;
        
        /// <summary>
        /// wildCard, singleChar and escape are each written as an attribute of the same name on the
        /// element, while Literal is a child element; a null value omits its attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string wildCard;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string singleChar;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string escape;
    }

    /// <summary>
    /// And and Or hold the Filter array inherited from BinaryLogicOpType and differ only by type
    /// name.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class AndType : BinaryLogicOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class OrType : BinaryLogicOpType {
    }

    /// <summary>
    /// Holds a single nested Filter rather than an array; NotType adds nothing to it.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NotType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class UnaryLogicOpType : LogicOpsType {
        
        public FilterType Filter;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class NotType : UnaryLogicOpType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class DescribeFeatureTypeType {
        
        /// <summary>
        /// Each requested type name becomes a separate TypeName element with no wrapper; a null or
        /// empty array writes no TypeName element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TypeName")]
        public string[] TypeName;
        
        /// <summary>
        /// These string defaults are written on every serialization unless set to null, and are
        /// kept when reading a request that lacks the attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version = "1.0.0";
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string service = "WFS";
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string outputFormat = "XMLSCHEMA";
        
        /// <summary>
        /// A bool attribute has no Specified partner, so it is always written, as false by default.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool returnRuntimeParameter = false;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class Function_NameType {
        
        /// <summary>
        /// nArgs is a string attribute, so the serializer never checks it as a number; Value
        /// becomes the element's text content.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nArgs;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class FunctionsType {
        
        /// <summary>
        /// Written as a Function_Names wrapper with one Function_Name child per entry; IsNullable
        /// false means null entries produce no element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Function_Name", IsNullable=false)]
        public Function_NameType[] Function_Names;
    }

    /// <summary>
    /// Memberless marker classes: a capability is announced by an empty element, so the array
    /// length in the containing class, not any content, is what these carry.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class Simple_ArithmeticType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class Arithmetic_OperatorsType {
        
        /// <summary>
        /// Repeated elements with no wrapper; each instance writes one empty Simple_Arithmetic
        /// element, and each FunctionsType one Functions element with its list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Simple_Arithmetic")]
        public Simple_ArithmeticType[] Simple_Arithmetic;
        
        [System.Xml.Serialization.XmlElementAttribute("Functions")]
        public FunctionsType[] Functions;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class NullCheckType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class BetweenType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class LikeType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class Simple_ComparisonsType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class Comparison_OperatorsType {
        
        [System.Xml.Serialization.XmlElementAttribute("Simple_Comparisons")]
        public Simple_ComparisonsType[] Simple_Comparisons;
        
        [System.Xml.Serialization.XmlElementAttribute("Like")]
        public LikeType[] Like;
        
        [System.Xml.Serialization.XmlElementAttribute("Between")]
        public BetweenType[] Between;
        
        [System.Xml.Serialization.XmlElementAttribute("NullCheck")]
        public NullCheckType[] NullCheck;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class Logical_OperatorsType {
    }

    /// <summary>
    /// Each member is an array of repeated elements, so a category may appear several times or not
    /// at all in the document.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class Scalar_CapabilitiesType {
        
        [System.Xml.Serialization.XmlElementAttribute("Logical_Operators")]
        public Logical_OperatorsType[] Logical_Operators;
        
        [System.Xml.Serialization.XmlElementAttribute("Comparison_Operators")]
        public Comparison_OperatorsType[] Comparison_Operators;
        
        [System.Xml.Serialization.XmlElementAttribute("Arithmetic_Operators")]
        public Arithmetic_OperatorsType[] Arithmetic_Operators;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/ogc")]
    public class Filter_CapabilitiesType {
        
        /// <summary>
        /// A Spatial_Capabilities wrapper holding one Spatial_Operators element per string; with
        /// IsNullable false, null strings produce no element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Spatial_Operators", IsNullable=false)]
        public string[] Spatial_Capabilities;
        
        public Scalar_CapabilitiesType Scalar_Capabilities;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class MetadataURLType {
        
        /// <summary>
        /// Enum attributes without a Specified partner are always written, so an unset field emits
        /// the enum's zero value.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MetadataURLTypeType type;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MetadataURLTypeFormat format;
        
        /// <summary>
        /// Value is the element's text, with type and format carried as attributes beside it.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class LatLongBoundingBoxType {
        
        /// <summary>
        /// Bounds are kept as strings; nothing here checks that they are numeric or that the
        /// minimum does not exceed the maximum.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string minx;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string miny;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string maxx;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string maxy;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class FeatureTypeType {
        /// <summary>
        /// Serialized as a qualified name in element text, so the writer emits a prefix bound to
        /// its namespace and reading resolves the prefix against the namespaces in scope.
        /// </summary>
        public System.Xml.XmlQualifiedName Name;
        
        public string Title;
        
        public string Abstract;
        
        public string Keywords;
        
        public string SRS;
        
        [System.Xml.Serialization.XmlElementAttribute("Operations")]
        public OperationsType[] Operations;
        
        [System.Xml.Serialization.XmlElementAttribute("LatLongBoundingBox")]
        public LatLongBoundingBoxType[] LatLongBoundingBox;
        
        [System.Xml.Serialization.XmlElementAttribute("MetadataURL")]
        public MetadataURLType[] MetadataURL;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class FeatureTypeListType {
        
        [System.Xml.Serialization.XmlElementAttribute("Operations")]
        public OperationsType[] Operations;
        
        [System.Xml.Serialization.XmlElementAttribute("FeatureType")]
        public FeatureTypeType[] FeatureType;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class GetFeatureTypeType {
        
        /// <summary>
        /// Written as a ResultFormat wrapper holding one empty GML3 element per entry; the entries
        /// carry no data of their own.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("GML3", IsNullable=false)]
        public EmptyType[] ResultFormat;
        
        [System.Xml.Serialization.XmlElementAttribute("DCPType")]
        public DCPTypeType[] DCPType;
    }

    /// <summary>
    /// No members, so each instance serializes as an empty element; it fills slots where only the
    /// element name matters.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class EmptyType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class DCPTypeType {
        
        public HTTPType HTTP;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class HTTPType {
        
        /// <summary>
        /// Get and Post are repeated elements with no wrapper, each carrying its endpoint in the
        /// onlineResource attribute.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Get")]
        public GetType[] Get;
        
        [System.Xml.Serialization.XmlElementAttribute("Post")]
        public PostType[] Post;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class GetType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string onlineResource;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class PostType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string onlineResource;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class DescribeFeatureResponseType {
        
        /// <summary>
        /// Same pattern as ResultFormat: entries become empty XMLSCHEMA children of a
        /// SchemaDescriptionLanguage wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("XMLSCHEMA", IsNullable=false)]
        public EmptyType[] SchemaDescriptionLanguage;
        
        [System.Xml.Serialization.XmlElementAttribute("DCPType")]
        public DCPTypeType[] DCPType;
    }

    /// <summary>
    /// Documents see this type as RequestType in the wfs namespace, while C# code refers to it as
    /// WFSRequestType.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="RequestType", Namespace="http://www.opengis.net/wfs")]
    public class WFSRequestType {
        /// <summary>
        /// GetCapabilities, Transaction and LockFeature are wrappers whose children are DCPType
        /// elements; DescribeFeatureType and the two GetFeature members use their own classes
        /// instead.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("DCPType", IsNullable=false)]
        public DCPTypeType[] GetCapabilities;
        
        public DescribeFeatureResponseType DescribeFeatureType;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DCPType", IsNullable=false)]
        public DCPTypeType[] Transaction;
        
        public GetFeatureTypeType GetFeature;
        
        public GetFeatureTypeType GetFeatureWithLock;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("DCPType", IsNullable=false)]
        public DCPTypeType[] LockFeature;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class CapabilityType {
        
        public WFSRequestType Request;
        
        public string VendorSpecificCapabilities;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class ServiceType {
        
        public string Name;
        
        public string Title;
        
        public string Abstract;
        
        public string Keywords;
        
        /// <summary>
        /// Declared as object, so the serializer writes an xsi:type for the runtime value, and
        /// reading content it cannot map to a known type yields an array of XmlNode rather than a
        /// string.
        /// </summary>
        public object OnlineResource;
        
        public string Fees;
        
        public string AccessConstraints;
    }

    /// <summary>
    /// Root of a capabilities document, joining service, capability, feature type list and filter
    /// capabilities; null members are left out.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
    public class WFS_CapabilitiesType {
        public ServiceType Service;
        
        public CapabilityType Capability;
        
        public FeatureTypeListType FeatureTypeList;
        
        /// <summary>
        /// Written in the ogc namespace although the containing class is bound to wfs.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/ogc")]
        public Filter_CapabilitiesType Filter_Capabilities;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version = "1.0.0";
        
        /// <summary>
        /// Mapped to xs:integer in the generated schema while the C# value stays a string,
        /// defaulting to zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string updateSequence = "0";
    }
}
