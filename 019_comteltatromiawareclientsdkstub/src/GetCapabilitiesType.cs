using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub{
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
	public class GetCapabilitiesType {
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public string version = "1.0.0";
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public string service = "WFS";
	}
}
