/*
 * Describes the numeric filter and its parts as XML. It holds an attribute or expression, an
 * operator, and comparands given as a single typed value, a named parameter, a text range, an item
 * range, a text list, a typed list, or a null marker. Most parts carry optional type and uom
 * attributes beside their number. Each non-null field is written as a child element in declaration
 * order.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class NumericFilterType : AbstractMXPFilterType {
        
        public NumericValueExpressionType NumericValueExpression;
        
        public string Operator;
        
        public NumericValueType NumericValue;
        
        public NumericValueParameterType NumericValueParameter;
        
        /// <summary>
        /// NumericRange and NumericValueRange are both written when both are set, each under its
        /// own element name.
        /// </summary>
        public NumericRange NumericRange;
        
        public NumericValueRangeType NumericValueRange;
        
        public NumericList NumericList;
        
        public NumericValueListType NumericValueList;
        
        public NullType @null;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class NumericValueExpressionType {
        
        public string AttributeName;
        
        public TeltatroNumericExpressionType TeltatroNumericExpression;
        
        /// <summary>
        /// This is a plain bool attribute with no omit rule, so it is always written, as false
        /// unless it is set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool zeroAsNull = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class TeltatroNumericExpressionType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uom;
        
        /// <summary>
        /// The expression is the element's text and stays a string, while type and uom are written
        /// as attributes.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class NumericValueType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uom;
        
        /// <summary>
        /// Unlike the range and list text, this number is a double. The serializer writes it in
        /// invariant XML form, for example 2.5, and reading text that is not numeric fails.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class NumericValueParameterType {
        
        /// <summary>
        /// A parameter element has attributes only: it names a value together with its type and uom
        /// but holds no number.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uom;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class NumericRange {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uom;
        
        /// <summary>
        /// The whole range is one text value. Nothing here splits or checks it, and the bound flags
        /// are always written.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool minInclusive = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool maxInclusive = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class NumericValueRangeType {
        
        /// <summary>
        /// Items of the two kinds go out as unwrapped sibling elements in one array, so a value
        /// and a parameter keep their order as lower and upper bound.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("NumericValue", typeof(NumericValueType))]
        [System.Xml.Serialization.XmlElementAttribute("NumericValueParameter", typeof(NumericValueParameterType))]
        public object[] Items;
        
        /// <summary>
        /// These attributes apply to the range as a whole, separate from any type and uom on each
        /// item.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uom;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool minInclusive = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool maxInclusive = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class NumericList {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uom;
        
        /// <summary>
        /// This list is held as one text string, unlike the typed list below it.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class NumericValueListType {
        
        /// <summary>
        /// The arrays are written in field order: all values, then all parameters, then all nulls.
        /// A mixed order is therefore grouped by kind on output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("NumericValue")]
        public NumericValueType[] NumericValue;
        
        [System.Xml.Serialization.XmlElementAttribute("NumericValueParameter")]
        public NumericValueParameterType[] NumericValueParameter;
        
        [System.Xml.Serialization.XmlElementAttribute("null")]
        public NullType[] @null;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uom;
    }
}
