/*
 * Wraps a stub GeocodedAddressType in SDK types: a geometry Point, an Address and a GeocodingQOS
 * match code.
 */
namespace com.teltatro.miaware.clientsdk.services.locationutility {
    public class GeocodedAddress	{

        /// <summary>
        /// The only constructor is internal, so code outside this assembly cannot create instances
        /// directly. gaT must be non-null. Each present part is passed to the matching SDK type's
        /// constructor, and each null part leaves its property null.
        /// </summary>
        internal GeocodedAddress(stub.GeocodedAddressType gaT) {
            if(gaT.Point != null) 
                Point = new com.teltatro.miaware.clientsdk.common.geometry.Point(gaT.Point);
            if(gaT.Address != null) 
                Address = new com.teltatro.miaware.clientsdk.common.Address(gaT.Address);
            if(gaT.GeocodeMatchCode != null) 
                GeocodeMatchCode = new com.teltatro.miaware.clientsdk.common.GeocodingQOS(gaT.GeocodeMatchCode);

        }
        public virtual com.teltatro.miaware.clientsdk.common.geometry.Point Point {
            get {
                return m_Point;
			}
			
			set {
                m_Point = value;
			}
        }	

        public virtual com.teltatro.miaware.clientsdk.common.Address Address {
			get{
                return m_Address;
			}
			
            set {
                m_Address = value;
			}
        }
        public virtual com.teltatro.miaware.clientsdk.common.GeocodingQOS GeocodeMatchCode{
			get{
                return m_GeocodeMatchCode;
			}
			
            set {
                m_GeocodeMatchCode = value;
			}
        }

        private com.teltatro.miaware.clientsdk.common.geometry.Point m_Point;
        private com.teltatro.miaware.clientsdk.common.Address m_Address;
        private com.teltatro.miaware.clientsdk.common.GeocodingQOS m_GeocodeMatchCode;
	}
}
