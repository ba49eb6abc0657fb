/*
 * Writes feature collections as XML in the mxp namespace, with geometry in GML: a
 * FeatureCollection element holding metadata (attribute definitions, an optional key definition, a
 * name and the bounding envelope), followed by one Feature element per row. Each public or
 * internal entry point stores the writer, the collection and a new StylesPublisher in fields. The
 * private helpers then read those fields instead of taking parameters. The metadata pass must run
 * first, because PublishAttributeDefinitionSet records the geometry, style and key column aliases
 * that the feature and key helpers later write as ref values. Every call overwrites these fields,
 * so concurrent calls on one instance would share them.
 */
using System;
using System.Xml;
using System.Text;
using TeltaTro.Persistence;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using TeltaTro.Data;


namespace TeltaTro.Data
{
	public class MIGmlFeatureCollectionPublisher : IGmlFeatureCollectionPublisher
	{
		
		/// <summary>
		/// Passes a null id factory, which the StylesPublisher constructor answers by building a
		/// default WorkSpacePersistence.
		/// </summary>
		public void PublishFeatureCollection(XmlWriter writer, IFeatureCollection featureCollection)
        {
            PublishFeatureCollection(writer, featureCollection, null);
        }
		
		public void PublishMultiFeatureCollection(XmlWriter writer,
			MultiFeatureCollection multiFeatureCollection)
		{
			// Wraps every collection in one list element; each nested collection still writes its
			// own namespace declarations and flushes the writer.
			writer.WriteStartElement("FeatureCollectionList",
				WorkspacePersistenceString.MxpNamespace);
			
			foreach (IFeatureCollection currentFeatureCollection in
				multiFeatureCollection)
			{
				PublishFeatureCollection(writer, currentFeatureCollection);
			}
			
			writer.WriteEndElement(); // "FeatureCollectionList"
		}		
		
		/// <summary>
		/// Writes the same header and metadata as a full publish, but no row data: instead there is
		/// a single Feature whose only Val holds the dataSource string, keyed by the alias of the
		/// first column.
		/// </summary>
		internal void PublishBinaryDatasource(XmlWriter writer, 
			IFeatureCollection featureCollection, 
			string dataSource,
			TeltaTro.Persistence.IDFactory idFactory)
		{
			stylesPublisher = new StylesPublisher(idFactory);
			this.featureCollection = featureCollection;
			xmlWriter = writer;
			
			xmlWriter.WriteStartElement("FeatureCollection", 
				WorkspacePersistenceString.MxpNamespace);

			// Declares the mxp, gml and xlink prefixes on the root element so that nested elements
			// in those namespaces can use them.
			writer.WriteAttributeString("xmlns", "mxp", 
				WorkspacePersistenceString.XmlNamespace, 
				WorkspacePersistenceString.MxpNamespace);
			
			writer.WriteAttributeString("xmlns", "gml", 
				WorkspacePersistenceString.XmlNamespace, 
				WorkspacePersistenceString.GmlNamespace);

			writer.WriteAttributeString("xmlns", "xlink", 
				WorkspacePersistenceString.XmlNamespace, 
				WorkspacePersistenceString.XLinkNamespace);
			
			PublishFeatureCollectionMetaData();
			string colAlias = featureCollection.Columns[0].Alias;
						
			xmlWriter.WriteStartElement("FeatureMembers", 
				WorkspacePersistenceString.MxpNamespace);
			
			// No geometry, label point or style is written for this feature, only the data source
			// value.
			xmlWriter.WriteStartElement("Feature", WorkspacePersistenceString.MxpNamespace);			
			xmlWriter.WriteStartElement("Val", WorkspacePersistenceString.MxpNamespace);			
			xmlWriter.WriteAttributeString("ref", colAlias);			
			xmlWriter.WriteString(dataSource);
			xmlWriter.WriteEndElement();	// End Val
			xmlWriter.WriteEndElement();	// End Feature
			xmlWriter.WriteEndElement();	// End FeatureMembers
			
			xmlWriter.WriteEndElement();	// End FeatureCollection
			
			xmlWriter.Flush();	
		}
	
