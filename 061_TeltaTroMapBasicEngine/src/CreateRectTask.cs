/*
 * Creates a rectangle feature from its bounds, with an area style built from one shared
 * pen-and-brush object that both the Pen and Brush views return. The inherited Execute adds the
 * geometry and style together.
 */
using TeltaTro.Geometry;
using TeltaTro.Styles;


namespace TeltaTro.MapBasic.Engine
{
  /// <summary>
  /// Implements a MapBasic Rect task.
  /// </summary>
  internal class CreateRectTask : CreateGeometryTask, ICreateRectTask
  {
    DRect _bounds;
    CreateAreaStyle _createStyle = new CreateAreaStyle();
    public CreateRectTask(IFeatureGeometryContainer featureContainer) : base(featureContainer)
    {
    }

    public DRect Bounds
    {
      set
      {
        _bounds = value;
      }
    }

    override public FeatureGeometry CreateGeometry()
    {
      // The rectangle is built in the container's coordinate system from the bounds as set.
      return new Rectangle(FeatureContainer.FeatureCoordSys, _bounds);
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
