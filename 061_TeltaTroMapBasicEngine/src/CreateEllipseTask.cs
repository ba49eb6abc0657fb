/*
 * Creates an ellipse feature from a bounding rectangle, with an area style built from the pen and
 * brush settings gathered through its IPen and IBrush views. The inherited Execute adds the
 * geometry and style together to the feature container.
 */
using TeltaTro.Geometry;
using TeltaTro.Styles;

namespace TeltaTro.MapBasic.Engine
{
  /// <summary>
  /// Implements the MapBasic Create Ellipse task.
  /// </summary>
  internal class CreateEllipseTask : CreateGeometryTask, ICreateEllipseTask
  {
    private DRect _bounds;
    private CreateAreaStyle _createStyle = new CreateAreaStyle();

    public CreateEllipseTask(IFeatureGeometryContainer featureContainer) : base(featureContainer)
    {
    }

    public DRect Bounds
    {
      set
      {
        _bounds = value;
      }
    }

    /// <summary>
    /// Pen and Brush return the same CreateAreaStyle object, so line and fill settings end up in
    /// one AreaStyle.
    /// </summary>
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

    //CreateGeometryTask 
    override public FeatureGeometry CreateGeometry()
    {
      return new Ellipse(FeatureContainer.FeatureCoordSys, _bounds);
    }

    override public Style CreateStyle()
    {
      return _createStyle.CreateStyle();
    }
  }
}
