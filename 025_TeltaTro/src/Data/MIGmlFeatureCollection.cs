/*
 * Reads a GML feature collection from a forward-only XmlReader in two stages. The constructor
 * eagerly parses the metadata header into Columns, an id-to-column map, the geometry, label and
 * style ids, the alias and the envelope. The single cached enumerator then pulls one Feature per
 * MoveNext from the same reader, using the id map to route each Val, Geom and Style child to a
 * column. Serialization writes the collection to XML bytes through GmlHandlerFactory. A surrogate
 * deserializer parses those bytes back into a new collection.
 */
namespace TeltaTro.Data
{
    using System;
    using System.Collections;
    using System.Xml;
    using System.Runtime.Serialization;
    using TeltaTro.Styles;
    using TeltaTro.Persistence;
    using TeltaTro.Geometry;
    using Session = TeltaTro.Engine.Session;
    using System.IO;
    using TeltaTro.Engine;

    /// <summary>
	/// TeltaTro GML feature collection. This class describes an instance of the GML feature collection.
	/// </summary>
	[Serializable]
	public class MIGmlFeatureCollection : GmlFeatureCollection
	{
        /// <summary>
        /// Maps each definition's id attribute to its Column. Features refer to columns by these
        /// ids through their ref attribute, so ParseVal and ParseKeyDefinition depend on this map.
        /// It stays null when the metadata has no AttributeDefinitionSet.
        /// </summary>
        private Hashtable _idToColumnMap;
        /// <summary>
        /// These are the ids of the main geometry column, the label-point geometry and the style
        /// column. A later definition of the same kind replaces an earlier id.
        /// </summary>
        private string _geomColID;
        private string _labelGeomID;
        private string _styleColID;
        /// <summary>
        /// Only ParseStyle writes this field, and it assigns null.
        /// </summary>
        private Style _defaultStyle;
        /// <summary>
        /// The metadata parsing and the enumerator share this reader. The enumerator records the
        /// reader's depth when it is created, so its position after the header decides where
        /// feature reading begins.
        /// </summary>
        private XmlReader _xmlReader;

        internal Hashtable IDToColumnMap
        {
            get { return _idToColumnMap; }
        }

        internal string GeometryColumnID
        {
            get { return _geomColID; }
        }

        internal string LabelGeometryID
        {
            get { return _labelGeomID; }
        }

        internal string StyleColumnID
        {
            get { return _styleColID; }
        }

        internal Style DefaultStyle
        {
            get { return _defaultStyle; }
        }

        internal XmlReader XmlReader
        {
            get { return _xmlReader; }
        }

        /// <summary>
        /// All metadata is parsed here, so a malformed header fails at construction rather than
        /// during enumeration.
        /// </summary>
        internal MIGmlFeatureCollection(XmlReader reader)
		{
            _xmlReader = reader;
            ParseFeatureCollectionMetaData();
        }

        /// <summary>
        /// Walks the header in a fixed order. The FeatureCollection, metaDataProperty and
        /// FeatureCollectionMetaData start tags are required. AttributeDefinitionSet,
        /// DefaultAttributeStyleSet and KeyDefinition are each optional, but they are only
        /// recognised in that order, because each check looks only at the reader's current element.
        /// </summary>
        private void ParseFeatureCollectionMetaData()
        {
            _xmlReader.MoveToContent();
            _xmlReader.ReadStartElement("FeatureCollection", "http://www.teltatro.com/mxp");
            _xmlReader.MoveToContent();
            _xmlReader.ReadStartElement("metaDataProperty", "http://www.opengis.net/gml");
            _xmlReader.MoveToContent();
            _xmlReader.ReadStartElement("FeatureCollectionMetaData", "http://www.teltatro.com/mxp");
            _xmlReader.MoveToContent();

            // Columns and the id map are created only here. Later steps test Columns for null to
            // decide whether to parse or skip their elements.
            if (_xmlReader.IsStartElement("AttributeDefinitionSet", "http://www.teltatro.com/mxp"))
            {
                Columns = new Columns();
                _idToColumnMap = new Hashtable();
                ParseAttributeDefinitionSet();
            }

            _xmlReader.MoveToContent();
            if (_xmlReader.IsStartElement("DefaultAttributeStyleSet", "http://www.teltatro.com/mxp"))
                ParseDefaultAttributeStyleSet();
            
            _xmlReader.MoveToContent();
            if (_xmlReader.IsStartElement("KeyDefinition", "http://www.teltatro.com/mxp"))
                ParseKeyDefinition();

            // Closes FeatureCollectionMetaData and then metaDataProperty. ReadEndElement fails if
            // the reader is not on an end tag at that point.
            _xmlReader.MoveToContent(); // parse FeatureCollectionMetaData
            _xmlReader.ReadEndElement();
            _xmlReader.MoveToContent(); // parse metaDataProperty
            _xmlReader.ReadEndElement();
            _xmlReader.MoveToContent(); 
            // An optional description element is skipped whole, and its content is discarded.
            if (_xmlReader.IsStartElement("description", "http://www.opengis.net/gml"))
                _xmlReader.Skip();

            _xmlReader.MoveToContent();
            if (_xmlReader.IsStartElement("name", "http://www.opengis.net/gml"))
                ParseName();

            _xmlReader.MoveToContent();
            // This call ends the metadata pass. The enumerator built later treats the reader's
            // depth at that moment as the level of the feature members.
            Envelope = GmlReader.ParseBoundedBy(_xmlReader);
        }

