/*
 * Request parameters that wrap a WFS GetFeature element, which carries the Query array,
 * maxFeatures and outputFormat (default GML3).
 */
using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.teltatro.com/wfs")]
	public class GetFeatureRequestType : AbstractRequestParametersType {
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/wfs")]
	    public GetFeatureType GetFeature;
	    
	}
}
