using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.PipeNetworks.Structs.xpswmmStructs
{
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum DepthCriterion
	{
		/// <remarks/>
		Yc,
		/// <remarks/>
		Yn,
		/// <remarks/>
		MinOfYcYn,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum MeasureDepthFrom
	{
		/// <remarks/>
		[XmlEnum("Spill Crest")]
		SpillCrest,
		/// <remarks/>
		[XmlEnum("Node Invert")]
		NodeInvert,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum SurchargeElevation
	{
		/// <remarks/>
		[XmlEnum("Use Spill Crest")]
		UseSpillCrest,
		/// <remarks/>
		[XmlEnum("Node Surcharge")]
		NodeSurcharge,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum CatchmentRoutingMethod
	{
		/// <remarks/>
		[XmlEnum("SWMM Runoff")]
		SWMMRunoff,
		/// <remarks/>
		SCS,
		/// <remarks/>
		SBUH,
	}
}
