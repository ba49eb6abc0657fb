/*
 * Request parameters that wrap a WFS GetCapabilities element, whose fields default to version
 * 1.0.0 and service WFS unless the caller changes them.
 */
using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/wfs")]
	public class GetCapabilitiesRequestType : AbstractRequestParametersType {
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/wfs")]
	    public GetCapabilitiesType GetCapabilities;
	}	
}
