/*
 * Start, end or both ends of a period for map time formatting; values start at 1, so default 0
 * names none.
 */
using System.ComponentModel;

namespace TeltaTro.Types.Data
{
    public enum TimeFormatType
    {
        [Description("begin")]
        [LocalizedDescription("TimeFormatType_Start")]
        StartOnly = 1,

        [Description("end")]
        [LocalizedDescription("TimeFormatType_End")]
        EndOnly = 2,

        [Description("both")]
        [LocalizedDescription("TimeFormatType_StartEnd")]
        StartEnd = 3
    }
}
