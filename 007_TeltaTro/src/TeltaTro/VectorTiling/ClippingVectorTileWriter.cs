/*
 * Wraps another IVectorTileWriter and forwards every call to it, but first clips each feature's
 * geometry to a buffered tile window and drops features that clip to nothing. startTile creates
 * the ClipOp, so it must run before any AddFeature.
 */
using System;
using System.Collections.Generic;

using TeltaTro.Geometry;

namespace TeltaTro.VectorTiling
{
    public class ClippingVectorTileWriter : IVectorTileWriter
    {
        private double m_bufferRatio;
        private IVectorTileWriter m_targetWriter;
        private ClipOp m_clipOp;

        public ClippingVectorTileWriter(double bufferRatio, IVectorTileWriter targetWriter)
        {
            this.m_bufferRatio = bufferRatio;
            this.m_targetWriter = targetWriter;
        }

        public void startTile(TeltaTro.Geometry.Envelope mbr)
        {
            // The buffer is the ratio times the tile width, rounded to a whole number, and the
            // window is square from -bw to w+bw on both axes. For example, width 4096 with ratio
            // 0.0625 gives bw 256 and a window from -256 to 4352.
            double w = mbr.Bounds.Width(), bw = (int)Math.Round(this.m_bufferRatio * w);
            this.m_clipOp = new ClipOp(
                new DRect((double)(0 - bw), (double)(0 - bw), w + bw, w + bw));
            this.m_targetWriter.startTile(mbr);
        }

        public byte[] endTile()
        {
            return this.m_targetWriter.endTile();
        }

        public void startLayer(string name)
        {
            this.m_targetWriter.startLayer(name);
        }

        public void AddFeature(ulong key, FeatureGeometry geometry, Dictionary<string, object> attributes)
        {
            // A null result means the geometry missed the window, and such features are not passed
            // on.
            geometry = (FeatureGeometry)this.m_clipOp.clip(geometry);
            if (geometry != null)
                this.m_targetWriter.AddFeature(key, geometry, attributes);
        }

        public void endLayer()
        {
            this.m_targetWriter.endLayer();
        }
    }
}
