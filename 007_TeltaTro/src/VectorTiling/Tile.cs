using System.Collections.Generic;

namespace VectorTiling
{
    public sealed partial class Tile
    {
        /// <summary>
        /// Adds a finished layer to the tile.
        /// </summary>
        public void AddLayers(Types.Layer layer)
        {
            Layers.Add(layer);
        }

        public static partial class Types
        {
            public sealed partial class Feature
            {
                /// <summary>
                /// Appends one command or parameter integer to the geometry.
                /// </summary>
                public void AddGeometry(int value)
                {
                    Geometry.Add((uint)value);
                }

                /// <summary>
                /// Appends one key or value index to the tags.
                /// </summary>
                public void AddTag(uint index)
                {
                    Tags.Add(index);
                }
            }

            public sealed partial class Layer
            {
                public void AddAllKeys(IEnumerable<string> keys)
                {
                    Keys.Add(keys);
                }

                public void AddAllValues(IEnumerable<Value> values)
                {
                    Values.Add(values);
                }

                public void AddFeatures(IEnumerable<Feature> features)
                {
                    Features.Add(features);
                }
            }
        }
    }
}
