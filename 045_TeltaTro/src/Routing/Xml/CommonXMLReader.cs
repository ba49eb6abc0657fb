using System;
using System.Collections;
using System.Globalization;
using TeltaTro.Geometry;
using System.Xml;

namespace TeltaTro.Routing.Xml
{
	/// <summary>
	/// Common utility methods for reading Routing and Gazetteer XML.
	/// </summary>
	internal class CommonXMLReader
	{
		/// <summary>
		/// The constructor is private because the class is used only through its static members.
		/// </summary>
		private CommonXMLReader()
		{
			// Nothing to do here.
		}	

		/// <summary>
		/// Defines the geometry coordinate system
		/// </summary>
		private static CoordSys _geometryCoordSys =
			TeltaTro.Engine.Session.Current.CoordSysFactory.CreateFromPrjString("1, 104");

		#region RoutingCommon               // used by Routing

		////////////////////////////////////////////////////////
		//
		//  Method:	 ReadTime
		//
		//	Input:	 reader: XMLTextReader
		//
		//  Output:	 time: System.TimeSpan
		//
		//  Discussion: This method is used to read the time value and time unit
		//			from the XML reader (ExpReadOptXMLReader).
		//
		/////////////////////////////////////////////////////////
		internal static System.TimeSpan ReadTime(XmlTextReader reader)
		{
			// Order matters: the wrapper start tag, then the whole TimeUnit block, then the value
			// element, then the value's end tag and the wrapper's end tag.
			reader.ReadStartElement();
			TimeUnit timeUnit = CommonXMLReader.ReadTimeUnit(reader);
			reader.ReadStartElement();
			double timeValue = Convert.ToDouble((reader.ReadString()), CultureInfo.InvariantCulture);
			reader.ReadEndElement();
			reader.ReadEndElement();
			// Only second, minute and hour are handled here; any other unit throws instead of
			// yielding a span.
			if(timeUnit == TimeUnit.Second)
			{
				// Fractional values are kept, e.g. 90 seconds gives 00:01:30.
				return System.TimeSpan.FromSeconds(timeValue);
			}
			else if(timeUnit == TimeUnit.Minute)
			{
				return System.TimeSpan.FromMinutes(timeValue);
			}
			else if(timeUnit == TimeUnit.Hour)
			{
				return System.TimeSpan.FromHours(timeValue);
			}
			else
			{
				System.Resources.ResourceManager rm = new
					System.Resources.ResourceManager("TeltaTro.Services.Resources.RouteStrings", 
					System.Reflection.Assembly.GetExecutingAssembly());
				throw new TeltaTro.Routing.RoutingException(rm.GetString("InvalidTimeUnit"));
			}
		}		

		////////////////////////////////////////////////////////
		//
		//  Method:	 TimeValueToTimeSpan
		//
		//	Input:	 timeValue: double
		//		  unit: TimeUnit
		//
		//  Output:	 time: System.TimeSpan
		//
		//  Discussion: This method is used to convert a time unit and time
		//		  value to a TimeSpan.
		//
		/////////////////////////////////////////////////////////
		internal static System.TimeSpan TimeValueToTimeSpan(double timeValue, TimeUnit unit)
		{
			// Unlike ReadTime, an unhandled unit does not throw and simply returns TimeSpan.Zero.
			System.TimeSpan span = System.TimeSpan.Zero;
			if(unit == TimeUnit.Second)
				span = System.TimeSpan.FromSeconds(timeValue);
			else if(unit == TimeUnit.Minute)
				span = System.TimeSpan.FromMinutes(timeValue);
			else if(unit == TimeUnit.Hour)
				span = System.TimeSpan.FromHours(timeValue);

			return span;
		}
				
					
		////////////////////////////////////////////////////////
		//
		//  Method:	ReadDistance
		//
		//	Input:	 reader: XMLTextReader
		//
		//  Output:	 distance:distance
		//
		//  Discussion: This method is used to read the distance value and 
		//			distance unit from the XML reader.
		//
		/////////////////////////////////////////////////////////
		internal static TeltaTro.Geometry.Distance ReadDistance(XmlTextReader reader)
		{
			// Same shape as ReadTime: wrapper start tag, the LinearUnit block, then the value
			// element and two end tags.
			reader.ReadStartElement();
			DistanceUnit distanceUnit = CommonXMLReader.ReadLinearUnit(reader);
			reader.ReadStartElement();
			double legLength = Convert.ToDouble((reader.ReadString()), CultureInfo.InvariantCulture);
			reader.ReadEndElement();
			reader.ReadEndElement();
			
			// The number is kept in the unit the reply names; nothing is converted here.
			return new Distance(legLength, distanceUnit);
		}

