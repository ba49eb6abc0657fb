namespace TeltaTro.TileServer.Controllers
{
    /// <summary>
    /// Coordinate system helpers for the tile matrix set client. Each method returns false on
    /// failure, and its out value should then be ignored.
    /// </summary>
    public interface IWmtsUtilityController
    {
        /// <summary>
        /// Gets the tile matrix set bounds in WGS84 world datum
        /// </summary>
        /// <param name="epsgCode">coordSysInfo.Epsg</param>
        /// <param name="wgsBBox">WgsBBox</param>
        /// <param name="bBox">TileMatrixSetBounds</param>
        bool GetBBoxFromWgs84BBox(string epsgCode, Wmts.BoundsExtent wgsBBox, out Wmts.BoundsExtent bBox);

        /// <summary>
        /// Gets the projected unit that is physically measured in meter
        /// </summary>
        /// <param name="epsgCode">currCoordSysInfo.Epsg</param>
        /// <param name="projectionUnitInMeter">unitInMeter</param>
        bool GetProjectionUnitInMeter(string epsgCode, out double projectionUnitInMeter);
    }
}
