/*
 * Builds a GetPortrayMapCapabilities request message. toXLS copies the method name, request ID and
 * version inherited from Request, then picks the parameter type. It uses the extended
 * GetPortrayMapCapabilitiesRequestTypeEx when any option is set and the plain
 * GetPortrayMapCapabilitiesRequestType otherwise, so a request with no options is sent in the base
 * form.
 */
namespace com.teltatro.miaware.clientsdk.services.presentation
{
    public class GetPortrayMapCapabilitiesRequest : com.teltatro.miaware.clientsdk.common.Request
    {
        public string Basemap
        {
            get
            {
                return m_Basemap;
            }
            set
            {
                this.m_Basemap = value;
            }
        }
        /// <summary>
        /// Null means no basemap is named. Any non-null value, even an empty string, selects the
        /// extended parameter type.
        /// </summary>
        private string m_Basemap = null;

        public bool returnBounds
        {
            get
            {
                return m_returnBounds;
            }
            set
            {
                this.m_returnBounds = value;
            }
        }
        /// <summary>
        /// All four return flags default to false, and setting any one of them to true is enough to
        /// switch toXLS to the extended parameter type.
        /// </summary>
        private bool m_returnBounds = false;

        public bool returnFonts
        {
            get
            {
                return m_returnFonts;
            }
            set
            {
                this.m_returnFonts = value;
            }
        }
        private bool m_returnFonts = false;

        public bool returnExtendedLayers
        {
            get
            {
                return m_returnExtendedLayers;
            }
            set
            {
                this.m_returnExtendedLayers = value;
            }
        }
        private bool m_returnExtendedLayers = false;

        public bool returnCountryInfo
        {
            get
            {
                return m_returnCountryInfo;
            }
            set
            {
                this.m_returnCountryInfo = value;
            }
        }
        private bool m_returnCountryInfo = false;

        public override com.teltatro.miaware.clientsdk.stub.RequestType toXLS()
        {
            com.teltatro.miaware.clientsdk.stub.RequestType XLSrequestMsg = new com.teltatro.miaware.clientsdk.stub.RequestType();
            XLSrequestMsg.methodName = MethodName;
            XLSrequestMsg.requestID = RequestID;
            XLSrequestMsg.version = Version;

            com.teltatro.miaware.clientsdk.stub.GetPortrayMapCapabilitiesRequestType requestParams = null;
            // Example: with Basemap null and only returnFonts true, the result is an Ex object
            // with basemap left unset and returnFonts true. With all options off, the plain type
            // is used.
            if (this.Basemap != null || returnBounds || returnFonts || returnExtendedLayers || returnCountryInfo)
            {
                // requestParams is typed as the base class so both branches can share it, which is
                // why every assignment below casts back to the Ex type.
                requestParams = new com.teltatro.miaware.clientsdk.stub.GetPortrayMapCapabilitiesRequestTypeEx();
                if (this.Basemap != null)
                {
                    ((com.teltatro.miaware.clientsdk.stub.GetPortrayMapCapabilitiesRequestTypeEx)requestParams).basemap = this.Basemap;
                }
                // Each flag is written only when true, so a false option keeps whatever default
                // the stub type holds rather than being assigned.
                if (returnBounds)
                {
                    ((com.teltatro.miaware.clientsdk.stub.GetPortrayMapCapabilitiesRequestTypeEx)requestParams).returnBounds = returnBounds;
                }
                if (returnFonts)
                {
                    ((com.teltatro.miaware.clientsdk.stub.GetPortrayMapCapabilitiesRequestTypeEx)requestParams).returnFonts = returnFonts;
                }
                if (m_returnExtendedLayers)
                {
                    ((com.teltatro.miaware.clientsdk.stub.GetPortrayMapCapabilitiesRequestTypeEx)requestParams).returnExtendedLayers = returnExtendedLayers;
                }
                if (m_returnCountryInfo)
                {
                    ((com.teltatro.miaware.clientsdk.stub.GetPortrayMapCapabilitiesRequestTypeEx)requestParams).returnCountryInfo = m_returnCountryInfo;
                }
            }
            else
                requestParams = new com.teltatro.miaware.clientsdk.stub.GetPortrayMapCapabilitiesRequestType();

            XLSrequestMsg._RequestParameters = requestParams;

            return XLSrequestMsg;
        }

    }
}
