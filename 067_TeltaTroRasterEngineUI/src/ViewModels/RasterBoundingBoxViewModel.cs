/*
 * Wraps a RasterBoundingBox for display. The read-only XMin, YMin, XMax and YMax pass straight
 * through to the wrapped box under localized names. ToString builds the same four labelled values
 * as LevelInfoConverter, but separated by spaces instead of commas. BaseEnvelop is hidden from the
 * grid and can be replaced. The getters always read the current box, although no change
 * notification is raised here.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.PropertyGrid;
using TeltaTro.RasterEngine.UI.Resources;
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RasterBoundingBoxViewModel : NotifyPropertyBase
    {
        /// <summary>
        /// Every coordinate getter reads through this field, so replacing it via BaseEnvelop
        /// changes all four displayed values at once.
        /// </summary>
        private RasterBoundingBox _baseEnvelop;

        [Browsable(false)]
        public RasterBoundingBox BaseEnvelop { get => _baseEnvelop; set => _baseEnvelop = value; }

        /// <summary>
        /// Constructor
        /// </summary>
        public RasterBoundingBoxViewModel(RasterBoundingBox baseEnvelop)
        {
            _baseEnvelop = baseEnvelop;
        }


        /// <summary>
        /// Returns the lowest X in the box
        /// </summary>
        [LocalizedDescription("Raster_info_XMin")]
        [LocalizedDisplayName("Raster_info_XMin")]
        public long XMin
        {
            // Coordinates are long values taken directly from the wrapped box, with no conversion.
            get { return _baseEnvelop.XMin; }
        }

        /// <summary>
        /// Returns the lowest Y in the box
        /// </summary>
        [LocalizedDescription("Raster_info_YMin")]
        [LocalizedDisplayName("Raster_info_YMin")]
        public long YMin
        {
            get { return _baseEnvelop.YMin; }
        }

        /// <summary>
        /// Returns the highest X in the box
        /// </summary>
        [LocalizedDescription("Raster_info_XMax")]
        [LocalizedDisplayName("Raster_info_XMax")]
        public long XMax
        {
            get { return _baseEnvelop.XMax; }
        }

        /// <summary>
        /// Returns the highest Y in the box
        /// </summary>
        [LocalizedDescription("Raster_info_YMax")]
        [LocalizedDisplayName("Raster_info_YMax")]
        public long YMax
        {
            get { return _baseEnvelop.YMax; }
        }
        /// <summary>
        /// Overrides the ToString method
        /// </summary>
        public override string ToString()
        {
            // The local is only an alias for this instance.
            RasterBoundingBoxViewModel box = this;
            // For the zero box that LevelInfoVM falls back to, each of the four values passed to
            // GetDisplayDoubleValue is 0. The result is four label-and-value pairs joined by
            // single spaces.
            return string.Format( "{0}: {1} {2}: {3} {4}: {5} {6}: {7}",
                Strings.ResourceManager.GetString("Raster_info_XMin"),
                DoubleTypeConverter.GetDisplayDoubleValue(box.XMin, null),
                Strings.ResourceManager.GetString("Raster_info_XMax"),
                DoubleTypeConverter.GetDisplayDoubleValue(box.XMax, null),
                Strings.ResourceManager.GetString("Raster_info_YMin"),
                DoubleTypeConverter.GetDisplayDoubleValue(box.YMin, null),
                Strings.ResourceManager.GetString("Raster_info_YMax"),
                DoubleTypeConverter.GetDisplayDoubleValue(box.YMax, null));
        }
    }
}
