/*
 * Builds a multi-curve feature from polyline parts and an optional two-point line, styled by one
 * pen. The caller can add parts through the IPline view, or set a start and end point through
 * ICreateLineTask. CreateGeometry then turns each part into a linear curve in the container's
 * coordinate system.
 */
using System.Collections;
using TeltaTro.Styles;
using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
  /// <summary>
  /// Helps implement a MapBasic Pline creation
  /// </summary>
  internal class CreatePlineTask : CreateGeometryTask, ICreatePlineTask, ICreateLineTask, IPline
  {
    private DPoint _startpoint;
    private DPoint _endpoint;
    private ArrayList _plines = new ArrayList();
    private bool _addline = false;
    private CreatePenStyle _createStyle = new CreatePenStyle();

    public CreatePlineTask(IFeatureGeometryContainer featureContainer) : base(featureContainer)
    {
    }
    
    // ICreateLineTask
    DPoint ICreateLineTask.EndPoint
    {
      // Setting either end point marks that a straight line should be added, so setting only one
      // pairs it with a default DPoint for the other end.
      set
      {
        _endpoint = value;
        _addline = true;
      }
    }
    /// <summary>
    /// ICreateLineTask.Pen and IPline.Pen return the same pen object, so both views edit one line
    /// style.
    /// </summary>
    IPen ICreateLineTask.Pen
    {
      get
      {
        return _createStyle;
      }
    }

    // IPline
    IPen IPline.Pen
    {
      get
      {
        return _createStyle;
      }
    }

    DPoint ICreateLineTask.StartPoint
    {
      set
      {
        _startpoint = value;
        _addline = true;
      }
    }

    IPline ICreatePlineTask.Pline
    {
      get
      {
        return this;
      }
    }

    bool IPline.Smooth
    {
      set
      {
      }
    }

    void IPline.AddPline(DPoint[] points)
    {
      _plines.Add(points);
    }

    // CreateMultiCurve
    override public FeatureGeometry CreateGeometry()
    {
      // The two-point line is appended after all parts added through AddPline, so it becomes the
      // last curve.
      if(_addline)
      {
        _plines.Add(new DPoint[] {_startpoint, _endpoint});
      }

      // Each stored point array becomes one linear Curve, in the order it was added. With no parts
      // and no line, the MultiCurve has zero curves.
      Curve[] curves = new Curve[_plines.Count];
      for(int i = 0; i < _plines.Count; i++)
      {
        curves[i] = new Curve(FeatureContainer.FeatureCoordSys, CurveSegmentType.Linear, _plines[i] as DPoint[]);
      }
      return new MultiCurve(FeatureContainer.FeatureCoordSys, curves);
    }

   override public Style CreateStyle()
    {
      return _createStyle.CreateStyle();
    }
  }
}
