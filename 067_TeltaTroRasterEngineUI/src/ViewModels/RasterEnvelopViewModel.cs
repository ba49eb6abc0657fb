/*
 * Exposes a wrapped raster envelope to a property grid as four read-only, localized bounds, and
 * keeps the wrapped object itself out of the grid. Each getter reads the wrapped envelope at call
 * time, so assigning BaseEnvelop changes what all four bounds return.
 */
using System.ComponentModel;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    public class RasterEnvelopViewModel : NotifyPropertyBase
    {
        private RasterEngine.Common.RasterEnvelope _baseEnvelop;

        [Browsable(false)]
        public RasterEngine.Common.RasterEnvelope BaseEnvelop
        {
            get { return _baseEnvelop; }
            set { _baseEnvelop = value; }
        }

        /// <summary>
        /// The envelope is stored as given, and every bound getter dereferences it, so it must not
        /// be null.
        /// </summary>
        public RasterEnvelopViewModel(RasterEngine.Common.RasterEnvelope baseEnvelop)
        {
            _baseEnvelop = baseEnvelop;
        }

        [LocalizedDescription("Raster_info_XMin")]
        [LocalizedDisplayName("Raster_info_XMin")]
        public double XMin
        {
            get { return _baseEnvelop.XMin; }
        }

        [LocalizedDescription("Raster_info_YMin")]
        [LocalizedDisplayName("Raster_info_YMin")]
        public double YMin
        {
            get { return _baseEnvelop.YMin; }
        }

        [LocalizedDescription("Raster_info_XMax")]
        [LocalizedDisplayName("Raster_info_XMax")]
        public double XMax
        {
            get { return _baseEnvelop.XMax; }
        }

        [LocalizedDescription("Raster_info_YMax")]
        [LocalizedDisplayName("Raster_info_YMax")]
        public double YMax
        {
            get { return _baseEnvelop.YMax; }
        }

    }
}
