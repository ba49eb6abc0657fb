/*
 * Bundles four option structs by value; C# structs default to sequential layout, so field order is
 * the layout order.
 */
namespace TeltaTro.RasterEngine.Common
{
    internal struct RasterApiOptionsInternal
    {
        public CreationOptionsInternal creationOptions;
        public FinalizationOptionsInternal finalizationOptions;
        public FieldBandFilterInternal fieldBandFilter;
        public ClipExtentInternal clipExtent;
    }
}
