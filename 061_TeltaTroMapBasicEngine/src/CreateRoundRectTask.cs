/*
 * Creates a rounded rectangle feature from bounds and a rounding value, styled by one shared
 * pen-and-brush object. The inherited Execute adds the geometry and style together.
 */
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.MapBasic.Engine
{
  /// <summary>
  /// Implements the MapBasic Create RoundRect task.
  /// </summary>
  internal class CreateRoundRectTask : CreateGeometryTask, ICreateRoundRectTask
  {
    double _rounding;
    DRect _bounds;
    CreateAreaStyle _createStyle = new CreateAreaStyle();
    public CreateRoundRectTask(IFeatureGeometryContainer featureContainer) : base(featureContainer)
    {
    }

    public DRect Bounds
    {
      set
      {
        _bounds = value;
      }
    }

    public double Rounding
    {
      set
      {
        _rounding = value;
      }
    }

    override public FeatureGeometry CreateGeometry()
    {
      // The rounding is halved before use, so 2.0 becomes 1.0. It is read in the container's
      // distance unit and distance type.
      return new RoundedRectangle(FeatureContainer.FeatureCoordSys, _bounds, _rounding / 2.0, FeatureContainer.DistanceUnit, FeatureContainer.DistanceType);
    }

    public IPen Pen
    {
      get
      {
        return _createStyle;
      }
    }
    public IBrush Brush
    {
      get
      {
        return _createStyle;
      }
    }

    override public Style CreateStyle()
    {
      return _createStyle.CreateStyle();
    }
  }
}
