using System;
using System.Text;
using System.Xml.Linq;

namespace TeltaTro.Wfs.Client
{
	#region Classes related to SpatialCapabilities
	
	/// <summary>
	/// Class defines the spatial capabilities of the WFS service.
	/// </summary>
	public class SpatialCapabilities
	{
		private SpatialOperators _spatialOps;
		private GeometryOperands _geometryOps;
		/// <summary>
		/// The version string decides whether GeometryOperands may be read; only the exact text
		/// "1.0.0" is treated as the old version.
		/// </summary>
		private string _wfs_version;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SpatialCapabilities(SpatialOperators spatialOps, GeometryOperands geometryOps, string wfs_version)
		{
			// The geometry operands are stored without checks; the one-argument constructor passes
			// null for them.
			_spatialOps = spatialOps;
			_geometryOps = geometryOps;
			_wfs_version = wfs_version;
		}

		/// <summary>
		/// Constructor for WFS 1.0.0
		/// </summary>
		public SpatialCapabilities(SpatialOperators spatialOps) : this(spatialOps, null, "1.0.0")
		{ } 

		/// <summary>
		/// Returns an instance of Spatial Operators class.
		/// </summary>
		public SpatialOperators SpatialOperators
		{
			get
			{
				return _spatialOps;
			}
		}

		/// <summary>
		/// Returns an instance of Geometry Operands class.
		/// </summary>
		public GeometryOperands GeometryOperands
		{
			get
			{
				// Version 1.0.0 capabilities have no geometry operands, so reading them throws
				// instead of returning null. A null version string would throw
				// NullReferenceException here.
				if (_wfs_version.Equals("1.0.0"))
					throw new NotImplementedException(
						TeltaTro.Engine.Session.Current.Resources.GetString(
							"TeltaTro.Wfs.Client.NotSuppoertedOperation",
							"SpatialCapabilities.GeometryOperands", "1.0.0"));

				return _geometryOps;
			}
		}

		/// <summary>
		/// Returns the WFS Version.
		/// </summary>
		public string WfsVersion
		{
			get
			{
				return _wfs_version;
			}
		}
	}

	#endregion

	#region Classes related to StoredQueries

	/// <summary>
	/// This class corresponds to the DescribeStoredQueriesResponse element of the WFS 2.0 
	/// specification.
	/// </summary>
	public class StoredQueryDescriptions
	{
		/// <summary>
		/// Expected to hold StoredQueryDescription items; the list is not typed, so nothing
		/// enforces this.
		/// </summary>
		private System.Collections.IList _storedQueryDescriptions;
		
		public StoredQueryDescriptions(System.Collections.IList storedQueryDescriptions)
		{
			_storedQueryDescriptions = storedQueryDescriptions;
		}
		/// <summary>
		/// Returns a list of StoredQueryDescription instance.
		/// </summary>
		public System.Collections.IList StoredQueryDescriptionList 
		{
			get
			{
				return _storedQueryDescriptions;
			}
		}
	}

	//DescribeStoredQueriesResponse end


	/// <summary>
	/// This class corresponds to the StoredQueryDescription element of the WFS 2.0 
	/// specification.
	/// </summary>
	public class StoredQueryDescription
	{
		//Optional items
		private StoredQueryTitle[] _titles;

		/// <summary>
		/// Titles, parameter descriptions and query expression texts are optional and may be null.
		/// </summary>
		private StoredQueryParameterDescription[] _StoredQueryParameterDescriptions;
		
		private QueryExpressionText[] _queryExpressionTexts;

		//Mandatory items
		private string _id;

		/// <summary>
		/// Constructor.
		/// </summary>
		public StoredQueryDescription(string storedQueryId, StoredQueryTitle[] title, 
			StoredQueryParameterDescription[] StoredQueryParameterDesc, 
			QueryExpressionText[] queryExpressionText)
		{
			// The id is the only required item; titles and the other arrays may be null.
			if( storedQueryId == null )
				throw new ArgumentNullException("storedQueryId", 
					TeltaTro.Engine.Session.Current.Resources.GetString(
						"ArgumentNullException", "storedQueryId", 0));

			this._id = storedQueryId;
			_titles = title;
			_StoredQueryParameterDescriptions = StoredQueryParameterDesc;
			_queryExpressionTexts = queryExpressionText;
		}

