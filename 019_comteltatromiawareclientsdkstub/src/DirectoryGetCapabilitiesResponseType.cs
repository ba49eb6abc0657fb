/*
 * Response pairing a directory listing with category information; each is written only when its
 * field is non-null.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class DirectoryGetCapabilitiesResponseType : AbstractResponseParametersType {
        
        public DirectoryListResponseType DirectoryListResponse;
        
        public CategoryInfoResponseType CategoryInfoResponse;
    }
}
