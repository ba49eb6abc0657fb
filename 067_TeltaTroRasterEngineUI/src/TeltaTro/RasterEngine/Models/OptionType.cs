/*
 * Break option choices for value, percentage and percentile classes. UserDefinedColorHelper casts
 * int indexes to BreakOptionsType and compares them with PercentileBreakOptionsType values, so
 * member order fixes what each index means.
 */
namespace TeltaTro.RasterEngine.Models
{
    public enum BreakOptionsType
    {
        ValueBreak5,
        ValueBreak10,
        ValueBreakN,
        MeanBreak2,
        MeanBreak4,
        MeanBreakN,
        StdDevBreak2,
        StdDevBreak4,
        StdDevBreakN,
        NaturalBreak2,
        NaturalBreak4,
        NaturalBreakN
    }

    public enum PercentageBreakOptionsType
    {
        PercentBreak5,
        PercentBreak10,
        PercentBreakN
    }

    public enum PercentileBreakOptionsType
    {
        PercentileBreak5,
        PercentileBreak10,
        PercentileBreakN
    }
}
