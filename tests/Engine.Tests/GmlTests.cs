using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using TeltaTro.Geometry;
using TeltaTro.Persistence;
using Xunit;

namespace Engine.Tests
{
    public class GmlTests
    {
        static string Write(Action<XmlWriter> publish)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
                publish(w);
            return sb.ToString();
        }

        // Writing GML needs no engine; reading it does: the reader's default coordinate system (WGS 84) comes
        // from the session, so reading stops at the licence check.
        [Fact]
        public void GmlIsWrittenThenReadingStopsAtTheSession()
        {
            string envelope = Write(w => Gml3Writer.PublishEnvelope(w, new DRect(-12.25, 3.5, 40.125, 61.75), null));
            Assert.Equal("<Envelope xmlns=\"http://www.opengis.net/gml\"><coordinates>-12.25,3.5 40.125,61.75</coordinates></Envelope>",
                envelope);
            string point = Write(w => Gml3Writer.PublishPoint(w, new DPoint(7.5, -1.25), null));
            Assert.Equal("<Point xmlns=\"http://www.opengis.net/gml\"><coordinates>7.5,-1.25</coordinates></Point>", point);

            TypeInitializationException e = Assert.Throws<TypeInitializationException>(
                () => GmlReader.ParseEnvelopeAsDRect(XmlReader.Create(new StringReader(envelope))));
            Assert.IsType<LicenseException>(e.InnerException);
        }

        // The bounds of a horizontal line have zero height but are no missing extent: both writers keep the
        // envelope, and only the bounds of a single point are written as missing.
        [Fact]
        public void AHorizontalLineKeepsItsEnvelope()
        {
            DRect line = new DRect(0, 5, 10, 5);
            DRect point = new DRect(3, 4, 3, 4);

            Assert.Equal("<boundedBy xmlns=\"http://www.opengis.net/gml\"><Envelope><coordinates>0,5 10,5</coordinates></Envelope></boundedBy>",
                Write(w => Gml3Writer.PublishBoundedBy(w, line, null)));
            Assert.Equal("<boundedBy xmlns=\"http://www.opengis.net/gml\"><Null>missing</Null></boundedBy>",
                Write(w => Gml3Writer.PublishBoundedBy(w, point, null)));

            string wfs = Write(w => Gml3_2Writer.PublishBoundedBy(w, line, null, false));
            Assert.Contains("Envelope", wfs);
            Assert.Contains(">0,5 10,5<", wfs);
            Assert.DoesNotContain("missing", wfs);
        }
    }
}
