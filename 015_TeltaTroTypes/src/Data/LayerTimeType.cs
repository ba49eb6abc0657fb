/*
 * Kinds of time column a layer's time filter is built from.
 */
namespace TeltaTro.Types.Data
{
    public enum LayerTimeType
    {
        None = 0,
        Date = 1,
        DateTime = 2,
        Time = 3,
        DatePlusTime = 4,
        Duration = 5
    }
}