		////////////////////////////////////////////////////////
		//
		//  Method:	ReadLinearUnit
		//
		//	Input:	 reader: XMLTextReader
		//
		//  Output:	distanceUnit: DistanceUnit
		//
		//  Discussion: This method is used to read the type of distancee
		//				unit utilised by the code and return enumeration
		//				corresponding to this. 
		//
		/////////////////////////////////////////////////////////
		internal static TeltaTro.Geometry.DistanceUnit ReadLinearUnit(XmlTextReader reader)
		{
			string nameSetValue=null;

			DistanceUnit distanceUnit=DistanceUnit.Meter;

			//Read Linear 
			reader.ReadStartElement();

			// Loops over the LinearUnit children until the reader stands on the closing LinearUnit
			// tag, skipping any child other than NameSet.
			while(!"LinearUnit".Equals(reader.Name))
			{
				switch(reader.Name)
				{
					case "NameSet":
						// The first call enters NameSet and the second enters its name element,
						// whose text becomes the unit keyword.
						reader.ReadStartElement();
						reader.ReadStartElement();	
						nameSetValue =reader.ReadString();//kilometer
						reader.ReadEndElement();
					
						// The abbreviation element is optional, so it is skipped only when
						// present.
						if("abbreviation".Equals(reader.Name))
							reader.Skip();

						reader.ReadEndElement();
						break;
					default:
						reader.Skip();						
						break;
				}//end switch
				
			}//end while
			
			
			reader.ReadEndElement();

			// If no NameSet was found, nameSetValue is still null when it is passed on here; the
			// Meter default set above is always replaced by this lookup.
			distanceUnit= TeltaTro.Geometry.CoordSys.DistanceUnitFromKeyword(nameSetValue);
			
			return distanceUnit;


		}

		/// <summary>
		/// Matching is exact and case-sensitive, and name must not be null, since name.Equals is
		/// called on it directly.
		/// </summary>
		internal static AngleUnit AngleUnitFromKeyword(String name)
		{
			// This default is never returned as such: every path either assigns a matched unit or
			// throws.
			AngleUnit angleUnit=AngleUnit.Degree;
			if(name.Equals("degree"))
				angleUnit = AngleUnit.Degree;
			else if(name.Equals("gon"))
				angleUnit = AngleUnit.Gon;
			else if(name.Equals("minute"))
				angleUnit = AngleUnit.Minute;
			else if(name.Equals("grad"))
				angleUnit = AngleUnit.Grad;
			else if(name.Equals("radian"))
				angleUnit = AngleUnit.Radian;
			else if(name.Equals("second"))
				angleUnit = AngleUnit.Second;
			else
			{
				System.Resources.ResourceManager rm = new
					System.Resources.ResourceManager("TeltaTro.Services.Resources.RouteStrings", 
					System.Reflection.Assembly.GetExecutingAssembly());
				throw new TeltaTro.Routing.RoutingException(rm.GetString("InvalidAngleUnit"));
			}
			return angleUnit;
		}
        ////////////////////////////////////////////////////////
        //
        //  Method: ReadAngularUnit;
        //
        //	Input:  reader: XMLTextReader
        //
        //  Output: aUnit: AngleUnit
        //
        //  Discussion: This method is used to read the possible angular 
        //	            units supported by the routing services into an 
        //	            AngularUnit object used inside the interface
        //
        /////////////////////////////////////////////////////////
        internal static AngleUnit ReadAngleUnit(XmlTextReader reader)
		{
			string unitName =null;
			//Read Agular Unit 
			reader.ReadStartElement();
			// Same walk as ReadLinearUnit, ending on the closing AngularUnit tag; only NameSet is
			// read and all other children are skipped.
			while(!"AngularUnit".Equals(reader.Name))
			{
				switch(reader.Name)
				{
					case "NameSet":
						reader.ReadStartElement();
						reader.ReadStartElement();
						unitName = reader.ReadString();//degree
						reader.ReadEndElement();
						//read abbreviation
						if("abbreviation".Equals(reader.Name))
							reader.Skip();

						reader.ReadEndElement();
						break;
					default:
						reader.Skip();						
						break;
				}//end switch
				
			}//end while
			
			reader.ReadEndElement();

			// If the block had no NameSet, unitName is still null here and AngleUnitFromKeyword
			// receives it unchanged.
			AngleUnit unit = AngleUnitFromKeyword(unitName);
			
			return unit;

		}

