using System.Xml.Serialization;

using System.Xml.Schema;

namespace com.teltatro.miaware.clientsdk.stub{
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
	public class QueryType {
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlElementAttribute("PropertyName", Namespace="http://www.opengis.net/ogc")]
	    public string[] PropertyName;
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.opengis.net/ogc")]
	    public FilterType Filter;
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlArrayItemAttribute("RuntimeProperty", Namespace="http://www.teltatro.com/xls", IsNullable=false)]
	    public RuntimePropertyType[] RuntimePropertyList;
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public string handle;
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public string typeName;
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public string featureVersion;
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public bool returnGeometry = true;
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.opengis.net/wfs")]
	public class GetFeatureType {
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlElementAttribute("Query")]
	    public QueryType[] Query;
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public string handle;
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
	    public string maxFeatures;
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public string version = "1.0.0";
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public string service = "WFS";
	    
	    /// <remarks/>
	    [System.Xml.Serialization.XmlAttributeAttribute()]
	    public string outputFormat = "GML3";
	}
}
