using System.IO;
using System.Xml;
using System.Xml.Linq;
using Desktop.Tests;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Persistence;
using Xunit;

namespace Controls.Tests
{
	/// <summary>
	/// Reading the coordinates of GML bounds with part 025's GML reader, whose default coordinate system comes from
	/// the engine session built behind its licence check, on a thread of its own.
	/// </summary>
	public class GmlCoordinatesTests
	{
		// An indented envelope, its tuples on lines of their own, and a GML 2 box whose corners are coord elements
		// with X and Y children.
		[Fact]
		public void FormattedCoordinatesAndCoordElementsGiveTheirCorners()
		{
			LayerControlAndMapToolStripTests.OnSessionThread(() =>
			{
				string envelope = "<Envelope xmlns=\"http://www.opengis.net/gml\">\n  <coordinates>\n    -12.25,3.5\n    40.125,61.75\n  </coordinates>\n</Envelope>";
				Assert.Equal(new DRect(-12.25, 3.5, 40.125, 61.75), GmlReader.ParseEnvelopeAsDRect(XmlReader.Create(new StringReader(envelope))));

				string box = "<Box xmlns=\"http://www.opengis.net/gml\"><coord><X>1</X><Y>2</Y></coord><coord><X>3</X><Y>4</Y></coord></Box>";
				Assert.Equal(new DRect(1, 2, 3, 4), GmlReader2_0.ParseBoxAsDRect(XElement.Parse(box)));
			});
		}
	}
}