		/// <summary>
		/// The full publish writes the header with namespace declarations, then the metadata, then
		/// every row, and flushes the writer without closing it.
		/// </summary>
		internal void PublishFeatureCollection(XmlWriter writer, 
			IFeatureCollection featureCollection,
			TeltaTro.Persistence.IDFactory idFactory)
		{
			stylesPublisher = new StylesPublisher(idFactory);
			this.featureCollection = featureCollection;
			xmlWriter = writer;
			
			xmlWriter.WriteStartElement("FeatureCollection", 
				WorkspacePersistenceString.MxpNamespace);

			writer.WriteAttributeString("xmlns", "mxp", 
				WorkspacePersistenceString.XmlNamespace, 
				WorkspacePersistenceString.MxpNamespace);
			
			writer.WriteAttributeString("xmlns", "gml", 
				WorkspacePersistenceString.XmlNamespace, 
				WorkspacePersistenceString.GmlNamespace);

			writer.WriteAttributeString("xmlns", "xlink", 
				WorkspacePersistenceString.XmlNamespace, 
				WorkspacePersistenceString.XLinkNamespace);
			
			PublishFeatureCollectionMetaData();
			PublishFeatureMembers();
			
			xmlWriter.WriteEndElement();	// End FeatureCollection
			
			xmlWriter.Flush();	
		}	
		
		/// <summary>
		/// gml:metaDataProperty wraps the mxp metadata, which is followed by gml:name from the
		/// collection alias (skipped when null or empty) and gml:boundedBy from the collection
		/// envelope.
		/// </summary>
		void PublishFeatureCollectionMetaData()
		{
			xmlWriter.WriteStartElement("metaDataProperty", 
				WorkspacePersistenceString.GmlNamespace);			
			xmlWriter.WriteStartElement("FeatureCollectionMetaData", 
				WorkspacePersistenceString.MxpNamespace);
			
			// The attribute definitions must come before the key definition, because writing them
			// is what fills keyColumns.
			PublishAttributeDefinitionSet();
			PublishDefaultAttributeStyleSet();
			PublishKeyDefinition();
			
			xmlWriter.WriteEndElement();	// End FeatureCollectionMetaData
			xmlWriter.WriteEndElement();	// End metaDataProperty
							
			if (featureCollection.Alias != null && featureCollection.Alias != String.Empty)
				xmlWriter.WriteElementString("name", WorkspacePersistenceString.GmlNamespace, 
				featureCollection.Alias);
			
			Gml3Writer.PublishBoundedBy(xmlWriter, 
				this.featureCollection.Envelope);
		}
	
		/// <summary>
		/// Emits one definition per column and, as a side effect, records geomColID, styleColID and
		/// the aliases of indexed columns. geomColID is reset first so an alias from an earlier
		/// collection cannot carry over into this one.
		/// </summary>
		void PublishAttributeDefinitionSet()
		{
			xmlWriter.WriteStartElement("AttributeDefinitionSet", 
				WorkspacePersistenceString.MxpNamespace); 
			
			StringBuilder keyColumnsBuff = new StringBuilder();
			geomColID = null;
			
			foreach (Column currentColumn in featureCollection.Columns)
			{
				if (currentColumn is GeometryColumn)
				{
					PublishGeometryAttributeDefinition(currentColumn as GeometryColumn);
					geomColID = currentColumn.Alias;
				}
				else if (currentColumn.DataType == MIDbType.Style)
				{
					styleColID = currentColumn.Alias;
					
					// For queries without an obj column, find the geometry alias for style element				
					if (geomColID == null)
					{
						// Example: columns (Style, Name, Obj) reach the style column before the
						// geometry column, so this scan finds "Obj" ahead of the outer loop and
						// the style definition refers to it.
						foreach (Column column in featureCollection.Columns)
						{
							if (column is GeometryColumn)
							{
								geomColID = column.Alias;
								break;
							}
						}
					}
					
					PublishStyleAttributeDefinition();
				}
				else
				{
					PublishValueAttributeDefinition(currentColumn);
				}
				
				// Index status is checked for every column type, so an indexed geometry or style
				// column also joins the key list.
				if (currentColumn.Indexed)
				{
					keyColumnsBuff.Append(currentColumn.Alias + " ");
				}
			}
			// Trim drops the trailing separator; for example, indexed ID and Name give "ID Name".
			// With no indexed columns the result is empty and no KeyDefinition is written.
			keyColumns = keyColumnsBuff.ToString().Trim();
			
			xmlWriter.WriteEndElement();	// End AttributeDefinitionSet
		}
		
