/*
 * Maps the string filter as XML. It holds an attribute or expression, an operator, and comparands
 * given as a literal, a named parameter, a range of ordered items, a list of typed arrays, or a
 * null marker. Each non-null field becomes a child element in declaration order.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class StringFilterType : AbstractMXPFilterType {
        
        public StringValueExpressionType StringValueExpression;
        
        public string Operator;
        
        /// <summary>
        /// A null StringValue is left out, while an empty string still writes an empty element.
        /// </summary>
        public string StringValue;
        
        public StringValueParameterType StringValueParameter;
        
        public StringValueRange StringValueRange;
        
        public StringValueList StringValueList;
        
        public NullType @null;
    }

    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class StringValueExpressionType {
        
        public string AttributeName;
        
        public string TeltatroStringExpression;
        
        /// <summary>
        /// This bool has no DefaultValue, so the attribute is always written, as false unless it is
        /// set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool emptyStringAsNull = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class StringValueParameterType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }

    /// <summary>
    /// Values and parameters are written as bare sibling elements of one array, so one end can be
    /// given as a literal and the other as a parameter in a set order.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class StringValueRange {
        
        /// <summary>
        /// An item of any other runtime type has no matching element name, so serialization fails.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("StringValue", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("StringValueParameter", typeof(StringValueParameterType))]
        public object[] Items;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool minInclusive = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool maxInclusive = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class StringValueList {
        
        /// <summary>
        /// The arrays are written grouped by kind: strings, then parameters, then nulls. A mixed
        /// order is not kept, unlike the range Items.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("StringValue")]
        public string[] StringValue;
        
        [System.Xml.Serialization.XmlElementAttribute("StringValueParameter")]
        public StringValueParameterType[] StringValueParameter;
        
        [System.Xml.Serialization.XmlElementAttribute("null")]
        public NullType[] @null;
    }
}
