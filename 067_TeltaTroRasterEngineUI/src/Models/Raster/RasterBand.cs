/*
 * Wraps one band's engine info with an index, a name and its parent field. BandDataType and
 * BandType are read straight from the wrapped info on each access.
 */
namespace TeltaTro.RasterEngine.UI.Models.Raster
{
    using RasterEngine.Common;
    using RasterEngine.IO;

    public class RasterBand
    {
        private readonly RasterBandInfo _rasterBandInfo;

        public RasterBand()
        {

        }
        public RasterBand(RasterBandInfo rasterBandInfo, RasterField parentItem = null)
        {
            this.Parent = parentItem;
            this._rasterBandInfo = rasterBandInfo;
        }

        public int BandIndex { get; set; }
        public string BandName { get; set; }

        public RasterBandDataType BandDataType => _rasterBandInfo.DataType;
        public RasterBandType BandType => _rasterBandInfo.BandType;

        public RasterField Parent { get; set; }
    }
}
