using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;

namespace com.teltatro.miaware.clientsdk.services.webfeature {
  /// <summary>
  /// The TeltaTro.miAware.SDK.Services.WebFeature.DescribeFeatureTypeRequest class specifies a DescribeFeatureTypeRequest.
  /// </summary>
  public class DescribeFeatureTypeRequest : Request {

    #region Fields
    /// <summary>
    /// "WFS" and "1.0.0" are defaults; the Service and ServiceVersion setters ignore null or empty
    /// input, so these values stay in place unless a non-empty string replaces them.
    /// </summary>
    private string m_service = "WFS";
    private string m_version = "1.0.0";
    private string m_outputFormat = "XMLSCHEMA";
    private string[] m_typeNames = null;
    private bool m_returnRuntimeParameter = false;
    #endregion

    #region Constructors
    /// <summary>
    /// Contructs a DescribeFeatureTypeRequest as a single element array.
    /// </summary>
    /// <param name="typeName">the name of a FeatureType to describe</param>
    public DescribeFeatureTypeRequest(String typeName) {
      // A single name is wrapped in a one-element array so that toXLS handles both constructors
      // the same way.
      m_typeNames = new string[1];
      m_typeNames[0] = typeName;
    }

    /// <summary>
    /// Constructs an empty DescribeFeatureTypeRequest
    /// </summary>
    public DescribeFeatureTypeRequest() { }

    /// <summary>
    /// Contructs a DescribeFeatureTpyeRequest as an array of Strings.
    /// </summary>
    /// <param name="typeName">an array of FeatureType names to describe.</param>
    public DescribeFeatureTypeRequest(string[] typeName) {
      // The caller's array is kept by reference, so later changes the caller makes to it show up
      // in the request.
      m_typeNames = typeName;
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the value of the service with which it is possible 
    /// to pipe this request.
    /// </summary>
    public virtual string Service {
      get { return m_service; }
      // A null or empty value is ignored and the previous service name is kept, so Service is
      // never null or empty.
      set { if (!(value==null || value.Equals(""))) m_service = value; }
    }

    /// <summary>
    /// Gets or sets the version of the service.
    /// </summary>
    public virtual string ServiceVersion {
      get { return m_version; }
      set { if (!(value == null || value.Equals(""))) m_version = value; }
    }

    /// <summary>
    /// Gets or sets the format of the output response.
    /// </summary>
    public virtual string OutputFormat {
      get { return m_outputFormat; }
      // Unlike Service, this setter accepts null and empty values.
      set { m_outputFormat = value; }
    }

    /// <summary>
    /// Gets or sets the name(s) of the feature type(s) to describe
    /// </summary>
    public virtual string[] TypeName {
      get { return m_typeNames; }
      set { m_typeNames = value; }
    }

    /// <summary>
    /// Gets or sets an option to return the runtime parameters only without the
    /// feature type description
    /// </summary>
    public bool returnRuntimeParameter {
      get { return m_returnRuntimeParameter; }
      set { m_returnRuntimeParameter = value; }
    }
    #endregion

    #region XMLable - convert XLS stubs
    /// <summary>
    /// Returns an XLS RequestType for this DescribeFeatureTypeRequest
    /// </summary>
    /// <returns>An XLS RequestType</returns>
    public override RequestType toXLS() {
      RequestType req = new RequestType();
      req.methodName = MethodName;
      req.requestID = RequestID;
      req.version = Version;
      // These four header fields come from the base Request and are set the same way by every
      // request type in this namespace.
      req.maximumResponses = MaximumResponses;

      DescribeFeatureTypeRequestType defaultReq = new DescribeFeatureTypeRequestType();

      DescribeFeatureTypeType wfsDescribeFeatureTypeRequest = new DescribeFeatureTypeType();
      wfsDescribeFeatureTypeRequest.outputFormat = OutputFormat;
      wfsDescribeFeatureTypeRequest.service = this.Service;
      // With a null or empty name list, TypeName is left unset on the outgoing request rather than
      // sent as an empty array.
      if ( m_typeNames != null && m_typeNames.Length > 0 ) {
        int count = m_typeNames.Length;
        // The names are copied element by element, so the request built here does not share its
        // array with m_typeNames.
        string[] Typename = new string[count];
        for (int i = 0; i < count; i++) {
          Typename[i] = m_typeNames[i];
        }
        wfsDescribeFeatureTypeRequest.TypeName = Typename;
      }
      // The inner request carries ServiceVersion here, not the base Request Version.
      wfsDescribeFeatureTypeRequest.version = ServiceVersion;
      wfsDescribeFeatureTypeRequest.returnRuntimeParameter = m_returnRuntimeParameter;

      defaultReq.DescribeFeatureType = wfsDescribeFeatureTypeRequest;

      req._RequestParameters = defaultReq;
      return req;
    }    // end toXLS
    #endregion 

  }   // end DescribeFeatureTypeRequest
}
