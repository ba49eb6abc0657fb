/*
 * Comparison operators for filters, serialized by their lowercase, underscore-joined member names
 * such as not_between and is_null.
 */
namespace com.teltatro.miaware.clientsdk.stub
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc")]
    public enum OperatorType
    {
        
        between,
        
        not_between,
        
        equals,
        
        not_equals,
        
        is_null,
        
        is_not_null,
        
        like,
        
        not_like,
        
        lt,
        
        gt,
        
        lte,
        
        gte,
        
        /// <summary>
        /// The @ prefix lets the keyword in be a member name; XmlSerializer writes it as the plain
        /// text in.
        /// </summary>
        @in,
        
        not_in,
        
        unknown,
    }
}
