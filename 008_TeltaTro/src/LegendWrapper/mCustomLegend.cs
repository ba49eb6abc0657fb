namespace TeltaTro.LegendWrapper
{
    internal sealed partial class mCustomLegend : TeltaTro.LegendWrapper.mLegend
    {
        // Internal C++ objects
        private unsafe CartographicLegend* m_pCartographicLegend;
    }
}
