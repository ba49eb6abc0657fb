/*
 * Represents one field of a raster. Raster.InitFieldList creates it with an index, name and type.
 * Its bands are built from the field info on the first read of Bandlist and then kept, and each
 * band gets this field as its Parent.
 */
using System.Collections.Generic;
using System.Linq;

namespace TeltaTro.RasterEngine.UI.Models.Raster
{
    using Helpers;
    using RasterEngine.Common;
    using RasterEngine.IO;
    using RasterEngine.OM;

    public class RasterField
    {
        private readonly RasterFieldInfo _rasterFieldInfo;

        public RasterField()
        {
        }

        public RasterField(RasterFieldInfo rasterFieldInfo, Raster parentItem = null)
        {
            this.Parent = parentItem;
            this._rasterFieldInfo = rasterFieldInfo;
        }

        public int FieldIndex { get; set; }
        public string FieldName { get; set; }

        public RasterFieldType FieldType { get; set; }

        private IList<RasterBand> _bandlist;
        public IList<RasterBand> Bandlist
        {
            // The first read stores the result of GetBandList, and later reads return that same
            // list.
            get { return _bandlist = _bandlist ?? GetBandList(); }
        }

        public Raster Parent { get; set; }

        public List<RasterBand> GetBandList()
        {
            var bandList = new List<RasterBand>();
            int bandIndex = 0;
            if (_rasterFieldInfo != null)
            {
                // Only Real bands are kept, and BandIndex counts just those. For example, band
                // info [Real, other, Real] gives indexes 0 and 1, and unnamed bands become
                // "Band_0" and "Band_1". Without field info, as with the parameterless
                // constructor, the list is empty. Calling GetBandList directly builds a fresh list
                // each time.
                foreach (var bandInfo in _rasterFieldInfo.BandInfo.Where(b => b.BandType == RasterBandType.Real))
                {
                    RasterBand item = new RasterBand(bandInfo, this)
                    {
                        BandIndex = bandIndex,
                        BandName =
                            string.IsNullOrEmpty(bandInfo.Name) ? "Band_" + bandIndex : bandInfo.Name
                    };
                    bandList.Add(item);
                    bandIndex++;
                }
                
            }
            return bandList;
        }
    }
}
