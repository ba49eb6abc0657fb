/*
 * Reads GML 2.0 XML elements and builds the engine's geometry objects, each tied to a coordinate
 * system: points, rectangles, envelopes, curves, rings, polygons, arcs and mixed collections.
 * Public Parse methods first resolve a coordinate system with ParseSrsName, which falls back to
 * the caller's system and then to a WGS84 long/lat system created once in the static constructor.
 * Private overloads then append parsed parts into caller-owned ArrayLists, which the public
 * methods copy into arrays. Coordinate text is decoded by ParseCoordinatesTypeContainer, which
 * accepts coordinates, coord, pos and posList forms and enforces point counts. ParseGeometry
 * dispatches on an element's local name, and the multi-geometry helpers recurse through nested
 * members.
 */
using System;
using System.Collections;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Engine;
using TeltaTro.Styles;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Parses GML2.0 into native .NET objects.
	/// </summary>
	public sealed class GmlReader2_0
	{
		private const string DEFAULT_COORD_SEPARATOR = ",";
		private const string DEFAULT_TUPLE_SEPARATOR = " ";
		/// <summary>
		/// Fallback coordinate system for elements that have no usable srsName and no coordinate
		/// system from the caller. It is shared by every call.
		/// </summary>
		private static CoordSys _defaultCoordSys;

		/// <summary>
		/// Reads Session.Current, so a session must exist before the class is first touched. If
		/// this constructor throws, the type stays unusable and later calls raise
		/// TypeInitializationException.
		/// </summary>
		static GmlReader2_0()
		{
			_defaultCoordSys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateLongLat(DatumID.WGS84);
		}

		/// <summary>
		/// Every member is static, so the class is never instantiated.
		/// </summary>
		private GmlReader2_0()
		{
		}

		/// <summary>
		/// Resolution order is the srsName attribute (normalized by GetAttrValue and passed to the
		/// factory), then csys, then the WGS84 default. The fallback applies only when elm is
		/// non-null; a null elm returns null even if csys is given. The factory's result is also
		/// replaced when it is null.
		/// </summary>
		public static CoordSys ParseSrsName(XElement elm, CoordSys csys)
		{
			CoordSys csysFromGML = null;
			if (elm != null)
			{
				string srsName = GetAttrValue(elm, "srsName");
				if (srsName != null)
					csysFromGML = Session.Current.CoordSysFactory.CreateCoordSys(srsName);
				if (csysFromGML == null)
				{
					if (csys != null)
						csysFromGML = csys;
					else
						csysFromGML = _defaultCoordSys;
				}
			}
			return csysFromGML;
		}

		/// <summary>
		/// X and Y are read from attributes, or else from child elements, with XmlConvert, so they
		/// use the invariant XML number format. A missing value leaves that value at 0.
		/// </summary>
		public static DPoint ParseCoord(XElement elm)
		{
			double x = 0.0;
			double y = 0.0;

			if (elm != null)
			{
				// The attribute wins over a child element, and the child is looked up in elm's own
				// namespace. Casting a missing XElement to string yields null, so the value then
				// stays 0.
				string curAttrValue = GetAttrValue(elm, "X") ?? (string)elm.Element(elm.Name.Namespace + "X");
				if (curAttrValue != null)
				{
					x = XmlConvert.ToDouble(curAttrValue);
				}
				curAttrValue = GetAttrValue(elm, "Y") ?? (string)elm.Element(elm.Name.Namespace + "Y");
				if (curAttrValue != null)
				{
					y = XmlConvert.ToDouble(curAttrValue);
				}
			}

			return new DPoint(x, y);
		}

		/// <summary>
		/// min is the fewest points accepted and max caps the result. Extra points are dropped
		/// silently rather than rejected. For example, "1,2 3,4 5,6" with max 2 gives (1,2) and
		/// (3,4). The result is null when elm is null or has no descendants.
		/// </summary>
		private static DPoint[] ParseCoordinatesTypeContainer(XElement elm, int min, int max)
		{
			DPoint[] dPointArray = null;

			if (elm != null)
			{
				// Descendants() visits every nested element, and each match replaces dPointArray,
				// so the points from the last matching element are returned, while coord elements
				// are gathered together. The children of a coord element are skipped, and any other
				// descendant whose name contains none of the expected tokens raises XmlException.
				// The branch order matters because name matching uses Contains: "coordinates" is
				// tested before "coord", and "posList" is tested before "pos".
				var dpList = new ArrayList();
				foreach (XElement curElm in elm.Descendants())
				{
					// Skipping the X and Y children of a coord element is needed because their
					// names match none of the branches below and would otherwise raise
					// XmlException.
					if (curElm.Parent.Name.LocalName.Equals("coord", StringComparison.OrdinalIgnoreCase))
						continue;
					if (curElm.Name.LocalName.Contains("coordinates"))
					{
						//defaults
						char decimalSeparator = '.';
						char coordinateSeparator = ',';
						char tupleSeparator = ' ';

                        //attribute values
                        var curAttrValue = GetAttrValue(curElm, "decimal");
						// Only the first character of each separator attribute is used, so an
						// empty attribute value would throw on the index.
						if (curAttrValue != null)
						{
							decimalSeparator = curAttrValue[0];
						}
						curAttrValue = GetAttrValue(curElm, "cs");
						if (curAttrValue != null)
						{
							coordinateSeparator = curAttrValue[0];
						}
						curAttrValue = GetAttrValue(curElm, "ts");
						if (curAttrValue != null)
						{
							tupleSeparator = curAttrValue[0];
						}

						// Tuples are split on the separator character with empty entries dropped,
						// and a whitespace separator matches any whitespace, so indentation and
						// line breaks are ignored.
						var rawCoordinateValues = char.IsWhiteSpace(tupleSeparator)
							? curElm.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
							: curElm.Value.Trim().Split(new[] { tupleSeparator }, StringSplitOptions.RemoveEmptyEntries);
						// The count checked here is the number of tuples before max truncates it.
						if (rawCoordinateValues.Length < min)
							throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Persistence.NotEnoughPoints"));

						// This is a writable copy of the invariant culture with the decimal
						// separator from the attribute. Setting the group separator to "M" keeps
						// the invariant comma from being read as a thousands separator, because
						// double.Parse with a provider allows group separators. For example,
						// decimal="," with cs=";" parses "1,5;2,5" as (1.5, 2.5).
						var ci = new CultureInfo("", false);
						ci.NumberFormat.NumberDecimalSeparator = new string(decimalSeparator, 1);
						ci.NumberFormat.NumberGroupSeparator = "M";
						dPointArray = new DPoint[Math.Min(rawCoordinateValues.Length, max)];
						for (int i = 0, count = dPointArray.Length; i < count; i++)
						{
							// Only the first two values of a tuple are used, so "1,2,3" gives
							// (1,2). A tuple with a single value throws IndexOutOfRangeException
							// on coordPair[1].
							string[] coordPair = rawCoordinateValues[i].Split(coordinateSeparator);
							dPointArray[i] = new DPoint(double.Parse(coordPair[0], ci), double.Parse(coordPair[1], ci));
						}
					}

					else if (curElm.Name.LocalName.IndexOf("coord", StringComparison.OrdinalIgnoreCase) >= 0)
					{
						// The list gathers the points of every coord element, and the min check
						// runs once the loop is done.
						if (dpList.Count < max)
							dpList.Add(ParseCoord(curElm));
						// The array is rebuilt from the list after each coord element, so it
						// always holds every coord point collected so far, up to max.
						if (dpList.Count != 0)
						{
							dPointArray = new DPoint[dpList.Count];
							dpList.CopyTo(dPointArray);
						}
					}
					else if (curElm.Name.LocalName.Contains("posList") || curElm.Name.LocalName.Contains("pos"))
					{
						//defaults
						char decimalSeparator = '.';
						char tupleSeparator = ' ';

                        //attribute values
                        var curAttrValue = GetAttrValue(curElm, "decimal");
						if (curAttrValue != null)
						{
							decimalSeparator = curAttrValue[0];
						}
						curAttrValue = GetAttrValue(curElm, "cs");
						if (curAttrValue != null)
						{
							_ = curAttrValue[0];
						}
						curAttrValue = GetAttrValue(curElm, "ts");
						if (curAttrValue != null)
						{
							tupleSeparator = curAttrValue[0];
						}

						// Whitespace splitting drops empty entries, so "10 20  30 40" yields four
						// values.
						var rawCoordinateValues = char.IsWhiteSpace(tupleSeparator)
							? curElm.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
							: curElm.Value.Trim().Split(new[] { tupleSeparator }, StringSplitOptions.RemoveEmptyEntries);
						if (rawCoordinateValues.Length < min)
							throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Persistence.NotEnoughPoints"));

						var ci = new CultureInfo("",false);
						ci.NumberFormat.NumberDecimalSeparator = new string(decimalSeparator, 1);
						ci.NumberFormat.NumberGroupSeparator = "M";
						// Integer division pairs the values, so an odd trailing value is ignored.
						// Five numbers give two points.
						dPointArray = new DPoint[Math.Min(rawCoordinateValues.Length/2, max)];
						string curX=null, curY = null;
						// j advances with i, so i+j is 2*i. Point i reads values 2*i and 2*i+1;
						// for example, i=1 reads values 2 and 3.
						for (int i =0, j=0, count = dPointArray.Length; i < count; i++, j++)
						{
							curX = rawCoordinateValues[i+j];
							curY = rawCoordinateValues[i + j+1];
							
							dPointArray[i] = new DPoint(double.Parse(curX, ci), double.Parse(curY, ci));
						}
					}
						// if no match, throw XmlException
					else
						throw new XmlException("Expected gml:coordinates or gml:coord or gml:POSLISTbut found " + curElm.Name.Namespace + ":" + curElm.Name.LocalName);
				}
				// This check applies only when coord elements were found. The coordinates and pos
				// branches already check min per element.
				if (dpList.Count != 0 && dpList.Count < min)
					throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Persistence.NotEnoughPoints"));
			}

			return dPointArray;
		}

		/// <summary>
		/// Lower bound only; all points are kept.
		/// </summary>
		private static DPoint[] ParseCoordinatesTypeContainer(XElement elm, int min)
		{
			return ParseCoordinatesTypeContainer(elm, min, int.MaxValue);
		}

		/// <summary>
		/// Exactly one point. If no coordinate element is found the helper returns null, and the
		/// index then throws NullReferenceException.
		/// </summary>
		private static DPoint ParseCoordinatesTypeContainer(XElement elm)
		{
			return ParseCoordinatesTypeContainer(elm, 1, 1)[0];
		}

		/// <summary>
		/// The first two points become the rectangle's corners. A third point is dropped by max,
		/// and fewer than two raises NotSupportedException from the min check.
		/// </summary>
		private static DRect ParseCoordinatesTypeContainerAsRect(XElement elm)
		{
			DPoint[] dPointArray = ParseCoordinatesTypeContainer(elm, 2, 2);
			return new DRect(dPointArray[0], dPointArray[1]);
		}

		public static DPoint ParsePointTypeAsDPoint(XElement elm)
		{
			return ParseCoordinatesTypeContainer(elm);
		}

		public static Point ParsePointType(XElement elm, CoordSys csys)
		{
			// The point keeps the resolved coordinate system; ParsePointTypeAsDPoint drops it.
			return new Point(ParseSrsName(elm, csys), ParseCoordinatesTypeContainer(elm));
		}

		public static DRect ParseEnvelopeAsDRect(XElement elm)
		{
			return ParseCoordinatesTypeContainerAsRect(elm);
		}

		/// <summary>
		/// After the rectangle's corners are written into the first four slots, the fifth slot
		/// repeats the first corner so the linear ring closes on itself.
		/// </summary>
		public static Ring ParseEnvelopeAsRing(XElement elm, CoordSys csys)
		{
			CoordSys csysFromGML = ParseSrsName(elm, csys);
			DRect rect = ParseEnvelopeAsDRect(elm);
			DPoint[] dPointArray = new DPoint[5];
			rect.GetCornersOfRect(dPointArray);
			dPointArray[4] = dPointArray[0];
			return new Ring(csysFromGML, CurveSegmentType.Linear, dPointArray);
		}

		public static Envelope ParseEnvelope(XElement elm, CoordSys csys)
		{
			// Same as ParseBox; both read two corner points and the element's srsName.
			return new Envelope(ParseSrsName(elm, csys), ParseCoordinatesTypeContainerAsRect(elm));
		}

		public static DRect ParseBoxAsDRect(XElement elm)
		{
			return ParseCoordinatesTypeContainerAsRect(elm);
		}

		public static Envelope ParseBox(XElement elm, CoordSys csys)
		{
			return new Envelope(ParseSrsName(elm, csys), ParseCoordinatesTypeContainerAsRect(elm));
		}

		/// <summary>
		/// Returns an all-zero rectangle when elm is null or has no Envelope child in elm's own
		/// namespace.
		/// </summary>
		public static DRect ParseBoundedByAsDRect(XElement elm)
		{
			DRect rect = new DRect(0.0, 0.0, 0.0, 0.0);
			if (elm != null)
			{
				XElement innerElm = elm.Element(elm.Name.Namespace + "Envelope");
				if (innerElm != null)
					rect = ParseEnvelopeAsDRect(innerElm);
			}
			return rect;
		}

		/// <summary>
		/// Unlike ParseBoundedByAsDRect this returns null when there is no Envelope. A null csys is
		/// passed, so the envelope's srsName or the WGS84 default decides the coordinate system.
		/// </summary>
		public static Envelope ParseBoundedBy(XElement elm)
		{
			Envelope envelope = null;
			if (elm != null)
			{
				XElement innerElm = elm.Element(elm.Name.Namespace + "Envelope");
				if (innerElm != null)
					envelope = ParseEnvelope(innerElm, null);
			}
			return envelope;
		}

		/// <summary>
		/// The Envelope child is looked up in the GML namespace, whatever elm's namespace is. The
		/// coordinate system comes from the Envelope's srsName, not from elm. A null elm throws on
		/// the first line.
		/// </summary>
		public static Rectangle ParseRectangle(XElement elm, CoordSys csys)
		{
			XElement envElm = elm.Element(XName.Get("Envelope", GmlUtilities.GML_NAMESPACE_URI));
			CoordSys csysFromGML = ParseSrsName(envElm, csys);
			DRect rect = ParseEnvelopeAsDRect(envElm);
			return new Rectangle(csysFromGML, rect);
		}

		public static MultiCurve ParseLine(XElement elm, CoordSys csys)
		{
			CoordSys csysFromGML = ParseSrsName(elm, csys);
			// The two points are parsed from the StartPoint and EndPoint children.
			DPoint p1 = ParsePointTypeAsDPoint(elm.Element(elm.Name.Namespace + "StartPoint"));
			DPoint p2 = ParsePointTypeAsDPoint(elm.Element(elm.Name.Namespace + "EndPoint"));
			return MultiCurve.CreateLine(csysFromGML, p1, p2);
		}

		/// <summary>
		/// A null elm yields meters, but a present element without uom throws XmlException.
		/// </summary>
		private static DistanceUnit ParseUom(XElement elm)
		{
			DistanceUnit distUnit = DistanceUnit.Meter;
			if (elm != null)
			{
				string uom = GetAttrValue(elm, "uom");
				if (uom == null)
					throw new XmlException("TeltaTro.Persistence.MissingRequiredUomAttribute<" + elm.Name.LocalName + ">uom");
				// The uom attribute is expected to have the form "teltatro:<a> <unit>". The unit
				// name is the second space-separated word after the first colon. Any other prefix
				// raises NotSupportedException. A null elm yields meters.
				string[] artifacts = uom.Split(':');
				string namespaceName = artifacts[0];
				if (namespaceName == "teltatro")
					distUnit = DistanceUnitMap.GetDistanceUnit(artifacts[1].Split(' ')[1]);
				else
					throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Persistence.MissingRequiredUomAttribute"));
			}
			return distUnit;
		}

		/// <summary>
		/// A null element gives 0. XmlConvert uses the invariant XML format, so "1,5" or empty text
		/// throws FormatException.
		/// </summary>
		public static double ParseLengthTypeAsValue(XElement elm)
		{
			double val = 0.0;
			if (elm != null)
				val = XmlConvert.ToDouble(elm.Value);
			return val;
		}

		/// <summary>
		/// The unit is read first, so a missing uom throws before the value is parsed, while a null
		/// element yields 0 meters.
		/// </summary>
		public static Distance ParseLengthType(XElement elm)
		{
			DistanceUnit unit = ParseUom(elm);
			return new Distance(ParseLengthTypeAsValue(elm), unit);
		}

		/// <summary>
		/// The rectangle and its coordinate system come from the GML Envelope child. The corner
		/// radius comes from a CornerRadius child in elm's namespace and needs a uom.
		/// </summary>
		public static RoundedRectangle ParseRoundedRect(XElement elm, CoordSys csys)
		{
			XElement envElm = elm.Element(XName.Get("Envelope", GmlUtilities.GML_NAMESPACE_URI));
			CoordSys csysFromGML = ParseSrsName(envElm, csys);
			DRect rect = ParseEnvelopeAsDRect(envElm);
			Distance distance = ParseLengthType(elm.Element(elm.Name.Namespace + "CornerRadius"));
			// Earth coordinate systems measure the radius as spherical distance and all others as
			// Cartesian.
			DistanceType type = csysFromGML.Type != CoordSysType.Earth ? DistanceType.Cartesian : DistanceType.Spherical;
			return new RoundedRectangle(csysFromGML, rect, distance.Value, distance.Unit, type);
		}

		public static Ellipse ParseEllipse(XElement elm, CoordSys csys)
		{
			XElement envElm = elm.Element(XName.Get("Envelope", GmlUtilities.GML_NAMESPACE_URI));
			CoordSys csysFromGML = ParseSrsName(envElm, csys);
			DRect dRect = ParseEnvelopeAsDRect(envElm);
			return new Ellipse(csysFromGML, dRect);
		}

		/// <summary>
		/// The bounds come from the GML Envelope child. The angles use the length parser as plain
		/// numbers, with no uom check, and a missing angle child gives 0.
		/// </summary>
		public static LegacyArc ParseArc(XElement elm, CoordSys csys)
		{
			XElement envElm = elm.Element(XName.Get("Envelope", GmlUtilities.GML_NAMESPACE_URI));
			CoordSys csysFromGML = ParseSrsName(envElm, csys);
			DRect dRect = ParseEnvelopeAsDRect(envElm);
			// The angles are read from the StartAngle and EndAngle children.
			double beginAngle = ParseLengthTypeAsValue(elm.Element(elm.Name.Namespace + "StartAngle"));
			double endAngle = ParseLengthTypeAsValue(elm.Element(elm.Name.Namespace + "EndAngle"));
			return new LegacyArc(csysFromGML, dRect, beginAngle, endAngle);
		}

		/// <summary>
		/// Walks two levels: each member child of elm, then each child of that member. Every
		/// grandchild is parsed as a point whatever its name, and points are appended in document
		/// order.
		/// </summary>
		private static void ParsePointArrayPropertyType(XElement elm, IList dPointList)
		{
			if (elm != null)
			{
				foreach (XElement pointMemberElm in elm.Elements())
				{
					foreach (XElement ptElm in pointMemberElm.Elements())
					{
						dPointList.Add(ParsePointTypeAsDPoint(ptElm));
					}
				}
			}
		}

		private static DPoint[] ParsePointArrayPropertyType(XElement elm)
		{
			ArrayList dPointList = new System.Collections.ArrayList();
			ParsePointArrayPropertyType(elm, dPointList);
			DPoint[] retVal = new DPoint[dPointList.Count];
			dPointList.CopyTo(retVal);
			return retVal;
		}

		/// <summary>
		/// Reads the point members directly under the MultiPoint element elm.
		/// </summary>
		private static void ParseMultiPoint(XElement elm, IList dPointList, CoordSys csys)
		{
			// Points are appended to the caller's list, so nested MultiPoints in a MultiGeometry
			// all feed one point list.
			if (dPointList == null)
				throw new ArgumentNullException("dPointList");

                ParseSrsName(elm, csys);

			ParsePointArrayPropertyType(elm, dPointList);
		}

		/// <summary>
		/// Returns null instead of an empty MultiPoint when no points are found.
		/// </summary>
		public static MultiPoint ParseMultiPoint(XElement elm, CoordSys csys)
		{
			ArrayList dPointList = new ArrayList();

			CoordSys csysFromGML = ParseSrsName(elm, csys);

			ParseMultiPoint(elm, dPointList, csysFromGML);
			MultiPoint mpoint = null;
			if (dPointList.Count != 0)
			{
				DPoint[] pointArray = new DPoint[dPointList.Count];
				dPointList.CopyTo(pointArray);
				mpoint = new MultiPoint(csysFromGML, pointArray);
			}
			return mpoint;
		}

		/// <summary>
		/// The segment takes the caller's coordinate system without reading srsName, and needs at
		/// least two points.
		/// </summary>
		public static LineString ParseLineStringSegment(XElement elm, CoordSys csys)
		{
			return new LineString(csys, ParseCoordinatesTypeContainer(elm, 2));
		}

		/// <summary>
		/// Each grandchild of elm (segment elements inside the segment-list children) is parsed as
		/// a line-string segment and appended in document order.
		/// </summary>
		private static void ParseCurve(XElement elm, IList segmentList, CoordSys csys)
		{
			if (segmentList == null)
				throw new ArgumentNullException("segmentList");

			if (elm != null)
			{
				foreach (XElement segmentListElm in elm.Elements())
				{
					foreach (XElement lsSegElm in segmentListElm.Elements())
					{
						LineString ls = ParseLineStringSegment(lsSegElm, csys);
						segmentList.Add(ls);
					}
				}
			}
		}

		/// <summary>
		/// Returns null when no segments are found, and callers skip null curves.
		/// </summary>
		public static Curve ParseCurve(XElement elm, CoordSys csys)
		{
			CoordSys csysFromGML = ParseSrsName(elm, csys);
			ArrayList lineStrList = new ArrayList();
			ParseCurve(elm, lineStrList, csysFromGML);
			Curve curve = null;
			if (lineStrList.Count != 0)
			{
				CurveSegment[] lineStrArray = new CurveSegment[lineStrList.Count];
				lineStrList.CopyTo(lineStrArray);
				curve = new Curve(csysFromGML, lineStrArray);
			}
			return curve;
		}


		public static Curve ParseLineString(XElement elm, CoordSys csys)
		{
			// At least two points are required; fewer raise NotSupportedException from the
			// coordinate reader.
			return new Curve(ParseSrsName(elm, csys), CurveSegmentType.Linear, ParseCoordinatesTypeContainer(elm, 2));
		}

		/// <summary>
		/// Children whose name contains "LineString" are read as linear curves and all others as
		/// segmented curves. Curves that came back null, having no segments, are left out.
		/// </summary>
		private static void ParseMultiCurve(XElement elm, IList curveList, CoordSys csys)
		{
			if (curveList == null)
				throw new ArgumentNullException("curveList");

			if (elm != null)
			{
				IEnumerable<XElement> curveElms = elm.Elements();
				foreach (XElement curveMemberElm in curveElms)
				{
					foreach (XElement curveElm in curveMemberElm.Elements())
					{
						Curve curve = null;
						if (curveElm.Name.LocalName.Contains("LineString"))
							curve = ParseLineString(curveElm, csys);
						else
							curve = ParseCurve(curveElm, csys);
						if (curve != null)
							curveList.Add(curve);
					}
				}
			}
		}

		/// <summary>
		/// Returns null when no member curve was parsed.
		/// </summary>
		public static MultiCurve ParseMultiCurve(XElement elm, CoordSys csys)
		{
			ArrayList curveList = new ArrayList();
			CoordSys csysFromGML = ParseSrsName(elm, csys);
			ParseMultiCurve(elm, curveList, csysFromGML);
			MultiCurve mcurve = null;
			if (curveList.Count != 0)
			{
				Curve[] curveArray = new Curve[curveList.Count];
				curveList.CopyTo(curveArray);
				mcurve = new MultiCurve(csysFromGML, curveArray);
			}
			return mcurve;
		}

		/// <summary>
		/// Only lineStringMember children are read, and only their LineString child; other children
		/// of elm are ignored.
		/// </summary>
		private static void ParseMultiLineString(XElement elm, IList curveList, CoordSys csys)
		{
			if (curveList == null)
				throw new ArgumentNullException("curveList");

			if (elm != null)
			{
				foreach (XElement curveMemberElm in elm.Elements(elm.Name.Namespace + "lineStringMember"))
				{
					XElement curveElm = curveMemberElm.Element(curveMemberElm.Name.Namespace + "LineString");
					curveList.Add(ParseLineString(curveElm, csys));
				}
			}
		}

		public static MultiCurve ParseMultiLineString(XElement elm, CoordSys csys)
		{
			ArrayList curveList = new ArrayList();
			CoordSys csysFromGML = ParseSrsName(elm, csys);
			ParseMultiLineString(elm, curveList, csysFromGML);
			MultiCurve curve = null;
			if (curveList.Count != 0)
			{
				Curve[] curveArray = new Curve[curveList.Count];
				curveList.CopyTo(curveArray);
				curve = new MultiCurve(csysFromGML, curveArray);
			}
			return curve;
		}

		/// <summary>
		/// Parses the XML element &lt;LinearRing&gt; into a Mi ring.
		/// </summary>
		/// <param name="elm"></param>
		/// <param name="csys"></param>
		/// <returns></returns>
		public static Ring ParseLinearRing(XElement elm, CoordSys csys)
		{
			// Four points is the smallest closed ring: three distinct corners plus the repeated
			// first point.
			return new Ring(csys, CurveSegmentType.Linear, ParseCoordinatesTypeContainer(elm, 4));
		}

		/// <summary>
		/// Parses the XML element &lt;Ring&gt; into a MI ring.
		/// </summary>
		/// <param name="elm"></param>
		/// <param name="csys"></param>
		/// <returns></returns>
		public static Ring ParseRing(XElement elm, CoordSys csys)
		{
			// The segments of every Curve under each child of elm are gathered into one list, so
			// together they form the boundary of a single ring.
			CoordSys csysFromGML = ParseSrsName(elm, csys);
			ArrayList lineStrList = new ArrayList();

			if (elm != null)
			{
				foreach (XElement elm1 in elm.Elements())
				{
					foreach (XElement curveMemberElm in elm1.Elements(elm1.Name.Namespace + "Curve"))
					{
						ParseCurve(curveMemberElm, lineStrList, csysFromGML);
					}
				}
			}

			Ring ring = null;
			if (lineStrList.Count != 0)
			{
				CurveSegment[] segmentArray = new CurveSegment[lineStrList.Count];
				lineStrList.CopyTo(segmentArray);
				ring = new Ring(csysFromGML, segmentArray);
			}
			// Null when no segments were found; callers check for null before adding.
			return ring;
		}

		/// <summary>
		/// Descendants() finds rings at any depth, so every LinearRing or Ring below elm becomes
		/// its own entry in document order. "LinearRing" is tested before "Ring" because the latter
		/// is a substring of the former.
		/// </summary>
		private static void ParsePolygon(XElement elm, IList ringList, CoordSys csys)
		{
			if (ringList == null)
				throw new ArgumentNullException("ringList");

			if (elm != null)
			{
				CoordSys gmlCsys = ParseSrsName(elm, csys);
				Ring ring = null;
				foreach (XElement descendant in elm.Descendants())
				{
					//One of LinearRing, ring
					if (descendant.Name.LocalName.Contains("LinearRing"))
						ring = ParseLinearRing(descendant, gmlCsys);
					else if (descendant.Name.LocalName.Contains("Ring"))
						ring = ParseRing(descendant, gmlCsys);
					else
						continue;

					if (ring != null)
						ringList.Add(ring);
				}
			}
		}

		/// <summary>
		/// Returns null rather than an empty array when no ring is found.
		/// </summary>
		public static Ring[] ParsePolygonAsRings(XElement elm, CoordSys csys)
		{
			ArrayList ringList = new ArrayList();
			ParsePolygon(elm, ringList, csys);
			Ring[] ringArray = null;
			if (ringList.Count != 0)
			{
				ringArray = new Ring[ringList.Count];
				ringList.CopyTo(ringArray);
			}

			return ringArray;
		}

		public static Polygon ParsePolygon(XElement elm, CoordSys csys)
		{
			CoordSys gmlCsys = ParseSrsName(elm, csys);
			Ring[] ringArray = ParsePolygonAsRings(elm, gmlCsys);
			Polygon pg = null;
			if (ringArray.Length != 0)
			{
				// The first ring found is the outer boundary and the rest are holes. For example,
				// three rings give ringArray[0] as the exterior and two inner rings.
				if (ringArray.Length == 1)
				{
					pg = new Polygon(gmlCsys, ringArray[0]);
				}
				else
				{
					Ring[] inners = new Ring[ringArray.Length - 1];
					Array.Copy(ringArray, 1, inners, 0, ringArray.Length - 1);
					pg = new Polygon(gmlCsys, ringArray[0], inners);
				}
			}
			return pg;
		}

		/// <summary>
		/// Each grandchild of elm is parsed as a polygon. The rings of all polygons go into one
		/// flat list, so the polygon each ring came from is not recorded.
		/// </summary>
		private static void ParseMultiSurface(XElement elm, IList ringList, CoordSys csys)
		{
			if (ringList == null)
				throw new ArgumentNullException("ringList");

			if (elm != null)
			{
				CoordSys gmlCsys = ParseSrsName(elm, csys);
				var elements = elm.Elements();
				foreach (XElement surfaceMemberElm in elements)
				{
					foreach (XElement surfaceElm in surfaceMemberElm.Elements())
					{
						ParsePolygon(surfaceElm, ringList, gmlCsys);
					}
				}
			}
		}

		/// <summary>
		/// The GML MultiSurface element has at least one surfaceMember element 
		/// ur surfaceMembers element that contain a gml:Polygon.
		/// </summary>
		/// <param name="elm"></param>
		/// <param name="csys"></param>
		/// <returns></returns>
		public static MultiPolygon ParseMultiSurface(XElement elm, CoordSys csys)
		{
			ArrayList ringList = new ArrayList();
			CoordSys gmlCsys = ParseSrsName(elm, csys);
			ParseMultiSurface(elm, ringList, gmlCsys);
			MultiPolygon mPolygon = null;
			if (ringList.Count != 0)
			{
				Ring[] ringArray = new Ring[ringList.Count];
				ringList.CopyTo(ringArray);
				mPolygon = new MultiPolygon(gmlCsys, ringArray);
			}
			return mPolygon;
		}

		private static void ParseMultiPolygon(XElement elm, IList ringList, CoordSys csys)
		{
			if (ringList == null)
				throw new ArgumentNullException("ringList");

			if (elm != null)
			{
				CoordSys gmlCsys = ParseSrsName(elm, csys);
				// The test uses Contains, so a MultiPolygon element also takes this branch.
				// ParsePolygon's descendant scan then collects the rings of every member polygon.
				if (elm.Name.LocalName.Contains("Polygon"))
				{
					ParsePolygon(elm, ringList, gmlCsys);
					return;
				}
				else
				{
					// This path is reached only for names without "Polygon". It reads
					// polygonMember/Polygon pairs in elm's own namespace.
					foreach (XElement polygonMemberElm in elm.Elements(elm.Name.Namespace + "polygonMember"))
					{
						foreach (XElement polygonElm in polygonMemberElm.Elements(polygonMemberElm.Name.Namespace + "Polygon"))
						{
							ParsePolygon(polygonElm, ringList, gmlCsys);
						}
					}
                }	
            }
		}

		public static MultiPolygon ParseMultiPolygon(XElement elm, CoordSys csys)
		{
			ArrayList ringList = new ArrayList();
			CoordSys gmlCsys = ParseSrsName(elm, csys);
			ParseMultiPolygon(elm, ringList, gmlCsys);
			MultiPolygon mPolygon = null;
			if (ringList.Count != 0)
			{
				Ring[] ringArray = new Ring[ringList.Count];
				ringList.CopyTo(ringArray);
				mPolygon = new MultiPolygon(gmlCsys, ringArray);
			}
			return mPolygon;
		}

		/// <summary>
		/// Points, curves and rings go into three caller-owned lists that nested MultiGeometry
		/// calls share. Member containers are matched by Contains, so "geometryMembers" must be
		/// tested before its substring "geometryMember". Children with other names are ignored.
		/// </summary>
		private static void ParseMultiGeometry(XElement elm, IList dPointList, IList curveList, IList ringList, CoordSys csys)
		{
			if (dPointList == null)
				throw new ArgumentNullException("dPointList");

			if (curveList == null)
				throw new ArgumentNullException("curveList");

			if (ringList == null)
				throw new ArgumentNullException("ringList");

			if (elm != null)
			{
				CoordSys gmlCsys = ParseSrsName(elm, csys);
				foreach (XElement geomsMembersElm in elm.Elements())
				{
					if (geomsMembersElm.Name.LocalName.Contains("geometryMembers"))
					{
						foreach (XElement geomElm in geomsMembersElm.Elements())
						{
							// Geometry children are matched by exact local name, and an
							// unsupported one throws XmlException naming the MultiGeometry
							// element.
							switch (geomElm.Name.LocalName)
							{
								case "Point":
									{
										// Points are added as bare coordinates, so their own
										// srsName is not read.
										dPointList.Add(ParsePointTypeAsDPoint(geomElm));
										break;
									}
								case "MultiPoint":
									{
										ParseMultiPoint(geomElm, dPointList, gmlCsys);
										break;
									}
								case "Curve":
									{
										Curve curve = ParseCurve(geomElm, gmlCsys);
										if (curve != null)
											curveList.Add(curve);
										break;
									}
								case "MultiCurve":
									{
										ParseMultiCurve(geomElm, curveList, gmlCsys);
										break;
									}
								case "Envelope":
									{
										ringList.Add(ParseEnvelopeAsRing(geomElm, gmlCsys));
										break;
									}
								case "LinearRing":
									{
										ringList.Add(ParseLinearRing(geomElm, gmlCsys));
										break;
									}
								case "Ring":
									{
										Ring ring = ParseRing(geomElm, gmlCsys);
										if (ring != null)
											ringList.Add(ring);
										break;
									}
								case "Polygon":
									{
										ParsePolygon(geomElm, ringList, gmlCsys);
										break;
									}
								case "MultiSurface":
									{
										ParseMultiSurface(geomElm, ringList, gmlCsys);
										break;
									}
								case "MultiGeometry":
									{
										ParseMultiGeometry(geomElm, dPointList, curveList, ringList, gmlCsys);
										break;
									}
								default:
									{
										throw new XmlException(elm.Name.LocalName + ": geometry");
									}
							}
						}
					}
					else if (geomsMembersElm.Name.LocalName.Contains("geometryMember"))
					{
						foreach (XElement geomElm in geomsMembersElm.Elements())
						{
							switch (geomElm.Name.LocalName)
							{
								case "Point":
									{
										dPointList.Add(ParsePointTypeAsDPoint(geomElm));
										break;
									}
								case "MultiPoint":
									{
										ParseMultiPoint(geomElm, dPointList, gmlCsys);
										break;
									}
								case "LineString":
									{
										curveList.Add(ParseLineString(geomElm, gmlCsys));
										break;
									}
								case "MultiLineString":
									{
										ParseMultiLineString(geomElm, curveList, gmlCsys);
										break;
									}
								case "LinearRing":
									{
										ringList.Add(ParseLinearRing(geomElm, gmlCsys));
										break;
									}
								case "Polygon":
									{
										ParsePolygon(geomElm, ringList, gmlCsys);
										break;
									}
								case "MultiPolygon":
									{
										ParseMultiPolygon(geomElm, ringList, gmlCsys);
										break;
									}
								case "MultiGeometry":
									{
										ParseMultiGeometry(geomElm, dPointList, curveList, ringList, gmlCsys);
										break;
									}
								default:
									{
										throw new XmlException(elm.Name.LocalName + ": geometry");
									}
							}
						}
					}
					else if (geomsMembersElm.Name.LocalName.Contains("lineStringMember"))
					{
						// The LineString is looked up in the member's own namespace.
						curveList.Add(ParseLineString(geomsMembersElm.Element(geomsMembersElm.Name.Namespace + "LineString"), gmlCsys));
					}
					else if (geomsMembersElm.Name.LocalName.Contains("pointMember") || geomsMembersElm.Name.LocalName.Contains("pointMembers"))
					{
						// Every child of a point member element is parsed as a point.
						foreach (XElement ptElm in geomsMembersElm.Elements())
							dPointList.Add(ParsePointTypeAsDPoint(ptElm));
					}
					else if (geomsMembersElm.Name.LocalName.Contains("polygonMember"))
					{
						XElement surface = geomsMembersElm.Element(geomsMembersElm.Name.Namespace + "Polygon");
						ParsePolygon(surface, ringList, gmlCsys);
					}
				}
			}
		}

		/// <summary>
		/// Parses MultiGeometry
		/// </summary>
		/// <param name="elm"></param>
		/// <param name="csys"></param>
		/// <returns></returns>
		public static FeatureGeometryCollection ParseMultiGeometry(XElement elm, CoordSys csys)
		{
			ArrayList dPointList = new ArrayList();
			ArrayList curveList = new ArrayList();
			ArrayList ringList = new ArrayList();
			CoordSys gmlCsys = ParseSrsName(elm, csys);
			ParseMultiGeometry(elm, dPointList, curveList, ringList, gmlCsys);
			ArrayList geomList = new ArrayList();

			if (dPointList.Count != 0)
			{
				DPoint[] pointArray = new DPoint[dPointList.Count];
				dPointList.CopyTo(pointArray);
				geomList.Add(new MultiPoint(gmlCsys, pointArray));
			}

			if (curveList.Count != 0)
			{
				Curve[] curveArray = new Curve[curveList.Count];
				curveList.CopyTo(curveArray);
				geomList.Add(new MultiCurve(gmlCsys, curveArray));
			}

			if (ringList.Count != 0)
			{
				Ring[] ringArray = new Ring[ringList.Count];
				ringList.CopyTo(ringArray);
				geomList.Add(new MultiPolygon(gmlCsys, ringArray));
			}

			FeatureGeometryCollection featgeomCol = null;
			if (geomList.Count != 0)
			{
				FeatureGeometry[] featGeomArray = new FeatureGeometry[geomList.Count];
				geomList.CopyTo(featGeomArray);
				featgeomCol = new FeatureGeometryCollection(gmlCsys, featGeomArray);
			}
			return featgeomCol;
		}

		/// <summary>
		/// Dispatches on the exact local name with a null csys, so each element's srsName or the
		/// WGS84 default decides its coordinate system. A null elm returns null, and an unknown
		/// name throws NotSupportedException.
		/// </summary>
		public static FeatureGeometry ParseGeometry(XElement elm)
		{
			FeatureGeometry fg = null;
			if (elm != null)
			{
				switch (elm.Name.LocalName)
				{
					case "Point":
						{
							fg = ParsePointType(elm, null);
							break;
						}
					case "Rectangle":
						{
							fg = ParseRectangle(elm, null);
							break;
						}
					case "Line":
						{
							fg = ParseLine(elm, null);
							break;
						}
					case "MultiPoint":
						{
							fg = ParseMultiPoint(elm, null);
							break;
						}
					case "MultiCurve":
						{
							fg = ParseMultiCurve(elm, null);
							break;
						}
					case "MultiSurface":
						{
							fg = ParseMultiSurface(elm, null);
							break;
						}
					case "MultiGeometry":
						{
							fg = ParseMultiGeometry(elm, null);
							break;
						}
					case "Ellipse":
						{
							fg = ParseEllipse(elm, null);
							break;
						}
					case "RoundedRect":
						{
							fg = ParseRoundedRect(elm, null);
							break;
						}
					case "Arc":
						{
							fg = ParseArc(elm, null);
							break;
						}
					case "MultiPolygon":
						{
							fg = ParseMultiPolygon(elm, null);
							break;
						}
					case "Polygon":
						{
							// A single Polygon element is routed through the MultiPolygon parser,
							// so it comes back as a MultiPolygon.
							fg = ParseMultiPolygon(elm, null);
							break;
						}
					case "MultiLineString":
						{
							fg = ParseMultiLineString(elm, null);
							break;
						}
					default:
						{
							throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Data.GeometryTypeExpected"));
						}
				}
			}
			return fg;
		}

		/// <summary>
		/// The attribute is looked up without a namespace. Null is returned when elm is null or the
		/// attribute is absent; only a null attName throws.
		/// </summary>
		private static string GetAttrValue(XElement elm, string attName)
		{
			if (attName == null)
				throw new ArgumentNullException("attName");

			string retVal = null;
			if (elm != null)
			{
				XAttribute att = elm.Attribute(attName);
				if (att != null)
				{
					retVal = att.Value;
					if (attName == "srsName")
					{
						// srsName is reduced to its last token after a colon or hash and prefixed
						// with "EPSG:", so "urn:ogc:def:crs:EPSG::4326" and "EPSG:4326" both become
						// "EPSG:4326". A value with neither is kept whole after the prefix.
						String[] attArtifacts = retVal.Split(':', '#');
						retVal = "EPSG:" + attArtifacts[attArtifacts.Length - 1];
					}
                }
			}
			return retVal;
		}
	}
}
