using System;
using System.Xml;
using System.Xml.Linq;
using TeltaTro.Geometry;

namespace TeltaTro.Persistence
{
	/// <summary>
	/// Reads GML from an XmlReader: each method reads the element the reader stands on (the
	/// reader then stands after it) and parses it with <see cref="GmlReader2_0"/>.
	/// </summary>
	public sealed class GmlReader
	{
		private GmlReader()
		{
		}

		private static XElement ReadElement(XmlReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");
			if (reader.ReadState == ReadState.Initial)
				reader.Read();
			reader.MoveToContent();
			return (XElement)XNode.ReadFrom(reader);
		}

		public static Envelope ParseBoundedBy(XmlReader reader)
		{
			return GmlReader2_0.ParseBoundedBy(ReadElement(reader));
		}

		public static Envelope ParseEnvelope(XmlReader reader, CoordSys csys)
		{
			return GmlReader2_0.ParseEnvelope(ReadElement(reader), csys);
		}

		public static DRect ParseEnvelopeAsDRect(XmlReader reader)
		{
			return GmlReader2_0.ParseEnvelopeAsDRect(ReadElement(reader));
		}

		public static DPoint ParsePointTypeAsDPoint(XmlReader reader)
		{
			return GmlReader2_0.ParsePointTypeAsDPoint(ReadElement(reader));
		}

		public static FeatureGeometry ParseGeometry(XmlReader reader)
		{
			return GmlReader2_0.ParseGeometry(ReadElement(reader));
		}

		public static Envelope ParseBox(XmlReader reader, CoordSys csys)
		{
			return GmlReader2_0.ParseBox(ReadElement(reader), csys);
		}

		public static Curve ParseLineString(XmlReader reader, CoordSys csys)
		{
			return GmlReader2_0.ParseLineString(ReadElement(reader), csys);
		}

		public static Ring ParseLinearRing(XmlReader reader, CoordSys csys)
		{
			return GmlReader2_0.ParseLinearRing(ReadElement(reader), csys);
		}

		public static FeatureGeometryCollection ParseMultiGeometry(XmlReader reader, CoordSys csys)
		{
			return GmlReader2_0.ParseMultiGeometry(ReadElement(reader), csys);
		}

		public static MultiCurve ParseMultiLineString(XmlReader reader, CoordSys csys)
		{
			return GmlReader2_0.ParseMultiLineString(ReadElement(reader), csys);
		}

		public static MultiPoint ParseMultiPoint(XmlReader reader, CoordSys csys)
		{
			return GmlReader2_0.ParseMultiPoint(ReadElement(reader), csys);
		}

		public static MultiPolygon ParseMultiPolygon(XmlReader reader, CoordSys csys)
		{
			return GmlReader2_0.ParseMultiPolygon(ReadElement(reader), csys);
		}

		public static Point ParsePointType(XmlReader reader, CoordSys csys)
		{
			return GmlReader2_0.ParsePointType(ReadElement(reader), csys);
		}

		public static Polygon ParsePolygon(XmlReader reader, CoordSys csys)
		{
			return GmlReader2_0.ParsePolygon(ReadElement(reader), csys);
		}
	}

	/// <summary>
	/// The namespace URIs of workspace and GML documents.
	/// </summary>
	public sealed class WorkspacePersistenceString
	{
		private WorkspacePersistenceString()
		{
		}

		public const string MxpNamespace = WorkSpaceTags.nsMXPString;
		public const string GmlNamespace = WorkSpaceTags.nsGMLString;
		public const string XLinkNamespace = WorkSpaceTags.nsXLINKString;
		/// <summary>The namespace of xmlns declarations.</summary>
		public const string XmlNamespace = "http://www.w3.org/2000/xmlns/";
	}
}
