/*
 * Describes a geocoding capability and converts it to and from the stub GeocodeCapabilityType. It
 * holds country ISO codes, geocode engine info, content text and an optional geocode level. The
 * internal constructor reads a stub and toXLS writes one back. The hasGeocodeLevelType flag
 * records whether a level was given, so an unset level is left out of the stub.
 */
using System;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.services.locationutility {
    public class GeocodeCapability {
		public GeocodeCapability() {
		
		}

        internal GeocodeCapability(stub.GeocodeCapabilityType gcT) {
			if (gcT.content != null) {
				Content = gcT.content;
			}
			if (gcT.Country != null) {
				CountryISO = gcT.Country;
            }
            // Engine info is rebuilt element by element, and null stub entries leave null slots at
            // the same index.
            if ((gcT.GeocodeEngineInfo != null) && (gcT.GeocodeEngineInfo.Length > 0)){
                m_geocodeEngineInfo = new GeocodeEngineInfo[gcT.GeocodeEngineInfo.Length];
                for(int cntr = 0; cntr < gcT.GeocodeEngineInfo.Length; cntr++) {
                    if(gcT.GeocodeEngineInfo[cntr] != null){
                        m_geocodeEngineInfo[cntr] = new GeocodeEngineInfo(gcT.GeocodeEngineInfo[cntr]);
                    }
                }
            }

            // The level is read only when the stub marks it as specified. Because it goes through
            // the setter, hasGeocodeLevelType is also set.
            if (gcT.levelSpecified) {
                GeocodeLevelType = gcT.level;
            }
		}
		
		public System.String[] CountryISO
		{
			set
			{
				m_CountryISO = value;
			}
			
			get
			{
				return m_CountryISO;
			}
			
		}
		
		
		public GeocodeEngineInfo[] GeocodeEngineInfo
		{
			set
			{
				m_geocodeEngineInfo = value;
			}
			
			get
			{
				return m_geocodeEngineInfo;
			}
			
		}
		
		
		public System.String Content
		{
			set
			{
				m_Content = value;
			}
			
			get
			{
				return m_Content;
			}
			
		}
		
		private bool _hasGeocodeLevelType = false;
		public bool hasGeocodeLevelType{
			get{
				return _hasGeocodeLevelType;
			}
			
			set{
				_hasGeocodeLevelType = value;
			}
		}
		
        private GeocodeLevelType m_GeocodeLevelType;
		public GeocodeLevelType GeocodeLevelType{
			get{
				return m_GeocodeLevelType;
			}
			
			// Assigning a level always marks it as present. The flag is cleared only by setting
			// hasGeocodeLevelType to false.
			set{
				m_GeocodeLevelType = value;
				_hasGeocodeLevelType = true;
			}
		}

        #region toXLS
        internal stub.GeocodeCapabilityType toXLS() {
            stub.GeocodeCapabilityType gcT = new stub.GeocodeCapabilityType();

            // An empty country array is dropped here, although the constructor keeps an empty
            // array from the stub. A round trip therefore turns an empty Country into an unset
            // one.
            if ((CountryISO != null) && (CountryISO.Length > 0)) {
                gcT.Country = CountryISO;
            }
            if ((m_geocodeEngineInfo != null) && (m_geocodeEngineInfo.Length > 0)){
                gcT.GeocodeEngineInfo = new GeocodeEngineInfoType[m_geocodeEngineInfo.Length];
                for(int cntr = 0; cntr < m_geocodeEngineInfo.Length; cntr++) {
                    if(m_geocodeEngineInfo[cntr] != null){
                        gcT.GeocodeEngineInfo[cntr] = m_geocodeEngineInfo[cntr].toXLS();
                    }
                }
            }
            if (Content != null) {
                gcT.content = Content;
            }
            // The level and its specified flag are written only when the flag is set. A stub read
            // with levelSpecified false therefore comes back without a level.
            if (hasGeocodeLevelType) {
                gcT.level = GeocodeLevelType;
                gcT.levelSpecified = true;
            }

            return gcT;
        }
        #endregion


		private System.String[] m_CountryISO;
		private GeocodeEngineInfo[] m_geocodeEngineInfo = null;
		private System.String m_Content;
	}
}
