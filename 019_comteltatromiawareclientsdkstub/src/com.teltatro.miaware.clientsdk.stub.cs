/*
 * Defines plain data classes for a client SDK's request and response messages and their
 * configuration payloads, shaped for reading and writing with System.Xml.Serialization's
 * XmlSerializer. The classes hold only public fields and no logic. Attributes decide whether each
 * field becomes a child element or an attribute, which XML namespace it lands in, and whether an
 * array gets a wrapper element. Two abstract bases, one for request parameters and one for
 * response parameters, name their concrete subtypes through XmlInclude, so a member typed as a
 * base can carry any listed subtype, marked with xsi:type. Several containers expose one field per
 * operation, and a field left null writes no element, so the XML shows only the operations that
 * were filled in.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;

    /// <summary>
    /// XmlInclude registers DataAdapterDefinitionType with the serializer for this class, which is
    /// what lets the object-typed field below hold an instance of it. Serializing a runtime type
    /// the serializer was not told about throws InvalidOperationException, so any other class
    /// stored in that field needs its own XmlInclude here.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataAdapterDefinitionType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCDataAdapterType {
        
        /// <summary>
        /// Written as a child element named after the field; a null string produces no element at
        /// all.
        /// </summary>
        public string ResourceRef;
        
        /// <summary>
        /// Declared as object, so the concrete class travels in the element's xsi:type and callers
        /// must cast after reading. A DataAdapterDefinitionType instance round-trips through the
        /// XmlInclude registered on this class.
        /// </summary>
        public object DataAdapterDefinitionType;

        /// <summary>
        /// XmlAttribute puts id on the enclosing element as an attribute instead of writing it as a
        /// child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCMetaDataSetType {
        
        /// <summary>
        /// A named XmlElement on an array writes each entry as its own CMCMetaData sibling with no
        /// wrapper element. A null or empty array writes nothing, and on reading every CMCMetaData
        /// element found becomes one entry.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CMCMetaData")]
        public CMCMetaDataType[] CMCMetaData;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCDomainType {
        
        /// <summary>
        /// Same flat pattern: each set is a repeated CMCMetaDataSet element directly inside the
        /// domain element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CMCMetaDataSet")]
        public CMCMetaDataSetType[] CMCMetaDataSet;
        
        /// <summary>
        /// XmlArrayItem gives the opposite layout: a ResourceRepository wrapper element holding
        /// CMCMetaData children, one per entry, and IsNullable=false means no entry is written with
        /// an xsi:nil marker. CMCMetaData therefore appears both inside each set and inside this
        /// wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("CMCMetaData", IsNullable=false)]
        public CMCMetaDataType[] ResourceRepository;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class UserAccountType {
        
        /// <summary>
        /// GroupList and RoleList each become a wrapper element named after the field, holding one
        /// ListItem child per string, for example two groups give two ListItem elements under
        /// GroupList.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("ListItem", IsNullable=false)]
        public string[] GroupList;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ListItem", IsNullable=false)]
        public string[] RoleList;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string userName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class DomainConfigurationType {
        
        /// <summary>
        /// XmlSerializer writes fields in declaration order, so reordering these fields changes the
        /// order of the emitted child elements.
        /// </summary>
        public string ImplementingClass;
        
        public string InitialContext;
        
        public string DataSourceRoot;
        
        public string DataAdapterRoot;
        
        public string DataContentRoot;
        
        public string RepositoryRoot;
        
        /// <summary>
        /// Wrapped list: a UserAccounts element holding one UserAccount element per
        /// UserAccountType, with the user name as an attribute and the group and role lists nested
        /// inside.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("UserAccount", IsNullable=false)]
        public UserAccountType[] UserAccounts;
        
        /// <summary>
        /// Nests the domain's metadata sets and resource repository under a CMCDomain element.
        /// </summary>
        public CMCDomainType CMCDomain;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCUserAccountType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string userID;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string password;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string groupID;
        
        /// <summary>
        /// The serializer writes active only when activeSpecified is true. Example: active=true
        /// with activeSpecified=false emits no active attribute, so a reader gets the default
        /// false. When reading, the serializer sets activeSpecified to true if the attribute was
        /// present.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool active;
        
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. It is tied to active only by the
        /// {member}Specified naming rule, so renaming either member breaks the pairing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activeSpecified;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class CMCContentChangeEventType {
        
        public string EventDescription;
        
        public ContentChangeEventType EventType;
        
        public string EventOriginURL;
        
        public string EventDestinationURL;
        
        /// <summary>
        /// A DateTime is a value type with no Specified flag, so this element is always written; an
        /// instance whose time was never set sends DateTime.MinValue as an xs:dateTime.
        /// </summary>
        public System.DateTime EventTime;
        
        public string ContentName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class UserDefinedAdapterType {
        
        /// <summary>
        /// Holds a raw DOM element, so adapter configuration of any shape passes through without a
        /// typed class and must be read by walking the XmlElement.
        /// </summary>
        public System.Xml.XmlElement Configuration;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class DataAdapterChoiceType {
        
        /// <summary>
        /// Each adapter kind has its own field, and a null one writes no element. Nothing in this
        /// class checks how many of the two are set.
        /// </summary>
        public GenericAdapterType GenericAdapter;
        
        public UserDefinedAdapterType UserDefinedAdapter;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class GenericAdapterType {
        
        public string DataSourceName;
        
        public string QueryString;
        
        /// <summary>
        /// Polling frequency for the query; see FrequencyType for how the interval is held.
        /// </summary>
        public FrequencyType Frequency;
        
        public AttributeSetType AttributeMappingSet;
        
        public SpatialColumnType SpatialColumn;
        
        public DataProviderDefType DataProvider;
        
        /// <summary>
        /// Repeated FilterTemplate elements placed directly in the adapter element, with no
        /// wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FilterTemplate")]
        public FilterTemplateType[] FilterTemplate;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class FrequencyType {
        
        /// <summary>
        /// DataType="integer" maps the element to xs:integer while the value stays as text.
        /// Example: "3600" is written as given, and the value isn't held in a CLR numeric type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Interval;
        
        public UnitType Unit;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class DataProviderDefType {
        
        public string ClassName;
        
        /// <summary>
        /// Written as a DriverPropertySet wrapper with one DriverProperty child per entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("DriverProperty", IsNullable=false)]
        public DriverPropertyType[] DriverPropertySet;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class DataAdapterDefinitionType {
        
        public string ContentName;
        
        public DataAdapterChoiceType AdapterChoice;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public class ContentSpatialFilterType {
        
        public string SpatialColumnName;
        
        public SpatialFilterOperatorEnumType Operator;
        
        /// <summary>
        /// Geometry as Well-Known Text, for example POINT(10 20); the class keeps it as a plain
        /// string, so it is not parsed here.
        /// </summary>
        public string GeometryWellKnownText;
    }

    /// <summary>
    /// Not abstract, but XmlInclude lets a member typed as this class carry any of the three
    /// subclasses, written with xsi:type naming the subclass.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DeleteContentQueryResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InsertContentQueryResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateContentQueryResponseType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class AbstractContentQueryResponseType {
        
        /// <summary>
        /// The subclasses below add no members, so this status attribute is the whole content of
        /// every insert, update and delete content response.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string status;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class InsertContentQueryResponseType : AbstractContentQueryResponseType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class UpdateContentQueryResponseType : AbstractContentQueryResponseType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DeleteContentQueryResponseType : AbstractContentQueryResponseType {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class SearchContentQueryResponseType {
        
        /// <summary>
        /// The Namespace on XmlElement puts FeatureCollection in a different XML namespace from its
        /// containing type, so readers must match that namespace to find the element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.teltatro.com/mxp")]
        public FeatureCollectionType FeatureCollection;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DataSourceType {
        
        public string name;
        
        public string description;
        
        /// <summary>
        /// Like FeatureCollection, this element is written in a different namespace from its parent
        /// type, the one used by the CMC configuration types above.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://component.teltatro.com/cmc")]
        public CMCConnectionType CMCConnection;
        
        public ConnectionPoolType connectionPool;
        
        /// <summary>
        /// Repeated accessPrivilege elements with no wrapper; this lower-case name differs from the
        /// AccessPrivilege element used in CMSContentType, and XML names are case-sensitive.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("accessPrivilege")]
        public AccessPrivilegeType[] accessPrivilege;
        
        /// <summary>
        /// enterpriseName and domainName recur as attributes across these types and mark which
        /// enterprise and domain an object belongs to.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class UserType {
        
        public string userName;
        
        public string role;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CatalogType {
        
        [System.Xml.Serialization.XmlElementAttribute("category")]
        public CMCCategoryType[] category;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string catalogName;
    }

    /// <summary>
    /// TypeName sets the schema type name to AttributeType, so xsi:type values and schema
    /// references use that name rather than the CLR name CMSAttributeType.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AttributeType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSAttributeType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        /// <summary>
        /// Written only when isPrimaryKeySpecified is true. Setting isPrimaryKey=true alone drops
        /// the attribute, and a reader then sees false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isPrimaryKey;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isPrimaryKeySpecified;
        
        /// <summary>
        /// Same Specified pairing as isPrimaryKey: isGeometryCol appears in the XML only when
        /// isGeometryColSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isGeometryCol;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isGeometryColSpecified;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DataAdapterType {
        
        public CMCDataAdapterType DataAdapter;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DomainType {
        
        /// <summary>
        /// Child elements come out in this field order, and each null string is omitted.
        /// </summary>
        public string Uri;
        
        public string Owner;
        
        public string Description;
        
        public string Username;
        
        public string Password;
        
        public string Version;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DomainNameListType {
        
        /// <summary>
        /// Repeated Name elements directly under the list, each a NameType carrying its own
        /// enterprise and domain attributes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Name")]
        public NameType[] Name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class NameType {
        
        public string name;
        
        public string description;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class RenameDirectoryResponseType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directoryName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string newDirectoryName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class RemoveDirectoryResponseType {
        
        /// <summary>
        /// One directoryName element per removed directory, written as siblings without a wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("directoryName")]
        public string[] directoryName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CreateDirectoryResponseType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string directoryName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class FileType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string path;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        /// <summary>
        /// date and size are plain strings, so no date or number parsing happens during
        /// deserialization. A size of "1024" stays text, and callers convert it themselves.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string date;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string size;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DirectoryListType {
        
        /// <summary>
        /// One file element per entry, each describing a path with its type, date and size
        /// attributes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("file")]
        public FileType[] file;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class AccessResponseType {
        
        [System.Xml.Serialization.XmlElementAttribute("accessPrivilege")]
        public AccessPrivilegeType[] accessPrivilege;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class NameListType {
        
        [System.Xml.Serialization.XmlElementAttribute("Name")]
        public NameType[] Name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
    }

    // Every concrete response-parameter class must appear in this XmlInclude list. A member typed
    // as this base can then hold it, tagged with xsi:type. A new subclass that is left out makes
    // serialization through a base-typed member throw InvalidOperationException.
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CogoResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CoordSysResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DirectoryResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DescribeFeatureTypeResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DetermineRouteDataResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DetermineRouteIsoResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DetermineRouteMatrixResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DetermineRouteResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DetermineRouteResponseTypeEx))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetRouteCapabilitiesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HandleResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeocodeResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetCapabilitiesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetLocUtilCapabilitiesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetFeatureResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PositionRefineResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReverseGeocodeResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DirectoryGetCapabilitiesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetResourceInfoResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortrayMapResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetPortrayMapCapabilitiesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetPortrayMapCapabilitiesResponseTypeEx))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContentQueryResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataSourceResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListDataSourceTableResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListUserResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetTableInfoResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CMSGetCapabilitiesResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataAdapterResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DomainResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CMSDirectoryResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContentResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SLIAType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public abstract class AbstractResponseParametersType {
    }

    /// <summary>
    /// One field per content query operation, each typed as the concrete response subclass; fields
    /// left null produce no element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class ContentQueryResponseType : AbstractResponseParametersType {
        
        public SearchContentQueryResponseType SearchContentResponse;
        
        public UpdateContentQueryResponseType UpdateContentResponse;
        
        public InsertContentQueryResponseType InsertContentResponse;
        
        public DeleteContentQueryResponseType DeleteContentResponse;
    }

    /// <summary>
    /// Get, Add and Update return a full DataSourceType, while Remove and Rename return only a
    /// NameType identifying the data source.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DataSourceResponseType : AbstractResponseParametersType {
        
        public NameListType ListDataSourceResponse;
        
        public DataSourceType GetDataSourceResponse;
        
        public DataSourceType AddDataSourceResponse;
        
        public NameType RemoveDataSourceResponse;
        
        public NameType RenameDataSourceResponse;
        
        public DataSourceType UpdateDataSourceResponse;
        
        public AccessResponseType DataSourceAccessResponse;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class ListDataSourceTableResponseType : AbstractResponseParametersType {
        
        /// <summary>
        /// Table names of one data source as repeated tableName elements; the three attributes
        /// below say which enterprise, domain and data source they came from.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tableName")]
        public string[] tableName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dataSourceName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class ListUserResponseType : AbstractResponseParametersType {
        
        /// <summary>
        /// Repeated User elements, each holding a user name and role as child elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("User")]
        public UserType[] User;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
    }

    /// <summary>
    /// Listing returns a full CatalogType, while every catalog and category change operation
    /// returns only a NameType.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CatalogResponseType : AbstractResponseParametersType {
        
        public CatalogType ListCatalogResponse;
        
        public NameType AddCatalogResponse;
        
        public NameType RemoveCatalogResponse;
        
        public NameType RenameCatalogResponse;
        
        public NameType UpdateCatalogResponse;
        
        public NameType AddCategoryResponse;
        
        public NameType RemoveCategoryResponse;
        
        public NameType RenameCategoryResponse;
        
        public NameType UpdateCategoryResponse;
        
        public AccessResponseType CatalogAccessResponse;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class GetTableInfoResponseType : AbstractResponseParametersType {
        
        /// <summary>
        /// A wrapper element named attributes holds one attribute child per column. Each child is a
        /// CMSAttributeType, whose schema type name is AttributeType.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("attribute", IsNullable=false)]
        public CMSAttributeType[] attributes;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dataSourceName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tableName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string coordsys;
    }

    /// <summary>
    /// The same C# namespace has another class named GetCapabilitiesResponseType, listed in the
    /// base's XmlInclude list, so this class carries a CMS prefix in code. TypeName still gives it
    /// the unprefixed schema type name.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GetCapabilitiesResponseType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSGetCapabilitiesResponseType : AbstractResponseParametersType {
        
        /// <summary>
        /// The wrapper element takes the field name exactly as spelled and holds one enterprise
        /// child per string. Renaming the field would change the XML name, because no XmlArray
        /// attribute pins it.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("enterprise", IsNullable=false)]
        public string[] AvaliableEnterprise;
        
        /// <summary>
        /// Wrapper named after the field, holding one srsName child per available spatial reference
        /// system name.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("srsName", IsNullable=false)]
        public string[] AvaliableSRS;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DataAdapterResponseType : AbstractResponseParametersType {
        
        public NameListType ListDataAdapterResponse;
        
        public DataAdapterType AddDataAdapterResponse;
        
        public NameType RemoveDataAdapterResponse;
        
        public NameType RenameDataAdapterResponse;
        
        public DataAdapterType UpdateDataAdapterResponse;
        
        public AccessResponseType CatalogAccessResponse;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DomainResponseType : AbstractResponseParametersType {
        
        /// <summary>
        /// Listing returns a DomainNameListType scoped by enterprise. The other operations return a
        /// DomainType or a NameType.
        /// </summary>
        public DomainNameListType ListDomainResponse;
        
        public DomainType GetDomainResponse;
        
        public DomainType AddDomainResponse;
        
        public DomainType RemoveDomainResponse;
        
        public NameType RenameDomainResponse;
        
        public DomainType UpdateDomainResponse;
        
        public NameType RegisterDomainResponse;
        
        public NameType UnregisterDomainResponse;
        
        public NameType SetDefaultDomainResponse;
        
        public NameType GetDefaultDomainResponse;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSDirectoryResponseType : AbstractResponseParametersType {
        
        /// <summary>
        /// A ListDirectoryResponse wrapper holding one directorylist child per DirectoryListType.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("directorylist", IsNullable=false)]
        public DirectoryListType[] ListDirectoryResponse;
        
        public CreateDirectoryResponseType CreateDirectoryResponse;
        
        public RemoveDirectoryResponseType RemoveDirectoryResponse;
        
        public RenameDirectoryResponseType RenameDirectoryResponse;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class ContentResponseType : AbstractResponseParametersType {
        
        public NameListType ListContentResponse;
        
        public CMSContentType GetContentResponse;
        
        public CMSContentType AddContentResponse;
        
        public NameType RemoveContentResponse;
        
        public NameType RenameContentResponse;
        
        public CMSContentType UpdateContentResponse;
        
        public AccessResponseType ContentAccessResponse;
    }

    /// <summary>
    /// Written with the schema type name ContentType; the CLR name keeps a CMS prefix.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ContentType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSContentType {
        
        public string ParentName;
        
        public string Name;
        
        public string Description;
        
        public string DataSource;
        
        public AttributeSetType AttributeSet;
        
        public SpatialColumnType SpatialColumn;
        
        public StaticFilterType StaticFilter;
        
        /// <summary>
        /// FilterTemplate, QueryTemplate and AccessPrivilege are each repeated directly in the
        /// content element with no wrapper. AccessPrivilege here is capitalised, unlike the
        /// accessPrivilege element of DataSourceType and AccessResponseType.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FilterTemplate")]
        public FilterTemplateType[] FilterTemplate;
        
        [System.Xml.Serialization.XmlElementAttribute("QueryTemplate")]
        public QueryTemplateType[] QueryTemplate;
        
        [System.Xml.Serialization.XmlElementAttribute("AccessPrivilege")]
        public AccessPrivilegeType[] AccessPrivilege;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
    }

    /// <summary>
    /// Carries only the enterprise and domain attributes. DataSourceRequestType uses it as
    /// ListDataSourceRequest to name the scope to list.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class ListType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
    }

    // Request-side counterpart of the response base: a request class is accepted in a base-typed
    // member only if it is listed here. An unlisted subclass throws InvalidOperationException when
    // serialized that way.
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReverseGeocodeRequestTypeEx))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataSourceRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContentRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PositionRefineRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SLIRType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HandleRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetTableInfoRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CoordSysRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DescribeFeatureTypeRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DirectoryRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DirectoryRequestTypeEx))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DirectoryGetCapabilitiesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetRouteCapabilitiesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DetermineRouteIsoRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DetermineRouteIsoChronesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DetermineRouteIsoDistancesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DetermineRouteMatrixRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DetermineRouteDataRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DetermineRouteRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DetermineRouteRequestTypeEx))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetFeatureRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetCapabilitiesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetLocUtilCapabilitiesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CogoRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeocodeRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeocodeRequestTypeEx))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReverseGeocodeRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetResourceInfoRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortrayMapRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortrayMapRequestTypeEx))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetPortrayMapCapabilitiesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetPortrayMapCapabilitiesRequestTypeEx))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FindLocationRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CMSGetCapabilitiesRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DomainRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CMSDirectoryRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContentQueryRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataAdapterRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListDataSourceTableRequestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ListUserRequestType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public abstract class AbstractRequestParametersType {
    }

    /// <summary>
    /// Mirrors ContentQueryResponseType, with one field per search, update, insert or delete
    /// operation. Only the fields that are set appear in the XML.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class ContentQueryRequestType : AbstractRequestParametersType {
        
        public SearchContentQueryRequestType SearchContentRequest;
        
        public UpdateContentQueryRequestType UpdateContentRequest;
        
        public InsertContentQueryRequestType InsertContentRequest;
        
        public DeleteContentQueryRequestType DeleteContentRequest;
    }

    /// <summary>
    /// Get and Remove identify the data source by NameType, Rename takes a NameChangeType, and Add
    /// and Update send a full DataSourceType.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DataSourceRequestType : AbstractRequestParametersType {
        
        public ListType ListDataSourceRequest;
        
        public NameType GetDataSourceRequest;
        
        public DataSourceType AddDataSourceRequest;
        
        public NameType RemoveDataSourceRequest;
        
        public NameChangeType RenameDataSourceRequest;
        
        public DataSourceType UpdateDataSourceRequest;
        
        public AccessRequestType DataSourceAccessRequest;
    }

    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GetCapabilitiesRequestType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSGetCapabilitiesRequestType : AbstractRequestParametersType {
        
        /// <summary>
        /// Written only when listAvailableEnterpriseSpecified is true. Leaving the flag false omits
        /// the attribute even if the bool is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool listAvailableEnterprise;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool listAvailableEnterpriseSpecified;
        
        /// <summary>
        /// Same Specified pairing: listAvailableCoordSys reaches the XML only when
        /// listAvailableCoordSysSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool listAvailableCoordSys;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool listAvailableCoordSysSpecified;
    }

    /// <summary>
    /// The same C# namespace also has a DirectoryRequestType, listed next to this class in the
    /// request base's XmlInclude list. TypeName keeps DirectoryRequestType as the schema name, and
    /// the CLR name carries a CMS prefix.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DirectoryRequestType", Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class CMSDirectoryRequestType : AbstractRequestParametersType {
        
        public ListDirectoryRequestType ListDirectoryRequest;
        
        public CreateDirectoryRequestType CreateDirectoryRequest;
        
        public RemoveDirectoryRequestType RemoveDirectoryRequest;
        
        public RenameDirectoryRequestType RenameDirectoryRequest;
    }

    /// <summary>
    /// Carries only attributes. The matching ListDataSourceTableResponseType echoes the same three
    /// attributes and adds the list of table names.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class ListDataSourceTableRequestType : AbstractRequestParametersType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string enterpriseName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string domainName;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dataSourceName;
    }

    /// <summary>
    /// List and GetDefault take an EnterpriseType rather than a NameType, and Rename takes a
    /// DomainNameChangeType.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DomainRequestType : AbstractRequestParametersType {
        
        public EnterpriseType ListDomainRequest;
        
        public NameType GetDomainRequest;
        
        public DomainType AddDomainRequest;
        
        public DomainType RemoveDomainRequest;
        
        public DomainNameChangeType RenameDomainRequest;
        
        public DomainType UpdateDomainRequest;
        
        public DomainType RegisterDomainRequest;
        
        public NameType UnregisterDomainRequest;
        
        public NameType SetDefaultDomainRequest;
        
        public EnterpriseType GetDefaultDomainRequest;
    }
}
