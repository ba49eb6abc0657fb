/*
 * Builds an arc from the rectangle and start and end angles set on it, in the container's
 * coordinate system. The inherited Execute adds it to the feature container with a line style made
 * from the pen settings.
 */
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.MapBasic.Engine
{
  /// <summary>
  /// Implements the MapBasic Create Arc task.
  /// </summary>
  internal class CreateArcTask : CreateGeometryTask, ICreateArcTask
  {
    DRect _rect;
    double _startangle;
    double _endangle;
    CreatePenStyle _createStyle = new CreatePenStyle();

    public CreateArcTask(IFeatureGeometryContainer featureContainer) : base(featureContainer)
    {
    }

    public DRect Rectangle
    {
      set
      {
        _rect = value;
      }
    }
    public double StartAngle
    {
      set
      {
        _startangle = value;
      }
    }
    public double EndAngle
    {
      set
      {
        _endangle = value;
      }
    }
  
    // CreateGeometryTask
    override public FeatureGeometry CreateGeometry()
    {
      // Any value not set before this call is still its default, so an unset rectangle gives an
      // arc on an empty DRect.
      return new LegacyArc(FeatureContainer.FeatureCoordSys, _rect, _startangle, _endangle);
    }

    // ICreateArc
    public IPen Pen
    {
      get
      {
        return _createStyle;
      }
    }
    
    /// <summary>
    /// Style comes only from the pen settings, because an arc has no interior to fill.
    /// </summary>
    override public Style CreateStyle()
    {
      return _createStyle.CreateStyle();
    }
  }
}
