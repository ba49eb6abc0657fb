namespace TeltaTro.RasterEngine.UI.Models
{
    public enum SelectionGeoObjectTypes
    {
        Point,
        Rectangle,
        Polygon
    }
}
