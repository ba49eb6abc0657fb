/*
 * Assembles a chain of tile writers around an MVTWriter and drives it over a set of feature
 * collections to produce one encoded tile. Option methods set fields and return the builder. build
 * wraps the base writer with duplicate-point removal, then clipping, then degenerate-geometry
 * handling, then transformation. Calls therefore pass through these stages in the reverse order.
 * ProcessAndGetMVTTileStream enables rounding, transformation at extent 4096 and clipping, then
 * writes one layer per collection.
 */
using TeltaTro.Data;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.VectorTiling;
using System;
using System.Collections.Generic;

public class
   VectorTileWriterBuilder
{
   int               m_extent = -1;
   double m_clipBufferRatio;
   CoordSys m_targetCoordSys;
   bool              m_removalOfDuplicatePoints;
   IVectorTileWriter m_baseWriter;
   bool              m_removeDegenerateGeometries;
   MultiFeatureCollection m_multiFC;

   VectorTileWriterBuilder(IVectorTileWriter baseWriter, MultiFeatureCollection fc)
   {
      m_baseWriter = baseWriter;
      m_multiFC = fc;
   }

   public static VectorTileWriterBuilder
      newMVTBuilder(MultiFeatureCollection fc)
   {
      return new VectorTileWriterBuilder(new MVTWriter(), fc);
   }

   public VectorTileWriterBuilder
      withClipping(double bufferRatio)
   {
      m_clipBufferRatio = bufferRatio;
      return this;
   }

   public VectorTileWriterBuilder
      withRemovalOfDuplicatePoints()
   {
      m_removalOfDuplicatePoints = true;
      return this;
   }

   public VectorTileWriterBuilder
      withRemovalOfDegenerateGeometries()
   {
      m_removeDegenerateGeometries = true;
      return this;
   }

   public VectorTileWriterBuilder
      withTransformation(CoordSys targetCoordSys, int extent)
   {
      // Without a given coordinate system, EPSG:3857 is used.
      m_targetCoordSys  =  targetCoordSys == null ? Session.Current.CoordSysFactory.CreateCoordSys("3857", CodeSpace.Epsg) : targetCoordSys;
      m_extent = extent;
      return this;
   }

   public IVectorTileWriter
      build()
   {
      IVectorTileWriter   writer = m_baseWriter;

      if (m_removalOfDuplicatePoints)
         writer = new RemoveDuplicatePointsVectorTileWriter(writer);

      if (m_clipBufferRatio > 0.0)
         writer = new ClippingVectorTileWriter(m_clipBufferRatio, writer);         
      // The degenerate-geometry stage is always added. With the option set it drops degenerate
      // features; otherwise it replaces them with centroid points. When transformation is added,
      // this stage sits inside it and so tests sizes in tile units.
      if(m_removeDegenerateGeometries)
         writer = new RemoveDegenerateGeometriesVectorTileWriter(writer, false);
      else
         writer = new RemoveDegenerateGeometriesVectorTileWriter(writer, true);   

      if (m_targetCoordSys != null)
         writer = new TransformingVectorTileWriter(m_targetCoordSys, m_extent, writer);

      return writer;
   }

   public byte[]  ProcessAndGetMVTTileStream(DRect bbox, CoordSys cSys, double clipBufferRatio)
   {
        withRemovalOfDuplicatePoints();
        withTransformation(cSys, 4096);
        withClipping(clipBufferRatio);
        IVectorTileWriter writer = build();
        // The tile envelope is given in the target system, which is always set at this point
        // because withTransformation ran above.
        Envelope mbr = new Envelope(m_targetCoordSys, bbox);
        writer.startTile(mbr);

        foreach (IResultSetFeatureCollection rsFc in m_multiFC)
        {          
            writer.startLayer(rsFc.BaseTable.Alias);
            foreach (Feature feature in rsFc)
            {                
                Dictionary<String, object> attrs = new Dictionary<String, object>();
                for (int col = 0; col < feature.Columns.Count; col++)
                {
                    // Binary, Blob and Graphic columns are left out of the attributes, as is the
                    // MI_PRINX column, matched case-insensitively.
                    if (feature.Columns[col].DataType != MIDbType.Binary && feature.Columns[col].DataType != MIDbType.Blob && feature.Columns[col].DataType != MIDbType.Graphic
                     &&    !(feature.Columns[col].Alias.ToUpper().Equals("MI_PRINX")))
                        attrs.Add(feature.Columns[col].Alias, feature.Attributes[col]);
                }

                ulong key = (ulong)GetUniqueKey(feature.Key.Value, rsFc.Count);
                writer.AddFeature(key, feature.Geometry, attrs);
                attrs.Clear();
            }
            // Each collection is closed after its layer is written, and the whole set is cleared
            // at the end. A builder therefore processes its collections only once.
            rsFc.Close();
            writer.endLayer();
        }
        m_multiFC.Clear();
        return writer.endTile();
   }

   long GetUniqueKey(string sFgKeyVal, int nTotalKeys)
   {
      long lVal = 0;
      double dVal = 0;

      // Numeric keys are used directly, with any fraction cut off: "42" gives 42 and "3.7" gives
      // 3. Any other key becomes the absolute string hash plus the collection's feature count.
      if (double.TryParse(sFgKeyVal, out dVal))
         return (long) dVal;

      if (long.TryParse(sFgKeyVal, out lVal))
         return lVal;

      lVal = Math.Abs(sFgKeyVal.GetHashCode()) + nTotalKeys;
      return lVal;
   }
}
