/*
 * Request parameters for content operations, with one field per operation. Each non-null field
 * becomes an element named after it in the cmcws namespace, and null ones are omitted.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://component.teltatro.com/cmc/cmcws")]
    public class ContentRequestType : AbstractRequestParametersType {
        
        public ListType ListContentRequest;
        
        public NameType GetContentRequest;
        
        public CMSContentType AddContentRequest;
        
        public NameType RemoveContentRequest;
        
        public NameChangeType RenameContentRequest;
        
        public CMSContentType UpdateContentRequest;
        
        public AccessRequestType ContentAccessRequest;
    }
}
