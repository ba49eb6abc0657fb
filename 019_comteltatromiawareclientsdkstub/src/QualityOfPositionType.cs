using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/xls")]
    public class QualityOfPositionType {
        
        /// <remarks/>
        public HorAccType HorizontalAcc;
        
        /// <remarks/>
        public VerAccType VerticalAcc;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string responseTimer;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public responseReqType responseReq = responseReqType.Delay_Tol;
    }
}
