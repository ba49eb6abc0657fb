namespace com.teltatro.miaware.clientsdk.common {
    
    
    /// <summary>
    /// Represents a physical address of a location.  The address can consist of a parcel
    /// id, a street address, and intersections of streets.  The whole physical address
    /// or any major subdivision of the physical address can also be specified as the 
    /// addressee.
    /// </summary>
    public class Address : Location {
        private System.String m_freeformaddress;

        private System.String m_language;

        private System.String m_countrycode;

        private System.String m_parcelID;

        private System.String m_addressee;

        private System.String m_postalcode;

        private StreetAddress m_streetaddress;

        private StreetAddress[] m_IntersectingStreetAddress;

        private System.String m_CountrySubdivision;

        private System.String m_CountrySecondarySubdivision;

        private System.String m_Municipality;

        private System.String m_MunicipalitySubdivision;

        private NamedPlace[] m_NamedPlace;

        private com.teltatro.miaware.clientsdk.stub.ContentColumnType[] m_ContentColumn;

        private PlaceCode[] m_PlaceCode;

        private System.String m_PlaceName;

        /// <summary> 
        /// Default constructor of <c>Address</c>
        /// </summary>
        public Address() {
        }

        /// <summary> 
        /// Constructs an <c>Address</c> object from the
        /// <c>AddressType</c> XLS-compliant data structure
        /// created by the stub code generator.
        /// </summary>
        /// <param name="addressType">
        /// an AddressType object
        /// </param>
        public Address(com.teltatro.miaware.clientsdk.stub.AddressType addressType) {
            // Every optional field is copied only when the stub holds a value, so a stub with
            // nothing but an addressee and country code still gives a usable object. The stub
            // itself must not be null, because its fields are read without a check.
            fromXLS(addressType);
        }

        /// <summary>
        /// Sets or gets the freeForm text.
        /// </summary>
        public virtual System.String FreeFormAddress {
            get {
                return m_freeformaddress;
            }
            
            set {
                m_freeformaddress = value;
            }
            
        }

        /// <summary>
        /// Sets or gets the language.
        /// </summary>
        public virtual System.String Language {
            get {
                return m_language;
            }
            
            set {
                m_language = value;
            }
            
        }

        /// <summary>
        /// Sets or gets the countryCode.
        /// </summary>
        public virtual System.String CountryCode {
            get {
                return m_countrycode;
            }
            
            set {
                m_countrycode = value;
            }
            
        }

        /// <summary>
        /// Sets or gets the parcel identification
        /// (APN, APN2, APN3, etc). A parcel is an 
        /// area bounded by arbitrary lines created 
        /// by the state or county for the purpose 
        /// of property taxation. Parcel identifications 
        /// are not standardized and are not universally 
        /// recognized even by organizations owned by 
        /// the state or county. A corporation choosing to 
        /// include parcel identifications in an address will
        /// typically store them in all three parcel fields (APN, 
        /// APN2 and APN3). By doing so, few implementations 
        /// will have problems finding the parcel using the 
        /// number given by the user.
        /// </summary>
        public virtual System.String ParcelID {
            get {
                return m_parcelID;
            }
            
            set {
                m_parcelID = value;
            }
            
        }

        /// <summary>
        /// Sets or gets the name of person, organization or 
        /// geographic location. For example, "Mr. Arthur Dent", 
        /// "Disney Plaza Resort", "San Francisco Bay". Used to 
        /// describe a single city which might cross county, 
        /// provincial, state or country boundaries. Or might be 
        /// used to describe a grouping of communities such as 
        /// Twin-Cities" for Minneapolis and Saint Paul. The Address Represented by a Location Element Does Not Have 
        /// to Match the Internal Location.Municipality Element 
        /// Belonging to the Location Element.
        /// </summary>
        public virtual System.String Addressee {
            get {
                return m_addressee;
            }
            
            set {
                m_addressee = value;
            }
            
        }

        /// <summary>
        /// Sets or gets the five or nine digit sectional center 
        /// or zip code identifier. In cases where an address 
        /// spans several countries (eg TriState, RI), only the 
        /// first country is placed in the countryCode attribute.
        /// </summary>
        public virtual System.String PostalCode {
            get {
                return m_postalcode;
            }
            
            set {
                m_postalcode = value;
            }
            
        }

        /// <summary>
        /// Sets or gets a streetAddress object to represent a 
        /// street address on this Address.
        /// </summary>
        public virtual StreetAddress StreetAddress {
            get {
                return m_streetaddress;
            }
            
            set {
                m_streetaddress = value;
            }
            
        }

        /// <summary>
        /// Sets or gets the address of intersection. Usually a 
        /// street number and two streets that cross at that number.
        /// </summary>
        public virtual StreetAddress[] IntersectingStreetAddress {
            get {
                return m_IntersectingStreetAddress;
            }
            
            set {
                m_IntersectingStreetAddress = value;
            }
            
        }


        /// <summary>
        /// Sets or gets the first level below a country. An example is "Washington".
        /// </summary>
        public virtual System.String CountrySubdivision {
            get {
                return m_CountrySubdivision;
            }
            set {
                m_CountrySubdivision = value;
            }
        }


        /// <summary>
        /// Sets or gets the second level below a country. For example a state could be 
        /// divided into counties then this would be the county name.
        /// </summary>
        public virtual System.String CountrySecondarySubdivision {
            get {
                return m_CountrySecondarySubdivision;
            }
            set {
                m_CountrySecondarySubdivision = value;
            }
        }


        /// <summary>
        /// Sets or gets the City/Town (non delimited, unstructured portion of address and schema.) 
        /// The type column indicates the specific use of labeling of the City/Town. For example: Type="City">
        /// </summary>
        public virtual System.String Municipality {
            get {
                return m_Municipality;
            }
            set {
                m_Municipality = value;
            }
        }


        /// <summary>
        /// Sets or gets the subdivision of the municipality.
        /// </summary>
        public virtual System.String MunicipalitySubdivision {
            get {
                return m_MunicipalitySubdivision;
            }
            set {
                m_MunicipalitySubdivision = value;
            }
        }

        /// <summary> 
        /// This constructor will create an Address object with just the
        /// COUNTRY attribute the provided <c>String</c>. It will use the ISO 3166 2-Character Country Code. The 
        /// call to Geocode will use this information to confine the 
        /// requested geocoding to the country specified.
        /// </summary>
        /// <param name="countryCode">
        /// an <c>String</c> with the ISO 3166 2 Character country code
        /// </param>
        public Address(System.String countryCode) {
                // Only the country code is set. Every other field stays null and is left out when
                // the object is written back by toXLS.
                this.m_countrycode = countryCode;
        }

        /// <summary> This constructor will create an Address object with the
        /// PRIMARYADDRESS, and COUNTRY attributes set 
        /// respectively with the two provided <c>String</c>s.
        /// The call to Geocode will use this information to confine 
        /// the requested geocoding to the country and addressee 
        /// specified.
        /// </summary>
        /// <param name="countryCode">
        /// an <c>String</c> with the 2 Character country code
        /// </param>
        /// <param name="addressee">
        /// an <c>String</c> with the primary address to set
        /// </param>
        public Address(System.String countryCode, System.String addressee) {
            this.m_countrycode = countryCode;
            this.m_addressee = addressee;
        }

        /// <summary>
        /// Used to get the Specified named place.
        /// </summary>
        private NamedPlace[] NamedPlace {
            get {
                return m_NamedPlace;
            }
            set {
                m_NamedPlace = value;
            }
        }

        /// <summary> 
        /// Constructs an <c>Address</c> object from the
        /// <c>AddressType</c> XLS-compliant data structure
        /// generated by the stub-code generator.
        /// </summary>
        /// <param name="aT">
        /// an AddressType object
        /// </param>
        private void fromXLS(com.teltatro.miaware.clientsdk.stub.AddressType aT) {
            // Addressee and country code are copied even when null. The optional fields further
            // down are copied only when the stub has them.
            Addressee = aT.addressee;
            CountryCode = aT.countryCode;

            //test for null
            if (aT.parcelID != null) {
                ParcelID = aT.parcelID;
            }

            //test to see if this class has PlaceCode or PlaceName  or ContentColumn Info
            if (aT is com.teltatro.miaware.clientsdk.stub.AddressTypeEx) {
                if (((com.teltatro.miaware.clientsdk.stub.AddressTypeEx)aT).PlaceName != null)
                    PlaceName =((com.teltatro.miaware.clientsdk.stub.AddressTypeEx)aT).PlaceName;

                if (((com.teltatro.miaware.clientsdk.stub.AddressTypeEx)aT).PlaceCode != null) {
                    com.teltatro.miaware.clientsdk.stub.PlaceCodeType[] placeCodes = ((com.teltatro.miaware.clientsdk.stub.AddressTypeEx)aT).PlaceCode;
                    // An empty place-code array is treated as absent, so PlaceCode stays null
                    // rather than becoming a zero-length array.
                    if (placeCodes != null && placeCodes.Length > 0) {
                        this.PlaceCode = new PlaceCode[placeCodes.Length];
                        for (int i = 0; i < placeCodes.Length; i++) {
                            this.PlaceCode[i] = new PlaceCode(placeCodes[i]);
                        }
                    }
                }

                if (((com.teltatro.miaware.clientsdk.stub.AddressTypeEx)aT).ContentColumn != null)
                    ContentColumn = ((com.teltatro.miaware.clientsdk.stub.AddressTypeEx)aT).ContentColumn;
            }

            //other fields
            if (aT.lang != null) Language = aT.lang;
            if (aT.freeFormAddress != null) FreeFormAddress = aT.freeFormAddress;
            if (aT.PostalCode != null) PostalCode = aT.PostalCode;
            if (aT.StreetAddress != null) StreetAddress = new StreetAddress(aT.StreetAddress);

            ///Iterate on the streetIntersection
            if (aT.StreetIntersection != null) {
                // The array always has two slots, street first and intersecting street second. A
                // slot whose stub part is null stays null, so readers of IntersectingStreetAddress
                // must allow for null entries.
                StreetAddress[] Streets = new StreetAddress[2];
                if (aT.StreetIntersection.Street != null)
                    Streets[0] = new StreetAddress(aT.StreetIntersection.Street);

                if (aT.StreetIntersection.IntersectingStreet != null)
                    Streets[1] = new StreetAddress(aT.StreetIntersection.IntersectingStreet);

                IntersectingStreetAddress = Streets;
            }
            
            ///Places Information
            System.Collections.Hashtable hashTable = new System.Collections.Hashtable();

            ///Iterate on the Place stub
            if (aT.Place != null && aT.Place.Length > 0) {
                for (int i = 0; i < aT.Place.Length; i++) {
                    // The place type is the key, so of two places of the same type the later one
                    // is kept.
                    hashTable[aT.Place[i].type] = aT.Place[i].Value;
                }
            }

            ///Finaly
            if(hashTable.Count > 0){///construct the Specified named places.
                this.NamedPlace = new NamedPlace[hashTable.Count];
                // Hashtable enumeration order is not the input order, so NamedPlace can come out
                // in a different order from aT.Place.
                System.Collections.IDictionaryEnumerator enumerator = hashTable.GetEnumerator();
                int iter = 0;
                while (enumerator.MoveNext()) {
                    this.NamedPlace[iter] = new NamedPlace((com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification)enumerator.Key,enumerator.Value.ToString());
                    // The four known classifications are also copied into their own properties. A
                    // place of any other type is kept only in NamedPlace.
                    if(((com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification)enumerator.Key).Equals(com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification.CountrySubdivision))
                        this.CountrySubdivision = this.NamedPlace[iter].Value;
                    
                    if(((com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification)enumerator.Key).Equals(com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification.CountrySecondarySubdivision))
                        this.CountrySecondarySubdivision = this.NamedPlace[iter].Value;

                    if(((com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification)enumerator.Key).Equals(com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification.Municipality))
                        this.Municipality  = this.NamedPlace[iter].Value;

                    if(((com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification)enumerator.Key).Equals(com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification.MunicipalitySubdivision))
                        this.MunicipalitySubdivision = this.NamedPlace[iter].Value;
                    iter++;
                }
            }
        }

        /// <summary> 
        /// The <c>toXLS</c> method
        /// creates an <c>AbstractLocationType</c> object
        /// </summary>
        /// <returns>an AbstractLocationType Stub-code generated object.
        /// that corresponds to this object.
        /// </returns>
        public override com.teltatro.miaware.clientsdk.stub.AbstractLocationType toXLS() {
            com.teltatro.miaware.clientsdk.stub.AddressType returnValue = null;

            ///Chow if we need an AddressTypeExType
            if (this.ContentColumn != null || this.PlaceName != null || (this.PlaceCode != null && this.PlaceCode.Length > 0)) {
                returnValue = new com.teltatro.miaware.clientsdk.stub.AddressTypeEx();
                /// Does ContentColumn exist
                if (ContentColumn != null && ContentColumn.Length > 0)
                    ((com.teltatro.miaware.clientsdk.stub.AddressTypeEx)returnValue).ContentColumn = ContentColumn;

                /// Does PlaceName exist
                if (PlaceName != null)
                    ((com.teltatro.miaware.clientsdk.stub.AddressTypeEx)returnValue).PlaceName = PlaceName;

                ///Does PlaceCode exist (try to convert the PlaceCode found into an PlaceCodeType object.)
                if (this.PlaceCode != null && this.PlaceCode.Length > 0) {
                    com.teltatro.miaware.clientsdk.stub.PlaceCodeType[] PlaceCodes = new com.teltatro.miaware.clientsdk.stub.PlaceCodeType[this.PlaceCode.Length];
                    for (int i = 0; i < PlaceCodes.Length; i++) {
                        PlaceCodes[i] = this.PlaceCode[i].toXLS();
                    }
                    ((com.teltatro.miaware.clientsdk.stub.AddressTypeEx)returnValue).PlaceCode = PlaceCodes;
                }
            } 
            else {
                returnValue = new com.teltatro.miaware.clientsdk.stub.AddressType();
            }

            ///add the addressee, countryCode, and the language
            if (Addressee != null) returnValue.addressee = Addressee;
            if (CountryCode != null) returnValue.countryCode = CountryCode;
            if (Language != null) returnValue.lang = Language;

            if (ParcelID != null) {
                returnValue.parcelID = ParcelID;
            }

            System.Collections.ArrayList arrayList = null;
            // Add the named places
            if(Municipality != null || MunicipalitySubdivision != null || CountrySubdivision != null || CountrySecondarySubdivision != null)
            {
                arrayList = new System.Collections.ArrayList();

                if (Municipality != null)
                    arrayList.Add(new NamedPlace(com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification.Municipality, Municipality));
                if (MunicipalitySubdivision != null)
                    arrayList.Add(new NamedPlace(com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification.MunicipalitySubdivision, MunicipalitySubdivision));
                if (CountrySubdivision != null)
                    arrayList.Add(new NamedPlace(com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification.CountrySubdivision, CountrySubdivision));
                if (CountrySecondarySubdivision != null)
                    arrayList.Add(new NamedPlace(com.teltatro.miaware.clientsdk.stub.NamedPlaceClassification.CountrySecondarySubdivision, CountrySecondarySubdivision));
            }

            int iter = 0;
                    
            if (arrayList != null && arrayList.Count > 0) {
                com.teltatro.miaware.clientsdk.stub.NamedPlaceType[] AddPlaces = new com.teltatro.miaware.clientsdk.stub.NamedPlaceType[arrayList.Count];
                System.Collections.IEnumerator it = arrayList.GetEnumerator();
                while (it.MoveNext()) {
                    AddPlaces[iter] = ((NamedPlace)it.Current).toXLS();
                    iter++;
                }
                returnValue.Place = AddPlaces;
            }

            ///Check to see if the other fields exist as well
            if (FreeFormAddress != null) returnValue.freeFormAddress = FreeFormAddress;
            if (PostalCode != null) returnValue.PostalCode = PostalCode;

            ///Check to see if Streets are available
            if (StreetAddress != null || IntersectingStreetAddress != null) {
                if(StreetAddress != null)
                {

                    com.teltatro.miaware.clientsdk.stub.StreetAddressType  aStreetAddress = null;
                    // The base street-address stub comes from toStreetAdressXLS. Street names and
                    // the building locator are added here only when StreetAddress.Streets is null.
                    aStreetAddress = this.StreetAddress.toStreetAdressXLS();
                    // try the different StreetAddress to see if they are filled
                    if(StreetAddress.Streets == null)
                    {
                        com.teltatro.miaware.clientsdk.stub.StreetNameType streetName = StreetAddress.toXLS();
                        // Add the Street property to the AddressType
                        if(streetName != null)
                        {    
                            com.teltatro.miaware.clientsdk.stub.StreetNameType[] StreetNames = new com.teltatro.miaware.clientsdk.stub.StreetNameType[1];
                            StreetNames[0] = streetName;
                            aStreetAddress.Street = StreetNames;
                        }

                        // Add the BuildingLocator property to the AddressType
                        if(StreetAddress.ToBuildingLocatorType() != null)
                        {
                            aStreetAddress._StreetLocation = StreetAddress.ToBuildingLocatorType();
                        }
                    }
                                    
                    returnValue.StreetAddress = aStreetAddress;
                }
            }

            // verify if we have Street Intersections to add to the Address
            if (IntersectingStreetAddress != null && IntersectingStreetAddress.Length == 2) {
                com.teltatro.miaware.clientsdk.stub.StreetIntersectionType StreetIntersection = new com.teltatro.miaware.clientsdk.stub.StreetIntersectionType();
                StreetIntersection.Street = IntersectingStreetAddress[0].toXLS();
                StreetIntersection.IntersectingStreet = IntersectingStreetAddress[1].toXLS();
                returnValue.StreetIntersection = StreetIntersection;
            }

            return returnValue;
        }

        /// <summary>
        /// Property that represents the service
        /// specific column to return.
        /// </summary>
        public com.teltatro.miaware.clientsdk.stub.ContentColumnType[] ContentColumn {
            get {
                return m_ContentColumn;
            }
            set {
                this.m_ContentColumn = value;
            }
        }

        /// <summary>
        /// Property that represents the service
        /// specific PlaceCode.
        /// </summary>
        public PlaceCode[] PlaceCode {
            get {
                return m_PlaceCode;
            }
            set {
                this.m_PlaceCode = value;
            }
        }

        /// <summary>
        /// Properyt that represents the service
        /// specific Place Name.
        /// </summary>
        public System.String PlaceName {
            get {
                return m_PlaceName;
            }
            set {
                this.m_PlaceName = value;
            }
        }
    }
}
