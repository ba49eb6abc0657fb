namespace TeltaTro.LegendWrapper
{
    internal sealed partial class mCartographicLegend : TeltaTro.LegendWrapper.mLegend
    {
        // Internal C++ objects
        private unsafe CartographicLegend* m_pCartographicLegend;
    }
}
