/*
 * Declares calls to open and close tiles and layers, add keyed features with attributes, and
 * return tile bytes.
 */
using TeltaTro.Geometry;
using System.Collections.Generic;

public interface IVectorTileWriter
{
    void startTile(Envelope mbr);
    byte[] endTile();
    void startLayer(string name);
    void AddFeature(ulong key, FeatureGeometry geometry, Dictionary<string, object> attributes);
    void endLayer();
}