		/// <summary>
		/// Returns instance of Stored Query Description.
		/// </summary>
		public string Id
		{
			get
			{
				return _id;
			}
		}

		/// <summary>
		/// Returns an array of StoredQueryTitle.
		/// </summary>
		public StoredQueryTitle[] Titles
		{
			get
			{
				return _titles;
			}
		}

		/// <summary>
		/// Returns an array of StoredQueryParameterDescription.
		/// </summary>
		public StoredQueryParameterDescription[] StoredQueryParameterDescriptions
		{
			get
			{
				return _StoredQueryParameterDescriptions;
			}
		}

		/// <summary>
		/// Returns an array of QueryExpressionText.
		/// </summary>
		public QueryExpressionText[] QueryExpressionTexts
		{
			get
			{
				return _queryExpressionTexts;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the Parameter element of the WFS 2.0 
	/// specification.
	/// </summary>
	public class StoredQueryParameterDescription
	{
		//Mandatory items in the schema
		private string _name, _type;

		/// <summary>
		/// Constructor.
		/// </summary>
		public StoredQueryParameterDescription(string parameterName, string parameterType)
		{
			// Name and type are both required; only null is rejected, so an empty string is
			// accepted.
			if( parameterName == null )
				throw new ArgumentNullException("parameterName", 
					TeltaTro.Engine.Session.Current.Resources.GetString(
						"ArgumentNullException", "parameterName", 0));
			
			if( parameterType == null )
				throw new ArgumentNullException("parameterType", 
					TeltaTro.Engine.Session.Current.Resources.GetString(
						"ArgumentNullException", "parameterType", 0));
			_name = parameterName;
			_type = parameterType;
		}

		/// <summary>
		/// Returns Name of the query parameter.
		/// </summary>
		public string name
		{
			get
			{
				return _name;
			}
		}

		/// <summary>
		/// Returns type of the query paramter.
		/// </summary>
		public string type
		{
			get
			{
				return _type;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the QueryExpressionText element of the WFS 2.0 
	/// specification.
	/// As far as our implementation is concerned, we are just reading this element to check if 
	/// GetFeature with stored queries is supported or not. Hence, we are not reading all the fields
	/// of this element.
	/// </summary>
	public class QueryExpressionText
	{
		//Mandatory items in the schema
		private bool _isPrivate;
		/// <summary>
		/// The language and return feature types are required; only null is rejected, and an empty
		/// array is accepted.
		/// </summary>
		private string _language;
		private ReturnFeatureType[] _returnFeatureTypes;

		/// <summary>
		/// Constructor.
		/// </summary>
		public QueryExpressionText(bool isPrivate, string language, ReturnFeatureType[] returnFeatureTypes)
		{
			// The resource key looked up here is "language", not "ArgumentNullException", so the
			// message text differs from the other null checks.
			if( language == null )
				throw new ArgumentNullException("language", 
					TeltaTro.Engine.Session.Current.Resources.GetString("language", "name", 0));
			
			if( returnFeatureTypes == null )
				throw new ArgumentNullException("returnFeatureTypes", 
					TeltaTro.Engine.Session.Current.Resources.GetString("returnFeatureTypes", 
						"returnFeatureTypes", 0));
			// The value is false when the attribute is missing, so false cannot be told apart from
			// an absent attribute.
			_isPrivate = isPrivate;
			_language = language;
			_returnFeatureTypes = returnFeatureTypes;
		}

		/// <summary>
		/// Returns private attribute of this element. Returns false if private attribute has not been set.
		/// </summary>
		public bool isPrivate
		{
			get
			{
				return _isPrivate;
			}
		}

		/// <summary>
		/// Returns the supported language, specified by the xml:lang attribute. 
		/// This should be a NaturalLanguageType instance.
		/// </summary>
		public string language
		{
			get
			{
				return _language;
			}
		}

		/// <summary>
		/// Returns an array of ReturnFeatureType instances. 
		/// </summary>
		public ReturnFeatureType[] returnFeatureTypes
		{
			get
			{
				return _returnFeatureTypes;
			}
		}
	}

	/// <summary>
	/// Class to store the stored query parameters.
	/// </summary>
	public class StoredQueryParameter
	{
		/// <summary>
		/// Name and value are stored unchecked and may be null.
		/// </summary>
		private string _paramName, _paramValue;

		/// <summary>
		/// Constructor.
		/// </summary>
		public StoredQueryParameter(string pname, string pvalue)
		{
			_paramName = pname;
			_paramValue = pvalue;
		}

		/// <summary>
		/// Returns name of the query paramter.
		/// </summary>
		public string Name
		{
			get
			{
				return _paramName;
			}
		}

		/// <summary>
		/// Returns value of the query paramter.
		/// </summary>
		public string Value
		{
			get
			{
				return _paramValue;
			}
		}
	}
	#endregion

	#region Classes related to shared types of WFS 2.0 requests.

	/// <summary>
	/// This class is for internal use only. It's children are used to store shared types of WFS 2.0.
	/// </summary>
	public abstract class QName
	{
		/// <summary>
		/// Stays null when the name has no prefix, or when the prefix is not declared in scope of
		/// the parent element.
		/// </summary>
		protected XNamespace nameSpace;
		protected string name;

		internal QName(string nameWithNameSpace, XElement parentElementNode)
		{
			// Example: "wfs:FeatureType" splits into prefix "wfs" and local name "FeatureType";
			// "FeatureType" alone has no prefix.
			string[] nameParts = nameWithNameSpace.Split(':');

			// With three or more parts, as in "a:b:c", neither branch runs and both fields keep
			// their default null.
			if (nameParts.Length == 2)
			{
				// The prefix is resolved against the parent element's in-scope declarations, so
				// the element passed must be the one carrying the text.
				this.nameSpace = parentElementNode.GetNamespaceOfPrefix(nameParts[0]);
				this.name = nameParts[1];
			}
			else if (nameParts.Length == 1)
			{
				this.nameSpace = null;
				this.name = nameParts[0];
			}
		}

		/// <summary>
		/// Use this constructor when the namespace is already known and no prefix lookup is needed.
		/// </summary>
		internal QName(XNamespace ns, string typename)
		{
			this.nameSpace = ns;
			this.name = typename;
		}

		/// <summary>
		/// Returns name space of the element.
		/// </summary>
		public XNamespace XmlNameSpace
		{
			get
			{
				return nameSpace;
			}
		}

		/// <summary>
		/// Returns local name of the element. This is combination of namespace and qualifiedname minus prefix.
		/// </summary>
		public string LocalName
		{
			get
			{
				// Holds only the part after the colon; the namespace is read from XmlNameSpace.
				return name;
			}
		}
	}

	/// <summary>
	/// Class to store return feature type details of a stored query.
	/// Corresponds to ReturnFeatureTypeType defined in schema.
	/// </summary>
	public class ReturnFeatureType : QName
	{
		/// <summary>
		/// Constructor: name and nameSpace.
		/// </summary>
		public ReturnFeatureType(XNamespace nameSpace, string name) : base(nameSpace, name)
		{ }

		/// <summary>
		/// Constructor: nameWithNamespace and xmlNodeParent.
		/// </summary>
		public ReturnFeatureType(string nameWithNameSpace, XElement parentElementNode) :
			base(nameWithNameSpace, parentElementNode)
		{ }
	}
	#endregion

	#region Classes related to ListStoredQueries request.

	/// <summary>
	/// This class corresponds to the ListStoredQueriesResponse element of the WFS 2.0 
	/// specification.
	/// </summary>
	public class StoredQueries
	{
		/// <summary>
		/// Expected to hold StoredQuery items; the list is untyped.
		/// </summary>
		private System.Collections.IList _storedQueries;
		
		public StoredQueries(System.Collections.IList storedQueries)
		{
			_storedQueries = storedQueries;
		}

		/// <summary>
		/// Returns a list of stored queries.
		/// </summary>
		public System.Collections.IList ListStoredQueries
		{
			get
			{
				return _storedQueries;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the StoredQuery element of the WFS 2.0 
	/// specification.
	/// This element is used in a ListStoredQueries response.
	/// </summary>
	public class StoredQuery
	{
		// Mandatory elements
		private string _id;
		
		//Optional elements
		private StoredQueryTitle[] _titles;
		
		private ReturnFeatureType[] _returnFeatureTypes;

		/// <summary>
		/// Constructor.
		/// </summary>
		public StoredQuery(string storedQueryId, StoredQueryTitle[] title, 
			ReturnFeatureType[] returnFeatureType)
		{
			// Only the id is required; titles and return feature types may be null.
			if( storedQueryId == null )
				throw new ArgumentNullException("storedQueryId",
					TeltaTro.Engine.Session.Current.Resources.GetString(
						"ArgumentNullException", "storedQueryId"));
			
			this._id = storedQueryId;
			_titles = title;
			_returnFeatureTypes = returnFeatureType;
		}

		/// <summary>
		/// Returns an array of StoredQueryTitle.
		/// </summary>
		public StoredQueryTitle[] Titles
		{
			get
			{
				return _titles;
			}
		}

		/// <summary>
		/// Returns instance of Stored Query Description.
		/// </summary>
		public string id
		{
			get
			{
				return _id;
			}
		}

		/// <summary>
		/// Returns return feature types array.
		/// </summary>
		public ReturnFeatureType[] ReturnFeatureTypes
		{
			get
			{
				return _returnFeatureTypes;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the StoredQuery/Title element of the WFS 2.0 
	/// specification.
	/// </summary>
	public class StoredQueryTitle
	{
		//Optional attribute (xml:lang)
		private string _lang;

		//Actual value wihin the tags
		private string _value; //This is of type xsd:string

		/// <summary>
		/// Constructor.
		/// </summary>
		public StoredQueryTitle(string lang, string value)
		{
			// Both values may be null; lang is null when xml:lang is absent.
			_lang = lang;
			_value = value;
		}

		/// <summary>
		/// Returns the language of the unqualified string specified.
		/// </summary>
		public string lang
		{
			get
			{
				return _lang;
			}
		}

		/// <summary>
		/// Returns the value of the Title element.
		/// </summary>
		public string Value
		{
			get
			{
				return _value;
			}
		}
	}
	#endregion

	#region Classes related to WFS Capabilites Filter Capablilities

	/// <summary>
	/// Class defines the spatial operators of the WFS service.
	/// </summary>
	public class SpatialOperators
	{
		/// <summary>
		/// One flag per spatial operator; the constructor takes them in the same order as the
		/// fields, and all eleven are positional bools, so a swapped argument goes unnoticed.
		/// </summary>
		bool _BBox;
		bool _equalsOp;
		bool _disjoint;
		bool _intersect;
		bool _touches;
		bool _crosses;
		bool _within;
		bool _contains;
		bool _overlaps;
		bool _beyond;
		bool _dwithin;

		/// <summary>
		/// Consructor
		/// </summary>
		public SpatialOperators(bool BBox, bool equalsOperator, bool disjoint, bool intersect,
			bool touches, bool crosses, bool within, bool contains,
			bool overlaps, bool beyond, bool dwithin)
		{
			_BBox = BBox;
			_equalsOp = equalsOperator;
			_disjoint = disjoint;
			_intersect = intersect;
			_touches = touches;
			_crosses = crosses;
			_within = within;
			_contains = contains;
			_overlaps = overlaps;
			_beyond = beyond;
			_dwithin = dwithin;
		}

		/// <summary>
		/// Whether the service supports BBox filters.
		/// </summary>
		public bool BBox
		{
			get
			{
				return _BBox;
			}
		}

		/// <summary>
		/// Whether the service supports spatial equals operators.
		/// </summary>
		public bool EqualsOperator
		{
			get
			{
				return _equalsOp;
			}
		}

		/// <summary>
		/// Whether the service supports disjoint spatial operators.
		/// </summary>
		public bool Disjoint
		{
			get
			{
				return _disjoint;
			}
		}
		
		/// <summary>
		/// Whether the service supports intersect spatial operators.
		/// </summary>
		public bool Intersect
		{
			get
			{
				return _intersect;
			}
		}

		/// <summary>
		/// Whether the service supports touches spatial operators.
		/// </summary>
		public bool Touches
		{
			get
			{
				return _touches;
			}
		}

		/// <summary>
		/// Whether the service supports crosses spatial operators.
		/// </summary>
		public bool Crosses
		{
			get
			{
				return _crosses;
			}
		}

		/// <summary>
		/// Whether the service supports within spatial operators.
		/// </summary>
		public bool Within
		{
			get
			{
				return _within;
			}
		}

		/// <summary>
		/// Whether the service supports contains spatial operators.
		/// </summary>
		public bool Contains
		{
			get
			{
				return _contains;
			}
		}

		/// <summary>
		/// Whether the service supports overlaps spatial operators.
		/// </summary>
		public bool Overlaps
		{
			get
			{
				return _overlaps;
			}
		}

		/// <summary>
		/// Whether the service supports beyond spatial operators.
		/// </summary>
		public bool Beyond
		{
			get
			{
				return _beyond;
			}
		}

		/// <summary>
		/// Whether the service supports DWithin spatial operators.
		/// </summary>
		public bool DWithin
		{
			get
			{
				return _dwithin;
			}
		}
	}

	/// <summary>
	/// Class defines the temporal capabilities of the WFS service.
	/// </summary>
	public class TemporalCapabilities
	{
		/// <summary>
		/// Operands and operators are stored unchecked and may be null.
		/// </summary>
		TemporalOperands _temporalOperands;
		TemporalOperators _temporalOperators;

		/// <summary>
		/// Constructor.
		/// </summary>
		public TemporalCapabilities(TemporalOperands temporalOperands, 
			TemporalOperators temporalOperators)
		{
			this._temporalOperands = temporalOperands;
			// The constructor takes operands first, while the property order shows operators
			// first.
			_temporalOperators = temporalOperators; 
		}

		/// <summary>
		/// Returns the the temporal operator we support. 
		/// </summary>
		public TemporalOperators TemporalOperators
		{
			get
			{
				return _temporalOperators;
			}
		}

		/// <summary>
		/// Returns the temporal operands we support. 
		/// </summary>
		public TemporalOperands TemporalOperands
		{
			get
			{
				return _temporalOperands;
			}
		}
	}

	/// <summary>
	/// Holds the geometry operands listed in the spatial capabilities.
	/// </summary>
	public class GeometryOperands
	{
		/// <summary>
		/// Expected to hold GeometryOperand items; the list is untyped and may be null.
		/// </summary>
		System.Collections.IList _geometryOperandList;

		public GeometryOperands(System.Collections.IList geometryOperandList)
		{
			this._geometryOperandList = geometryOperandList; 
		}

		public System.Collections.IList GeometryOperandList
		{
			get
			{
				return _geometryOperandList;
			}
		}
	}

	/// <summary>
	/// A qualified geometry type name, resolved through QName.
	/// </summary>
	public class GeometryOperand : QName
	{
		public GeometryOperand(XNamespace nameSpace, string name) : base(nameSpace, name)
		{ }

		public GeometryOperand(string nameWithNameSpace, XElement parentElementNode) :
			base(nameWithNameSpace, parentElementNode)
		{ }
	}

	/// <summary>
	/// Holds the temporal operands listed in the temporal capabilities.
	/// </summary>
	public class TemporalOperands
	{
		/// <summary>
		/// Expected to hold TemporalOperand items; the list is untyped and may be null.
		/// </summary>
		System.Collections.IList _TemporalOperandList;

		public TemporalOperands(System.Collections.IList TemporalOperandList)
		{
			this._TemporalOperandList = TemporalOperandList; 
		}

		public System.Collections.IList TemporalOperandList
		{
			get
			{
				return _TemporalOperandList;
			}
		}
	}

	public class TemporalOperand : QName
	{
		public TemporalOperand(XNamespace nameSpace, string name) : base(nameSpace, name)
        { }

		public TemporalOperand(string nameWithNameSpace, XElement parentElementNode) :
		base(nameWithNameSpace, parentElementNode)
		{ }
	}

	/// <summary>
	/// One flag per temporal operator.
	/// </summary>
	public class TemporalOperators
	{
		bool _After;
		bool _Before;
		bool _Begins;
		bool _BegunBy;
		bool _TContains;
		bool _During;
		bool _TEquals;
		bool _TOverlaps;
		bool _Meets;
		bool _OverlappedBy;
		bool _MetBy;
		bool _Ends;
		bool _EndedBy;

		/// <summary>
		/// All thirteen arguments are positional bools; their order must match the field order
		/// exactly or the flags end up on the wrong operators.
		/// </summary>
		public TemporalOperators(bool After, bool Before, bool Begins, bool BegunBy,
			bool TContains, bool During, bool TEquals, bool TOverlaps, bool Meets,
			bool OverlappedBy, bool MetBy, bool Ends, bool EndedBy)
		{
			_After = After;
			_Before = Before;
			_Begins = Begins;
			_BegunBy = BegunBy;
			_TContains = TContains;
			_During = During;
			_TEquals = TEquals;
			_TOverlaps = TOverlaps;
			_Meets = Meets;
			_OverlappedBy = OverlappedBy;
			_MetBy = MetBy;
			_Ends = Ends;
			_EndedBy = EndedBy;
		}

		public bool After
		{
			get
			{
				return _After;
			}
		}

		public bool Before
		{
			get
			{
				return _Before;
			}
		}

		public bool Begins
		{
			get
			{
				return _Begins;
			}
		}

		public bool BegunBy
		{
			get
			{
				return _BegunBy;
			}
		}

		public bool TContains
		{
			get
			{
				return _TContains;
			}
		}

		public bool During
		{
			get
			{
				return _During;
			}
		}

		public bool TEquals
		{
			get
			{
				return _TEquals;
			}
		}

		public bool TOverlaps
		{
			get
			{
				return _TOverlaps;
			}
		}

		public bool Meets
		{
			get
			{
				return _Meets;
			}
		}

		public bool OverlappedBy
		{
			get
			{
				return _OverlappedBy;
			}
		}

		public bool MetBy
		{
			get
			{
				return _MetBy;
			}
		}

		public bool Ends
		{
			get
			{
				return _Ends;
			}
		}

		public bool EndedBy
		{
			get
			{
				return _EndedBy;
			}
		}
	}

	/// <summary>
	/// Class to store the ID_Capabilities element of ResourceId type.
	/// </summary>
	public class Id_Capabilities
	{
		/// <summary>
		/// Expected to hold ResourceIdentifier items; the list is untyped.
		/// </summary>
		System.Collections.IList _resourceIdentifier;

		/// <summary>
		/// Constructor.
		/// </summary>
		public Id_Capabilities(System.Collections.IList resourceIdentifier)
        {
			_resourceIdentifier = resourceIdentifier;
        }

		/// <summary>
		/// Returns the resource identifiers this WFS services supports.
		/// </summary>
		public System.Collections.IList ResourceIdentifiers
		{
			get
			{
				return _resourceIdentifier;
			}
		}
    }

	/// <summary>
	/// A qualified resource identifier name, resolved through QName.
	/// </summary>
	public class ResourceIdentifier: QName
	{
        public ResourceIdentifier(XNamespace nameSpace, string name) : base(nameSpace, name)
        { }

		public ResourceIdentifier(string nameWithNameSpace, XElement parentElementNode) :
			base(nameWithNameSpace, parentElementNode)
		{ }
	}

	#endregion
}
