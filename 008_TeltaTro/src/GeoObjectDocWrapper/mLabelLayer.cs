namespace TeltaTro.GeoObjectDocWrapper
{
    internal sealed class mLabelLayer : TeltaTro.GeoObjectDocWrapper.mViewLayer
    {
        // Internal C++ object
        private unsafe LabelLayer* m_pInternal;
        private mViewDoc m_pmViewDoc;
    }
}
