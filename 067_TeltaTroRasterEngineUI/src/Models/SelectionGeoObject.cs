/*
 * Shapes used to select part of a raster. Each subclass fixes SelectionGeoObjectType in its
 * constructor and stores its geometry as strings: a point as X and Y, the line and rectangle as
 * min/max bounds, and the polygon as a vector file name. RasterItem keeps a list of these in
 * RelatedRasterItems.
 */
namespace TeltaTro.RasterEngine.UI.Models
{
  public class SelectionGeoObject
  {
    private SelectionGeoObjectTypes _shapeName;
    public SelectionGeoObject(SelectionGeoObjectTypes objectType)
    {
      _shapeName = objectType;
    }

    public SelectionGeoObjectTypes SelectionGeoObjectType
    {
      get
      {
        return _shapeName;
      }

      set
      {
        _shapeName = value;
      }
    }

    public string SelectionGeoObjectId { get; set; }

  }

  public class SelectionGeoObjectPoint : SelectionGeoObject
  {
    public SelectionGeoObjectPoint()
      : base(SelectionGeoObjectTypes.Point)
    { }

    public string X { get; set; }
    public string Y { get; set; }

  }

  public class SelectionGeoObjectLine : SelectionGeoObject
  {
    /// <summary>
    /// Passes Rectangle as its type, so code that branches on SelectionGeoObjectType handles it
    /// like SelectionGeoObjectRectangle.
    /// </summary>
    public SelectionGeoObjectLine()
      : base(SelectionGeoObjectTypes.Rectangle)
    { }

    public string MinX { get; set; }
    public string MinY { get; set; }
    public string MaxX { get; set; }
    public string MaxY { get; set; }

  }

  public class SelectionGeoObjectRectangle : SelectionGeoObject
  {
    public SelectionGeoObjectRectangle()
      : base(SelectionGeoObjectTypes.Rectangle)
    { }

    public string MinX { get; set; }
    public string MinY { get; set; }
    public string MaxX { get; set; }
    public string MaxY { get; set; }

  }

  public class SelectionGeoObjectPolygon : SelectionGeoObject
  {
    public SelectionGeoObjectPolygon()
      : base(SelectionGeoObjectTypes.Polygon)
    { }

    public string VectorFileName { get; set; }
  }
}
