using System.Xml;
using LandXmlLib.LandXMLClasses.PipeNetworks.Structs.xpswmmStructs;

namespace LandXmlLib.Writers.Features
{
	/// <summary>
	/// Writes an object as a Feature element with the feature writer of its type; an object of
	/// no known type writes nothing.
	/// </summary>
	internal class LandXmlFeatureWriter : IBaseObjectWriter
	{
		private readonly XmlWriter _writer;
		private readonly string _featureName;
		private readonly object _xmlPoco;

		internal LandXmlFeatureWriter(XmlWriter writer, string featureName, object xmlPoco)
		{
			_writer = writer;
			_featureName = featureName;
			_xmlPoco = xmlPoco;
		}

		public void Write()
		{
			if (_xmlPoco is RoutingMethodBase)
			{
				new RoutingMethodWriter(_writer, _featureName, _xmlPoco).Write();
			}
		}
	}
}
