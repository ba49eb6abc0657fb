/*
 * Filename suffix styles for time series image export, each tagged with a LocalizedDescription
 * key.
 */
using TeltaTro.Types;

namespace TeltaTro.Types.Data
{
    [MapBasicExclude]
    public enum SuffixesEnum
    {
        [LocalizedDescription("Suffixes_Period")]
        Period = 0,
        [LocalizedDescription("Suffixes_TimeRange")]
        TimeRange = 1,
    }
}
