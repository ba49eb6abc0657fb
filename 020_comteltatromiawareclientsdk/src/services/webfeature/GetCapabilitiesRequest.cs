using System;
using com.teltatro.miaware.clientsdk.stub;
using com.teltatro.miaware.clientsdk.common;
namespace com.teltatro.miaware.clientsdk.services.webfeature {
  /// <summary>
  /// The TeltaTro.miAware.SDK.Services.WebFeature.GetCapabilitiesRequest class specifies a GetCapabilitiesRequest.
  /// </summary>
  public class GetCapabilitiesRequest : Request {
    /// <summary>
    /// Gets or sets the value of the service with which it is possible to pipe this request.
    /// </summary>
    public virtual string Service {
      get { return m_service; }
      // A null or empty value is ignored, so Service keeps "WFS" unless a non-empty string is
      // given.
      set { if (!(value==null || value.Equals(""))) m_service = value; }
    }

    /// <summary>
    /// Gets or sets the version of the service.
    /// </summary>
    public virtual string ServiceVersion {
      get { return m_version; }
      set { if (!(value == null || value.Equals(""))) m_version = value; }
    }

    private string m_service = "WFS";
    private string m_version = "1.0.0";

    /// <summary>
    /// Contructs an empty GetCapabilitiesRequest.
    /// </summary>
    public GetCapabilitiesRequest() { }


    /// <summary>
    /// Constructs a GetCapabilitiesRequest with the specified values.
    /// </summary>
    /// <param name="service">the service to pipe this request to</param>
    /// <param name="version">the version of the service</param>
    public GetCapabilitiesRequest(string service, string version) {
      // The arguments go through the property setters, so a null or empty argument leaves the
      // default "WFS" or "1.0.0" in place.
      this.Service = service;
      this.ServiceVersion = version;
    }

    /// <summary>
    /// Returns an XLS RequestType for this GetCapabilitiesRequest
    /// </summary>
    /// <returns>XLS RequestType</returns>
    public override RequestType toXLS() {
      RequestType req = new RequestType();
      req.methodName = MethodName;
      req.requestID = RequestID;
      req.version = Version;
      req.maximumResponses = MaximumResponses;

      GetCapabilitiesRequestType defaultReq = new GetCapabilitiesRequestType();

		  GetCapabilitiesType wfsGetCapabilitiesRequest = new GetCapabilitiesType();   
      wfsGetCapabilitiesRequest.service = this.Service;
		  // Like DescribeFeatureTypeRequest, this request sends ServiceVersion rather than the
		  // base Request Version.
		  wfsGetCapabilitiesRequest.version =  ServiceVersion;

       
      defaultReq.GetCapabilities = wfsGetCapabilitiesRequest;
      req._RequestParameters = defaultReq;
      return req;
    }   // end toXLS
  }   // end GetCapabilitiesRequest
}
