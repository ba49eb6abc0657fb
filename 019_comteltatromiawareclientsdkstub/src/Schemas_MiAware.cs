/*
 * Defines the classes that XmlSerializer maps to and from three XML vocabularies: GML geometry in
 * the opengis namespace, web service request messages in the cmcws namespace, and content metadata
 * in the cmc namespace, with filter elements placed in the mxp namespace. None of the classes
 * holds logic; System.Xml.Serialization attributes on public fields decide whether each value
 * becomes an element, an attribute, a repeated element or a wrapped list. Base classes list their
 * subclasses with XmlInclude, so a field typed as the base can carry any listed subclass, written
 * with an xsi:type marker. Optional value-typed attributes are paired with ...Specified flags, and
 * DefaultValue attributes keep default values out of the output.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;
    
    
    // Every GML type that can appear where an AbstractGMLType is expected must be listed here, or
    // XmlSerializer throws an InvalidOperationException when it meets an unlisted subclass while
    // serializing a base-typed field. The order of these attributes, including where XmlType sits
    // among them, has no effect.
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiSurfaceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CurveType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DefinitionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DefinitionProxyType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DerivedUnitType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DictionaryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnvelopeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EllipseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FeatureCollectionType1))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiPolygonType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractGeometryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiGeometryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ConventionalUnitType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiCurveType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LinearRingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LineStringType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolygonType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PointType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnitDefinitionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractGeometricAggregateType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractRingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractGeometricPrimitiveType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiPointType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractSurfaceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractCurveType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractFeatureCollectionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractFeatureType1))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArrayType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseUnitType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BagType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BoundedFeatureType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CircularArcType))]
    public abstract class AbstractGMLType {
        // The id attribute is inherited by every GML class below; a null id is simply not written,
        // and a missing id reads back as null.
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id;
    }
    
    // This second include list repeats part of the first so that fields typed
    // AbstractGeometryType, such as the MultiGeometryType members, can resolve each concrete shape
    // during both reading and writing.
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractGeometricAggregateType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiPointType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LinearRingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LineStringType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolygonType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PointType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractCurveType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractRingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiCurveType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiGeometryType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractGeometricPrimitiveType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractRingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractSurfaceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CurveType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CircularArcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnvelopeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EllipseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiSurfaceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiPolygonType))]
    public abstract class AbstractGeometryType : AbstractGMLType {
        // Both gid and the inherited id are emitted as separate attributes on the same element
        // when set, so a geometry can carry either, both or neither.
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string gid;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string srsName;
    }
    
    /// <summary>
    /// Ring and LinearRing elements are both accepted wherever a field is typed AbstractRingType;
    /// the abstract class adds no fields of its own.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LinearRingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RingType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public abstract class AbstractRingType : AbstractGeometryType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class RingType : AbstractRingType {
        /// <summary>
        /// Each array entry becomes its own curveMember element directly under the ring, with no
        /// wrapper element; a null array writes no curveMember elements and reading a ring without
        /// any leaves the field null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("curveMember")]
        public CurvePropertyType[] curveMember;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class CurvePropertyType {
        /// <summary>
        /// With no XmlElement naming it, the field name becomes the element name _Curve, and a
        /// derived curve instance is written under that name with an xsi:type attribute identifying
        /// its class.
        /// </summary>
        public AbstractCurveType _Curve;
    }
    
    /// <summary>
    /// Groups the multi-part geometries so a field typed as the aggregate can hold any of the five
    /// listed collection classes.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiPointType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiGeometryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiSurfaceType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiCurveType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MultiPolygonType))]
    public abstract class AbstractGeometricAggregateType : AbstractGeometryType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class MultiGeometryType : AbstractGeometricAggregateType {
        
        /// <summary>
        /// XmlArrayItem makes the serializer write one geometryMembers wrapper holding a _Geometry
        /// element per entry; because IsNullable is false, null entries get no xsi:nil placeholder.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("_Geometry", IsNullable=false)]
        public AbstractGeometryType[] geometryMembers;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/gml")]
    public class MultiPointType : AbstractGeometricAggregateType {
        
        /// <summary>
        /// Written as a pointMembers wrapper with one Point child per array entry; an empty array
        /// yields an empty wrapper while a null array yields nothing.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Point", IsNullable=false)]
        public PointType[] pointMembers;
    }
    
    /// <summary>
    /// The category child supplies the new category's details while the two attributes say where it
    /// is added; a null category leaves the element out entirely.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class AddCategoryRequestType {
        public CMSCategoryType category;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
    }
    
    /// <summary>
    /// TypeName keeps the schema type name CategoryType while the C# class gets a different name,
    /// which keeps it apart from CMCCategoryType in the cmc namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CategoryType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSCategoryType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string categoryName;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string contentName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class RenameDirectoryRequestType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directoryName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string newDirectoryName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class ListCatalogRequestType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string catalogName;
        
        /// <summary>
        /// Because DefaultValue matches the initializer, a false value is never written and a
        /// missing attribute reads back as false; only full = true produces full="true" in the
        /// output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool full = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class InsertContentQueryRequestType {
        /// <summary>
        /// Written as a featureCollection child in the cmcws namespace, the namespace this class
        /// declares for its members.
        /// </summary>
        public FeatureCollectionType featureCollection;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string contentName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CreateDirectoryRequestType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directoryName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class EnterpriseType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
    }
    
    /// <summary>
    /// Carries the same shape as InsertContentQueryRequestType: a featureCollection element plus
    /// the three naming attributes that pick the target content.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class UpdateContentQueryRequestType {
        public FeatureCollectionType featureCollection;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string contentName;
    }
    
    /// <summary>
    /// Renamed on the wire to PassThroughQueryType; its single string element carries the query
    /// text as written by the caller.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PassThroughQueryType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSPassThroughQueryType {
        
        public string passThroughQuery;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FilterQueryType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSFilterQueryType {
        
        /// <summary>
        /// Both filter fields are optional: either, both or neither may be set, and null ones are
        /// left out of the FilterQuery element.
        /// </summary>
        public CMSAbstractTemplateFilterType TemplateFilter;
        
		/// <summary>
		/// Overriding the namespace puts _Filter in the mxp namespace even though the enclosing
		/// element is in cmcws, so readers must match it there.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teltatro.com/mxp")]
        public AbstractMXPFilterType _Filter;
    }
    
    /// <summary>
    /// A concrete template filter is either SimpleTemplateFilterType or CombineTemplateFilterType;
    /// these includes let a field typed as the abstract base carry either one with an xsi:type
    /// marker.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CMSSimpleTemplateFilterType))]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AbstractTemplateFilterType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CMSCombineTemplateFilterType))]
    public abstract class CMSAbstractTemplateFilterType {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SimpleTemplateFilterType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSSimpleTemplateFilterType : CMSAbstractTemplateFilterType {
        
        /// <summary>
        /// Each parameter becomes a repeated FilterParameter element with parameterName and value
        /// as child elements, not attributes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FilterParameter")]
        public CMSFilterParameterType[] FilterParameter;
        
        /// <summary>
        /// filterName is an attribute, so it appears on the filter element itself rather than as a
        /// child.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string filterName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FilterParameterType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSFilterParameterType {
        
        public string parameterName;
        
        public string value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CombineTemplateFilterType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSCombineTemplateFilterType : CMSAbstractTemplateFilterType {
        
		/// <summary>
		/// Unlike ContentAttributeFilterType.Operator, this Operator is a plain string placed in
		/// the mxp namespace, so its text is not checked against an enumeration during
		/// deserialization.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teltatro.com/mxp")]
        public string Operator;
        
        /// <summary>
        /// The array element type is the abstract base, which lets filters nest: a combine filter
        /// holding two simple filters writes two TemplateFilter children, each with xsi:type naming
        /// SimpleTemplateFilterType, and a nested combine filter recurses the same way.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TemplateFilter")]
        public CMSAbstractTemplateFilterType[] TemplateFilter;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class SearchContentQueryRequestType {
        /// <summary>
        /// FilterQuery, DirectQuery and PassThroughQuery are independent fields; the class does not
        /// force exactly one to be set, and any null one is omitted from the request.
        /// </summary>
        public CMSFilterQueryType FilterQuery;
        
        public CMSDirectQueryType DirectQuery;
        
        public CMSPassThroughQueryType PassThroughQuery;
        
        /// <summary>
        /// Parameters travel inside a QueryParameterList wrapper with one QueryParameter child per
        /// entry, each holding name and value as attributes.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("QueryParameter", IsNullable=false)]
        public QueryParameterType[] QueryParameterList;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string contentName;
    }
    
    /// <summary>
    /// Renamed to DirectQueryType on the wire; it names a query template and supplies values for it
    /// through valuedAttributes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DirectQueryType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSDirectQueryType {
        
        public string queryTemplateName;
        
        /// <summary>
        /// Each entry becomes its own valuedAttributes element; its type comes from the cmc
        /// namespace, so inherited fields such as name and dataType follow CMCAttributeType's
        /// mapping.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("valuedAttributes")]
        public ValuedAttributeType[] valuedAttributes;

        /// <summary>
        /// A bool with no Specified companion, so returnSpatialColumn is always written, as false
        /// when not set.
        /// </summary>
        public bool returnSpatialColumn;
    }
    
    /// <summary>
    /// The base class is concrete, so plain attributes and the three derived forms can all sit in
    /// one CMCAttribute array; CMCAttributeMappingType reaches the base through
    /// MappedAttributeType, and both are listed here so either can be resolved from the base type.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CMCAttributeMappingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ValuedAttributeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MappedAttributeType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCAttributeType {
        
        public LookupValueType LookupValue;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        /// <summary>
        /// There is no dataTypeSpecified flag here, unlike ValuePlaceHolderType, so presence of
        /// this attribute cannot be switched off per instance.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DataType dataType;
        
        /// <summary>
        /// With DefaultValue false, only primary-key attributes write primaryKey="true"; all others
        /// omit it and read back as false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool primaryKey = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class ValuedAttributeType : CMCAttributeType {
        
        public string Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class LookupValueType {
        
        /// <summary>
        /// DefaultOutputValue and the OutputValueMap entries are separate elements; this class does
        /// not choose between them, so a reader receives both as written.
        /// </summary>
        public string DefaultOutputValue;
        
        [System.Xml.Serialization.XmlElementAttribute("OutputValueMap")]
        public OutValueMapType[] OutputValueMap;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class OutValueMapType {
        /// <summary>
        /// RangedValue and SingleValue are both optional and independent; the class does not
        /// require one over the other, and OutValue is written alongside whichever are set.
        /// </summary>
        public RangedValueType RangedValue;
        
        public string SingleValue;
        
        public string OutValue;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class RangedValueType {
        
        /// <summary>
        /// Both bounds are floats without Specified flags, so each is always written, as 0 when
        /// unset; nothing here checks that min is at most max, so max="5" min="10" round-trips
        /// unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float max;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float min;
    }
    
    /// <summary>
    /// Adds source table and column names on top of the base attribute fields;
    /// CMCAttributeMappingType extends it again with a ParserClass element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CMCAttributeMappingType))]
    public class MappedAttributeType : CMCAttributeType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sourceAttributeName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string sourceTableName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCAttributeMappingType : MappedAttributeType {
        /// <summary>
        /// ParserClass is written as a child element holding Name and Method as text elements; a
        /// null value omits it.
        /// </summary>
        public ParserClassType ParserClass;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class ParserClassType {
        
        public string Name;
        
        public string Method;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class QueryParameterType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DomainNameChangeType {
        
        /// <summary>
        /// originalName and newName are elements while enterpriseName is an attribute, so both
        /// names appear as child text of the DomainNameChangeType element.
        /// </summary>
        public string originalName;
        
        public string newName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
    }
    
    /// <summary>
    /// Same layout as DomainNameChangeType, with an extra domainName attribute that scopes the
    /// rename within an enterprise's domain.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class NameChangeType {
        
        public string originalName;
        
        public string newName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class ListDirectoryRequestType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directoryName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DeleteContentQueryRequestType {
		/// <summary>
		/// Like the filter in CMSFilterQueryType, _Filter lives in the mxp namespace; a null filter
		/// is omitted from the request.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teltatro.com/mxp")]
        public AbstractMXPFilterType _Filter;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string contentName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class RemoveDirectoryRequestType {
        
        /// <summary>
        /// Each name becomes a repeated directoryName element, so one request can list several
        /// directories; a null array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("directoryName")]
        public string[] directoryName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class AccessRequestType {
        
        /// <summary>
        /// accessPrivilege grants rights to one user, while removeAccessPrivilege lists users
        /// inside a wrapper of UserName elements; both may be present in the same request.
        /// </summary>
        public AccessPrivilegeType accessPrivilege;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("UserName", IsNullable=false)]
        public string[] removeAccessPrivilege;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }
    
    /// <summary>
    /// All four values are attributes on one accessPrivilege element; the three rights have no
    /// Specified flags, so each is written on every serialization.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class AccessPrivilegeType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string username;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AccessRightType read;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AccessRightType writeResource;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AccessRightType writeData;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class ContentAttributeFilterType {
        
        public string AttributeName;
        
        /// <summary>
        /// Here Operator is typed OperatorType and sits in the cmc namespace, unlike the string
        /// Operator in CMSCombineTemplateFilterType.
        /// </summary>
        public OperatorType Operator;
        
        public string AttributeValue;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCContentListenerType {
        
        /// <summary>
        /// Each interested event type becomes its own EventTypeInterested element under the
        /// listener.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("EventTypeInterested")]
        public ContentChangeEventType[] EventTypeInterested;
        
        public string ListenerURL;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool returnData;
        
        /// <summary>
        /// XmlSerializer writes returnData only when this flag is true and sets it to true when the
        /// attribute is read; returnData = true with the flag left false is silently dropped and
        /// reads back as false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool returnDataSpecified;
    }
    
    /// <summary>
    /// Each of the five sections is a separately optional child element; null sections are omitted.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCMetaDataType {
        
        public CMCBaseMetaDataType BasicInfo;
        
        public CMCContentType Content;
        
        public CMCCategoryType Category;
        
        public CMCDataSourceType DataSource;
        
        public CMCDataAdapterType DataAdapter;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCBaseMetaDataType {
        
        public string Name;
        
        public string ImplementingClass;
        
        public MetaDataEnumType Type;
        
        public string Description;
        
        public string FullName;
        
        public string Creator;
        
        /// <summary>
        /// Every access entry becomes its own Access element; CMCContentType uses the same element
        /// name and type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Access")]
        public CMCAccessControlType[] Access;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCAccessControlType {
        
        public string UserID;
        
        public int Read;
        
        /// <summary>
        /// Read is written only while ReadSpecified is true; WriteRS and WriteDS below follow the
        /// same pairing, so setting a value without its flag leaves it out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReadSpecified;
        
        public int WriteRS;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WriteRSSpecified;
        
        public int WriteDS;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WriteDSSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCContentType {
        
        public string Description;
        
        public string ResourceRef;
        
        public RemoteContentType RemoteContent;
        
        public CMCContentDefinitionType ContentDefinition;
        
        [System.Xml.Serialization.XmlElementAttribute("Access")]
        public CMCAccessControlType[] Access;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        /// <summary>
        /// Without a DefaultValue attribute, readOnly is written on every serialization, including
        /// readOnly="false", unlike primaryKey which omits false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool readOnly = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class RemoteContentType {
        
        public string URL;
        
        public string ContentName;
        
        public string UserName;
        
        public string Password;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCContentDefinitionType {
        
        public string ParentName;
        
        public string DataSource;
        
        /// <summary>
        /// Groups where attributes come from and the attribute definitions themselves into one
        /// AttributeSet element.
        /// </summary>
        public AttributeSetType AttributeSet;
        
        public SpatialColumnType SpatialColumn;
        
        public StaticFilterType StaticFilter;
        
        [System.Xml.Serialization.XmlElementAttribute("FilterTemplate")]
        public FilterTemplateType[] FilterTemplate;
        
        [System.Xml.Serialization.XmlElementAttribute("QueryTemplate")]
        public QueryTemplateType[] QueryTemplate;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class AttributeSetType {
        
        /// <summary>
        /// The three source forms are independent optional children; nothing in the class forces
        /// only one to be set.
        /// </summary>
        public AttributeSourceType AttributeSource;
        
        [System.Xml.Serialization.XmlElementAttribute("CMCAttribute")]
        public CMCAttributeType[] CMCAttribute;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class AttributeSourceType {
        
        public SingleTableSourceType SingleTableAttributeSource;
        
        /// <summary>
        /// Multiple tables are written as a MultipleTableAttributeSource wrapper with a TableName
        /// child per entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("TableName", IsNullable=false)]
        public string[] MultipleTableAttributeSource;
        
        public QuerySetAttributeSourceType QuerySetAttributeSource;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class SingleTableSourceType {
        
        public string TableName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class QuerySetAttributeSourceType {
        
        /// <summary>
        /// QueryString and the ValuePlaceHolder entries are written side by side; QueryTemplateType
        /// uses the same pairing with its Query element.
        /// </summary>
        public string QueryString;
        
        [System.Xml.Serialization.XmlElementAttribute("ValuePlaceHolder")]
        public ValuePlaceHolderType[] ValuePlaceHolder;

    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class ValuePlaceHolderType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DataType dataType;
        
        /// <summary>
        /// dataType is written only when this flag is true; reading sets it true when the attribute
        /// is present, so leaving it false omits dataType even if one was assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataTypeSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class SpatialColumnType {
        /// <summary>
        /// GeometryColumn and LatLongColumn are both optional and can both be set; the class does
        /// not choose between them.
        /// </summary>
        public CoordSysType CoordSys;
        
        public string ResultColumnName;
        
        public TableColumnType GeometryColumn;
        
        public LatLongColumnType LatLongColumn;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CoordSysType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CoordSysNameType nameType;
        
        /// <summary>
        /// nameType is emitted only while nameTypeSpecified is true; nameIn and nameOut are strings
        /// and are omitted simply by being null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nameTypeSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nameIn;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nameOut;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class TableColumnType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tableName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string columnName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class LatLongColumnType {
        /// <summary>
        /// Latitude and longitude each reuse TableColumnType, so each names its own table and
        /// column through attributes.
        /// </summary>
        public TableColumnType LatitudeColumn;
        
        public TableColumnType LongitudeColumn;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class StaticFilterType {
        
		[System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teltatro.com/mxp")]
        public AbstractMXPFilterType _Filter;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class FilterTemplateType {
        
        public string Description;
        
		[System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teltatro.com/mxp")]
        public AbstractMXPFilterType _Filter;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class QueryTemplateType {
        
        public string Description;
        
        public string Query;
        
        [System.Xml.Serialization.XmlElementAttribute("ValuePlaceHolder")]
        public ValuePlaceHolderType[] ValuePlaceHolder;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCCategoryType {
        
        [System.Xml.Serialization.XmlElementAttribute("Content")]
        public CMCContentType[] Content;
        
        [System.Xml.Serialization.XmlElementAttribute("Category")]
        public CMCCategoryType[] Category;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description;
        
        /// <summary>
        /// hasSubCategory is stored independently of the Category array and always written; a
        /// category with two children but hasSubCategory false round-trips exactly so.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasSubCategory;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCDataSourceType {
        public string ResourceRef;
        
        public CMCConnectionType CMCConnection;
        
        public ConnectionPoolType ConnectionPool;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id;
        
        /// <summary>
        /// IsWritable has no DefaultValue, so it is always written; when reading XML without the
        /// attribute the field keeps its initial true, because the object is constructed before
        /// fields are filled.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsWritable = true;
    }
    
    /// <summary>
    /// The concrete base lists all three connection forms; JDBCConnectionType is also listed on
    /// DBConnectionType, so a field typed either way can carry it with an xsi:type marker.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JDBCConnectionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileConnectionType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DBConnectionType))]
    public class CMCConnectionType {
        
        /// <summary>
        /// Driver properties travel inside a DriverPropertySet wrapper with one DriverProperty
        /// child per entry, each holding Name and Value elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("DriverProperty", IsNullable=false)]
        public DriverPropertyType[] DriverPropertySet;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ConnectionEnumType connectionType;
        
        /// <summary>
        /// connectionType is written only when this flag is set, and reading sets it when the
        /// attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connectionTypeSpecified;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class DriverPropertyType {
        
        public string Name;
        
        public string Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class FileConnectionType : CMCConnectionType {
        
        /// <summary>
        /// FileConnectionType adds a URL element and a fileType attribute; fileType has no
        /// Specified flag, so it is written on every serialization.
        /// </summary>
        public string URL;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FileTypeEnumType fileType;
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JDBCConnectionType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class DBConnectionType : CMCConnectionType {
        
        public string ServerName;
        
        /// <summary>
        /// DataType integer declares the schema type as xs:integer while the C# field holds text,
        /// so Port is carried as a string rather than a number.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Port;
        
        public string DatabaseName;
        
        public string URL;
        
        public string UserName;
        
        public string Password;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DatabaseEnumType databaseType;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class JDBCConnectionType : DBConnectionType {
        
        /// <summary>
        /// JDBCConnectionType inherits all database fields from DBConnectionType and adds only the
        /// DriverClass element.
        /// </summary>
        public string DriverClass;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class ConnectionPoolType {
        
        /// <summary>
        /// Every pool setting is a value type with no Specified flag, so all six are always
        /// written, as 0 for any left unset; MaxWait and TimeBetweenEvictionRuns are long while the
        /// counts are int.
        /// </summary>
        public int MinValue;
        
        public int MaxActive;
        
        public ExhaustedBehaviourEnumType ExhaustedBehaviour;
        
        public int MaxIdle;
        
        public long MaxWait;
        
        public long TimeBetweenEvictionRuns;
    }
}
