/*
 * Writes a routing method as a Feature holding two Property elements: the pervious curve number
 * and the time of concentration.
 */
using System.Globalization;
using System.Xml;
using LandXmlLib.LandXMLClasses.PipeNetworks.Structs.xpswmmStructs;

namespace LandXmlLib.Writers.Features
{
	internal class RoutingMethodWriter : BaseFeatureWriter<RoutingMethodBase>
	{
		internal RoutingMethodWriter(XmlWriter writer, string featureName, object xmlPoco)
			: base(writer, featureName, xmlPoco)
		{ }

		/// <summary>
		/// Both values are written as read, with no unit conversion.
		/// </summary>
		protected override void InnerWrite()
		{
			// Values use the invariant culture, like the XPX routing output.
			this.WriteProperty("PerviousCurveNumber",
				XmlPoco.PerviousCurveNumber.ToString(CultureInfo.InvariantCulture));

			this.WriteProperty("TimeOfConcentration",
				XmlPoco.TimeOfConcentration.ToString(CultureInfo.InvariantCulture));

		}
	}
}
