/*
 * Describes a range of house numbers on one street: an address, optional unit ranges and extra
 * name-value fields. RangeUnitType plays the same part for unit numbers inside that range. Every
 * scalar is an XML attribute.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltatro.com/xls")]
    public class AddressRangeType
    {
        public AddressType RangeAddress;

        /// <summary>
        /// Each array item becomes its own RangeUnit element, with no wrapper element. A null array
        /// writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RangeUnit")]
        public RangeUnitType[] RangeUnit;

        [System.Xml.Serialization.XmlElementAttribute("AdditionalField")]
        public PropertyType[] AdditionalField;

        /// <summary>
        /// The low and high bounds are strings, and nothing here compares or validates them.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lowAddressNumber;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string highAddressNumber;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public StreetSideType streetSide;

        /// <summary>
        /// streetSide is written only while this is true, since an enum field cannot show that it
        /// is absent. The serializer sets it to true on read when the attribute is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool streetSideSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public RangeParityType parity;

        /// <summary>
        /// parity follows the same rule: unless this is set to true, the parity attribute is left
        /// out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paritySpecified;
        
    }

    [System.Xml.Serialization.XmlType(Namespace = "http://www.teltatro.com/xls")]
    public class RangeUnitType
    {
        public AddressType RangeUnitAddress;

        [System.Xml.Serialization.XmlElementAttribute("AdditionalField")]
        public PropertyType[] AdditionalField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lowUnitNumber;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string highUnitNumber;
    }
}
