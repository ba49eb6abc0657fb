/*
 * Represents one XLS message in both directions. The default constructor and the request-side
 * properties build an outgoing XLSType through toXLS, while the XLSType constructor turns a
 * service reply into typed Response objects. On the request side, toXLS converts each Request and
 * then calls the virtual initRequestHeader, so that client credentials and session data are copied
 * into the shared RequestHeader before it is attached. On the response side, each body element is
 * matched by its parameter type to a service-specific Response subclass. Session ID, request ID,
 * version and error data are then copied onto it.
 */
using System;

using com.teltatro.miaware.clientsdk.services.cogo;
using com.teltatro.miaware.clientsdk.services.coordsys;
using com.teltatro.miaware.clientsdk.services.gateway;
using com.teltatro.miaware.clientsdk.services.directory;
using com.teltatro.miaware.clientsdk.services.positionrefine;
using com.teltatro.miaware.clientsdk.services.presentation;
using com.teltatro.miaware.clientsdk.services.route;
using com.teltatro.miaware.clientsdk.services.locationutility;
using com.teltatro.miaware.clientsdk.services.webfeature;

using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common {
    public class ServiceMessage {
        private string m_Version=null;
        private string m_language=null;
        private com.teltatro.miaware.clientsdk.stub.RequestHeaderType m_RequestHeader;
        private Request[] m_Request;
        private Response[] m_Response;
        private string m_ClientName;
        private string m_ClientPassword;
        private string m_DeviceType;
        private string m_SessionID;
        private string m_MSID;
        private string m_MethodName;
        private string m_RequestID;
        private string m_MaximumResponses;

        /// <summary>
        /// Expects responseXLS to be non-null and each body element to be a ResponseType. The
        /// header, when present, is treated as a ResponseHeaderType. The Response array has one
        /// slot per body element in body order, so index x of the result matches body element x.
        /// With no header, every slot stays null.
        /// </summary>
        public ServiceMessage(XLSType responseXLS) {
            this.m_Version = System.Convert.ToString(responseXLS.version);
            this.m_language = responseXLS.lang;
            AbstractHeaderType abstractHeader = responseXLS._Header;
            AbstractBodyType[] bodyResponseTypes = responseXLS._Body;
            this.Response = new Response[bodyResponseTypes == null ? 0 : bodyResponseTypes.Length];
            if (abstractHeader != null && bodyResponseTypes != null && bodyResponseTypes.Length > 0)
            {
                ResponseType[] responseTypes = new ResponseType[bodyResponseTypes.Length];
                for (int x=0; x < bodyResponseTypes.Length; x++)
                {
                    // The cast throws InvalidCastException if a body element is not a
                    // ResponseType.
                    ResponseType responseType = (ResponseType)bodyResponseTypes[x];
                    AbstractResponseParametersType abstractResp = responseType._ResponseParameters;
                    if (abstractResp != null)
                    {
                        // The chain of type tests picks the wrapper for the first type that
                        // matches, so a subtype must be tested before its base type. A parameter
                        // type with no match leaves the slot null unless the error branch below
                        // fills it.
                        if (abstractResp is PositionRefineResponseType)
                        {
                            this.Response[x] = new PositionRefineResponse((PositionRefineResponseType)abstractResp);
                        }
                        else if(abstractResp is SLIAType)
                        {
                            this.Response[x] = new GatewayResponse((SLIAType)abstractResp);
                        } 
                        else if(abstractResp is HandleResponseType)
                        {
                            this.Response[x] = new HandleResponse((HandleResponseType)abstractResp);
                        }
                        else if(abstractResp is CogoResponseType)
                        {
                            this.Response[x] = new CogoResponse((CogoResponseType)abstractResp);
                        }
                        else if(abstractResp is CoordSysResponseType)
                        {
                            this.Response[x] = new CoordSysResponse((CoordSysResponseType)abstractResp);
                        }
                        else if(abstractResp is GetCapabilitiesResponseType)
                        {
                            this.Response[x] = new GetCapabilitiesResponse((GetCapabilitiesResponseType)abstractResp);
                        }
                        else if(abstractResp is DescribeFeatureTypeResponseType)
                        {
                            this.Response[x] = new DescribeFeatureTypeResponse((DescribeFeatureTypeResponseType)abstractResp);
                        }
                        else if(abstractResp is GetFeatureResponseType)
                        {
                            this.Response[x] = new GetFeatureResponse((GetFeatureResponseType)abstractResp);
                        }
                        else if(abstractResp is GetRouteCapabilitiesResponseType)
                        {
                            // Route and location utility each have a GetCapabilityResponse class,
                            // so the namespace is written out to choose between them.
                            this.Response[x] = new com.teltatro.miaware.clientsdk.services.route.GetCapabilityResponse((GetRouteCapabilitiesResponseType)abstractResp);
                        }
                        else if(abstractResp is DetermineRouteMatrixResponseType)
                        {
                            this.Response[x] = new DetermineRouteMatrixResponse((DetermineRouteMatrixResponseType)abstractResp);
                        }
                        else if(abstractResp is DetermineRouteResponseType)
                        {
                            this.Response[x] = new DetermineRouteResponse((DetermineRouteResponseType)abstractResp);
                        }
                        else if(abstractResp is DetermineRouteDataResponseType)
                        {
                            this.Response[x] = new DetermineRouteDataResponse((DetermineRouteDataResponseType)abstractResp);
                        }
                        else if(abstractResp is DetermineRouteIsoResponseType)
                        {
                            this.Response[x] = new DetermineRouteIsoResponse((DetermineRouteIsoResponseType)abstractResp);
                        }
                        else if(abstractResp is GetPortrayMapCapabilitiesResponseType)
                        {
                            this.Response[x] = new GetPortrayMapCapabilitiesResponse((GetPortrayMapCapabilitiesResponseType)abstractResp);
                        }
                        else if(abstractResp is PortrayMapResponseType)
                        {
                            this.Response[x] = new PortrayMapResponse((PortrayMapResponseType)abstractResp);
                        }
                        else if(abstractResp is GetResourceInfoResponseType)
                        {
                            this.Response[x] = new GetResourceInfoResponse((GetResourceInfoResponseType)abstractResp);
                        }
                        else if(abstractResp is DirectoryGetCapabilitiesResponseType)
                        {
                            this.Response[x] = new DirectoryGetCapabilitiesResponse((DirectoryGetCapabilitiesResponseType)abstractResp);
                        }
                        else if(abstractResp is DirectoryResponseType)
                        {
                            this.Response[x] = new DirectoryResponse((DirectoryResponseType)abstractResp);
                        }
                        else if(abstractResp is GetLocUtilCapabilitiesResponseType )
                        {
                            this.Response[x] = new com.teltatro.miaware.clientsdk.services.locationutility.GetCapabilityResponse((GetLocUtilCapabilitiesResponseType)abstractResp);
                        }
                        else if(abstractResp is ReverseGeocodeResponseType )
                        {
                            this.Response[x] = new ReverseGeocodedResponse((ReverseGeocodeResponseType)abstractResp);
                        }
                        else if(abstractResp is GeocodeResponseType )
                        {
                            this.Response[x] = new GeocodeResponse((GeocodeResponseType)abstractResp);
                        }

                        // The session ID comes from the shared message header, so every typed
                        // response in the message gets the same value. A header without one leaves
                        // SessionID unset.
                        if (this.Response[x] != null && ((ResponseHeaderType)abstractHeader).sessionID != null)   //Response may not have a session ID in it
                            this.Response[x].SessionID = ((ResponseHeaderType)abstractHeader).sessionID;
                    }
                    // An error list forces a slot to exist. When no typed wrapper was made, a
                    // plain Response is created so the errors and request ID are still reported.
                    if (((ResponseType)bodyResponseTypes[x]).ErrorList != null)
                    {
                        if (this.Response[x] == null)
                            this.Response[x] = new Response();
                        this.Response[x].RequestID = responseType.requestID;
                        // In the error case Version is not copied from the response element.
                        this.Response[x].ResponseHasErrors = true;
                        this.Response[x].ErrorList = ((ResponseType)bodyResponseTypes[x]).ErrorList;
                    }
                    else
                    {
                        // Without errors, a slot left null by an unmatched parameter type stays
                        // null, and callers must check for it.
                        if (this.Response[x] != null)
                        {
                            this.Response[x].ResponseHasErrors = false;
                            this.Response[x].RequestID = responseType.requestID;
                            this.Response[x].Version = responseType.version;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// RequestHeader is null when construction begins, so this always creates a plain
        /// RequestHeaderType. A subclass constructor may replace it afterwards, as ServiceMessageEx
        /// does.
        /// </summary>
        public ServiceMessage() {
            if (RequestHeader == null)
                RequestHeader = new com.teltatro.miaware.clientsdk.stub.RequestHeaderType();
        }

        /// <summary>
        /// Returns null when Request is null or empty. Otherwise it returns an XLSType whose body
        /// holds one entry per Request, in order.
        /// </summary>
        public XLSType toXLS() {
            XLSType xls = null;
            RequestType[] rt;

            if (Request != null && Request.Length > 0) {
                xls = new XLSType();
                // The message version depends only on the first request: it is 1 when that request
                // is a PositionRefineRequest and 1.1 otherwise, even if later requests are of
                // another kind.
                if(Request[0] is PositionRefineRequest){
                    xls.version = 1;
                } else {
                    xls.version = 1.1m;
                }
                xls.lang = m_language;
                rt = new RequestType[Request.Length];
                for (int j=0; j<Request.Length; j++) {
                    // A null entry leaves a null slot at the same index of the body array instead
                    // of being removed.
                    if (Request[j] != null) {
                        rt[j] = Request[j].toXLS();
                        // Each converted request is stamped with version "4.0", overwriting
                        // whatever its own toXLS set.
                        rt[j].version = "4.0";

                    }
                }
                // The header must be filled before it is attached below. initRequestHeader writes
                // into the existing RequestHeader object, so it relies on the default constructor
                // having created one.
                initRequestHeader();
                
                xls._Header = RequestHeader;
                xls._Body = rt;
            }

            return xls;
        }
        /// <summary>
        /// Copies only non-null values into RequestHeader, so a value set on an earlier call stays
        /// in the header even after the property is set back to null. Overrides should call this
        /// base version to keep client name, password, MSID and session ID.
        /// </summary>
        public virtual void initRequestHeader() {
            if (ClientName != null)
                RequestHeader.clientName = ClientName;
            if (ClientPassword != null)
                RequestHeader.clientPassword = ClientPassword;
            if (MSID != null)
                RequestHeader.MSID = MSID;
            if (SessionID != null)
                RequestHeader.sessionID = SessionID;
        }

        /// <summary>
        /// Created by the default constructor, and left null by the response-side constructor.
        /// </summary>
        public RequestHeaderType RequestHeader {
            get { return m_RequestHeader; }
            set { m_RequestHeader = value; }
        }
        public Request[] Request {
            get { return m_Request; }
            set { m_Request = value; }
        }
        public Response[] Response {
            get { return m_Response; }
            set { m_Response = value; }
        }
        public string ClientName {
            get { return m_ClientName; }
            set { m_ClientName = value; }
        }
        public string ClientPassword {
            get { return m_ClientPassword; }
            set { m_ClientPassword = value; }
        }
        /// <summary>
        /// Stored only; neither initRequestHeader nor toXLS copies it into the request.
        /// </summary>
        [Obsolete("Property DeviceType is no longer supported by OpenLS 1.1.")]
        public string DeviceType{
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }
        public string SessionID {
            get { return m_SessionID; }
            set { m_SessionID = value; }
        }
        public string MSID {
            get { return m_MSID; }
            set { m_MSID = value; }
        }
        /// <summary>
        /// MethodName and RequestID are stored only; neither toXLS nor initRequestHeader reads
        /// them.
        /// </summary>
        public string MethodName {
            get { return m_MethodName; }
            set { m_MethodName = value; }
        }
        /// <summary>
        /// Set from the reply's version number by the response constructor. toXLS does not read it
        /// and picks the outgoing version itself.
        /// </summary>
        public string Version {
            get { return m_Version; }
            set { m_Version = value; }
        }
        public string RequestID {
            get{ return m_RequestID; }
            set { m_RequestID = value; }
        }
        /// <summary>
        /// Stored only; no request header field is filled from it.
        /// </summary>
        [Obsolete("Property MaximumResponses is no longer supported")]
        public string MaximumResponses {
            get { return m_MaximumResponses; }
            set { m_MaximumResponses = value; }
        }
   
        /// <summary>
        /// Copied into the lang attribute of the outgoing message, and filled from the reply's lang
        /// attribute.
        /// </summary>
        public string Language
        {
            get { return m_language; }
            set { m_language = value; }
        }
    }
}
