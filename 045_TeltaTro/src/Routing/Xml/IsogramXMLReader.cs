/*
 * Reads an isogram routing response from XML and turns it into an IsoResponse. The constructor
 * moves the reader onto the root element. Build then opens the envelope. If the service returned a
 * RoutingFaultResponse, Build throws RoutingException. Otherwise it enters IsoResponse and hands
 * off to ReadIsoResultSet, which loops over IsoResult elements and uses CommonXMLReader to parse
 * each one's MultiPolygon or MultiPoint geometry. Callers run Build and then Close.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Reflection;
using System.Resources;
using TeltaTro.Engine;
using TeltaTro.L10N;
using TeltaTro.Geometry;

#region Namespace Documentation
namespace TeltaTro.Routing.Xml
{
#endregion
	/// <summary>
	/// Builds an Isogram result set from an XML Routing Response.
	/// </summary>
	public class IsogramXMLReader
	{
		private readonly XmlTextReader _reader;

		#region Constructors and Destructor

		internal IsogramXMLReader(System.IO.Stream inputStream):this(new XmlTextReader(inputStream))
		{			
		}

		internal IsogramXMLReader(System.IO.TextReader reader):this(new XmlTextReader(reader))
		{			
		}

		private IsogramXMLReader(XmlTextReader reader)
		{
			_reader = reader;
			// With no resolver, external resources such as the DTD named in the document are not
			// fetched.
			_reader.XmlResolver = null;
			// Dropping whitespace nodes lets the Name comparisons below land on elements directly.
			_reader.WhitespaceHandling = WhitespaceHandling.None;
			// Skips the declaration and doctype so that the first ReadStartElement in Build opens
			// the envelope element.
			_reader.MoveToContent();
		}
		#endregion

		internal void Close()
		{
			_reader.Close();
		}

		internal IsoResponse Build()
		{
			_reader.ReadStartElement(); // RoutingResponseEnvelope
			
			if ("RoutingFaultResponse".Equals(_reader.Name))
			{
				_reader.ReadStartElement();
				string msg = _reader.ReadString();
				_reader.ReadEndElement();
				// The error code follows the message text. It is parsed with the current culture,
				// so non-numeric text throws a FormatException before the RoutingException is
				// raised.
				int code = Convert.ToInt32(_reader.ReadString(),CultureInfo.CurrentCulture);
				throw new RoutingException(msg,code);
			}

			_reader.ReadStartElement(); // IsoResponse

			IsoResultSet rs = ReadIsoResultSet();

			_reader.ReadEndElement();  // IsoResponse

			return new IsoResponse(rs);
		}

		internal IsoResultSet ReadIsoResultSet()
		{
			IsoResultSet results = new IsoResultSet();

			string tagValue = "";
			MultiPolygon mp = null;
			MultiPoint mpt = null;

			_reader.ReadStartElement(); // IsoResultSet

			while ("IsoResult".Equals(_reader.Name))
			{
				mp = null;
				mpt = null;

				// Each IsoResult must carry a Tag attribute. Without one, a RoutingException is
				// raised using a message from the route string resources.
				tagValue = _reader.GetAttribute("Tag");

				if (tagValue == null)
					throw new RoutingException(new ResourceManager("TeltaTro.Services.Resources.RouteStrings",
						Assembly.GetExecutingAssembly()).GetString("MissingIsoCostTag"));

				_reader.ReadStartElement();

				if ("MultiPolygon".Equals(_reader.Name))
				{
					mp = CommonXMLReader.ReadMultiPolygon(_reader);
				}

				// This check runs even after a MultiPolygon was read, because the reader now sits
				// on the element that follows it.
				if ("MultiPoint".Equals(_reader.Name))
				{
					mpt = CommonXMLReader.ReadMultiPoint(_reader);
				}

				_reader.ReadEndElement();

				IsoResult result = null;

				// When both geometries are present, the polygon wins.
				if (mp != null)
					result = new IsoResult(tagValue, mp);
				else if (mpt != null)
					result = new IsoResult(tagValue, mpt);

				results.Append(result);
			}

			_reader.ReadEndElement();  // IsoResultSet

			return results;
		}
	}
}