		/// <summary>
		/// Only the three keywords second, minute and hour are accepted, matched exactly and
		/// case-sensitively; anything else throws a RoutingException.
		/// </summary>
		internal static TimeUnit TimeUnitFromKeyword(string name)
		{
			TimeUnit timeUnit = TimeUnit.Second;

			if(name.Equals("second"))
				timeUnit = TimeUnit.Second;
			else if(name.Equals("minute"))
				timeUnit = TimeUnit.Minute;
			else if(name.Equals("hour"))
				timeUnit = TimeUnit.Hour;
			else
			{
				System.Resources.ResourceManager rm = new
					System.Resources.ResourceManager("TeltaTro.Services.Resources.RouteStrings", 
					System.Reflection.Assembly.GetExecutingAssembly());
				throw new TeltaTro.Routing.RoutingException(rm.GetString("InvalidTimeUnit"));
			}
			return timeUnit;
		}
		////////////////////////////////////////////////////////
		//
		//  Method: ReadTimeUnit;
		//
		//	Input:  reader: XMLTextReader
		//
		//  Output: TimeUnit
		//
		//  Discussion: This method is used to read the possible time 
		//	            units supported by the routing services into an 
		//	            TimeUnit object used inside the interface
		//
		/////////////////////////////////////////////////////////
		internal static TimeUnit ReadTimeUnit(XmlTextReader reader)
		{
			string unitName=null;
			//<TimeUnit>
			reader.ReadStartElement();
			// Same walk as ReadLinearUnit, ending on the closing TimeUnit tag.
			while(!"TimeUnit".Equals(reader.Name))
			{

				switch(reader.Name)
				{
					case "NameSet":
						reader.ReadStartElement();
						reader.ReadStartElement();
						unitName=reader.ReadString();
						reader.ReadEndElement();
						//read abbreviation
						if("abbreviation".Equals(reader.Name))
							reader.Skip();

						reader.ReadEndElement();
						break;
					default:
						reader.Skip();						
						break;
				}//end switch
				
			}//end while
			
			reader.ReadEndElement();
			
			TimeUnit unit = TimeUnitFromKeyword(unitName);

			return unit;

		}

		////////////////////////////////////////////////////////
		//
		//  Method: ReadVelocityUnit
		//
		//	Input: reader: XMLTextReader
		//
		//  Output: velocityUnit: VelocityUnit
		//
		//  Discussion: This method is used to read the linear and time units
		//				of a velocity and return the matching VelocityUnit.
		//
		/////////////////////////////////////////////////////////
		internal static VelocityUnit ReadVelocityUnit(XmlTextReader reader)
		{
			// LinearUnit must come before TimeUnit inside VelocityUnit, because the two blocks are
			// read in that fixed order.
			reader.ReadStartElement();
			DistanceUnit distanceUnit = CommonXMLReader.ReadLinearUnit(reader);
			TimeUnit timeUnit = CommonXMLReader.ReadTimeUnit(reader);
			reader.ReadEndElement();	//VelocityUnit
			VelocityUnit velocityUnit = VelocityUnit.Mph;
			// Only three pairings are accepted: mile with hour, meter with second, and kilometer
			// with hour. A pairing such as meter with hour throws.
			if(distanceUnit == DistanceUnit.Mile && timeUnit == TimeUnit.Hour)
			{
				velocityUnit = VelocityUnit.Mph;
			}
			else if(distanceUnit == DistanceUnit.Meter && timeUnit == TimeUnit.Second)
			{
				velocityUnit = VelocityUnit.Mtps;
			}
			else if(distanceUnit == DistanceUnit.Kilometer && timeUnit == TimeUnit.Hour)
			{
				velocityUnit = VelocityUnit.Kph;
			}
			else
			{
				System.Resources.ResourceManager rm = new
					System.Resources.ResourceManager("TeltaTro.Services.Resources.RouteStrings", 
					System.Reflection.Assembly.GetExecutingAssembly());
				throw new TeltaTro.Routing.RoutingException(rm.GetString("InvalidVelocityUnit"));
			}
			return velocityUnit;
		}

