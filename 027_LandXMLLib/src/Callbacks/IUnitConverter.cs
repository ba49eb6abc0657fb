/*
 * Converts a value from one named unit to another; exporters convert to metres.
 */
namespace LandXmlLib.Callbacks
{
    public interface IUnitConverter
    {
        double ConvertSize(double value, string fromUnit, string toUnit = "");
    }
}