        /// <summary>
        /// The base class calls this the first time GetFeatureEnumerator runs and caches the
        /// result. So a collection has one enumerator, and it reads from this collection's reader.
        /// </summary>
        protected override GmlFeatureEnumerator GetGmlFeatureEnumerator()
		{
            return new MIGmlFeatureEnumerator(this);
        }

        /// <summary>
        /// Depth is taken before the start tag is consumed, so the loop runs only while the reader
        /// is among the set's children and stops at its end tag. Each child handler ends with Skip,
        /// which moves the reader to the next sibling.
        /// </summary>
        private void ParseAttributeDefinitionSet()
        {
            int defnSetDepth = _xmlReader.Depth;
            _xmlReader.MoveToContent();
            _xmlReader.ReadStartElement("AttributeDefinitionSet", "http://www.teltatro.com/mxp");

            _xmlReader.MoveToContent();
            while (_xmlReader.Depth > defnSetDepth)
            {
                switch (_xmlReader.LocalName)
                {
                    case "ValueAttributeDefinition":
                        ParseValueAttributeDefinition();
                        break;
                    case "GeometryAttributeDefinition":
                        ParseGeometryAttributeDefinition();
                        break;
                    case "StyleAttributeDefinition":
                        ParseStyleAttributeDefinition();
                        break;
                    default:
                        XmlUtils.ThrowUnsupportedXmlException(_xmlReader, "AttributeDefinition", _xmlReader.LocalName);
                        break;
                }

                _xmlReader.MoveToContent();
            }

            _xmlReader.MoveToContent();
            _xmlReader.ReadEndElement();
        }

        /// <summary>
        /// The type attribute is split on spaces, and token 1 names the type. For example, "t
        /// string 25" gives a String column 25 wide, and "t string" gives width 10. A value with
        /// fewer than two tokens makes typeArray[1] out of range.
        /// </summary>
        private void ParseValueAttributeDefinition()
        {
            _xmlReader.MoveToContent();
            string id = XmlUtils.ParseRequiredAttribute(_xmlReader, "id");
            string name = XmlUtils.ParseRequiredAttribute(_xmlReader, "name");
            string type = XmlUtils.ParseRequiredAttribute(_xmlReader, "type");

            string[] typeArray = type.Split(' ');
            MIDbType dataType = DataTypeMap.GetMIDbType(typeArray[1]);

            Column column = null;
            switch (dataType)
            {
                case MIDbType.String:
                    int width=DataTypeMap.DEFAULT_STRING_COL_WIDTH;
                    if (typeArray.Length > 2)
                        width = XmlConvert.ToInt32(typeArray[2]);
                    column = ColumnFactory.CreateStringColumn(name, width);
                    break;
                case MIDbType.dBaseDecimal:
                    // Scans the tokens from index 2 and takes the first one that does not start or
                    // end with a bracket or parenthesis as width.decimals. For example, "t decimal
                    // (x) 12.3" gives width 12 with 3 decimals. -1 marks that no size was found,
                    // which falls back to width 10 with 0 decimals.
                    int decWidth=-1;
                    int decimals = 0;
                    if (typeArray.Length > 2)
                    {
                        for(int index = 2; index < typeArray.Length; index++)
                        {
                            string part = typeArray[index];
                            if(!part.StartsWith("[") && !part.StartsWith("(") && !part.EndsWith(")") && !part.EndsWith("]"))
                            {
                                // typeArray is overwritten with the two size parts, and the loop
                                // breaks right after, so the scan never reads the replaced array.
                                // A size token with no dot makes index 1 out of range.
                                typeArray = part.Split('.');
                                decWidth = XmlConvert.ToInt32(typeArray[0]);
                                decimals = XmlConvert.ToInt32(typeArray[1]);
                                break;
                            }
                        }
                    }

                    if (decWidth == -1)
                    {
                        decWidth = DataTypeMap.DEFAULT_DECIMAL_COL_WIDTH;
                        decimals = DataTypeMap.DEFAULT_DECIMAL_COL_DECIMALS;
                    }

                    column = ColumnFactory.CreateDecimalColumn(name, decWidth, decimals);
                    break;
                default:
                    // Every other mapped type, such as Int, Date or Boolean, gets a plain Column
                    // with no width.
                    column = new Column(name, dataType);
                    break;
            }

            AddColumn(column, id);
            // Skip moves past the whole definition element, including any children, so the
            // definition loop sees the next sibling.
            _xmlReader.Skip();
        }