		////////////////////////////////////////////////////////
		//
		//  Method:ReadMultiPolygon
		//
		//	Input: reader : XmlTextReader
		//
		//  Output: MultiPolygon
		//
		//  Discussion: This method is used to read the MultiPolygon structure
		//				from the returned ExpReadoptXML document.
		//
		/////////////////////////////////////////////////////////
		internal static MultiPolygon ReadMultiPolygon(XmlTextReader reader)
		{
			// Every ring from every polygon member goes into this one flat list. For example, two
			// polygons where the first has one hole give the rings in the order outer1, inner1,
			// outer2.
			ArrayList ringList = new ArrayList();
			Ring outerRing = null;
			Ring innerRing = null;

			//List to store the co-ordinates, to make the MultiPolygon.
			ArrayList coordList = new ArrayList();
			// The coordinate lists are reused for each ring; this works because ToArray copies the
			// current items into a new array before the list is cleared.
			ArrayList innerCoordList = new ArrayList();
			
			//Read MultiPolygon 
			reader.ReadStartElement();

			//If more MultiPolygon exists continue
			while("polygonMember".Equals(reader.Name))
			{
				//Clear the co-ordinate list for reuse
				coordList.Clear();			
			
				//Read polygonMember
				reader.ReadStartElement();

				//Read polygon
				reader.ReadStartElement();

				//Read outerBoundaryIs
				reader.ReadStartElement();
			
				//Read LinearRing
				reader.ReadStartElement();

				//Read coord's while exist
				while("coord".Equals(reader.Name))
				{
					// ReadCoord consumes a whole coord element, so after it returns the reader
					// stands on the next sibling, which ends this loop when it is not a coord.
					DPoint coord = ReadCoord(reader);
					coordList.Add(coord);
				}// end while

				reader.ReadEndElement();	// Linear Ring
			
				reader.ReadEndElement();	// outerBoundaryIs

				//Read Ring
				DPoint[] dPoints = (DPoint[])(coordList.ToArray(typeof(DPoint)));
				// All rings share the static coordinate system and use linear segments only.
				outerRing = new Ring(_geometryCoordSys, CurveSegmentType.Linear, dPoints);
			
				//Add Ring to Ring Array
				ringList.Add(outerRing);

				// Zero or more inner boundaries may follow the outer one. Each becomes its own
				// ring, placed directly after its outer ring.
				while("innerBoundaryIs".Equals(reader.Name))
				{
					//Clear the co-ordinate list for reuse
					innerCoordList.Clear();

					//Read past the innerBoundaryIs element
					reader.ReadStartElement();

					//Read LinearRing
					reader.ReadStartElement();

					//Read coord's while exist
					while("coord".Equals(reader.Name))
					{
						DPoint coord = ReadCoord(reader);
						innerCoordList.Add(coord);
					}// end while

					reader.ReadEndElement();	// Linear Ring
			
					reader.ReadEndElement();	// innerBoundaryIs

					//Read Ring
					DPoint[] innerDPoints = (DPoint[])(innerCoordList.ToArray(typeof(DPoint)));
					innerRing = new Ring(_geometryCoordSys, CurveSegmentType.Linear, innerDPoints);
			
					//Add Ring to Ring Array
					ringList.Add(innerRing);
				}

				// These two end tags close polygon and then polygonMember, mirroring the two start
				// tags read at the top of the loop.
				reader.ReadEndElement();	// Polygon

				reader.ReadEndElement();	// polygonMember	
			}
			
			// An empty MultiPolygon, one with no polygonMember, still consumes its end tag and
			// produces a MultiPolygon with no rings.
			reader.ReadEndElement();		// MultiPolygon
			
			Ring[] tempRings = (Ring[])(ringList.ToArray(typeof(Ring)));
			
			//Return MultiPolygon
			MultiPolygon multiPolygon = new MultiPolygon(_geometryCoordSys, tempRings);
			
			//Return 
			return multiPolygon;
		}

