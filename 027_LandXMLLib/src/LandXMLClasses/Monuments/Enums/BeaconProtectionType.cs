using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Monuments.Enums
{
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum BeaconProtectionType
	{
		/// <remarks/>
		cover,
		/// <remarks/>
		[XmlEnum("cover and box")]
		coverandbox,
		/// <remarks/>
		[XmlEnum("fence enclosure")]
		fenceenclosure,
		/// <remarks/>
		[XmlEnum("marker post")]
		markerpost,
		/// <remarks/>
		[XmlEnum("no protection")]
		noprotection,
		/// <remarks/>
		other,
		/// <remarks/>
		quadripod,
		/// <remarks/>
		unknown,
	}
}
