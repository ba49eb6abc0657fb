using System;
using System.Text;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// Class defines the capabilities of a service.
	/// </summary>
	public class ScalarCapabilities
	{
		/// <summary>
		/// Fields are assigned only in the constructor and have no setters, so an instance keeps
		/// the values it was built with.
		/// </summary>
		private bool _logicalOperators;
        private ComparisonOperators _comparisonOps;
		private ArithmeticOperators _arithmeticOps;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ScalarCapabilities(bool logicalOperators , 
											ComparisonOperators comparisonOps , 
											ArithmeticOperators arithmeticOps)
		{
            // No null checks here: a service that reports no comparison or arithmetic operators
            // can be represented by null objects.
            _logicalOperators = logicalOperators;
            _comparisonOps = comparisonOps;
			_arithmeticOps = arithmeticOps;
		}
		/// <summary>
		/// Returns whether the service supports logical operator.
		/// </summary>
		public bool LogicalOperators
		{
			get 
			{
				// True only means the flag passed in was true; this class does not list individual
				// logical operators.
				return _logicalOperators;
			}
		}
		/// <summary>
		/// Returns an instance of compariosn operators class.
		/// </summary>
        public ComparisonOperators ComparisonOperators
        {
            get
            {
				// May be null, since the constructor accepts null; check before reading operator
				// flags.
				return _comparisonOps;
            }
        }
		/// <summary>
		/// Returns an instance of arithmetic operators supported.
		/// </summary>
        public ArithmeticOperators ArithmeticOperators
        {
            get
            {
				// May be null for the same reason as ComparisonOperators.
				return _arithmeticOps;
            }
        }
    }
	/// <summary>
	/// The service class groups all the information about a service onwhich the client can make a request. 
	/// This class is not defined as part of the WFS service spec but is useful when the WFS client is 
	/// trying to get the capabilities of the service.
	/// </summary>
	public class Service
	{
		/// <summary>
		/// Name, title and online resource are guaranteed non-null by the constructor; the other
		/// four fields may be null.
		/// </summary>
		private string _name;
        private string _title;
        private string _onlineResource;
        private string _abstract;
        private string _keywords;
		private string _fees;
        private string _accessConstraints;

		/// <summary>
		/// Constructor for a service.
		/// </summary>
		public Service(string name                ,
                                      string title               ,
									  string onlineResource      ,
									  string Abstract            ,
									  string keywords            ,
									  string fees                ,
									  string accessConstraints   )
        {
            // Input validation.
			if(name == null)
				throw new ArgumentNullException("name" , TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException" , "name"));
			// Title is required even though an empty string is accepted; only null is rejected.
			if(title == null)
				throw new ArgumentNullException("title" , TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException" , "title"));
			// The online resource is kept as a plain string and is not parsed or checked as a URI
			// here.
			if(onlineResource == null)
				throw new ArgumentNullException("onlineResource" , TeltaTro.Engine.Session.Current.Resources.GetString("ArgumentNullException" , "onlineResource"));
			
			_name              = name;
			_title             = title;
			// Abstract, keywords, fees and access constraints are optional and stored as given,
			// including null.
			_abstract          = Abstract;
			_keywords          = keywords;
			_onlineResource    = onlineResource;
			_fees              = fees;
			_accessConstraints = accessConstraints;
		}

		/// <summary>
		/// Returns the name of the service
		/// </summary>
		public string Name
		{
			get 
			{
				return _name;
			}
		}

		/// <summary>
		/// Returns the title of the service
		/// </summary>
		public string Title
		{
			get 
			{
				return _title;
			}
		}

		/// <summary>
		/// Returns the onlineresourceuri for the service
		/// </summary>
		public string OnlineResource
		{
			get
			{
				return _onlineResource;
			}
		}

		/// <summary>
		/// Returns the abstract for the service.
		/// </summary>
		public string Abstract
		{
			get
			{
				return _abstract;
			}
		}

		/// <summary>
		/// Returns the keywords for the service.
		/// </summary>
        public string Keywords
        {
            get
            {
				// Keywords are one string here, unlike ServiceIdentification.Keywords, which is an
				// array.
				return _keywords;
            }
        }

		/// <summary>
		/// Returns the fees for the service.
		/// </summary>
		public string Fees
		{
			get
			{
				return _fees;
			}
		}

		/// <summary>
		/// Returns the access constraints of the service.
		/// </summary>
		public string AccessConstraints
		{
			get
			{
				return _accessConstraints;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the ServiceIdenfictionType as defined in WFS 2.0 spec.
	/// </summary>
	public class ServiceIdentification
	{
		/// <summary>
		/// No field is checked for null, so every property of this class may return null.
		/// </summary>
		string _title;
		string _abstract;
		string[] _keywords;
		string _serviceType;
		string _serviceTypeVersion;
		string _fees;
		string _accessConstraints;

		/// <summary>
		/// Every argument is stored as passed; the keywords array is kept by reference, so later
		/// changes by the caller show through.
		/// </summary>
		public ServiceIdentification(string title                    ,
									 string Abstract               ,
									 string[] keywords               ,
									 string serviceType           ,
									 string serviceTypeVersion    ,
									 string fees                  ,
									 string accessConstraints     )
		{
			_title             = title;
			_abstract          = Abstract;
			_keywords          = keywords;
			_serviceType       = serviceType;
			_serviceTypeVersion = serviceTypeVersion;
			_fees              = fees;
			_accessConstraints = accessConstraints;
		}
		 /// <summary>
		 /// Returns the title of the service
		 /// </summary>
		 public string Title
		{
			get 
			{
				return _title;
			}
		}

		/// <summary>
		/// Returns the abstract for the service.
		/// </summary>
		public string Abstract
		{
			get
			{
				return _abstract;
			}
		}

		/// <summary>
		/// Returns the keywords for the service.
		/// </summary>
        public string[] Keywords
        {
            get
            {
				// Returns the stored array itself, so callers can change its elements.
				return _keywords;
            }
        }

		/// <summary>
		/// Returns the service type of the service.
		/// </summary>
		public string ServiceType
		{
			get
			{
				return _serviceType;
			}
		}

		/// <summary>
		/// Returns the service type version.
		/// </summary>
		public string ServiceTypeVersion
		{
			get
			{
				return _serviceTypeVersion;
			}
		}

		/// <summary>
		/// Returns the fees for the service.
		/// </summary>
		public string Fees
		{
			get
			{
				return _fees;
			}
		}

		/// <summary>
		/// Returns the access constraints of the service.
		/// </summary>
		public string AccessConstraints
		{
			get
			{
				return _accessConstraints;
			}
		}
	}
	/// <summary>
	/// This class corresponds to the ServiceProviderType as defined in WFS specification entitled
	/// WFS_2_0_0_-_Corrigendum1.pdf is accessible from OGC site.Please refer to section 8.4.1 to 
	/// for more information.
	/// </summary>
	public class ServiceProvider
	{
		private string _providerName;
		private ServiceContact _serviceContact;

		/// <summary>
		/// Both values may be null; no validation is done.
		/// </summary>
		public ServiceProvider(string providerName, ServiceContact serviceContact)
		{
			_providerName = providerName;
			_serviceContact = serviceContact;
		}

		/// <summary>
		/// Returns the name of the service provider.
		/// </summary>
		public string ProviderName
		{
			get
			{
				return _providerName;
			}
		}

		/// <summary>
		/// Returns the service contact
		/// </summary>
		public ServiceContact ServiceContact
		{
			get
			{
				return _serviceContact;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the ResponsbilePartyType as defined in WFS 2.0 specification. 
	/// </summary>
	public class ServiceContact
    {
		string individualName;
		string positionName;
		ContactInfo contactInfo;

		/// <summary>
		/// Constructor
		/// </summary>
		public ServiceContact (string IndividualName, string PositionName, ContactInfo ContactInfo)
        {
			// Parameter names are capitalised and field names are not, so the this. prefix is not
			// needed to tell them apart but keeps the assignment explicit.
			this.individualName = IndividualName;
			this.positionName = PositionName;
			this.contactInfo = ContactInfo;
        }

		/// <summary>
		/// Returns the name of the individual
		/// </summary>
		public string IndividualName
		{
			get
			{
				return this.individualName;
			}
		}

		/// <summary>
		/// Returns the position name.
		/// </summary>
		public string PositionName
		{
			get
			{
				return this.positionName;
			}
		}

		/// <summary>
		/// Returns the contact information for this entity.
		/// </summary>
		public ContactInfo ContactInfo
		{
			get
			{
				return this.contactInfo;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the ContactInformationType as defined in WFS 2.0 specification. 
	/// </summary>
	public class ContactInfo
    {
		ContactInfoPhone phone;
		ContactInfoAddress address;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public ContactInfo(ContactInfoPhone Phone, ContactInfoAddress Address)
        {
			// Either part may be null when the server omits phone or address data.
			this.phone = Phone;
			this.address = Address;
		}

		/// <summary>
		/// Returns the contact info for phone.
		/// </summary>
		public ContactInfoPhone Phone
		{
			get
			{
				return this.phone;
			}
		}

		/// <summary>
		/// Returns the contact info for the address.
		/// </summary>
		public ContactInfoAddress Address
		{
			get
			{
				return this.address;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the TelephoneType as defined in WFS 2.0 specification. 
	/// </summary>
	public class ContactInfoPhone
	{
		string voice;
		string facsimile;

		/// <summary>
		/// Constructor
		/// </summary>
		public ContactInfoPhone(string Voice, string Facsimile)
		{
			this.voice = Voice;
			this.facsimile = Facsimile;
		}

		/// <summary>
		/// Returns the voice contact number.
		/// </summary>
		public string Voice
		{
			get
			{
				return this.voice;
			}
		}

		/// <summary>
		/// Returns the facsimile number.
		/// </summary>
		public string Facsimile
		{
			get
			{
				return this.facsimile;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the AddressType as defined in WFS 2.0 specification. 
	/// </summary>
	public class ContactInfoAddress
	{
		string city;
		string administrativeArea;
		string postalCode;
		string country;
		string electronicMailAddress;

		/// <summary>
		/// Constructor
		/// </summary>
		public ContactInfoAddress(string City,
								string AdministrativeArea,
								string PostalCode,
								string Country,
								string ElectronicMailAddress )
		{
			// All address parts are optional and stored as passed, including null.
			this.city = City;
			this.administrativeArea = AdministrativeArea;
			this.postalCode = PostalCode;
			this.country = Country;
			this.electronicMailAddress = ElectronicMailAddress;
		}

		/// <summary>
		/// Returns the email address of the contact person.
		/// </summary>
		public string ElectronicMailAddress
		{
			get
			{
				return this.electronicMailAddress;
			}
		}

		/// <summary>
		/// Returns the city of the service provider.
		/// </summary>
		public string City
		{
			get
			{
				return this.city;
			}
		}

		/// <summary>
		/// Returns the administrative region.
		/// </summary>
		public string AdministrativeArea
		{
			get
			{
				return this.administrativeArea;
			}
		}

		/// <summary>
		/// Returns the postal code.
		/// </summary>
		public string PostalCode
		{
			get
			{
				return this.postalCode;
			}
		}

		/// <summary>
		/// Returns the country.
		/// </summary>
		public string Country
		{
			get
			{
				return this.country;
			}
		}
	}

	// Section 8.3.7.1.5 in WFS 2.0 specification
	/// <summary>
	/// This class corresponds to the OperationsMetadataType in WFS 2.0 specification. 
	/// </summary>
	public class OperationsMetadata
	{
		/// <summary>
		/// The three arrays may be null and are handed out by reference, not copied.
		/// </summary>
		Operation[] operations;
		Constraint[] constraints;
		Parameter[] parameters;
		
		/// <summary>
		/// The argument order is operations, parameters, constraints, which differs from the order
		/// of the fields above; keep callers in step with the signature.
		/// </summary>
		public OperationsMetadata(Operation[] Operation, Parameter[] Parameter, Constraint[] Constraint)
		{
			this.operations = Operation;
			this.parameters = Parameter;
			this.constraints = Constraint;
		}

		/// <summary>
		/// Returns the list of operations supported by the server.
		/// </summary>
		public Operation[] Operations
		{
			get
			{
				return this.operations;
			}
		}

		/// <summary>
		/// Returns the list of constraints.
		/// </summary>
		public Constraint[] Constraints
		{
			get
			{
				return this.constraints;
			}
		}
		
		/// <summary>
		/// Returns the overall parameters of the WFS implementation.
		/// </summary>
		public Parameter[] Parameters
		{
			get
			{
				return this.parameters;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the OperationType in WFS 2.0 specification. 
	/// </summary>
	public class Operation
	{
		/// <summary>
		/// All five fields are stored unchecked and may be null.
		/// </summary>
		OperationDCP dCP;
		Parameter[] parameter;
		Constraint[] constraint;
		OperationsMetadata[] operationsMetadata;
		string operationName;
		
		public Operation(OperationDCP DCP, Parameter[] Parameter, Constraint[] Constraint, OperationsMetadata[] OperationsMetadata, string OperationName)
		{
			this.dCP = DCP;
			this.parameter = Parameter;
			this.constraint = Constraint;
			// OperationName is the value callers can use to find a particular operation in
			// OperationsMetadata.Operations.
			this.operationName = OperationName;
			this.operationsMetadata = OperationsMetadata;
		}

		/// <summary>
		/// Returns an instance of OperationDCP class.
		/// </summary>
		public OperationDCP DCP
		{
			get
			{
				return this.dCP;
			}
		}

		/// <summary>
		/// Returns an array of parameters.
		/// </summary>
		public Parameter[] Parameters
		{
			get
			{
				return this.parameter;
			}
		}

		/// <summary>
		/// Returns an array of constraints.
		/// </summary>
		public Constraint[] Constraints
		{
			get
			{
				return this.constraint;
			}
		}

		/// <summary>
		/// Returns the operations metadata.
		/// </summary>
		OperationsMetadata[] SupportedOperations
		{
			// This property has no access modifier, so it is private and only usable inside
			// Operation.
			get
			{
				return this.operationsMetadata;
			}
		}

		/// <summary>
		/// Returns the name of the operation
		/// </summary>
		public string OperationName
		{
			get
			{
				return this.operationName;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the DCPType in WFS 2.0 specification. 
	/// </summary>
	public class OperationDCP
	{
		DcpHttp http;

		public OperationDCP(DcpHttp Http)
		{
			// May be null when the operation lists no HTTP endpoint.
			this.http = Http;
		}

		/// <summary>
		/// Returns the list of http requests.
		/// </summary>
		public DcpHttp HTTP
		{
			get
			{
				return this.http;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the HTTPType in WFS 2.0 specification. 
	/// </summary>
	public class DcpHttp
	{
		HTTPGet get;
		HTTPPost post;

		public DcpHttp(HTTPGet Get, HTTPPost Post)
		{
			// Get or Post may be null when the server offers only one of the two methods.
			this.get = Get;
			this.post = Post;
		}

		/// <summary>
		/// Returns the Get request type of HTTP
		/// </summary>
		public HTTPGet Get
		{
			get
			{
				return this.get;
			}
		}

		/// <summary>
		/// Returns the Post request type of HTTP
		/// </summary>
		public HTTPPost Post
		{
			get
			{
				return this.post;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the AnyRequestMethodType in WFS 2.0 specification. 
	/// </summary>
	public class HTTPGet
	{
		string href;

		public HTTPGet(string Href)
		{
			this.href = Href;
		}

		/// <summary>
		/// Returns the URI of the http get request.
		/// </summary>
		public string Href
		{
			get
			{
				return this.href;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the AnyRequestMethodType in WFS 2.0 specification. 
	/// </summary>
	public class HTTPPost
	{
		string href;

		public HTTPPost(string Href)
		{
			this.href = Href;
		}

		/// <summary>
		/// Returns the URI of the http post request.
		/// </summary>
		public string Href
		{
			get
			{
				return this.href;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the DomainType in WFS 2.0 specification. 
	/// </summary>
	public class Parameter
	{
		/// <summary>
		/// The array is stored by reference; null and empty both mean no listed values.
		/// </summary>
		string[] allowedValues;
		string parameterName;
		
		public Parameter(string[] AllowedValues, string ParameterName)
		{
			this.allowedValues = AllowedValues;
			this.parameterName = ParameterName;
		}

		/// <summary>
		/// Returns an array of allowed values for the given parameter.
		/// </summary>
		public string[] AllowedValues
		{
			get
			{
				return this.allowedValues;
			}
		}

		/// <summary>
		/// Returns the name of the parameter.
		/// </summary>
		public string ParameterName
		{
			get
			{
				return this.parameterName;
			}
		}
	}

	/// <summary>
	/// This class corresponds to the DomainType in WFS 2.0 specification. 
	/// </summary>
	public class Constraint
	{
		/// <summary>
		/// This flag is stored independently of AllowedValues; the two are not checked against each
		/// other.
		/// </summary>
		bool noValues;
		string defaultValue;
		string constraintName;
		string[] allowedValues;

		/// <summary>
		/// Argument order here is name, default, flag, values, which differs from the field order.
		/// </summary>
		public Constraint(string ConstraintName, string DefaultValue, bool NoValues, string[] AllowedValues)
		{
			this.noValues = NoValues;
			this.defaultValue = DefaultValue;
			this.constraintName = ConstraintName;
			this.allowedValues = AllowedValues;
		}

		/// <summary>
		/// Returns whether any value is allowed for the parameter.
		/// </summary>
		public bool NoValues
		{
			get
			{
				return this.noValues;
			}
		}

		/// <summary>
		/// Returns the default value for the constraint.
		/// </summary>
		public string DefaultValue
		{
			get
			{
				return this.defaultValue;
			}
		}

		/// <summary>
		/// Returns the name of the constraint.
		/// </summary>
		public string ConstraintName
		{
			get
			{
				return this.constraintName;
			}
		}
	
		/// <summary>
		/// Returns an array of allowed values for the constraint.
		/// </summary>
		public string[] AllowedValues
		{
			get
			{
				return this.allowedValues;
			}
		}
	}
}