		////////////////////////////////////////////////////////
		//
		//  Method:ReadMultiPoint
		//
		//	Input: reader : XmlTextReader
		//
		//  Output: MultiPoint
		//
		//  Discussion: This method is used to read the MultiPoint structure
		//				from the returned ExpReadoptXML document.
		//
		/////////////////////////////////////////////////////////
		internal static MultiPoint ReadMultiPoint(XmlTextReader reader)
		{
			//List to store the co-ordinates, to make the MultiPoint.
			ArrayList coordList = new ArrayList();
			
			//Read MultiPoint 
			reader.ReadStartElement();

			//If more pointMember exists continue
			while("pointMember".Equals(reader.Name))
			{
				//Read pointMember
				reader.ReadStartElement();

				//Read Points
				reader.ReadStartElement();

				//Read Coord
				DPoint coordinate = ReadCoord(reader);

				// Each pointMember is expected to hold exactly one point with a single coord in
				// it.
				coordList.Add(coordinate);

				reader.ReadEndElement();	// point
			
				reader.ReadEndElement();	// pointMember

			}// end while

			reader.ReadEndElement();		// MultiPoint
			
			// Point order follows the order of the pointMember elements in the document.
			DPoint[] tempDPoints = (DPoint[])(coordList.ToArray(typeof(DPoint)));
			
			//Return MultiPoint
			MultiPoint multiPoint = new MultiPoint(_geometryCoordSys, tempDPoints);

			//Return 
			return multiPoint;
		}

		////////////////////////////////////////////////////////
		//
		//  Method:ReadCoord
		//
		//	Input: reader : XmlTextReader
		//
		//  Output: Coordinate
		//
		//  Discussion: This method is used to read the coordinate value 
		//				from the returned ExpReadoptXML document.
		//
		/////////////////////////////////////////////////////////
		internal static DPoint ReadCoord(XmlTextReader reader)
		{
			//Read Coordinate
			reader.ReadStartElement();

			//Read Longitude
			reader.ReadStartElement();
			// Element names are not checked: the first child is taken as longitude (x) and the
			// second as latitude (y).
			string Longitude = reader.ReadString();
			reader.ReadEndElement();

			//Read Latitude
			reader.ReadStartElement();
			string Latitude = reader.ReadString();
			reader.ReadEndElement();

			// An optional Z value is skipped, so the returned point is always two-dimensional.
			if("Z".Equals(reader.Name))
				reader.Skip();

			reader.ReadEndElement();	// Coordinate
						
			// Both values are parsed only after the coord end tag has been read, so a parse
			// failure leaves the reader already past this coord.
			double x = Convert.ToDouble(Longitude,CultureInfo.InvariantCulture);
			double y = Convert.ToDouble(Latitude,CultureInfo.InvariantCulture);

			//Return Point
			return new DPoint(x,y);
		}

		////////////////////////////////////////////////////////
		//
		//  Method:SegmentListToPointArray
		//
		//	Input:segments: RouteSegmentList
		//
		//  Output:		
		//
		//  Discussion:This method is used to read the coordinate value 
		//				from a RouteSegmentList
		//
		/////////////////////////////////////////////////////////
		internal static DPoint[] SegmentListToPointArray(TeltaTro.Routing.RouteSegmentList segments)
		{
			// Points from all segments are appended in order. Shared end points are not merged, so
			// two segments of 3 points each give 6 points.
			ArrayList points  = new ArrayList();
			foreach(RouteSegment segment in segments)
			{
				foreach( DPoint pt in segment.Points)
				{
					points.Add(pt);
				}
			}

			DPoint[] retArray = (DPoint[])points.ToArray(typeof(DPoint));
			
			return retArray;
		}

