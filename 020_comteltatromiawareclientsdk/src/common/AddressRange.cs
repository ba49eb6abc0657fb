namespace com.teltatro.miaware.clientsdk.common {

    /// <summary>
    /// Represents a range of addresses for a single theoretical street segment.
    /// </summary>
    public class AddressRange {

        ///<summary>
        ///Sets or gets the Address object base.
        ///</summary>
        public Address RangeAddress {
            get { return m_rangeAddress; }
            set { m_rangeAddress = value; }
        }

        ///<summary>
        ///Sets or gets an array of RangeUnits.
        ///</summary>
        public RangeUnit[] rangeUnits {
            get { return m_rangeUnits; }
            set { m_rangeUnits = value; }
        }

        ///<summary>
        ///Sets or gets an array of additional fields.
        ///</summary>
        public Property[] AdditionalField {
            get { return m_additionalField; }
            set { m_additionalField = value; }
        }

        ///<summary>
        ///Sets or gets the lowest address number in the range.
        ///</summary>
        public System.String lowAddressNumber {
            get { return m_lowAddressNumber; }
            set { m_lowAddressNumber = value; }
        }

        ///<summary>
        ///Sets or gets the highest address number in the range.
        ///</summary>
        public System.String highAddressNumber {
            get { return m_highAddressNumber; }
            set { m_highAddressNumber = value; }
        }

        ///<summary>
        ///Sets or gets the side of the street.
        ///</summary>
        public com.teltatro.miaware.clientsdk.stub.StreetSideType streetSide {
            get { return m_streetSide; }
            set {
                // Setting the side also marks it as specified, so toXLS sends it. Clearing
                // streetSideSpecified afterwards stops it from being sent.
                m_streetSide = value;
                m_streetSideSpecified = true;
            }
        }

        ///<summary>
        ///Checks if the streetSide is set.
        ///</summary>
        public System.Boolean streetSideSpecified {
            get { return m_streetSideSpecified; }
            set { m_streetSideSpecified = value; }
        }


        /// <summary>
        /// Sets or gets the evenness or oddness of the addresses in the range.
        /// </summary>
        public com.teltatro.miaware.clientsdk.stub.RangeParityType parity {
            get { return m_parity; }
            set {
                // As with streetSide, setting the value also sets paritySpecified, so toXLS will
                // include it.
                m_parity = value;
                m_paritySpecified = true;
            }
        }

        /// <summary>
        /// Checks if the parity is set.
        /// </summary>
        public System.Boolean paritySpecified {
            get { return m_paritySpecified; }
            set { m_paritySpecified = value; }
        }

        private Address m_rangeAddress = null;

        private RangeUnit[] m_rangeUnits = null;

        private Property[] m_additionalField = null;

        private System.String m_lowAddressNumber = null;

        private System.String m_highAddressNumber = null;

        private System.Boolean m_streetSideSpecified = false;

        private com.teltatro.miaware.clientsdk.stub.StreetSideType m_streetSide;

        private System.Boolean m_paritySpecified = false;

        private com.teltatro.miaware.clientsdk.stub.RangeParityType m_parity;

        /// <summary> 
        /// Default constructor of <c>AddressRange</c>
        /// </summary>
        public AddressRange() {
        }

        /// <summary>
        /// Constructs a new AddressRange object based
        /// on its stub object.
        /// </summary>
        internal AddressRange(com.teltatro.miaware.clientsdk.stub.AddressRangeType xlsAR) {
            // A null stub gives an empty range with every field null and both Specified flags
            // false.
            if (xlsAR != null) {
                if (xlsAR.RangeAddress != null) {
                    this.m_rangeAddress = new Address(xlsAR.RangeAddress);
                }

                // Empty arrays are left as null, so toXLS also leaves the matching stub members
                // null.
                if (xlsAR.RangeUnit != null && xlsAR.RangeUnit.Length > 0) {
                    this.m_rangeUnits = new RangeUnit[xlsAR.RangeUnit.Length];
                    for (int i = 0; i < xlsAR.RangeUnit.Length; i++) {
                        this.m_rangeUnits[i] = new RangeUnit(xlsAR.RangeUnit[i]);
                    }
                }

                if (xlsAR.AdditionalField != null && xlsAR.AdditionalField.Length > 0) {
                    this.m_additionalField = new Property[xlsAR.AdditionalField.Length];
                    for (int i = 0; i < xlsAR.AdditionalField.Length; i++) {
                        // Each stub field is copied into a new Property holding only its name and
                        // value.
                        this.m_additionalField[i] = new Property(xlsAR.AdditionalField[i].name, xlsAR.AdditionalField[i].Value);
                    }
                }
                this.m_lowAddressNumber = xlsAR.lowAddressNumber;
                this.m_highAddressNumber = xlsAR.highAddressNumber;
                // The enum values are copied even when their Specified flag is false. The flag,
                // not the value, decides whether toXLS sends them.
                this.m_streetSide = xlsAR.streetSide;
                this.m_streetSideSpecified = xlsAR.streetSideSpecified;
                this.m_parity = xlsAR.parity;
                this.m_paritySpecified = xlsAR.paritySpecified;
            }
        }

        /// <summary> 
        /// The <c>toXLS</c> method
        /// creates an <c>AddressRangeType</c> object
        /// based on this <c>AddressRange</c>.
        /// the <c>Address</c> of this <c>AddressRange</c> can not be null.
        /// </summary>
        /// <returns>
        /// an XLS-compliant AddressRange contains an address based upon this 
        /// AddressRange
        /// </returns>
        internal com.teltatro.miaware.clientsdk.stub.AddressRangeType toXLS() {
            com.teltatro.miaware.clientsdk.stub.AddressRangeType returnAddressRange = new com.teltatro.miaware.clientsdk.stub.AddressRangeType();
            if (m_rangeAddress != null) {
                // Address.toXLS can return the extended AddressTypeEx. That type still casts to
                // AddressType here, so the place code, place name and content columns are kept.
                returnAddressRange.RangeAddress = m_rangeAddress.toXLS() as com.teltatro.miaware.clientsdk.stub.AddressType;
            }
            if (m_rangeUnits != null && m_rangeUnits.Length > 0) {
                returnAddressRange.RangeUnit = new com.teltatro.miaware.clientsdk.stub.RangeUnitType[m_rangeUnits.Length];
                for (int i = 0; i < m_rangeUnits.Length; i++) {
                    returnAddressRange.RangeUnit[i] = m_rangeUnits[i].toXLS();
                }
            }
            if (m_additionalField != null && m_additionalField.Length > 0) {
                returnAddressRange.AdditionalField = new com.teltatro.miaware.clientsdk.stub.PropertyType[m_additionalField.Length];
                for (int i = 0; i < m_additionalField.Length; i++) {
                    returnAddressRange.AdditionalField[i] = new com.teltatro.miaware.clientsdk.stub.PropertyType();
                    returnAddressRange.AdditionalField[i].name = m_additionalField[i].Name;
                    returnAddressRange.AdditionalField[i].Value = m_additionalField[i].Value;
                }
            }
            // Low and high numbers are strings and are sent as they are. Nothing here checks that
            // low is not above high, or that either one is numeric.
            returnAddressRange.lowAddressNumber = m_lowAddressNumber;
            returnAddressRange.highAddressNumber = m_highAddressNumber;
            if (m_streetSideSpecified) {
                returnAddressRange.streetSide = m_streetSide;
                returnAddressRange.streetSideSpecified = true;
            }
            if (m_paritySpecified) {
                returnAddressRange.parity = m_parity;
                returnAddressRange.paritySpecified = true;
            }
            return returnAddressRange;
        }

    }
}
