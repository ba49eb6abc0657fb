/*
 * Maps the boolean filter and its two helper types to XML elements in the mxp namespace. The
 * filter holds an attribute or expression reference, an operator, and a comparand given as a
 * literal, a named parameter or a null marker, and each one is written as a child element only
 * when it is set.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class BooleanFilterType : AbstractMXPFilterType {
        
        public BooleanValueExpressionType BooleanValueExpression;
        
        public string Operator;
        
        public bool BooleanValue;
        
        /// <summary>
        /// Because a bool cannot be left null, the serializer writes BooleanValue only while this
        /// flag is true, and it sets the flag to true when it reads that element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BooleanValueSpecified;
        
        public BooleanValueParameterType BooleanValueParameter;
        
        /// <summary>
        /// The @ prefix lets the C# keyword serve as the field name, so the element is named null.
        /// </summary>
        public NullType @null;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class BooleanValueExpressionType {
        
        public string AttributeName;
        
        public string TeltatroBooleanExpression;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class BooleanValueParameterType {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
    }
}