		void PublishValueAttributeDefinition(Column col)
		{
			xmlWriter.WriteStartElement("ValueAttributeDefinition", 
				WorkspacePersistenceString.MxpNamespace);
			xmlWriter.WriteAttributeString("id", col.Alias);
			xmlWriter.WriteAttributeString("name", col.Alias);
			
			// The prefix ends with a space, so the schema type follows it directly, for example
			// "teltatro:type " plus the mapped type.
			StringBuilder type = new StringBuilder(TELTATRO_TYPE_PREFIX);
			type.Append(DataTypeMap.GetSchemaType(col.DataType));
			
			// Example: a String column of width 30 gets " 30" after the schema type. A
			// dBaseDecimal of width 12 with 2 decimals gets " 12.2", while the default 10 and 0
			// adds nothing.
			if (col.DataType == TeltaTro.Data.MIDbType.String)
			{
				type.Append(" " + col.Width);
			}
			else if (col.DataType == TeltaTro.Data.MIDbType.dBaseDecimal)
			{
				// Don't add defaults (10, 0)
				if (col.Width != 10 || col.Decimals != 0)
				{
					type.Append(' ');
					type.Append(col.Width);
					type.Append('.');
					type.Append(col.Decimals);
				}
			}
			xmlWriter.WriteAttributeString("type", type.ToString());
			
			xmlWriter.WriteEndElement();
		}
		
		/// <summary>
		/// Writes two definitions that share the column's SRS: the feature geometry under the
		/// column alias, and a label point under LABEL_POINT_ID, which PublishLabelGeom later
		/// references.
		/// </summary>
		void PublishGeometryAttributeDefinition(GeometryColumn col)
		{
			xmlWriter.WriteStartElement("GeometryAttributeDefinition", 
				WorkspacePersistenceString.MxpNamespace);
			
			xmlWriter.WriteAttributeString("id", col.Alias);
			xmlWriter.WriteAttributeString("name", col.Alias);
			xmlWriter.WriteAttributeString("srsName", 
				 GmlUtilities.GetSrsName(col.CoordSys, false));

			xmlWriter.WriteAttributeString("use", "feature");
			
			xmlWriter.WriteEndElement();	// End GeometryAttributeDefinition
			
			xmlWriter.WriteStartElement("GeometryAttributeDefinition", 
				WorkspacePersistenceString.MxpNamespace);
			xmlWriter.WriteAttributeString("id", LABEL_POINT_ID);
			xmlWriter.WriteAttributeString("name", LABEL_POINT_ID);
			xmlWriter.WriteAttributeString("srsName", 
				GmlUtilities.GetSrsName(col.CoordSys, false));
			xmlWriter.WriteAttributeString("use", "label");
			
			xmlWriter.WriteEndElement();	// End GeometryAttributeDefinition
		}
		
