/*
 * Parses the routing server's XML reply to a multipoint request into a RouteResponse, or throws
 * RoutingException for a fault envelope. Build reads the overall summary and then the sections.
 * Each section reads its own summary, units and streets, and each street holds segments read by
 * ReadRouteSegmentList, ReadRouteSegment and ReadRouteSegmentData. Units, request flags and a
 * route-wide segment list are fields shared by these methods: a section's units govern every later
 * segment, and every segment joins both its section and the route-wide list from which Build makes
 * the full geometry. Set RouteRequest before Build.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml;
using TeltaTro.Geometry;

namespace TeltaTro.Routing.Xml
{
	/// <summary>
	/// Reads an XML multipoint routing response.
	/// </summary>
	public class MultiPointRouteXMLReader
	{
        /// <summary>
        /// Only Build reads this, to decide which optional parts of the response to keep.
        /// </summary>
        private RouteRequest _routeRequest;
        private readonly XmlTextReader _reader;
        private TimeUnit _timeUnit;
        private DistanceUnit _distanceUnit;
        private AngleUnit _angleUnit;
        private VelocityUnit _velocityUnit;
        /// <summary>
        /// Recreated in Build and filled by every section in document order.
        /// </summary>
        private RouteSegmentList _routeSegments;
        private bool _geometryRequested;
        private bool _instructionsRequested;
        private bool _segmentsRequested;
        /// <summary>
        /// Every geometry this reader builds uses this coordinate system. It is created once per
        /// instance from the current session's factory, so a session must exist when the reader is
        /// constructed.
        /// </summary>
        private CoordSys _geometryCoordSys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateFromPrjString("1, 104");

		internal MultiPointRouteXMLReader(Stream inputStream) : this(new XmlTextReader(inputStream))
		{
		}

		internal MultiPointRouteXMLReader(TextReader reader) : this(new XmlTextReader(reader))
		{
		}

		private MultiPointRouteXMLReader(XmlTextReader reader)
		{
			_reader = reader;
			_reader.XmlResolver = null;
			_reader.WhitespaceHandling = WhitespaceHandling.None;
			_reader.MoveToContent();
		}

        /// <summary>
        /// Optional; when left null, Build treats geometry, instructions and segment data all as
        /// not requested.
        /// </summary>
        internal RouteRequest RouteRequest
        {
            set { _routeRequest = value; }
        }

		internal void Close()
		{
			_reader.Close();
		}

        internal RouteResponse Build()
        {
            // RoutingResponseEnvelope
            _reader.ReadStartElement();

            if ("RoutingFaultResponse".Equals(_reader.Name))
            {
                // RoutingFaultResponse
                _reader.ReadStartElement();
                string message = _reader.ReadString();
                _reader.ReadEndElement();
                int code = Convert.ToInt32(_reader.ReadString(), CultureInfo.CurrentCulture);
                throw new RoutingException(message, code);
                
            }

            // The flags are computed after the fault check and before any section is read, because
            // ReadMultiPointRouteSection consults them while parsing.
            _geometryRequested = (_routeRequest != null && _routeRequest.RouteGeometryRequest != null && _routeRequest.RouteGeometryRequest.ReturnGeometry);
            _instructionsRequested = (_routeRequest != null && _routeRequest.RouteInstructionsRequest != null && _routeRequest.RouteInstructionsRequest.ReturnDirections);
            _segmentsRequested = (_routeRequest != null && _routeRequest.RouteSegmentDataRequest != null && _routeRequest.RouteSegmentDataRequest.ReturnSegmentData);

            // RouteResponse
            _reader.ReadStartElement();

            // RouteSummary
            _reader.ReadStartElement();
            // ReadRouteSummary consumes the Summary child. Skip then passes over the single
            // element that follows it, and ReadEndElement closes RouteSummary.
            RouteSummary summary = ReadRouteSummary();
            _reader.Skip();
            _reader.ReadEndElement();


            // MultiPointRouteSectionList            
            _routeSegments = new RouteSegmentList();
            // The route-wide list must be fresh before the sections are read, since each section
            // appends to it.
            RouteSectionList sections = ReadMultiPointRouteSections();
            MultiCurve geom = null;
            if (_geometryRequested)
            {
                DPoint[] pts = CommonXMLReader.SegmentListToPointArray(_routeSegments);
                // An empty point array leaves the route geometry null rather than an empty curve.
                if (pts.Length != 0)
                    geom = new MultiCurve(_geometryCoordSys, CurveSegmentType.PolyLine, pts);
            }
            string[] instructions = null;
            if (_instructionsRequested)
                instructions = CommonXMLReader.SectionListInstructionsToStringArray(sections);

            RouteResponse result = new RouteResponse(summary, geom, instructions);
            // Segments are always collected, because the geometry is built from them, but they are
            // only handed out when segment data was requested.
            result.SetSegments(_segmentsRequested ? _routeSegments : null);
            result.SetSections(sections);            
            return result;
        }                                 
            
        internal RouteSummary ReadRouteSummary()
        {
            TravelTime startTime = null;
            TravelTime endTime = null;

            // Summary
            _reader.ReadStartElement();
            // ReadTime and ReadDistance consume their elements in fixed order: time first, then
            // distance.
            TimeSpan minTime = CommonXMLReader.ReadTime(_reader);
            Distance distance = CommonXMLReader.ReadDistance(_reader);

            _reader.Skip(); // </TotalTravelTime>
            // StartTime wraps a dateTime element followed by a time-zone element, which is skipped
            // unconditionally. EndTime below skips its time zone only when one is present.
            if ("StartTime".Equals(_reader.Name))
            {
                // StartTime
                _reader.ReadStartElement();
                _reader.ReadStartElement();
                startTime = new TravelTime(_reader.ReadString(), TravelTimePreference.StartTravel);
                _reader.ReadEndElement();
                _reader.Skip();  //time zone
                _reader.ReadEndElement();                
            }
            if ("EndTime".Equals(_reader.Name))
            {
                // EndTime
                _reader.ReadStartElement();
                _reader.ReadStartElement();
                endTime = new TravelTime(_reader.ReadString(), TravelTimePreference.EndTravel);
                _reader.ReadEndElement();
                if ("TimeZone".Equals(_reader.Name))
                    _reader.Skip();  //time zone
                _reader.ReadEndElement();                
            }
            _reader.ReadEndElement();
            // Start and end times stay null when their elements are absent.
            RouteSummary result = new RouteSummary(minTime, distance);
            result.SetStartTime(startTime);
            result.SetEndTime(endTime);
            return result;
        }

        internal string[] ReadAlternateNameList()
        {
            ArrayList newAlternateNameList = new ArrayList();
            _reader.ReadStartElement();
            // The loop ends on the AlternateNameList end tag. Each AlternateName child adds its
            // text, and any other child is skipped.
            while (!"AlternateNameList".Equals(_reader.Name))
            {
                switch (_reader.Name)
                {  
                    case "AlternateName":
                        _reader.ReadStartElement();
                        newAlternateNameList.Add(_reader.ReadString());
                        _reader.ReadEndElement();
                        break;                    
                    default:
                        // skip unrecognized elements
                        _reader.Skip();
                        break;
                }
            }
            _reader.ReadEndElement();

            // A list with no names yields an empty array, not null.
            return (string[])newAlternateNameList.ToArray(typeof(string));
        }

        internal void ReadRouteSegmentData(ref RouteSegment segment)
        {
            string statusBuf = "";
            double val = 0.0;
            try
            {
                if ("PrimaryName".Equals(_reader.Name))
                {
                    // An empty PrimaryName element has no end tag, so ReadStartElement alone
                    // consumes it and the name is set to an empty string.
                    if (!_reader.IsEmptyElement)
                    {
                        _reader.ReadStartElement();
                        segment.SetPrimaryName(_reader.ReadString());
                        _reader.ReadEndElement();
                    }
                    else
                    {
                        _reader.ReadStartElement();
                        segment.SetPrimaryName("");
                    }
                }
                if ("AlternateNameList".Equals(_reader.Name))
                {
                    string[] alternateNameList = ReadAlternateNameList();
                    segment.SetAlternateNameList(alternateNameList);
                }
                // avg travel time
                _reader.ReadStartElement();
                // From here the children are read by position, not by name. The server must send
                // time, distance, angle, relative heading, compass text, compass number, velocity
                // and road type in exactly this order.
                double time = Convert.ToDouble(_reader.ReadString(), CultureInfo.InvariantCulture);
                // Uses the unit from the enclosing section's StreetList, so that list must be
                // parsed before any segment.
                segment.SetTime(CommonXMLReader.TimeValueToTimeSpan(time, _timeUnit));
                _reader.ReadEndElement();

                // distance
                _reader.ReadStartElement();
                val = Convert.ToDouble(_reader.ReadString(), CultureInfo.InvariantCulture);
                Distance distance = new Distance(val, _distanceUnit);
                segment.SetDistance(distance);
                _reader.ReadEndElement();

                // angle
                _reader.ReadStartElement();
                val = Convert.ToDouble(_reader.ReadString(), CultureInfo.InvariantCulture);
                Angle angle = new Angle(val, _angleUnit);
                segment.SetAngle(angle);
                _reader.ReadEndElement();

                // turn rel heading
                _reader.ReadStartElement();
                segment.SetTurnAngleString(_reader.ReadString());
                _reader.ReadEndElement();

                // turn abs heading
                _reader.ReadStartElement();
                segment.SetCompassStringValue(_reader.ReadString());
                _reader.ReadEndElement();

                _reader.ReadStartElement();
                int compass = Convert.ToInt32(_reader.ReadString(), CultureInfo.CurrentCulture);
                // The numeric compass value is mapped to a direction through CommonXMLReader; the
                // text form read just above is stored separately.
                segment.SetCompassDirection(CommonXMLReader.StringToCompassDirection(compass));
                _reader.ReadEndElement();

                // velocity
                _reader.ReadStartElement();
                val = Convert.ToDouble(_reader.ReadString(), CultureInfo.InvariantCulture);
                Velocity velocity = new Velocity(val, _velocityUnit);
                segment.SetVelocity(velocity);
                _reader.ReadEndElement();

                //road type
                _reader.ReadStartElement();
                segment.SetRoadType(CommonXMLReader.StringToRoadType(_reader.ReadString()));
                _reader.ReadEndElement();

                // toll road - optional
                if ("TollRoad".Equals(_reader.Name))
                {
                    _reader.ReadStartElement();
                    statusBuf = _reader.ReadString();
                    segment.SetTollRoad(statusBuf.Equals("true"));
                    _reader.ReadEndElement();
                }
                // one-way - optional
                if ("Oneway".Equals(_reader.Name))
                {
                    // The attribute is looked up while the reader still sits on the Oneway element.
                    string oneWayType = _reader.GetAttribute("OneWayType");
                    _reader.ReadStartElement();
                    statusBuf = _reader.ReadString();
                    // When the OneWayType attribute is missing, SetOneWayType is not called and
                    // the segment keeps its default.
                    if
                        (oneWayType != null)
                        segment.SetOneWayType(CommonXMLReader.StringToOneWayType(oneWayType));
                    _reader.ReadEndElement();
                }
                //roundabout - optional
                if ("Roundabout".Equals(_reader.Name))
                {
                    _reader.ReadStartElement();
                    statusBuf = _reader.ReadString();
                    segment.SetRoundabout(statusBuf.Equals("true"));
                    _reader.ReadEndElement();
                }
                // start junction type - optional
                if ("StartJunctionType".Equals(_reader.Name))
                {
                    _reader.ReadStartElement();
                    segment.SetStartJunctionType(CommonXMLReader.StringToJunctionType(_reader.ReadString()));
                    _reader.ReadEndElement();
                }
                // end junction type - optional
                if ("EndJunctionType".Equals(_reader.Name))
                {
                    _reader.ReadStartElement();
                    segment.SetEndJunctionType(CommonXMLReader.StringToJunctionType(_reader.ReadString()));
                    _reader.ReadEndElement();
                }

            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                throw ex;
            }
        }

        internal RouteSegment ReadRouteSegment()
        {
            RouteSegment newSegment = new RouteSegment();
            ArrayList coords = new ArrayList();

            // Opens Segment; the loop then runs until the Segment end tag, accepting children in
            // any order and skipping unknown ones.
            _reader.ReadStartElement();

            while (!"Segment".Equals(_reader.Name))
            {
                switch (_reader.Name)
                {
                    // Coordinates from every LineString in the segment go into one list, so
                    // several LineStrings form a single polyline.
                    case "LineString":
                        _reader.ReadStartElement();
                        while ("coord".Equals(_reader.Name))
                        {
                            coords.Add(CommonXMLReader.ReadCoord(_reader));
                        }
                        _reader.ReadEndElement();
                        break;
                    case "RoutingSegmentID":
                        _reader.ReadStartElement();
                        newSegment.SetSegmentID(_reader.ReadString());
                        _reader.ReadEndElement();
                        break;
                    case "SegmentData":                        
                        _reader.ReadStartElement();
                        // ReadRouteSegmentData reads the fields of SegmentData by position, and
                        // its end tag is closed here.
                        ReadRouteSegmentData(ref newSegment);
                        _reader.ReadEndElement();                        
                        break;
                    default:
                        // skip unrecognized elements
                        _reader.Skip();
                        break;
                }
            }
            _reader.ReadEndElement();

            MultiCurve geom = null;
            DPoint[] pts = new DPoint[0];
            // With no coordinates the geometry is null while the point array is empty, never null.
            // A segment with three coords gets a three-point polyline and the same three points.
            if (coords.Count > 0)
            {
                pts = (DPoint[])coords.ToArray(typeof(DPoint));
                geom = new MultiCurve(_geometryCoordSys, CurveSegmentType.PolyLine, pts);
            }
            newSegment.SetGeometry(geom);
            newSegment.SetPoints(pts);
            return newSegment;

        }

        internal RouteSegmentList ReadRouteSegmentList()
        {
            RouteSegmentList result = new RouteSegmentList();

            // Opens SegmentList; the loop reads sibling Segment elements until a node with another
            // name appears.
            _reader.ReadStartElement();

            // new outer element: segment list:
            while ("Segment".Equals(_reader.Name))
            {
                RouteSegment r = ReadRouteSegment();
                result.Append(r);
            }    

            _reader.ReadEndElement();

            return result;

        }

// <MultiPointRouteSection>

        internal RouteSection ReadMultiPointRouteSection()
        {
            
            RouteSection section = new RouteSection();
            RouteInstructionList directionsList = new RouteInstructionList();
            RouteInstruction newInstruction = null;
            RouteSegmentList segmentList = null;
            // Holds every segment of this section regardless of the flags; it feeds the section
            // geometry and, when requested, the section's segment list.
            RouteSegmentList sectionList = new RouteSegmentList();
            RouteSummary summary = null;

            _reader.ReadStartElement();

            summary = ReadRouteSummary();

            if ("StreetList".Equals(_reader.Name))
            {
                _reader.ReadStartElement();

                // Units read here overwrite the shared fields, so they apply to this section's
                // segments and to later sections that omit their own.
                if ("TimeUnit".Equals(_reader.Name))
                    _timeUnit = CommonXMLReader.ReadTimeUnit(_reader);
                if ("LinearUnit".Equals(_reader.Name))
                    _distanceUnit = CommonXMLReader.ReadLinearUnit(_reader);
                if ("AngularUnit".Equals(_reader.Name))
                    _angleUnit = CommonXMLReader.ReadAngleUnit(_reader);
                if ("VelocityUnit".Equals(_reader.Name))
                    _velocityUnit = CommonXMLReader.ReadVelocityUnit(_reader);
                
                //Skip any elements before the Streets: node
                while (!"Street".Equals(_reader.Name) && _reader.NodeType != XmlNodeType.EndElement)
                {
                    _reader.Skip();
                }

                // Each Street becomes one instruction; its inner loop runs until the Street end
                // tag.
                while ("Street".Equals(_reader.Name))
                {
                    newInstruction = new RouteInstruction();
                    _reader.ReadStartElement();

                    while (!("Street".Equals(_reader.Name)))
                    {
                        switch (_reader.Name)
                        {
                            case ("StreetDirections"):
                                // An empty StreetDirections element is consumed whole by
                                // ReadStartElement and yields an empty direction string.
                                if(!_reader.IsEmptyElement)
                                {
                                    _reader.ReadStartElement();
                                    newInstruction.SetDirections(_reader.ReadString());
                                    _reader.ReadEndElement();
                                }
                                else
                                {
                                    _reader.ReadStartElement();
                                    newInstruction.SetDirections("");
                                }
                                break;

                            case ("SegmentList"):
                                segmentList = ReadRouteSegmentList();
                                // The instruction's point is the start point of the first curve of
                                // the first segment. It stays unset when that segment has no
                                // geometry.
                                if (segmentList.Count > 0)
                                {
                                    MultiCurve geom = segmentList[0].Geometry;
                                    if (geom != null)
                                    {
                                        Curve curve = geom[0];
                                        if (curve != null)
                                        {
                                            DPoint pt = curve.StartPoint;
                                            Point pt2 = new Point(geom.CoordSys, pt);
                                            newInstruction.SetPoint(pt2);
                                        }
                                    }
                                }
                                foreach (RouteSegment rs in segmentList)
                                {
                                    if (!_geometryRequested && !_segmentsRequested)
                                        rs.SetGeometry(null);   // to save space if no geometry requested.
                                    sectionList.Append(rs);   
                                    // Also added to the route-wide list that Build turns into the
                                    // full route geometry.
                                    _routeSegments.Append(rs);
                                } 
                                break;

                            default:
                                // skip unrecognized elements
                                _reader.Skip();
                                break;
                        }                        
                    }
                    _reader.ReadEndElement();
                    // The Street is parsed even when instructions are not requested, so its
                    // segments are still collected; only the instruction is dropped.
                    if (_instructionsRequested)
                        directionsList.Append(newInstruction);
                }                    
                _reader.ReadEndElement();
           
            }
          
            // Closes MultiPointRouteSection. StreetList is optional, so a section may hold only
            // its summary.
            _reader.ReadEndElement();

            section.SetSummary(summary);
            section.SetSegments(_segmentsRequested ? sectionList : null);
            section.SetInstructions(_instructionsRequested ? directionsList : null);

            MultiCurve section_geom = null;
            if (_geometryRequested)
            {
                // Built from this section's segments only. Segment geometry is stripped only when
                // neither geometry nor segments were requested, and in that case this branch does
                // not run.
                DPoint[] points = CommonXMLReader.SegmentListToPointArray(sectionList);
                section_geom = new MultiCurve(_geometryCoordSys, CurveSegmentType.PolyLine, points);
            }
            section.SetGeometry(section_geom);
            
            return section;
        }

// <MultiPointRouteSection>

        internal RouteSectionList ReadMultiPointRouteSections()
        {
            RouteSectionList result = new RouteSectionList();
            // Sections are read while the next sibling is a MultiPointRouteSection; a response
            // with none yields an empty list.
            while ("MultiPointRouteSection".Equals(_reader.Name))
            {
                RouteSection section = ReadMultiPointRouteSection();
                result.Append(section);
            }
            return result;
        }

    }
}