        /// <summary>
        /// A definition with use="label" only records its id and creates no column. Its points are
        /// later applied to the main geometry instead of being stored as a value. Any other use
        /// value, or none, defines the feature geometry column, whose coordinate system is built
        /// from srsName.
        /// </summary>
        private void ParseGeometryAttributeDefinition()
        {
            _xmlReader.MoveToContent();
            string colRef = XmlUtils.ParseRequiredAttribute(_xmlReader, "id");

            if (_xmlReader.GetAttribute("use") == "label")
                _labelGeomID = colRef;
            else
            {
                _geomColID = colRef;

                string name = XmlUtils.ParseRequiredAttribute(_xmlReader, "name");
                string coordSysString = XmlUtils.ParseRequiredAttribute(_xmlReader, "srsName");
                CoordSys coordSys = Session.Current.CoordSysFactory.CreateCoordSys(coordSysString);

                GeometryColumn geomColumn = ColumnFactory.CreateFeatureGeometryColumn(name, coordSys);

                AddColumn(geomColumn, colRef);
            }
            
            _xmlReader.Skip();
        }

        /// <summary>
        /// Style definitions become columns of type MIDbType.Style.
        /// </summary>
        private void ParseStyleAttributeDefinition()
        {
            _xmlReader.MoveToContent();
            string colRef = XmlUtils.ParseRequiredAttribute(_xmlReader, "id");
            string name = XmlUtils.ParseRequiredAttribute(_xmlReader, "name");
            Column styleColumn = new Column(name, MIDbType.Style);
            _styleColID = colRef;
            AddColumn(styleColumn, colRef);
            _xmlReader.Skip();
        }

        /// <summary>
        /// The column is appended to Columns before its id is added to the map. If two definitions
        /// share an id, Hashtable.Add throws after the second column is already in Columns.
        /// </summary>
        private void AddColumn(Column col, string id)
        {
            Columns.Add(col);
            _idToColumnMap.Add(id, col);
        }

        /// <summary>
        /// refs holds a space-separated list of column ids. Each id found in the map marks its
        /// column Indexed, and unknown ids are ignored. Without attribute definitions, the element
        /// is skipped unread.
        /// </summary>
        private void ParseKeyDefinition()
        {
            if (Columns != null)
            {
                _xmlReader.MoveToContent();
                string[] refs = XmlUtils.ParseRequiredAttribute(_xmlReader, "refs").Split(' ');

                foreach (string colRef in refs)
                {
                    Column column = _idToColumnMap[colRef] as Column;
                    if (column != null)
                        column.Indexed = true;
                }
            }
            
            _xmlReader.Skip();
        }

        /// <summary>
        /// The text of gml:name becomes the collection's Alias.
        /// </summary>
        private void ParseName()
        {
            _xmlReader.MoveToContent();
            Alias = _xmlReader.ReadElementString("name", "http://www.opengis.net/gml");
        }