		void PublishStyleAttributeDefinition()
		{
			xmlWriter.WriteStartElement("StyleAttributeDefinition", 
				WorkspacePersistenceString.MxpNamespace);
			
			xmlWriter.WriteAttributeString("id", styleColID);
			xmlWriter.WriteAttributeString("name", styleColID);
			// geomColID is whatever PublishAttributeDefinitionSet found when it reached this style
			// column.
			xmlWriter.WriteAttributeString("ref", geomColID);
			xmlWriter.WriteAttributeString("use", "feature");
			
			xmlWriter.WriteEndElement();	// End StyleAttributeDefinition
		}
		
		void PublishDefaultAttributeStyleSet()
		{
		}
		
		void PublishKeyDefinition()
		{
			if (keyColumns != String.Empty)
			{
				xmlWriter.WriteStartElement("KeyDefinition", 
					WorkspacePersistenceString.MxpNamespace);
				
				xmlWriter.WriteAttributeString("refs", keyColumns);
				xmlWriter.WriteEndElement();	// End KeyDefinition
			}
		}
		
		/// <summary>
		/// Each row goes to PublishFeature, which can skip it entirely, so the number of Feature
		/// elements can be lower than the number of rows.
		/// </summary>
		void PublishFeatureMembers()
		{
			xmlWriter.WriteStartElement("FeatureMembers", 
				WorkspacePersistenceString.MxpNamespace);
			
			foreach (Feature currentFeature in featureCollection) 
			{
				PublishFeature(currentFeature);
			}
			
			xmlWriter.WriteEndElement();	// End FeatureMembers	
		}
		
		/// <summary>
		/// Publishes a single row without a metadata pass, so the given idLayout is used as both
		/// the style and the geometry ref value.
		/// </summary>
		public void PublishFeature(XmlWriter writer, 
			TeltaTro.Persistence.IDFactory idFactory,
			IFeatureCollection featureCollection,
			Feature feature,
			string idLayout)
		{
			this.featureCollection = featureCollection;
			xmlWriter = writer;
			stylesPublisher = new StylesPublisher(idFactory);
			this.styleColID = idLayout;
			this.geomColID = idLayout;
			
			PublishFeature(feature);
		}
		
		void PublishFeature(Feature feat)
		{
			// Straight-Line Legacy texts are not supported in the Gml grammar, so 
			// there is no straight forward schema defition for them.
			// - Since the underlying data model of Legacy Texts is a FeatureGeometry using a MultiCurve,
			// it would end up being persisted as a MultiCurve.
			// - Legacy Texts are therefore ignored when Persisting to a Gml file.
			// - No exception is thrown, because it would kill the whole workspace persistence
			// process.
			FeatureGeometry featureGeometry = feat.Geometry;
			if (featureGeometry != null)
			{
				if (featureGeometry.Type == GeometryType.LegacyText)
					return;
			}
			
			xmlWriter.WriteStartElement("Feature", 
				WorkspacePersistenceString.MxpNamespace);
			
			foreach (Column currentColumn in featureCollection.Columns)
			{
				// Geometry and style columns are written by PublishGeom and PublishStyle below, so
				// only plain value columns become Val elements. Null values are skipped here, and
				// DBNull values are skipped in PublishVal.
				if (currentColumn.DataType != MIDbType.FeatureGeometry && 
						currentColumn.DataType != MIDbType.Style)
				{
					if (feat[currentColumn.Alias] != null)
						PublishVal(feat[currentColumn.Alias], 
							currentColumn.DataType, currentColumn.Alias);
				}
			}
			
			// "null" is a valid geometry null=("Nothing"), and we need to persist
			// so cursors etc. will preserve the geometry object structure.
			if (featureGeometry != null)
			{
				PublishGeom(featureGeometry);	

				// A label point is added only for MultiPolygon geometry; other types add nothing.
				PublishLabelGeom(featureGeometry);
			}
			
			Style style = feat.Style;
			if (style	!= null)
				PublishStyle(style);			
			
			xmlWriter.WriteEndElement();	// End Feature
		}
		
