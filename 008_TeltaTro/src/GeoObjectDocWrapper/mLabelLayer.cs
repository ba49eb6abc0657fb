namespace TeltaTro.GeoObjectDocWrapper
{
#if DUPLICATE_COPY // built from the copy in 048_TeltaTro/src/TeltaTro/GeoObjectDocWrapper/mLabelLayer.cs
    internal sealed class mLabelLayer : TeltaTro.GeoObjectDocWrapper.mViewLayer
    {
        // Internal C++ object
        private unsafe LabelLayer* m_pInternal;
        private mViewDoc m_pmViewDoc;
    }
#endif
}
