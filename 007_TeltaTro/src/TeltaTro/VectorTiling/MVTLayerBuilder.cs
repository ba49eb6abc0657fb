/*
 * Collects the features of one tile layer and builds its protobuf Layer. AddFeature flattens
 * feature collections recursively and encodes each geometry with MVTGeometryWriter. Attributes are
 * recorded as pairs of key and value indexes into a ValueDictionary shared by all features of the
 * layer. build then emits a version 2 layer with the name, extent, the dictionary's keys and
 * values, and the collected features.
 */
using System.Collections.Generic;

using TeltaTro.Data;
using TeltaTro.Geometry;
using VectorTiling;

namespace TeltaTro.VectorTiling
{
    public class MVTLayerBuilder
    {
        private string m_name;
        private uint m_extent;
        private List<Tile.Types.Feature> m_featureList = new List<Tile.Types.Feature>();
        private ValueDictionary m_dictionary = new ValueDictionary();

        public MVTLayerBuilder(string name, uint extent)
        {
            m_name = name;
            m_extent = extent;
        }

        public void AddFeature(ulong key, Geometry.FeatureGeometry geometry, Dictionary<string, object> attributes)
        {
            // Every member of a collection is added as its own feature with the same key and
            // attributes.
            if (geometry.Type == GeometryType.FeatureCollection)
            {
                foreach (FeatureGeometry fg in (FeatureGeometryCollection)geometry)
                {
                    AddFeature(key, fg, attributes);
                }
            }
            else
            {
                Tile.Types.Feature feature = BuildFeature(key, geometry, attributes);
                if (feature != null)
                {
                    m_featureList.Add(feature);
                }
            }
        }

        public Tile.Types.Layer build()
        {
            Tile.Types.Layer layer = new Tile.Types.Layer()
            {
                Version = 2,
                Name = m_name,
                Extent = m_extent
            };
            layer.AddAllKeys(m_dictionary.keys());
            layer.AddAllValues(m_dictionary.values());
            layer.AddFeatures(m_featureList);
            return layer;
        }

        private Tile.Types.Feature BuildFeature(ulong key, Geometry.FeatureGeometry geometry, Dictionary<string, object> attributes)
        {
            Tile.Types.Feature feature = new Tile.Types.Feature();
            // A key of 0 leaves the feature without an id.
            if (key > 0)
                feature.Id = key;
            if (geometry != null)
            {
                MVTGeometryWriter.write(feature, geometry);

                // A geometry that produced no commands drops the whole feature, while a null
                // geometry still yields a feature that has attributes only.
                if (feature.Geometry.Count == 0)
                    return null;
            }

            foreach (KeyValuePair<string, object> attribute in attributes)
            {
                // Values must implement IAttributeValueExtended; a -1 result adds no tag, and
                // otherwise the key index and then the value index are appended as one tag pair.
                int valuePosition = m_dictionary.add(attribute.Key, (IAttributeValueExtended)attribute.Value);
                if (valuePosition != -1)
                {
                    feature.AddTag((uint)m_dictionary.GetKeyPosition(attribute.Key));
                    feature.AddTag((uint)valuePosition);
                }
            }
            return feature;
        }
    }
}