		/// <summary>
		/// Chooses the conversion path by whether the value is IConvertible. DBNull, types not
		/// listed and non-convertible values other than Date and Time leave val null, so no Val
		/// element is written.
		/// </summary>
		void PublishVal(object attrValue, MIDbType dataType, string attrID)
		{
			string val = null;			
			IConvertible convertible = attrValue as IConvertible;
			
			if (attrValue != System.DBNull.Value)
			{
                if (convertible != null)
				{
					switch (dataType)
					{
						case MIDbType.String:
							val = convertible.ToString(null);
							break;
						case MIDbType.Int:
							// XmlConvert yields culture-independent text, so for example 1.5 stays
							// "1.5" in any locale.
							val = XmlConvert.ToString(convertible.ToInt32(null));
							break;
						case MIDbType.Int64:
							val = XmlConvert.ToString(convertible.ToInt64(null));
							break;
						case MIDbType.Double:
							val = XmlConvert.ToString(convertible.ToDouble(null));
							break;
						case MIDbType.dBaseDecimal:
							// dBaseDecimal values are converted to and written as doubles.
							val = XmlConvert.ToString(convertible.ToDouble(null));
							break;
						case MIDbType.DateTime:
							val = XmlConvert.ToString(convertible.ToDateTime(null), 
								XmlDateTimeSerializationMode.Unspecified); 
							break;
						case MIDbType.Date:
							val = XmlConvert.ToString(convertible.ToDateTime(null), "yyyy-MM-dd");
							// The Gml3 Schema (XMLSchema) needs an ISO8601 format for Dates
							// - Although XmlConvert.ToString() allows "O" and "o", these return
							// the "u" format with a DateTime cast in .Net.
							break;
						case MIDbType.Time:
							// Example: 14:05:09 becomes "14:05:09.0000000", with seven fractional
							// digits always present.
							val = XmlConvert.ToString(convertible.ToDateTime(null), "HH:mm:ss.fffffff");
							// The Gml3 Schema (XMLSchema) needs an ISO8601 format for Time.
							break;
						case MIDbType.Boolean:
							val = XmlConvert.ToString(convertible.ToBoolean(null));
							break;
						case MIDbType.SmallInt:
							val = XmlConvert.ToString(convertible.ToInt16(null));
							break;
						default:
							break;
					}
				
				}
				else
				{	
					// IConvertible will not work for Dates and Times because they 
					// are being boxed as Object (not IConvertible)
					
					switch (dataType)
					{
						case MIDbType.Date:
							// The value is first cast to its own Date or Time type and then
							// assigned to a DateTime through that type's conversion.
							DateTime dt = (Date) attrValue;
							val = XmlConvert.ToString(dt, "yyyy-MM-dd");
							// The Gml3 Schema (XMLSchema) needs an ISO8601 format for Dates
							break;
						case MIDbType.Time:
							DateTime tm = (Time) attrValue;
							val = XmlConvert.ToString(tm, "HH:mm:ss.fffffff");
							// The Gml3 Schema (XMLSchema) needs an ISO8601 format for Time.
							break;
					}
				}
			}

			// We don't want to persist nulls
			if (val != null)
			{
				xmlWriter.WriteStartElement("Val", 
					WorkspacePersistenceString.MxpNamespace);
				xmlWriter.WriteAttributeString("ref", attrID);
				xmlWriter.WriteString(val);
				
				xmlWriter.WriteEndElement();	// End Val
			}	
		}
		
		void PublishLabelGeom(FeatureGeometry featGeom)
		{
			GeometryType type = featGeom.Type;
			
			if (type == GeometryType.MultiPolygon)
			{
				xmlWriter.WriteStartElement("Geom", 
					WorkspacePersistenceString.MxpNamespace);
				xmlWriter.WriteAttributeString("ref", LABEL_POINT_ID);
				// The centroid is wrapped as a Point in the geometry's own coordinate system.
				Gml3Writer.PublishPoint(xmlWriter, new Point(featGeom.CoordSys, featGeom.Centroid));
			
				xmlWriter.WriteEndElement();	// End Geom
			}
		}
		
