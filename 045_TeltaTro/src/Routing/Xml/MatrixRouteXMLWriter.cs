/*
 * Serializes a MatrixRouteRequest into the routing XML protocol. The output is an envelope
 * carrying the process locale, then the start and end point lists, the algorithm constraints and
 * the response constraints, in that order. Write drives this sequence, and each Write* helper
 * emits one child of the request element, so calling a helper on its own produces a fragment
 * rather than a document. Close must follow Write so that buffered output is flushed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using TeltaTro.Geometry;

namespace TeltaTro.Routing.Xml
{
    /// <summary>
    /// Writes an XML matrix routing request.
    /// </summary>
    public class MatrixRouteXMLWriter
    {
        /// <summary>
        /// Computed once when the type is initialized, e.g. "en-US" becomes "en_US". A change to
        /// the current culture later in the process is not reflected.
        /// </summary>
        private static readonly string LOCALE_STRING = CultureInfo.CurrentCulture.Name.Replace("-", "_");

        private readonly XmlTextWriter _writer;

        internal MatrixRouteXMLWriter(Stream outputStream) : this(new XmlTextWriter(outputStream, Encoding.UTF8))
        {
        }

        internal MatrixRouteXMLWriter(TextWriter writer) : this(new XmlTextWriter(writer))
        {
        }

        /// <summary>
        /// A null encoding makes XmlTextWriter write the file as UTF-8.
        /// </summary>
        internal MatrixRouteXMLWriter(string filename) : this(new XmlTextWriter(filename, null))
        {
        }

        private MatrixRouteXMLWriter(XmlTextWriter writer)
        {
            _writer = writer;
            // No indentation, so the output carries no whitespace between elements.
            _writer.Formatting = Formatting.None; 
        }

        internal void Close()
        {
            // Flushes before closing so that buffered XML reaches the stream or file.
            _writer.Flush();
            _writer.Close();
        }

        internal void Write(MatrixRouteRequest req)
        {
            // Passing true writes standalone="yes" in the XML declaration.
            _writer.WriteStartDocument(true);
            // The doctype names the protocol DTD by system identifier only; the public identifier
            // and the internal subset are omitted.
            _writer.WriteDocType("RoutingRequestEnvelope", 
                                 null, 
				        		 "MI_XML_Protocol_RoutingRequestAndResponseEnvelope_3_2.dtd", 
                                 null);
            _writer.WriteStartElement("RoutingRequestEnvelope");
            // locale attribute: xsd:language
            _writer.WriteStartAttribute("Locale", null);
            _writer.WriteString(LOCALE_STRING);
            _writer.WriteEndAttribute();
            
            _writer.WriteStartElement("MatrixRouteRequest");

            // route summary
            WriteMatrixRoutePoints(req);

            // route constraints
            WriteAlgorithmConstraints(req.Preferences);            

            // response constraints
            WriteResponseConstraints(req.Preferences);

            // Closes MatrixRouteRequest first, then the envelope.
            _writer.WriteEndElement();

            _writer.WriteEndElement();

            _writer.WriteEndDocument();
        }

        internal void WriteMatrixRoutePoints(MatrixRouteRequest req)
        {
            _writer.WriteStartElement("MatrixRoutePoints");

            _writer.WriteStartElement("StartPointList");
            WritePointList(req.StartPoints);
            _writer.WriteEndElement();
      
            _writer.WriteStartElement("EndPointList");
            WritePointList(req.EndPoints);
            _writer.WriteEndElement();

            _writer.WriteEndElement();
        }

        private void WritePointList(MultiPoint multiPoint)
        {
            int count = multiPoint.PointCount;
            // PointCount bounds the loop, so only the first PointCount entries of the returned
            // array are written.
            DPoint[] dPoints = multiPoint.GetPoints();
            for (int i = 0; i < count; i++)
            {
                // Each point is wrapped with the multipoint's coordinate system, so WritePoint
                // receives a complete Point.
                Point p = new Point(multiPoint.CoordSys, dPoints[i]);
                CommonXMLWriter.WritePoint(_writer, p);
            }
        }

        internal void WriteAlgorithmConstraints(MatrixRoutingPreferences prefs)
        {
            _writer.WriteStartElement("MatrixRouteConstraints");

            // The WriteEndElement below closes whatever is open, so it runs only when an
            // element was started here; other methods write no element.
            if (RoutePreference.Fastest.Equals(prefs.RouteMethod))
                _writer.WriteStartElement("ShortestTime");
            else if (RoutePreference.Shortest.Equals(prefs.RouteMethod))
                _writer.WriteStartElement("ShortestDistance");
            if (RoutePreference.Fastest.Equals(prefs.RouteMethod) || RoutePreference.Shortest.Equals(prefs.RouteMethod))
                _writer.WriteEndElement();

            // Null is passed in the place where the multipoint writer passes its avoid list.
            CommonXMLWriter.WriteTravelPreferences(_writer, prefs.TravelPreferences, null);
            CommonXMLWriter.WriteTransientUpdates(_writer, prefs.Updates, null);  
            
            _writer.WriteStartElement("TimeOut");
            // TimeOut is taken as seconds and sent as milliseconds: 30 becomes 30000. The product
            // must stay within int range.
            int milliseconds = prefs.TimeOut * 1000;
            _writer.WriteString(milliseconds.ToString());
            _writer.WriteEndElement();

            _writer.WriteEndElement();
        }

        internal void WriteResponseConstraints(MatrixRoutingPreferences prefs)
        {
            _writer.WriteStartElement("MatrixRouteResponseConstraints");

            CommonXMLWriter.WriteTimeUnit(_writer, prefs.TimeUnit);
            CommonXMLWriter.WriteLinearUnit(_writer, prefs.DistanceUnit);

            // The success element is sent with IncludeActualConstraints set to false and no other
            // content.
            _writer.WriteStartElement("SuccessResponse");
            _writer.WriteStartAttribute("IncludeActualConstraints", null);

            _writer.WriteString("false");
            _writer.WriteEndAttribute();
            _writer.WriteEndElement();

            _writer.WriteEndElement();
        }
    }
}
