/*
 * Builds a feature collection from a WFS 2.0 feature-collection response, or from a response that
 * holds a single feature, and writes it back as GML for serialization. Each factory method creates
 * the collection and then fills it. Each feature's child elements are either converted by column
 * data type or parsed as GML geometry, and the results are added to the shared values list. That
 * list becomes one Feature once its length equals the column count. For serialization, the GML
 * bytes and the custom properties are stored, and a deserializer type rebuilds the collection by
 * parsing those bytes again.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Xml;
using TeltaTro.Engine;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Persistence;

namespace TeltaTro.Wfs.Client
{
    /// <summary>
    /// Key names for the entries in SerializationInfo; GetObjectData and the deserializer must use
    /// the same strings.
    /// </summary>
    internal class ObjectDataStringTags
    {
        public const string WFSfeatureCollection = "WFSFeatureCollection2_0";
        public const string Columns = "Columns";
        public const string CustomProperties = "CustomProperties";
    }
    /// <summary>
    /// Web Feature Server Featurecollection v2.0
    /// Manages feature instances form a data store, enabling associated data to be read or obtained as features
    /// </summary>
    [Serializable]
    public class WFSFeatureCollection2_0 : FeatureCollection
    {
        /// <summary>
        /// Scratch list for the feature being parsed. ParseColumnElements clears it, and ParseVal
        /// and ParseGeom append to it in element order. That order is the order passed to the
        /// Feature constructor.
        /// </summary>
        private ArrayList values = new ArrayList();
        internal WFSFeatureCollection2_0(Columns cols) : base(cols) { }

        /// <summary>
        /// Only the WFS 2.0 namespace is parsed. The plain WFS namespace throws
        /// NotSupportedException, and any other namespace returns an empty collection.
        /// </summary>
        public static IFeatureCollection CreateFeatureCollection(string namespaceUri, XElement fcElement, Columns cols)
        {
            var res = new WFSFeatureCollection2_0(cols);
            if(namespaceUri == "http://www.opengis.net/wfs/2.0")
                res.ParseWfsFeatureCollectionNamespace_Uri200(fcElement, cols);
            else if (namespaceUri == "http://www.opengis.net/wfs")
                throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.WFSFeatureCollection2_0.WfsNameSpace"));
            return res;
            
        }

        /// <summary>
        /// For a response whose element holds the column values directly; this either adds exactly
        /// one feature or throws.
        /// </summary>
        public static IFeatureCollection CreateFeatureCollection( XElement xElement, Columns cols)
        {
            var res = new WFSFeatureCollection2_0(cols);
            res.ParseWfsFeatureCollectionForGetFeatureByID(xElement, cols);
            return res; 
        }

        private void ParseWfsFeatureCollectionNamespace_Uri200(XElement fcElement, Columns cols)
        {
            // Members are looked up in the collection element's own namespace.
            var mems = fcElement.Elements(fcElement.Name.Namespace + "member");
            if (mems != null)
            {
                foreach (var mem in mems)
                {
                    var feature = ParseWFSFeature(mem, cols);
                    if (feature != null)
                        Add(feature);
                }
            }
        }

        private void ParseWfsFeatureCollectionForGetFeatureByID(XElement xElement, Columns cols)
        {
            ParseColumnElements(xElement, cols);
            // Every column needs exactly one parsed value; a mismatch throws rather than building
            // a misaligned Feature.
            if (cols.Count != values.Count)
                throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.WFSFeatureCollection2_0.UnEqualLayerColumnCount"));
            Feature res = new Feature(cols, values.ToArray());
            if (res != null)
               Add(res);
            
        }

        private Feature ParseWFSFeature(XElement member, Columns cols)
        {
            // The namespace is matched with Contains, not equality, so any namespace string that
            // includes the WFS 2.0 one is accepted.
            if (member.Name.Namespace.NamespaceName.Contains("http://www.opengis.net/wfs/2.0"))
                ParseWfsMember(member, cols);
            else 
                throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.WFSFeatureCollection2_0.WfsNameSpace"));
            if (cols.Count != values.Count)
                throw new NotSupportedException(Session.Current.Resources.GetString("TeltaTro.Wfs.Client.WfsClient.WFSFeatureCollection2_0.UnEqualLayerColumnCount"));
            return new Feature(cols, values.ToArray());
        }

        private void ParseWfsMember(XElement member, Columns cols)
        {
            // Each child of a member is a feature element, and its children are converted into
            // values.
            foreach (var feature in member.Elements())
                ParseColumnElements(feature, cols);
        }

        private void ParseColumnElements(XElement member, Columns cols)
        {
            // Clearing first makes values hold only the current feature's columns.
            values.Clear();
            foreach (var element in member.Elements())
            {
                // Leaf elements are scalar column values. An element with children is treated as a
                // geometry container, and only its children that carry srsName are parsed.
                if (!element.HasElements)
                    ParseVal(element, cols);
                else
                {
                    foreach (var ele in element.Elements())
                    {
                        XAttribute csys = ele.Attribute("srsName");
                        if (csys != null)
                        {
                            string coordSys = csys.Value;
                            // Only the last colon-separated part of srsName is kept, prefixed with
                            // EPSG:. For example, urn:ogc:def:crs:EPSG::4326 becomes EPSG:4326.
                            var srs = coordSys.Split(':');
                            coordSys = "EPSG:" + srs[srs.Length - 1];

                            var test = Session.Current.CoordSysFactory.CreateCoordSys(coordSys);
                            var col = ColumnFactory.CreateFeatureGeometryColumn( element.Name.LocalName, test);
                            
                            // The geometry column is replaced only when its SrsString differs, so
                            // the Feature built from cols uses the coordinate system of the
                            // response.
                            if (cols[element.Name.LocalName].m_CSys.SrsString != col.m_CSys.SrsString)
                                cols[element.Name.LocalName] = col;
                            ParseGeom(ele);
                        }
                    }
                }
            }
        }
        private void ParseVal(XElement colElement, Columns cols)
        {
            var val = colElement.Value;
            var type = cols[colElement.Name.LocalName].DataType;
            object convertObject = null;
            // Conversion follows the column's declared type. XmlConvert expects XML Schema forms,
            // for example true or 1 for Boolean and invariant numbers such as 3.5, and it throws
            // on anything else. A type without a case adds null, which keeps the count aligned.
            switch (type)
            {
                case MIDbType.String:
                    convertObject = val;
                    break;
                case MIDbType.SmallInt:
                    convertObject = XmlConvert.ToInt16(val);
                    break;
                case MIDbType.Int:
                    convertObject = XmlConvert.ToInt32(val);
                    break;
                case MIDbType.Int64:
                    convertObject = XmlConvert.ToInt64(val);
                    break;
                case MIDbType.Double:
                    convertObject = XmlConvert.ToDouble(val);
                    break;
                case MIDbType.dBaseDecimal:
                    convertObject = XmlConvert.ToDouble(val);
                    break;
                case MIDbType.Date:
                    // Unspecified mode keeps the parsed clock time as written, without converting
                    // it to local time or UTC.
                    convertObject = new Date(XmlConvert.ToDateTime(val, XmlDateTimeSerializationMode.Unspecified));
                    break;
                case MIDbType.DateTime:
                    convertObject = XmlConvert.ToDateTime(val, XmlDateTimeSerializationMode.Unspecified);
                    break;
                case MIDbType.Time:
                    convertObject = new Time(XmlConvert.ToDateTime(val, XmlDateTimeSerializationMode.Unspecified));
                    break;
                case MIDbType.Boolean:
                    convertObject = XmlConvert.ToBoolean(val);
                    break;
            }

            values.Add(convertObject);
        }
        private void ParseGeom(XElement elm)
        {
            // The parsed geometry object is appended in the position of its column element.
            object geom = GmlReader2_0.ParseGeometry(elm);
            values.Add(geom);
        }

        #region ISerializable

        /// <summary>
        /// This method is used for serialization of FeatureCollection
        /// The FeatureCollection is serialised to a memory stream.
        /// The memstream byte array is added to the serialisation info along with the custom properties.
        /// When the FeatureCollection is deserialised the memstream is used to create the features.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The collection is written as UTF-8 GML into memory, and the byte array is stored.
            // SetType makes the formatter create WFSFeatureCollectionDeserializer2_0 in place of
            // this type.
            using (MemoryStream ms = new MemoryStream())
            {
                XmlTextWriter xw = new XmlTextWriter(ms, System.Text.Encoding.UTF8);
                GmlHandlerFactory.PublishFeatureCollection("http://www.opengis.net/wfs/2.0", xw, this);
                info.AddValue(ObjectDataStringTags.WFSfeatureCollection, ms.ToArray());
                info.AddValue(ObjectDataStringTags.CustomProperties, this.CustomProperties);
                info.SetType(typeof(WFSFeatureCollectionDeserializer2_0));
            }
        }

        #endregion ISerializable

    }
    /// <summary>
    /// Internal class for Serialization.
    /// </summary>
    [Serializable]
    internal sealed class WFSFeatureCollectionDeserializer2_0 : IObjectReference, ISerializable
    {
        /// <summary>
        /// Holds the rebuilt collection between the constructor and GetRealObject.
        /// </summary>
        private IFeatureCollection _WFSFeatureCollection2_0;
        private WFSFeatureCollectionDeserializer2_0(SerializationInfo info, StreamingContext context)
        {
            byte[] featureCollectionByteArray = (byte[])info.GetValue(ObjectDataStringTags.WFSfeatureCollection, typeof(byte[]));
            Columns cols = (Columns)info.GetValue(ObjectDataStringTags.Columns, typeof(Columns));
            CustomProperties cp = (CustomProperties)info.GetValue(ObjectDataStringTags.CustomProperties, typeof(CustomProperties));
            // XmlResolver is set to null so that loading the stored bytes does not resolve
            // external references.
            XElement ele = XElement.Load( new XmlTextReader(new MemoryStream(featureCollectionByteArray)) { XmlResolver = null });
            // The stored GML is parsed again as a WFS 2.0 collection with the stored columns, and
            // then the custom properties are put back.
            _WFSFeatureCollection2_0 = WFSFeatureCollection2_0.CreateFeatureCollection( "http://www.opengis.net/wfs/2.0", ele, cols);
            _WFSFeatureCollection2_0.CustomProperties = cp;
        }

        public Object GetRealObject(StreamingContext context)
        {
            // As an IObjectReference, this deserializer is replaced by the rebuilt collection in
            // the deserialized object graph.
            return _WFSFeatureCollection2_0;
        }

        /// <summary>
        /// Placeholder for binary formatter serialization method.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