		////////////////////////////////////////////////////////
		//
		//  Method: SectionListToPointArray
		//
		//	Input:sections: RouteSectionList
		//
		//  Output:
		//
		//  Discussion: This method is used to read the coordinate value 
		//				from a TeltaTro.Routing.RouteSectionList 	
		//
		/////////////////////////////////////////////////////////
		internal static DPoint[] SectionListToPointArray(TeltaTro.Routing.RouteSectionList sections)
		{
			ArrayList points  = new ArrayList();
			foreach(RouteSection section in sections)
			{
				// Flattens each section through SegmentListToPointArray, keeping section order and
				// then segment order.
				foreach (DPoint point in SegmentListToPointArray(section.Segments))
				{
					points.Add(point);
				}
			}

			DPoint[] retArray = (DPoint[])points.ToArray(typeof(DPoint));
			
			return retArray;
		}

		////////////////////////////////////////////////////////
		//
		//  Method: SectionListInstructionsToStringArray
		//
		//	Input: sections: RouteSectionList
		//
		//  Output: declaration: string[]
		//
		//  Discussion: This method is used to read the directions 
		//				from a RouteSectionList 
		//
		/////////////////////////////////////////////////////////
		internal static string[] SectionListInstructionsToStringArray(TeltaTro.Routing.RouteSectionList sections)
		{
			// Gives one string per instruction, in section order and then instruction order; an
			// empty list gives an empty array.
			ArrayList instructions  = new ArrayList();
			foreach(RouteSection section in sections)
			{
				foreach (RouteInstruction directions in section.Instructions)
				{
					instructions.Add(directions.Directions);
				}
			}

			string[] retArray = (string[])instructions.ToArray(typeof(string));
			
			return retArray;
		}

		////////////////////////////////////////////////////////
		//
		//  Method: StringToCompassDirection
		//
		//	Input: val: int
		//
		//  Output: compass: CompassDirection
		//
		//  Discussion: This method converts the numeric represnetation
		//				of a CompassDirection stored in the XML document
		//				to the correct CompassDirection enum type
		//
		/////////////////////////////////////////////////////////
		internal static CompassDirection StringToCompassDirection(int val)
		{
			CompassDirection compassDir = CompassDirection.North;
			// The codes run clockwise from 1 (North) to 8 (NorthWest) in steps of 45 degrees. Any
			// other value, including 0, throws.
			if(val == 1)
				compassDir = CompassDirection.North;
			else if(val == 2)
				compassDir = CompassDirection.NorthEast;
			else if(val == 3)
				compassDir = CompassDirection.East;
			else if(val == 4)
				compassDir = CompassDirection.SouthEast;
			else if(val == 5)
				compassDir = CompassDirection.South;
			else if(val == 6)
				compassDir = CompassDirection.SouthWest;
			else if(val == 7)
				compassDir = CompassDirection.West;
			else if(val == 8)
				compassDir = CompassDirection.NorthWest;
			else
			{
				System.Resources.ResourceManager rm = new
					System.Resources.ResourceManager("TeltaTro.Services.Resources.RouteStrings", 
					System.Reflection.Assembly.GetExecutingAssembly());
				throw new TeltaTro.Routing.RoutingException(rm.GetString("InvalidCompassDirection"));
			}
			return compassDir;
		}

		////////////////////////////////////////////////////////
		//
		//  Method: StringToOneWayType
		//
		//	Input: val: string
		//
		//  Output: oneWayType: OneWayType
		//
		//  Discussion: This method converts the string representation
		//				of a OneWayType stored in the XML document
		//				to the correct OneWayType enum type
		//
		/////////////////////////////////////////////////////////
		internal static OneWayType StringToOneWayType(string val)
		{
			OneWayType oneWayType = OneWayType.BiDirectional;
			// The codes are matched exactly and case-sensitively. val must be non-null, and an
			// unknown code throws rather than defaulting to BiDirectional.
			if(val.Equals("bidirectional"))
				oneWayType = OneWayType.BiDirectional;
			else if(val.Equals("from_to"))
				oneWayType = OneWayType.FromTo;
			else if(val.Equals("non_traversable"))
				oneWayType = OneWayType.NonTraversable;
			else if(val.Equals("to_from"))
				oneWayType = OneWayType.ToFrom;
			else
			{
				System.Resources.ResourceManager rm = new
					System.Resources.ResourceManager("TeltaTro.Services.Resources.RouteStrings", 
					System.Reflection.Assembly.GetExecutingAssembly());
				throw new TeltaTro.Routing.RoutingException(rm.GetString("InvalidOneWayType"));
			}
			return oneWayType;
		}