		/// <summary>
		/// Uses the same depth-bounded loop as ParseAttributeDefinitionSet, so each default style
		/// entry is read until the set's end tag. When there are no column definitions, the whole
		/// set is skipped.
		/// </summary>
		private void ParseDefaultAttributeStyleSet()
        {
            if (Columns != null)
            {
                int styleSetDepth = _xmlReader.Depth;
                _xmlReader.MoveToContent();
                _xmlReader.ReadStartElement("DefaultAttributeStyleSet", "http://www.teltatro.com/mxp");

                _xmlReader.MoveToContent();
                while (_xmlReader.Depth > styleSetDepth)
                    ParseDefaultAttributeStyle();

                _xmlReader.MoveToContent();
                _xmlReader.ReadEndElement();
            }
            else
            {
                _xmlReader.MoveToContent();
                _xmlReader.Skip();
            }
        }

		private void ParseDefaultAttributeStyle()
        {
            // The ref value is read and then discarded.
            XmlUtils.ParseRequiredAttribute(_xmlReader, "ref");
            _xmlReader.MoveToContent();
            _xmlReader.ReadStartElement("DefaultAttributeStyle", "http://www.teltatro.com/mxp");
            ParseStyle();
            _xmlReader.MoveToContent();
            _xmlReader.ReadEndElement();
        }

		/// <summary>
		/// The style element is skipped whole, so no default style is built.
		/// </summary>
		private void ParseStyle()
        {
            _defaultStyle = null;
            _xmlReader.MoveToContent();
            _xmlReader.Skip();
        }

        /// <summary>
        /// Publishes the collection as XML into a memory stream through the publisher registered
        /// for the namespace. It stores those bytes and CustomProperties, and SetType makes the
        /// formatter rebuild the object through MIGmlFeatureCollectionDeserializer.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            MemoryStream stream = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
            GmlHandlerFactory.PublishFeatureCollection("http://www.teltatro.com/mxp", xmlWriter, this);
            info.AddValue("MIGmlFeatureCollection", stream.ToArray());

            // The CustomProperties getter creates an empty instance when none is set, so this
            // entry always has a value.
            info.AddValue("CustomProperties", CustomProperties);
            
