using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Units.MetricUnits.MetricEnum
{
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum MetricArea
	{
		/// <remarks/>
		hectare,
		/// <remarks/>
		squareMeter,
		/// <remarks/>
		squareMillimeter,
		/// <remarks/>
		squareCentimeter,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum MetricDiameter
	{
		/// <remarks/>
		millimeter,
		/// <remarks/>
		centimeter,
		/// <remarks/>
		meter,
		/// <remarks/>
		kilometer,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum MetricFlow
	{
		/// <remarks/>
		cubicMeterSecond,
		/// <remarks/>
		literPerSecond,
		/// <remarks/>
		literPerMinute,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum MetricHeight
	{
		/// <remarks/>
		millimeter,
		/// <remarks/>
		centimeter,
		/// <remarks/>
		meter,
		/// <remarks/>
		kilometer,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum MetricLinear
	{
		/// <remarks/>
		millimeter,
		/// <remarks/>
		centimeter,
		/// <remarks/>
		meter,
		/// <remarks/>
		kilometer,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum MetricPressure
	{
		/// <remarks/>
		HPA,
		/// <remarks/>
		milliBars,
		/// <remarks/>
		mmHG,
		/// <remarks/>
		millimeterHG,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum MetricTemperature
	{
		/// <remarks/>
		celsius,
		/// <remarks/>
		kelvin,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum MetricVelocity
	{
		/// <remarks/>
		metersPerSecond,
		/// <remarks/>
		kilometersPerHour,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum MetricVolume
	{
		/// <remarks/>
		cubicMeter,
		/// <remarks/>
		liter,
		/// <remarks/>
		hectareMeter,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum MetricWidth
	{
		/// <remarks/>
		millimeter,
		/// <remarks/>
		centimeter,
		/// <remarks/>
		meter,
		/// <remarks/>
		kilometer,
	}
}
