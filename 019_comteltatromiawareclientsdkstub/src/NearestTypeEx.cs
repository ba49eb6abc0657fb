/*
 * Adds search distances to the nearest search, written as repeated SearchDistance elements after
 * the inherited locations.
 */
using System.Xml.Serialization;

namespace com.teltatro.miaware.clientsdk.stub {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/xls")]
    public class NearestTypeEx : NearestType {
        
        [System.Xml.Serialization.XmlElementAttribute("SearchDistance")]
        public DistanceType[] SearchDistance;
    }
}
