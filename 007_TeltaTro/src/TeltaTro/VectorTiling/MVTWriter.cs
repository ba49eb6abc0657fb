/*
 * Writes a tile as protobuf bytes through the IVectorTileWriter calls. The expected order is
 * startTile, then for each layer startLayer, AddFeature calls and endLayer, and finally endTile,
 * which returns the bytes and resets the tile and the layer names seen. Layer names must be unique
 * within a tile, and every layer's extent is the tile envelope's width rounded.
 */
using System.Net;
using System.Collections.Generic;

using Google.Protobuf;

using TeltaTro.Geometry;
using VectorTiling;

namespace TeltaTro.VectorTiling
{
    public class MVTWriter : IVectorTileWriter
    {
        private Tile m_TileBuilder;
        private MVTLayerBuilder m_LayerBuilder;
        private uint m_extent;
        private List<string> m_LayerNameSet = new List<string>();

        public MVTWriter()
        {
        }

        public void startTile(Envelope mbr)
        {
            m_TileBuilder = new Tile();
            // The extent is the rounded envelope width, so a width of 4096 gives an extent of
            // 4096.
            m_extent = (uint)System.Math.Round(mbr.Bounds.Width());
        }

        public byte[] endTile()
        {
            byte[] protoBytes = m_TileBuilder.ToByteArray();
            m_TileBuilder = null;
            m_LayerNameSet.Clear();
            return protoBytes;
        }

        public void startLayer(string name)
        {
            // A repeated layer name within the same tile fails with an HTTP 500 VTException.
            if (m_LayerNameSet.Contains(name))
                throw new VTException(HttpStatusCode.InternalServerError, VTResourceManager.GetString("TeltaTro.VectorTiling.MVTWriter.DuplicateLayer", name));
            m_LayerNameSet.Add(name);
            m_LayerBuilder = new MVTLayerBuilder(name, m_extent);
        }

        public void AddFeature(ulong key, FeatureGeometry geometry, Dictionary<string, object> attributes)
        {
            // Features added while no layer is open are ignored.
            if (m_LayerBuilder != null)
                m_LayerBuilder.AddFeature(key, geometry, attributes);
        }

        public void endLayer()
        {
            // This needs an open layer, and clearing the builder makes later AddFeature calls
            // no-ops until the next startLayer.
            m_TileBuilder.AddLayers(m_LayerBuilder.build());
            m_LayerBuilder = null;
        }
    }
}
