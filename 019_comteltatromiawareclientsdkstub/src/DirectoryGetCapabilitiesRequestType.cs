/*
 * Request that can carry a directory listing request, a category information request, or both; a
 * null field is left out.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class DirectoryGetCapabilitiesRequestType : AbstractRequestParametersType {
        
        public DirectoryListRequestType DirectoryListRequest;
        
        public CategoryInfoRequestType CategoryInfoRequest;
    }
}
