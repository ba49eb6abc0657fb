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

		protected override void InnerWrite()
		{
			// Values use the current culture, unlike the XPX routing output, which uses the
			// invariant culture.
			this.WriteProperty("PerviousCurveNumber",
				XmlPoco.PerviousCurveNumber.ToString(CultureInfo.CurrentCulture));

			this.WriteProperty("TimeOfConcentration",
				XmlPoco.TimeOfConcentration.ToString(CultureInfo.CurrentCulture));

		}
	}
}
