// Stand-in for the native half of GeoSpatialServiceSample (not rebuilt): the copy and the destruction of a
// native colour that cColor calls. A colour is four plain bytes, so a copy copies them and nothing is freed.
using GeoSpatialServiceSample;

internal static partial class Module1
{
    internal static unsafe void blf(cColor* a, cColor* b)
    {
        *a = *b;
    }

    internal static unsafe void blg(cColor* a)
    {
    }
}
