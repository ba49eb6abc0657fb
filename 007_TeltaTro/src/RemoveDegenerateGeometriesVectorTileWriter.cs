/*
 * Filters out features whose geometry has collapsed to almost nothing before they reach another
 * tile writer. Depending on the constructor flag, such a feature is either dropped or replaced by
 * a point at its centroid. Tile and layer calls are forwarded unchanged to the wrapped writer.
 */
using TeltaTro.Geometry;
using System.Collections.Generic;

public class
   RemoveDegenerateGeometriesVectorTileWriter : IVectorTileWriter
{
   private IVectorTileWriter m_target;
   /// <summary>
   /// When true, a degenerate feature is sent on as a Point at its envelope's centroid, keeping its
   /// key and attributes, instead of being dropped.
   /// </summary>
   private bool m_replaceWithPoints;

   public
      RemoveDegenerateGeometriesVectorTileWriter(IVectorTileWriter target, bool replaceWithPoints)
   {
      m_target = target;
      m_replaceWithPoints = replaceWithPoints;
   }

   public void
      startTile(Envelope mbr)
   {
      m_target.startTile(mbr);
   }

   public byte[]
      endTile()
   {
      return m_target.endTile();
   }

   public void
      startLayer(string name)
   {
      m_target.startLayer(name);
   }

   public void
      AddFeature(ulong key, FeatureGeometry geometry, Dictionary<string, object> attributes)
   {
      if (!isDegenerate(geometry))
         m_target.AddFeature(key, geometry, attributes);
      else
      {
         if (m_replaceWithPoints)
            m_target.AddFeature(key, new Point(geometry.CoordSys, geometry.Envelope.GeometricCentroid), attributes);
      }
   }

   private bool
      isDegenerate(FeatureGeometry geometry)
   {
      if (geometry is Point || geometry is MultiPoint)
         return false;

      Envelope env = geometry.Envelope;   

      if (!env.IsEmpty)
      {
         // Both sides must be within one unit. An envelope 3 wide and 0.5 tall is kept, while one
         // 0.8 by 0.5 is degenerate. An empty envelope counts as degenerate too.
         if (env.Bounds.Width() <= 1 && env.Bounds.Height() <= 1)  
            return true;               
      }
      else
         return true;

      return false;

   }

   public void
      endLayer()
   {
      m_target.endLayer();
   }
}
