/*
 * Serializes a RouteRequest as a multipoint routing request. The output is an envelope with the
 * process locale, then the start, end and intermediate points, the algorithm constraints and the
 * response constraints. Write drives that order, and each helper emits one child element, reading
 * its settings from req.RoutePlan and from the optional instruction, geometry and segment-data
 * requests. The response constraints choose how much segment geometry and data to ask for, which
 * is what MultiPointRouteXMLReader later parses. Close must follow Write so that the output is
 * flushed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Text;

namespace TeltaTro.Routing.Xml
{
	/// <summary>
	/// Writes an XML multipoint routing request.
	/// </summary>
	public class MultiPointRouteXMLWriter
	{
		/// <summary>
		/// Fixed at type initialization, e.g. "fr-CA" becomes "fr_CA".
		/// </summary>
		private static readonly string LOCALE_STRING = CultureInfo.CurrentCulture.Name.Replace("-", "_");

        private readonly XmlTextWriter _writer;

        internal MultiPointRouteXMLWriter(Stream outputStream) : this(new XmlTextWriter(outputStream, Encoding.UTF8))
        {
        }

        internal MultiPointRouteXMLWriter(TextWriter writer) : this(new XmlTextWriter(writer))
        {
        }

        /// <summary>
        /// A null encoding makes XmlTextWriter write the file as UTF-8.
        /// </summary>
        internal MultiPointRouteXMLWriter(string filename) : this(new XmlTextWriter(filename, null))
        {
        }

        private MultiPointRouteXMLWriter(XmlTextWriter writer)
        {
            _writer = writer;
            _writer.Formatting = Formatting.None; 
        }

        internal void Close()
        {
            _writer.Flush();
            _writer.Close();
        }

        internal void Write(RouteRequest req)
        {
            // Unlike the matrix writer, no doctype is written; the declaration carries
            // standalone="yes".
            _writer.WriteStartDocument(true);
            _writer.WriteStartElement("RoutingRequestEnvelope");
            // locale attribute: xsd:language
            _writer.WriteStartAttribute("Locale", null);
            _writer.WriteString(LOCALE_STRING);
            _writer.WriteEndAttribute();
            
            _writer.WriteStartElement("MultiPointRequest");

            // route summary
            WriteMultiPointList(req);

            // route constraints
            WriteAlgorithmConstraints(req);

            // response constraints
            WriteResponseConstraints(req);

            _writer.WriteEndElement();

            _writer.WriteEndElement();

            _writer.WriteEndDocument();
        }

        internal void WriteMultiPointList(RouteRequest req)
        {
            _writer.WriteStartElement("MultiPointList");

            _writer.WriteStartElement("RoutePointList");
            // The start and end points each get their own wrapper element inside RoutePointList.
            _writer.WriteStartElement("StartPoint");
            CommonXMLWriter.WritePoint(_writer, req.RoutePlan.WayPointList.StartPoint);
            _writer.WriteEndElement();
            _writer.WriteStartElement("EndPoint");
            CommonXMLWriter.WritePoint(_writer, req.RoutePlan.WayPointList.EndPoint);
            _writer.WriteEndElement();
            _writer.WriteEndElement();

            // IntermediatePointList is always written, as an empty element when there are no via
            // points.
            _writer.WriteStartElement("IntermediatePointList");
            ViaPointList viaPoints = req.RoutePlan.WayPointList.ViaPointList;
            if (viaPoints != null)
            {
                foreach (ViaPoint viaPoint in viaPoints)
                {
                    _writer.WriteStartElement("IntermediatePoint");
                    CommonXMLWriter.WritePoint(_writer, viaPoint.Point);
                    // A stop time is written only for via points flagged as stops.
                    if (viaPoint.Stop)
                        CommonXMLWriter.WriteTimeSpan(_writer, viaPoint.StopTime);
                    _writer.WriteEndElement();
                }
            }
            _writer.WriteEndElement();

            _writer.WriteEndElement();
        }

        internal void WriteAlgorithmConstraints(RouteRequest req)
        {
            _writer.WriteStartElement("MultiPointConstraints");

            _writer.WriteStartElement("OptimizeIntermediatePoints");
            // Booleans are written as lower-case "true" or "false" text.
            _writer.WriteString(req.RoutePlan.RoutePreferences.OptimizeIntermediatePoints ? "true" : "false");
            _writer.WriteEndElement();

            if (RoutePreference.Fastest.Equals(req.RoutePlan.RoutePreferences.RouteMethod))
                _writer.WriteStartElement("ShortestTime");
            else if (RoutePreference.Shortest.Equals(req.RoutePlan.RoutePreferences.RouteMethod))
                _writer.WriteStartElement("ShortestDistance");
            _writer.WriteEndElement();

            // The avoid list goes to both travel preferences and transient updates;
            // CommonXMLWriter decides what each writes from it.
            CommonXMLWriter.WriteTravelPreferences(_writer, req.RoutePlan.RoutePreferences.TravelPreferences, req.RoutePlan.AvoidList);
            // Time constraints sit between travel preferences and transient updates, and they are
            // omitted entirely when no travel time is set.
            WriteTimeConstraints(req.RoutePlan.RoutePreferences.TravelTime);
            CommonXMLWriter.WriteTransientUpdates(_writer, req.RoutePlan.RoutePreferences.Updates, req.RoutePlan.AvoidList);            
            
            _writer.WriteStartElement("TimeOut");
            // TimeOut is taken as seconds and sent as milliseconds: 45 becomes 45000. The product
            // must stay within int range.
            int milliseconds  = req.RoutePlan.RoutePreferences.TimeOut * 1000;
            _writer.WriteString(milliseconds.ToString());
            _writer.WriteEndElement();

            _writer.WriteStartElement("StopThreshold");
            // Written with the invariant culture's number format.
            _writer.WriteString(req.RoutePlan.RoutePreferences.StopThreshold.ToString(CultureInfo.InvariantCulture));
            _writer.WriteEndElement();      

            _writer.WriteEndElement();
        }

       internal void WriteTimeConstraints(TravelTime travelTime)
        {
            if (travelTime == null)
                return;

            _writer.WriteStartElement("TimeConstraints");
            // Only the start or end preference writes a child; any other value leaves
            // TimeConstraints empty.
            if(TravelTimePreference.StartTravel == travelTime.Preference)
            {
                _writer.WriteStartElement("StartDateTime");
                _writer.WriteStartElement("dateTime");
                // The dateTime text is whatever TravelTime.ToString returns.
                _writer.WriteString(travelTime.ToString());
                _writer.WriteEndElement();
                _writer.WriteEndElement();
            }
            else if(TravelTimePreference.EndTravel == travelTime.Preference)
            {
                _writer.WriteStartElement("EndDateTime");
                _writer.WriteStartElement("dateTime" +
                    "");
                _writer.WriteString(travelTime.ToString());
                _writer.WriteEndElement();
                _writer.WriteEndElement();
            }
            
            _writer.WriteEndElement();
        }

        internal void WriteResponseConstraints(RouteRequest req)
        {
            _writer.WriteStartElement("MultiPointResponseConstraints");

            CommonXMLWriter.WriteTimeUnit(_writer, req.RoutePlan.RoutePreferences.TimeUnit);
            CommonXMLWriter.WriteLinearUnit(_writer, req.RoutePlan.RoutePreferences.DistanceUnit);
            // A velocity unit is always written; Mph is used when there is no segment data
            // request.
            if (req.RouteSegmentDataRequest != null)
                CommonXMLWriter.WriteVelocityUnit(_writer, req.RouteSegmentDataRequest.VelocityUnit);
            else
                CommonXMLWriter.WriteVelocityUnit(_writer, VelocityUnit.Mph);      // required by schema

            _writer.WriteStartElement("ReturnStreetDirections");
            _writer.WriteString(
                (req.RouteInstructionsRequest != null && req.RouteInstructionsRequest.ReturnDirections) ? "true" : "false");
            _writer.WriteEndElement(); 
            
            string returnWhat = "";
            // The value is "all" when geometry or segment data is requested, since the reader
            // builds route geometry from segment coordinates. It is "end" when only directions are
            // requested, and "none" otherwise. For example, geometry off, segment data off and
            // directions on gives "end".
            if ( ((req.RouteGeometryRequest != null) && req.RouteGeometryRequest.ReturnGeometry) ||
                 (req.RouteSegmentDataRequest != null && req.RouteSegmentDataRequest.ReturnSegmentData))
            {
                   returnWhat = "all";   
            } 
            else
            {
                returnWhat = (req.RouteInstructionsRequest != null && req.RouteInstructionsRequest.ReturnDirections) ? "end" : "none";
            }           
            _writer.WriteStartElement("ReturnSegmentGeometry");
            _writer.WriteString(returnWhat);
            _writer.WriteEndElement(); 

            _writer.WriteStartElement("ReturnSegmentData");
            _writer.WriteString(
               (req.RouteSegmentDataRequest != null && req.RouteSegmentDataRequest.ReturnSegmentData) ? "true" : "false");
            _writer.WriteEndElement();

            // per docs - optional but required by schema
            if (req.RouteInstructionsRequest != null && req.RouteInstructionsRequest.DirectionsPreferences != null)
                WriteDirectionConstraints(req.RouteInstructionsRequest.DirectionsPreferences);

            _writer.WriteStartElement("SuccessResponse");
            _writer.WriteStartAttribute("IncludeActualConstraints", null);

            _writer.WriteString("false");
            _writer.WriteEndAttribute();
            _writer.WriteEndElement();

            // UserLocale comes from the instructions request and is written as given, independent
            // of the envelope's Locale attribute.
            if (req.RouteInstructionsRequest != null && req.RouteInstructionsRequest.UserLocale != null)
            {
                _writer.WriteStartElement("UserLocale");
                _writer.WriteStartElement("Locale");
                _writer.WriteString(req.RouteInstructionsRequest.UserLocale);
                _writer.WriteEndElement();
                _writer.WriteEndElement();
            }
            
            _writer.WriteEndElement();
        }

        internal void WriteDirectionConstraints(DirectionsPreferences prefs)
        {
            // WriteResponseConstraints already checks for null; this guard covers direct calls.
            if (prefs == null)
                return;
            _writer.WriteStartElement("DirectionConstraints");
            // PrimaryNameOnly is an empty flag element, present only when the option is set.
            if (prefs.ShowPrimaryNameOnly)
            {
                _writer.WriteStartElement("PrimaryNameOnly");
                _writer.WriteEndElement();
            }
            if (prefs.DirectionBreakTurnAngle != null)
            {
                _writer.WriteStartElement("DirectionBreakTurnAngle");
                // The turn angle uses the invariant culture's decimal separator.
                _writer.WriteString(prefs.DirectionBreakTurnAngle.Value.ToString(CultureInfo.InvariantCulture));
                _writer.WriteEndElement();
            }
            _writer.WriteStartElement("DirectionsStyle");
            // Any style other than Normal is sent as terse.
            _writer.WriteString(prefs.Style == DirectionsStyle.Normal ? "normal" : "terse");
            _writer.WriteEndElement();
            _writer.WriteStartElement("ShowDistance");
            _writer.WriteString(prefs.ShowDistance ? "true" : "false");
            _writer.WriteEndElement();
            _writer.WriteStartElement("ShowTime");
            _writer.WriteString(prefs.ShowTime ? "true" : "false");
            _writer.WriteEndElement();
            _writer.WriteStartElement("DirectionsGeneratorName");
            _writer.WriteString(prefs.DirectionsGeneratorName);
            _writer.WriteEndElement();
            _writer.WriteStartElement("Focus");
            string focus = "";
            // A Focus value other than Start, End or None writes an empty Focus element.
            if (prefs.Focus == DirectionsFocus.Start)
                focus = "start";
            else if (prefs.Focus == DirectionsFocus.End)
                focus = "end";
            else if (prefs.Focus == DirectionsFocus.None)
                focus = "none";
            _writer.WriteString(focus);
            _writer.WriteEndElement();
            _writer.WriteEndElement();
       }
    }
}
