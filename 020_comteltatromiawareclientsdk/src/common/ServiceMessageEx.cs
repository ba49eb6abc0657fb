/*
 * Extends ServiceMessage with header fields that only RequestHeaderTypeEx carries: languages,
 * encoding, SRS names, time-out and isocc. Its default constructor swaps in a RequestHeaderTypeEx.
 * Its initRequestHeader override writes the extra fields before the base fields.
 */
using System;
using System.Globalization;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common
{
    /// <summary>
    /// This class is an extension of ServiceMessage class.
    /// </summary>
    public class ServiceMessageEx : ServiceMessage
    {
        private string m_RequestLanguage;
        private string m_ResponseLanguage;
        private string m_ResponseEncoding;
        private string m_RequestSRSName;
        private string m_ResponseSRSName;
        private string m_TimeOut;
        private string m_Isocc;
        /// <summary>
        /// Constructor using ResponseXLS
        /// </summary>
        public ServiceMessageEx(com.teltatro.miaware.clientsdk.stub.XLSType responseXLS): base(responseXLS) {
        }

        /// <summary>
        /// The base constructor has already created a plain RequestHeaderType. It is replaced here
        /// because initRequestHeader casts the header to RequestHeaderTypeEx.
        /// </summary>
        public ServiceMessageEx () {
            RequestHeader = new RequestHeaderTypeEx();
        }
        
        /// <summary>
        /// Each cast runs only when its property is non-null. If the header is not a
        /// RequestHeaderTypeEx, an InvalidCastException follows as soon as one extended property is
        /// set.
        /// </summary>
        public override void initRequestHeader()
        {
            if (Isocc != null)
                ((RequestHeaderTypeEx)RequestHeader).isocc = Isocc;
            if (RequestLanguage != null)
                ((RequestHeaderTypeEx)RequestHeader).requestLanguage = RequestLanguage;
            if (ResponseEncoding != null)
                ((RequestHeaderTypeEx)RequestHeader).responseEncoding = ResponseEncoding;
            if (ResponseLanguage != null)
                ((RequestHeaderTypeEx)RequestHeader).responseLanguage = ResponseLanguage;
            if (RequestSRSName != null)
                ((RequestHeaderTypeEx)RequestHeader).requestSRSName = RequestSRSName;
            if (ResponseSRSName != null)
                ((RequestHeaderTypeEx)RequestHeader).responseSRSName = ResponseSRSName;
            // TimeOut is parsed with the invariant culture, so "2.5" is read as 2.5 on any locale
            // and then converted from double to decimal. Text that is not a number makes
            // Double.Parse throw FormatException.
            if (TimeOut != null)
                ((RequestHeaderTypeEx)RequestHeader).timeOut = (decimal)Double.Parse(TimeOut, CultureInfo.InvariantCulture);
            
            // The base call comes last and fills client name, password, MSID and session ID.
            base.initRequestHeader();
        }

        public string RequestLanguage {
            get { return m_RequestLanguage; }
            set { m_RequestLanguage = value; }
        }

        public string ResponseLanguage {
            get { return m_ResponseLanguage; }
            set { m_ResponseLanguage = value; }
        }

        public string ResponseEncoding {
            get { return m_ResponseEncoding; }
            set { m_ResponseEncoding = value; }
        }

        public string RequestSRSName {
            get { return m_RequestSRSName; }
            set { m_RequestSRSName = value; }
        }

        public string ResponseSRSName {
            get { return m_ResponseSRSName; }
            set { m_ResponseSRSName = value; }
        }
        public string TimeOut {
            get{ return m_TimeOut; }
            set { m_TimeOut = value; }
        }

        public string Isocc {
            get{ return m_Isocc; }
            set { m_Isocc = value; }
        }
    }
}
