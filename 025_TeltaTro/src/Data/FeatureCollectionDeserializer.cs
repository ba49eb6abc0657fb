/*
 * Rebuilds a FeatureCollection during binary deserialization. The private constructor reads a GML
 * byte payload and copies its columns, alias and features into a new FeatureCollection. It then
 * restores each feature's table, key and edited flag from indexed entries, and finally the custom
 * properties. Through IObjectReference, GetRealObject returns that collection in place of the
 * helper.
 */
using TeltaTro.Engine;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace TeltaTro.Data
{
    /// <summary>
    /// Helper class to deserialize FeatureCollection objects.
    /// </summary>
    [Serializable()]
    internal sealed class FeatureCollectionDeserializer : IObjectReference, ISerializable
    {
        private FeatureCollection _featureCollection;

        private FeatureCollectionDeserializer(SerializationInfo info, StreamingContext context)
        {
            //Re-create the GML feature collection from the serialized bytes. Then copy the info to
            //a new FeatureCollection to return from this class.

            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new System.IO.MemoryStream((byte[])info.GetValue("FeatureCollection", typeof(byte[]))));
            IFeatureCollection gmlFC = GmlHandlerFactory.CreateFeatureCollection("http://www.teltatro.com/mxp", reader);

            _featureCollection = new FeatureCollection(gmlFC.Columns);
            _featureCollection.Alias = gmlFC.Alias;
            _featureCollection.Add(gmlFC);

            // The count drives the indexed entries. For example, a count of 3 reads FeatureKey0 to
            // FeatureKey2 and FeatureEdited0 to FeatureEdited2. Entry i applies to the i-th
            // feature copied from the GML.
            int featureCount = (int)info.GetValue("FeatureCount", typeof(int));
            if (featureCount > 0)
            {
                string tableName = (string)info.GetValue("FeatureTable", typeof(string));
                Table fcTable = null;
                // A null or empty table name leaves fcTable null, so every feature's Table is set
                // to null.
                if (tableName != null && tableName.Length > 0)
                {
                    fcTable = TeltaTro.Engine.Session.Current.Catalog.GetTable(tableName);
                }
                Feature feature = null;
                string key = null;
                Key fKey = null;
                for (int i = 0; i < featureCount; i++)
                {
                    feature = _featureCollection[i];

                    feature.Table = fcTable;

                    key = (string)info.GetValue("FeatureKey" + i, typeof(string));
                    // A null or empty key leaves the feature's existing key in place.
                    if (key != null && key.Length > 0)
                    {
                        fKey = new Key(key);
                        feature.SetKey(fKey);
                    }
                    feature.Edited = (bool)info.GetValue("FeatureEdited" + i, typeof(bool));
                }
            }

            // This is read after the feature loop and regardless of featureCount, so it is
            // restored even when the collection is empty.
            _featureCollection.CustomProperties = (CustomProperties)info.GetValue("CustomProperties", typeof(CustomProperties));
        }

        public object GetRealObject(StreamingContext context)
        {
            return _featureCollection;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
