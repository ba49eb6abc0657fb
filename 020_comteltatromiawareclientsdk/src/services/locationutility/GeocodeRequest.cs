/*
 * Describes a geocode request for one or more addresses and converts it into the stub RequestType
 * sent to the service. Callers set addresses and optional settings through the properties. toXLS
 * copies the header fields from the base Request and picks either the plain GeocodeRequestType or
 * the extended GeocodeRequestTypeEx, depending on whether any optional setting is present. It
 * converts each nested object through that object's own toXLS and attaches the result as the
 * request parameters.
 */
using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;
using System;
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.services.locationutility
{
    public class GeocodeRequest:Request
    {
        private GeocodePreference m_GeocodePreference;
        private Address[] m_address;
        /// <summary>
        /// A short has no null state, so the flag below records whether the DictionaryUsage setter
        /// was ever called. toXLS checks the flag rather than the value, so setting 0 still counts
        /// as specified.
        /// </summary>
        private System.Int16 m_dictionaryUsage;
        private bool m_dictionaryUsageSpecified = false;
        private GeocodeDictionary[] m_dictionary = null;
        private Property[] m_localGeocodePreference = null;


        public virtual GeocodePreference GeocodePreference
        {
            get
            {
                return this.m_GeocodePreference;
            }
            set
            {
                this.m_GeocodePreference = value;
            }
        }

        public virtual Address[] Address
        {
            get
            {
                return this.m_address;
            }
            set
            {
                this.m_address = value;
            }
        }

        public virtual short DictionaryUsage
        {
            get
            {
                return this.m_dictionaryUsage;
            }
            set
            {
                this.m_dictionaryUsage = value;
                this.m_dictionaryUsageSpecified = true;
            }
        }

        public virtual GeocodeDictionary[] Dictionary
        {
            get {
                return m_dictionary;
            }
            set {
                m_dictionary = value;
            }
        }

        public virtual Property[] LocalGeocodePreference
        {
            get
            {
                return m_localGeocodePreference;
            }
            set
            {
                m_localGeocodePreference = value;
            }
        }

        public GeocodeRequest() { }

        public GeocodeRequest(string methodName, string version,
            string requestId, Address address):base(methodName,version,requestId)
        {
            // The single address is wrapped in a one-element array; a null address gives an array
            // holding null.
            m_address = new Address[1];
            m_address[0] = address;
        }

        /// <summary>
        /// Fills the header with fixed values: an empty method name, version "4.0" and request ID
        /// "request1".
        /// </summary>
        public GeocodeRequest(Address address) : this("", "4.0", "request1", address) { }

        public override RequestType toXLS() {
            RequestType reqRT = new RequestType();
            reqRT.methodName = this.MethodName;
            reqRT.requestID = this.RequestID;
            reqRT.version = this.Version;
            reqRT.maximumResponses = this.MaximumResponses;

            com.teltatro.miaware.clientsdk.stub.GeocodeRequestType xlsgr = null;
            // The extended stub type is chosen when any optional setting is non-null or
            // DictionaryUsage was set, even if an array is empty. For example, an empty Dictionary
            // array still selects GeocodeRequestTypeEx but leaves its Dictionary unset.
            if (this.GeocodePreference != null || m_dictionaryUsageSpecified
                || m_dictionary != null || m_localGeocodePreference != null) {
                xlsgr = new com.teltatro.miaware.clientsdk.stub.GeocodeRequestTypeEx();
                if (this.GeocodePreference != null) {
                    ((com.teltatro.miaware.clientsdk.stub.GeocodeRequestTypeEx)xlsgr).GeocodePreference = this.GeocodePreference.toXLS();
                }

                // DictionaryUsagePreference.toXLS maps the short to the stub's value, and the
                // stub's DictionaryUsageSpecified flag is set alongside it to mirror the local
                // flag.
                if (m_dictionaryUsageSpecified) {
                    ((com.teltatro.miaware.clientsdk.stub.GeocodeRequestTypeEx)xlsgr).DictionaryUsage = DictionaryUsagePreference.toXLS(m_dictionaryUsage);
                    ((com.teltatro.miaware.clientsdk.stub.GeocodeRequestTypeEx)xlsgr).DictionaryUsageSpecified = true;
                }
                if (m_dictionary != null && m_dictionary.Length > 0) {
                    ((com.teltatro.miaware.clientsdk.stub.GeocodeRequestTypeEx)xlsgr).Dictionary = new com.teltatro.miaware.clientsdk.stub.GeocodeDictionaryType[m_dictionary.Length];
                    for (int i=0; i < m_dictionary.Length; i++) {
                        // Null entries in Dictionary, and in LocalGeocodePreference below, stay as
                        // null slots at the same index in the stub arrays.
                        if (m_dictionary[i] != null) {
                            ((com.teltatro.miaware.clientsdk.stub.GeocodeRequestTypeEx)xlsgr).Dictionary[i] = m_dictionary[i].toXLS();
                        }
                    }
                }
                if (m_localGeocodePreference != null && m_localGeocodePreference.Length > 0) {
                    ((com.teltatro.miaware.clientsdk.stub.GeocodeRequestTypeEx)xlsgr).LocalGeocodePreference = new PropertyType[m_localGeocodePreference.Length];
                    for (int i=0; i < m_localGeocodePreference.Length; i++) {
                        if (m_localGeocodePreference[i] != null) {
                            ((com.teltatro.miaware.clientsdk.stub.GeocodeRequestTypeEx)xlsgr).LocalGeocodePreference[i] = m_localGeocodePreference[i].toXLS();
                        }
                    }
                }
            } else {
                xlsgr = new com.teltatro.miaware.clientsdk.stub.GeocodeRequestType();
            }
            // With no addresses, the stub's Address stays unset.
            if (this.Address != null && this.Address.Length > 0) {
                com.teltatro.miaware.clientsdk.stub.AddressType[] xlsat = new com.teltatro.miaware.clientsdk.stub.AddressType[this.Address.Length];
                for (int i = 0; i < this.Address.Length; i++) {
                    // Address.toXLS returns object, and its exact runtime type is tested. An
                    // AddressTypeEx or AddressType is stored; any other type leaves slot i null.
                    object addressType = this.Address[i].toXLS();
                    if (addressType.GetType() == typeof(com.teltatro.miaware.clientsdk.stub.AddressTypeEx))
                        xlsat[i] = (com.teltatro.miaware.clientsdk.stub.AddressTypeEx)addressType;
                    else if (addressType.GetType() == typeof(com.teltatro.miaware.clientsdk.stub.AddressType))
                        xlsat[i] = (com.teltatro.miaware.clientsdk.stub.AddressType)addressType;
                }
                xlsgr.Address = xlsat;
            }
            reqRT._RequestParameters = xlsgr;
            return reqRT;
        }
    }
}