		////////////////////////////////////////////////////////
		//
		//  Method: Conversion method
		//
		//	Input: val: string
		//
		//  Output: junctionType: JunctionType
		//
		//  Discussion: This method converts the string representation
		//				of a JunctionType stored in the XML document
		//				to the correct JunctionType enum type
		//
		/////////////////////////////////////////////////////////
		internal static JunctionType StringToJunctionType(string val)
		{
			JunctionType junctionType = JunctionType.Other;
			// Only other, simple and unknown are accepted; the word "unknown" maps to
			// JunctionType.Unknown and does not act as a fallback for unrecognised codes.
			if(val.Equals("other"))
				junctionType = JunctionType.Other;
			else if(val.Equals("simple"))
				junctionType = JunctionType.Simple;
			else if(val.Equals("unknown"))
				junctionType = JunctionType.Unknown;
			else
			{
				System.Resources.ResourceManager rm = new
					System.Resources.ResourceManager("TeltaTro.Services.Resources.RouteStrings", 
					System.Reflection.Assembly.GetExecutingAssembly());
				throw new TeltaTro.Routing.RoutingException(rm.GetString("InvalidJunctionType"));
			}

			return junctionType;
		}

		////////////////////////////////////////////////////////
		//
		//  Method: StringToRoadType
		//
		//	Input: val: string
		//
		//  Output: roadType: RoadType
		//
		//  Discussion: This method converts the string representation
		//				of a RoadType stored in the XML document
		//				to the correct RoadType enum type
		//
		/////////////////////////////////////////////////////////
		internal static RoadType StringToRoadType(string val)
		{
			RoadType roadType = RoadType.ACCESS_WAY;
			// The codes are lowercase phrases with single spaces and must match exactly. Any
			// unlisted code throws, so the ACCESS_WAY default is never returned for unknown input.
			if(val.Equals("access way"))
				roadType = RoadType.ACCESS_WAY;
			else if(val.Equals("back road"))
				roadType = RoadType.BACK_ROAD;
			else if(val.Equals("connector"))
				roadType = RoadType.CONNECTOR;
			else if(val.Equals("ferry"))
				roadType = RoadType.FERRY;
			else if(val.Equals("footpath"))
				roadType = RoadType.FOOTPATH;
			else if(val.Equals("limited access dense urban"))
				roadType = RoadType.LIMITED_ACCESS_DENSE_URBAN;
			else if(val.Equals("limited access rural"))
				roadType = RoadType.LIMITED_ACCESS_RURAL;
			else if(val.Equals("limited access suburban"))
				roadType = RoadType.LIMITED_ACCESS_SUBURBAN;
			else if(val.Equals("limited access urban"))
				roadType = RoadType.LIMITED_ACCESS_URBAN;
			else if(val.Equals("local road dense urban"))
				roadType = RoadType.LOCAL_ROAD_DENSE_URBAN;
			else if(val.Equals("local road rural"))
				roadType = RoadType.LOCAL_ROAD_RURAL;
			else if(val.Equals("local road suburban"))
				roadType = RoadType.LOCAL_ROAD_SUBURBAN;
			else if(val.Equals("local road urban"))
				roadType = RoadType.LOCAL_ROAD_URBAN;
			else if(val.Equals("major local road dense urban"))
				roadType = RoadType.MAJOR_LOCAL_ROAD_DENSE_URBAN;
			else if(val.Equals("major local road rural"))
				roadType = RoadType.MAJOR_LOCAL_ROAD_RURAL;
			else if(val.Equals("major local road suburban"))
				roadType = RoadType.MAJOR_LOCAL_ROAD_SUBURBAN;
			else if(val.Equals("major local road urban"))
				roadType = RoadType.MAJOR_LOCAL_ROAD_URBAN;
			else if(val.Equals("major road dense urban"))
				roadType = RoadType.MAJOR_ROAD_DENSE_URBAN;
			else if(val.Equals("major road rural"))
				roadType = RoadType.MAJOR_ROAD_RURAL;
			else if(val.Equals("major road suburban"))
				roadType = RoadType.MAJOR_ROAD_SUBURBAN;
			else if(val.Equals("major road urban"))
				roadType = RoadType.MAJOR_ROAD_URBAN;
			else if(val.Equals("minor local road dense urban"))
				roadType = RoadType.MINOR_LOCAL_ROAD_DENSE_URBAN;
			else if(val.Equals("minor local road rural"))
				roadType = RoadType.MINOR_LOCAL_ROAD_RURAL;
			else if(val.Equals("minor local road suburban"))
				roadType = RoadType.MINOR_LOCAL_ROAD_SUBURBAN;
			else if(val.Equals("minor local road urban"))
				roadType = RoadType.MINOR_LOCAL_ROAD_URBAN;
			else if(val.Equals("normal road dense urban"))
				roadType = RoadType.NORMAL_ROAD_DENSE_URBAN;
			else if(val.Equals("normal road rural"))
				roadType = RoadType.NORMAL_ROAD_RURAL;
			else if(val.Equals("normal road suburban"))
				roadType = RoadType.NORMAL_ROAD_SUBURBAN;
			else if(val.Equals("normal road urban"))
				roadType = RoadType.NORMAL_ROAD_URBAN;
			else if(val.Equals("primary highway dense urban"))
				roadType = RoadType.PRIMARY_HIGHWAY_DENSE_URBAN;
			else if(val.Equals("primary highway rural"))
				roadType = RoadType.PRIMARY_HIGHWAY_RURAL;
			else if(val.Equals("primary highway suburban"))
				roadType = RoadType.PRIMARY_HIGHWAY_SUBURBAN;
			else if(val.Equals("primary highway urban"))
				roadType = RoadType.PRIMARY_HIGHWAY_URBAN;
			else if(val.Equals("ramp dense urban"))
				roadType = RoadType.RAMP_DENSE_URBAN;
			else if(val.Equals("ramp limited access"))
				roadType = RoadType.RAMP_LIMITED_ACCESS;
			else if(val.Equals("ramp major road"))
				roadType = RoadType.RAMP_MAJOR_ROAD;
			else if(val.Equals("ramp primary highway"))
				roadType = RoadType.RAMP_PRIMARY_HIGHWAY;
			else if(val.Equals("ramp rural"))
				roadType = RoadType.RAMP_RURAL;
			else if(val.Equals("ramp secondary highway"))
				roadType = RoadType.RAMP_SECONDARY_HIGHWAY;
			else if(val.Equals("ramp suburban"))
				roadType = RoadType.RAMP_SUBURBAN;
			else if(val.Equals("ramp urban"))
				roadType = RoadType.RAMP_URBAN;
			else if(val.Equals("secondary highway dense urban"))
				roadType = RoadType.SECONDARY_HIGHWAY_DENSE_URBAN;
			else if(val.Equals("secondary highway rural"))
				roadType = RoadType.SECONDARY_HIGHWAY_RURAL;
			else if(val.Equals("secondary highway suburban"))
				roadType = RoadType.SECONDARY_HIGHWAY_SUBURBAN;
			else if(val.Equals("secondary highway urban"))
				roadType = RoadType.SECONDARY_HIGHWAY_URBAN;
			else
			{
				System.Resources.ResourceManager rm = new
					System.Resources.ResourceManager("TeltaTro.Services.Resources.RouteStrings", 
					System.Reflection.Assembly.GetExecutingAssembly());
				throw new TeltaTro.Routing.RoutingException(rm.GetString("InvalidRoadType"));
			}
			
			return roadType;
		}
		#endregion
	}
}
