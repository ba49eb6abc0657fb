/*
 * Creates either a single point or a multipoint feature. The point style comes from the symbol
 * settings it inherits from CreatePointStyle. The caller sets Position, or adds points through the
 * IMultiPoint view, and then calls Execute to add the geometry and style to the container.
 */
using System.Collections;
using TeltaTro.Geometry;

namespace TeltaTro.MapBasic.Engine
{
  /// <summary>
  /// Helper for implementing Multi Point creation.
  /// </summary>
  internal class CreateMultiPointTask : CreatePointStyle, ICreatePointTask, ICreateMultiPointTask, IMultiPoint
  {
    DPoint _position;
    ArrayList _points = new ArrayList();
    IFeatureGeometryContainer _featureContainer;

    public CreateMultiPointTask(IFeatureGeometryContainer form)
    {
      _featureContainer = form;
    }

    // ICreatePointTask
    DPoint ICreatePointTask.Position
    {
      set
      {
        _position = value;
      }
    }

    // ICreateMultiPointTask
    IMultiPoint ICreateMultiPointTask.MultiPoint
    {
      get
      {
        return this;
      }
    }

    // IMultiPoint
    void IMultiPoint.AddPoint(DPoint point)
    {
      _points.Add(point);
    }

    public void Execute()
    {
      _featureContainer.AddFeature(CreateGeometry(), CreateStyle());
    }

    public FeatureGeometry CreateGeometry()
    {
      FeatureGeometry geom;
      // Once any point has been added, the multipoint is built and Position is ignored. With no
      // points added, a single Point is built at Position, which is the default DPoint if it was
      // never set.
      if( _points.Count > 0 )
      {
        geom = new MultiPoint(_featureContainer.FeatureCoordSys, _points.ToArray(typeof(DPoint)) as DPoint[]);
      } 
      else 
      {
        geom = new Point(_featureContainer.FeatureCoordSys, _position);
      }
      return geom;
    }
  }
}