            info.SetType(typeof(MIGmlFeatureCollectionDeserializer));
        }
	}

    /// <summary>
    /// The MIGmlFeatureCollectionDeserializer class allows serialization of a MIGmlFeatureCollection.
    /// </summary>
    [Serializable]
    internal sealed class MIGmlFeatureCollectionDeserializer : IObjectReference, ISerializable
    {
        private MIGmlFeatureCollection _MIGmlFeatureCollection;
        
        /// <summary>
        /// The formatter calls this constructor because GetObjectData set this type. It runs the
        /// registered factory on the saved bytes, which parses the metadata again, and then
        /// restores CustomProperties from their separate entry.
        /// </summary>
        private MIGmlFeatureCollectionDeserializer(SerializationInfo info, StreamingContext context)
        {
            MemoryStream stream = new MemoryStream((byte[])info.GetValue("MIGmlFeatureCollection", typeof(byte[])));
            XmlTextReader xmlReader = new XmlTextReader(stream);
            // Any DTD in the stored XML makes the reader throw instead of being processed.
            xmlReader.DtdProcessing = DtdProcessing.Prohibit;
            _MIGmlFeatureCollection = (MIGmlFeatureCollection)GmlHandlerFactory.CreateFeatureCollection("http://www.teltatro.com/mxp", xmlReader);
            _MIGmlFeatureCollection.CustomProperties = (CustomProperties)info.GetValue("CustomProperties", typeof(CustomProperties));

        }

        /// <summary>
        /// The formatter replaces this surrogate with the rebuilt collection, so callers receive an
        /// MIGmlFeatureCollection.
        /// </summary>
        public object GetRealObject(StreamingContext context)
        {
            return _MIGmlFeatureCollection;
        }
        /// <summary>
        /// GetObjectData Method of ISerializable member. 
        /// </summary>
        /// <param name="info">SerializationInfo.</param>
        /// <param name="context">StreamingContext.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }

	/// <summary>
	/// TeltaTro GML feature enumerator. This class can be used to enumerate features in a MIGmlFeatureCollection.
	/// </summary>
	internal class MIGmlFeatureEnumerator : GmlFeatureEnumerator
	{
        private MIGmlFeatureCollection _featureCollection;
        /// <summary>
        /// This is the reader depth when the enumerator is created. Features are read only while
        /// the reader stays deeper than this.
        /// </summary>
        private int _featureMembersDepth;
        /// <summary>
        /// One StylesParser, with its own XmlDocument, is reused for every feature's style.
        /// </summary>
        private StylesParser _stylesParser = new StylesParser();

        internal MIGmlFeatureEnumerator(MIGmlFeatureCollection featureCollection)
        {
            _featureCollection = featureCollection;
            _featureMembersDepth = _featureCollection.XmlReader.Depth;
        }

        /// <summary>
        /// Returns the next Feature, or null when there are no more, which makes MoveNext return
        /// false. A FeatureMembers start tag is consumed when the reader is on one, moving the
        /// reader one level deeper. While the reader stays deeper than the recorded depth, the
        /// current element must be a Feature, and its children are dispatched by name until its end
        /// tag.
        /// </summary>
        protected override Feature ParseFeature()
        {
            Feature feature = null;
            _featureCollection.XmlReader.MoveToContent();
            if (_featureCollection.XmlReader.IsStartElement("FeatureMembers", "http://www.teltatro.com/mxp"))
                _featureCollection.XmlReader.ReadStartElement("FeatureMembers", "http://www.teltatro.com/mxp");

            _featureCollection.XmlReader.MoveToContent();
            if (_featureCollection.XmlReader.Depth > _featureMembersDepth)
            {
                string localName = _featureCollection.XmlReader.LocalName;
                if (localName == "Feature")
                {
                    // Each feature is built on the collection's Columns, so values are set through
                    // the Feature indexer by column alias.
                    feature = new Feature(_featureCollection.Columns);

                    int featureDepth = _featureCollection.XmlReader.Depth;
                    _featureCollection.XmlReader.MoveToContent();
                    _featureCollection.XmlReader.ReadStartElement("Feature", "http://www.teltatro.com/mxp");

                    _featureCollection.XmlReader.MoveToContent();
                    while (_featureCollection.XmlReader.Depth > featureDepth)
                    {
                        localName = _featureCollection.XmlReader.LocalName;
                        switch (localName)
                        {
                            case "Val":
                                ParseVal(feature);
                                break;
                            case "Geom":
                                ParseGeom(feature);
                                break;
                            case "Style":
                                ParseStyle(feature);
                                break;
                            default:
                                XmlUtils.ThrowUnsupportedXmlException(_featureCollection.XmlReader, Session.Current.Resources.GetString("TeltaTro.Data.FeatureAttributeExpected"), _featureCollection.XmlReader.Name);
                                break;
                        }
                        _featureCollection.XmlReader.MoveToContent();
                    }

                    _featureCollection.XmlReader.MoveToContent();
                    _featureCollection.XmlReader.ReadEndElement();
                }
                else
                    XmlUtils.ThrowUnsupportedXmlException(_featureCollection.XmlReader, Session.Current.Resources.GetString("TeltaTro.Data.FeatureTypeExpected"), _featureCollection.XmlReader.Name);
            }

			return feature;
		} 

        /// <summary>
        /// Disposing releases nothing, and the XmlReader is not closed here.
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// Finds the column by ref and converts the element text with XmlConvert according to the
        /// column's type. For example, a SmallInt column with text "42" stores the short 42, and
        /// dBaseDecimal text is stored as a double. A type with no case here, such as Style, stores
        /// null.
        /// </summary>
        private void ParseVal(Feature feature)
        {
            _featureCollection.XmlReader.MoveToContent();
            string colRef = XmlUtils.ParseRequiredAttribute(_featureCollection.XmlReader, "ref");
            Column column = _featureCollection.IDToColumnMap[colRef] as Column;
            if (column != null)
            {
                string sVal = _featureCollection.XmlReader.ReadString();
                MIDbType type = column.DataType;
                Object val = null;

                switch (type)
                {
                    case MIDbType.String:
                        val = sVal;
                        break;
                    case MIDbType.Int:
                        val = XmlConvert.ToInt32(sVal);
                        break;
                    case MIDbType.Int64:
                        val = XmlConvert.ToInt64(sVal);
                        break;
                    case MIDbType.Double:
                        val = XmlConvert.ToDouble(sVal);
                        break;
                    case MIDbType.dBaseDecimal:
                        val = XmlConvert.ToDouble(sVal);
                        break;
                    case MIDbType.Date:
                        val = new Date(XmlConvert.ToDateTime(sVal, XmlDateTimeSerializationMode.Unspecified));
                        break;
                    case MIDbType.DateTime:
                        val = XmlConvert.ToDateTime(sVal, XmlDateTimeSerializationMode.Unspecified);
                        break;
                    case MIDbType.Time:
                        val = new Time(XmlConvert.ToDateTime(sVal, XmlDateTimeSerializationMode.Unspecified));
                        break;
                    case MIDbType.Boolean:
                        val = XmlConvert.ToBoolean(sVal);
                        break;
                    case MIDbType.SmallInt:
                        val = XmlConvert.ToInt16(sVal);
                        break;
                }

                feature[column.Alias] = val;
            }
            else
                XmlUtils.ThrowXmlException(_featureCollection.XmlReader, "TeltaTro.Data.InvalidColumn", new string[] { colRef });

            // After the text is read, Skip moves past the rest of the Val element so the feature
            // loop sees the next sibling.
            _featureCollection.XmlReader.Skip();
        }

        /// <summary>
        /// The ref selects the action. The main geometry id sets feature.Geometry. The label id
        /// reads a point and sets it as the Centroid only when the feature already has a
        /// MultiPolygon geometry; otherwise the point is dropped. So a label only takes effect if
        /// the main Geom came earlier in the same Feature. Any other ref, including one arriving
        /// when no id was defined, goes to ThrowXmlException.
        /// </summary>
        private void ParseGeom(Feature feature)
        {
            _featureCollection.XmlReader.MoveToContent();
            string colRef = XmlUtils.ParseRequiredAttribute(_featureCollection.XmlReader, "ref");

            if (colRef.Equals(_featureCollection.GeometryColumnID))
            {
                feature.Geometry = GmlReader.ParseGeometry(_featureCollection.XmlReader);
            }
            else if (colRef.Equals(_featureCollection.LabelGeometryID))
            {
                // Unlike the main geometry branch, this branch reads the Geom start and end tags
                // itself around the point.
                _featureCollection.XmlReader.ReadStartElement("Geom", "http://www.teltatro.com/mxp");
                DPoint labelGeom = GmlReader.ParsePointTypeAsDPoint(_featureCollection.XmlReader);
                if (feature.Geometry != null)
                {
                    MultiPolygon mpolygon = feature.Geometry as MultiPolygon;
                    if (mpolygon != null)
                        mpolygon.Centroid = labelGeom;
                }
                _featureCollection.XmlReader.MoveToContent();
                _featureCollection.XmlReader.ReadEndElement();
            }
            else
                XmlUtils.ThrowXmlException(_featureCollection.XmlReader, "TeltaTro.Data.InvalidColumn", new string[] { colRef });
        }

        /// <summary>
        /// Consumes the wrapper start tag, turns the single child into an XmlNode, and loads it by
        /// element name. An unrecognised child name leaves style null and is not read, so the
        /// following ReadEndElement throws. The result is assigned to feature.Style without
        /// consulting the style column id.
        /// </summary>
        private void ParseStyle(Feature feature)
        {
            Style style = null;
            _featureCollection.XmlReader.MoveToContent();
            _featureCollection.XmlReader.ReadStartElement();
            _featureCollection.XmlReader.MoveToContent();
            switch (_featureCollection.XmlReader.LocalName)
            {
                case "CompositeStyle":
                    style = _stylesParser.LoadCompositeStyle(_stylesParser.CreateNode(_featureCollection.XmlReader));
                    break;

                case "PointStyle":
                    style = _stylesParser.LoadPointStyle(_stylesParser.CreateNode(_featureCollection.XmlReader));
                    break;

                case "LineStyle":
                    style = _stylesParser.LoadLineStyle(_stylesParser.CreateNode(_featureCollection.XmlReader));
                    break;

                case "AreaStyle":
                    style = _stylesParser.LoadAreaStyle(_stylesParser.CreateNode(_featureCollection.XmlReader));
                    break;

                case "NamedStyleRef":
                    style = _stylesParser.LoadNamedStyleRef(_stylesParser.CreateNode(_featureCollection.XmlReader));
                    break;
            }
            _featureCollection.XmlReader.MoveToContent();
            _featureCollection.XmlReader.ReadEndElement();
            feature.Style = style;
        }
    }

    /// <summary>
    /// Exposes GenericLoader's work document so the reader's current element can become an XmlNode
    /// for the style loaders. XmlDocument.ReadNode consumes that element from the reader.
    /// </summary>
    internal class StylesParser : GenericLoader
    {
        internal StylesParser() : base( new XmlDocument())
        {
        }
        internal XmlNode CreateNode(XmlReader reader)
        {
            return _workSpaceDoc.ReadNode(reader);
        }
    }
}
