/*
 * Turns OGC Filter XML, read forward-only from an XmlReader, into a tree of IFilter objects. Read
 * checks that the current element is in the OGC namespace and hands it to a per-element reader
 * chosen by its local name. Comparison and arithmetic readers recurse through ReadExpression,
 * And/Or/Not recurse back into Read, and spatial readers pair a PropertyName with a GML geometry
 * parsed by GmlReader. Each element reader consumes its element through the end tag, so a caller
 * can read the next sibling straight away. featureNameSpace is passed down every call as the
 * namespace for property names without a prefix; the class keeps no state between calls.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using TeltaTro.Persistence;

namespace TeltaTro.Wfs.Client {
	/// <summary>
	/// Reads OGC Filter elements to create TeltaTro.Wfs.IFilter implementations.
	/// </summary>
	public sealed class FilterReader {
		/// <summary>
		/// Namespace required of every filter, expression and FeatureId element; geometry elements
		/// are matched against the GML namespace written inline in ReadGeometry.
		/// </summary>
		const string OGC_NAMESPACE_URI = "http://www.opengis.net/ogc";

		/// <summary>
		/// Private and empty, so the class cannot be instantiated and is used only through its
		/// static readers.
		/// </summary>
		FilterReader() {}

		/// <summary>
		/// Reads the next OGC logical filter element from the specified XmlReader
		/// </summary>
		/// <param name="r">XmlReader where Read resets it position to the root node read</param>
		/// <returns>IFilter implementation read from reader</returns>
		public static IFilter Read ( XmlReader r ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			// Passing a null namespace means any PropertyName without a prefix in the filter makes
			// ReadPropertyName throw an XmlException.
			return Read ( r, null );
		}

		/// <summary>
		/// Reads an OGC Filter element from the specified XmlReader
		/// </summary>
		/// <param name="r">XmlReader where Read resets it position to the root node read</param>
		/// <param name="featureNameSpace">Default namespace for feature attribute properties</param>
		/// <returns>IFilter implementation read from reader</returns>
		public static IFilter Read ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			// Skips whitespace, comments and processing instructions so the namespace check and
			// the switch below look at the actual element, not at leading trivia.
			r.MoveToContent ();
			if ( OGC_NAMESPACE_URI.Equals ( r.NamespaceURI ) == false )
				throw new XmlException ( TeltaTro.Engine.Session.Current.Resources.GetString ( "TeltaTro.Wfs.UnexpectedElement", r.NamespaceURI, r.LocalName ) );

			// Only the local name is switched on; the namespace has already been checked above, so
			// the same name in another namespace never reaches this point. A wrapping Filter
			// element has no case, so callers position the reader on its first child.
			switch ( r.LocalName ) {
					// Spatial filter operations
				case "BBOX":
					// Spatial operators take a property name and a GML operand, and each reader
					// re-checks the element name and namespace itself through ReadStartElement.
					return ReadBBox ( r, featureNameSpace );
				case "Contains":
					return ReadContains ( r, featureNameSpace );
				case "Crosses":
					return ReadCrosses ( r, featureNameSpace );
				case "Disjoint":
					return ReadDisjoint ( r, featureNameSpace );
				case "Equals":
					return ReadEqualsFilter ( r, featureNameSpace );
				case "Intersects":
					return ReadIntersects ( r, featureNameSpace );
				case "Overlaps":
					return ReadOverlaps ( r, featureNameSpace );
				case "Touches":
					return ReadTouches ( r, featureNameSpace );
				case "Within":
					return ReadWithin ( r, featureNameSpace );
					// Non-spatial filter operations
				case "PropertyIsBetween":
					// Comparison operators take OGC expressions as operands, read through
					// ReadExpression.
					return ReadPropertyIsBetween ( r, featureNameSpace );
				case "PropertyIsEqualTo":
					return ReadPropertyIsEqualTo ( r, featureNameSpace );
				case "PropertyIsGreaterThan":
					return ReadPropertyIsGreaterThan ( r, featureNameSpace );
				case "PropertyIsGreaterThanOrEqualTo":
					return ReadPropertyIsGreaterThanOrEqualTo ( r, featureNameSpace );
				case "PropertyIsLessThan":
					return ReadPropertyIsLessThan ( r, featureNameSpace );
				case "PropertyIsLessThanOrEqualTo":
					return ReadPropertyIsLessThanOrEqualTo ( r, featureNameSpace );
				case "PropertyIsLike":
					return ReadPropertyIsLike ( r, featureNameSpace );
				case "PropertyIsNotEqualTo":
					return ReadPropertyIsNotEqualTo ( r, featureNameSpace );
				case "PropertyIsNull":
					return ReadPropertyIsNull ( r, featureNameSpace );
				case "And":
					// Logical operators read whole child filters by calling back into Read, so
					// they can nest to any depth.
					return ReadAnd ( r, featureNameSpace );
				case "Or":
					return ReadOr ( r, featureNameSpace );
				case "Not":
					return ReadNot ( r, featureNameSpace );
				case "FeatureId":
					// Collects the current FeatureId and any FeatureId siblings after it into one
					// collection, which is returned as the filter; property names play no part
					// here, so no namespace is passed.
					return ReadFeatureIds ( r );
				default:
					// Reached for any OGC element without a case here, such as an expression
					// element appearing where a filter is expected.
					throw new XmlException ( TeltaTro.Engine.Session.Current.Resources.GetString ( "TeltaTro.Wfs.UnexpectedElement", r.NamespaceURI, r.LocalName ) );
			}
		}

		/// <summary>
		/// Reads an OGC Filter element containing FeatureId elements into a FeatureIdCollection object
		/// </summary>
		/// <param name="r">XmlReader to read with position on Filter element</param>
		/// <returns>FeatureIdCollection object containing all FeatureIds within the OGC Filter element</returns>
		public static FeatureIdCollection ReadFeatureIds ( XmlReader r ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			// Moves past leading trivia so that the first IsStartElement test sees the element
			// rather than whitespace.
			r.MoveToContent ();

			FeatureIdCollection featureIds = new FeatureIdCollection ();

			// Stops at the first node that is not an OGC FeatureId start tag, typically the
			// parent's end tag; if the reader is not on a FeatureId at all, the collection comes
			// back empty. For example, <FeatureId fid="a"/><FeatureId fid="b"/></Filter> gives "a"
			// and "b", and the reader is left on </Filter>.
			while ( r.IsStartElement ( "FeatureId", OGC_NAMESPACE_URI ) ) {
				// GetAttribute returns null when fid is missing, and that null is added as it
				// stands.
				featureIds.Add ( r.GetAttribute ( "fid" ) );
				// Skip moves past the whole element, including any content, so the loop always
				// advances.
				r.Skip ();
				r.MoveToContent ();
			}

			return featureIds;
		}

		/// <summary>
		/// Reads an OGC Add element into an Add object
		/// </summary>
		/// <param name="r">Reader to read Add element from while in element scope</param>
		/// <returns>Add class representing OGC Add element read</returns>
		public static Add ReadAdd ( XmlReader r ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			// Public entry point that reads with no default namespace.
			return ReadAdd ( r, null );
		}

		/// <summary>
		/// Overload that carries featureNameSpace down to PropertyName operands nested in the
		/// arithmetic.
		/// </summary>
		static Add ReadAdd ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			// Throws XmlException if the current element is not OGC Add, then moves into its
			// content.
			r.ReadStartElement ( "Add", OGC_NAMESPACE_URI );
			// The operands are read left then right, in document order. Each can be another
			// arithmetic element, so an Add holding a Mul builds a nested tree.
			IFilter left = ReadExpression ( r, featureNameSpace );
			IFilter right = ReadExpression ( r, featureNameSpace );
			// Requires the end tag right after the second operand, so an Add with a third operand
			// fails here with an XmlException.
			r.ReadEndElement ();

			return new Add ( left, right );
		}

		/// <summary>
		/// Reads an OGC Div element into an Div object
		/// </summary>
		/// <param name="r">Reader to read Div element from while in element scope</param>
		/// <returns>Div class representing OGC Div element read</returns>
		public static Div ReadDiv ( XmlReader r ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			// Public entry point that reads with no default namespace.
			return ReadDiv ( r, null );
		}

		/// <summary>
		/// Same two-operand shape as ReadAdd, checked against the Div element name.
		/// </summary>
		static Div ReadDiv ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "Div", OGC_NAMESPACE_URI );
			IFilter left = ReadExpression ( r, featureNameSpace );
			IFilter right = ReadExpression ( r, featureNameSpace );
			// Exactly two operands are allowed before the end tag.
			r.ReadEndElement ();

			return new Div ( left, right );
		}

		/// <summary>
		/// Reads an OGC Mul element into an Mul object
		/// </summary>
		/// <param name="r">Reader to read Mul element from while in element scope</param>
		/// <returns>Mul class representing OGC Mul element read</returns>
		public static Mul ReadMul ( XmlReader r ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			// Public entry point that reads with no default namespace.
			return ReadMul ( r, null );
		}

		/// <summary>
		/// Same two-operand shape as ReadAdd, checked against the Mul element name.
		/// </summary>
		static Mul ReadMul ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "Mul", OGC_NAMESPACE_URI );
			IFilter left = ReadExpression ( r, featureNameSpace );
			IFilter right = ReadExpression ( r, featureNameSpace );
			r.ReadEndElement ();

			return new Mul ( left, right );
		}

		/// <summary>
		/// Reads an OGC Sub element into an Sub object
		/// </summary>
		/// <param name="r">Reader to read Sub element from while in element scope</param>
		/// <returns>Sub class representing OGC Sub element read</returns>
		public static Sub ReadSub ( XmlReader r ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			// Public entry point that reads with no default namespace.
			return ReadSub ( r, null );
		}

		/// <summary>
		/// Same two-operand shape as ReadAdd, checked against the Sub element name.
		/// </summary>
		static Sub ReadSub ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "Sub", OGC_NAMESPACE_URI );
			IFilter left = ReadExpression ( r, featureNameSpace );
			IFilter right = ReadExpression ( r, featureNameSpace );
			r.ReadEndElement ();

			return new Sub ( left, right );
		}

		/// <summary>
		/// Reads an OGC Literal element into a Literal object
		/// </summary>
		/// <param name="r">Reader to read Literal element from while in element scope</param>
		/// <returns>Literal class representing OGC Literal element read</returns>
		public static Literal ReadLiteral ( XmlReader r ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			// ReadElementString checks the name and namespace, returns the text content (an empty
			// string for <Literal/>) and leaves the reader after the end tag. It throws
			// XmlException if the Literal holds child elements.
			return new Literal ( r.ReadElementString ( "Literal", OGC_NAMESPACE_URI ) );
		}

		/// <summary>
		/// Reads an OGC PropertyName element into an PropertyName object
		/// </summary>
		/// <param name="r">Reader to read PropertyName element from while in element scope</param>
		/// <param name="featureNameSpace">Namespace of feature attribute properties</param>
		/// <returns>PropertyName class representing OGC PropertyName element read</returns>
		public static PropertyName ReadPropertyName ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			// Enters the element so that ReadString below gets its text content.
			r.ReadStartElement ( "PropertyName", OGC_NAMESPACE_URI );
			int pos;

			// Reads the text up to the next markup and leaves the reader there, normally on
			// </PropertyName>.
			string propPath = r.ReadString ();

			// The path has at most two steps, either "prefix:Type/prefix:prop" or just
			// "prefix:prop"; three or more segments are rejected with ApplicationException.
			string[] propParts = propPath.Split ( '/' );
			if ( propParts.Length > 2 )
				throw new ApplicationException ( string.Format ( TeltaTro.Engine.Session.Current.Resources.GetString ( "TeltaTro.Wfs.Client.FilterReader.ProprtyNameDoesNotExist" ), propPath ) );

			string prefix;
			string propName;
			string propNameSpace;

			// With two segments, the first segment's prefix must resolve, or a default namespace
			// must be given. The name and namespace taken from it are replaced by those of the
			// last segment below, so only that check has any lasting effect.
			if ( propParts.Length == 2 ) {
				pos = propParts[0].IndexOf ( ':' );
				if ( pos == -1 ) {
					if ( featureNameSpace == null )
						throw new XmlException ( string.Format ( TeltaTro.Engine.Session.Current.Resources.GetString ( "TeltaTro.Wfs.Client.FilterReader.MissingNamespacePrefix" ), propPath ) );

					propNameSpace = featureNameSpace;
					propName = propParts[0];
				}
				else {
					prefix = propParts[0].Substring ( 0, pos );
					propName = propParts[0].Substring ( pos + 1 );

					// LookupNamespace resolves the prefix against the declarations in scope at the
					// reader's position inside PropertyName, so prefixes declared on the element
					// or on any ancestor are found. An undeclared prefix yields null.
					propNameSpace = r.LookupNamespace ( prefix );
					if ( propNameSpace == null )
						throw new XmlException ( string.Format ( TeltaTro.Engine.Session.Current.Resources.GetString ( "TeltaTro.Wfs.Client.FilterReader.MissingNamespaceForPrefix" ), prefix, propPath ) );
				}
			}
			// The last segment names the property itself; with a single segment it is the whole
			// path.
			string subPath = propParts[propParts.Length - 1];

			// We don't support indices and path index  must be 0 since we aren't nested
			if ( subPath.EndsWith ( "]" ) ) {
				pos = subPath.LastIndexOf ( '[' );
				int pathIndex = subPath.IndexOf ( ']', pos + 1 );
				// XmlConvert.ToInt32 throws FormatException if the bracket holds something other
				// than an integer; any nonzero index throws ApplicationException.
				if ( XmlConvert.ToInt32 ( subPath.Substring ( pos + 1, pathIndex - pos - 1 ) ) != 0 )
					throw new ApplicationException ( string.Format ( TeltaTro.Engine.Session.Current.Resources.GetString ( "TeltaTro.Wfs.Client.FilterReader.MissingIndexForPropertyName" ), propPath ) );

				subPath = subPath.Substring ( 0, pos );
			}
			// Splits "prefix:name" at the first colon. For example, "app:width" with app declared
			// gives app's namespace and "width".
			pos = subPath.IndexOf ( ':' );
			// A name without a prefix takes featureNameSpace, so "width" with featureNameSpace
			// "urn:x" becomes ("urn:x", "width"). With no default namespace it throws
			// XmlException.
			if ( pos == -1 ) {
				if ( featureNameSpace == null )
					throw new XmlException ( string.Format ( TeltaTro.Engine.Session.Current.Resources.GetString ( "TeltaTro.Wfs.Client.FilterReader.MissingNamespacePrefix" ), propPath ) );

				propNameSpace = featureNameSpace;
				propName = subPath;
			}
			else {
				prefix = subPath.Substring ( 0, pos );
				propName = subPath.Substring ( pos + 1 );

				propNameSpace = r.LookupNamespace ( prefix );
				if ( propNameSpace == null )
					throw new XmlException ( string.Format ( TeltaTro.Engine.Session.Current.Resources.GetString ( "TeltaTro.Wfs.Client.FilterReader.MissingNamespaceForPrefix" ), prefix, propPath ) );
			}
			// Consumes </PropertyName>. If the element held a child element, ReadString will have
			// stopped on it, and this call throws.
			r.ReadEndElement ();
			return new PropertyName ( propNameSpace, propName );
		}

		/// <summary>
		/// Reads an OGC PropertyName element into an PropertyName object
		/// </summary>
		/// <param name="r">Reader to read PropertyName element from while in element scope</param>
		/// <returns>PropertyName class representing OGC PropertyName element read</returns>
		public static PropertyName ReadPropertyName ( XmlReader r ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			return ReadPropertyName ( r, null );
		}

		/// <summary>
		/// Read an OGC Expression
		/// </summary>
		/// <param name="r">Reader to read OGC Expression from while in element scope</param>
		/// <param name="featureNameSpace">Default namespace for feature attribute properties</param>
		/// <returns>IFilter representing OGC Expression element read</returns>
		public static IFilter ReadExpression ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			// Skips trivia so that each IsStartElement test below sees the expression element
			// itself.
			r.MoveToContent ();
			// The tests run in order, and each matching reader consumes the whole element; the
			// arithmetic readers call back here for their operands.
			if ( r.IsStartElement ( "Add", OGC_NAMESPACE_URI ) )
				return ReadAdd ( r, featureNameSpace );
			if ( r.IsStartElement ( "Div", OGC_NAMESPACE_URI ) )
				return ReadDiv ( r, featureNameSpace );
			// Function elements are recognised only so they can be refused with
			// NotSupportedException instead of the generic unexpected-element error.
			if ( r.IsStartElement ( "Function", OGC_NAMESPACE_URI ) )
				throw new NotSupportedException ( TeltaTro.Engine.Session.Current.Resources.GetString ( "TeltaTro.Wfs.Client.FilterReader.FunctionElementsNotSupported" ) );
			if ( r.IsStartElement ( "Mul", OGC_NAMESPACE_URI ) )
				return ReadMul ( r, featureNameSpace );
			// Literal needs no namespace, as it holds only text.
			if ( r.IsStartElement ( "Literal", OGC_NAMESPACE_URI ) )
				return ReadLiteral ( r );
			if ( r.IsStartElement ( "PropertyName", OGC_NAMESPACE_URI ) )
				return ReadPropertyName ( r, featureNameSpace );
			if ( r.IsStartElement ( "Sub", OGC_NAMESPACE_URI ) )
				return ReadSub ( r, featureNameSpace );

			// Any other element, including a filter operator in an expression position, throws
			// XmlException naming its namespace and local name.
			throw new XmlException ( TeltaTro.Engine.Session.Current.Resources.GetString ( "TeltaTro.Wfs.UnexpectedElement", r.NamespaceURI, r.LocalName ) );
		}

		/// <summary>
		/// Read an OGC Expression
		/// </summary>
		/// <param name="r">Reader to read OGC Expression from while in element scope</param>
		/// <returns>IFilter representing OGC Expression element read</returns>
		public static IFilter ReadExpression ( XmlReader r ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			// Reads with no default namespace, so any PropertyName inside must carry a prefix.
			return ReadExpression ( r, null );
		}

		#region Filters
		static BBOX ReadBBox ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "BBOX", OGC_NAMESPACE_URI );
			// The property name must come first; the envelope is the element after it.
			PropertyName name = ReadPropertyName ( r, featureNameSpace );
			r.MoveToContent ();

			XmlDocument envelopeDoc = new XmlDocument ();
			// ReadOuterXml returns the next element's markup and moves r past it. Loading it into
			// its own document lets GmlReader parse it through an XmlNodeReader without moving r.
			envelopeDoc.LoadXml ( r.ReadOuterXml () );

			Geometry.Envelope envelope = GmlReader.ParseBox ( new XmlNodeReader ( envelopeDoc.DocumentElement ), null );
			// Skips trivia after the envelope so that ReadEndElement lands on </BBOX>.
			r.MoveToContent ();
			r.ReadEndElement ();

			return new BBOX ( name, envelope );
		}

		static Contains ReadContains ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "Contains", OGC_NAMESPACE_URI );
			PropertyName name = ReadPropertyName ( r, featureNameSpace );
			// The geometry must follow the property name; ReadGeometry accepts the GML element
			// kinds it lists and throws ApplicationException for any other.
			Geometry.Geometry geometry = ReadGeometry ( r );

			// Skips trivia after the geometry so that the end tag is the current node.
			r.MoveToContent ();

			// Consumes </Contains>; any further child element makes this throw.
			r.ReadEndElement ();

			return new Contains ( name, geometry );
		}

		static Crosses ReadCrosses ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "Crosses", OGC_NAMESPACE_URI );
			PropertyName name = ReadPropertyName ( r, featureNameSpace );
			// Same property-then-geometry order as Contains.
			Geometry.Geometry geometry = ReadGeometry ( r );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new Crosses ( name, geometry );
		}

		static Disjoint ReadDisjoint ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "Disjoint", OGC_NAMESPACE_URI );
			PropertyName name = ReadPropertyName ( r, featureNameSpace );
			// Same property-then-geometry order as Contains.
			Geometry.Geometry geometry = ReadGeometry ( r );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new Disjoint ( name, geometry );
		}

		/// <summary>
		/// Named ReadEqualsFilter, but it handles the spatial Equals element and builds the Equals
		/// filter type.
		/// </summary>
		static Equals ReadEqualsFilter ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "Equals", OGC_NAMESPACE_URI );
			PropertyName name = ReadPropertyName ( r, featureNameSpace );
			// Same property-then-geometry order as Contains.
			Geometry.Geometry geometry = ReadGeometry ( r );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new Equals ( name, geometry );
		}

		static Intersects ReadIntersects ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "Intersects", OGC_NAMESPACE_URI );
			PropertyName name = ReadPropertyName ( r, featureNameSpace );
			// Same property-then-geometry order as Contains.
			Geometry.Geometry geometry = ReadGeometry ( r );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new Intersects ( name, geometry );
		}

		static Overlaps ReadOverlaps ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "Overlaps", OGC_NAMESPACE_URI );
			PropertyName name = ReadPropertyName ( r, featureNameSpace );
			// Same property-then-geometry order as Contains.
			Geometry.Geometry geometry = ReadGeometry ( r );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new Overlaps ( name, geometry );
		}

		static Touches ReadTouches ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "Touches", OGC_NAMESPACE_URI );
			PropertyName name = ReadPropertyName ( r, featureNameSpace );
			// Same property-then-geometry order as Contains.
			Geometry.Geometry geometry = ReadGeometry ( r );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new Touches ( name, geometry );
		}

		static Within ReadWithin ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "Within", OGC_NAMESPACE_URI );
			PropertyName name = ReadPropertyName ( r, featureNameSpace );
			// Same property-then-geometry order as Contains.
			Geometry.Geometry geometry = ReadGeometry ( r );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new Within ( name, geometry );
		}

		static PropertyIsBetween ReadPropertyIsBetween ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "PropertyIsBetween", OGC_NAMESPACE_URI );
			// The tested value comes first and can be any expression, not only a PropertyName.
			IFilter filter = ReadExpression ( r, featureNameSpace );

			r.MoveToContent ();
			// LowerBoundary must come before UpperBoundary, and each wraps exactly one expression.
			r.ReadStartElement ( "LowerBoundary", OGC_NAMESPACE_URI );
			IFilter lowerBoundaryFilter = ReadExpression ( r, featureNameSpace );
			r.MoveToContent ();
			// Closes LowerBoundary; a second expression inside it makes this throw.
			r.ReadEndElement ();

			r.MoveToContent ();
			r.ReadStartElement ( "UpperBoundary", OGC_NAMESPACE_URI );
			IFilter upperBoundaryFilter = ReadExpression ( r, featureNameSpace );
			r.MoveToContent ();
			// Closes UpperBoundary.
			r.ReadEndElement ();

			r.MoveToContent ();

			// Closes PropertyIsBetween itself.
			r.ReadEndElement ();

			return new PropertyIsBetween ( filter, lowerBoundaryFilter, upperBoundaryFilter );
		}

		static PropertyIsEqualTo ReadPropertyIsEqualTo ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "PropertyIsEqualTo", OGC_NAMESPACE_URI );
			// Left and right operands are kept in document order, which matters to how the
			// comparison reads them.
			IFilter left = ReadExpression ( r, featureNameSpace );
			IFilter right = ReadExpression ( r, featureNameSpace );

			r.MoveToContent ();

			// Requires the end tag after two operands; a third operand makes this throw.
			r.ReadEndElement ();

			return new PropertyIsEqualTo ( left, right );
		}

		static PropertyIsGreaterThan ReadPropertyIsGreaterThan ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "PropertyIsGreaterThan", OGC_NAMESPACE_URI );
			// Two expressions, kept in document order.
			IFilter left = ReadExpression ( r, featureNameSpace );
			IFilter right = ReadExpression ( r, featureNameSpace );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new PropertyIsGreaterThan ( left, right );
		}

		static PropertyIsGreaterThanOrEqualTo ReadPropertyIsGreaterThanOrEqualTo ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "PropertyIsGreaterThanOrEqualTo", OGC_NAMESPACE_URI );
			// Two expressions, kept in document order.
			IFilter left = ReadExpression ( r, featureNameSpace );
			IFilter right = ReadExpression ( r, featureNameSpace );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new PropertyIsGreaterThanOrEqualTo ( left, right );
		}

		static PropertyIsLessThan ReadPropertyIsLessThan ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "PropertyIsLessThan", OGC_NAMESPACE_URI );
			// Two expressions, kept in document order.
			IFilter left = ReadExpression ( r, featureNameSpace );
			IFilter right = ReadExpression ( r, featureNameSpace );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new PropertyIsLessThan ( left, right );
		}

		static PropertyIsLessThanOrEqualTo ReadPropertyIsLessThanOrEqualTo ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "PropertyIsLessThanOrEqualTo", OGC_NAMESPACE_URI );
			// Two expressions, kept in document order.
			IFilter left = ReadExpression ( r, featureNameSpace );
			IFilter right = ReadExpression ( r, featureNameSpace );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new PropertyIsLessThanOrEqualTo ( left, right );
		}

		static PropertyIsLike ReadPropertyIsLike ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			// The attributes are read while the reader is still on PropertyIsLike, because after
			// ReadStartElement GetAttribute would refer to a different node. Any attribute that is
			// missing is passed on as null.
			string wildCard = r.GetAttribute ( "wildCard" );
			string singleChar = r.GetAttribute ( "singleChar" );
			string escape = r.GetAttribute ( "escape" );
			r.ReadStartElement ( "PropertyIsLike", OGC_NAMESPACE_URI );

			// The operands are fixed: a PropertyName, then a Literal holding the pattern, not
			// general expressions.
			PropertyName name = ReadPropertyName ( r, featureNameSpace );
			Literal literal = ReadLiteral ( r );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new PropertyIsLike ( wildCard, singleChar, escape, name, literal );
		}

		static PropertyIsNotEqualTo ReadPropertyIsNotEqualTo ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "PropertyIsNotEqualTo", OGC_NAMESPACE_URI );
			// Two expressions, kept in document order.
			IFilter left = ReadExpression ( r, featureNameSpace );
			IFilter right = ReadExpression ( r, featureNameSpace );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new PropertyIsNotEqualTo ( left, right );
		}

		static PropertyIsNull ReadPropertyIsNull ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "PropertyIsNull", OGC_NAMESPACE_URI );
			// The operand is read as part of each return expression, and the finally block then
			// consumes </PropertyIsNull>, so the reader ends past the element on that path too.
			try {
				if ( r.IsStartElement ( "PropertyName", OGC_NAMESPACE_URI ) )
					return new PropertyIsNull ( ReadPropertyName ( r, featureNameSpace ) );

				// Any operand that is not a PropertyName is read as a Literal; any other element
				// makes ReadElementString throw.
				return new PropertyIsNull ( ReadLiteral ( r ) );
			}
			finally {
				r.MoveToContent ();
				r.ReadEndElement ();
			}
		}
		static And ReadAnd ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			// The starting capacity only sizes the list; it grows as more operands are added.
			ArrayList filters = new ArrayList ( 2 );
			// Depth is taken on the And element, and its children sit one level deeper. The loop
			// therefore stops when the reader returns to that depth on </And>. For example, with
			// And at depth 1 and two children at depth 2, after the second child the reader is on
			// </And> at depth 1 and the loop ends.
			int depth = r.Depth;

			r.MoveToContent ();
			r.ReadStartElement ( "And", OGC_NAMESPACE_URI );
			while ( r.Depth > depth ) {
				// Each operand is a complete filter read through Read, so nested And/Or/Not and
				// FeatureId runs are accepted as operands.
				filters.Add ( Read ( r, featureNameSpace ) );
				// Skips trivia between operands so that the depth test sees the next element or
				// the end tag.
				r.MoveToContent ();
			}

			r.ReadEndElement ();

			return new And ( filters );
		}

		static Or ReadOr ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			// Same depth-driven loop as ReadAnd, for Or.
			ArrayList filters = new ArrayList ( 2 );
			// Depth of the Or element; the loop ends when the reader is back at this level on
			// </Or>.
			int depth = r.Depth;

			r.MoveToContent ();
			r.ReadStartElement ( "Or", OGC_NAMESPACE_URI );
			while ( r.Depth > depth ) {
				filters.Add ( Read ( r, featureNameSpace ) );
				r.MoveToContent ();
			}

			r.ReadEndElement ();

			return new Or ( filters );
		}

		static Not ReadNot ( XmlReader r, string featureNameSpace ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			r.ReadStartElement ( "Not", OGC_NAMESPACE_URI );
			// Exactly one child filter is read; a second child makes ReadEndElement below throw.
			IFilter filter = Read ( r, featureNameSpace );

			r.MoveToContent ();

			r.ReadEndElement ();

			return new Not ( filter );
		}

		/// <summary>
		/// Each recognised GML element is copied with ReadOuterXml, which moves r past it, and then
		/// parsed from its own document through an XmlNodeReader. That reader is positioned on the
		/// root element by MoveToContent before GmlReader is called.
		/// </summary>
		static Geometry.Geometry ReadGeometry ( XmlReader r ) {
			if ( r == null )
				throw new ArgumentNullException ( "r", TeltaTro.Engine.Session.Current.Resources.GetString ( "ArgumentNullException", "r" ) );

			r.MoveToContent ();
			if ( r.IsStartElement ( "Box", "http://www.opengis.net/gml" ) ) {
				XmlDocument geometryDoc = new XmlDocument ();
				geometryDoc.LoadXml ( r.ReadOuterXml () );

				XmlNodeReader geometryReader = new XmlNodeReader ( geometryDoc.DocumentElement );
				geometryReader.MoveToContent ();
				Geometry.Envelope geometry = GmlReader.ParseBox ( geometryReader, null );
				// A Box is parsed as an envelope and returned as a Rectangle built from its
				// coordinate system and bounds.
				return new Geometry.Rectangle ( geometry.CoordSys, geometry.Bounds );
			}

			if ( r.IsStartElement ( "LineString", "http://www.opengis.net/gml" ) ) {
				XmlDocument geometryDoc = new XmlDocument ();
				geometryDoc.LoadXml ( r.ReadOuterXml () );

				XmlNodeReader geometryReader = new XmlNodeReader ( geometryDoc.DocumentElement );
				geometryReader.MoveToContent ();
				Geometry.Curve geometry = GmlReader.ParseLineString ( geometryReader, null );
				// A single LineString is wrapped in a MultiCurve with the same coordinate system.
				return new Geometry.MultiCurve ( geometry.CoordSys, geometry );
			}

			if ( r.IsStartElement ( "LinearRing", "http://www.opengis.net/gml" ) ) {
				XmlDocument geometryDoc = new XmlDocument ();
				geometryDoc.LoadXml ( r.ReadOuterXml () );

				XmlNodeReader geometryReader = new XmlNodeReader ( geometryDoc.DocumentElement );
				geometryReader.MoveToContent ();
				Geometry.Ring geometry = GmlReader.ParseLinearRing ( geometryReader, null );
				// A single LinearRing is wrapped as a MultiPolygon.
				return new Geometry.MultiPolygon ( geometry.CoordSys, geometry );
			}

			if ( r.IsStartElement ( "MultiGeometry", "http://www.opengis.net/gml" ) ) {
				XmlDocument geometryDoc = new XmlDocument ();
				geometryDoc.LoadXml ( r.ReadOuterXml () );

				XmlNodeReader geometryReader = new XmlNodeReader ( geometryDoc.DocumentElement );
				geometryReader.MoveToContent ();
				// Multi-geometry types and Point are returned exactly as GmlReader parses them,
				// with no wrapping.
				return GmlReader.ParseMultiGeometry ( geometryReader, null );
			}

			if ( r.IsStartElement ( "MultiLineString", "http://www.opengis.net/gml" ) ) {
				XmlDocument geometryDoc = new XmlDocument ();
				geometryDoc.LoadXml ( r.ReadOuterXml () );

				XmlNodeReader geometryReader = new XmlNodeReader ( geometryDoc.DocumentElement );
				geometryReader.MoveToContent ();
				return GmlReader.ParseMultiLineString ( geometryReader, null );
			}

			if ( r.IsStartElement ( "MultiPoint", "http://www.opengis.net/gml" ) ) {
				XmlDocument geometryDoc = new XmlDocument ();
				geometryDoc.LoadXml ( r.ReadOuterXml () );

				XmlNodeReader geometryReader = new XmlNodeReader ( geometryDoc.DocumentElement );
				geometryReader.MoveToContent ();
				return GmlReader.ParseMultiPoint ( geometryReader, null );
			}

			if ( r.IsStartElement ( "MultiPolygon", "http://www.opengis.net/gml" ) ) {
				XmlDocument geometryDoc = new XmlDocument ();
				geometryDoc.LoadXml ( r.ReadOuterXml () );

				XmlNodeReader geometryReader = new XmlNodeReader ( geometryDoc.DocumentElement );
				geometryReader.MoveToContent ();
				return GmlReader.ParseMultiPolygon ( geometryReader, null );
			}
			if ( r.IsStartElement ( "Point", "http://www.opengis.net/gml" ) ) {
				XmlDocument geometryDoc = new XmlDocument ();
				geometryDoc.LoadXml ( r.ReadOuterXml () );

				XmlNodeReader geometryReader = new XmlNodeReader ( geometryDoc.DocumentElement );
				geometryReader.MoveToContent ();
				return GmlReader.ParsePointType ( geometryReader, null );
			}
			if ( r.IsStartElement ( "Polygon", "http://www.opengis.net/gml" ) ) {
				XmlDocument geometryDoc = new XmlDocument ();
				geometryDoc.LoadXml ( r.ReadOuterXml () );

				XmlNodeReader geometryReader = new XmlNodeReader ( geometryDoc.DocumentElement );
				geometryReader.MoveToContent ();
				Geometry.Polygon geometry = GmlReader.ParsePolygon ( geometryReader, null );
				// A single Polygon is wrapped in a MultiPolygon, as LinearRing is.
				return new Geometry.MultiPolygon ( geometry.CoordSys, geometry );
			}
			// Any other element, including GML kinds not listed above, throws ApplicationException
			// with the element's qualified name; r has not moved in this case.
			throw new ApplicationException ( string.Format ( TeltaTro.Engine.Session.Current.Resources.GetString ( "TeltaTro.Wfs.Client.FilterReader.UnknownGeometryElement" ), r.Name ) );
		}
		#endregion
	}
}