		void PublishGeom(FeatureGeometry featGeom)
		{			
			xmlWriter.WriteStartElement("Geom", 
				WorkspacePersistenceString.MxpNamespace);
			
			// geomColID comes from the metadata pass or, when a single feature is published, from
			// idLayout.
			xmlWriter.WriteAttributeString("ref", geomColID);
							
			switch (featGeom.Type)
			{
				case GeometryType.Point:
					Gml3Writer.PublishPoint(xmlWriter, (Point) featGeom);
					break;
				case GeometryType.MultiCurve:
					MultiCurve multiCurve = (MultiCurve) featGeom;
					// Curves flagged as legacy lines are written as a single line rather than as a
					// multi-curve.
					if (multiCurve.IsLegacyLine)
						Gml3Writer.PublishLine(xmlWriter, multiCurve, true);
					else
						Gml3Writer.PublishMultiCurve(xmlWriter, multiCurve, true);
					break;
				case GeometryType.MultiPolygon:
					Gml3Writer.PublishMultiSurface(xmlWriter, (MultiPolygon) featGeom, true);
					break;
				case GeometryType.MultiPoint:
					Gml3Writer.PublishMultiPoint(xmlWriter, (MultiPoint) featGeom, true);
					break; 
				case GeometryType.FeatureGeometryCollection:
					Gml3Writer.PublishMultiGeometry(xmlWriter, (FeatureGeometryCollection) featGeom, true);
					break; 
				// The shapes below don't exist in a FeatureGeometry Collection and must be one-offs.
				case GeometryType.Rectangle:
					Gml3Writer.PublishRectangle(xmlWriter, (Rectangle) featGeom);
					break;
				case GeometryType.LegacyArc:
					Gml3Writer.PublishArc(xmlWriter, (LegacyArc) featGeom);
					break;
				case GeometryType.Ellipse:
					Gml3Writer.PublishEllipse(xmlWriter, (Ellipse) featGeom);
					break;
				case GeometryType.RoundedRectangle:
					Gml3Writer.PublishRoundedRect(xmlWriter, (RoundedRectangle) featGeom);
					break;
			}
			
			xmlWriter.WriteEndElement();	// End geom
		}
		
		void PublishStyle(Style style)
		{
			xmlWriter.WriteStartElement("Style", 
				WorkspacePersistenceString.MxpNamespace);
			xmlWriter.WriteAttributeString("ref", styleColID);
			
			// The first matching type picks the serializer, so CompositeStyle is tested before the
			// point, line and area bases. The element that StylesPublisher returns is copied into
			// the stream with WriteTo.
			if (style is CompositeStyle)
				stylesPublisher.SaveCompositeStyle(
					style as CompositeStyle).WriteTo(xmlWriter);
			
			else if (style is BasePointStyle)
				stylesPublisher.SavePointStyle(
					style as BasePointStyle).WriteTo(xmlWriter);
			
			else if (style is BaseLineStyle)
				stylesPublisher.SaveLineStyle(
					style as BaseLineStyle).WriteTo(xmlWriter);
			
			else if (style is AreaStyle)
				stylesPublisher.SaveAreaStyle(
					style as AreaStyle).WriteTo(xmlWriter);			

			xmlWriter.WriteEndElement();	// End Style
		}	
		
		private const string TELTATRO_TYPE_PREFIX = "teltatro:type ";
		/// <summary>
		/// This fixed id is shared by the label GeometryAttributeDefinition and by each
		/// MultiPolygon's label Geom element.
		/// </summary>
		private const string LABEL_POINT_ID = "label__point";
		private StylesPublisher stylesPublisher;
		private IFeatureCollection featureCollection;
		private XmlWriter xmlWriter;

		/// <summary>
		/// Holds the space-separated aliases of indexed columns; when empty, no KeyDefinition is
		/// written.
		/// </summary>
		private string keyColumns;
		private string geomColID;
		private string styleColID;

	}
}
