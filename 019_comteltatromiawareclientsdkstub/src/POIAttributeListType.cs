using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class POIAttributeListType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("_NamedReferenceSystem", IsNullable=false)]
        public AbstractNamedReferenceSystem[] ReferenceSystem;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("POIInfo", IsNullable=false)]
        public POIInfoType[] POIInfoList;
    }
}
