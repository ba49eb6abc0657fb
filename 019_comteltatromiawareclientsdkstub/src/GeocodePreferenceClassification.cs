using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public enum GeocodePreferenceClassification {
        
        /// <remarks/>
        closeMatchesOnly,
        
        /// <remarks/>
        MustMatchAddrNum,
        
        /// <remarks/>
        MustMatchMainAddr,
        
        /// <remarks/>
        MustMatchCountrySubdivision,
        
        /// <remarks/>
        MustMatchCountrySecondarySubdivision,
        
        /// <remarks/>
        MustMatchMunicipality,
        
        /// <remarks/>
        MustMatchMunicipalitySubdivision,
        
        /// <remarks/>
        MustMatchCountry,
        
        /// <remarks/>
        MustMatchPostalCode,
        
        /// <remarks/>
        MustMatchInput,
        
        /// <remarks/>
        maxRanges,
        
        /// <remarks/>
        fallbackToPostal,
        
        /// <remarks/>
        fallbackToGeographic,
        
        /// <remarks/>
        maxRangeUnits,
        
        /// <remarks/>
        OffsetFromCorner,
        
        /// <remarks/>
        OffsetFromStreet,
        
        /// <remarks/>
        cornerOffsetUnits,
        
        /// <remarks/>
        streetOffsetUnits,
        
        /// <remarks/>
        useAddressPointInterpolation,				
    }
}
