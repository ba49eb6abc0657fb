/*
 * Request parameters for data adapter operations, with one field per operation. Only non-null
 * fields are written, each as an element named after the field in the cmcws namespace.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class DataAdapterRequestType : AbstractRequestParametersType {
        
        public ListType ListDataAdapter;
        
        public DataAdapterType AddDataAdapterRequest;
        
        public NameType RemoveDataAdapterRequest;
        
        public NameChangeType RenameDataAdapterRequest;
        
        public DataAdapterType UpdateDataAdapterRequest;
        
        public AccessRequestType DataAdapterAccessRequest;
    }
}
