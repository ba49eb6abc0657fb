using System;
using System.Xml.Serialization;

namespace LandXmlLib.LandXMLClasses.Units.ImperialUnits.ImperialEnum
{
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum ImperialArea
	{
		/// <remarks/>
		acre,
		/// <remarks/>
		squareFoot,
		/// <remarks/>
		squareInch,
		/// <remarks/>
		squareMiles,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum ImperialDiameter
	{
		/// <remarks/>
		foot,
		/// <remarks/>
		USSurveyFoot,
		/// <remarks/>
		inch,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum ImperialFlow
	{
		/// <remarks/>
		US_gallonPerDay,
		/// <remarks/>
		IMP_gallonPerDay,
		/// <remarks/>
		cubicFeetDay,
		/// <remarks/>
		US_gallonPerMinute,
		/// <remarks/>
		IMP_gallonPerMinute,
		/// <remarks/>
		acreFeetDay,
		/// <remarks/>
		cubicFeetSecond,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum ImperialHeight
	{
		/// <remarks/>
		foot,
		/// <remarks/>
		USSurveyFoot,
		/// <remarks/>
		inch,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum ImperialLinear
	{
		/// <remarks/>
		foot,
		/// <remarks/>
		USSurveyFoot,
		/// <remarks/>
		inch,
		/// <remarks/>
		mile,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum ImperialPressure
	{
		/// <remarks/>
		inchHG,
		/// <remarks/>
		inHG,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum ImperialTemperature
	{
		/// <remarks/>
		fahrenheit,
		/// <remarks/>
		kelvin,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum ImperialVelocity
	{
		/// <remarks/>
		feetPerSecond,
		/// <remarks/>
		milesPerHour,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum ImperialVolume
	{
		/// <remarks/>
		US_gallon,
		/// <remarks/>
		IMP_gallon,
		/// <remarks/>
		cubicInch,
		/// <remarks/>
		cubicFeet,
		/// <remarks/>
		cubicYard,
		/// <remarks/>
		acreFeet,
	}

	/// <remarks/>
	[Serializable]
	[XmlType(Namespace = "http://www.landxml.org/schema/LandXML-1.2")]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.8812")]
	public enum ImperialWidth
	{
		/// <remarks/>
		foot,
		/// <remarks/>
		USSurveyFoot,
		/// <remarks/>
		inch,
	}
}
