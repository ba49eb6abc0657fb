/*
 * Serializes isochrone and isodistance requests into the routing request XML envelope. Each class
 * wraps one XmlTextWriter. Write emits, in order: the declaration, the doctype, a
 * RoutingRequestEnvelope with a Locale attribute, and an IsoRequest holding the definitions, the
 * algorithm constraints and the response constraints. CommonXMLWriter writes points, units, costs
 * and distances. The two classes have the same structure. They differ in each definition's unit
 * (time or linear) and in the constraint overrides: ambient speeds for isochrones, propagation
 * factors for isodistances. Callers run Write once and then Close.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Globalization;
using TeltaTro.Geometry;

#region Namespace Documentation
namespace TeltaTro.Routing.Xml
{
#endregion
	/// <summary>
	/// Writes Isochrone Requests to a stream/file in an XML format.
	/// </summary>
	public class IsoChroneXMLWriter
	{
		private readonly XmlTextWriter _writer;
		/// <summary>
		/// The culture name with hyphens turned into underscores, for example "en-US" becomes
		/// "en_US". It is static readonly, so it is captured once per type, and later culture
		/// changes are not picked up.
		/// </summary>
		private static readonly string LOCALE_STRING = CultureInfo.CurrentCulture.Name.Replace("-","_");

		#region Constructors and Destructor

		/// <summary>
		/// Stream output is encoded as UTF-8.
		/// </summary>
		internal IsoChroneXMLWriter(Stream outputStream):this(new XmlTextWriter(outputStream,System.Text.Encoding.UTF8))
		{			
		}
		
		internal IsoChroneXMLWriter(TextWriter writer):this(new XmlTextWriter(writer))
		{			
		}

		/// <summary>
		/// A null encoding makes XmlTextWriter write the file as UTF-8.
		/// </summary>
		internal IsoChroneXMLWriter(string filename): this(new XmlTextWriter(filename,null))
		{			
		}

		private IsoChroneXMLWriter(XmlTextWriter writer)
		{
			_writer = writer;	
			// No indentation, so the request is written as one unbroken line.
			_writer.Formatting = Formatting.None;
		}
		#endregion

		internal void Close()
		{
			// Flushing before Close makes sure buffered output reaches the underlying stream or
			// file.
			_writer.Flush();
			_writer.Close();
		}

		internal void Write(IsoChroneRequest req)
		{
			// Passing true writes standalone="yes" in the XML declaration.
			_writer.WriteStartDocument(true);
			_writer.WriteDocType("RoutingRequestEnvelope",null,"MI_XML_Protocol_RoutingRequestAndResponseEnvelope_3_2.dtd",null);

			// <RoutingRequestEnvelope Locale = "CultureInfo.CurrentCulture.Name">

			_writer.WriteStartElement("RoutingRequestEnvelope");
			_writer.WriteStartAttribute("Locale",null);
			_writer.WriteString(LOCALE_STRING);
			_writer.WriteEndAttribute();    // Locale

			// <IsoRequest>

			_writer.WriteStartElement("IsoRequest");

			// Children must appear in this order: definitions, then constraints, then response
			// constraints.
			WriteIsoDefinitions(req.Definitions);
			WriteAlgorithmConstraints(req.IsogramPreferences,req.IsoChronePreferences);
			CommonXMLWriter.WriteIsoResponseConstraints(_writer,req.IsogramPreferences);			

			_writer.WriteEndElement();	// IsoRequest
			_writer.WriteEndElement();  // RoutingRequestEnvelope

			// Closes any elements that are still open and ends the document.
			_writer.WriteEndDocument();
		}

		internal void WriteIsoDefinition(IsoChroneDefinition def)
		{
			// <IsoDefinition>
			_writer.WriteStartElement("IsoDefinition");

			// <StartPoint>
			_writer.WriteStartElement("StartPoint");
			CommonXMLWriter.WritePoint(_writer,def.StartPoint);
			_writer.WriteEndElement();

			// The time unit and costs follow StartPoint inside the same IsoDefinition.
			CommonXMLWriter.WriteTimeUnit(_writer,def.TimeUnit);
			CommonXMLWriter.WriteIsoCosts(_writer,def.Costs);
			
			_writer.WriteEndElement();	// IsoDefinition
		}

		internal void WriteIsoDefinitions(IsoChroneDefinitionList definitions)
		{
			// Writes one IsoDefinition element per entry, in list order. An empty list writes
			// none.
			foreach (IsoChroneDefinition def in definitions)
				WriteIsoDefinition(def);
		}
		
		internal void WriteAmbientSpeedOverride(AmbientSpeedOverride item)
		{
			// <OverrideAmbientSpeed>
			_writer.WriteStartElement("OverrideAmbientSpeed");

			CommonXMLWriter.WriteRoadType(_writer,item.RoadType);
			CommonXMLWriter.WriteVelocity(_writer,item.Velocity);

			// </OverrideAmbientSpeed>
			_writer.WriteEndElement();	
		}

		internal void WriteAmbientSpeedOverrideSet(AmbientSpeedOverrideList list)
		{
			// <OverrideAmbientSpeedSet>
			_writer.WriteStartElement("OverrideAmbientSpeedSet");
		
			foreach (AmbientSpeedOverride speedOverride in list)
				WriteAmbientSpeedOverride(speedOverride);

			_writer.WriteEndElement();
			//</OverrideAmbientSpeedSet>
		}

		internal void WriteAlgorithmConstraints(IsogramPreferences isogramPrefs, IsoChronePreferences isochronePrefs)
		{
			// <IsoConstraints>
			_writer.WriteStartElement("IsoConstraints");

			// <MajorRoadsOnly>
			_writer.WriteStartElement("MajorRoadsOnly");
			// Written as lower-case literals rather than through bool.ToString, which would give
			// "True" or "False".
			_writer.WriteString(isogramPrefs.MajorRoadsOnly ? "true" : "false");
			_writer.WriteEndElement();

			// When DefaultAmbientSpeed is null the element is left out entirely.
			// MaxOffRoadDistance and TimeOut, by contrast, are always written.
			if (isochronePrefs.DefaultAmbientSpeed != null)
			{
				// <DefaultAmbientSpeed>
				_writer.WriteStartElement("DefaultAmbientSpeed");
				CommonXMLWriter.WriteVelocity(_writer,isochronePrefs.DefaultAmbientSpeed);
				_writer.WriteEndElement();
			}

			// <OverrideAmbientSpeedSet>
			if (isochronePrefs.AmbientSpeedOverrides != null && isochronePrefs.AmbientSpeedOverrides.Count > 0)
				WriteAmbientSpeedOverrideSet(isochronePrefs.AmbientSpeedOverrides);

			// <MaxOffRoadDistance>
			_writer.WriteStartElement("MaxOffRoadDistance");
			CommonXMLWriter.WriteDistance(_writer,isogramPrefs.MaxOffRoadDistance);
			_writer.WriteEndElement();
			
			// <TimeOut>
			_writer.WriteStartElement("TimeOut");
			// Converts seconds to milliseconds, for example 30 becomes 30000. The multiplication
			// is int arithmetic, so values above 2147483 exceed int range and wrap in an unchecked
			// context.
			int timeoutInMillis = isogramPrefs.TimeOut * 1000;
			_writer.WriteString(timeoutInMillis.ToString());
			_writer.WriteEndElement();

			_writer.WriteEndElement();	// <IsoConstraints>
		}
	}

	/// <summary>
	/// Writes Isodistance Requests to a stream/file in an XML format.
	/// </summary>
	public class IsoDistanceXMLWriter
	{
		private readonly XmlTextWriter _writer;
		/// <summary>
		/// Same locale capture as the isochrone writer: hyphens become underscores, once per type.
		/// </summary>
		private static readonly string LOCALE_STRING = CultureInfo.CurrentCulture.Name.Replace("-","_");

		#region Constructors and Destructor

		/// <summary>
		/// UTF-8 for stream output, matching the isochrone writer.
		/// </summary>
		internal IsoDistanceXMLWriter(Stream outputStream):this(new XmlTextWriter(outputStream,System.Text.Encoding.UTF8))
		{			
		}
		
		internal IsoDistanceXMLWriter(TextWriter writer):this(new XmlTextWriter(writer))
		{			
		}

		internal IsoDistanceXMLWriter(string filename): this(new XmlTextWriter(filename,null))
		{			
		}

		private IsoDistanceXMLWriter(XmlTextWriter writer)
		{
			_writer = writer;	
			// Output without indentation.
			_writer.Formatting = Formatting.None;
		}
		#endregion

		internal void Close()
		{
			// Flush before Close so buffered output is not lost.
			_writer.Flush();
			_writer.Close();
		}

		internal void Write(IsoDistanceRequest req)
		{
			_writer.WriteStartDocument(true);
			// Uses the same doctype and envelope as the isochrone request. Only the contents of
			// IsoRequest differ.
			_writer.WriteDocType("RoutingRequestEnvelope",null,"MI_XML_Protocol_RoutingRequestAndResponseEnvelope_3_2.dtd",null);

			// <RoutingRequestEnvelope Locale = "CultureInfo.CurrentCulture.Name">

			_writer.WriteStartElement("RoutingRequestEnvelope");
			_writer.WriteStartAttribute("Locale",null);
			_writer.WriteString(LOCALE_STRING);
			_writer.WriteEndAttribute();    // Locale

			// <IsoRequest>

			_writer.WriteStartElement("IsoRequest");

			// Definitions, constraints and response constraints are written in the same order as
			// in the isochrone request.
			WriteIsoDefinitions(req.Definitions);
			WriteAlgorithmConstraints(req.IsogramPreferences,req.IsoDistancePreferences);
			CommonXMLWriter.WriteIsoResponseConstraints(_writer,req.IsogramPreferences);			

			_writer.WriteEndElement();	// IsoRequest
			_writer.WriteEndElement();  // RoutingRequestEnvelope

			_writer.WriteEndDocument();
		}

		internal void WriteIsoDefinition(IsoDistanceDefinition def)
		{
			// <IsoDefinition>
			_writer.WriteStartElement("IsoDefinition");

			// <StartPoint>
			_writer.WriteStartElement("StartPoint");
			CommonXMLWriter.WritePoint(_writer,def.StartPoint);
			_writer.WriteEndElement();

			// A linear distance unit takes the place of the isochrone's time unit.
			CommonXMLWriter.WriteLinearUnit(_writer,def.DistanceUnit);
			CommonXMLWriter.WriteIsoCosts(_writer,def.Costs);
			
			_writer.WriteEndElement();	// IsoDefinition
		}

		internal void WriteIsoDefinitions(IsoDistanceDefinitionList definitions)
		{
			// Writes one IsoDefinition per definition, in list order.
			foreach (IsoDistanceDefinition def in definitions)
				WriteIsoDefinition(def);
		}

		internal void WritePropagationFactorOverride(PropagationFactorOverride item)
		{
			// <OverridePropagationFactor>
			_writer.WriteStartElement("OverridePropagationFactor");

			// The road type comes before its PropagationFactor inside each override.
			CommonXMLWriter.WriteRoadType(_writer,item.RoadType);

			_writer.WriteStartElement("PropagationFactor");
			// Formatted with the invariant culture, so the decimal separator does not depend on the locale.
			_writer.WriteString(item.PropagationFactor.ToString(CultureInfo.InvariantCulture));
			_writer.WriteEndElement();

			// </OverridePropagationFactor>
			_writer.WriteEndElement();	
		}

		internal void WritePropagationFactorOverrideSet(PropagationFactorOverrideList list)
		{
			// <OverridePropagationFactorSet>
			_writer.WriteStartElement("OverridePropagationFactorSet");

			foreach (PropagationFactorOverride speedOverride in list)
				WritePropagationFactorOverride(speedOverride);

			_writer.WriteEndElement();
			// </OverridePropagationFactorSet>
		}

		internal void WriteAlgorithmConstraints(IsogramPreferences isogramPrefs, IsoDistancePreferences prefs)
		{
			// <IsoConstraints>
			_writer.WriteStartElement("IsoConstraints");

			// <MajorRoadsOnly>
			_writer.WriteStartElement("MajorRoadsOnly");
			// Lower-case boolean literals, as in the isochrone constraints.
			_writer.WriteString(isogramPrefs.MajorRoadsOnly ? "true" : "false");
			_writer.WriteEndElement();

			// <DefaultPropagationFactor>
			_writer.WriteStartElement("DefaultPropagationFactor");
			_writer.WriteStartElement("PropagationFactor");
			// The default factor is always written, nested inside PropagationFactor, and formatted
			// with the invariant culture.
			_writer.WriteString(prefs.DefaultPropagationFactor.ToString(CultureInfo.InvariantCulture));
			_writer.WriteEndElement();
			_writer.WriteEndElement();

			// <OverridePropagationFactorSet>
			if (prefs.PropagationFactorOverrides != null && prefs.PropagationFactorOverrides.Count > 0)
				WritePropagationFactorOverrideSet(prefs.PropagationFactorOverrides);

			// <MaxOffRoadDistance>
			_writer.WriteStartElement("MaxOffRoadDistance");
			// Always written, even when no overrides were added.
			CommonXMLWriter.WriteDistance(_writer,isogramPrefs.MaxOffRoadDistance);
			_writer.WriteEndElement();
			
			// <TimeOut>
			_writer.WriteStartElement("TimeOut");
			// Seconds times 1000 gives milliseconds, for example 5 becomes 5000. The result is
			// written as a plain integer.
			int timeoutInMillis = isogramPrefs.TimeOut * 1000;
			_writer.WriteString(timeoutInMillis.ToString());
			_writer.WriteEndElement();

			_writer.WriteEndElement();	// <IsoConstraints>
		}
	}
}
