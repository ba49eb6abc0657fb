/*
 * Describes the date filter as XML: an attribute or expression to test, an operator, and several
 * comparand forms. These are a single date or parameter, a range given as text or as ordered
 * items, a list given as text or as typed arrays, or a null marker. Dates are carried as strings,
 * so nothing here parses or checks their format. Each non-null field is written as its own child
 * element in declaration order.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;

   [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class DateFilterType : AbstractMXPFilterType {
        
        public DateValueExpressionType DateValueExpression;
        
        public string Operator;
        
        public string DateValue;
        
        public DateValueParameterType DateValueParameter;
        
        public DateRange DateRange;
        
        public DateValueRangeType DateValueRange;
        
        public string DateList;
        
        public DateValueListType DateValueList;
        
        public NullType @null;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class DateValueExpressionType {
        
        public string AttributeName;
        
        public string TeltatroDateExpression;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class DateValueParameterType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class DateRange {
        
        /// <summary>
        /// The whole range is the element's own text, with the two bound flags written as
        /// attributes beside it.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
        
        /// <summary>
        /// These bools have no DefaultValue or Specified flag, so both attributes are always
        /// written, as false unless they are set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool minInclusive = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool maxInclusive = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class DateValueRangeType {
        
        /// <summary>
        /// Lists of this form have no wrapper element, so the items are written as repeated sibling
        /// elements and the order of the array, dates and parameters together, is kept.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DateValue", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("DateValueParameter", typeof(DateValueParameterType))]
        public object[] Items;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool minInclusive = false;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool maxInclusive = false;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class DateValueListType {
        
        /// <summary>
        /// The arrays are written in field order: all DateValue elements, then all parameters, then
        /// all null markers. Unlike the range Items array, an interleaved order is not kept here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DateValue")]
        public string[] DateValue;
        
        [System.Xml.Serialization.XmlElementAttribute("DateValueParameter")]
        public DateValueParameterType[] DateValueParameter;
        
        [System.Xml.Serialization.XmlElementAttribute("null")]
        public NullType[] @null;
    }
    
    /// <summary>
    /// This is the element type for every null field and null list item in these filters, and it
    /// carries only a type attribute.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class NullType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
    }
}
