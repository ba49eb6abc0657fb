using com.teltatro.miaware.clientsdk.common;
using com.teltatro.miaware.clientsdk.stub;

namespace com.teltatro.miaware.clientsdk.common
{
    /// <summary>
    /// Summary description for RangeUnit.
    /// A uniform group of addresses included in a geocoder index.
    /// </summary>
    public class RangeUnit
    {
        /// <summary>
        /// All members are optional. Unit numbers are kept as strings, and low and high are not
        /// checked against each other; for example, "599" as low and "501" as high pass through
        /// unchanged.
        /// </summary>
        private Address m_rangeUnitAddress;
        private Property[] m_additionalField;
        private string m_lowUnitNumber;
        private string m_highUnitNumber;

        /// <summary>
        /// Gets or sets an address that identifies the range unit.
        /// </summary>
        public Address RangeUnitAddress
        {
            get { return this.m_rangeUnitAddress; }
            set { this.m_rangeUnitAddress = value; }
        }
        /// <summary>
        /// Gets or sets other properties of the range but not already captured elsewhere. 
        /// Properties occur in name-value pairs with associations.
        /// (e.g. X-Coordinate = "123.45")
        /// </summary>
        public Property[] AdditionalField
        {
            get { return this.m_additionalField; }
            set { this.m_additionalField = value; }
        }

        /// <summary>
        /// Gets or sets the low unit number of the address range.
        /// e.g. 501
        /// </summary>
        public string lowUnitNumber
        {
            get { return this.m_lowUnitNumber; }
            set { this.m_lowUnitNumber = value; }
        }

        /// <summary>
        /// Gets or sets the high unit number of the address range.
        /// e.g. 599
        /// </summary>
        public string highUnitNumber
        {
            get { return this.m_highUnitNumber; }
            set { this.m_highUnitNumber = value; }
        }
		
		/// <summary>
		/// Default constructor
		/// </summary>
        public RangeUnit()
        {
        }

        /// <summary>
        /// Create a RangeUnit using the bindings.
        /// </summary>
        /// <param name="xlsRU">Binding information is Used to create the Input parameter.</param>
        internal RangeUnit(RangeUnitType xlsRU)
        {
            if (xlsRU != null)
            {
                if (xlsRU.RangeUnitAddress != null)
                {
                    this.m_rangeUnitAddress = new Address(xlsRU.RangeUnitAddress);
                }
                // A null or empty list leaves the field null. An empty list that is read in is
                // therefore sent back as absent rather than empty.
                if ((xlsRU.AdditionalField != null) && (xlsRU.AdditionalField.Length > 0))
                {
                    this.m_additionalField = new Property[xlsRU.AdditionalField.Length];
                    for (int i = 0; i < xlsRU.AdditionalField.Length; i++)
                    {
                        // Each entry becomes a new Property, so later changes to these entries do
                        // not touch the stub.
                        m_additionalField[i] = new Property(xlsRU.AdditionalField[i].name, xlsRU.AdditionalField[i].Value);
                    }
                }

                this.m_lowUnitNumber = xlsRU.lowUnitNumber;
                this.m_highUnitNumber = xlsRU.highUnitNumber;

            }
        }

        /// <summary>
        /// Create a Stub object
        /// </summary>
        /// <returns></returns>
        internal RangeUnitType toXLS()
        {
            RangeUnitType resRU = new RangeUnitType();

            if (m_rangeUnitAddress != null)
            {
                // The cast requires the address conversion to yield an AddressType; any other type
                // throws InvalidCastException here.
                resRU.RangeUnitAddress = (AddressType)this.m_rangeUnitAddress.toXLS();
            }

            // The same rule applies on the way out: an empty array produces no AdditionalField
            // element.
            if ((m_additionalField != null) && (m_additionalField.Length > 0))
            {
                resRU.AdditionalField = new PropertyType[m_additionalField.Length];
                for (int i = 0; i < m_additionalField.Length; i++)
                {
                    resRU.AdditionalField[i] = new PropertyType();
                    resRU.AdditionalField[i].name = m_additionalField[i].Name;
                    resRU.AdditionalField[i].Value = m_additionalField[i].Value;
                }
            }

            resRU.lowUnitNumber = this.m_lowUnitNumber;
            resRU.highUnitNumber = this.m_highUnitNumber;

            return resRU;
        }
    }
}
