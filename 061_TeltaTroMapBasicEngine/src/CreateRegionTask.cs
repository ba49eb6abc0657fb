/*
 * Builds a multipolygon from rings added through the IRegion view, with an area style from one
 * shared pen-and-brush object. Each added point list is closed if needed and stored as a ring.
 * CreateGeometry turns every stored list into a linear ring, and applies a center point if one was
 * set.
 */
using System;
using System.Collections;
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.MapBasic.Engine
{
  internal class CreateRegionTask : CreateGeometryTask, ICreateRegionTask, IRegion
  {
    private bool _centerSet;
    private DPoint _center;
    private ArrayList _rings = new ArrayList();
    private CreateAreaStyle _createStyle = new CreateAreaStyle();

    public CreateRegionTask(IFeatureGeometryContainer featureContainer) : base(featureContainer)
    {
    }


    // IRegion
    DPoint IRegion.Center
    {
      set
      {
         // This flag separates an explicitly set center from the default DPoint, which could be a
         // valid coordinate.
         _centerSet = true;
        _center = value;
      }
    }

    void IRegion.AddPolygon(DPoint[] points)
    {
      // Lists with fewer than two points are dropped without error.
      if(points.Length > 1)
      {
        DPoint[] ringPoints = points;
        // An open ring is closed by copying the first point to a new final slot. For example, [A,
        // B, C] becomes [A, B, C, A]. An already closed list is stored as given.
        if(points[0].x != points[points.Length - 1].x || points[0].y != points[points.Length - 1].y)
        {
          ringPoints = new DPoint[points.Length + 1];
          points.CopyTo(ringPoints, 0);
          ringPoints[ringPoints.Length - 1] = points[0];
        }
        _rings.Add(ringPoints);
      }
    }

    IPen IRegion.Pen
    {
      get
      {
        return _createStyle;
      }
    }

    IBrush IRegion.Brush
    {
      get
      {
        return _createStyle;
      }
    }

    IRegion ICreateRegionTask.Region
    {
      get
      {
        return this;
      }
    }

    override public FeatureGeometry CreateGeometry()
    {
      // Every stored list becomes an outer ring, in the order it was added. There is no grouping
      // into holes.
      Ring[] outterRings = new Ring[_rings.Count];
      for(int i = 0; i < _rings.Count; i++)
      {
        outterRings[i] = new Ring(FeatureContainer.FeatureCoordSys, CurveSegmentType.Linear, _rings[i] as DPoint[]);
      }

      MultiPolygon multiPolygon = new MultiPolygon(FeatureContainer.FeatureCoordSys, outterRings);
      // A center that MultiPolygon rejects with an ArgumentException is ignored, and the region is
      // still returned without it.
      if(_centerSet)
      {
        try
        {
          multiPolygon.Centroid = _center;
        }
        catch(ArgumentException)
        {
        }
      }
      return multiPolygon;
    }
    
    override public Style CreateStyle()
    {
      return _createStyle.CreateStyle();
    }
  }
}
