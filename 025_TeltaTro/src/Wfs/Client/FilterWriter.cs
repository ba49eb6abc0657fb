using System;
using System.Xml;
using System.Collections;

using TeltaTro.Engine; 
using TeltaTro.Geometry;
using TeltaTro.Persistence;

namespace TeltaTro.Wfs.Client
{
	/// <summary>
	/// A static utility class for XML-encoding filters.
	/// </summary>
    public sealed class FilterWriter
    {
        const string OGC_NAMESPACE_URI = "http://www.opengis.net/ogc";
        /// <summary>
        /// Number of segments used when an Ellipse or LegacyArc is approximated by straight edges
        /// before it is written as GML. Raising it gives a closer outline but a larger request
        /// body; lowering it coarsens the shape the server tests against.
        /// </summary>
        const int ELLIPSE_RESOLUTION = 30;
		
		// Private constructor ensures that the class appears not to have a constructor:
		private FilterWriter() {}


		#region Public methods

		/// <summary>
		/// Writes an XML encoding of the specified IFilter to the indicated XmlWriter
		/// object. If the filter is a BBOX, Contains, Crosses, and so on, then it is encoded
		/// as the appropriate OGC XML filter element; a resource id collection is encoded
		/// as a sequence of ResourceId elements.
		/// </summary>
		/// <param name="filter">The Filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
        public static void Write(IFilter filter, XmlWriter w)
        {
            // Every public writer checks its arguments before writing anything, so a null argument
            // leaves the writer's output unchanged at that level. Nested writers may still fail
            // after their parent's start tag has been written.
            if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            if (filter == null)
                throw new ArgumentNullException("filter", Session.Current.Resources.GetString("ArgumentNullException", "filter"));
			
			// Dispatches on FilterType rather than on the runtime type, so each cast below relies
			// on FilterType agreeing with the concrete class. A mismatch surfaces as an
			// InvalidCastException, not as NotSupportedException.
			switch(filter.FilterType)
			{
				case FilterType.BBOX:
					Write((BBOX)filter, w);
					break;
				case FilterType.Contains:
                    Write((Contains)filter, w);
					break;
				case FilterType.Crosses:
                    Write((Crosses)filter, w);
					break;
				case FilterType.Disjoint:
                    Write((Disjoint)filter, w);
					break;
				case FilterType.Equals:
                    Write((Equals)filter, w);
					break;
				case FilterType.Intersects:
                    Write((Intersects)filter, w);
					break;
				case FilterType.Overlaps:
                    Write((Overlaps)filter, w);
					break;
				case FilterType.Touches:
                    Write((Touches)filter, w);
					break;
				case FilterType.Within:
                    Write((Within)filter, w);
					break;
				case FilterType.PropertyIsBetween:
					Write((PropertyIsBetween)filter, w);
					break;
				case FilterType.PropertyIsEqualTo:
					Write((PropertyIsEqualTo)filter, w);
					break;
				case FilterType.PropertyIsGreaterThan:
					Write((PropertyIsGreaterThan)filter, w);
					break;
				case FilterType.PropertyIsGreaterThanOrEqualTo:
					Write((PropertyIsGreaterThanOrEqualTo)filter, w);
					break;
				case FilterType.PropertyIsLessThan:
					Write((PropertyIsLessThan)filter, w);
					break;
				case FilterType.PropertyIsLessThanOrEqualTo:
					Write((PropertyIsLessThanOrEqualTo)filter, w);
					break;
				case FilterType.PropertyIsLike:
					Write((PropertyIsLike)filter, w);
					break;
				case FilterType.PropertyIsNotEqualTo:
					Write((PropertyIsNotEqualTo)filter, w);
					break;
				case FilterType.PropertyIsNull:
					Write((PropertyIsNull)filter, w);
					break;
				case FilterType.And:
					Write((And)filter, w);
					break;
				case FilterType.Or:
					Write((Or)filter, w);
					break;
				case FilterType.Not:
					Write((Not) filter, w);
					break;
				// A resource id collection writes a flat sequence of ResourceId elements with no
				// wrapping element.
				case FilterType.ResourceId:
					Write((ResourceIdCollection) filter, w);
                    break;
				// Feature ids are rejected here even though Write(IList) can encode them; through
				// this entry point, only resource ids can be written as identifier filters.
				case FilterType.FeatureId:
					throw new NotSupportedException();
				default:
					throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.FilterWriter.UnknownFilter", filter.FilterType));
			}
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified BBOX filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="BBox">A Bounding Box filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(BBOX BBox, XmlWriter w)
		{
            if (BBox == null)
                throw new ArgumentNullException("BBox", Session.Current.Resources.GetString("ArgumentNullException", "BBox"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            // Every filter element goes into the OGC filter namespace. The writer declares or
            // reuses a prefix for it according to its current scope.
            w.WriteStartElement("BBOX", FilterWriter.OGC_NAMESPACE_URI);
			FilterWriter.WritePropertyName(BBox.PropertyName, w);
			// The box is written from the geometry's bounds together with its coordinate system,
			// so any geometry type can serve as a BBOX. Only its extent is sent, never its exact
			// shape.
			Gml2Writer.PublishBox(w, BBox.Geometry.Bounds, BBox.Geometry.CoordSys);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified Contains filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="contains">A Contains filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
        public static void Write(Contains contains, XmlWriter w)
        {
            if (contains == null)
                throw new ArgumentNullException("contains", Session.Current.Resources.GetString("ArgumentNullException", "Contains"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            // Spatial operators share one layout: the property name first, then a single GML
            // geometry, and the order must stay as it is.
            w.WriteStartElement("Contains", FilterWriter.OGC_NAMESPACE_URI);
            PropertyName propName = contains.PropertyName;
            WritePropertyName(propName, w);

            Write(contains.Geometry, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified Crosses filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="crosses">A Crosses filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
        public static void Write(Crosses crosses, XmlWriter w)
        {
			if (crosses == null)
                throw new ArgumentNullException("crosses", Session.Current.Resources.GetString("ArgumentNullException", "crosses"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("Crosses", FilterWriter.OGC_NAMESPACE_URI);
			// These are the PropertyName and Geometry overloads. The PropertyName overload treats
			// an empty namespace the same way as WritePropertyName, which the other spatial
			// operators use.
			Write(crosses.PropertyName, w); Write(crosses.Geometry, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified Equals filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="equals">An Equals filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
        public static void Write(Equals equals, XmlWriter w)
        {
			if (equals == null)
                throw new ArgumentNullException("equals", Session.Current.Resources.GetString("ArgumentNullException", "equals"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("Equals", FilterWriter.OGC_NAMESPACE_URI);
            PropertyName propName = equals.PropertyName;
            WritePropertyName(propName, w);
			Write(equals.Geometry, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified Disjoint filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="disjoint">A Disjoint filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(Disjoint disjoint, XmlWriter w)
		{
            if (disjoint == null)
                throw new ArgumentNullException("disjoint", Session.Current.Resources.GetString("ArgumentNullException", "Disjoint"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("Disjoint", FilterWriter.OGC_NAMESPACE_URI);
            PropertyName propName = disjoint.PropertyName;
            WritePropertyName(propName, w);
            Write(disjoint.Geometry, w);
            w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified Intersects filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="intersects">An Intersects filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
        public static void Write(Intersects intersects, XmlWriter w)
        {
			if (intersects == null)
                throw new ArgumentNullException("intersects", Session.Current.Resources.GetString("ArgumentNullException", "Intersects"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("Intersects", FilterWriter.OGC_NAMESPACE_URI);
            PropertyName propName = intersects.PropertyName;
            WritePropertyName(propName, w);
            Write(intersects.Geometry, w);
			w.WriteEndElement();
		}

		/// <summary>
		/// Writes an XML encoding of the specified Overlaps filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="overlaps">An Overlaps filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(Overlaps overlaps, XmlWriter w)
		{
			if (overlaps == null)
                throw new ArgumentNullException("overlaps", Session.Current.Resources.GetString("ArgumentNullException", "overlaps"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("Overlaps", FilterWriter.OGC_NAMESPACE_URI);
            PropertyName propName = overlaps.PropertyName;
            WritePropertyName(propName, w);
            Write(overlaps.Geometry, w);
            w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified Touches filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="touches">A Touches filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(Touches touches, XmlWriter w)
		{
			if (touches == null)
                throw new ArgumentNullException("touches", Session.Current.Resources.GetString("ArgumentNullException", "touches"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("Touches", FilterWriter.OGC_NAMESPACE_URI);
            PropertyName propName = touches.PropertyName;
            WritePropertyName(propName, w);
			Write(touches.Geometry, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified PropertyName to the indicated XmlWriter object.
		/// </summary>
		/// <param name="propertyName">A PropertyName to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
        public static void WritePropertyName(PropertyName propertyName, XmlWriter w)
        {
            if (propertyName == null)
                throw new ArgumentNullException("propertyName", Session.Current.Resources.GetString("ArgumentNullException", "PropertyName"));

            if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            string s = propertyName.Namespace;
            // A null or empty namespace writes the bare property name. Any other namespace is
            // written as "prefix:Name" so the server can resolve the property against the feature
            // type's schema.
            if (s == null || s.Length == 0)
                w.WriteElementString("PropertyName", FilterWriter.OGC_NAMESPACE_URI, propertyName.Name);
            else
            {
                // The prefix comes from the writer's current namespace scope. The namespace must
                // already be declared on an enclosing element before this call, or LookupPrefix
                // returns null and the text becomes ":Name" with an empty prefix.
                string prefix = w.LookupPrefix(propertyName.Namespace);
                w.WriteElementString("PropertyName", FilterWriter.OGC_NAMESPACE_URI, prefix + ":" + propertyName.Name);
            }
        }
		
		/// <summary>
		/// Writes an XML encoding of the specified Within filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="within">A Within filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(Within within, XmlWriter w)
		{
			if (within == null)
                throw new ArgumentNullException("within", Session.Current.Resources.GetString("ArgumentNullException", "Within"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("Within", FilterWriter.OGC_NAMESPACE_URI);
            WritePropertyName(within.PropertyName, w);
			Write(within.Geometry, w);
			w.WriteEndElement();
		}

        #endregion
		
        #region Geometry 

        /// <summary>
        /// Writes an XML encoding of the specified Geometry object to the indicated XmlWriter object.
        /// </summary>
        /// <param name="geometry">The Geometry to encode.</param>
        /// <param name="w">The XmlWriter object to use.</param>
        public static void Write(TeltaTro.Geometry.Geometry geometry, XmlWriter w)
        {
            if (geometry == null)
                throw new ArgumentNullException("geometry", Session.Current.Resources.GetString("ArgumentNullException", "Geometry"));

            if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            // Only the geometry types listed here can be encoded; any other type throws
            // NotSupportedException naming its TypeName. Curved shapes (Ellipse, LegacyArc,
            // Rectangle, RoundedRectangle) are converted to polygons or line strings before
            // publishing, because the GML written here has no curved primitives.
            if (geometry.Type == GeometryType.Curve)
                Gml2Writer.PublishLineString(w, (Curve)geometry, true);
            else if (geometry.Type == GeometryType.Ellipse)
                Gml2Writer.PublishMultiPolygon(w, ((Ellipse)geometry).CreateMultiPolygon(ELLIPSE_RESOLUTION));
            else if (geometry.Type == GeometryType.Envelope)
                Gml2Writer.PublishBox(w, (Envelope)geometry);
            else if (geometry.Type == GeometryType.FeatureGeometryCollection)
                Gml2Writer.PublishMultiGeometry(w, (FeatureGeometryCollection)geometry);
            else if (geometry.Type == GeometryType.LegacyArc)
                Gml2Writer.PublishMultiLineString(w, ((LegacyArc)geometry).CreateMultiCurve(ELLIPSE_RESOLUTION));
            else if (geometry.Type == GeometryType.MultiCurve)
                Gml2Writer.PublishMultiLineString(w, (MultiCurve)geometry);
            else if (geometry.Type == GeometryType.MultiPoint)
                Gml2Writer.PublishMultiPoint(w, (MultiPoint)geometry);
            else if (geometry.Type == GeometryType.MultiPolygon)
                Gml2Writer.PublishMultiPolygon(w, (MultiPolygon)geometry);
            else if (geometry.Type == GeometryType.Point)
                Gml2Writer.PublishPoint(w, (Point)geometry, true);
            else if (geometry.Type == GeometryType.Polygon)
                Gml2Writer.PublishPolygon(w, (Polygon)geometry, true);
            else if (geometry.Type == GeometryType.Rectangle)
                Gml2Writer.PublishMultiPolygon(w, ((Rectangle)geometry).CreateMultiPolygon());
            else if (geometry.Type == GeometryType.Ring)
                Gml2Writer.PublishLinearRing(w, (Ring)geometry, true);
            else if (geometry.Type == GeometryType.RoundedRectangle)
                Gml2Writer.PublishMultiPolygon(w, ((RoundedRectangle)geometry).CreateMultiPolygon());
            else
                throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.FilterWriter.UnknownGeometry", geometry.TypeName));
        }

        #endregion

		#region Relational Operators
		
		/// <summary>
		/// Writes an XML encoding of the specified PropertyIsBetween filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="propertyIsBetween">A PropertyIsBetween filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(PropertyIsBetween propertyIsBetween, XmlWriter w)
		{
			if (propertyIsBetween == null)
                throw new ArgumentNullException("propertyIsBetween", Session.Current.Resources.GetString("ArgumentNullException", "PropertyIsBetween"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("PropertyIsBetween", FilterWriter.OGC_NAMESPACE_URI);
			// The children are written in the order the schema requires: the tested expression,
			// then the lower boundary, then the upper boundary. Both boundaries are mandatory; a
			// null boundary throws from the helper after the PropertyIsBetween start tag has
			// already been written.
			WriteExpression(propertyIsBetween.Expression, w);
			WriteLowerBoundary(propertyIsBetween.LowerBoundary, w);
			WriteUpperBoundary(propertyIsBetween.UpperBoundary, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified PropertyIsEqualTo filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="propertyIsEqualTo">A PropertyIsEqualTo filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(PropertyIsEqualTo propertyIsEqualTo, XmlWriter w)
		{
			if (propertyIsEqualTo == null)
                throw new ArgumentNullException("propertyIsEqualTo", Session.Current.Resources.GetString("ArgumentNullException", "propertyIsEqualTo"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            // Binary comparisons write their two expressions in order; Expression1 is normally the
            // property and Expression2 the value it is compared with.
            w.WriteStartElement("PropertyIsEqualTo", FilterWriter.OGC_NAMESPACE_URI);
			WriteExpression(propertyIsEqualTo.Expression1, w);
			WriteExpression(propertyIsEqualTo.Expression2, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified PropertyIsGreaterThan filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="propertyIsGreaterThan">A PropertyIsGreaterThan filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(PropertyIsGreaterThan propertyIsGreaterThan, XmlWriter w)
		{
			if (propertyIsGreaterThan == null)
                throw new ArgumentNullException("propertyIsGreaterThan", Session.Current.Resources.GetString("ArgumentNullException", "propertyIsGreaterThan"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("PropertyIsGreaterThan", FilterWriter.OGC_NAMESPACE_URI);
			WriteExpression(propertyIsGreaterThan.Expression1, w);
			WriteExpression(propertyIsGreaterThan.Expression2, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified PropertyIsGreaterThanOrEqualTo filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="propertyIsGreaterThanOrEqualTo">A PropertyIsGreaterThanOrEqualTo filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(PropertyIsGreaterThanOrEqualTo propertyIsGreaterThanOrEqualTo, XmlWriter w)
		{
			if (propertyIsGreaterThanOrEqualTo == null)
                throw new ArgumentNullException("propertyIsGreaterThanOrEqualTo", Session.Current.Resources.GetString("ArgumentNullException", "propertyIsGreaterThanOrEqualTo"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("PropertyIsGreaterThanOrEqualTo", FilterWriter.OGC_NAMESPACE_URI);
			WriteExpression(propertyIsGreaterThanOrEqualTo.Expression1, w);
			WriteExpression(propertyIsGreaterThanOrEqualTo.Expression2, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified PropertyIsLessThan filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="propertyIsLessThan">A PropertyIsLessThan filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(PropertyIsLessThan propertyIsLessThan, XmlWriter w)
		{
			if (propertyIsLessThan == null)
                throw new ArgumentNullException("propertyIsLessThan", Session.Current.Resources.GetString("ArgumentNullException", "propertyIsLessThan"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("PropertyIsLessThan", FilterWriter.OGC_NAMESPACE_URI);
			WriteExpression(propertyIsLessThan.Expression1, w);
			WriteExpression(propertyIsLessThan.Expression2, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified PropertyIsLessThanOrEqualTo filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="propertyIsLessThanOrEqualTo">A PropertyIsLessThanOrEqualTo filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(PropertyIsLessThanOrEqualTo propertyIsLessThanOrEqualTo, XmlWriter w)
		{
			if (propertyIsLessThanOrEqualTo == null)
                throw new ArgumentNullException("propertyIsLessThanOrEqualTo", Session.Current.Resources.GetString("ArgumentNullException", "propertyIsLessThanOrEqualTo"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("PropertyIsLessThanOrEqualTo", FilterWriter.OGC_NAMESPACE_URI);
			WriteExpression(propertyIsLessThanOrEqualTo.Expression1, w);
			WriteExpression(propertyIsLessThanOrEqualTo.Expression2, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified PropertyIsLike filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="propertyIsLike">A PropertyIsLike filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(PropertyIsLike propertyIsLike, XmlWriter w)
		{
			if (propertyIsLike == null)
                throw new ArgumentNullException("propertyIsLike", Session.Current.Resources.GetString("ArgumentNullException", "propertyIsLike"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("PropertyIsLike", FilterWriter.OGC_NAMESPACE_URI);
			// The three matching characters are written as attributes before the child elements,
			// because XmlWriter only accepts attributes while the start tag is still open. Moving
			// these calls below the child writes would throw.
			w.WriteAttributeString("wildCard", propertyIsLike.WildCard);
			w.WriteAttributeString("singleChar", propertyIsLike.SingleChar);
			w.WriteAttributeString("escape", propertyIsLike.Escape);
			// Property first, then the pattern literal; the server reads the children by position,
			// so this order must be kept.
			Write(propertyIsLike.PropertyName, w);
			Write(propertyIsLike.Literal, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified PropertyIsNotEqualTo filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="propertyIsNotEqualTo">A PropertyIsNotEqualTo filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(PropertyIsNotEqualTo propertyIsNotEqualTo, XmlWriter w)
		{
			if (propertyIsNotEqualTo == null)
                throw new ArgumentNullException("propertyIsNotEqualTo", Session.Current.Resources.GetString("ArgumentNullException", "propertyIsNotEqualTo"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("PropertyIsNotEqualTo", FilterWriter.OGC_NAMESPACE_URI);
			WriteExpression(propertyIsNotEqualTo.Expression1, w);
			WriteExpression(propertyIsNotEqualTo.Expression2, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified PropertyIsNull filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="propertyIsNull">A PropertyIsNull filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(PropertyIsNull propertyIsNull, XmlWriter w)
		{
			if (propertyIsNull == null)
                throw new ArgumentNullException("propertyIsNull", Session.Current.Resources.GetString("ArgumentNullException", "propertyIsNull"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("PropertyIsNull", FilterWriter.OGC_NAMESPACE_URI);
			// A PropertyName takes precedence when it is set. The Literal is written only when
			// PropertyName is null, so PropertyIsNull always holds exactly one child.
			if (propertyIsNull.PropertyName != null)
				Write(propertyIsNull.PropertyName, w);
			else
				Write(propertyIsNull.Literal, w);
			w.WriteEndElement();
		}

		#endregion 

		#region Logical Operators
		/// <summary>
		/// Writes an XML encoding of the specified And filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="and">An And filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(And and, XmlWriter w)
		{
			if (and == null)
                throw new ArgumentNullException("and", Session.Current.Resources.GetString("ArgumentNullException", "and"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("And", FilterWriter.OGC_NAMESPACE_URI);
			
			// Operands are written recursively in collection order. An empty operand list still
			// produces an empty And element, because nothing here checks the count.
			foreach(IFilter f in and.Operands)
				Write(f, w);


			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified Or filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="or">An Or filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(Or or, XmlWriter w)
		{
			if (or == null)
                throw new ArgumentNullException("or", Session.Current.Resources.GetString("ArgumentNullException", "or"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("Or", FilterWriter.OGC_NAMESPACE_URI);

			// Same recursive rule as And: every operand must be a filter type the dispatcher
			// accepts, or the exception is raised after the Or start tag has been opened.
			foreach (IFilter f in or.Operands)
				Write(f, w);

			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified Not filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="not">A Not filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(Not not, XmlWriter w)
		{
			if (not == null)
                throw new ArgumentNullException("not", Session.Current.Resources.GetString("ArgumentNullException", "not"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("Not", FilterWriter.OGC_NAMESPACE_URI);
			// Exactly one operand is written. A null operand throws ArgumentNullException after
			// the Not start tag has been written.
			Write(not.Operand, w);
			w.WriteEndElement();
		}

		#endregion 

		#region Resource Ids

        /// <summary>
        /// Writes an XML encoding of the specified list of feature ids to the indicated XmlWriter object.
        /// </summary>
        /// <param name="fids">A list of feature ids to encode.</param>
        /// <param name="w">The XmlWriter object to use.</param>
        public static void Write(IList fids, XmlWriter w)
        {
            if (fids == null)
                throw new ArgumentNullException("fids", Session.Current.Resources.GetString("ArgumentNullException", "fids"));
            // An empty list is rejected because a filter with no identifiers has no meaning. The
            // resource message receives 1 as the minimum allowed count.
            if (fids.Count == 0)
                throw new ArgumentOutOfRangeException("fids", Session.Current.Resources.GetString("TeltaTro.Wfs.Client.ListTooSmall", "fids", 1));
            
            if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            // The foreach casts each element to string, so a non-string element throws
            // InvalidCastException partway through, after earlier ids have already been written.
            foreach (string s in fids)
                FilterWriter.WriteFeatureId(s, w);
        }

		/// <summary>
		/// Writes a feature id to the XmlWriter.
		/// </summary>
		public static void WriteFeatureId(string fid, XmlWriter w)
		{
            // The parameter name is passed as the message argument here, not as paramName, which
            // is the opposite of the other overloads.
            if (w == null)
                throw new ArgumentNullException(Session.Current.Resources.GetString("ArgumentNullException", "w"));
            if (fid == null)
                throw new ArgumentNullException(Session.Current.Resources.GetString("ArgumentNullException", "fid"));

            // The id goes into the fid attribute of an empty element; the writer escapes any
            // XML-special characters in it.
            w.WriteStartElement("FeatureId", FilterWriter.OGC_NAMESPACE_URI);
            w.WriteAttributeString("fid", fid);
            w.WriteEndElement();
		}

		/// <summary>
		/// Writes an XML encoding of the specified ResourceIdCollection filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="ridCollection">An ResourceIdCollection filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
        public static void Write(ResourceIdCollection ridCollection, XmlWriter w)
        {
			if (ridCollection == null)
                throw new ArgumentNullException("ridCollection", Session.Current.Resources.GetString("ArgumentNullException", "ridCollection"));
			// An empty collection is rejected for the same reason as an empty feature id list.
			if (ridCollection.Count == 0)
				throw new ArgumentOutOfRangeException("ridCollection", Session.Current.Resources.GetString("TeltaTro.Wfs.Client.ListTooSmall", 
					"ridCollection", 1));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

			// Each entry is enumerated as a string and written as its own ResourceId element, in
			// collection order.
			foreach(string s in ridCollection)
				FilterWriter.WriteResourceId(s, w);
		}

		/// <summary>
		/// Writes a resource id
		/// </summary>
		public static void WriteResourceId(string rid, XmlWriter w)
		{
            if (w == null)
                throw new ArgumentNullException(Session.Current.Resources.GetString("ArgumentNullException", "w"));
            if (rid == null)
                throw new ArgumentNullException(Session.Current.Resources.GetString("ArgumentNullException", "rid"));

            // The id is carried in the rid attribute, and the element has no content.
            w.WriteStartElement("ResourceId", FilterWriter.OGC_NAMESPACE_URI);
            w.WriteAttributeString("rid", rid);
            w.WriteEndElement();
		}

		#endregion 

        #region Private Methods

        /// <summary>
        /// Wraps an expression in a LowerBoundary element. The parameter is typed IFilter, but it
        /// must resolve to one of the expression kinds handled by WriteExpression.
        /// </summary>
        private static void WriteLowerBoundary(IFilter lowerBoundary, XmlWriter w)
		{
			if (lowerBoundary == null)
                throw new ArgumentNullException("lowerBoundary", Session.Current.Resources.GetString("ArgumentNullException", "LowerBoundary"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("LowerBoundary", FilterWriter.OGC_NAMESPACE_URI);
			WriteExpression(lowerBoundary, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Wraps an expression in an UpperBoundary element, under the same expression-only rule as
		/// WriteLowerBoundary.
		/// </summary>
		private static void WriteUpperBoundary(IFilter upperBoundary, XmlWriter w)
		{
			if (upperBoundary == null)
                throw new ArgumentNullException("upperBoundary", Session.Current.Resources.GetString("ArgumentNullException", "UpperBoundary"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("UpperBoundary", FilterWriter.OGC_NAMESPACE_URI);
			WriteExpression(upperBoundary, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified IFilter object to the indicated XmlWriter object.
		/// </summary>
		/// <param name="expression">A GML expression  to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void WriteExpression(IFilter expression, XmlWriter w)
		{
			if (expression == null)
                throw new ArgumentNullException("expression", Session.Current.Resources.GetString("ArgumentNullException", "expression"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

			// Only arithmetic operators, literals and property names are valid inside a
			// comparison. A spatial or logical filter passed as an expression throws
			// NotSupportedException instead of producing invalid XML.
			switch(expression.FilterType)
			{
				case FilterType.Add:
					Write((Add)expression, w); break;
				case FilterType.Div:
					Write((Div)expression, w); break;
				case FilterType.Literal:
					Write((Literal)expression, w); break;
				case FilterType.Mul:
					Write((Mul)expression, w); break;
				case FilterType.PropertyName:
					Write((PropertyName)expression, w); break;
				case FilterType.Sub:
					Write((Sub)expression, w); break;
				default:
					throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.FilterWriter.UnknownExpression", expression.FilterType));		
			}
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified Add filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="add">A Add filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(Add add, XmlWriter w)
		{
			if (add == null)
                throw new ArgumentNullException("add", Session.Current.Resources.GetString("ArgumentNullException", "Add"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            // Arithmetic operators nest: each operand goes back through WriteExpression, so trees
            // of any depth are encoded recursively.
            w.WriteStartElement("Add", FilterWriter.OGC_NAMESPACE_URI);
            WriteExpression(add.Expression1, w);
			WriteExpression(add.Expression2, w);
			w.WriteEndElement();
		}
		
		
		/// <summary>
		/// Writes an XML encoding of the specified Div filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="div">A Div filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(Div div, XmlWriter w)
		{
			if (div == null)
                throw new ArgumentNullException("div", Session.Current.Resources.GetString("ArgumentNullException", "div"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("Div", FilterWriter.OGC_NAMESPACE_URI);
			WriteExpression(div.Expression1, w);
			WriteExpression(div.Expression2, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified Mul filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="mul">A Mul filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(Mul mul, XmlWriter w)
		{
			if (mul == null)
                throw new ArgumentNullException("mul", Session.Current.Resources.GetString("ArgumentNullException", "mul"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("Mul", FilterWriter.OGC_NAMESPACE_URI);
			WriteExpression(mul.Expression1, w);
			WriteExpression(mul.Expression2, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified Sub filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="sub">A Sub filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(Sub sub, XmlWriter w)
		{
			if (sub == null)
                throw new ArgumentNullException("sub", Session.Current.Resources.GetString("ArgumentNullException", "sub"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            w.WriteStartElement("Sub", FilterWriter.OGC_NAMESPACE_URI);
			WriteExpression(sub.Expression1, w);
			WriteExpression(sub.Expression2, w);
			w.WriteEndElement();
		}
		
		/// <summary>
		/// Writes an XML encoding of the specified Literal filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="literal">A Literal filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(Literal literal, XmlWriter w)
		{
			if (literal == null)
                throw new ArgumentNullException("literal", Session.Current.Resources.GetString("ArgumentNullException", "Literal"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            // The value is written as element text, so the writer escapes it. What the value
            // means, a number, a date or plain text, is left for the server to decide.
            w.WriteElementString("Literal", FilterWriter.OGC_NAMESPACE_URI, literal.Value);
		}

		/// <summary>
		/// Writes an XML encoding of the specified PropertyName filter to the indicated XmlWriter object.
		/// </summary>
		/// <param name="propertyName">A PropertyName filter to encode.</param>
		/// <param name="w">The XmlWriter object to use.</param>
		public static void Write(PropertyName propertyName, XmlWriter w)
		{
			if (propertyName == null)
                throw new ArgumentNullException("propertyName", Session.Current.Resources.GetString("ArgumentNullException", "propertyName"));
			
			if (w == null)
                throw new ArgumentNullException("w", Session.Current.Resources.GetString("ArgumentNullException", "w"));

            // As in WritePropertyName, a null or empty Namespace is treated as unqualified here,
            // so the two overloads give the same output for the same PropertyName.
            if (propertyName.Namespace == null || propertyName.Namespace.Length == 0)
                w.WriteElementString("PropertyName", FilterWriter.OGC_NAMESPACE_URI, propertyName.Name);
            else
            {
                // As in WritePropertyName, this relies on the namespace being declared in the
                // writer's scope already; otherwise the prefix is null and the output reads
                // ":Name".
                string prefix = w.LookupPrefix(propertyName.Namespace);
                w.WriteElementString("PropertyName", FilterWriter.OGC_NAMESPACE_URI, prefix + ":" + propertyName.Name);
            }

}

		#endregion
	}
}
