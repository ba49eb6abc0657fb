/*
 * Wraps a single child filter, typed as the abstract base so that any included kind can nest.
 */
namespace com.teltatro.miaware.clientsdk.stub {
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/mxp")]
    public class MXPNotType : AbstractMXPFilterType {
        
        public AbstractMXPFilterType _Filter;
    }
}
