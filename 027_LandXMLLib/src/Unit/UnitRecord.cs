/*
 * Immutable conversion entry holding the source aliases, target aliases and multiplier, all set
 * once by the constructor.
 */
namespace LandXmlLib.Unit
{
    /// <summary>
    /// 単位設定
    /// </summary>
    public class UnitRecord
    {
        public UnitRecord(string fromUnit, string toUnit, double multiplier)
        {
            FromUnit = fromUnit;
            ToUnit = toUnit;
            Multiplier = multiplier;
        }
        public string FromUnit { get; }

        public string ToUnit { get; }

        public double Multiplier { get; }
    }
}
