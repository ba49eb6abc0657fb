/*
 * Re-projects features into tile coordinates before handing them to another tile writer. startTile
 * brings the tile envelope into the target system and builds an affine transform that maps it onto
 * a 0..extent grid. It then keeps a tile system made from the target's projection parameters plus
 * that transform. AddFeature converts each geometry into that system, so startTile must run before
 * any feature of the tile.
 */
using System;
using System.Collections.Generic;
using TeltaTro.Engine;
using TeltaTro.Geometry;

public class TransformingVectorTileWriter : IVectorTileWriter
{
   IVectorTileWriter    m_targetWriter;
   int                  m_extent;
   CoordSys  m_targetCoordSys;
   CoordSys  m_tileCoordSys;

   public TransformingVectorTileWriter(CoordSys targetCoordSys, int extent, IVectorTileWriter targetWriter)
   {
      m_targetCoordSys  =  targetCoordSys;
      m_extent          =  extent;
      m_targetWriter    =  targetWriter;
   }

   public void startTile(Envelope mbr)
   {
      if (m_targetCoordSys != null && !(mbr.CoordSys.Equivalent(m_targetCoordSys, true)))
         mbr   =  mbr.CopyEnvelope(m_targetCoordSys);

      // Example for x: x running from 1000 to 3000 with extent 4096 gives coefX 2.048 and coefC
      // −2048. So x 1000 maps to 0 and x 3000 maps to 4096.
      AffineTransform   transform   =  createAffineTransform(m_extent, mbr);
      CoordSysParams    cParams     =  new CoordSysParams(m_targetCoordSys.OriginLongitude, m_targetCoordSys.OriginLatitude, 
         m_targetCoordSys.StandardParallelOne, m_targetCoordSys.StandardParallelTwo, m_targetCoordSys.Azimuth, m_targetCoordSys.ScaleFactor,
         m_targetCoordSys.FalseEasting, m_targetCoordSys.FalseNorthing, m_targetCoordSys.Range, m_targetCoordSys.Bearing);
      CoordSysFactory   sysFactory  =  Session.Current.CoordSysFactory;
      CoordSys          tileCoordSys   =  sysFactory.CreateCoordSys(m_targetCoordSys.Type, m_targetCoordSys.Datum, m_targetCoordSys.Units, cParams, transform);
      Envelope          tileMbr        =  mbr.CopyEnvelope(tileCoordSys);   

      m_tileCoordSys =  tileCoordSys;         
      m_targetWriter.startTile(tileMbr);
      
   }

   private AffineTransform
      createAffineTransform(int extent, Envelope mbr)
   {
      double   coefX = extent / mbr.Bounds.Width();
      double   coefB = 0.0;
      double   coefC = 0 - coefX * mbr.Bounds.x1;

      double   coefD = 0.0;
      // The negative scale flips the y axis, so the top edge y2 maps to 0 and the bottom edge maps
      // to extent. For example, y2 5000, height 2000 and extent 4096 give coefY −2.048 and coefF
      // 10240, so y 3000 maps to 4096.
      double   coefY = extent / (-mbr.Bounds.Height());
      double   coefF = 0 - coefY * mbr.Bounds.y2;

      return Session.Current.CoordSysFactory.CreateAffineTransform(DistanceUnit.Meter, coefX, coefB, coefC, coefD, coefY, coefF);
   }

   public byte[] endTile()
   {
      return m_targetWriter.endTile();
   }

   public void startLayer(String name)
   {
      m_targetWriter.startLayer(name);
   }

   public void AddFeature(ulong key, FeatureGeometry geometry, Dictionary<String, object> attributes)
   {
      // A geometry in a non-equivalent system is first copied into the target system, then into
      // the tile system set by the last startTile.
      if(m_targetCoordSys != null && !geometry.CoordSys.Equivalent(m_targetCoordSys, true))
         geometry = geometry.CopyFeatureGeometry(m_targetCoordSys);

      geometry = geometry.CopyFeatureGeometry(m_tileCoordSys); 
      m_targetWriter.AddFeature(key, geometry, attributes);
   }

   public void endLayer()
   {
      m_targetWriter.endLayer();
   }    
}
